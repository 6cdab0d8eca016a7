/*
 * Drives the union features end to end and checks the server's rules directly. The UI tests use
 * two shared players: a script clicks and types on one player's screens while the server writes
 * lines to a log, and the asserts then read that log, the screen dumps and the accounts' records.
 * The other tests build a fresh GameServer and either call Union's rules directly or talk to the
 * server over Peer, using the client's message classes. Both kinds rely on NewUnion and Made to
 * set up union records directly, and the finals tests move GameServer.Now into a stage and always
 * restore it afterwards.
 */
using System;
using System.Text;
using Xunit;

// The union from the start with two players (each job typed on the screens of one of them, the other's
// part before it in the record where the job does not make it), then the stand-in's rules (the name check,
// levels from UnionExp and UnionSacred, who leads and who may put out whom) and its replies read with the
// client's own message classes.
[Collection("Player")]
public class UnionTests : IClassFixture<TwoPlayers>
{
    /// <summary>
    /// Every UI script begins with this after its start-up wait: it opens the union screen from the
    /// city button, and the list, create or hall screen shown depends on whether the account
    /// already has a union.
    /// </summary>
    const string Open = "click " + TwoPlayers.City + "m_ConsumePos/m_Button_ArmyGroup\nwait 100\n";
    /// <summary>
    /// Each of these prefixes is a UI object path in the screen dump, and asserts append a child
    /// path plus a quoted label value to it.
    /// </summary>
    const string List = "uiRoot/UI_Union/m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/";
    const string Maker = "uiRoot/UI_UnionCreate/m_uipos/";
    const string Hall = "uiRoot/UI_UnionBuild/m_uipos/m_Anchor_Center/";
    const string Prayer = "uiRoot/UI_UnionLevelUp/m_uipos/";
    const string Beast = "uiRoot/UI_UnionSacred/m_uipos_UnionSacred/";
    /// <summary>
    /// The fixture is shared by every test in the class, and its server's accounts keep their state
    /// from one test to the next.
    /// </summary>
    readonly TwoPlayers m_game;

    /// <summary>
    /// Because the fixture persists, this reset runs before each test under the server lock, so it
    /// cannot race the server's own thread. It clears every union, each account's union link,
    /// prayer flag and rewards, reward bits and signed finals teams, and the finals week counter.
    /// </summary>
    public UnionTests(TwoPlayers game)
    {
        m_game = game;
        // Each job starts from no union at all.
        lock (game.Server.Lock)
        {
            game.Server.Unions.Clear();
            foreach (Account a in game.Server.Accounts.Values)
            {
                a.Union = null;
                a.UnionPrayed = false;
                a.UnionPrayRewards.Clear();
                a.UnionPvpRewardBits = 0;
                a.FinalTeams.Clear();
            }
            game.Server.FinalsWeek = 0;
        }
    }

    /// <summary>A union in the record, led by the first account, the others members.</summary>
    UnionRecord Made(string name, params Account[] members)
    {
        // Takes the server lock because the fixture's server is live. members must hold at least
        // one account, since the first one becomes the leader; each of the others is given the
        // member job and a back-link to the union.
        lock (m_game.Server.Lock)
        {
            UnionRecord u = NewUnion(m_game.Server, members[0], name);
            for (int i = 1; i < members.Length; i++)
            {
                u.Members.Add(members[i]);
                u.Jobs[members[i]] = Union.Member;
                members[i].Union = u;
            }
            return u;
        }
    }

    /// <summary>
    /// Creating is refused for a name that is too short and for an existing name in any letter
    /// case, and a successful create charges the configured price in diamonds.
    /// </summary>
    [Fact]
    public void AUnionIsCreatedUnderANameNoOtherUnionHas()
    {
        Account ann = m_game.Player("A");
        // The balance is read before the script runs so the charge can be checked as a difference.
        int diamonds = ann.Diamond;
        m_game.Start("A", "wait 600\n" + Open + "click " + List + "ButtonList/m_Button_CreateUnion\nwait 20\n");
        // Three letters are too short for the create screen: nothing is sent.
        m_game.Type("type " + Maker + "m_Label_InputUnionName Wol\nclick " + Maker + "m_GameObject_CreateUnion/m_Button_CreateUnion\nwait 20\n");
        // A too-short name is stopped on the client, so no union record appears on the server.
        Assert.Empty(m_game.Server.Unions);
        // Two steps on from emblem 1 wrap round the two emblems of UnionLogoCfg back to 1.
        string hall = m_game.Type("type " + Maker + "m_Label_InputUnionName Wolves\ntype " + Maker + "m_Label_InputUnionIntDec We hunt together\n" +
            "click " + Maker + "m_Button_ChangeNext\nclick " + Maker + "m_Button_ChangeNext\n" +
            "click " + Maker + "m_GameObject_CreateUnion/m_Button_CreateUnion\nwait 60\nscreen\n");

        // The price comes from the union parameter table, so the test does not depend on its
        // value.
        int price = Union.Parameter("GroupCreatePrice", 0);
        Assert.Contains(Hall + "UnionIcon/m_Label_UnionName \"Wolves", hall);
        Assert.Contains(Hall + "GameObject_UnionMainInfo/m_Label_UnionLeaderName \"Annabel", hall);
        Assert.True(m_game.Logged("union: Annabel created \"Wolves\" (id " + ann.Union.Id + ") for " + price + " diamonds"));
        Assert.Equal(diamonds - price, ann.Diamond);
        // The icon starts at 1, and after two clicks on next it is back at 1, which shows that it
        // wraps.
        Assert.Equal(1, ann.Union.Icon);

        // The other account may not take the name again, whatever its letters' case.
        m_game.Start("B", "wait 600\n" + Open + "click " + List + "ButtonList/m_Button_CreateUnion\nwait 20\n" +
            "type " + Maker + "m_Label_InputUnionName WOLVES\nclick " + Maker + "m_GameObject_CreateUnion/m_Button_CreateUnion\nwait 30\n");
        // The refusal is checked by its log line and by the second account having no union.
        Assert.True(m_game.Logged("union: Bertram may not create \"WOLVES\": the name is taken"));
        Assert.Null(m_game.Player("B").Union);
    }

    /// <summary>
    /// Adds a union record to the given server: the id is the current NextUnionId, which is then
    /// advanced, so ids follow creation order. The leader is added as the first member with the
    /// leader job and a back-link. It takes no lock itself: Made holds the fixture server's lock
    /// when calling it, and the other callers use a server built for that one test.
    /// </summary>
    static UnionRecord NewUnion(GameServer server, Account leader, string name)
    {
        UnionRecord u = new UnionRecord();
        u.Id = server.NextUnionId++;
        u.Name = name;
        server.Unions.Add(u);
        u.Members.Add(leader);
        u.Jobs[leader] = Union.Leader;
        leader.Union = u;
        return u;
    }

