using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One start for LoginTests: the stand-in server, the shipped data and a new account's player "Tester" in the city, with
/// screens while the city opens (the welcome notice scrolls by for a second, three after the city's view is up).
/// </summary>
public sealed class LoginFixture : ServerFixture
{
    public readonly string NewPlayer;

    public LoginFixture()
    {
        string screens = string.Empty;
        for (int i = 0; i < 10; i++)
        {
            screens += "wait 10\nscreen\n";
        }
        NewPlayer = TestPlayer.Play(TestPlayer.SignUpCommands("Tester") + "wait 80\n" + screens + TestPlayer.ClosePopOutsCommands + "screen\n");
    }
}

// The login job from the start: the guest sign-in, 1008, the create-player screen (9002 NoPlayer), 1004, the main
// city with the record's name and money; the same account again; the other zone; a refused name; the reconnect.
// Each test starts and ends with Tester in the city of zone one.
[Collection("Player")]
public class LoginTests : IClassFixture<LoginFixture>
{
    const string City = "uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Label_AvatarName \"Tester\"";
    readonly LoginFixture m_start;

    public LoginTests(LoginFixture start)
    {
        m_start = start;
    }

    [Fact]
    public void ANewAccountCreatesItsPlayerAndReachesTheCityWithItsNameMoneyNoticeAndChat()
    {
        string screen = m_start.NewPlayer;
        string log = m_start.LogSince(0);

        Assert.Contains("uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm [click]", screen);
        Assert.Contains(City, screen);
        Assert.Contains("m_Label_Money \"1,000\"", screen);
        Assert.Contains("m_Label_Diamond \"100\"", screen);
        Assert.Contains("m_Label_Spirt \"120/120\"", screen);
        Assert.Contains("uiRoot/GlobalWorldNotice/ChatPanel/m_Label_SystemInfo \"[fffdf6]Welcome to the stand-in server, Tester![-]\"", screen);
        Assert.Contains("uiRoot/UI_ChatInfoMini/m_uipos/m_GameObject_ChatInfoMini [click]", screen);
        // The grow fund's pop-out took the resource bar into its view; closed, the bar is the city's again.
        Assert.Contains("| uiRoot/UI_ResourceBar/m_uipos/m_Moneynumpos/m_Money/m_Label_Money \"1,000\"", screen.Substring(screen.LastIndexOf("== screen", StringComparison.Ordinal)));
        Assert.Contains("-> 9002 ID_S2C_NOTIFYSHOWMSG", log);
        Assert.Contains("player created: Tester with hero 1", log);
        Assert.Contains("-> 5004 ID_S2C_RESPONSEREGISTER", log);
        // The city's first requests, up to the one whose reply (5182) closes the waiting panel, are all answered.
        int burst = log.IndexOf("-> 5182 ID_S2C_RES_MAELSTROM_INFO", StringComparison.Ordinal);
        Assert.True(burst > 0, log);
        Assert.DoesNotContain("(not answered)", log.Substring(0, burst));
        Account tester = TestPlayer.AccountNamed(m_start.Server, "Tester");
        Assert.Equal(1, tester.MainHeroId);
        Assert.Equal(new byte[] { 1 }, new List<byte>(tester.Heroes.Keys).ToArray());
        Assert.Equal(Login.Parameter("NewPlayerGold"), tester.Gold);
    }

    [Fact]
    public void TheSameAccountLogsOutAndInAgainStraightToTheCity()
    {
        int from = m_start.LogCount;
        int accounts;
        lock (m_start.Server.Lock) { accounts = m_start.Server.Accounts.Count; }

        string screen = TestPlayer.Continue(TestPlayer.LogOutAndInCommands);

        int login = screen.IndexOf("uiRoot/UI_LoginServer/m_uipos/m_Button_Guest [click]", StringComparison.Ordinal);
        Assert.True(login >= 0, screen);
        Assert.True(screen.IndexOf(City, login, StringComparison.Ordinal) > login, screen);
        string log = m_start.LogSince(from);
        Assert.Contains("<- 1003 ID_C2S_REQUESTLOGOUT", log);
        Assert.Contains("enters as Tester", log);
        Assert.DoesNotContain("9002", log);
        lock (m_start.Server.Lock) { Assert.Equal(accounts, m_start.Server.Accounts.Count); }
    }

