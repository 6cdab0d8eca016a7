using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// The other modes' rules on the stand-in server (stubs/GameServer/Modes.cs): each request goes over the wire in
// the client's framing and its reply is read back; the prices, costs and draws come from the shipped tables.
[Collection("Player")]
public class ModesRuleTests : IDisposable
{
    readonly List<string> m_log = new List<string>();
    readonly GameServer m_server;
    readonly Peer m_wire;
    readonly Account m_account;

    public ModesRuleTests()
    {
        m_server = TestPlayer.StartServer(m_log);
        m_wire = new Peer(m_server);
        m_account = new Account();
        m_account.Key = "1:rules";
        m_account.Name = "Rules";
        m_account.Id = 42;
        m_account.Level = 40;
        m_account.Gold = 1000;
        m_account.Diamond = 100;
        m_account.Stamina = 50;
        m_account.Heroes[1] = new HeroRecord { Id = 1 };
        Modes.NewPlayer(m_account);
        m_server.Accounts[m_account.Key] = m_account;
        // The test's own call: the connection is this account's (the login is another group's).
        m_wire.Attach(m_account);
    }

    public void Dispose()
    {
        GameServer.Now = TestPlayer.Clock;
        m_wire.Dispose();
        m_server.Dispose();
    }

    static Packet Bytes(params byte[] values)
    {
        Packet p = new Packet();
        foreach (byte b in values) { p.PutByte(b); }
        return p;
    }

