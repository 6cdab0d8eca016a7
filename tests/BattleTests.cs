using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The battle: the scene's battle object holds BetterMain, StateController and BetterCreater; units
// are made by BetterCreaterBase.SetPlayerSt / SetMonsterSt (PlayerTeamAI / EmenyTeamAI with their
// combat components, bound to the battle by BaseUnitAI.Init), and the battle ends in
// BetterMain.OnBattleOver.
[Collection("Player")]
public class BattleTests
{
    readonly BetterMain m_Bm;
    readonly BetterCreater m_Creater;

    public BattleTests()
    {
        TestPlayer.Reset();
        ResMgr.Resource.UFResource.DeInit();
        ResMgr.Resource.UFResource.Init();
        // As the start does: GameMain adds GameAllEx and Mgr to "GameAll".
        new GameObject("GameAll");
        new GameMain().StartUp();
        Call(Mgr("UI"), "Init");
        GameObject root = new GameObject("gamerun");
        GameObject battle = new GameObject("battle");
        battle.transform.parent = root.transform;
        // The battle scene's formation slots, read by BetterCreaterBase.PosInit.
        GameRunOption opt = battle.AddComponent<GameRunOption>();
        opt.plyer_poslist = new List<Vector3>();
        opt.all_pos1 = new List<GameRunOption.PosZ>();
        for (int i = 0; i < 5; i++)
            opt.plyer_poslist.Add(Vector3.zero);
        for (int i = 0; i < 6; i++)
            opt.all_pos1.Add(new GameRunOption.PosZ { pz = new List<float> { 0, 0, 0, 0, 0 } });
        m_Bm = battle.AddComponent<BetterMain>();
        battle.AddComponent<StateController>();
        m_Creater = battle.AddComponent<BetterCreater>();
        m_Bm.emenyAllList.Add(new EmenyTeams());
        m_Bm.curreWave = 1;
        m_Bm.totleWave = 1;
        m_Bm.m_Fighting = true;
    }

    // Mgr and UIMgr are internal to the game.
    static object Mgr(string property)
    {
        return typeof(GameAllEx).Assembly.GetType("Mgr").GetProperty(property).GetValue(null);
    }

    static object Call(object target, string method, params object[] args)
    {
        foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (m.Name == method && m.GetParameters().Length == args.Length)
                return m.Invoke(target, args);
        }
        throw new System.MissingMethodException(target.GetType().Name, method);
    }

    static BaseFrame Frame(FrameID id)
    {
        return (BaseFrame)Call(Mgr("UI"), "GetFrame", id);
    }

    // As BetterCreater.LoadInIt: made by SetPlayerSt, shown, in playerList.
    BaseUnitAI Hero(string name, float x)
    {
        GameObject go = m_Creater.SetPlayerSt(name, new Vector3(x, 0, 0), "", 0, 0, 1, "");
        go.SetActive(true);
        BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
        m_Bm.playerList.Add(ai);
        return ai;
    }

    // As BetterCreater.createPveEnemy: made by SetMonsterSt, on the enemy team, in the wave's list.
    BaseUnitAI Monster(string name, float x)
    {
        GameObject go = m_Creater.SetMonsterSt(name, new Vector3(x, 0, 0), 0, 0, m_Bm.office_sce, 1);
        BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
        ai.setTeamType(BaseUnitAIBase.TeamType.EmenyTeam);
        ai.resetAI(0f, true);
        m_Bm.emenyAllList[0].emenyList.Add(ai);
        return ai;
    }

    [Fact]
    public void UnitsAreBoundToTheBattleTheyAreMadeIn()
    {
        BaseUnitAI hero = Hero("hero", 0f);
        // RoleStates reads the unit's attributes in every hit roll (BeHit, BeCrit, BeResist).
        RoleStates rs = hero.GetComponent<RoleStates>();
        Assert.Same(hero.GetComponent<HeroProperty>(), rs.m_HeroProperty);
        Assert.Same(m_Bm, rs.m_BetterMain);
        Assert.True(rs.isplayer);
        Assert.IsType<PlayerTeamAI>(hero);
    }

    [Fact]
    public void FindNearestEmyTakesTheNearestLivingTargetableEnemyOfTheOtherTeam()
    {
        BaseUnitAI hero = Hero("hero", 0f);
        BaseUnitAI friend = Hero("friend", 0.5f);
        BaseUnitAI near = Monster("near", 2f);
        BaseUnitAI far = Monster("far", 5f);

        hero.FindNearestEmy(m_Bm.curreWave);
        Assert.Same(near.gameObject, hero.tagob);
        Assert.Equal(2f, hero.distanTp, 3);
        // The monsters' enemies are the heroes, the nearest first.
        far.FindNearestEmy(m_Bm.curreWave);
        Assert.Same(friend.gameObject, far.tagob);

        // A dead enemy, or one that cannot be a target, is passed over.
        near.SetStates(BaseUnitAIBase.UNIT_DEAD);
        hero.FindNearestEmy(m_Bm.curreWave);
        Assert.Same(far.gameObject, hero.tagob);
        far.GetComponent<RoleStates>().canotBeTarget = true;
        hero.FindNearestEmy(m_Bm.curreWave);
        Assert.Null(hero.tagob);
    }

    [Fact]
    public void OnBattleOverStopsTheFightAndOpensTheWinOrLoseScreen()
    {
        BaseUnitAI hero = Hero("hero", 0f);
        BaseUnitAI monster = Monster("monster", 2f);
        Time.timeScale = 0.2f;

        m_Bm.OnBattleOver(0);
        Assert.True(m_Bm.IsBattleOver);
        Assert.False(m_Bm.m_Fighting);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(hero.isON);
        Assert.False(monster.isON);
        Assert.True(Frame(FrameID.BATTLEWIN_FRAME).Actived);
        Assert.False(Frame(FrameID.BATTLELOSE_FRAME).Actived);

        m_Bm.OnBattleOver(1);
        Assert.True(Frame(FrameID.BATTLELOSE_FRAME).Actived);
    }
}
