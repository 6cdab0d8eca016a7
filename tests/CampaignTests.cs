using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnitySystemConf;
using Xunit;

/// <summary>
/// One campaign from the start: the shipped data, the stand-in server (its dice seeded), a new player in the
/// city (TestPlayer.ToCity); then, typed as a player does, the map from the city's map button, the Wolf Den
/// (101) fought and won, the Bandit Camp (102, two waves) won, the Ogre Bridge (103) lost, the task button tried
/// (shut on map 1), the Bandit Camp swept once and the chapter's first star chest opened; then, the sweep's
/// experience having levelled the main hero, the Ogre Bridge won, which moves the player to the second chapter
/// and opens the task screen, where the task the win filled is claimed, and the level achievement. What each step
/// printed and the record after it are kept for the tests.
/// </summary>
public sealed class CampaignStart : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly string City, Won101, Map101, Won102, Lost103, Map103, TaskShut, Swept, Chest, Won103, TaskScreen, TaskClaimed, Achieved;
    public readonly string Record101, Record102, Record103, RecordSwept, RecordChest, RecordWon103;

    public const string Pass = "uiRoot/UI_EctypePass/m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/";
    public const string OpenMap =
        "click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 300\n" +
        "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_normal/1\nwait 100\n";
    /// <summary>The pass frame's Enter (the selected stage), the hero selection's Enter, then the battle's frames.</summary>
    public static string Fight(int frames)
    {
        return "click " + Pass + "m_Enter\nwait 100\nclick uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\nwait " + frames + "\nscreen\n";
    }
    public const string WinNext = "click uiRoot/UI_EctypeResultWin/m_ButtoneNext\nwait 400\nscreen\n";
    public const string LoseNext = "click uiRoot/UI_EctypeResultLose/m_ButtoneNext\nwait 400\nscreen\n";
    public const string Sweep =
        "click " + Pass + "m_PassItemGroup/m_Button_PassItem#3\nwait 30\n" +
        "click " + Pass + "m_GameObject_Sweep/m_Onesweep\nwait 200\nscreen\n" +
        "click uiRoot/UI_EctypeSweepInfo/m_uipos/m_Button_Close\nwait 30\n";
    /// <summary>The task button of the map's menu.</summary>
    public const string TaskButton = "click uiRoot/UI_EctypeMenu/m_uipos/m_Panel/Buttonpos/m_Task\n";
    public const string Task = "uiRoot/UI_Task/m_uipos/DragBox/m_Panel/";
    public const string Achievement = "uiRoot/UI_Achievement/m_uipos/DragBox/m_Panel/UI_AchievementInfo/m_uipos/";
    public const string OpenChest =
        "click " + Pass + "m_Sprite_baoxiang\nwait 60\n" +
        "click uiRoot/UI_StarReward/m_uipos/GameObject_RewardList/m_GameObject_RewardListPanel/1101/m_Button_GetItem\nwait 60\nscreen\n";

    public CampaignStart()
    {
        Campaign.Dice = new System.Random(1);
        Server = TestPlayer.StartServer(Log);
        City = TestPlayer.ToCity(Server, "Ranger");
        Won101 = TestPlayer.Continue(OpenMap + Fight(600));
        Record101 = Record();
        Map101 = TestPlayer.Continue(WinNext);
        Won102 = TestPlayer.Continue(Fight(1200));
        Record102 = Record();
        Lost103 = TestPlayer.Continue(WinNext + Fight(1500));
        Record103 = Record();
        Map103 = TestPlayer.Continue(LoseNext);
        TaskShut = TestPlayer.Continue(TaskButton + "wait 5\nscreen\n");
        Swept = TestPlayer.Continue(Sweep);
        RecordSwept = Record();
        Chest = TestPlayer.Continue(OpenChest);
        RecordChest = Record();
        Won103 = TestPlayer.Continue("click " + Pass + "m_PassItemGroup/m_Button_PassItem#4\nwait 30\n" + Fight(1500));
        RecordWon103 = Record();
        TestPlayer.Continue(WinNext);
        TaskScreen = TestPlayer.Continue(TaskButton + "wait 30\nscreen\n");
        TaskClaimed = TestPlayer.Continue("click " + Task + "3/m_uipos/m_ButtonGet\nwait 60\nscreen\n");
        Achieved = TestPlayer.Continue("click uiRoot/UI_Task/m_uipos/m_Button_Achievement\nwait 30\nclick " + Achievement + "m_ButtonGet\nwait 30\nscreen\n");
    }

    public Account Account
    {
        get { return TestPlayer.AccountNamed(Server, "Ranger"); }
    }

    /// <summary>The record's campaign state: progress, stars, gold, diamonds, stamina, experience, the two drops in the bag.</summary>
    public string Record()
    {
        lock (Server.Lock)
        {
            Account a = Account;
            return "progress " + a.CurrentMap + "-" + a.CurrentStage + ", stars " + string.Join(" ", a.StageStars.Select(s => s.Key + ":" + s.Value)) +
                ", gold " + a.Gold + ", diamonds " + a.Diamond + ", stamina " + a.Stamina + ", exp " + a.Exp +
                ", 2001 x" + a.ItemCount(2001) + ", 2003 x" + a.ItemCount(2003);
        }
    }

    public string Logged(string start)
    {
        lock (Log) { return Log.FirstOrDefault(line => line.StartsWith(start)); }
    }

    public void Dispose()
    {
        Server.Dispose();
        TestPlayer.Reset();
    }
}

[Collection("Player")]
public class CampaignJobTests : IClassFixture<CampaignStart>
{
    readonly CampaignStart start;

    public CampaignJobTests(CampaignStart start)
    {
        this.start = start;
    }

    /// <summary>The counts of the server's log line of that start ("drops 2001 x1, 2003 x1"), by item.</summary>
    static Dictionary<int, int> Drops(string line)
    {
        Dictionary<int, int> drops = new Dictionary<int, int> { { 2001, 0 }, { 2003, 0 } };
        string list = line.Substring(line.LastIndexOf("drops ") + "drops ".Length);
        foreach (string drop in list.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (drop == "none") { continue; }
            string[] parts = drop.Split(" x");
            drops[int.Parse(parts[0])] += int.Parse(parts[1]);
        }
        return drops;
    }