    [Fact]
    public void AGunLevelCostsItsRowsGoldAndAFullPurseIsNeeded()
    {
        CData_GunSkillLevel_Element cost = ServerTables.Get<CData_GunSkillLevel>().GetValue_ByGunIDAndGunSillLv(1, 0);
        m_wire.Send(MessageKind.ID_C2S_REQ_UP_GUN, Bytes(1));
        Packet money = m_wire.Expect(MessageKind.ID_S2C_CHANGE_MONEY);
        Assert.Equal((byte)MoneyID.Money_ID_Gold, money.GetByte());
        Assert.Equal(1000u, money.GetUInt());
        Assert.Equal(-cost.m_Needmoney, money.GetInt());
        Packet up = m_wire.Expect(MessageKind.ID_S2C_RES_UP_GUN);
        Assert.Equal(1, up.GetByte());
        Assert.Equal(1, m_account.Guns[0].Level);
        Assert.Equal(1000 - cost.m_Needmoney, m_account.Gold);

        // Too little gold for the next level: refused with a tip (which also closes the waiting panel).
        m_account.Gold = 0;
        m_wire.Send(MessageKind.ID_C2S_REQ_UP_GUN, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Assert.Equal(1, m_account.Guns[0].Level);
    }

    [Fact]
    public void ATreasureChipTakesItsShardsAndNoneWithoutThem()
    {
        CData_Treasure_Element chip = ServerTables.Get<CData_Treasure>().GetValue_ByTreasureIDAndTreasureChipID(1, 1);
        m_wire.Send(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Assert.Equal(0, m_account.Treasures[0]);

        m_account.AddItem(chip.m_NeedItemID, chip.m_NeedItemNum);
        m_wire.Send(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, Bytes(1));
        Packet bag = m_wire.Expect(MessageKind.ID_S2C_CHANGE_BAG);
        bag.GetByte();
        Assert.Equal(1, bag.GetShort());
        Assert.Equal(chip.m_NeedItemID, bag.GetUShort());
        Assert.Equal(-chip.m_NeedItemNum, bag.GetInt());
        Packet up = m_wire.Expect(MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET);
        Assert.Equal(1, up.GetByte());
        Assert.Equal(1, up.GetByte());
        Assert.Equal(0, m_account.ItemCount(chip.m_NeedItemID));
    }

    [Fact]
    public void HunterQuestsAreHunterStagesAndARefreshCostsItsDiamonds()
    {
        m_wire.Send(MessageKind.ID_C2S_REQ_HUNTER_INFO);
        Packet info = m_wire.Expect(MessageKind.ID_S2C_RES_HUNTER_INFO);
        Assert.Equal(1, info.GetByte());
        info.GetUInt();
        Assert.Equal(0, info.GetByte());
        short n = info.GetShort();
        Assert.Equal(Modes.HunterQuests, n);
        for (int i = 0; i < n; i++)
        {
            Assert.Equal(Modes.Hunter, ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID((int)info.GetUInt()).m_EctypeDifficulty);
            Assert.False(ServerTables.Get<CData_EctypeHunterReward>().GetValue_ByID((int)info.GetUInt()).GetError());
        }

        m_wire.Send(MessageKind.ID_C2S_REQ_HUNTER_REFRESH);
        m_wire.Expect(MessageKind.ID_S2C_CHANGE_MONEY);
        Packet refresh = m_wire.Expect(MessageKind.ID_S2C_RES_HUNTER_REFRESH);
        Assert.Equal(Modes.HunterQuests, refresh.GetShort());
        Assert.Equal(100 - (int)HunterBuyType.Normal, m_account.Diamond);

        m_account.Diamond = 0;
        m_wire.Send(MessageKind.ID_C2S_REQ_HUNTER_REFRESH);
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
    }

    [Fact]
    public void APatrolCostsStaminaAndBringsItsDropOnlyWhenItsTimeIsOver()
    {
        uint now = 1000000;
        GameServer.Now = () => now;
        CData_TerritoryReward_Element row = ServerTables.Get<CData_TerritoryReward>().GetValue_ByIDAndHeroNum(1, 1);
        Packet patrol = Bytes(1, 1);
        patrol.PutShort(1);
        patrol.PutUInt(1);
        m_wire.Send(MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, patrol);
        Packet stamina = m_wire.Expect(MessageKind.ID_S2C_CHANGE_DATA);
        Assert.Equal((byte)ChangeType.ChangeType_Fatigue, stamina.GetByte());
        m_wire.Expect(MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL);
        Assert.Equal(50 - Modes.Param("Territory4NeedPower"), m_account.Stamina);

        m_wire.Send(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);

        now += (uint)Modes.Param("TerritoryTime1");
        m_wire.Send(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD);
        Assert.True(m_account.ItemCount(row.m_DropItem[0]) >= row.m_Efficiency);
        Assert.Empty(m_account.Patrols);
    }

    [Fact]
    public void TheNoManLandsFreeRefreshesComeFirstThenItsPrice()
    {
        m_wire.Send(MessageKind.ID_C2S_REQ_NOMANLAND_INFO);
        Packet info = m_wire.Expect(MessageKind.ID_S2C_RES_NOMANLAND_INFO);
        info.GetByte();
        info.GetUInt();
        info.GetByte();
        info.GetUInt();
        for (int i = 0; i < Modes.NoManLandSlots; i++)
        {
            Assert.Equal(Modes.NoManLand, ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID((int)info.GetUInt()).m_EctypeDifficulty);
            info.GetByte();
            info.GetUInt();
        }
        for (int i = 0; i < Modes.Param("NoManLandRefreshFreeTimes"); i++)
        {
            m_wire.Send(MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH);
            m_wire.Expect(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH);
        }
        Assert.Equal(100, m_account.Diamond);
        m_wire.Send(MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH);
        m_wire.Expect(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH);
        Assert.Equal(100 - Modes.Price((int)ECOST_TYPE.ECOST_NOMANLAND_REFRESH, 0), m_account.Diamond);
    }

    [Fact]
    public void AWonVortexStageKeepsItsBestStarsAndOpensTheNextStage()
    {
        List<int> stages = Modes.StagesOf(Modes.Vortex);
        CData_EctypeCfg_Element first = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(stages[0]);
        CData_EctypeCfg_Element second = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(stages[1]);
        Assert.NotNull(Modes.BattleBegin(m_account, second));
        Assert.Null(Modes.BattleBegin(m_account, first));
        Session session = m_server.Sessions[0];
        Modes.BattleWon(session, first, 2);
        Modes.BattleWon(session, first, 1);
        Assert.Equal(1, m_account.Vortex[0].Passed);
        Assert.Equal(2, m_account.Vortex[0].GetStars(1));
        Assert.Null(Modes.BattleBegin(m_account, second));

        m_wire.Send(MessageKind.ID_C2S_REQ_MAELSTROM_INFO);
        Packet info = m_wire.Expect(MessageKind.ID_S2C_RES_MAELSTROM_INFO);
        Assert.Equal(3 + Modes.VortexWorlds * 5, info.Size);
        Assert.Equal(0, info.GetByte());
        Assert.Equal(2, info.GetByte());
    }

    /// <summary>1116 for a stage with the main hero and these (i16 n, n heroes, u8 type, i32 pass, u8 chosen hero, u8 achieve).</summary>
    void Begin(int pass, params byte[] heroes)
    {
        Packet p = new Packet();
        p.PutShort((short)(1 + heroes.Length));
        p.PutByte(1);
        foreach (byte hero in heroes) { p.PutByte(hero); }
        p.PutByte(0);
        p.PutInt(pass);
        p.PutByte(1);
        p.PutByte(0);
        m_wire.Send(MessageKind.ID_C2S_BEGIN_BATTLE, p);
    }

    /// <summary>1117 won with three stars, or lost (i32 pass, u8 end 0 or 1, u8 4 - stars, u8 enemy hp%).</summary>
    void Win(int pass, bool lost = false)
    {
        Packet p = new Packet();
        p.PutInt(pass);
        p.PutByte((byte)(lost ? 1 : 0));
        p.PutByte(1);
        p.PutByte(0);
        m_wire.Send(MessageKind.ID_C2S_BATTLE_OVER, p);
        m_wire.Expect(MessageKind.ID_S2C_BATTLE_OVER);
    }

    /// <summary>1143 (u8 count, i32 pass).</summary>
    void Sweep(int count, int pass)
    {
        Packet p = new Packet();
        p.PutByte((byte)count);
        p.PutInt(pass);
        m_wire.Send(MessageKind.ID_C2S_SWEEP_REQ, p);
    }

    bool Logged(string text)
    {
        lock (m_log) { return m_log.Exists(l => l.Contains(text)); }
    }

    [Fact]
    public void AModesFightsAreTheDaysOwnAndASweptVortexStageTakesThem()
    {
        // A dark hunt of the day (EctypeCfg 531, on offer from the start) is fought once: a second fight is refused.
        Begin(531);
        m_wire.Expect(MessageKind.ID_S2C_BEGIN_BATTLE);
        Win(531);
        Assert.Equal(1, m_account.Daily.DarkHunts[531]);
        Begin(531);
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Assert.True(Logged("battle 531 refused"));

        // The vortex's second stage is refused before the first is won; the first won with three stars is swept
        // for the day's other fights (ParameterConfig VortexNum), and one more is refused.
        Begin(502);
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Begin(501);
        m_wire.Expect(MessageKind.ID_S2C_BEGIN_BATTLE);
        Win(501);
        int left = Modes.Param("VortexNum") - 1;
        Sweep(left, 501);
        m_wire.Expect(MessageKind.ID_S2C_SWEEP_RET);
        Assert.Equal(Modes.Param("VortexNum"), m_account.VortexDayFights);
        Sweep(1, 501);
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Assert.True(Logged("sweep 501 refused for Rules: vortex fights today " + Modes.Param("VortexNum") + " + 1 over"));
    }

    /// <summary>1128 as a spring hunting battle ends: the monsters' hurt HP, then (hero, hurt HP) of five places besides the main hero.</summary>
    void Hurt(uint monster, byte hero, uint heroHurt)
    {
        Packet p = new Packet();
        for (int i = 0; i < Modes.CrusadeMonsters; i++) { p.PutUInt(i == 0 ? monster : 0u); }
        for (int i = 0; i < 5; i++)
        {
            p.PutByte(i == 0 ? hero : (byte)0);
            p.PutUInt(i == 0 ? heroHurt : 0u);
        }
        m_wire.Send(MessageKind.ID_C2S_BOSS_TOWER_REDUCE_HP, p);
    }

    [Fact]
    public void ASpringHuntsHurtHpIsKeptForItsNextFightAndTheDayTurnsItsProgressIntoYesterdaysAward()
    {
        m_account.Heroes[7] = Heroes.NewHero(7, 0);
        m_wire.Send(MessageKind.ID_C2S_GETACTIVITYDATA_REQ);
        m_wire.Expect(MessageKind.ID_S2C_GETACTIVITYDATA_RET);

        // A lost fight of the first stage: its monsters' and heroes' hurt HP stay for the next fight (5039, 5014).
        Begin(541, 7);
        m_wire.Expect(MessageKind.ID_S2C_BEGIN_BATTLE);
        Hurt(400, 7, 250);
        Win(541, true);
        Assert.Equal(400u, m_account.Daily.HurtBlood[0]);
        Assert.Equal(250, m_account.Heroes[7].BossTowerHp);
        Begin(541, 7);
        m_wire.Expect(MessageKind.ID_S2C_BEGIN_BATTLE);
        Hurt(0, 7, 500);
        Win(541);
        Assert.Equal(1, m_account.Daily.NowProgress);
        Assert.Equal(500, m_account.Heroes[7].BossTowerHp);

        // The next day: the day's progress is yesterday's, the hunt starts again whole.
        GameServer.Now = () => TestPlayer.Clock() + 86400;
        m_wire.Send(MessageKind.ID_C2S_GETACTIVITYDATA_REQ);
        m_wire.Expect(MessageKind.ID_S2C_GETACTIVITYDATA_RET);
        Assert.Equal(1, m_account.Daily.YesterdayProgress);
        Assert.Equal(0, m_account.Daily.NowProgress);
        Assert.Equal(0, m_account.Heroes[7].BossTowerHp);

        // Yesterday's award (EctypeCrusadeReward 1) is bought once for its diamonds; a second claim is refused.
        CData_EctypeCrusadeReward_Element award = ServerTables.Get<CData_EctypeCrusadeReward>().GetValue_ByIndexID(1);
        m_wire.Send(MessageKind.ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ, Bytes(1, 2));
        Assert.Equal(Modes.AwardTaken, m_wire.Expect(MessageKind.ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET).GetByte());
        Assert.Equal(100 - award.m_NeedDiamond, m_account.Diamond);
        Assert.Equal(award.m_RewardItemNum, m_account.ItemCount(award.m_RewardItem));
        m_wire.Send(MessageKind.ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ, Bytes(1, 2));
        Assert.Equal(Modes.TipAwardTaken, m_wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
        Assert.Equal(Modes.AwardRefused, m_wire.Expect(MessageKind.ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET).GetByte());
        Assert.Equal(award.m_RewardItemNum, m_account.ItemCount(award.m_RewardItem));
    }

    [Fact]
    public void TheSpringHuntingRestartsFromVip8OnceADay()
    {
        m_account.Daily.NowProgress = 2;
        m_account.Daily.HurtBlood[0] = 400;
        m_wire.Send(MessageKind.ID_C2S_REQ_CRUSADE_RESTART);
        Assert.Equal(Modes.TipRestartVip, m_wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
        Assert.Equal(2, m_account.Daily.NowProgress);

        m_account.VipLevel = Modes.SpringVip;
        m_wire.Send(MessageKind.ID_C2S_REQ_CRUSADE_RESTART);
        m_wire.Expect(MessageKind.ID_S2C_RES_CRUSADE_RESTART);
        Assert.Equal(0, m_account.Daily.NowProgress);
        Assert.Equal(0u, m_account.Daily.HurtBlood[0]);
        m_account.Daily.NowProgress = 1;
        m_wire.Send(MessageKind.ID_C2S_REQ_CRUSADE_RESTART);
        Assert.Equal(Session.TipRestartOnce, m_wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
        Assert.Equal(1, m_account.Daily.NowProgress);
    }

    [Fact]
    public void ASpringHuntingSweepHasAnEntryAStageAndOneAChestWhichTheClientAddsItself()
    {
        // A best day of 5: the sweep runs to 5 - FreeProgress (2), the third stage's chest with it.
        m_account.Daily.HistoryMaxProgress = 5;
        int gold = m_account.Gold;
        m_wire.Send(MessageKind.ID_C2S_REQ_CRUSADE_SWEEP);
        CCSMsgResponseCrusadeSweep sweep = new CCSMsgResponseCrusadeSweep();
        sweep.UnSerialize(m_wire.Read(MessageKind.ID_S2C_RES_CRUSADE_SWEEP));
        Assert.Equal(new[] { false, false, false, true }, sweep.m_vecSweepInfo.Select(e => e.m_bIsBox));
        Assert.Equal(3, m_account.Daily.NowProgress);
        Assert.Equal(1, m_account.Daily.CrusadeEctypeAwardFlag);
        int coins = 0;
        foreach (int stage in new[] { 541, 542, 543 }) { coins += ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(stage).m_CoinReward; }
        Assert.Equal(gold + coins, m_account.Gold);
        Assert.False(m_wire.Has(MessageKind.ID_S2C_CHANGE_MONEY));

        m_wire.Send(MessageKind.ID_C2S_REQ_CRUSADE_SWEEP);
        Assert.Equal(Session.TipNothingToSweep, m_wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
    }
}

// The other modes from the start: one start for the class (the shipped data, the stand-in server, a new player
// in the main city), then each mode is entered from where the city opens it and one step of it is done (a fight
// won, a level bought, a reward taken), checked on the screen and in the server's record.
public sealed class ModesFixture : IDisposable
{
    public const string City = "uiRoot/UI_CityMain/uipos_CityMain/";
    public const string War = "uiRoot/UI_WarEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/";
    /// <summary>The hero selection's Enter (the vortex has its own selection screen).</summary>
    public const string Enter = "click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\n";
    /// <summary>Back to the city from wherever a mode's screen left the player (a missing button prints "! no active object").</summary>
    public const string BackToCity =
        "click uiRoot/UI_HunterHome/m_uipos/m_TopTitle/m_CloseButton\nclick uiRoot/UI_Vortex/uipos/m_Anchor_TopLeft/m_CloseButton\nwait 5\n"
        + "click uiRoot/UI_Vortex/uipos/m_Anchor_TopLeft/m_CloseButton\nclick uiRoot/UI_EctypeNoManLand/m_uipos/m_TopTitle/m_CloseButton\n"
        + "click uiRoot/UI_WarActDarkHunting/m_uipos/m_TopBG/m_Button_close\nclick uiRoot/UI_ActSpringHunting/m_uipos/m_GameObject_Top/m_Button_close\n"
        + "click uiRoot/UI_HardChallengeMain/m_uipos/m_TopTitle/m_Close_HardChallengeMain\nclick uiRoot/UI_WarEnter/m_uipos/m_TopTitle/m_Button_close\n"
        + "click uiRoot/MapFrame/m_BackHome\nwait 300\n";
    /// <summary>Heroes whose Hero rows are whole, besides the main hero: the vortex's team of five.</summary>
    public static readonly byte[] Companions = { 7, 16, 21, 31 };
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly Account Account;
    /// <summary>The screen after a new player (level 1) pressed the city's war button.</summary>
    public readonly string WarAtLevelOne;

    public ModesFixture()
    {
        // The modes' draws (the hunter's quests, the no-man's-land's stages) the same each run.
        Modes.Dice = new Random(1);
        Server = TestPlayer.StartServer(Log);
        TestPlayer.ToCity(Server, "Ranger");
        Account = TestPlayer.AccountNamed(Server, "Ranger");
        WarAtLevelOne = Type("click " + City + "m_Buttonallpos/m_War\nwait 10\nscreen\n");
        lock (Server.Lock)
        {
            // The test's own call, for what play reaches only after many steps of other groups' jobs: the level the
            // last mode opens at (the vortex, 35; the campaign's wins and sweeps bring it), the second map, where the
            // treasures open (OpenRoleFrame.Tresure; the first map's last stage won brings it), diamonds and two
            // relic shards; the client has them as the player logs in again.
            Account.Level = 40;
            Account.CurrentMap = 2;
            Account.CurrentStage = 0;
            Account.Diamond = 500;
            Account.AddItem(8001, 2);
        }
        string city = Type(TestPlayer.LogOutAndInCommands + TestPlayer.ClosePopOutsCommands + "screen\n");
        Assert.Contains(City + "m_Avatar/m_Label_AvatarLevel \"40\"", city);
    }

    /// <summary>Types the commands into the running game; returns what they printed.</summary>
    public string Type(string commands)
    {
        StringWriter output = new StringWriter();
        Player.RunCommands(new StringReader(commands), output);
        return output.ToString();
    }

    /// <summary>
    /// The commands up to a battle's start, then its frames until the win screen shows (the modes' monsters fall
    /// within five hundred frames; up to a thousand more); returns the last screen printed.
    /// </summary>
    public string Fight(string commands)
    {
        string shown = Type(commands + "wait 500\nscreen\n");
        for (int i = 0; i < 10 && !shown.Contains("| uiRoot/UI_EctypeResultWin/m_ButtoneNext [click]"); i++)
        {
            shown = Type("wait 100\nscreen\n");
        }
        return shown;
    }

    /// <summary>
    /// The win screen's Next, then frames until the screen the player is back on shows the awaited line (the city
    /// scene's load and the mode's answers; up to a thousand frames); returns the last screen printed.
    /// </summary>
    public string WinNext(string awaited)
    {
        string shown = Type("click uiRoot/UI_EctypeResultWin/m_ButtoneNext\nwait 300\nscreen\n");
        for (int i = 0; i < 7 && !shown.Contains(awaited); i++)
        {
            shown = Type("wait 100\nscreen\n");
        }
        return shown;
    }

    /// <summary>The city's war button, then the war screen's activity slot (WarEnterCfg row slot + 1, from 0): the slots share their prefab's name, "#k" is the k-th.</summary>
    public static string Activity(int slot)
    {
        return "click " + City + "m_Buttonallpos/m_War\nwait 30\nclick " + War + "UI_WarChoice#" + (slot + 1) + "/m_uipos/m_ActInfo/m_Button_war\nwait 60\n";
    }

    public bool Logged(string start)
    {
        lock (Log) { return Log.Exists(l => l.StartsWith(start)); }
    }

    public void Dispose()
    {
        GameServer.Now = TestPlayer.Clock;
        Server.Dispose();
        ResMgr.Resource.UFResource.DeInit();
    }
}

[Collection("Player")]
public class ModesTests : IClassFixture<ModesFixture>
{
    readonly ModesFixture m_game;

    public ModesTests(ModesFixture game)
    {
        m_game = game;
    }

    Account Record { get { return m_game.Account; } }

    /// <summary>
    /// The test's own call, for heroes that play brings (the draws, the calls): the companions join the record, or leave
    /// it, and the player logs in again (the other modes' hero screens enter with the main hero alone).
    /// </summary>
    void Companions(bool join)
    {
        lock (m_game.Server.Lock)
        {
            foreach (byte hero in ModesFixture.Companions)
            {
                if (join) { Record.Heroes[hero] = Heroes.NewHero(hero, 0); } else { Record.Heroes.Remove(hero); }
            }
        }
        m_game.Type(TestPlayer.LogOutAndInCommands + TestPlayer.ClosePopOutsCommands);
    }

    /// <summary>The win screen's line of a money or item id and its count.</summary>
    static string Won(int id, int count)
    {
        return "| uiRoot/UI_EctypeResultWin/m_ItemList/m_ItemGroup/" + id + "/m_num \"" + count + "\"";
    }

    [Fact]
    public void TheWarIsRefusedToANewPlayerBelowItsLevel()
    {
        // FunctionOpenLvl PN_War: level 15, tip 10031; the war screen does not open.
        Assert.Contains("uiRoot/UI_MessageTip/GameObject_pos/m_Label_MessageTip \"The war opens at level 15.\"", m_game.WarAtLevelOne);
        Assert.DoesNotContain("uiRoot/UI_WarEnter", m_game.WarAtLevelOne);
    }

    [Fact]
    public void ASweepOfAStageNotWonWithThreeStarsIsRefusedByItsButton()
    {
        // The pass frame's stage, not won: the game turns both sweep buttons off (EctypePassFrame: three stars), so no sweep is asked.
        string refused = m_game.Type("click " + ModesFixture.City + "m_Buttonallpos/m_MissionEnter\nwait 300\nclick uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_normal/1\nwait 100\n"
            + "click " + CampaignStart.Pass + "m_GameObject_Sweep/m_Onesweep\nwait 30\nscreen\nclick uiRoot/UI_EctypePass/m_uipos/m_TopTitle/m_Close\nwait 5\n" + ModesFixture.BackToCity);
        Assert.Contains("! the object at " + CampaignStart.Pass + "m_GameObject_Sweep/m_Onesweep takes no click", refused);
        Assert.DoesNotContain("m_GameObject_Sweep/m_sweepTimes [click]", refused);
    }

    [Fact]
    public void AGunIsUnlockedForItsGold()
    {
        string gun = "uiRoot/UI_GunUp/m_uipos/";
        string up = m_game.Type("click " + ModesFixture.City + "m_ConsumePos/m_Gun\nwait 30\nclick uiRoot/UI_GunMain/m_uipos/GunGroup/m_Gun1\nwait 30\n"
            + "click " + gun + "m_Button_GunActive\nwait 30\nscreen\nclick " + gun + "m_TopTitle/m_Close_GunUp\nclick uiRoot/UI_GunMain/m_uipos/m_TopTitle/m_Close_Gun\nwait 5\n");

        // GunSkillLevel 1/0: 100 gold for the first level; the next costs 200.
        Assert.True(m_game.Logged("gun 1 up to level 1 for 100 gold"));
        Assert.Equal(1, Record.Guns[0].Level);
        Assert.Contains(gun + "m_Gun/m_Label_GunLvlCurNum \"1\"", up);
        Assert.Contains(gun + "GunConsume/m_GameObject_NeedMoney/m_Label_NeedMoney \"200\"", up);
    }

    [Fact]
    public void ATreasureChipIsMadeOfRelicShards()
    {
        string treasure = "uiRoot/UI_RoleFrame/UI_Treasure/m_uipos/";
        int shards = Record.ItemCount(8001);
        string up = m_game.Type("click " + ModesFixture.City + "m_ConsumePos/m_Lead\nwait 30\nclick uiRoot/UI_RoleFrame/m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton\nwait 30\n"
            + "click " + treasure + "m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_Button_GetChip\nwait 30\nscreen\nclick uiRoot/UI_RoleFrame/m_uipos/m_TopBG/m_CloseButton\nwait 5\n");

        // Treasure 1 chip 1 takes one relic shard (8001); the next chip shown is the second.
        Assert.True(m_game.Logged("treasure 1 chip 1/4 for 8001 x1"));
        Assert.Equal(1, Record.Treasures[0]);
        Assert.Equal(shards - 1, Record.ItemCount(8001));
        Assert.Contains("m_GameObject_ChipInfo/NextChip/m_Label_NextChipIndex \"2\"", up);

        // A chip without its shards (the test's own call takes them; the client has none as the player logs in again):
        // its sources, the dark hunt (Item 8001 m_From2, ActiveID 1).
        lock (m_game.Server.Lock)
        {
            Record.AddItem(8001, -Record.ItemCount(8001));
        }
        string from = m_game.Type(TestPlayer.LogOutAndInCommands + TestPlayer.ClosePopOutsCommands
            + "click " + ModesFixture.City + "m_ConsumePos/m_Lead\nwait 30\nclick uiRoot/UI_RoleFrame/m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton\nwait 30\n"
            + "click " + treasure + "m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_Button_GetChip\nwait 30\nscreen\n"
            + "click uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/m_Button_FromBack\nclick uiRoot/UI_RoleFrame/m_uipos/m_TopBG/m_CloseButton\nwait 5\n");
        Assert.Contains("uiRoot/UI_ItemFromInfo/m_uipos/m_Label_ItemName \"Relic Shard\"", from);
        Assert.Contains("m_panel_ItemFrom/UI_ItemFromList/m_uipos/m_Label_FubenTitle \"Dark Hunt\"", from);
        Assert.Contains("m_panel_ItemFrom/UI_ItemFromList/m_uipos/m_Button_GoingBT [click]", from);
    }

    [Fact]
    public void AHunterQuestIsWonForItsRewardAndTheHuntersExp()
    {
        string home = "uiRoot/UI_HunterHome/m_uipos/";
        string open = m_game.Type(ModesFixture.Activity(3) + "screen\n");
        Assert.Contains(home + "GameObject_HunterTitle/m_Label_HunterTaskTimeNum \"3\"", open);
        HunterQuest quest = Record.HunterQuests[0];
        CData_EctypeHunterReward_Element reward = ServerTables.Get<CData_EctypeHunterReward>().GetValue_ByID((int)quest.Reward);

        string won = m_game.Fight("click " + home + "m_GameObject_HunterTask/GameObject_HunterTask0/" + quest.Stage + "\nwait 30\n" + ModesFixture.Enter);
        // A reward's hunter exp may raise the hunter's level, whose EctypeHunterExp row has more hunts a day.
        CData_EctypeHunterExp_Element level = ServerTables.Get<CData_EctypeHunterExp>().GetValue_ByLevel(Record.HunterLevel);
        string left = home + "GameObject_HunterTitle/m_Label_HunterTaskTimeNum \"" + (level.m_Number - 1) + "\"";
        string back = m_game.WinNext(left);
        m_game.Type(ModesFixture.BackToCity);

        // The quest's EctypeHunterReward row: diamonds, gold and hunter exp; one hunt of the day used.
        Assert.True(m_game.Logged("hunter quest " + quest.Stage + " won (reward " + quest.Reward + ": " + reward.m_DiamondReward + " diamonds, " + reward.m_CoinReward + " gold, " + reward.m_HunterExp + " hunter exp"));
        Assert.Equal(1, Record.HunterHunts);
        Assert.Equal((uint)reward.m_HunterExp, Record.HunterExp);
        Assert.Contains(Won((int)MoneyID.Money_ID_Diamond, reward.m_DiamondReward), won);
        Assert.Contains(left, back);
        Assert.Contains(home + "GameObject_HunterTitle/m_Label_HunterTitle \"" + level.m_Name + "\"", back);
    }

    [Fact]
    public void AHunterQuestPaysHunterCoinsThatTheHunterShopTakes()
    {
        string home = "uiRoot/UI_HunterHome/m_uipos/";
        string coins = home + "Sprite_HunterTitle/m_Label_HunterExpNum \"";
        string buy = "click " + home + "m_Button_HunterShop\nwait 60\nclick uiRoot/UI_Shop/m_UI_pos/GoodsBox/m_GoodsPanel/UI_ShopItemCommon#2/m_uipos/m_Button_choose\n"
            + "wait 20\nclick uiRoot/UI_ItemInfo/m_ShopGroup/m_Buttonbuy\nwait 30\nscreen\n";
        string close = "click uiRoot/UI_MessageConfirm/m_uipos/m_Button_BuyCancel\nclick uiRoot/UI_ItemInfo/m_Button_close\nclick uiRoot/UI_Shop/m_TopTitle/m_Button_Closeshop\nwait 30\n";
        byte level, hunts;
        uint exp;
        lock (m_game.Server.Lock)
        {
            // The test's own call: a hunter without coins (the other hunter fact's win pays some), whose level, exp and
            // hunts of the day that fact finds again as they were.
            Record.HunterMoney = 0;
            level = Record.HunterLevel;
            exp = Record.HunterExp;
            hunts = Record.HunterHunts;
        }
        m_game.Type(ModesFixture.Activity(3));
        HunterQuest quest = Record.HunterQuests[0];
        int[] shown = ServerTables.Get<CData_EctypeHunterReward>().GetValue_ByID((int)quest.Reward).m_ShowReward;
        int at = Enumerable.Range(0, shown.Length / 3).First(i => shown[i * 3] == (int)MoneyID.Money_ID_HunterMoney) * 3;

        // The hunter shop (ShopBrush 6) from the hunter home's button: its second good, priced in hunter coins, refused without them.
        string refused = m_game.Type(buy + close);
        m_game.Fight("click " + home + "m_GameObject_HunterTask/GameObject_HunterTask0/" + quest.Stage + "\nwait 30\n" + ModesFixture.Enter);
        int won = Record.HunterMoney;
        string back = m_game.WinNext(coins + won + "\"");
        ShopGoodsLine good = Record.Shops[6].Goods[1];
        int old = Record.ItemCount(good.ItemId);
        string bought = m_game.Type(buy + close);
        lock (m_game.Server.Lock)
        {
            Record.HunterLevel = level;
            Record.HunterExp = exp;
            Record.HunterHunts = hunts;
        }
        m_game.Type(ModesFixture.BackToCity);

        Assert.Contains("m_Label_MessageConfirmText \"Not enough money for this. Top up?\"", refused);
        Assert.True(m_game.Logged("shop 6 grid 1 refused (not enough money)"));
        // The quest's hunter coins (its m_ShowReward triple of money 56, which the hunter home showed) on the hunter home.
        Assert.InRange(won, shown[at + 1], shown[at + 2]);
        Assert.True(m_game.Logged("hunter quest " + quest.Stage + " won (reward " + quest.Reward + ": "));
        Assert.Contains(coins + won + "\"", back);
        // Bought for its price in hunter coins: the shop's coin count and the bag follow.
        Assert.Equal((int)MoneyID.Money_ID_HunterMoney, good.MoneyId);
        Assert.True(m_game.Logged("shop 6 grid 1 bought: money 56 -" + good.Price + ", item " + good.ItemId + " +" + good.Count));
        Assert.Equal(won - good.Price, Record.HunterMoney);
        Assert.Equal(old + good.Count, Record.ItemCount(good.ItemId));
        Assert.Contains("uiRoot/UI_Shop/UI_ResourceBar/m_uipos/m_Moneynumpos/m_GameObject_HunterHome/m_Label_HhNum \"" + (won - good.Price) + "\"", bought);
    }

    [Fact]
    public void ATerritoryPatrolIsSentAndBringsItsFinds()
    {
        string territory = "uiRoot/UI_Territory/";
        string map = territory + "m_uipos/m_GameObject_ExploreMap/";
        m_game.Type(ModesFixture.Activity(4)
            + "click " + territory + "m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint0/UI_TerritoryPoint/m_uipos/m_Button_OpenExplore\nwait 10\n"
            + "click " + map + "m_GameObject_ExploreDec/m_Button_AddHero\nwait 10\nclick " + territory + "m_GameObject_AddHero/m_HeroList/UI_SelHeroHead\n");
        int stamina = Record.Stamina;
        // The server's clock is set an hour back while the patrol starts (the test's own call): the patrol is
        // over at once, for the server and for the client that reads its start.
        GameServer.Now = () => TestPlayer.Clock() - (uint)Modes.Param("TerritoryTime1");
        string sent;
        try
        {
            sent = m_game.Type("click " + territory + "m_GameObject_AddHero/m_Button_Confirm\nwait 60\nscreen\n");
        }
        finally
        {
            GameServer.Now = TestPlayer.Clock;
        }
        Assert.True(m_game.Logged("territory 1 patrol type 1 (" + Modes.Param("TerritoryTime1") + " s) with heroes " + Record.MainHeroId));
        Assert.Equal(stamina - Modes.Param("Territory4NeedPower"), Record.Stamina);
        Assert.Contains(map + "m_GameObject_Exploring/m_Button_GetReward [click]", sent);
        int shards = Record.ItemCount(8001);

        string back = m_game.Type("click " + map + "m_GameObject_Exploring/m_Button_GetReward\nwait 40\nscreen\nclick " + territory + "m_uipos/m_TopTitle/m_CloseButton\nclick uiRoot/UI_WarEnter/m_uipos/m_TopTitle/m_Button_close\nwait 5\n");

        // TerritoryReward 1/1: two finds of relic shards an hour.
        Assert.True(m_game.Logged("territory 1 patrol collected: 8001 x"));
        Assert.True(Record.ItemCount(8001) >= shards + 2);
        Assert.Empty(Record.Patrols);
        Assert.DoesNotContain("m_Button_GetReward [click]", back);
    }

    [Fact]
    public void ANoMansLandStageIsWonForItsScore()
    {
        string land = "uiRoot/UI_EctypeNoManLand/m_uipos/m_Anchor_Center/";
        string slot = land + "m_GameObject_EctypeEnterPos/m_GameObject_pos_diff1_";
        string open = m_game.Type(ModesFixture.Activity(6) + "screen\n");
        Assert.Contains(land + "m_GameObject_Time/m_Label_TodayLeftOverTime \"Fights left today: 3\"", open);
        uint score = Record.NoManLand[0].Score;

        // The first slot stands in one of two columns (CNoManLand picks one): both are clicked, one is there.
        string won = m_game.Fight("click " + slot + "1/m_GameObject_EctypeEnter(Clone)/m_Button_EctypeEnter\nclick " + slot + "2/m_GameObject_EctypeEnter(Clone)/m_Button_EctypeEnter\nwait 30\n"
            + "click uiRoot/UI_EctypeNoManLandInfo/GameObject_pos/m_Enter\nwait 30\n" + ModesFixture.Enter);
        string back = m_game.WinNext(land + "m_GameObject_Time/m_Label_TodayLeftOverTime \"Fights left today: 2\"");
        // The ranking screen asks for the full list (5199), in which the player finds its rank; its second tab lists the rank rewards.
        string rank = m_game.Type("click " + land + "m_GameObject_ScoreRank/m_Button_UnionPvPAllRank\nwait 30\nscreen\n"
            + "click uiRoot/UI_EctypeNoManLandRankReward/m_Button_RewardList\nwait 10\nscreen\nclick uiRoot/UI_EctypeNoManLandRankReward/m_uipos/m_Button_Close\nwait 5\n");
        m_game.Type(ModesFixture.BackToCity);

        Assert.Contains("uiRoot/UI_EctypeResultWin/m_ButtoneNext [click]", won);
        Assert.True(m_game.Logged("no-man's-land 521 won: score +" + score));
        Assert.Equal(1, Record.NoManLandFights);
        Assert.Equal(score, Record.NoManLandScore);
        Assert.Contains(land + "m_GameObject_Score/m_Label_TotalScore \"" + score + "\"", back);
        Assert.Contains(land + "m_GameObject_Time/m_Label_TodayLeftOverTime \"Fights left today: 2\"", back);
        string rankRoot = "uiRoot/UI_EctypeNoManLandRankReward/m_uipos/";
        Assert.Contains(rankRoot + "m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle(Clone)/m_Label_PersonName \"Ranger\"", rank);
        Assert.Contains(rankRoot + "m_GameObject_Myself/m_Label_MyRank \"1\"", rank);
        // EctypeNoManLandReward 1/1: the first place's 100 diamonds.
        Assert.Contains("m_GameObject_RankMainRewardView(Clone)/m_Label_RankMainRewardNum \"100\"", rank);
    }

    [Fact]
    public void AVortexStageIsWonAndItsWorldsFirstBoxTaken()
    {
        Companions(true);
        string vortex = "uiRoot/UI_Vortex/uipos/";
        string open = m_game.Type(ModesFixture.Activity(5)
            + "click " + vortex + "m_Anchor_Middle/m_GameObject_Group1/m_GameObject_Group1Pos_0/UI_VortexPoint/m_Sprite_PointBg\nwait 30\nscreen\n");
        Assert.Contains(vortex + "m_Anchor_TopLeft/m_GameObject_VortexTitle/m_Label_VortexTitleName \"The First Vortex\"", open);
        Assert.Contains(vortex + "m_Anchor_BottomLeft/m_GameObject_VortexTime/m_Label_VortexTimeNum \"" + Modes.Param("VortexNum") + "\"", open);
        Assert.Contains("m_Label_LevelTitle2 \"Vortex 1-1\"", open);

        // The vortex's team is five heroes: the main hero and four chosen by click (its Enter opens at five).
        string team = "uiRoot/UI_SelHeroMorePvP/m_uipos/";
        string choose = m_game.Type("click uiRoot/UI_VortexBattleInfo/m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter\nwait 30\n"
            + "click " + team + "m_AllHero/m_HeroGroup/UI_SelHeroHead#2\nclick " + team + "m_AllHero/m_HeroGroup/UI_SelHeroHead#3\n"
            + "click " + team + "m_AllHero/m_HeroGroup/UI_SelHeroHead#4\nscreen\nclick " + team + "m_AllHero/m_HeroGroup/UI_SelHeroHead#5\nwait 5\nscreen\n");
        Assert.Contains(team + "m_Anchor_BottomCenter/m_Enter [click]", choose.Substring(choose.LastIndexOf("== screen")));
        Assert.DoesNotContain(team + "m_Anchor_BottomCenter/m_Enter [click]", choose.Substring(0, choose.LastIndexOf("== screen")));
        m_game.Fight("click " + team + "m_Anchor_BottomCenter/m_Enter\n");
        Assert.True(m_game.Logged("battle 501 (Vortex 1-1) begins for Ranger with heroes 1," + string.Join(",", ModesFixture.Companions)));
        string back = m_game.WinNext(vortex + "m_Anchor_BottomLeft/m_GameObject_VortexTime/m_Label_VortexTimeNum \"" + (Modes.Param("VortexNum") - 1) + "\"");
        Assert.True(m_game.Logged("vortex 1-1 won with 3 stars"));
        Assert.Equal(1, Record.Vortex[0].Passed);
        // The vortex asked for its state again after the battle (CVortex.BattleOver): a fight used, three stars.
        Assert.Contains(vortex + "m_Anchor_BottomLeft/m_GameObject_VortexTime/m_Label_VortexTimeNum \"" + (Modes.Param("VortexNum") - 1) + "\"", back);
        Assert.Contains(vortex + "m_Anchor_TopLeft/All_StarShow/m_Label_Box1 \"3\"", back);
        int diamonds = Record.Diamond;

        string box = m_game.Type("click " + vortex + "m_Anchor_BottomLeft/GameObject_StarWar/m_Button_Box1\nwait 30\nscreen\n"
            + "click uiRoot/UI_Vortex_GetReward/m_GameObject_GetReward/m_Button_Confirm\nwait 60\n");

        // A sweep of the won stage: the stand-in's 5182 after it (as after a fight) leaves one fight of the day.
        string swept = m_game.Type("click " + vortex + "m_Anchor_Middle/m_GameObject_Group1/m_GameObject_Group1Pos_0/UI_VortexPoint/m_Sprite_PointBgWin\nwait 30\n"
            + "click uiRoot/UI_VortexBattleInfo/m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep1time\nwait 30\nscreen\n"
            + "click uiRoot/UI_EctypeSweepInfo/m_uipos/m_Button_Close\nwait 30\nclick uiRoot/UI_VortexBattleInfo/m_uipos/m_TopTitle/m_Button_Close\nwait 5\n" + ModesFixture.BackToCity);
        Companions(false);
        Assert.Contains(vortex + "m_Anchor_BottomLeft/m_GameObject_VortexTime/m_Label_VortexTimeNum \"" + (Modes.Param("VortexNum") - 2) + "\"", swept);

        // EctypeStarReward 501: three stars give 100 gold, 10 diamonds and a vortex crystal (8002).
        Assert.Contains("m_Label_WinNumTitle \"Vortex I: the box of 3 stars\"", box);
        Assert.True(m_game.Logged("vortex world 1 box 501 taken at 3 stars"));
        Assert.Equal(diamonds + 10, Record.Diamond);
        Assert.Equal(1, Record.Vortex[0].Boxes);
    }

    [Fact]
    public void ADarkHuntIsWonOnceADay()
    {
        string hunting = "uiRoot/UI_WarActDarkHunting/m_uipos/";
        string open = m_game.Type(ModesFixture.Activity(1) + "click " + hunting + "GameObject_Map/m_GameObject_GoldDaily\nwait 30\nscreen\n");
        Assert.Contains(hunting + "GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleText \"The dark beasts wake at night.\"", open);

        int shards = Record.ItemCount(8001);
        string won = m_game.Fight("click " + hunting + "GameObject_Talk/m_GameObject_BattleIntro/m_Button_Battle\nwait 30\n" + ModesFixture.Enter);
        m_game.WinNext(hunting + "GameObject_Map");
        m_game.Type(ModesFixture.BackToCity);

        // EctypeCfg 531 (Gold Hunt): its gold and a relic shard (m_ItemAward 8001;1); the day's hunt is marked done.
        Assert.True(m_game.Logged("dark hunt 531 won"));
        Assert.Equal(1, Record.Daily.DarkHunts[531]);
        Assert.Equal(shards + 1, Record.ItemCount(8001));
        Assert.Contains(Won((int)MoneyID.Money_ID_Gold, 100), won);
        Assert.Contains(Won(8001, 1), won);
    }

    [Fact]
    public void TheSpringHuntingsFirstStageIsWonAndTheNextDayItsAwardIsBought()
    {
        string spring = "uiRoot/UI_ActSpringHunting/m_uipos/";
        string open = m_game.Type(ModesFixture.Activity(2) + "screen\n");
        Assert.Contains(spring + "CurStep/m_Label_CurStepNum \"1\"", open);

        m_game.Fight("click " + spring + "AllPoint/m_Button_Battle\nwait 30\nclick uiRoot/UI_ActSpringHuntingBattleInfo/m_uipos/m_Enter\nwait 30\n" + ModesFixture.Enter);
        string back = m_game.WinNext(spring + "CurStep/m_Label_CurStepNum \"2\"");
        m_game.Type(ModesFixture.BackToCity);

        // EctypeCrusade 1 (stage 541) won: the day's progress is 1 and the screen shows the second step.
        Assert.True(m_game.Logged("spring hunting at 1 (best 1)"));
        Assert.Equal(1, Record.Daily.NowProgress);
        Assert.Contains(spring + "CurStep/m_Label_CurStepNum \"2\"", back);

        // The day turns (the test's own clock): the player logs in again; yesterday's progress 1 has its award
        // (EctypeCrusadeReward 1), bought once from the screen for its diamonds, and the hunt starts again.
        CData_EctypeCrusadeReward_Element award = ServerTables.Get<CData_EctypeCrusadeReward>().GetValue_ByIndexID(1);
        GameServer.Now = () => TestPlayer.Clock() + 86400;
        int diamonds = Record.Diamond;
        string next = m_game.Type(TestPlayer.LogOutAndInCommands + TestPlayer.ClosePopOutsCommands + ModesFixture.Activity(2) + "screen\n");
        string bought = m_game.Type("click " + spring + "m_Button_Reward\nwait 10\nclick uiRoot/UI_DiscountBuyConfirm/m_uipos/m_Button_DiscountBuy\nwait 20\nscreen\n");
        m_game.Type(ModesFixture.BackToCity);

        Assert.Contains(spring + "m_Button_Reward/m_Label_Reward \"1\"", next);
        Assert.Contains(spring + "CurStep/m_Label_CurStepNum \"1\"", next);
        Assert.True(m_game.Logged("spring hunting award of yesterday's progress 1: " + award.m_RewardItem + " x" + award.m_RewardItemNum));
        Assert.Equal(diamonds - award.m_NeedDiamond, Record.Diamond);
        Assert.DoesNotContain(spring + "m_Button_Reward [click]", bought);
    }

    [Fact]
    public void TheHardChallengeIsWonForItsBadges()
    {
        string main = "uiRoot/UI_HardChallengeMain/m_uipos/";
        string open = m_game.Type(ModesFixture.Activity(0) + "wait 40\nclick " + main + "AllModelPos/m_ModelPos1\nwait 30\nscreen\n");
        Assert.Contains("uiRoot/HardTypePassFrame/m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title/m_Label_FlagTitle \"Iron Warlord\"", open);
        Assert.Contains(main + "TimeLeft/m_Label_TimeLeftNum \"5\"", open);

        m_game.Fight("click uiRoot/HardTypePassFrame/m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter\nwait 30\n" + ModesFixture.Enter);
        string back = m_game.WinNext(main + "TimeLeft/m_Label_TimeLeftNum \"4\"");
        m_game.Type(ModesFixture.BackToCity);

        // EctypeCfg 551: ten badge coins (m_MedalReward); a hard challenge of the day used, the achievement first won.
        Assert.True(m_game.Logged("elite achievement 551 won first"));
        Assert.Equal(10, Record.MedalGold);
        Assert.Equal(1, Record.Daily.BuyResEctypeCount);
        Assert.Contains(main + "TimeLeft/m_Label_TimeLeftNum \"4\"", back);
        Assert.Contains(main + "m_GameObject_BadgeCoin/m_Label_BadgeCoinNum \"10\"", back);

        // The badge shop (ShopBrush 9): the Small Chest for 30 badges is refused, two Iron Shards for 10 are bought.
        int shards = Record.ItemCount(4002);
        const string Goods = "uiRoot/UI_Shop/m_UI_pos/GoodsBox/m_GoodsPanel/";
        string shop = m_game.Type(ModesFixture.Activity(0) + "click " + main + "m_Button_Shop\nwait 60\nscreen\n"
            + "click " + Goods + "UI_ShopItemCommon#2/m_uipos/m_Button_choose\nwait 30\nclick uiRoot/UI_ItemInfo/m_ShopGroup/m_Buttonbuy\nwait 30\nscreen\n"
            + "click uiRoot/UI_MessageConfirm/m_uipos/m_Button_BuyCancel\nclick uiRoot/UI_ItemInfo/m_Button_close\nwait 10\n"
            + "click " + Goods + "UI_ShopItemCommon/m_uipos/m_Button_choose\nwait 30\nclick uiRoot/UI_ItemInfo/m_ShopGroup/m_Buttonbuy\nwait 30\n"
            + "click uiRoot/UI_Shop/m_TopTitle/m_Button_Closeshop\nwait 30\nscreen\n" + ModesFixture.BackToCity);
        Assert.Contains("uiRoot/UI_Shop/m_TopTitle/m_Label_ShopName \"Badge Shop\"", shop);
        Assert.Contains(Goods + "UI_ShopItemCommon/m_uipos/m_Price/m_Sprite_Buy sprite=icon_badge", shop);
        Assert.Contains("m_Label_MessageConfirmText \"Not enough money for this. Top up?\"", shop);
        Assert.True(m_game.Logged("shop 9 grid 1 refused (not enough money)"));
        Assert.True(m_game.Logged("shop 9 grid 0 bought: money 55 -10, item 4002 +2"));
        Assert.Equal(0, Record.MedalGold);
        Assert.Equal(shards + 2, Record.ItemCount(4002));
        Assert.Contains(main + "m_GameObject_BadgeCoin/m_Label_BadgeCoinNum \"0\"", shop.Substring(shop.LastIndexOf("== screen")));
    }

    [Fact]
    public void TheBloodFeastOnTheMapIsWonAndLeavesIt()
    {
        string open = m_game.Type("click " + ModesFixture.City + "m_Buttonallpos/m_MissionEnter\nwait 300\nscreen\n"
            + "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_blood/Collider\nwait 30\nscreen\n");
        Assert.Contains("uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_blood/GameObject_ui/UI_MapPoint_All/m_UI_MapPoint_blood/m_Label_EctypeName_blood \"Blood Feast\"", open);
        Assert.Contains("uiRoot/UI_EctypeInfoGeneral/m_Label_Title \"Blood Feast\"", open);

        string won = m_game.Fight("click uiRoot/UI_EctypeInfoGeneral/m_Enter\nwait 30\n" + ModesFixture.Enter);
        m_game.WinNext("uiRoot/MapFrame/m_BackHome");
        m_game.Type(ModesFixture.BackToCity);

        // EctypeCfg 561: its gold; the feast is gone from the record's world map.
        Assert.True(m_game.Logged("blood feast 561 won; it leaves the map"));
        Assert.Equal(0u, Record.WorldBloodParty);
        Assert.Contains(Won((int)MoneyID.Money_ID_Gold, 200), won);
    }
}

/// <summary>
/// The territory screen on a fixture of its own (its patrol stays out, which ModesTests' patrol would meet): a patrol
/// just begun asks for no event (TerritoryData.IsTerritoryEventOccured), and the panel closed with its map open shows
/// no patrol's heroes on another territory's map when opened again (Territory.DeActive).
/// </summary>
[Collection("Player")]
public class TerritoryScreenTests : IClassFixture<ModesFixture>
{
    readonly ModesFixture m_game;

    public TerritoryScreenTests(ModesFixture game)
    {
        m_game = game;
    }

    [Fact]
    public void APatrolJustBegunAsksForNoEventAndItsHeroesStayOffAnotherTerritorysMap()
    {
        string territory = "uiRoot/UI_Territory/";
        string map = territory + "m_uipos/m_GameObject_ExploreMap/";
        string point = territory + "m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint";
        string heads = map + "GameObject_ExploreMapShow/GameObject_ShipModPosMain/GameObject_ShipModPos/Sprite_Ship/m_GameObject_heroheadPos/UI_TerritoryHeroHead";
        m_game.Type(ModesFixture.Activity(4)
            + "click " + point + "0/UI_TerritoryPoint/m_uipos/m_Button_OpenExplore\nwait 10\n"
            + "click " + map + "m_GameObject_ExploreDec/m_Button_AddHero\nwait 10\nclick " + territory + "m_GameObject_AddHero/m_HeroList/UI_SelHeroHead\n");
        // The test's own call: the server's clock 30 s ahead of the client's reckoning of it while the patrol begins,
        // so that the client's time stays under the begin time (and under it plus 2) for the next seconds.
        GameServer.Now = () => TestPlayer.Clock() + 30;
        string shown;
        try
        {
            shown = m_game.Type("click " + territory + "m_GameObject_AddHero/m_Button_Confirm\nwait 30\nscreen\n");
        }
        finally
        {
            GameServer.Now = TestPlayer.Clock;
        }
        Assert.True(m_game.Logged("territory 1 patrol type 1 ("));
        Assert.Contains(heads, shown);
        int begun;
        lock (m_game.Log) { begun = m_game.Log.FindIndex(l => l.StartsWith("territory 1 patrol type 1 (")); }
        m_game.Type("wait 150\n");
        // The patrol's reply asks for the territories once; a time under the begin time counts no event, so no more.
        lock (m_game.Log)
        {
            Assert.Equal(1, m_game.Log.Skip(begun).Count(l => l.StartsWith("<- 1210 ID_C2S_REQ_GET_TERRITORY_INFO")));
        }

        // The panel closed with territory 1's map open, opened again, and territory 2 (no patrol) opened: no heroes.
        string other = m_game.Type("click " + territory + "m_uipos/m_TopTitle/m_CloseButton\nwait 5\nclick uiRoot/UI_WarEnter/m_uipos/m_TopTitle/m_Button_close\nwait 5\n"
            + ModesFixture.Activity(4) + "click " + point + "1/UI_TerritoryPoint/m_uipos/m_Button_OpenExplore\nwait 10\nscreen\n");
        Assert.Contains(map + "m_Label_MapTitle \"Frost Valley\"", other);
        Assert.DoesNotContain(heads, other);
    }
}