    [Fact]
    public void TheGuestBindsItsAccountOnThePlayerScreenAndTheFacebookButtonThenSignsInAsTheSamePlayer()
    {
        int from = m_start.LogCount;
        string screen = TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Button_AvatarMain\nwait 10\n"
            + "click uiRoot/UI_PlayerHeadMail/m_uipos/UI_PlayerLeft/m_Button_BindingFB\nwait 60\nscreen\n");
        Assert.Contains("m_Label_MessageTip \"Your account is bound.\"", screen);
        TestPlayer.Continue(TestPlayer.LogOutAndInCommands.Replace(TestPlayer.GuestButton, "uiRoot/UI_LoginServer/m_uipos/m_Button_FaceBook"));
        Assert.Contains(City, TestPlayer.WaitFor(City));
        string log = m_start.LogSince(from);
        Assert.Matches(@"bind 1:\w+ to fb\w+: result 0", log);
        Assert.Contains("enters as Tester", log.Substring(log.IndexOf("<- 1003", StringComparison.Ordinal)));
        Assert.DoesNotContain("new account", log);
    }

    [Fact]
    public void TheOtherZoneIsAnotherAccountWhoseEmptyNameTheClientRefuses()
    {
        string screen = TestPlayer.Continue(TestPlayer.LogOutAndInCommands.Substring(0, TestPlayer.LogOutAndInCommands.IndexOf("click " + TestPlayer.GuestButton, StringComparison.Ordinal))
            + "click uiRoot/UI_LoginServer/m_uipos/m_Button_ChangeServer\nwait 60\n"
            + "click uiRoot/UI_LoginServer/m_uipos/m_GameObject_ServerList/DragBox1/m_Panel1/m_Button_Server(Clone)#2\nwait 5\nscreen\n");
        Assert.Contains("m_Button_Server(Clone)#2/Label_ServerNameC \"Zone Two\"", screen);
        Assert.Contains("m_Label_ServerName \"Zone Two\"", screen);

        int from = m_start.LogCount;
        TestPlayer.Continue("click " + TestPlayer.GuestButton + "\n");
        TestPlayer.WaitFor("uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm");
        screen = TestPlayer.Continue("click uiRoot/UI_CreatePlayer/m_Button_Male\n"
            + "type uiRoot/UI_CreatePlayer/m_uipos/m_Input_PlayerName \nclick uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\nwait 5\nscreen\n");
        Assert.Contains("m_Label_MessageTip \"The name must be 4 to 14 letters.\"", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("Serverid"));
        string log = m_start.LogSince(from);
        Assert.Contains("has no player yet", log);
        Assert.Contains("new account 2:", log);
        Assert.DoesNotContain("1004", log);

        // Back to the login screen, zone one and the city.
        TestPlayer.Continue("click uiRoot/UI_CreatePlayer/m_Button_Close\nwait 200\nclick uiRoot/UI_LoginServer/m_uipos/m_Button_ChangeServer\nwait 60\n"
            + "click uiRoot/UI_LoginServer/m_uipos/m_GameObject_ServerList/DragBox1/m_Panel1/m_Button_Server(Clone)\nwait 5\n"
            + "click " + TestPlayer.GuestButton + "\n");
        screen = TestPlayer.WaitFor(City);
        Assert.Contains(City, screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Serverid"));
    }

    [Fact]
    public void ThePlayerScreenShowsTheLevelsExpRenamesByTheCreatePlayersRuleAndTakesTwoHeads()
    {
        const string Screen = "uiRoot/UI_PlayerHeadMail/";
        const string Name = Screen + "m_UI_ChangeNameMain/";
        const string Heads = Screen + "m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList1/m_UI_HeadPos1/UI_HeroHead2";
        Account tester = TestPlayer.AccountNamed(m_start.Server, "Tester");
        int from = m_start.LogCount;
        string shown = TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Button_AvatarMain\nwait 10\nscreen\n"
            + "click " + Screen + "m_uipos/UI_PlayerInfo/Sprite_PlayerNamebg/m_Button_btChangeName\nwait 5\n"
            + "type " + Name + "m_Input_InChangeName abc\nclick " + Name + "m_Button_CheckOk\nwait 5\nscreen\n");
        // Level 1 starts at 0 of the 200 that level 2 needs (Exp type 1: the total at each level).
        Assert.Contains("m_Label_PlayerExps \"0/200\"", shown);
        // Three bytes: the client refuses it itself.
        Assert.Contains("m_Label_MessageTip \"The name must be 4 to 14 letters.\"", shown);
        Assert.DoesNotContain("1156", m_start.LogSince(from));

        // The player's own name is taken in the zone: the stand-in refuses it (5070 Exist).
        shown = TestPlayer.Continue("type " + Name + "m_Input_InChangeName Tester\nclick " + Name + "m_Button_CheckOk\nwait 10\nscreen\n");
        Assert.Contains("m_Label_MessageTip \"That name is taken.\"", shown);
        Assert.Contains("rename of Tester refused: Tester is taken in zone 1", m_start.LogSince(from));
        shown = TestPlayer.Continue("type " + Name + "m_Input_InChangeName Hunter\nclick " + Name + "m_Button_CheckOk\nwait 10\nscreen\n");
        Assert.Contains("uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Label_AvatarName \"Hunter\"", shown);
        Assert.Contains(Screen + "m_uipos/UI_PlayerInfo/Sprite_PlayerNamebg/m_Label_PlayerName \"Hunter\"", shown);
        Assert.Equal("Hunter", tester.Name);

        // Two of the heads the code lists (PlayerHead: the plain one, Aric's, Lyra's), each kept by the record.
        shown = TestPlayer.Continue("click " + Screen + "m_uipos/UI_PlayerLeft/m_Button_ChangeHead\nwait 5\nscreen\nclick " + Heads + "#2\nwait 10\n"
            + "click " + Screen + "m_uipos/UI_PlayerLeft/m_Button_ChangeHead\nwait 5\nclick " + Heads + "#3\nwait 10\nscreen\n");
        Assert.Contains(Heads + "#2/m_Hero_HeadIcon sprite=head_hero1", shown);
        Assert.Contains(Screen + "m_uipos/UI_PlayerLeft/m_Sprite_HeadIcon sprite=head_hero2", shown);
        Assert.Contains("Hunter takes head 1 (head_hero1)", m_start.LogSince(from));
        Assert.Equal(2, tester.HeadId);

        // Back as the other tests find it: Tester, the plain head; the city shows them.
        shown = TestPlayer.Continue("click " + Screen + "m_uipos/UI_PlayerInfo/Sprite_PlayerNamebg/m_Button_btChangeName\nwait 5\n"
            + "type " + Name + "m_Input_InChangeName Tester\nclick " + Name + "m_Button_CheckOk\nwait 10\n"
            + "click " + Screen + "m_uipos/UI_PlayerLeft/m_Button_ChangeHead\nwait 5\nclick " + Heads + "\nwait 10\n"
            + "click " + Screen + "m_uipos/m_Button_closebg\nwait 10\nscreen\n");
        Assert.Contains("uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Head_Avatar sprite=head_default", shown);
        Assert.Contains(City, shown);
        Assert.Equal(0, tester.HeadId);
    }

    [Fact]
    public void ALostConnectionGoesOnWithTheSignOf9008AndTheHeartbeatIsAnswered()
    {
        int from = m_start.LogCount;
        // The player's own link is the newest. The link of an earlier login in this class stays open too (GetSocket makes a
        // new UnitySocket without closing the old one); cutting that as well raced the reconnect and sometimes killed it.
        List<Session> open = m_start.Server.Sessions;
        open[open.Count - 1].Close();
        // The reconnect screen retries at once, and again after ten seconds of the game's clock: frames of their real
        // length (33 ms) give the reply those seconds, as on a device, however busy the machine.
        int pace = Player.FrameMilliseconds;
        Player.FrameMilliseconds = 33;
        string screen = TestPlayer.Continue("wait 30\nscreen\n");
        for (int n = 0; n < 300 && !m_start.LogSince(from).Contains("-> 5092"); n += 10)
        {
            TestPlayer.Continue("wait 10\n");
        }
        Player.FrameMilliseconds = pace;
        // Then the keep-alive, each minute of the game's clock (one sent while the link was down is lost: two minutes).
        for (int n = 0; n < 3600 && !m_start.LogSince(from).Contains("-> 5005"); n += 100)
        {
            TestPlayer.Continue("wait 100\n");
        }
        string log = m_start.LogSince(from);
        Assert.Contains("<- 1009 ID_C2S_REQUESTVERIFYSIGN", log);
        Assert.Contains("reconnect: ", log);
        Assert.Contains("-> 5092 ID_S2C_RES_VERIFYSIGN", log);
        Assert.Contains(City, screen);
        Assert.Contains("<- 1005 ID_C2S_REQUESTHELLO", log);
        Assert.Contains("-> 5005 ID_S2C_RESPONSEHELLO", log);
    }
}