    [Fact]
    public void TheWolfDenIsFoughtFromTheMapAndWonForItsRewardsStarsAndTheNextStage()
    {
        Assert.Contains("UI_CityMain", start.City);
        Assert.NotNull(start.Logged("world: map 1 for Ranger, progress 1-1, stars 1:0 101:0 102:0 103:0"));
        Assert.NotNull(start.Logged("battle 101 (Wolf Den) begins for Ranger with heroes 1"));
        string won = start.Logged("battle 101 won by Ranger: 3 stars (best 3), progress 1-2, gold +100, exp +600, stamina -6, drops ");
        Assert.NotNull(won);
        // The battle screen, then the win screen with the stage's experience, its gold and the drops.
        Assert.Contains("uiRoot/UI_BattleMain/", start.Won101);
        Assert.Contains("| uiRoot/UI_EctypeResultWin/m_Offset/Label_AccountExp \"+600\"", start.Won101);
        Assert.Contains("| uiRoot/UI_EctypeResultWin/m_ItemList/m_ItemGroup/51/m_num \"100\"", start.Won101);
        Assert.Contains("| uiRoot/UI_EctypeResultWin/m_ItemList/m_ItemGroup/2001/m_num \"1\"", start.Won101);
        // The record: three stars, the next stage open, the drops in the bag.
        Dictionary<int, int> drops = Drops(won);
        Assert.Equal(1, drops[2001]);
        Assert.StartsWith("progress 1-2, stars 101:3, ", start.Record101);
        Assert.EndsWith("2001 x1, 2003 x" + drops[2003], start.Record101);
        // Back on the map: the chapter's stars and the next stage chosen in the stage list.
        Assert.Contains("m_Label_StarNum_normal \"3/12\"", start.Map101);
        Assert.Contains("| " + CampaignStart.Pass + "m_Label_FlagTitle \"Bandit Camp\"", start.Map101);
    }

    [Fact]
    public void TheBanditCampsTwoWavesAreWonAndTheOgreBridgeIsLostForNothing()
    {
        string won = start.Logged("battle 102 won by Ranger: 3 stars (best 3), progress 1-3, gold +150, exp +600, stamina -6, drops ");
        Assert.NotNull(won);
        Assert.Contains("| uiRoot/UI_EctypeResultWin/m_Offset/Label_AccountExp \"+600\"", start.Won102);
        Assert.StartsWith("progress 1-3, stars 101:3 102:3, ", start.Record102);

        Assert.NotNull(start.Logged("battle 103 (Ogre Bridge) begins for Ranger"));
        Assert.NotNull(start.Logged("battle 103 lost by Ranger: no rewards"));
        Assert.Contains("| uiRoot/UI_EctypeResultLose/m_ButtoneNext [click]", start.Lost103);
        Assert.DoesNotContain("UI_EctypeResultWin/m_Offset", start.Lost103.Substring(start.Lost103.LastIndexOf("== screen")));
        // A loss changes nothing in the record: no stars for 103, no progress, no gold, stamina or drops.
        Assert.Equal(start.Record102, start.Record103);
        Assert.Contains("m_Label_StarNum_normal \"6/12\"", start.Map103);
        Assert.Contains("| " + CampaignStart.Pass + "m_Label_FlagTitle \"Ogre Bridge\"", start.Map103);
    }

    [Fact]
    public void TheWonBanditCampIsSweptForItsGoldExperienceAndDrops()
    {
        string line = start.Logged("sweep 102 x1 for Ranger: gold +150, exp +600, stamina -6 (now ");
        Assert.NotNull(line);
        Assert.Contains("/m_Label_SweepRound \"Sweep 1\"", start.Swept);
        Assert.Contains("/m_GameObject_ItemPos1/UI_ItemIcon/m_num \"150\"", start.Swept);
        Assert.Contains("/m_GameObject_ItemPos2/UI_ItemIcon/m_num \"600\"", start.Swept);
        Dictionary<int, int> drops = Drops(line);
        Assert.Equal(2, drops[2001]);
        Assert.Contains("/m_GameObject_ItemPos3/UI_ItemIcon/m_num \"2\"", start.Swept);
        Assert.Equal(Shift(start.Record103, 150, 0, -6, 600, 2, drops[2003]), start.RecordSwept);
    }

    [Fact]
    public void TheChaptersFirstStarChestGivesItsDiamondsGoldAndItems()
    {
        Assert.NotNull(start.Logged("star chest 1101 opened by Ranger (6 stars): diamonds +10, gold +200, items 2001 x2"));
        Assert.Equal(Shift(start.RecordSwept, 200, 10, 0, 0, 2, 0), start.RecordChest);
        string money = "m_Label_Money \"" + ValueOf(start.RecordChest, "gold ").ToString("n0") + "\"";
        Assert.Contains(money, start.Chest);
        Assert.Contains("m_Label_Diamond \"" + ValueOf(start.RecordChest, "diamonds ") + "\"", start.Chest);
    }

    [Fact]
    public void TheSweptLevelsWinTheOgreBridgeTheSecondChapterOpensTheTasksAndTheWinsTaskIsClaimed()
    {
        // Before: the task screen stays shut on the first map below its tenth stage.
        Assert.Contains("m_Label_MessageTip \"Tasks open after the tenth stage of the first map.\"", start.TaskShut);
        Assert.DoesNotContain("| uiRoot/UI_Task/", start.TaskShut);

        // The sweep's experience (levels 12 to 18, Exp type 1) wins the bridge; the chapter's last stage moves the player to chapter 2.
        Assert.NotNull(start.Logged("battle 103 won by Ranger: 3 stars (best 3), progress 2-0, gold +200, exp +300, stamina -8, drops "));
        Assert.Contains("| uiRoot/UI_EctypeResultWin/m_Offset/Label_AccountExp \"+300\"", start.Won103);
        Assert.StartsWith("progress 2-0, stars 101:3 102:3 103:3, ", start.RecordWon103);

        // The task screen opens: the win filled task 3 (close type 99, stage 103), which is taken for its gold, token and exp.
        Assert.Contains("| " + CampaignStart.Task + "3/m_uipos/m_Sprite_BgStory/m_Label_StoryTitle \"Bridge Breaker\"", start.TaskScreen);
        Assert.Contains("| " + CampaignStart.Task + "3/m_uipos/m_ButtonGet [click]", start.TaskScreen);
        Assert.NotNull(start.Logged("task 3 claimed: 51 x300, 5010 x1, exp 100"));
        Assert.DoesNotContain("| " + CampaignStart.Task + "3/", start.TaskClaimed);
        Assert.Contains("Label_Item \"Gold × 300\"", start.TaskClaimed);

        // The level the wins gave fills the level achievement's first tier, taken next; its second tier shows.
        Assert.NotNull(start.Logged("achievement 1 tier 1 claimed: 50 x20, 5010 x1"));
        Assert.Contains("| " + CampaignStart.Achievement + "m_Label_name \"Level 3\"", start.Achieved);
        lock (start.Server.Lock)
        {
            Assert.False(start.Account.Tasks.ContainsKey(3));
            Assert.Contains(3, start.Account.TasksClaimed);
            Assert.Equal(1, start.Account.Achievements[0].Index);
        }
    }

    static int ValueOf(string record, string name)
    {
        int at = record.IndexOf(name) + name.Length;
        int end = record.IndexOf(',', at);
        return int.Parse(end < 0 ? record.Substring(at) : record.Substring(at, end - at));
    }

    /// <summary>The record text with gold, diamonds, stamina, experience and the two drops changed by these amounts.</summary>
    static string Shift(string record, int gold, int diamonds, int stamina, int exp, int pelts, int badges)
    {
        string[] names = { "gold ", "diamonds ", "stamina ", "exp ", "2001 x", "2003 x" };
        int[] changes = { gold, diamonds, stamina, exp, pelts, badges };
        for (int i = 0; i < names.Length; i++)
        {
            int value = ValueOf(record, names[i]);
            record = record.Replace(names[i] + value, names[i] + (value + changes[i]));
        }
        return record;
    }
}

