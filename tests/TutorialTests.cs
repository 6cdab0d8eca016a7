using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One start for TutorialTests: a new account's opening from the guest button (9002 NoPlayer plays ectype 3's story),
/// the player "Opener" made at its pause, the rest of the opening, the tutorial's first guide on the win screen and
/// the city; screens every ten frames along the way.
/// </summary>
public sealed class TutorialFixture : ServerFixture
{
    /// <summary>From the guest button to the create-player screen at the story's pause (the last screen).</summary>
    public readonly string[] Opening;
    /// <summary>From the confirm to the win screen with the guide's talk (the last screen).</summary>
    public readonly string[] AfterCreation;
    /// <summary>The guide's second step, then the city.</summary>
    public readonly string[] Guide;
    /// <summary>The server's log before the confirm, and how many lines it had.</summary>
    public readonly string OpeningLog;
    public readonly int LogBeforeCreation;

    public TutorialFixture()
    {
        Opening = TutorialTests.Screens(TestPlayer.Play("wait 400\nclick " + TestPlayer.GuestButton + "\n" + TutorialTests.Frames(40)));
        LogBeforeCreation = LogCount;
        OpeningLog = LogSince(0);
        AfterCreation = TutorialTests.Screens(TestPlayer.Continue("type uiRoot/UI_CreatePlayer/m_uipos/m_Input_PlayerName Opener\n"
            + "click uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\n" + TutorialTests.Frames(45)));
        Guide = TutorialTests.Screens(TestPlayer.Continue("click " + TestPlayer.TutorialTalk + "\nwait 5\nscreen\n"
            + "click " + TestPlayer.TutorialFocus + "m_Button_GoBackCityMain\nwait 125\nscreen\n" + TestPlayer.ClosePopOutsCommands + "screen\n"));
    }

    public Account Opener
    {
        get { return TestPlayer.AccountNamed(Server, "Opener"); }
    }
}

// The tutorial and the stories from the start: the opening of a new account to the create-player screen at its pause,
// the story's talks (the opening's, a campaign stage's in its battle), the tutorial guide's steps and the rookie step
// the record keeps. Each test starts and ends with Opener in the city.
[Collection("Player")]
public class TutorialTests : IClassFixture<TutorialFixture>
{
    const string City = "uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Label_AvatarName \"Opener\"";
    const string Talk = "uiRoot/UI_TalkAnimation/m_Label_talk ";
    readonly TutorialFixture m_start;

    public TutorialTests(TutorialFixture start)
    {
        m_start = start;
    }

    /// <summary>n times ten frames, each followed by a screen.</summary>
    public static string Frames(int n)
    {
        string commands = string.Empty;
        for (int i = 0; i < n; i++) { commands += "wait 10\nscreen\n"; }
        return commands;
    }

    /// <summary>The screens the commands printed, in order.</summary>
    public static string[] Screens(string output)
    {
        string[] parts = output.Split(new[] { "== screen" }, StringSplitOptions.None);
        return parts.Length < 2 ? new string[0] : parts[1..];
    }

    /// <summary>The index of the first screen from from on that shows text, or -1.</summary>
    static int First(string[] screens, string text, int from = 0)
    {
        for (int i = from; i < screens.Length; i++)
        {
            if (screens[i].Contains(text, StringComparison.Ordinal)) { return i; }
        }
        return -1;
    }

    [Fact]
    public void ANewAccountPlaysTheOpeningToTheCreatePlayerScreenAtItsPause()
    {
        string[] s = m_start.Opening;
        int intro = First(s, "| uiRoot/UI_Gamestart/m_gamestart1");
        int story = First(s, Talk + "\"The cult has broken through the gate! Who will stand against them?\"");
        int pause = First(s, "uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm [click]");

        // The intro, then the story's talk in its battle, then the create-player screen where the story stopped.
        Assert.True(intro >= 0 && story > intro && pause > story, string.Join("", s));
        Assert.DoesNotContain("UI_CreatePlayer", s[story]);
        Assert.Contains("uiRoot/UI_CreatePlayer/m_Button_Female [click]", s[s.Length - 1]);
        Assert.DoesNotContain("UI_TalkAnimation", s[s.Length - 1]);
        Assert.Contains("-> 9002 ID_S2C_NOTIFYSHOWMSG", m_start.OpeningLog);
        Assert.Contains("has no player yet", m_start.OpeningLog);
        Assert.DoesNotContain("1004", m_start.OpeningLog);
    }

    [Fact]
    public void TheOpeningGoesOnForTheHeroChosenAndACampaignStageShowsItsStoryTalkInBattle()
    {
        // After the confirm: the player made with the male hero, whose part of the story (gamestar_man) speaks.
        Assert.True(First(m_start.AfterCreation, Talk + "\"Stay behind me. My sword holds the gate.\"") >= 0, string.Join("", m_start.AfterCreation));
        Assert.Contains("player created: Opener with hero 1", m_start.LogSince(m_start.LogBeforeCreation));
        Assert.Equal(1, m_start.Opener.MainHeroId);

        // The campaign's first stage: its wave's story (EctypeMonster m_ScriptPath) talks in the battle, which goes on.
        string[] battle = Screens(TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 150\n"
            + "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_normal/1\nwait 30\n"
            + "click uiRoot/UI_EctypePass/m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Enter\nwait 30\n"
            + "click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\n" + Frames(20) + "wait 1200\nscreen\n"
            + "click uiRoot/UI_EctypeResultWin/m_Button_GoBackCityMain\nwait 125\nscreen\n"));
        int n = battle.Length;