// A login whose token the stand-in does not know: with no sign-in address (ParameterConfig GuestLoginServerAdd
// empty) the client sends 1008 without a token; the stand-in answers 5001 (not in the game) and 9002 with its
// refusal, which the client shows (ShowMessage 11002) and whose OK returns to the login screen.
[Collection("Player")]
public class LoginRefusalTests
{
    [Fact]
    public void ALoginWithoutAValidTokenIsRefusedWithAMessage()
    {
        List<string> log = new List<string>();
        using (GameServer server = TestPlayer.StartServer(log))
        {
            TestPlayer.Ship(server.HttpPort);
            string tables = Path.Combine(TestPlayer.Root, "tables");
            string parameters = Path.Combine(tables, "ParameterConfig.txt");
            string text = File.ReadAllText(parameters);
            int at = text.IndexOf("GuestLoginServerAdd\t", StringComparison.Ordinal);
            File.WriteAllText(parameters, text.Substring(0, at) + "GuestLoginServerAdd\t" + text.Substring(text.IndexOf('\r', at)));
            Assert.Empty(BuildTables.Build(tables, Path.Combine(Application.streamingAssetsPath, "Document/android")));

            string screen = TestPlayer.Play("wait 400\nclick " + TestPlayer.GuestButton + "\nwait 100\nscreen\n"
                + "click uiRoot/UI_SystemTip/m_uipos/m_Button_confirm\nwait 100\nscreen\n");

            Assert.Contains("m_Label_Tip \"Sign-in failed: the token is not valid. Please sign in again.\"", screen);
            Assert.Contains(log, line => line.StartsWith("<- 1008 ID_C2S_REQUESTVERIFYTOKEN", StringComparison.Ordinal));
            Assert.Contains(log, line => line.StartsWith("login refused: ", StringComparison.Ordinal));
            Assert.Empty(server.Accounts);
            string after = screen.Substring(screen.LastIndexOf("== screen", StringComparison.Ordinal));
            Assert.Contains(TestPlayer.GuestButton + " [click]", after);
            Assert.DoesNotContain("UI_SystemTip/m_uipos", after);

            // Tried again, the sign-in drops that link (UnitySocket.Disconnect), goes out on a new one and is refused again.
            string again = TestPlayer.Continue("click " + TestPlayer.GuestButton + "\nwait 100\nscreen\n");
            Assert.Contains("m_Label_Tip \"Sign-in failed: the token is not valid. Please sign in again.\"", again);
            lock (log)
            {
                Assert.Equal(2, log.FindAll(line => line.StartsWith("-> 9002", StringComparison.Ordinal)).Count);
            }
        }
    }
}

