using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnitySystemConf;
using Xunit;

// The battle: the scene's battle object holds BetterMain, StateController and BetterCreater; units
// are made by BetterCreaterBase.SetPlayerSt / SetMonsterSt (PlayerTeamAI / EmenyTeamAI with their
// combat components, bound to the battle by BaseUnitAI.Init), and the battle ends in
// BetterMain.OnBattleOver.
/// <summary>The battle object as the scene holds it, on its one wave, fighting; units are made as the battle makes them.</summary>
public abstract class BattleFixture
{
    protected readonly BetterMain m_Bm;
    protected readonly BetterCreater m_Creater;

    protected BattleFixture()
    {
        TestPlayer.Reset();
        ResMgr.Resource.UFResource.DeInit();
        ResMgr.Resource.UFResource.Init();
        // As the start does: GameMain adds GameAllEx and Mgr to "GameAll".
        new GameObject("GameAll");
        new GameMain().StartUp();
        Mgr.UI.Init();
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
        m_Bm.emenyAllList2.Add(new EmenyTeams());
        m_Bm.curreWave = 1;
        m_Bm.totleWave = 1;
        m_Bm.m_Fighting = true;
    }

    // As BetterCreater.LoadInIt: made by SetPlayerSt, shown, in playerList.
    protected BaseUnitAI Hero(string name, float x)
    {
        GameObject go = m_Creater.SetPlayerSt(name, new Vector3(x, 0, 0), "", 0, 0, 1, "");
        go.SetActive(true);
        BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
        m_Bm.playerList.Add(ai);
        return ai;
    }

    // As BetterCreater.createPveEnemy: made by SetMonsterSt, on the enemy team, in the wave's list.
    protected BaseUnitAI Monster(string name, float x)
    {
        GameObject go = m_Creater.SetMonsterSt(name, new Vector3(x, 0, 0), 0, 0, m_Bm.office_sce, 1);
        BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
        ai.setTeamType(BaseUnitAIBase.TeamType.EmenyTeam);
        ai.resetAI(0f, true);
        m_Bm.emenyAllList[0].emenyList.Add(ai);
        m_Bm.emenyAllList2[0].emenyList.Add(ai);
        return ai;
    }
}

[Collection("Player")]
public class BattleTests : BattleFixture
{

    static BaseFrame Frame(FrameID id)
    {
        return (BaseFrame)Mgr.UI.GetFrame(id);
    }

    delegate void Serializer(ref Packet p);

    /// <summary>A one-row table in the binary form its LoadData(byte[]) reads: the row's own Serialize
    /// output, with every list field empty.</summary>
    static byte[] OneRow(object row, Serializer serialize)
    {
        foreach (FieldInfo f in row.GetType().GetFields())
        {
            if (f.FieldType.IsArray && f.GetValue(row) == null)
                f.SetValue(row, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
        }
        Packet p = new Packet();
        serialize(ref p);
        return p.GetData();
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

    [Fact]
    public void AHitLowersTheTargetsHpAndAtZeroTheUnitDies()
    {
        // A damage effect (formula 1: attack less light defence, times v1 / v2), the skill that
        // carries it, always landing, and the stage the battle screen reads its time limit from.
        CData_effect_Element eff = new CData_effect_Element();
        eff.m_EffectID = 9001;
        eff.m_OperEnum = (int)OperateType.OT_DAMAGE;
        eff.m_OperType = 1;
        eff.m_Layer1Para1 = 1f;
        eff.m_Layer1Para2 = 1f;
        eff.m_HitSound = "0";
        eff.m_EffectText = "0";
        CData_effect.GetInstance().LoadData(OneRow(eff, eff.Serialize));
        CData_Skill_Element skill = new CData_Skill_Element();
        skill.m_SkillID = 9100;
        skill.m_EffectID1 = 9001;
        skill.m_Probability1 = 1000;
        CData_Skill.GetInstance().LoadData(OneRow(skill, skill.Serialize));
        CData_EctypeCfg_Element stage = new CData_EctypeCfg_Element();
        stage.m_EctypeID = Mgr.Prop.WorldMap.PassID;
        stage.m_TimeLimit = new int[] { 120000 };
        CData_EctypeCfg.GetInstance().LoadData(OneRow(stage, stage.Serialize));

        // As the game's loading and BetterCreater.Start: the hit number and HP bar prefabs are
        // kept, and the battle screen opens. (The battle's own Start, which makes a real stage's
        // units, is kept out of these frames.)
        PlayerLoop.SceneObject("uiRoot");
        PlayerLoop.SceneObject("UI_BG_Camera");
        GUIRoot.Instance.InitUIRoot();
        UIPrefabPool pool = UIPrefabPool.Instance();
        pool.LoadUIPrefab(Enum_PrefabName.UI_HPBar, null, true);
        pool.LoadUIPrefab(Enum_PrefabName.UI_battleNumber, null, true);
        m_Bm.gameObject.SetActive(false);
        BaseFrame main = Mgr.UI.Active(FrameID.FRAME_BATTELMAIN, null, true, eUIPrioType.Prio_Default);
        TestPlayer.RunUntil(() => main.FrameObj != null && main.FrameObj.activeSelf);
        m_Bm.gameObject.SetActive(true);
        // As BetterMain.Start.
        m_Bm.bossFight = m_Bm.gameObject.AddComponent<BossFightBase>();

        BaseUnitAI hero = Hero("hero", 0f);
        BaseUnitAI monster = Monster("monster", 2f);
        HeroProperty att = hero.GetComponent<HeroProperty>();
        HeroProperty target = monster.GetComponent<HeroProperty>();
        // Hit 1000 against dodge 0 always hits; crit 0 never crits: 40 damage a hit.
        att.maxAtt = 40f;
        att.m_HitOdds = 1000f;
        target.maxHp = 100f;
        target.curHP = 100f;

        m_Bm.BaseAttackUnit(target, att, 9001, 1, 0, 0, 9100, 0);
        Assert.Equal(60f, target.curHP);
        Assert.False(monster.isDead());

        target.curHP = 30f;
        m_Bm.BaseAttackUnit(target, att, 9001, 1, 0, 0, 9100, 0);
        Assert.True(target.curHP <= 0f);
        Assert.True(monster.isDead());
        Assert.True(monster.isRealDead());
    }
}