/// <summary>
/// A level-10 player (the stand-in's --level: the map's chests and its elite mode open at 10) from the start: hero 3
/// called from the hero list and the tavern's free diamond draw (hero 5 or 6); on the map a chest opened, the Wolf
/// Den entered with the main hero alone (the team not full: a talk), then fought with the two others chosen by click;
/// then the elite mode's flag, its stage 1013 won, swept until its three tries of the day are used, and the tries
/// bought again after the map is asked for anew.
/// </summary>
public sealed class CampaignEliteStart : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly string Chest, TeamNotFull, Chosen, WonDen, EliteMap, WonElite, Swept, NoTries, BuyAsked, Bought;

    const string Hard = "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_hard/4\nwait 100\n";
    const string Select = "uiRoot/UI_SelHero/m_AllHero/m_HeroGroup/UI_SelHeroHead";

    public CampaignEliteStart()
    {
        Campaign.Dice = new System.Random(1);
        Items.Random = new System.Random(1);
        Server = TestPlayer.StartServer(Log);
        Server.NewPlayerLevel = 10;
        TestPlayer.ToCity(Server, "Keeper");
        TestPlayer.Continue("click " + HeroesTests.HeroList + "\nwait 100\nclick " + HeroesTests.Card(1) + "\nwait 100\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n" +
            "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\nclick uiRoot/UI_BarPrefab/m_uipos/m_Button_diamandBox\nwait 60\n" +
            "click uiRoot/UI_BarPrefab/m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time\nwait 100\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 30\nclick uiRoot/UI_BarPrefab/m_uipos/m_TopBG/m_Close\nwait 150\n");
        Chest = TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 300\n" +
            "click uiRoot/MapFrame/m_Three_Root/Flag/map_baoxiang_02_keep/Collider\nwait 100\nscreen\n");
        TeamNotFull = TestPlayer.Continue("click uiRoot/UI_BaoXiangGetInfo/m_Button_Close\nwait 30\n" +
            "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_normal/1\nwait 100\nclick " + CampaignStart.Pass + "m_Enter\nwait 100\n" +
            "click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\nwait 10\nscreen\nclick uiRoot/UI_Talk/m_Sprite_bg\nwait 10\nscreen\n");
        Chosen = TestPlayer.Continue("click " + Select + "#2\nwait 10\nclick " + Select + "#3\nwait 10\nscreen\n");
        WonDen = TestPlayer.Continue("click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\nwait 600\nscreen\n");
        EliteMap = TestPlayer.Continue(CampaignStart.WinNext.Replace("screen\n", string.Empty) +
            "click uiRoot/UI_EctypePass/m_uipos/m_TopTitle/m_Close\nwait 60\nclick uiRoot/MapFrame/m_DifficulteSel/m_Button_HardType\nwait 100\nscreen\n");
        WonElite = TestPlayer.Continue(Hard + CampaignStart.Fight(1000) + CampaignStart.WinNext);
        // The win used one try; two sweeps the rest, each shown on the stage's window. Back in the city and on the map
        // again, the map's 5098 holds them.
        const string OneSweep = "click " + CampaignStart.Pass + "m_GameObject_Sweep/m_Onesweep\nwait 200\nclick uiRoot/UI_EctypeSweepInfo/m_uipos/m_Button_Close\nwait 30\nscreen\n";
        Swept = TestPlayer.Continue(Hard + OneSweep + OneSweep);
        NoTries = TestPlayer.Continue("click uiRoot/UI_EctypePass/m_uipos/m_TopTitle/m_Close\nwait 60\nclick uiRoot/MapFrame/m_BackHome\nwait 300\n" +
            "click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 300\n" + Hard + "screen\n");
        BuyAsked = TestPlayer.Continue("click " + CampaignStart.Pass + "m_GameObject_TodayLeft/m_Button_TodayLeftBuy\nwait 10\nscreen\n");
        Bought = TestPlayer.Continue("click uiRoot/UI_MessageConfirm/m_uipos/m_Button_BuyDiamond\nwait 30\nscreen\n");
    }

    public Account Account
    {
        get { return TestPlayer.AccountNamed(Server, "Keeper"); }
    }

    public bool Logged(string line)
    {
        lock (Log) { return Log.Contains(line); }
    }

    public string LoggedStart(string start)
    {
        lock (Log) { return Log.FirstOrDefault(line => line.StartsWith(start)); }
    }

    public void Dispose()
    {
        Server.Dispose();
        TestPlayer.Reset();
    }
}

[Collection("Player")]
public class CampaignEliteTests : IClassFixture<CampaignEliteStart>
{
    readonly CampaignEliteStart start;

    public CampaignEliteTests(CampaignEliteStart start)
    {
        this.start = start;
    }

    [Fact]
    public void AChestOnTheMapOpensForItsDropsAndGold()
    {
        Assert.True(start.Logged("world chests for Keeper: 601, 601"));
        string opened = start.LoggedStart("chest 601 (Supply Chest) opened by Keeper: gold +200, drops 2001 x2");
        Assert.NotNull(opened);
        // The Wolf Pelts, the Bandit Badge if its chance came, then the gold.
        Assert.Contains("| uiRoot/UI_BaoXiangGetInfo/m_ItemGroup/UI_ItemIcon/m_name \"Wolf Pelt\"", start.Chest);
        Assert.Contains("| uiRoot/UI_BaoXiangGetInfo/m_ItemGroup/UI_ItemIcon" + (opened.EndsWith("2003 x1") ? "#3" : "#2") + "/m_num \"200\"", start.Chest);
        lock (start.Server.Lock) { Assert.Equal(new uint[] { 0, 601 }, start.Account.WorldBoxIds); }
    }

    [Fact]
    public void TheFirstEnterWithATeamNotFullShowsTheTalkAndTheNextEnterGoesOn()
    {
        string[] screens = start.TeamNotFull.Split(new[] { "== screen" }, StringSplitOptions.None);
        // The main hero alone of the three owned, below the stage's five (EctypeCfg m_NumCondition): talk 1000008, no battle.
        Assert.Contains("| uiRoot/UI_Talk/m_TalkGroup1/m_Label_text \"Your team is not full. Press Enter again to fight with these heroes.\"", screens[1]);
        Assert.DoesNotContain("| uiRoot/UI_Talk", screens[2]);
        Assert.Contains("| uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter [click]", screens[2]);
        // The next Enter begins the one battle.
        lock (start.Log) { Assert.Single(start.Log, line => line.StartsWith("battle 101 (Wolf Den) begins for Keeper")); }
    }