/// <summary>A new account's player "Victor" in the city, level 1, for a battle from the city.</summary>
public sealed class CityBattleFixture : ServerFixture
{
    public readonly string City;

    public CityBattleFixture()
    {
        City = TestPlayer.Play(TestPlayer.NewPlayerCommands("Victor"));
    }
}

// A battle from the city as a new player fights it: the stage screen takes the resource bar into its view, the won
// battle takes the player from level 1 to 6 and shows the level-up screen (no guide runs: CTutorial.CheckIsDoneCondition),
// and back in the city the bar is the city's again.
[Collection("Player")]
public class CityBattleTests : IClassFixture<CityBattleFixture>
{
    readonly CityBattleFixture m_start;

    public CityBattleTests(CityBattleFixture start)
    {
        m_start = start;
    }

    [Fact]
    public void ALevelGainedInABattleShowsTheLevelUpScreenAndTheBarIsBackInTheCity()
    {
        TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 300\n"
            + "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_normal/1\nwait 100\n"
            + "click uiRoot/UI_EctypePass/m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Enter\nwait 100\n"
            + "click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\nwait 100\n"
            + "click uiRoot/UI_BattleMain/m_Anchor_BottomRight/m_GameObject_ButtonGroup/m_Button_Auto\n");
        string won = TestPlayer.WaitFor("uiRoot/UI_Levelup/m_uipos/m_Button_Close", 3000);
        Assert.Contains("uiRoot/UI_Levelup/m_uipos/GameObject_Levelup/m_GameObject_Title/m_Label_LevelNum \"6\"", won);
        // Exp type 1's row of the new level: the next feature to open.
        Assert.Contains("uiRoot/UI_Levelup/m_uipos/m_GameObject_FunctionInt1/m_Label_FunctionTitle1 \"Arena\"", won);
        Assert.Contains("uiRoot/UI_EctypeResultWin/m_ButtoneNext [click]", won);
        Assert.Equal(6, TestPlayer.AccountNamed(m_start.Server, "Victor").Level);