    [Fact]
    public void TheOtherAccountAppliesAndTheLeaderAcceptsIt()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        UnionRecord wolves = Made("Wolves", ann);
        string list = m_game.Start("B", "wait 600\n" + Open + "screen\n");
        string row = List + "GameObject_UnionListMain/m_GameObject_UnionList/m_UnionList/UI_UnionInfo/m_uipos/";
        Assert.Contains(row + "m_Label_UnionName \"Wolves\"", list);
        // The list row shows the union and a member count of 1 before anyone applies.
        Assert.Contains(row + "m_Label_UnionPlayerNum1 \"1\"", list);
        string applied = m_game.Type("click " + row + "m_Button_Apply\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("union: Bertram applies to Wolves"));
        // After applying, the apply button no longer takes a click.
        Assert.DoesNotContain(row + "m_Button_Apply [click]", applied);

        m_game.Start("A", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionButtonList/m_Button_ApplyList\nwait 30\n");
        // In the apply list each applicant's row is named by its account id.
        string applicant = Hall + "m_GameObject_UnionPlayerList/m_playerList/" + bob.Id + "/m_uipos/";
        // The script accepts the applicant, closes the apply list and opens the member list, so
        // that the member count, the new row and the online count can all be read.
        string hall = m_game.Type("click " + applicant + "m_GameObject_Invite/m_Button_Agree\nwait 30\nscreen\n" +
            "click " + Hall + "m_GameObject_UnionPlayerList/UpTopTitle/m_Button_CloseUpl\nclick " + Hall + "GameObject_UnionMainButton/m_Button_UnionPlayerList\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("union: Annabel accepts Bertram into Wolves (2 members)"));
        Assert.Same(wolves, bob.Union);
        Assert.Contains(Hall + "GameObject_UnionMainInfo/m_Label_UnionPlayerNum \"2\"", hall);
        Assert.Contains("uiRoot/UI_UnionPlayerList/m_uipos/m_PlayerListPos/UI_UnionPlayerInfo#2/m_uipos/m_Label_PlayerName \"Bertram\"", hall);
        Assert.Contains("uiRoot/UI_UnionPlayerList/m_uipos/GameObject_OnlineNum/m_Label_PlayrerNum1 \"2\"", hall);

        // Deputy picked, the choice closed, then confirmed when reopened with nothing picked: no one is appointed.
        string info = "uiRoot/UI_UnionPlayerInformation/m_uipos/";
        m_game.Type("click uiRoot/UI_UnionPlayerList/m_uipos/m_PlayerListPos/UI_UnionPlayerInfo#2/m_uipos/m_Button_PlayerInfo\nwait 20\n" +
            "click " + info + "m_Button_Appoint\nclick " + info + "m_GameObject_Appoint/m_Button_Deputy\nclick " + info + "m_GameObject_Appoint/m_Button_CloseAppoint\n" +
            "click " + info + "m_Button_Appoint\nclick " + info + "m_GameObject_Appoint/m_Button_ConfirmAppoint\nwait 30\n");
        // The appointment steps check that a picked job is dropped when its chooser is closed:
        // confirming afterwards appoints nobody, no appointment line is logged, and the job stays
        // member.
        Assert.False(m_game.Logged("union: Annabel appoints Bertram to job " + Union.Deputy));
        Assert.Equal(Union.Member, wolves.Jobs[bob]);
    }

    [Fact]
    public void BothMembersPrayersBuildTheUnionToItsNextLevel()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        UnionRecord wolves = Made("Wolves", ann, bob);
        CData_UnionAddExp_Element gold = ServerTables.Get<CData_UnionAddExp>().GetValue_ByType(0);
        int annGold = ann.Gold;
        string pray = Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionLevelup\nwait 30\n" +
            "click " + Prayer + "GameObject_AddContribution/GameObject_Add0/m_Button_Add0\nclick " + Prayer + "m_GameObject_AddConfirm/m_Button_Confirm\nwait 30\nscreen\n";

        string first = m_game.Start("A", "wait 600\n" + pray);
        Assert.Contains(Prayer + "GameObject_AddContribution/GameObject_Add0/m_Label_AddTitle0 \"Gold Prayer\"", first);
        Assert.Contains(Prayer + "m_Label_ProcessNum1 \"" + gold.m_AddProgress + "\"", first);
        Assert.True(m_game.Logged("union: Annabel prays (type 0) in Wolves: exp " + gold.m_AddUnionExp + ", level 1, progress " + gold.m_AddProgress));
        // The prayer costs the row's gold and credits the row's union money to the praying
        // account.
        Assert.Equal(annGold - gold.m_NeedMoneyNum, ann.Gold);
        Assert.Equal((uint)gold.m_AddUnionMoney, ann.UnionMoney);

        // The second prayer passes the level's need (UnionExp level 1): the union is level 2.
        m_game.Start("B", "wait 600\n" + pray);
        // Worked example: two prayers add 2 × m_AddUnionExp, level 1 uses its m_NeedExp, and the
        // rest stays as exp at level 2. With 60 per prayer and a need of 100, for instance, 20
        // would remain.
        int left = 2 * gold.m_AddUnionExp - ServerTables.Get<CData_UnionExp>().GetValue_ByUnionLevel(1).m_NeedExp;
        Assert.True(m_game.Logged("union: Bertram prays (type 0) in Wolves: exp " + left + ", level 1 -> 2, progress " + 2 * gold.m_AddProgress));
        string hall = m_game.Type("click " + Prayer + "m_Button_Close\nclick uiRoot/UI_UnionBuild/m_uipos/m_TopTitle/m_CloseButton\nwait 5\n" + Open + "screen\n");
        Assert.Equal(2, wolves.Level);
        Assert.Contains(Hall + "GameObject_UnionMainInfo/m_Label_UnionLvNum \"2\"", hall);
        // The member limit shown in the hall follows the new level through Union.MaxMembers.
        Assert.Contains(Hall + "GameObject_UnionMainInfo/m_Label_UnionPlayerNum1 \"" + Union.MaxMembers(2) + "\"", hall);
    }

    [Fact]
    public void ThePrayersPrizeFeedsTheSacredBeastWhichRaisesASkill()
    {
        Account ann = m_game.Player("A");
        UnionRecord wolves = Made("Wolves", ann);
        // Progress is set before the screens open, so that the click on the first progress point
        // yields the prize checked below.
        wolves.Progress = 10;
        // This test is often the first to open the union's screens: each step waits for the reply it shows.
        m_game.Start("A", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionLevelup\nwait 30\n" +
            "click " + Prayer + "UnionContribution/m_Button_Point1\n");
        // WaitFor returns once the prize screen appears, so the later checks do not depend on a
        // fixed delay.
        string prize = TestPlayer.WaitFor("uiRoot/UI_TaskDailyAward/m_uipos/m_GameObject_GetItem");
        m_game.Type("click uiRoot/UI_TaskDailyAward/m_uipos/m_Button_Confirm\nwait 30\n");
        Assert.Contains("uiRoot/UI_TaskDailyAward/m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos/UI_ItemIcon/m_name \"Beast Food\"", prize);
        // The prize leaves three of the food item, which is item 6001 in all of these tests.
        Assert.Equal(3, ann.ItemCount(6001));

        string feed = "click " + Beast + "m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed\n";
        string exp = Beast + "m_Anchor_SacredLeft/Union_sacred_EXPAll/m_Union_sacred_EXP/m_Label_UnionSacredEXPNum1 ";
        m_game.Type("click " + Prayer + "m_Button_Close\nwait 5\nclick " + Hall + "GameObject_UnionMainButton/m_Button_UnionSacred\n");
        TestPlayer.WaitFor(Beast);
        m_game.Type(feed);
        // The second feed is sent only after the first feed's exp of 20 is shown, so the two
        // replies cannot overlap.
        TestPlayer.WaitFor(exp + "\"20\"");
        m_game.Type(feed);
        string beast = TestPlayer.WaitFor(Beast + "m_Anchor_SacredLeft/m_Label_SacredLevel/m_Label_SacredLevelNum \"2\"");
        // Two feeds of the x1 tier (UnionSacred level 1: 20 exp of 30) raise the beast to level 2.
        Assert.Contains(Beast + "m_Anchor_SacredLeft/m_Label_SacredLevel/m_Label_SacredLevelNum \"2\"", beast);
        // Worked example: 20 + 20 = 40 exp against the 30 needed at level 1 raises the beast to
        // level 2, and 40 − 30 = 10 carries over.
        Assert.Contains(exp + "\"10\"", beast);
        Assert.Contains("Annabel fed the sacred beast: +20 exp, +5 contribution\"", beast);
        // Each feed uses one food item: 3 − 2 = 1 is left.
        Assert.Equal(1, ann.ItemCount(6001));

        // The skill's first raise (UnionSkill 1/0, from beast level 1) takes the one food left.
        string skill = Beast + "m_Anchor_SacredRight/m_GameObject_skillscrollpanel/UI_UnionSacredSkill/m_uipos_SacredSkill/";
        m_game.Type("click " + skill + "m_Button_SacredSkillUp\n");
        string raised = TestPlayer.WaitFor(skill + "m_Label_SacredSkillLevelNum \"1\"");
        Assert.Contains(skill + "m_Label_SacredSkillLevelNum \"1\"", raised);
        // The skill record is keyed by skill id, and skill 1 is now at level 1.
        Assert.Equal(1, wolves.BossSkills[1]);
        Assert.Equal(0, ann.ItemCount(6001));
    }

    [Fact]
    public void TheBeastsFirstSkillIsRaisedAtBeastLevelOneForItsFood()
    {
        Account ann = m_game.Player("A");
        UnionRecord wolves = Made("Wolves", ann);
        // The food is taken out of the bag under the lock, so the first attempt has none.
        lock (m_game.Server.Lock) { ann.Bag.Remove(6001); }
        string skill = Beast + "m_Anchor_SacredRight/m_GameObject_skillscrollpanel/UI_UnionSacredSkill/m_uipos_SacredSkill/";
        string beast = Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionSacred\n";

        // Without the food the client sends nothing and shows where the food comes from.
        m_game.Start("A", "wait 600\n" + beast);
        TestPlayer.WaitFor(skill + "m_Button_SacredSkillUp [click]");
        int before;
        // The log's length is noted before the click, so the check below reads only the lines
        // written after it, again under the log's own lock.
        lock (m_game.Log) { before = m_game.Log.Count; }
        string refused = m_game.Type("click " + skill + "m_Button_SacredSkillUp\nwait 30\nscreen\n");
        Assert.Contains("uiRoot/UI_ItemFromInfo/m_uipos/m_Label_ItemName \"Beast Food\"", refused);
        // No log line beginning with that message prefix appears after the click, which shows the
        // client sent no request.
        lock (m_game.Log) { Assert.DoesNotContain(m_game.Log.GetRange(before, m_game.Log.Count - before), l => l.StartsWith("<- 1268 ")); }

        // With the food that UnionSkill 1/0 takes, at beast level 1 (its m_sacred_lv), the skill is raised.
        lock (m_game.Server.Lock) { ann.AddItem(6001, 3); }
        m_game.Start("A", "wait 600\n" + beast);
        TestPlayer.WaitFor(skill + "m_Button_SacredSkillUp [click]");
        m_game.Type("click " + skill + "m_Button_SacredSkillUp\n");
        string raised = TestPlayer.WaitFor(skill + "m_Label_SacredSkillLevelNum \"1\"");
        Assert.Contains(skill + "m_Label_SacredSkillLevelNum \"1\"", raised);
        Assert.True(m_game.Logged("union: Annabel raises beast skill 1 of Wolves to 1"));
        Assert.Equal(1, wolves.BossLevel);
        Assert.Equal(1, wolves.BossSkills[1]);
        // The first raise costs one of the three items, leaving 2.
        Assert.Equal(2, ann.ItemCount(6001));

        // The next raise, with its food (1/1's two) but the beast below 1/1's m_sacred_lv 2, is refused with a tip.
        m_game.Type("click " + skill + "m_Button_SacredSkillUp\n");
        string tip = "uiRoot/UI_MessageTip/GameObject_pos/m_Label_MessageTip \"The sacred beast's level is too low for this skill's next level.\"";
        Assert.Contains(tip, TestPlayer.WaitFor(tip));
        // The refusal leaves the skill level and the food untouched.
        Assert.True(m_game.Logged("union: Annabel may not raise beast skill 1 (level 1)"));
        Assert.Equal(1, wolves.BossSkills[1]);
        Assert.Equal(2, ann.ItemCount(6001));
    }

    [Fact]
    public void AMemberLeavesTheUnion()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        // A member who leaves loses their union link and is removed from the member list, while
        // the union and its leader remain. Their union screen then falls back to the list with its
        // create button.
        UnionRecord wolves = Made("Wolves", ann, bob);
        string left = m_game.Start("B", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionButtonList/m_Button_Quit\n" +
            "click " + Hall + "m_GameObject_UnionQuit/m_Button_QuitConfirm\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("union: Bertram left Wolves"));
        Assert.Null(bob.Union);
        Assert.Equal(new[] { ann }, wolves.Members);
        Assert.Contains(List + "ButtonList/m_Button_CreateUnion [click]", left);
    }

    [Fact]
    public void TheLeaderPutsAMemberOut()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        UnionRecord wolves = Made("Wolves", ann, bob);
        string row = "uiRoot/UI_UnionPlayerList/m_uipos/m_PlayerListPos/UI_UnionPlayerInfo#2/m_uipos/";
        string info = "uiRoot/UI_UnionPlayerInformation/m_uipos/";
        // The leader opens the member list, then the second row's info, and expels that member
        // after confirming. The screen dump is taken before the expel, so it shows whose info was
        // open.
        string shown = m_game.Start("A", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionPlayerList\nwait 30\n" +
            "click " + row + "m_Button_PlayerInfo\nwait 20\nscreen\nclick " + info + "m_Button_Expel\nclick " + info + "m_GameObject_Expel/m_Button_ConfirmExpel\nwait 30\n");
        Assert.Contains(info + "m_Label_PlayerName \"Bertram\"", shown);
        Assert.True(m_game.Logged("union: Annabel puts Bertram out of Wolves"));
        Assert.Null(bob.Union);
        Assert.Equal(new[] { ann }, wolves.Members);
    }