    [Fact]
    public void TheWolfDenIsWonWithTheMainHeroAndTwoHeroesChosenByClick()
    {
        byte drawn;
        lock (start.Server.Lock) { drawn = start.Account.Heroes.ContainsKey(5) ? (byte)5 : (byte)6; }
        string team = "uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_SelectionHero/";
        Assert.Contains(team + "m_Parent/UI_HeroHead2/m_Hero_HeadIcon sprite=head_3", start.Chosen);
        Assert.Contains(team + "m_Parent/UI_HeroHead2#2/m_Hero_HeadIcon sprite=head_hero" + drawn, start.Chosen);
        Assert.Contains(team + "MainHero/UI_HeroHead2/m_Hero_HeadIcon sprite=head_hero1", start.Chosen);
        Assert.NotNull(start.LoggedStart("battle 101 (Wolf Den) begins for Keeper with heroes 1,3," + drawn + ","));
        Assert.NotNull(start.LoggedStart("battle 101 won by Keeper: 3 stars (best 3), progress 1-2, "));
        // The two heroes fought: their experience on the win screen.
        Assert.Contains("m_HeroList/m_HeroHead(Clone)/m_Sprite_Head sprite=head_3", start.WonDen);
        Assert.Contains("m_HeroList/m_HeroHead(Clone)#2/m_Sprite_Head sprite=head_hero" + drawn, start.WonDen);
    }

    [Fact]
    public void TheEliteStageIsWonOnItsFlagAndItsStarsShowOnTheEliteMap()
    {
        const string Flag = "| uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_hard/GameObject_ui/UI_MapPoint_All/m_UI_MapPoint_hard/";
        Assert.Contains("m_Label_AreaName \"Border MarchElite\"", start.EliteMap);
        Assert.Contains(Flag + "m_Label_EctypeName_hard \"Border Keep\"", start.EliteMap);
        Assert.Contains(Flag + "star_hard/m_Label_StarNum_hard \"0/3\"", start.EliteMap);
        Assert.NotNull(start.LoggedStart("battle 1013 won by Keeper: 3 stars (best 3), elite progress 2-0, tries used 1/3, gold +300, exp +40, stamina -12"));
        Assert.Contains(Flag + "star_hard/m_Label_StarNum_hard \"3/3\"", start.WonElite);
        lock (start.Server.Lock)
        {
            Assert.Equal(3, start.Account.StageStars[1013]);
            Assert.Equal(2, start.Account.CurrentEliteMap);
            Assert.Equal(2, start.Account.CurrentStage);
        }
    }

    [Fact]
    public void EachSweepOfTheEliteStageUsesATryOnItsWindowAtOnce()
    {
        const string Frame = "| " + CampaignStart.Pass;
        string[] screens = start.Swept.Split(new[] { "== screen" }, StringSplitOptions.None);
        Assert.Contains(Frame + "m_GameObject_LeftTime/m_Label_TodayLeft \"Left today: 1\"", screens[1]);
        Assert.Contains(Frame + "m_GameObject_Sweep/m_sweepTimes/m_Label_sweepTimes \"Sweep 1\"", screens[1]);
        // The third try used: no sweep offered, the tries' buy instead.
        Assert.Contains(Frame + "m_GameObject_LeftTime/m_Label_TodayLeft \"Left today: 0\"", screens[2]);
        Assert.DoesNotContain("m_GameObject_Sweep/", screens[2]);
        Assert.Contains(Frame + "m_GameObject_TodayLeft/m_Button_TodayLeftBuy [click]", screens[2]);
    }

    [Fact]
    public void TheEliteStagesTriesUsedUpAreBoughtAgain()
    {
        const string Frame = "| " + CampaignStart.Pass;
        Assert.Equal(2, start.Log.Count(line => line.StartsWith("sweep 1013 x1 for Keeper: ")));
        Assert.NotNull(start.LoggedStart("world: map 1 for Keeper, progress 1-2, stars 1:0 101:3 102:0 103:0; elite progress 2-0, stars 1013:3, tries used 1013:3/3"));
        Assert.Contains(Frame + "m_GameObject_LeftTime/m_Label_TodayLeft \"Left today: 0\"", start.NoTries);
        Assert.Contains(Frame + "m_GameObject_TodayLeft/m_Label_TodayLeftPrice \"20\"", start.NoTries);
        Assert.Contains("m_Label_MessageConfirmText \"Spend 20 diamonds on more tries at this stage? Bought today: 0/1.\"", start.BuyAsked);
        Assert.True(start.Logged("tries of 1013 bought by Keeper: 3 again, 1 of 1 buys today"));
        Assert.Contains(Frame + "m_GameObject_LeftTime/m_Label_TodayLeft \"Left today: 3\"", start.Bought);
        Assert.Contains(Frame + "m_GameObject_Sweep/m_sweepTimes/m_Label_sweepTimes \"Sweep 3\"", start.Bought);
        lock (start.Server.Lock)
        {
            Assert.Equal(0, start.Account.EliteTries[1013]);
            Assert.Equal(1, start.Account.EliteBuys[1013]);
            Assert.Equal(80, start.Account.Diamond);
        }
    }
}

/// <summary>
/// A level-20 player (the stand-in's --level) spends all the stamina by play: the Wolf Den won, then swept ten times
/// and again as often as the rest pays for; the next sweep and the stage's Enter open the buy-stamina window, where
/// stamina is bought twice (VIP 0's Vip m_Fatigue) and the third buy is refused.
/// </summary>
[Collection("Player")]
public class CampaignStaminaTests
{
    [Fact]
    public void WithNoStaminaLeftTheSweepOpensTheBuyWindowWhereStaminaIsBoughtUpToTheDaysCount()
    {
        const string Window = "| uiRoot/UI_BuyFatigueBrush/m_uipos/";
        const string Ten = "click " + CampaignStart.Pass + "m_GameObject_Sweep/m_sweepTimes\nwait 5\n";
        const string Close = "click uiRoot/UI_EctypeSweepInfo/m_uipos/m_Button_Close\nwait 30\n";
        const string Buy = "click uiRoot/UI_BuyFatigueBrush/m_uipos/m_Button_BuyConfirm\nwait 5\n";
        List<string> log = new List<string>();
        using (GameServer server = TestPlayer.StartServer(log))
        {
            server.NewPlayerLevel = 20;
            TestPlayer.ToCity(server, "Tired");
            TestPlayer.Continue(CampaignStart.OpenMap + CampaignStart.Fight(600) + CampaignStart.WinNext +
                "click " + CampaignStart.Pass + "m_PassItemGroup/m_Button_PassItem#2\nwait 30\n" + Ten);
            TestPlayer.WaitFor("m_Label_Spirt \"54/");
            TestPlayer.Continue(Close + Ten);
            TestPlayer.WaitFor("m_Label_Spirt \"0/");
            string swept = TestPlayer.Continue(Close + Ten + "screen\n");
            string entered = TestPlayer.Continue("click uiRoot/UI_BuyFatigueBrush/m_uipos/m_Button_BuyClose\nwait 5\n" +
                "click " + CampaignStart.Pass + "m_Enter\nwait 5\nscreen\n");
            TestPlayer.Continue(Buy);
            string bought = TestPlayer.WaitFor(Window + "m_Labell_BuyDocument \"Stamina bought today: 1/2\"");
            TestPlayer.Continue(Buy);
            TestPlayer.WaitFor(Window + "m_Labell_BuyDocument \"Stamina bought today: 2/2\"");
            string refused = TestPlayer.Continue(Buy + "screen\n");

            lock (log)
            {
                Assert.Contains(log, line => line.StartsWith("sweep 101 x9 for Tired: ") && line.Contains("stamina -54 (now 0)"));
                Assert.Equal(2, log.Count(line => line.StartsWith("sweep 101 ")));
                // BuyPrice type 0: 20 diamonds, then 50; ParameterConfig BuyFatigue: 120 stamina a buy.
                Assert.Contains("Tired buys stamina for 20 of money 50", log);
                Assert.Contains("stamina bought by Tired: +120 (now 120), 1 of 2 today", log);
                Assert.Contains("stamina bought by Tired: +120 (now 240), 2 of 2 today", log);
                Assert.Equal(2, log.Count(line => line.StartsWith("stamina bought by ")));
            }
            foreach (string shown in new[] { swept, entered })
            {
                Assert.Contains(Window + "m_Labell_BuyDocument \"Stamina bought today: 0/2\"", shown);
                Assert.Contains(Window + "m_Labell_DiamondNums \"20\"", shown);
                Assert.Contains(Window + "m_Labell_ItemLeft \"Stamina items: 0\"", shown);
            }
            Assert.DoesNotContain("uiRoot/UI_SelHero/", entered);
            Assert.Contains("m_Label_Spirt \"120/", bought);
            Assert.Contains(Window + "m_Labell_DiamondNums \"50\"", bought);
            // The day's count reached: the client offers a higher VIP level instead of a third buy.
            Assert.Contains("m_Label_MessageConfirmText \"No stamina purchases left today.\\nA higher VIP level buys more. Top up?\"", refused);
            lock (server.Lock)
            {
                Account a = TestPlayer.AccountNamed(server, "Tired");
                Assert.Equal(240, a.Stamina);
                Assert.Equal(30, a.Diamond);
                Assert.Equal(2, a.Daily.BuyFatigueCount);
            }
        }
        TestPlayer.Reset();
    }
}