        string city = TestPlayer.Continue("click uiRoot/UI_Levelup/m_uipos/m_Button_Close\nwait 5\nclick uiRoot/UI_EctypeResultWin/m_ButtoneNext\nwait 400\nscreen\n"
            + "click uiRoot/MapFrame/m_BackHome\nwait 300\nscreen\n");
        Assert.Contains("| uiRoot/UI_EctypePass/UI_ResourceBar/m_uipos/m_Moneynumpos/m_Money/m_Label_Money", city);
        string last = city.Substring(city.LastIndexOf("== screen", StringComparison.Ordinal));
        Assert.Contains("uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Label_AvatarLevel \"6\"", last);
        Assert.Contains("| uiRoot/UI_ResourceBar/m_uipos/m_Moneynumpos/m_Spirt/m_Label_Spirt", last);
    }
}

/// <summary>A new account's player "Lordling" at level 22 (the lord rank's level, FunctionOpenLvl) in the city.</summary>
public sealed class LordFixture : ServerFixture
{
    public LordFixture()
    {
        Server.NewPlayerLevel = 22;
        TestPlayer.Play(TestPlayer.NewPlayerCommands("Lordling"));
    }
}

// The lord rank from the player's screen: injecting without Charm Stones opens where they come from (the equipment
// shop), bought there they are injected, paid as Lords says; the rank reached opens its head and frame.
[Collection("Player")]
public class LordRankTests : IClassFixture<LordFixture>
{
    readonly LordFixture m_start;

    public LordRankTests(LordFixture start)
    {
        m_start = start;
    }

