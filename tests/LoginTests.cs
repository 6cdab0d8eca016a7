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
    public void ALostConnectionGoesOnWithTheSignOf9008AndTheHeartbeatIsAnswered()
    {
        int from = m_start.LogCount;
        foreach (Session session in m_start.Server.Sessions)
        {
            session.Close();
        }
        // The reconnect screen retries at once; then the keep-alive, each minute of the game's real time.
        string screen = TestPlayer.Continue("wait 30\nscreen\nwait 1800\n");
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
        }
    }
}