/// <summary>The stand-in's campaign rules on one account record, each request answered as the client frames it.</summary>
[Collection("Player")]
public class CampaignRuleTests : IDisposable
{
    readonly GameServer m_server;
    readonly Peer m_peer;
    readonly List<string> m_log = new List<string>();

    public CampaignRuleTests()
    {
        m_server = new GameServer(AppContext.BaseDirectory);
        m_server.Log = line => { lock (m_log) { m_log.Add(line); } };
        // A new player's progress: the first stage (the tutorial's, index 1) passed.
        m_peer = Peer.Direct(m_server, new Account { Key = "1:rules", Name = "Rules", MainHeroId = 1, Gold = 1000, Diamond = 100, Stamina = 60 });
        Record.Heroes[1] = Heroes.NewHero(1, 0);
        Campaign.Dice = new System.Random(2);
    }

    public void Dispose()
    {
        m_peer.Dispose();
    }

    Account Record { get { return m_peer.Account; } }

    /// <summary>1116 as the hero selection sends it: five hero slots, the type, the stage, the chosen hero, the achievement.</summary>
    List<KeyValuePair<MessageKind, Packet>> Begin(int pass, byte hero = 1)
    {
        return m_peer.Ask(MessageKind.ID_C2S_BEGIN_BATTLE, p =>
        {
            p.PutShort(5);
            p.PutByte(hero);
            for (int i = 0; i < 4; i++) { p.PutByte(0); }
            p.PutByte(0);
            p.PutInt(pass);
            p.PutByte(hero);
            p.PutByte(0);
        });
    }

    /// <summary>1117 as BetterMain.GoToMain sends it: the stage, 0 won 1 lost, 4 - stars, the enemies' hp percent.</summary>
    List<KeyValuePair<MessageKind, Packet>> Over(int pass, byte end, int stars)
    {
        return m_peer.Ask(MessageKind.ID_C2S_BATTLE_OVER, p =>
        {
            p.PutInt(pass);
            p.PutByte(end);
            p.PutByte((byte)(4 - stars));
            p.PutByte(0);
        });
    }

    /// <summary>The last of the rules' own log lines (not the messages' traffic, "-> " and "<- ").</summary>
    string LastLog()
    {
        lock (m_log) { return m_log.Last(line => !line.StartsWith("-> ") && !line.StartsWith("<- ")); }
    }