    [Fact]
    public void ALordLevelIsInjectedWithCharmStonesBoughtWhereTheRefusalLeads()
    {
        const string Lord = "uiRoot/UI_RoleFrame/UI_LordRank/m_uipos/m_uipos_LordRankPromote/";
        const string Shop = "uiRoot/UI_ShopNew/m_uipos/";
        Account lordling = TestPlayer.AccountNamed(m_start.Server, "Lordling");
        Items.Random = new System.Random(2);
        string shown = TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Button_AvatarMain\nwait 10\n"
            + "click uiRoot/UI_PlayerHeadMail/m_uipos/UI_PlayerInfo/Sprite_PlayerLoderbg/m_Button_ChangeLoder\nwait 60\nscreen\n"
            + "click " + Lord + "InjBloodPos/m_Button_InjBlood\nwait 10\nscreen\n");
        Assert.Contains(Lord + "CurRankPos/m_Label_CurRank \"Squire\"", shown);
        Assert.Contains(Lord + "InjBloodPos/Label_ComsumeBloodTiltle/m_Label_ComsumeBloodNum \"1\"", shown);
        // No Charm Stone: the client sends nothing and shows where they come from.
        Assert.Contains("uiRoot/UI_ItemFromInfo/m_uipos/m_Label_ItemName \"Charm Stone\"", shown);
        Assert.DoesNotContain("1160", m_start.LogSince(0));

        shown = TestPlayer.Continue("click uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/GameObject_ItemFromPanel/m_panel_ItemFrom/UI_ItemFromList/m_uipos/m_Button_GoingBT\nwait 30\n"
            + "click " + Shop + "m_GameObject_ItemList/m_ItemList/UI_ShopItemCommonNew#3/m_uipos/m_Button_choose\nwait 20\n"
            + "click uiRoot/UI_ItemBuyInfo/m_uipos/m_GameObject_ChangeNum/m_Button_add\nclick uiRoot/UI_ItemBuyInfo/m_uipos/m_Button_confirm\nwait 30\n"
            + "click " + Shop + "m_TopTitle/m_CloseButton\nwait 30\nscreen\n");
        Assert.Contains(Lord + "InjBloodPos/Label_LeftBloodTiltle/m_Label_LeftBloodNum \"2\"", shown);
        Assert.Equal(2, lordling.ItemCount(Login.LordItem));

        shown = TestPlayer.Continue("click " + Lord + "InjBloodPos/m_Button_InjBlood\nwait 10\nclick " + Lord + "InjBloodPos/m_Button_InjBlood\nwait 10\nscreen\n");
        Assert.Equal(0, lordling.ItemCount(Login.LordItem));
        List<string> injected = m_start.Log.FindAll(line => line.StartsWith("lord rank of Lordling: 1 of item 40 give ", StringComparison.Ordinal));
        Assert.Equal(2, injected.Count);
        // Two exp at least reach rank 2 (Lords m_LordExp 2); the screen shows what the rank adds.
        Assert.True(lordling.CommandLevel >= 2 && lordling.CommandExp >= 2, string.Join("\n", injected));
        Assert.Contains(Lord + "AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr1Title \"HP\"", shown);

        // The rank opens the lord's head and the bronze frame on the player's screen.
        shown = TestPlayer.Continue("click uiRoot/UI_RoleFrame/m_uipos/m_TopBG/m_CloseButton\nwait 30\n"
            + "click uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Button_AvatarMain\nwait 10\n"
            + "click uiRoot/UI_PlayerHeadMail/m_uipos/UI_PlayerLeft/m_Button_ChangeHead\nwait 5\nscreen\n");
        Assert.Contains("m_UI_PlayerHeadList3/m_UI_HeadPos3/UI_HeroHead2/m_Hero_HeadIcon sprite=head_lord", shown);
    }
}

// The player screen's rules at the stand-in, through its TCP side as the client talks to it (Peer): a new name by the
// create-player's rule, a head or frame by PlayerHead's conditions, the lord rank paid in item 40 as Lords says, and a
// binding that needs the sign-in's token and is kept by it.
[Collection("Player")]
public class PlayerScreenRuleTests : IDisposable
{
    readonly GameServer m_server = TestPlayer.StartServer();