    [Fact]
    public void AUnionPvpFightAgainstTheOtherUnionEndsWithItsPoints()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        UnionRecord wolves = Made("Wolves", ann);
        Made("Bears", bob);
        // Stronger and FiveHeroes set up the first account so that it can win and has heroes to
        // pick; each account is in its own union, so the other union's member is the opponent
        // listed.
        PvpTests.Stronger(ann, bob);
        PvpTests.FiveHeroes(ann);
        // The extra points are read before the fight, so the award can be checked as a difference.
        int before = ann.UnionPvpExtraPoint;
        string fight = Hall + "m_GameObject_PvP1/m_Button_UnionPvP1";
        string war = m_game.Start("A", "wait 600\n" + Open + "click " + fight + "\nwait 30\nscreen\n");
        string pvp = "uiRoot/UI_UnionPVP/m_uipos/";
        Assert.Contains(pvp + "GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/GameObject_PlayerDec/m_Label_PlayerName \"Bertram\"", war);
        Assert.Contains(pvp + "GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/GameObject_PlayerDec/m_Label_UnionName \"Bears", war);

        string won = m_game.Type("click " + pvp + "ButtonList/m_Button_UnionPvP\nwait 30\n" + PvpTests.PickFour + "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter\nwait 500\nscreen\n" +
            "click uiRoot/UI_UnionPointPvPWin/m_uipos/m_ButtoneOK\n");
        // After the win the free card is turned and the flip screen closed; the PvP screen's score
        // label then shows that control has returned.
        PvpTests.TurnFreeCard(m_game);
        m_game.Type("click " + PvpTests.Flip + "m_Button_Close\n");
        string back = TestPlayer.WaitFor(pvp + "GameObject_UnionPvP/GameObject_MyUnionPvP/m_Label_UnionScoreNum");
        // A won fight scores the level's fixed points (UnionMatchNum) and as many again as extra points.
        int points = 2 * Union.FixedPoints(ann.Level);
        Assert.True(m_game.Logged("union pvp: Annabel beat Bertram: +" + points + " points, Annabel " + (before + points) + ", Wolves " + wolves.BattlePoint));
        Assert.Equal(before + points, ann.UnionPvpExtraPoint);
        Assert.Contains("uiRoot/UI_UnionPointPvPWin/m_uipos/m_ButtoneOK [click]", won);
        Assert.Contains(pvp + "GameObject_UnionPvP/GameObject_MyUnionPvP/m_Label_UnionScoreNum \"" + wolves.BattlePoint + "\"", back);
        // The player's score label shows base plus extra points.
        Assert.Contains(pvp + "GameObject_UnionPvP/m_GameObject_Hiden/m_GameObject_MyScoreInfo/m_Label_MyScoreNum \"" + (ann.UnionPvpBasePoint + ann.UnionPvpExtraPoint) + "\"", back);
    }

    [Fact]
    public void TheUnionRankOpensFromTheHallAndFromTheUnionPvpAndShowsThePlayersRank()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        // The union ranking orders by BattlePoint: with 90 against 40 the second account's union
        // comes first, and the first account's union is shown as rank 2.
        Made("Wolves", ann).BattlePoint = 40;
        Made("Bears", bob).BattlePoint = 90;
        // The player ranking orders by the union PvP extra points: with 120 against 30 the first
        // account comes first.
        ann.UnionPvpExtraPoint = 120;
        bob.UnionPvpExtraPoint = 30;
        string rank = "uiRoot/UI_UnionPvPRank/";
        // A repeated child is dumped with a #2 suffix on its second copy, so the unsuffixed row is
        // the top one.
        string row = rank + "m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank(Clone)";
        // The rank screen is opened from the hall, closed, and opened again from the union PvP
        // screen; the same checks are run on both dumps.
        string fromHall = m_game.Start("A", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionRankList\nwait 30\nscreen\n" +
            "click " + rank + "m_uipos/m_Button_Close\nwait 5\n");
        string fromPvp = m_game.Type("click " + Hall + "m_GameObject_PvP1/m_Button_UnionPvP1\nwait 30\nclick uiRoot/UI_UnionPVP/m_uipos/ButtonList/m_Button_GotoRank\nwait 30\nscreen\n");
        // The unions by their points, from either button (CUnionPvpRank's union tab).
        foreach (string shown in new[] { fromHall, fromPvp })
        {
            Assert.Contains(row + "/m_Label_UnionName \"Bears\"", shown);
            Assert.Contains(row + "#2/m_Label_UnionName \"Wolves\"", shown);
            Assert.Contains(rank + "m_uipos/m_GameObject_MyUnion/m_Label_MuDec3 \"Rank 2\"", shown);
        }

        // The players' tab: the players by their union PvP points (1275), the player's own place.
        string players = m_game.Type("click " + rank + "m_Button_ChagneRanking2\nwait 30\nscreen\n");
        // Switching tabs shows the players' list within the same rank screen.
        string person = rank + "m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank(Clone)";
        Assert.Contains(person + "/m_Label_UnionPersonName \"Annabel\"", players);
        Assert.Contains(person + "/m_Label_UnionPersonScore \"120\"", players);
        Assert.Contains(person + "#2/m_Label_UnionPersonName \"Bertram\"", players);
        Assert.Contains(rank + "m_uipos/m_GameObject_Myself/m_Label_MYMuDec3 \"Rank 1\"", players);
        Assert.True(m_game.Logged("union pvp: Annabel is 1 of 2 players by points"));
    }

    [Fact]
    public void APointsRewardIsTakenOnceItsPointsAreReached()
    {
        Account ann = m_game.Player("A");
        Made("Wolves", ann);
        // 120 points meet the first reward's need (the text below notes that the third reward
        // needs 300), so only the first two rewards can be claimed.
        ann.UnionPvpExtraPoint = 120;
        CData_UnionBattlePointReward_Element first = ServerTables.Get<CData_UnionBattlePointReward>().GetValue_ByRewardID(1);
        string view = "uiRoot/UI_UnionPvPReward/m_Sprite_RewardView/m_GameObject_RewardPos/";
        string open = Open + "click " + Hall + "m_GameObject_PvP1/m_Button_UnionPvP1\nwait 30\nclick uiRoot/UI_UnionPVP/m_uipos/ButtonList/m_GameObject_UnionNextWard/m_Button_UnionPvPReward\nwait 30\n";
        // m_RewardItem1 and m_RewardItem2 hold an id and a count at indexes 0 and 1; the first is
        // credited as union money and the second as an item.
        int item = ann.ItemCount(first.m_RewardItem2[0]);
        uint coins = ann.UnionMoney;
        string taken = m_game.Start("A", "wait 600\n" + open + "screen\nclick " + view + "m_RewardInfo(Clone)/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet\nwait 30\nscreen\n");
        Assert.Contains(view + "m_RewardInfo(Clone)/m_InfoName/m_Label_InfoName \"" + first.m_NeedUnionBattlePoint + "\"", taken);
        Assert.True(m_game.Logged("union pvp: Annabel takes points reward 1 (" + first.m_NeedUnionBattlePoint + " points)"));
        Assert.Equal(coins + (uint)first.m_RewardItem1[1], ann.UnionMoney);
        Assert.Equal(item + first.m_RewardItem2[1], ann.ItemCount(first.m_RewardItem2[0]));
        // Only the text after the last screen header is searched, because the first dump, taken
        // before the claim, still shows the button as clickable.
        Assert.DoesNotContain(view + "m_RewardInfo(Clone)/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet [click]", taken.Substring(taken.LastIndexOf("== screen")));

        // Started again, the union's info carries the claimed reward: its button is gone; the third reward's points
        // (300) are not reached, so its button takes no click.
        string again = m_game.Start("A", "wait 600\n" + open + "screen\nclick " + view + "m_RewardInfo(Clone)#3/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet\n");
        Assert.DoesNotContain(view + "m_RewardInfo(Clone)/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet [click]", again);
        Assert.Contains(view + "m_RewardInfo(Clone)#2/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet [click]", again);
        Assert.Contains("! the object at " + view + "m_RewardInfo(Clone)#3/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet takes no click", again);
    }

    /// <summary>Saturday of the tests' week (UnionFinalDay), at the minute given.</summary>
    static uint FinalsDay(int hour, int minute)
    {
        // Whole days are counted by integer division of the test clock: the day number plus 5 is
        // turned back into seconds, and the time of day is added. Worked example: with the clock
        // at day 10 plus any seconds, FinalsDay(20, 6) gives 15 × 86400 + 72000 + 360 = 1368360.
        return (TestPlayer.Clock() / 86400u + 5u) * 86400u + (uint)(hour * 3600 + minute * 60);
    }

    [Fact]
    public void TheFinalsTeamsArePlacedAPointIsTakenInTheBattleAndTheWinnerShown()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        // Both accounts need five heroes, because each signs a team and the first account also
        // fights with one.
        PvpTests.Stronger(ann, bob);
        PvpTests.FiveHeroes(ann);
        PvpTests.FiveHeroes(bob);
        UnionRecord wolves = Made("Wolves", ann);
        UnionRecord bears = Made("Bears", bob);
        // With 80 against 50 points these two unions are the pair that meets in the finals.
        wolves.BattlePoint = 80;
        bears.BattlePoint = 50;
        // Both signed a team of their five heroes while the members signed (1251).
        foreach (Account a in new[] { ann, bob })
        {
            FinalTeam team = new FinalTeam();
            // Signed teams are added straight to the records, with each account's whole hero set,
            // so no signing stage is needed.
            team.Heroes.AddRange(a.Heroes.Keys);
            a.FinalTeams.Add(team);
        }
        string finals = Open + "click " + Hall + "m_GameObject_PvP2/m_Button_UnionPvP2\nwait 60\n";
        string map = "uiRoot/UI_UnionPvPFinalMap/m_uipos/";
        string point = map + "GameObject_MyUnionList/m_GameObject_PointList1/UI_UnionPvPFinalInfo/m_uipos/";
        string process = "uiRoot/UI_UnionPvPFinal/m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/";
        // The clock is replaced for the stages below; the finally block puts the test clock back
        // even if an assert fails, so the later tests do not run on a finals day.
        try
        {
            // The leaders place their teams (UnionFinalStageMinutes: from 20:05): Annabel one from the list, Bertram all at once.
            GameServer.Now = () => FinalsDay(20, 6);
            string placed = m_game.Start("A", "wait 600\n" + finals + "click " + process + "m_Button_MyUnion\nwait 60\nclick " + map + "GameObject_AddTeam/m_Button_AddTeam\nwait 30\n" +
                "click uiRoot/UI_UnionPvPFinalTeamList/m_uipos/m_TeamListPos/UI_UnionPvPFinalTeamInfo\nclick uiRoot/UI_UnionPvPFinalTeamList/m_uipos/m_Button_Confirm\nwait 30\nscreen\n");
            Assert.True(m_game.Logged("union final: Annabel places Annabel's team 0 on point 0/0 of Wolves"));
            Assert.Contains(point + "m_GameObject_Common/m_Label_PlayerName \"Annabel (team 1)\"", placed);
            // The second leader uses the one-click place-all button, and a confirm tip must be
            // accepted before it is sent.
            m_game.Start("B", "wait 600\n" + finals + "click " + process + "m_Button_MyUnion\nwait 60\nclick " + map + "GameObject_AddTeam/m_Button_OneAddTeam\nwait 10\n" +
                "click " + map + "m_GameObject_Tip/m_Button_Confirm\nwait 30\n");
            Assert.True(m_game.Logged("union final: Bertram places 1 teams at once"));

            // The battle (from 20:20): Annabel attacks Bertram's point with her five heroes and takes it.
            GameServer.Now = () => FinalsDay(20, 21);
            m_game.Start("A", "wait 600\n" + finals + "click " + process + "m_Button_UnionHostile\nwait 60\nclick " + point + "m_Button_Battle\nwait 30\n" +
                PvpTests.PickFour + "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter\n");
            // Area type 0's point value is both the score shown on the win screen and the union's
            // total after the one point it took.
            CData_UnionFinalMatchMain_Element area = ServerTables.Get<CData_UnionFinalMatchMain>().GetValue_ByAreaType(0);
            string won = TestPlayer.WaitFor("uiRoot/UI_UnionPvPFinalWin/uipos/m_uiposWin/m_Label_PointScoreNum \"" + area.m_PointValue + "\"");
            Assert.Contains("uiRoot/UI_UnionPvPFinalWin/uipos/m_uiposWin/m_Label_PlayerName2 \"Bertram\"", won);
            Assert.True(m_game.Logged("union final: Annabel takes Bertram's point 0/0: Wolves " + area.m_PointValue + " points"));

            // The end (from 20:50): the winner on the finals' screen, and its places' rewards mailed.
            GameServer.Now = () => FinalsDay(20, 51);
            string end = m_game.Start("A", "wait 600\n" + finals + "screen\n");
            Assert.Contains("uiRoot/UI_UnionPvPFinal/m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_Label_PVPResultWinName \"Wolves\"", end);
            Assert.Contains("uiRoot/UI_UnionPvPFinal/m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionNum0 \"" + area.m_PointValue + "\"", end);
            // The first account's mail holds the title of the reward for rank 1 of match type 1,
            // which shows the winner's rewards were mailed.
            Assert.Contains(ann.Mails, m => m.Title == ServerTables.Get<CData_UnionMatchReward>().GetValue_ByMatchTypeAndRank(1, 1).m_EmailTitle);
        }
        finally
        {
            GameServer.Now = TestPlayer.Clock;
        }
    }

    [Fact]
    public void AUnionNameTakesFourToTwentyTwoBytesAndNoOtherUnionsName()
    {
        // This test and the next two use a fresh server that is never started and call Union's
        // rules directly, with no players or messages.
        GameServer server = new GameServer(AppContext.BaseDirectory);
        NewUnion(server, PvpTests.Player(server, 1, "Ann", 1), "Wolves");
        // CheckName returns null for an acceptable name and an object for a refused one. Here 3
        // bytes are too short, 23 too long, and a name equal to an existing one apart from letter
        // case is taken.
        Assert.NotNull(Union.CheckName(server, "abc"));
        Assert.NotNull(Union.CheckName(server, new string('x', 23)));
        // Bytes, not characters: eight three-byte characters are 24 bytes.
        Assert.NotNull(Union.CheckName(server, new string('\u72fc', 8)));
        Assert.NotNull(Union.CheckName(server, "wolves"));
        Assert.Null(Union.CheckName(server, "Bears"));
        // Seven three-byte characters make 21 bytes, which is inside the limit.
        Assert.Null(Union.CheckName(server, new string('\u72fc', 7)));
    }

    [Fact]
    public void ExpRaisesTheUnionAndItsBeastByTheirTablesUpToTheLastLevel()
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        UnionRecord u = NewUnion(server, PvpTests.Player(server, 1, "Ann", 1), "Wolves");
        CData_UnionExp levels = ServerTables.Get<CData_UnionExp>();
        int need1 = levels.GetValue_ByUnionLevel(1).m_NeedExp;
        int need2 = levels.GetValue_ByUnionLevel(2).m_NeedExp;

        // One short of the level's need leaves the union at level 1.
        Union.AddExp(u, (uint)need1 - 1);
        Assert.Equal(1, u.Level);
        // Worked example: the exp held is (need1 − 1) + (need2 + 1) = need1 + need2, which pays
        // for level 1 and then level 2, reaching level 3 with 0 left.
        Union.AddExp(u, (uint)need2 + 1);
        Assert.Equal(3, u.Level);
        Assert.Equal(0u, u.Exp);
        // The member limit at level 3 is that row's m_MaxNum.
        Assert.Equal(levels.GetValue_ByUnionLevel(3).m_MaxNum, Union.MaxMembers(u.Level));
        // Level 3 is the last row: exp gathers there without a level 4.
        Union.AddExp(u, 100000);
        Assert.Equal(3, u.Level);

        int beast1 = ServerTables.Get<CData_UnionSacred>().GetValue_Bylv(1).m_exp;
        // The beast's exp follows its own table: exactly level 1's m_exp raises it to level 2 with
        // nothing left over.
        Union.AddBossExp(u, (uint)beast1);
        Assert.Equal(2, u.BossLevel);
        Assert.Equal(0u, u.BossExp);
    }

    [Fact]
    public void ALeavingLeaderHandsTheUnionOnAndTheLastOneOutEndsIt()
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        Account ann = PvpTests.Player(server, 1, "Ann", 1);
        Account bob = PvpTests.Player(server, 2, "Bob", 2);
        UnionRecord u = NewUnion(server, ann, "Wolves");
        u.Members.Add(bob);
        u.Jobs[bob] = Union.Member;
        bob.Union = u;

        // When the leader leaves, the remaining member becomes leader and the leaver's link is
        // cleared; when the last member leaves, the union is removed from the server.
        Union.Leave(server, u, ann);
        Assert.Same(bob, u.Leader);
        Assert.Null(ann.Union);
        Union.Leave(server, u, bob);
        Assert.Empty(server.Unions);
    }

    [Fact]
    public void ACreatedUnionIsAppliedToAcceptedAndPutOutThroughItsMessages()
    {
        // These tests start a real server and attach Peer connections to accounts. Ask sends a
        // request and returns the reply of the expected kind, Expect waits for a message the
        // server sends on its own, and Send waits for nothing. Disposing shuts down the
        // connections and the server.
        using (GameServer server = TestPlayer.StartServer())
        using (Peer annWire = new Peer(server))
        using (Peer bobWire = new Peer(server))
        {
            Account ann = PvpTests.Player(server, 1, "Ann", 1);
            Account bob = PvpTests.Player(server, 2, "Bob", 2);
            // The balance is set so that the price can be checked by subtraction.
            ann.Diamond = 100;
            annWire.Attach(ann);
            bobWire.Attach(bob);
            int price = Union.Parameter("GroupCreatePrice", 0);

            CSMsgResponseCreateGroup created = new CSMsgResponseCreateGroup();
            created.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_CREATE_GROUP, MessageKind.ID_S2C_RES_CREATE_GROUP, Create("Wolves")));
            // For the create, join, accept and kick replies, 1 means success and 0 means refused.
            Assert.Equal(1, created.m_ucRes);
            CSMsgResponseGetGroupInfo info = new CSMsgResponseGetGroupInfo();
            // A successful create is followed by the player's union info without any further
            // request.
            info.UnSerialize(annWire.Expect(MessageKind.ID_S2C_RES_PLAYER_GROUP_INFO));
            // The name field is a fixed-size byte buffer, so the decoded text carries zero padding
            // after the name.
            Assert.StartsWith("Wolves\0", Encoding.UTF8.GetString(info.m_szName));
            Assert.Equal((byte)Union.Leader, info.m_ucJob);
            Assert.Equal(100 - price, ann.Diamond);
            // The same name again is refused.
            created.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_CREATE_GROUP, MessageKind.ID_S2C_RES_CREATE_GROUP, Create("WOLVES")));
            Assert.Equal(0, created.m_ucRes);

            CCSMsgResponseGetGroupList list = new CCSMsgResponseGetGroupList();
            list.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_GET_GROUP_INFO, MessageKind.ID_S2C_RES_GROUP_LIST, new CSMsgRequestGetGroupInfo()));
            Assert.Equal("Ann", list.m_GroupInfo[0].m_szLeader);
            CSMsgResponseJoinGroup join = new CSMsgResponseJoinGroup();
            join.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_JOIN_GROUP, MessageKind.ID_S2C_RES_JOIN_GROUP, new CSMsgRequestJoinGroup { m_usID = list.m_GroupInfo[0].m_usID }));
            Assert.Equal(1, join.m_ucRes);

            CCSMsgResponseGetGroupJoinList applicants = new CCSMsgResponseGetGroupJoinList();
            applicants.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, MessageKind.ID_S2C_RES_GET_GROUP_LIST, new CSMsgRequestJoinGroupApplyProc()));
            Assert.Equal("Bob", applicants.m_GroupJoinListInfo[0].m_szName);
            CSMsgResponseJoinGroupApplyProcRes accepted = new CSMsgResponseJoinGroupApplyProcRes();
            // The apply-process request carries the applicant's id and a choice byte, and 0 is the
            // accept choice.
            accepted.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS, bob.Id, (byte)0));
            Assert.Equal(1, accepted.m_ucRes);
            // The accepted account receives a join notice of its own.
            bobWire.Expect(MessageKind.ID_S2C_NOTIFY_JOIN_GROUP_RES);
            Assert.Same(ann.Union, bob.Union);

            // A member may not put out the leader; the leader may put out a member, who is told.
            CSMsgResponseKickGroupMember kick = new CSMsgResponseKickGroupMember();
            kick.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, new CSMsgRequestKickGroupMember { m_uiAccountID = ann.Id }));
            Assert.Equal(0, kick.ucRes);
            kick.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, new CSMsgRequestKickGroupMember { m_uiAccountID = bob.Id }));
            Assert.Equal(1, kick.ucRes);
            // The expelled member is told with a notice.
            bobWire.Expect(MessageKind.ID_S2C_NOTIFY_KICK_GROUP_MEMBER);
            Assert.Null(bob.Union);
        }
    }

    [Fact]
    public void TheFinalsMeetTheUnionsWithTheMostPointsAndTakeTheMembersTeams()
    {
        using (GameServer server = TestPlayer.StartServer())
        using (Peer wire = new Peer(server))
        {
            Account ann = PvpTests.Player(server, 1, "Ann", 1);
            Account bob = PvpTests.Player(server, 2, "Bob", 2);
            Account cid = PvpTests.Player(server, 3, "Cid", 1);
            NewUnion(server, ann, "Wolves").BattlePoint = 50;
            NewUnion(server, bob, "Bears").BattlePoint = 80;
            // Three unions are set up: the two with the most points, 80 and 50, are paired, and
            // the third, with 10, has no finals opponent.
            NewUnion(server, cid, "Owls").BattlePoint = 10;
            wire.Attach(ann);
            Assert.Null(Union.FinalOpponent(server, cid.Union));

            // Monday, the tests' day: the members sign their teams (stage 0); no finals points yet.
            CSMsgResFinalOppoGroup oppo = new CSMsgResFinalOppoGroup();
            // On the test clock's normal day the stage is signing and no points have been scored.
            oppo.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_FINAL_OPPOGROUP, MessageKind.ID_S2C_RES_FINAL_OPPOGROUP, new CSMsgReqFinalOppoGroup()));
            Assert.StartsWith("Bears\0", oppo.m_szOppoGroupName);
            Assert.Equal(Union.FinalStageSign, oppo.m_ucStage);
            Assert.Equal(0u, oppo.m_uiOppoPoint);

            Packet pos = wire.Ask(MessageKind.ID_C2S_REQ_FINAL_POS, MessageKind.ID_S2C_RES_FINAL_POS, new CSMsgReqFinalPos());
            // The reply opens with a byte that is skipped; it then holds two group-position
            // records, the asking union's and its opponent's, and nothing after them.
            pos.GetByte();
            CUnionPvpFinalData.CGroupFinalPos ours = new CUnionPvpFinalData.CGroupFinalPos();
            ours.SerializeGroupPos(pos);
            CUnionPvpFinalData.CGroupFinalPos theirs = new CUnionPvpFinalData.CGroupFinalPos();
            theirs.SerializeGroupPos(pos);
            Assert.Equal(bob.Union.Id, theirs.m_uiGroupID);
            Assert.True(pos.End());

            // A member signs a team of its own heroes; one with a hero it lacks is not taken.
            CSMsgReqFinalCommitMyTeam sign = new CSMsgReqFinalCommitMyTeam();
            sign.m_TeamData.m_ucTeamNum = 1;
            sign.m_TeamData.m_astTeamHero[0] = new CUnionPvpFinalData.CTeamHero();
            sign.m_TeamData.m_astTeamHero[0].m_ucHeroNum = 1;
            sign.m_TeamData.m_astTeamHero[0].m_astHero = new[] { new UnitySystemConf.SystemData.HeroInfo_Simple { m_heroID = 2 } };
            // The first team names hero 2, which the first account does not own: FinalTeams stays
            // empty. The same request is then sent with hero 1 and is accepted.
            wire.Ask(MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, MessageKind.ID_S2C_RES_FINAL_SIGNTEAM, sign);
            Assert.Empty(ann.FinalTeams);
            sign.m_TeamData.m_astTeamHero[0].m_astHero[0].m_heroID = 1;
            wire.Ask(MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, MessageKind.ID_S2C_RES_FINAL_SIGNTEAM, sign);
            CUnionPvpFinalData.CFinalTeamData mine = new CUnionPvpFinalData.CFinalTeamData();
            mine.SerializeSimpleTeam(wire.Ask(MessageKind.ID_C2S_REQ_FINAL_GET_MYTEAM, MessageKind.ID_S2C_RES_FINAL_GET_MYTEAM, new CSMsgReqFinalGetMyTeam()));
            Assert.Equal("Ann", mine.m_stTeamBase.m_strName);
            Assert.Equal(1, mine.m_ucTeamNum);
            Assert.Equal(1, mine.m_astTeamHero[0].m_astHero[0].m_heroID);

            // A team is placed only while the leaders place them (Saturday from 20:05), on a free point.
            wire.Send(MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, ann.Id, (byte)0, (byte)0, (byte)1);
            Assert.Equal(Session.TipNotOpen, wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
            try
            {
                GameServer.Now = () => FinalsDay(20, 6);
                CSMsgResFinalDispTeam placed = new CSMsgResFinalDispTeam();
                // The placement request carries the team owner's id followed by three bytes; the
                // reply's m_ucPosIndex is 1, matching the last byte.
                placed.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, MessageKind.ID_S2C_RES_FINAL_DISPTEAM, ann.Id, (byte)0, (byte)0, (byte)1));
                Assert.Equal(1, placed.m_ucPosIndex);
                // A second placement from the same account is refused with TipFinalPoint, so the
                // union keeps one position.
                wire.Send(MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, ann.Id, (byte)0, (byte)0, (byte)2);
                Assert.Equal(Union.TipFinalPoint, wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
                Assert.Single(ann.Union.FinalPositions);
                // After FinalPair the opponent's defence is set up by hand: a one-hero team with
                // hero 2 on its first point.
                Union.FinalPair(server);
                bob.FinalTeams.Add(new FinalTeam());
                bob.FinalTeams[0].Heroes.Add(2);
                bob.Union.FinalPositions.Add(new FinalPosition { Defender = bob, Team = bob.FinalTeams[0] });

                // In the battle (from 20:20) a point is attacked with the attacker's own heroes, once.
                GameServer.Now = () => FinalsDay(20, 21);
                // An attack naming a hero the attacker does not own is refused with TipHeroes
                // before any battle starts.
                wire.Send(MessageKind.ID_C2S_REQ_FINAL_START, (byte)0, (byte)0, (byte)1, new byte[] { 2 });
                Assert.Equal(Session.TipHeroes, wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
                CCSMsgResFinalStart start = new CCSMsgResFinalStart();
                start.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_FINAL_START, MessageKind.ID_S2C_RES_FINAL_START, (byte)0, (byte)0, (byte)1, new byte[] { 1 }));
                Assert.Equal("Bob", start.Competitor.m_szSrcName);
                // The start reply describes the defender and its heroes, so the battle is fought
                // against the placed team.
                Assert.True(start.Competitor.m_heroInfos.ContainsKey(2));
                // The battle-over message reports the result; the final-end reply's byte 1 and the
                // point's status FinalTaken show that the point was taken.
                wire.Send(MessageKind.ID_C2S_BATTLE_OVER, 0, (byte)0, (byte)3, (byte)0);
                Assert.Equal(1, wire.Expect(MessageKind.ID_S2C_RES_FINAL_END).GetByte());
                Assert.Equal(Union.FinalTaken, bob.Union.FinalPositions[0].Status);
                // Attacking the same point again is refused with TipFinalPoint.
                wire.Send(MessageKind.ID_C2S_REQ_FINAL_START, (byte)0, (byte)0, (byte)1, new byte[] { 1 });
                Assert.Equal(Union.TipFinalPoint, wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
            }
            finally
            {
                GameServer.Now = TestPlayer.Clock;
            }
        }
    }

    [Fact]
    public void APointsRewardIsRefusedASecondTimeAndBeforeItsPoints()
    {
        using (GameServer server = TestPlayer.StartServer())
        using (Peer wire = new Peer(server))
        {
            Account ann = PvpTests.Player(server, 1, "Ann", 1);
            NewUnion(server, ann, "Wolves");
            // The points are set to exactly the first reward's need, so the boundary itself must
            // count as reached.
            ann.UnionPvpExtraPoint = ServerTables.Get<CData_UnionBattlePointReward>().GetValue_ByRewardID(1).m_NeedUnionBattlePoint;
            wire.Attach(ann);
            CSMsgResGetGBPointReward got = new CSMsgResGetGBPointReward();
            got.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD, MessageKind.ID_S2C_RES_GROUP_BATTLE_POINT_REWARD, (byte)1));
            // Here 0 means granted and 1 means refused, the opposite of the union replies above.
            Assert.Equal(0, got.m_ucResult);
            // Claiming reward 1 sets bit 16, so the bits become 65536.
            Assert.Equal(1u << 16, ann.UnionPvpRewardBits);
            // Asking for reward 1 again and for reward 2, whose points are not reached, are both
            // refused, and the bits stay as they were.
            foreach (byte id in new byte[] { 1, 2 })
            {
                got.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD, MessageKind.ID_S2C_RES_GROUP_BATTLE_POINT_REWARD, id));
                Assert.Equal(1, got.m_ucResult);
            }
            Assert.Equal(1u << 16, ann.UnionPvpRewardBits);
        }
    }

    [Fact]
    public void ABeastSkillIsRaisedFromALevelOnceTheBeastHasThatLevelsSacredLevelAndForItsFood()
    {
        using (GameServer server = TestPlayer.StartServer())
        using (Peer wire = new Peer(server))
        {
            Account ann = PvpTests.Player(server, 1, "Ann", 1);
            UnionRecord u = NewUnion(server, ann, "Wolves");
            wire.Attach(ann);
            CSMsgResUpGroupBossSkill up = new CSMsgResUpGroupBossSkill();
            // Every call reuses the same reply object and asks to raise skill 1; here too, 0 means
            // raised and 1 refused.
            Func<CSMsgResUpGroupBossSkill> raise = () =>
            {
                up.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL, MessageKind.ID_S2C_RES_UP_GROUP_BOSS_SKILL, (ushort)1));
                return up;
            };
            // A new union's beast is at level 1, UnionSkill 1/0's m_sacred_lv; without the row's food: refused.
            Assert.Equal(1, raise().m_ucRes);
            Assert.Equal(0, up.m_usLevel);
            // Three food items are given, and the first raise takes one of them.
            ann.AddItem(6001, 3);
            Assert.Equal(0, raise().m_ucRes);
            Assert.Equal(1, up.m_usLevel);
            Assert.Equal(2, ann.ItemCount(6001));
            // From level 1 the beast must be at level 2 (1/1's m_sacred_lv), food or not.
            Assert.Equal(1, raise().m_ucRes);
            Assert.Equal(1, up.m_usLevel);
            // Once the beast reaches level 2, the raise from skill level 1 goes through and takes
            // the two remaining items.
            u.BossLevel = 2;
            Assert.Equal(0, raise().m_ucRes);
            Assert.Equal(2, up.m_usLevel);
            Assert.Equal(0, ann.ItemCount(6001));
            // Level 2 is the skill's last row: no raise beyond it.
            u.BossLevel = 3;
            ann.AddItem(6001, 5);
            Assert.Equal(1, raise().m_ucRes);
            Assert.Equal(2, u.BossSkills[1]);
        }
    }

    static CSMsgRequestCreateGroup Create(string name)
    {
        CSMsgRequestCreateGroup request = new CSMsgRequestCreateGroup();
        // Both byte fields are sized to the client's own limits, and the name's UTF-8 bytes are
        // copied into a zeroed buffer, so the rest stays zero. CopyTo throws if a name is longer
        // than the buffer.
        request.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        Encoding.UTF8.GetBytes(name).CopyTo(request.m_szName, 0);
        request.m_szDeclare = new byte[CUnionCreate.MAX_GROUP_DECLARE_LENGTH];
        // Icon 1 is the emblem the UI test also ends on.
        request.m_ucIcon = 1;
        return request;
    }

    [Fact]
    public void AFeedOnAFullNewsListDropsTheOldestLine()
    {
        Account ann = m_game.Player("A");
        UnionRecord wolves = Made("Wolves", ann);
        lock (m_game.Server.Lock)
        {
            uint now = GameServer.Now();
            for (int i = 1; i <= 20; i++)
            {
                wolves.BossNews.Add(new BossFeed { No = (uint)i, Name = "Old" + i, Time = now - 100 + (uint)i, Exp = 1, Contribution = 1 });
            }
            // Two food items are added, so that the one feed has food.
            ann.AddItem(6001, 2);
        }
        m_game.Start("A", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionSacred\n");
        // The screen is waited on until the newest old line is shown, so the list is on screen
        // before the feed.
        TestPlayer.WaitFor("Old20 fed");
        m_game.Type("click " + Beast + "m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed\n");
        // The news list keeps 20 lines: the feed's own line comes in and the oldest, Old1, goes.
        string after = TestPlayer.WaitFor("Annabel fed");
        Assert.Contains(" Old20 fed", after);
        Assert.Contains(" Old2 fed", after);
        Assert.DoesNotContain(" Old1 fed", after);
    }

    [Fact]
    public void AWhisperToAUnionMemberWithABraceIsShown()
    {
        const string Chat = "uiRoot/UI_PlayerChat/";
        Account ann = m_game.Player("A");
        // A third account is logged in through its own Peer and joins the union as a member, so
        // the first account can whisper to it from the member list. Disposing the Peer ends that
        // session after the test.
        using (Peer cara = Peer.Login(m_game.Server, "Cara"))
        {
            Made("Wolves", ann, cara.Account);
            m_game.Start("A", "wait 600\n" + Open + "click " + Hall + "GameObject_UnionMainButton/m_Button_UnionPlayerList\nwait 30\n");
            string row = "uiRoot/UI_UnionPlayerList/m_uipos/m_PlayerListPos/UI_UnionPlayerInfo#2/m_uipos/";
            string info = "uiRoot/UI_UnionPlayerInformation/m_uipos/";
            string sent = m_game.Type("click " + row + "m_Button_PlayerInfo\nwait 20\nclick " + info + "m_Button_Chat\nwait 5\ntype " + Chat +
                "m_Input_ChatInputbg Hi {back}\nclick " + Chat + "GameObject_ChatMoney/m_Button_EnterChat\nwait 30\nscreen\n");
            // The braces reach the server unchanged, the send result is 0, and the chat box shows
            // the same text.
            Assert.True(m_game.Logged("talk 1 from Annabel to " + cara.Account.Id + ": \"Hi {back}\" result 0"));
            Assert.Contains("m_ChatInfoMini \"To Cara: Hi {back}\"", sent);
        }
    }
}