    [Fact]
    public void ABattleBeginsOnlyOnAnOpenStageWithItsStaminaAndOwnedHeroes()
    {
        // 102 (index 3) opens once 101 (index 2) is won.
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, Begin(102).Single().Key);
        Assert.Equal("battle 102 refused for Rules: stage not open", LastLog());
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, Begin(101, 2).Single().Key);
        Assert.Equal("battle 101 refused for Rules: hero 2 not owned", LastLog());
        Record.Stamina = 5;
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, Begin(101).Single().Key);
        Assert.Equal("battle 101 refused for Rules: stamina 5 below 6", LastLog());
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, Begin(9999).Single().Key);
        Assert.Equal(0, Record.BattlePass);

        Record.Stamina = 6;
        KeyValuePair<MessageKind, Packet> reply = Begin(101).Single();
        Assert.Equal(MessageKind.ID_S2C_BEGIN_BATTLE, reply.Key);
        // The drops the win will give: the stage's fixed Wolf Pelt first.
        short n = reply.Value.GetShort();
        Assert.True(n >= 1);
        Assert.Equal(2001u, reply.Value.GetUInt());
        Assert.Equal(1u, reply.Value.GetUInt());
        Assert.Equal(101, Record.BattlePass);
        Assert.Equal(n, Record.BattleDrops.Count);
        // Nothing is paid before the battle is over.
        Assert.Equal(6, Record.Stamina);
    }

    [Fact]
    public void AWinPaysTheStageKeepsTheBestStarsAndOpensTheNextStageALossPaysNothing()
    {
        Begin(101);
        List<KeyValuePair<MessageKind, Packet>> replies = Over(101, 0, 2);
        Assert.Equal(MessageKind.ID_S2C_BATTLE_OVER, replies.Last().Key);
        Assert.Contains(replies, r => r.Key == MessageKind.ID_S2C_CHANGE_MONEY);
        Assert.Contains(replies, r => r.Key == MessageKind.ID_S2C_CHANGE_BAG);
        Assert.StartsWith("battle 101 won by Rules: 2 stars (best 2), progress 1-2, gold +100, exp +600, stamina -6, drops 2001 x1", LastLog());
        Assert.Equal(2, Record.StageStars[101]);
        Assert.Equal(2, Record.CurrentStage);
        Assert.Equal(1100, Record.Gold);
        Assert.Equal(54, Record.Stamina);
        Assert.Equal(600, Record.Exp);
        Assert.Equal(6, Record.Level);
        Assert.True(Record.ItemCount(2001) >= 1);
        Assert.Equal(0, Record.BattlePass);

        // Won again with more stars: the best is kept, the progress stays; with fewer, the best stays.
        Begin(101);
        Over(101, 0, 3);
        Assert.StartsWith("battle 101 won by Rules: 3 stars (best 3), progress stays 1-2", LastLog());
        Begin(101);
        Over(101, 0, 1);
        Assert.StartsWith("battle 101 won by Rules: 1 stars (best 3), progress stays 1-2", LastLog());
        Assert.Equal(3, Record.StageStars[101]);

        // A loss: no stars, no progress, nothing paid.
        int gold = Record.Gold, stamina = Record.Stamina, exp = Record.Exp;
        Begin(102);
        replies = Over(102, 1, 0);
        Assert.Equal(MessageKind.ID_S2C_BATTLE_OVER, replies.Single().Key);
        Assert.Equal("battle 102 lost by Rules: no rewards", LastLog());
        Assert.False(Record.StageStars.ContainsKey(102));
        Assert.Equal(2, Record.CurrentStage);
        Assert.Equal(gold, Record.Gold);
        Assert.Equal(stamina, Record.Stamina);
        Assert.Equal(exp, Record.Exp);

        // The end of a battle not begun pays nothing either.
        Over(102, 0, 3);
        Assert.Equal("battle 102 over for Rules: not the battle begun (0)", LastLog());
        Assert.False(Record.StageStars.ContainsKey(102));
    }

    [Fact]
    public void TheChaptersLastStageWonMovesOnToTheNextChapterAndFillsTheStagePassTask()
    {
        // 101 and 102 passed; the tasks the login gives held, among them task 3 (close type 99: stage 103).
        Record.CurrentStage = 3;
        Tasks.Refresh(Record);
        Func<byte> claim = () => m_peer.Ask(MessageKind.ID_C2S_COMLETETASK_REQ, p => p.PutInt(3)).Last().Value.GetByte();
        Assert.Equal(2, claim());                           // not finished
        Begin(103);
        Over(103, 1, 0);
        Assert.Equal(0, Record.Tasks[3]);

        Begin(103);
        Over(103, 0, 3);
        Assert.StartsWith("battle 103 won by Rules: 3 stars (best 3), progress 2-0, ", LastLog());
        Assert.Equal(2, Record.CurrentMap);
        Assert.Equal(0, Record.CurrentStage);
        Assert.Equal(103, Record.Tasks[3]);
        // The second chapter's first stage is open.
        Assert.Equal(MessageKind.ID_S2C_BEGIN_BATTLE, Begin(201).Single().Key);

        int gold = Record.Gold;
        Assert.Equal(0, claim());
        Assert.Equal(gold + 300, Record.Gold);
        Assert.False(Record.Tasks.ContainsKey(3));
    }

    [Fact]
    public void ASweepNeedsThreeStarsAndTheStaminaOfEveryRun()
    {
        Func<byte, int, List<KeyValuePair<MessageKind, Packet>>> sweep = (count, pass) => m_peer.Ask(MessageKind.ID_C2S_SWEEP_REQ, p =>
        {
            p.PutByte(count);
            p.PutInt(pass);
        });
        Record.StageStars[101] = 2;
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, sweep(1, 101).Single().Key);
        Assert.Equal("sweep 101 refused for Rules: stage has 2 stars, not 3", LastLog());
        Record.StageStars[101] = 3;
        Record.Stamina = 11;
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, sweep(2, 101).Single().Key);
        Assert.Equal("sweep 101 refused for Rules: stamina 11 below 12", LastLog());

        Record.Stamina = 12;
        KeyValuePair<MessageKind, Packet> reply = sweep(2, 101).Last();
        Assert.Equal(MessageKind.ID_S2C_SWEEP_RET, reply.Key);
        Assert.Equal(101, reply.Value.GetInt());
        Assert.Equal(2, reply.Value.GetShort());
        Assert.Equal(0, Record.Stamina);
        Assert.Equal(1200, Record.Gold);
        Assert.Equal(1200, Record.Exp);
        Assert.True(Record.ItemCount(2001) >= 2);
        Assert.StartsWith("sweep 101 x2 for Rules: gold +200, exp +1200, stamina -12 (now 0), drops 2001 x1, ", LastLog());
    }

    [Fact]
    public void AStarChestOpensOnceWhenTheChapterHasItsStars()
    {
        Func<uint, KeyValuePair<MessageKind, Packet>> chest = id => m_peer.Ask(MessageKind.ID_C2S_RECEIVESTARAWARD, p => p.PutUInt(id)).Last();
        Record.StageStars[101] = 2;
        KeyValuePair<MessageKind, Packet> reply = chest(1101);
        Assert.Equal(MessageKind.ID_S2C_RECEIVESTARAWARD, reply.Key);
        Assert.Equal(1, reply.Value.GetByte());
        Assert.Equal("star chest 1101 refused for Rules: 2 stars of 3", LastLog());

        Record.StageStars[102] = 1;
        reply = chest(1101);
        Assert.Equal(0, reply.Value.GetByte());
        Assert.Equal(1101u, reply.Value.GetUInt());
        Assert.Equal(110, Record.Diamond);
        Assert.Equal(1200, Record.Gold);
        Assert.Equal(2, Record.ItemCount(2001));
        Assert.Equal(1u, Record.StarAwards[11]);

        Assert.Equal(1, chest(1101).Value.GetByte());
        Assert.Equal(110, Record.Diamond);
        // The second chest needs nine stars.
        Assert.Equal(1, chest(1102).Value.GetByte());
        Assert.Equal("star chest 1102 refused for Rules: 3 stars of 9", LastLog());
    }

    [Fact]
    public void StaminaIsBoughtAtTheBuyPricesPriceUpToTheVipLevelsCountOfTheDay()
    {
        Func<KeyValuePair<MessageKind, Packet>> buy = () => m_peer.Ask(MessageKind.ID_C2S_BUY_FATIGUE_REQ, p => { }).Last();
        // BuyPrice type 0: 20 diamonds the first, 50 the next; ParameterConfig BuyFatigue: 120 stamina.
        Record.Diamond = 60;
        Assert.Equal(MessageKind.ID_S2C_BUY_FATIGUE_RET, buy().Key);
        Assert.Equal(180, Record.Stamina);
        Assert.Equal(40, Record.Diamond);
        KeyValuePair<MessageKind, Packet> refused = buy();
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, refused.Key);
        Assert.Equal(Session.TipNoDiamond, refused.Value.GetByte());
        Assert.Equal("stamina buy refused for Rules: the price not paid", LastLog());
        Assert.Equal(1, Record.Daily.BuyFatigueCount);

        Record.Diamond = 100;
        Assert.Equal(MessageKind.ID_S2C_BUY_FATIGUE_RET, buy().Key);
        Assert.Equal(50, Record.Diamond);
        // VIP 0 buys twice a day (Vip m_Fatigue), VIP 1 four times.
        refused = buy();
        Assert.Equal(Session.TipSoldOut, refused.Value.GetByte());
        Assert.Equal("stamina buy refused for Rules: 2 of VIP 0's 2 bought today", LastLog());
        Assert.Equal(300, Record.Stamina);
        Record.VipLevel = 1;
        Assert.Equal(MessageKind.ID_S2C_BUY_FATIGUE_RET, buy().Key);
        Assert.Equal(3, Record.Daily.BuyFatigueCount);
    }

    [Fact]
    public void AnEliteStagesWinsAndSweepsUseItsTriesOfTheDayWhichABuyGivesBackUpToTheVipLevelsCount()
    {
        Func<int, List<KeyValuePair<MessageKind, Packet>>> buyTries = pass => m_peer.Ask(MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ, p => p.PutInt(pass));
        Func<CCSMsgResponseWorld> world = () =>
        {
            CCSMsgResponseWorld w = new CCSMsgResponseWorld();
            w.UnSerialize(m_peer.Ask(MessageKind.ID_C2S_REQ_WORLD, p => p.PutByte(1)).Single().Value);
            return w;
        };
        Record.Level = 10;
        Record.Stamina = 100;
        // A new player's first elite stage (1013, index 1) is open; its win moves the elite progress on, not the normal one.
        Assert.Equal(MessageKind.ID_S2C_BEGIN_BATTLE, Begin(1013).Single().Key);
        Over(1013, 0, 3);
        Assert.StartsWith("battle 1013 won by Rules: 3 stars (best 3), elite progress 2-0, tries used 1/3, ", LastLog());
        Assert.Equal(1, Record.CurrentStage);
        m_peer.Ask(MessageKind.ID_C2S_SWEEP_REQ, p => { p.PutByte(2); p.PutInt(1013); });
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, m_peer.Ask(MessageKind.ID_C2S_SWEEP_REQ, p => { p.PutByte(1); p.PutInt(1013); }).Single().Key);
        Assert.Equal("sweep 1013 refused for Rules: 0 tries left today, not 1", LastLog());
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, Begin(1013).Single().Key);
        Assert.Equal("battle 1013 refused for Rules: no tries left today", LastLog());
        // 5098: the stage's elite stars and its tries used, two bits at its index; its buys, a byte.
        CCSMsgResponseWorld shown = world();
        Assert.Equal(3, StaticMethod.GetTwoBit(shown.m_ucElitePass, 1));
        Assert.Equal(3, StaticMethod.GetTwoBit(shown.m_ucEliteCount, 1));
        Assert.Equal(0, shown.m_ucEliteBuy[0]);

        // BuyPrice type 1: 20 diamonds for the tries again; VIP 0 buys once a stage (Vip m_BuyEctype); normal stages' tries are not sold.
        Assert.Equal(MessageKind.ID_S2C_BUY_RESECTYPECOUNT_RET, buyTries(1013).Single(r => r.Key != MessageKind.ID_S2C_CHANGE_MONEY).Key);
        Assert.Equal(80, Record.Diamond);
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, buyTries(1013).Single().Key);
        Assert.Equal("tries of 1013 refused for Rules: 1 of VIP 0's 1 bought today", LastLog());
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, buyTries(101).Single().Key);
        Assert.Equal("tries of 101 refused for Rules: not an elite stage", LastLog());
        shown = world();
        Assert.Equal(0, StaticMethod.GetTwoBit(shown.m_ucEliteCount, 1));
        Assert.Equal(1, shown.m_ucEliteBuy[0]);
        Assert.Equal(MessageKind.ID_S2C_BEGIN_BATTLE, Begin(1013).Single().Key);
    }

    [Fact]
    public void TheMapsChestsAreLaidOutAtEachRefreshHourAndEachOpensOnce()
    {
        uint now = TestPlayer.Clock();
        GameServer.Now = () => now;
        try
        {
            Func<uint[]> rand = () =>
            {
                Packet p = m_peer.Ask(MessageKind.ID_C2S_REQ_WORLD_RAND, b => { }).Single().Value;
                return new[] { p.GetUInt(), p.GetUInt(), p.GetUInt() };
            };
            Func<int, OpenDropItemWrap> open = id =>
            {
                OpenDropItemWrap w = new OpenDropItemWrap();
                w.UnSerialize(m_peer.Ask(MessageKind.ID_C2S_OPEMDROPITEM, p => p.PutInt(id)).Last().Value);
                return w;
            };
            // EctypeCfg 601, the one row of difficulty Chests, in both places.
            Assert.Equal(new uint[] { 0, 601, 601 }, rand());
            OpenDropItemWrap opened = open(601);
            Assert.Equal(0, opened.ucRet);
            Assert.Equal(2001u, opened.m_vecItem[0].uiID);
            Assert.Equal(2u, opened.m_vecItem[0].uiNum);
            Assert.Equal(51u, opened.m_vecItem.Last().uiID);
            Assert.Equal(200u, opened.m_vecItem.Last().uiNum);
            Assert.Equal(1200, Record.Gold);
            Assert.Equal(2, Record.ItemCount(2001));
            Assert.Equal(0, open(601).ucRet);
            OpenDropItemWrap none = open(601);
            Assert.Equal(1, none.ucRet);
            Assert.Empty(none.m_vecItem);
            Assert.Equal("chest 601 refused for Rules: not on the map", LastLog());
            Assert.Equal(1, open(101).ucRet);
            // Taken until the next refresh hour (the client's 8, 12, 16 and 20).
            Assert.Equal(new uint[] { 0, 0, 0 }, rand());
            now += 4 * 3600;
            Assert.Equal(new uint[] { 0, 601, 601 }, rand());
        }
        finally
        {
            GameServer.Now = TestPlayer.Clock;
        }
    }

    [Fact]
    public void TheDropsAreTheStagesFixedItemsAndEachChanceRolledPerMille()
    {
        CData_EctypeCfg_Element wolfDen = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(101);
        int badges = 0;
        for (int i = 0; i < 1000; i++)
        {
            List<KeyValuePair<int, int>> drops = Campaign.Drops(wolfDen);
            Assert.Equal(new KeyValuePair<int, int>(2001, 1), drops[0]);
            badges += drops.Count(d => d.Key == 2003);
        }
        // The Bandit Badge's chance is 500 per mille.
        Assert.InRange(badges, 430, 570);
    }

    [Fact]
    public void TheLevelFollowsTheExpTableAsTheClientCountsIt()
    {
        // Exp type 1 needs 100 more a level up to level 40 (levels 11-40 are the modes' rows), its last row.
        Assert.Equal(1, Campaign.LevelOf(1, 1, 100));
        Assert.Equal(6, Campaign.LevelOf(1, 1, 600));
        Assert.Equal(6, Campaign.LevelOf(1, 5, 699));
        Assert.Equal(40, Campaign.LevelOf(1, 1, 5000));
    }
}