    public void Dispose()
    {
        m_server.Dispose();
    }

    static ushort Rename(Peer peer, string name)
    {
        byte[] raw = new byte[ClientComm.m_MAXNAMELENGTH];
        System.Text.Encoding.UTF8.GetBytes(name).CopyTo(raw, 0);
        Packet body = new Packet();
        body.PutBytes(raw);
        peer.Send(MessageKind.ID_C2S_RegisterName, body);
        S2CMsgRegisterName reply = new S2CMsgRegisterName();
        reply.UnSerialize(peer.Read(MessageKind.ID_S2C_RegisterName));
        Assert.Equal(raw, reply.m_Username);
        return reply.m_usResultID;
    }

    [Fact]
    public void ANewNameFollowsTheCreatePlayersRuleAndIsKept()
    {
        using (Peer ann = Peer.Login(m_server, "Annabel"))
        using (Peer bob = Peer.Login(m_server, "Bobby"))
        {
            Assert.Equal((ushort)Enum_Register_Name.NotEnoughLen, Rename(ann, "abc"));
            Assert.Equal((ushort)Enum_Register_Name.InvalidName, Rename(ann, "Badmin"));
            Assert.Equal((ushort)Enum_Register_Name.Exist, Rename(ann, "Bobby"));
            Assert.Equal("Annabel", ann.Account.Name);
            Assert.Equal((ushort)Enum_Register_Name.Success, Rename(ann, "Annie"));
            Assert.Equal("Annie", ann.Account.Name);
            Assert.Equal(1, ann.Account.FreeTalkCount);
        }
    }

    [Fact]
    public void AHeadOrFrameIsTakenOnlyWhenItsPlayerHeadConditionHolds()
    {
        using (Peer ann = Peer.Login(m_server, "Annabel"))
        {
            ann.Send(MessageKind.ID_C2S_CHANGE_HEAD_REQ, Login.Bytes(1, 1));
            Assert.Equal(new byte[] { 1, 1 }, ann.Read(MessageKind.ID_S2C_CHANGE_HEAD_RET).GetData());
            Assert.Equal(1, ann.Account.HeadId);
            // Lancer's head needs Lancer at quality 3; the bronze frame lord rank 2; head 99 has no row.
            foreach (byte[] locked in new[] { new byte[] { 1, 3 }, new byte[] { 2, 1 }, new byte[] { 1, 99 } })
            {
                ann.Send(MessageKind.ID_C2S_CHANGE_HEAD_REQ, Login.Bytes(locked));
                Assert.Equal(Session.TipHeadLocked, ann.Read(MessageKind.ID_S2C_SHOWMSG).GetByte());
            }
            lock (m_server.Lock) { ann.Account.CommandLevel = 2; }
            ann.Send(MessageKind.ID_C2S_CHANGE_HEAD_REQ, Login.Bytes(2, 1));
            ann.Read(MessageKind.ID_S2C_CHANGE_HEAD_RET);
            Assert.Equal(1, ann.Account.FrameId);
            Assert.Equal(1, ann.Account.HeadId);
        }
    }