        Assert.True(First(battle, Talk + "\"Wolves! The whole pack is coming out of the den.\"") >= 0, string.Join("", battle));
        Assert.DoesNotContain("UI_TalkAnimation", battle[n - 2]);
        Assert.Contains("uiRoot/UI_EctypeResultWin/m_Button_GoBackCityMain [click]", battle[n - 2]);
        Assert.Contains(City, battle[n - 1]);
    }

    [Fact]
    public void TheFirstGuideTalksThenPointsAtItsButtonAndTheRecordKeepsItsStep()
    {
        string talk = m_start.AfterCreation[m_start.AfterCreation.Length - 1];
        string log = m_start.LogSince(m_start.LogBeforeCreation);

        // On the win screen, after the guide's first step has waited for its show: a talk from the Talk table, which a
        // click moves on.
        Assert.Contains("| uiRoot/UI_EctypeResultWin", talk);
        Assert.Contains("uiRoot/UI_Tutorial/m_uipos/m_NPCTalk/m_Label_TalkInfo \"Well fought! The gate is ours again.\"", talk);
        // The next step points at the win screen's back-to-the-city button (its copy over the dimmed screen) with its text.
        Assert.Contains("uiRoot/UI_Tutorial/m_uipos/m_NPCTalk/m_Label_TalkInfo \"Back to the city\"", m_start.Guide[0]);
        Assert.Contains("uiRoot/UI_Tutorial/m_uipos/m_Button_GoBackCityMain [click]", m_start.Guide[0]);
        // Its click ends the guide (1186 with its id) and does what the button does.
        Assert.DoesNotContain("UI_Tutorial/m_uipos/m_NPCTalk", m_start.Guide[1]);
        Assert.Contains(City, m_start.Guide[1]);
        Assert.Contains("<- 1186 ID_C2S_REQ_SAVE_ROOKIE_STEP", log);
        Assert.Contains("rookie step 3 kept", log);
        Assert.Equal(3, m_start.Opener.RookieStep);
    }

    /// <summary>The running game's assembly: the one GameEntry loaded from the bundle, whose GameAllEx runs on "GameAll".</summary>
    static Assembly RunningGame()
    {
        foreach (MonoBehaviour behaviour in GameObject.Find("GameAll").GetComponents<MonoBehaviour>())
        {
            if (behaviour.GetType().Name == "GameAllEx") { return behaviour.GetType().Assembly; }
        }
        return null;
    }

    /// <summary>A static call (or field) of the running game.</summary>
    static object Game(string type, string member, params object[] args)
    {
        Type t = RunningGame().GetType(type);
        MethodInfo method = t.GetMethod(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        if (method != null) { return method.Invoke(null, args); }
        return t.GetField(member, BindingFlags.Public | BindingFlags.Static).GetValue(null);
    }

    [Fact]
    public void AGuideDoneComesBackWithTheLoginIsNotShownAgainAndALowerStepIsNotTaken()
    {
        string city = TestPlayer.Continue(TestPlayer.LogOutAndInCommands);
        Assert.Contains(City, city.Substring(city.LastIndexOf("== screen", StringComparison.Ordinal)));
        Assert.Equal((byte)3, Game("UnitySystemConf.SystemData", "m_ucRookieStep"));

        // The guide that the record has done does not start again (as the win screen would start it).
        Game("CTutorial", "Begin", 3, null);
        Assert.DoesNotContain("UI_Tutorial/m_uipos/m_NPCTalk", TestPlayer.Continue("wait 5\nscreen\n"));

        // A step below the record's is not taken.
        int from = m_start.LogCount;
        object step = Activator.CreateInstance(RunningGame().GetType("C2SReqSaveRookieStep"));
        step.GetType().GetField("m_ucRookieStep").SetValue(step, (byte)2);
        Game("AppInvoker", "CallServer", 1186L, new object[] { step });
        TestPlayer.Continue("wait 5\n");
        Assert.Contains("rookie step 2 not taken", m_start.LogSince(from));
        Assert.Equal(3, m_start.Opener.RookieStep);
    }
}

// The opening's other branch: the female hero chosen at the pause (gamestar_woman), on a new account of its own server.
[Collection("Player")]
public class TutorialFemaleTests
{
    [Fact]
    public void TheOpeningGoesOnForTheFemaleHero()
    {
        List<string> log = new List<string>();
        using (GameServer server = TestPlayer.StartServer(log))
        {
            TestPlayer.Ship(server.HttpPort);
            string[] screens = TutorialTests.Screens(TestPlayer.Play(TestPlayer.OpeningCommands + "click uiRoot/UI_CreatePlayer/m_Button_Female\n"
                + "type uiRoot/UI_CreatePlayer/m_uipos/m_Input_PlayerName Archer\nclick uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\n" + TutorialTests.Frames(15)));

            Assert.Contains(screens, s => s.Contains("uiRoot/UI_TalkAnimation/m_Label_talk \"Stay behind me. My arrows hold the gate.\"", StringComparison.Ordinal));
            Assert.Equal(2, TestPlayer.AccountNamed(server, "Archer").MainHeroId);
        }
    }
}