/// <summary>
/// The battle's rules on units made as the battle makes them (as in BattleTests, which also has a hit and a death):
/// the front hero brings on the wave's fight, a hero's rage skill at the nearest enemy, the end of a wave, the
/// battle's win or loss, what it sends and the screen the server's answer opens.
/// </summary>
[Collection("Player")]
public class CampaignBattleTests : BattleFixture
{
    public CampaignBattleTests()
    {
        m_Bm.isStartBetter = true;
        // As GameAllEx.Start and BetterMain.Start do.
        GameAllEx.Instance = GameObject.Find("GameAll").GetComponent<GameAllEx>();
        m_Bm.scller = m_Bm.GetComponent<StateController>();
        m_Bm.ForceTerminateType = SituationType.Req_Err;
        // A stage without goals (EctypeCfg m_Condition empty), as the battle enters it.
        EctypeCondition.EnterBattle(new int[0]);
        SystemGlobal.s_BattleType = BattleType.BaType_PVE;
    }

    static void Kill(BaseUnitAI unit)
    {
        unit.GetComponent<HeroProperty>().curHP = 0f;
        unit.SetStates(BaseUnitAIBase.UNIT_DEAD);
    }

    bool FightComing
    {
        get { return (bool)typeof(BetterMainBase).GetField("m_bNextFStartFight", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Bm); }
    }