    [Fact]
    public void TheLordRankIsPaidInItem40AsLordsSaysAndCountsItsLevelAsTheClientDoes()
    {
        using (Peer ann = Peer.Login(m_server, "Annabel"))
        {
            ann.Send(MessageKind.ID_C2S_ADD_LORD_EXP_REQ, Login.Bytes(1));
            Assert.Equal(Heroes.TipNoItem, ann.Read(MessageKind.ID_S2C_SHOWMSG).GetByte());
            lock (m_server.Lock) { ann.Account.AddItem(Login.LordItem, 3); }
            CData_Lords lords = ServerTables.Get<CData_Lords>();
            int exp = 0;
            for (int seed = 0; seed < 3; seed++)
            {
                Items.Random = new System.Random(seed);
                ann.Send(MessageKind.ID_C2S_ADD_LORD_EXP_REQ, Login.Bytes(1));
                ChangeBagWrap bag = new ChangeBagWrap();
                bag.UnSerialize(ann.Read(MessageKind.ID_S2C_CHANGE_BAG));
                Assert.Equal(-1, Assert.Single(bag.m_bagMsgs).iItemNum);
                S2CMsgAddLordExp_Ret added = new S2CMsgAddLordExp_Ret();
                added.UnSerialize(ann.Read(MessageKind.ID_S2C_ADD_LORD_EXP_RET));
                // One item's exp times the crit drawn (x1, x2, x3, x10).
                Assert.Contains((int)added.m_ucDoubleCount, new[] { 1, 2, 3, 10 });
                Assert.Equal((uint)added.m_ucDoubleCount, added.m_uiAddExp);
                exp += (int)added.m_uiAddExp;
            }
            Assert.Equal(exp, ann.Account.CommandExp);
            Assert.Equal(0, ann.Account.ItemCount(Login.LordItem));
            // LordRank.CulcCurLordLv: the ranks whose m_LordExp the exp reaches.
            int level = 0;
            while (!lords.GetValue_ByLordLv(level + 1).GetError() && exp >= lords.GetValue_ByLordLv(level + 1).m_LordExp) { level++; }
            Assert.Equal(level, ann.Account.CommandLevel);

            lock (m_server.Lock) { ann.Account.CommandLevel = 12; ann.Account.AddItem(Login.LordItem, 5); }
            ann.Send(MessageKind.ID_C2S_ADD_LORD_EXP_REQ, Login.Bytes(2));
            Assert.Equal(Session.TipLordTop, ann.Read(MessageKind.ID_S2C_SHOWMSG).GetByte());
            Assert.Equal(5, ann.Account.ItemCount(Login.LordItem));
        }
    }

    static ushort Bind(Peer peer, string identity, string token)
    {
        Packet body = new Packet();
        new CCSMsgRequestBindAccount { m_strNewUserIdentity = identity, m_strToken = token }.Serialize(body);
        peer.Send(MessageKind.ID_C2S_REQ_BIND_ACCOUNT, body);
        return peer.Read(MessageKind.ID_S2C_RES_BIND_ACCOUNT).GetUShort();
    }

    [Fact]
    public void ABindingNeedsTheSignInsTokenAndThenSignsTheIdentityInAsTheSamePlayer()
    {
        using (Peer ann = Peer.Login(m_server, "Annabel"))
        using (Peer bob = Peer.Login(m_server, "Bobby"))
        {
            Assert.Equal(11002, Bind(ann, "fb-1", "not-a-token"));
            string json;
            using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
            {
                json = http.GetStringAsync("http://127.0.0.1:" + m_server.HttpPort + "/login?token=fb-1.platform-nonce&channel=1").Result;
            }
            string token = (string)LitJson.JsonMapper.ToObject(json)["msg"];
            Assert.Equal(0, Bind(ann, "fb-1", token));
            Assert.Equal(1006, Bind(bob, "fb-1", token));
            // Bound, the identity is a second way in, not a second account: the lists of players hold Annabel once.
            lock (m_server.Lock) { Assert.Single(m_server.Accounts.Values, x => x.Name == "Annabel"); }

            // The platform account's login (GameBaseAll.SDKLogin) reaches Annabel's player.
            using (Peer again = new Peer(m_server))
            {
                Packet verify = new Packet();
                new CCSMsgRequestVerifyToken { m_uiClientVersion = 1000 * 10000 + 1, m_strPlatformAccName = "fb-1", m_strToken = token, m_uiOS = 2 }.Serialize(verify);
                again.Send(MessageKind.ID_C2S_REQUESTVERIFYTOKEN, verify);
                Packet login = again.Read(MessageKind.ID_S2C_RESPONSELOGIN);
                Assert.Equal(0, login.GetShort());
                login.GetUInt();
                login.GetInt();
                Assert.Equal("Annabel", Session.ReadString(login));
            }
        }
    }
}