    [Fact]
    public void TheWavesFightStartsOnceTheFrontHeroNearsTheWavesLine()
    {
        m_Bm.m_Fighting = false;
        BetterMainBase.s_fBattleStartPos = 0f;
        BaseUnitAI hero = Hero("hero", -8f);
        Monster("wolf", 6f);
        m_Bm.FightStart();
        Assert.False(FightComing);
        Assert.False(m_Bm.m_Fighting);
        // 3.6 before the first wave's line (x 0).
        hero.transform.position = new Vector3(-3.5f, 0f, 0f);
        m_Bm.FightStart();
        Assert.True(FightComing);
    }

    [Fact]
    public void AHeroCastsItsRageSkillAtTheNearestEnemyOnceItsRageIsFull()
    {
        BaseUnitAI hero = Hero("hero", 0f);
        BaseUnitAI far = Monster("ogre", 6f);
        BaseUnitAI near = Monster("wolf", 2f);
        // As BetterCreater makes a hero's UseSkill: its rage skill (kill_action), no first skill group.
        BaseAttack attack = hero.GetComponent<BaseAttack>();
        attack.kill_action.m_Actions.Add(new RoleAttack());
        Assert.Empty(attack.m_ActionsList);
        hero.m_Pro.m_Mp = 100f;
        hero.m_Pro.curMP = 60f;
        Assert.False(hero.autoActiveSkill());
        Assert.Null(attack.CurActSkillAction);

        hero.m_Pro.curMP = 100f;
        Assert.True(hero.autoActiveSkill());
        Assert.Same(attack.kill_action, attack.CurActSkillAction);
        Assert.Same(near.gameObject, hero.tagob);
        Assert.Equal(0f, hero.m_Pro.curMP);
        Assert.NotNull(far);
    }

    [Fact]
    public void AWaveEndsOnlyWhenItsLastEnemyIsDead()
    {
        Hero("hero", 0f);
        BaseUnitAI wolf = Monster("wolf", 2f);
        BaseUnitAI bandit = Monster("bandit", 3f);
        Kill(wolf);
        m_Bm.setReady2NextWave();
        Assert.False(m_Bm.isEnenyAllClear());
        Assert.True(m_Bm.m_Fighting);
        Kill(bandit);
        m_Bm.setReady2NextWave();
        Assert.True(m_Bm.isEnenyAllClear());
        Assert.False(m_Bm.m_Fighting);
    }

    [Fact]
    public void TheBattleIsLostWhenEveryHeroIsDeadAndTheServersAnswerShowsTheLoseScreen()
    {
        BaseUnitAI first = Hero("hero", 0f);
        BaseUnitAI second = Hero("friend", 0.5f);
        Monster("ogre", 2f);
        SystemGlobal.m_battleAtt.m_OverBattle = null;
        Kill(first);
        m_Bm.ShowMyDead();
        Assert.Equal(0, m_Bm.isOver);
        Assert.Null(SystemGlobal.m_battleAtt.m_OverBattle);

        Kill(second);
        m_Bm.ShowMyDead();
        Assert.Equal(1, m_Bm.isOver);
        Assert.False(m_Bm.m_Fighting);
        // The end sent (1117) is kept for the answer: this battle, lost.
        Assert.Same(m_Bm, SystemGlobal.m_battleAtt.m_OverBattle);
        Assert.Equal((byte)SituationType.Req_Failure, SystemGlobal.m_battleAtt.m_OverType);

        // The server's 5032: the lose screen.
        new BattleCmd().Over(null);
        Assert.Null(SystemGlobal.m_battleAtt.m_OverBattle);
        Assert.True(((BaseFrame)Mgr.UI.GetFrame(FrameID.BATTLELOSE_FRAME)).Actived);
        Assert.False(((BaseFrame)Mgr.UI.GetFrame(FrameID.BATTLEWIN_FRAME)).Actived);
    }

    [Fact]
    public void TheLastWaveClearedWinsTheBattleThoughAHeroIsDead()
    {
        BaseUnitAI first = Hero("hero", 0f);
        Hero("friend", 0.5f);
        BaseUnitAI wolf = Monster("wolf", 2f);
        SystemGlobal.m_battleAtt.m_OverBattle = null;
        m_Bm.ShowNextButton();
        Assert.Null(SystemGlobal.m_battleAtt.m_OverBattle);

        Kill(first);
        Kill(wolf);
        m_Bm.ShowNextButton();
        Assert.Same(m_Bm, SystemGlobal.m_battleAtt.m_OverBattle);
        Assert.Equal((byte)SituationType.Req_Win, SystemGlobal.m_battleAtt.m_OverType);
        Assert.False(m_Bm.isStartBetter);
    }
}

/// <summary>
/// The map's random chests are laid out again at each refresh hour (MapFrame.GetCountDownTime: 8, 12, 16, 20): a
/// level-10 player on the map with a chest left, the clock of the stand-in running with the frames from 11:50, waits
/// past 12:00; the map asks (1184) and the stand-in lays the chests out anew.
/// </summary>
[Collection("Player")]
public class CampaignMapRefreshTests
{
    [Fact]
    public void TheMapAsksForNewChestsOnceTheRefreshHourHasCome()
    {
        List<string> log = new List<string>();
        // 11:57:00 UTC of the tests' day (TestPlayer.Clock starts at 12:00:00), on the frames' clock as the client counts it.
        const uint Start = TestPlayer.Noon - 180;
        using (GameServer server = TestPlayer.StartServer(log))
        {
            GameServer.Now = () => Start + (uint)Time.realtimeSinceStartup;
            try
            {
                server.NewPlayerLevel = 10;
                TestPlayer.ToCity(server, "Watcher");
                TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 300\n" +
                    "click uiRoot/MapFrame/m_Three_Root/Flag/map_baoxiang_02_keep/Collider\nwait 100\n" +
                    "click uiRoot/UI_BaoXiangGetInfo/m_Button_Close\nwait 30\n");
                lock (server.Lock) { Assert.Equal(new uint[] { 0, 601 }, TestPlayer.AccountNamed(server, "Watcher").WorldBoxIds); }
                float left = 180f + 5f - Time.realtimeSinceStartup;
                Assert.True(left > 10f, "the hour came before the map was open: " + left);
                int laidOutBefore;
                lock (log) { laidOutBefore = log.Count(line => line.StartsWith("world chests for Watcher")); }
                TestPlayer.Continue("wait " + (int)(left * 30f) + "\n");
                lock (log)
                {
                    Assert.True(laidOutBefore + 1 == log.Count(line => line.StartsWith("world chests for Watcher")), "asked " + log.Count(line => line.StartsWith("<- 1184")) + ": " + string.Join(" / ", log.Where(line => line.StartsWith("<- 1184") || line.StartsWith("world chests"))));
                }
                lock (server.Lock) { Assert.Equal(new uint[] { 601, 601 }, TestPlayer.AccountNamed(server, "Watcher").WorldBoxIds); }
            }
            finally
            {
                GameServer.Now = TestPlayer.Clock;
                TestPlayer.Reset();
            }
        }
    }
}
