using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The stand-in's rules for mail, friends and chat, through its TCP side as a client talks to it: each
// account here is a plain connection whose replies are read with the game's own message classes. In the
// player's collection all the same: its blocking reads would hold threads that a running game's socket needs.
[Collection("Player")]
public class SocialRuleTests : IDisposable
{
    readonly List<string> m_log = new List<string>();
    readonly GameServer m_server;

    public SocialRuleTests()
    {
        m_server = TestPlayer.StartServer(m_log);
    }

    public void Dispose()
    {
        m_server.Dispose();
    }

    [Fact]
    public void AMailsAttachmentGoesToTheRecordOnceAndTheWelcomeMailComesFromItsPresentRow()
    {
        using (Peer ann = Peer.Connect(m_server, "Ann"))
        {
            MailRecord welcome = Social.Welcome(m_server, ann.Account);
            ann.Read(MessageKind.ID_S2C_NEW_MAIL);

            ann.Send(MessageKind.ID_C2S_GET_MAIL, new Packet());
            SCMsgResponseGetMail list = new SCMsgResponseGetMail();
            list.UnSerialize(ann.Read(MessageKind.ID_S2C_GET_MAIL));
            CMail mail = Assert.Single(list.m_stAllMailData.m_arrMails);
            Assert.Equal(welcome.Id, mail.m_uiMailID);
            Assert.Equal("Welcome", mail.m_szTitle);
            Assert.StartsWith("Welcome, commander!", mail.m_szContent);
            Assert.Equal(100, mail.m_iDiamondMoney);
            Assert.Equal(new uint[] { 7001, 0, 0 }, mail.m_uiItemID);
            Assert.Equal(30u, mail.m_uiLiveTime / 86400u);

            Packet take = new Packet();
            take.PutUInt(mail.m_uiMailID);
            ann.Send(MessageKind.ID_C2S_DEL_MAIL, take);
            Receive_ChangeMoney money = new Receive_ChangeMoney();
            money.UnSerialize(ann.Read(MessageKind.ID_S2C_CHANGE_MONEY));
            Assert.Equal(50, money.m_ucMoneyID);
            Assert.Equal(0u, money.m_uiBaseMoneyNum);
            Assert.Equal(100, money.m_iChangeNum);
            ChangeBagWrap bag = new ChangeBagWrap();
            bag.UnSerialize(ann.Read(MessageKind.ID_S2C_CHANGE_BAG));
            Assert.Equal(7001, Assert.Single(bag.m_bagMsgs).usItemID);
            SCMsgResponseDelMail taken = new SCMsgResponseDelMail();
            taken.UnSerialize(ann.Read(MessageKind.ID_S2C_DEL_MAIL));
            Assert.Equal(0, taken.m_usResultID);
            Assert.Equal(mail.m_uiMailID, taken.m_uiMailID);
            Assert.Equal(100, ann.Account.Diamond);
            Assert.Equal(1, ann.Account.ItemCount(7001));
            Assert.Empty(ann.Account.Mails);

            // Taken once: a second time it is no longer there.
            ann.Send(MessageKind.ID_C2S_DEL_MAIL, take);
            taken.UnSerialize(ann.Read(MessageKind.ID_S2C_DEL_MAIL));
            Assert.NotEqual(0, taken.m_usResultID);
            Assert.Equal(100, ann.Account.Diamond);
        }
    }

    [Fact]
    public void AFriendRequestReachesTheOtherAccountWhoseAcceptMakesBothFriendsOnce()
    {
        using (Peer ann = Peer.Connect(m_server, "Ann"))
        using (Peer bob = Peer.Connect(m_server, "Bob"))
        {
            // The search finds Bob by a part of his name, case aside, and never the one who searches.
            Packet search = new Packet();
            search.PutString("bo");
            ann.Send(MessageKind.ID_C2S_REQ_SEARCH_FRIEND_INFO, search);
            CCSMsgResSearchFriendInfo found = new CCSMsgResSearchFriendInfo();
            found.UnSerialize(ann.Read(MessageKind.ID_S2C_RES_SEARCH_FRIEND_INFO));
            Assert.Equal("Bob", Assert.Single(found.m_vecFriendsInfoList).m_szName);

            Assert.Equal(0, ann.AddFriend(bob.Account.Id));
            CCSMsgNtfAddFriendApply apply = new CCSMsgNtfAddFriendApply();
            apply.UnSerialize(bob.Read(MessageKind.ID_S2C_NTF_ADD_FRIEND_APPLY));
            Assert.Equal(ann.Account.Id, apply.m_addFriendsInfo.m_uiAccountID);
            // Asked once: again, to oneself or to no one is refused.
            Assert.NotEqual(0, ann.AddFriend(bob.Account.Id));
            Assert.NotEqual(0, ann.AddFriend(ann.Account.Id));
            Assert.NotEqual(0, ann.AddFriend(999999));

            bob.Send(MessageKind.ID_C2S_REQ_ADD_FRIENDS_LIST, new Packet());
            CCSMsgResAddFriendsList requests = new CCSMsgResAddFriendsList();
            requests.UnSerialize(bob.Read(MessageKind.ID_S2C_RES_ADD_FRIENDS_LIST));
            Assert.Equal("Ann", Assert.Single(requests.m_vecAddFriendsInfo).m_szName.TrimEnd('\0'));

            // A friend's data carries her union and her place on the arena ladder, from her record.
            lock (m_server.Lock) { ann.Account.Union = new UnionRecord { Id = 7, Name = "Wolves" }; ann.Account.PvpRank = 12; ann.Account.PvpPoint = 340; }
            Packet accept = new Packet();
            accept.PutUInt(ann.Account.Id);
            bob.Send(MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND, accept);
            CCSMsgResAcceptAddFriend accepted = new CCSMsgResAcceptAddFriend();
            accepted.UnSerialize(bob.Read(MessageKind.ID_S2C_RES_ACCEPT_ADD_FRIEND));
            Assert.Equal(0, accepted.m_ucRes);
            Assert.Equal("Ann", accepted.m_friendData.m_szName);
            Assert.Equal(7u, accepted.m_friendData.m_uiGuildID);
            Assert.Equal("Wolves", accepted.m_friendData.m_szGuildName);
            Assert.Equal(12, accepted.m_friendData.m_ucLadderRank);
            Assert.Equal(340u, accepted.m_friendData.m_uiLadderScore);
            // Ann is connected: online (the client reads a 0 time as the largest).
            Assert.Equal(uint.MaxValue, accepted.m_friendData.m_uiOfflineTimeStamp);
            CCSMsgNtfAcceptAddFriend told = new CCSMsgNtfAcceptAddFriend();
            told.UnSerialize(ann.Read(MessageKind.ID_S2C_NTF_ACCEPT_ADD_FRIEND));
            Assert.Equal("Bob", told.m_friendData.m_szName);
            Assert.Equal(new uint[] { bob.Account.Id }, ann.Account.Friends);
            Assert.Equal(new uint[] { ann.Account.Id }, bob.Account.Friends);
            Assert.Empty(bob.Account.FriendRequests);

            // A request no longer listed cannot be accepted twice, and friends cannot ask again.
            bob.Send(MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND, accept);
            accepted.UnSerialize(bob.Read(MessageKind.ID_S2C_RES_ACCEPT_ADD_FRIEND));
            Assert.NotEqual(0, accepted.m_ucRes);
            Assert.NotEqual(0, bob.AddFriend(ann.Account.Id));
        }
    }

    [Fact]
    public void AFriendsStaminaGiftIsGivenOnceADayAndTakenOnceForItsParameter()
    {
        using (Peer ann = Peer.Connect(m_server, "Ann"))
        using (Peer bob = Peer.Connect(m_server, "Bob"))
        {
            // Not friends yet: nothing to give.
            Assert.NotEqual(0, ann.Friendly(MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE, bob.Account.Id));
            ann.Account.Friends.Add(bob.Account.Id);
            bob.Account.Friends.Add(ann.Account.Id);

            Assert.Equal(0, ann.Friendly(MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE, bob.Account.Id));
            S2CNtfFriendSendFatigue gift = new S2CNtfFriendSendFatigue();
            gift.UnSerialize(bob.Read(MessageKind.ID_S2C_NTF_FRIEND_SEND_FATIGUE));
            Assert.Equal(ann.Account.Id, gift.m_uiAccountID);
            Assert.NotEqual(0, ann.Friendly(MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE, bob.Account.Id));

            // Bob's list shows the gift waiting, then taken.
            Assert.Equal(1, bob.FriendList()[0].m_ucRecvFatigue);
            Assert.Equal(0, bob.Friendly(MessageKind.ID_C2S_REQ_GET_FRIEND_FATIGUE, MessageKind.ID_S2C_RES_GET_FRIEND_FATIGUE, ann.Account.Id, MessageKind.ID_S2C_CHANGE_DATA));
            Assert.Equal(ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("FriendFatigue").m_Value, bob.Account.Stamina.ToString());
            Assert.NotEqual(0, bob.Friendly(MessageKind.ID_C2S_REQ_GET_FRIEND_FATIGUE, MessageKind.ID_S2C_RES_GET_FRIEND_FATIGUE, ann.Account.Id));
            Assert.Equal(2, bob.FriendList()[0].m_ucRecvFatigue);
            Assert.Equal(1, ann.FriendList()[0].m_ucSendFatigue);
        }
    }

    [Fact]
    public void AWorldLineReachesEveryOtherConnectedAccountAndAPrivateLineOnlyItsOne()
    {
        using (Peer ann = Peer.Connect(m_server, "Ann"))
        using (Peer bob = Peer.Connect(m_server, "Bob"))
        using (Peer cat = Peer.Connect(m_server, "Cat"))
        {
            Assert.Equal(0, ann.KTalk(ChatInfoType.WorldChat, 0, "hello all"));
            foreach (Peer other in new[] { bob, cat })
            {
                CCSMsgNotifyKTalk line = new CCSMsgNotifyKTalk();
                line.UnSerialize(other.Read(MessageKind.ID_S2C_NOTIFY_KTALK));
                Assert.Equal("hello all", line.m_szContent);
                Assert.Equal(ann.Account.Id, line.m_uiSrcAccID);
                Assert.Equal("Ann", line.m_sSrcName.TrimEnd('\0'));
                Assert.Equal((byte)ChatInfoType.WorldChat, line.m_ucType);
            }

            Assert.Equal(0, ann.KTalk(ChatInfoType.PrivateChat, bob.Account.Id, "psst"));
            CCSMsgNotifyKTalk whisper = new CCSMsgNotifyKTalk();
            whisper.UnSerialize(bob.Read(MessageKind.ID_S2C_NOTIFY_KTALK));
            Assert.Equal("psst", whisper.m_szContent);
            Assert.Equal((byte)ChatInfoType.PrivateChat, whisper.m_ucType);
            // The older private path (1006) reaches its one too.
            Packet talk = new Packet();
            new CSMsgRequestTalk { m_ucType = (byte)CreatePlayerChat.ChatType.PrivateChat, m_uiDstAccID = cat.Account.Id, m_usContentLen = 2, m_szContent = "hi" }.Serialize(talk);
            ann.Send(MessageKind.ID_C2S_REQUESTTALK, talk);
            CSMsgResponseTalk echo = new CSMsgResponseTalk();
            echo.UnSerialize(ann.Read(MessageKind.ID_S2C_RESPONSETALK));
            Assert.Equal(0, echo.m_usResultID);
            CCSMsgNotifyTalk heard = new CCSMsgNotifyTalk();
            heard.UnSerialize(cat.Read(MessageKind.ID_S2C_NOTIFY_TALK));
            Assert.Equal("hi", heard.m_szContent);

            // Nothing else went anywhere: Cat heard no whisper of Bob's, Ann none of her own lines.
            Assert.False(cat.Has(MessageKind.ID_S2C_NOTIFY_KTALK));
            Assert.False(ann.Has(MessageKind.ID_S2C_NOTIFY_KTALK));

            // Below ParameterConfig ChatLimitLv there is no world chat, and no one to whisper to is refused.
            ann.Account.Level = 0;
            Assert.NotEqual(0, ann.KTalk(ChatInfoType.WorldChat, 0, "too young"));
            Assert.NotEqual(0, ann.KTalk(ChatInfoType.PrivateChat, 999999, "nobody"));
            Assert.False(bob.Has(MessageKind.ID_S2C_NOTIFY_KTALK));
        }
    }
}

/// <summary>Once per class: the stand-in, and Annie's start on the shipped data from the login screen to the city (a new player).</summary>
public sealed class SocialCity : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly Account Annie;

    public SocialCity()
    {
        Server = TestPlayer.StartServer(Log);
        string city = TestPlayer.ToCity(Server, "Annie", true);
        Annie = TestPlayer.AccountNamed(Server, "Annie");
        Assert.True(Annie != null, city);
    }

    /// <summary>Annie's next typed commands, on the running game; returns what they printed.</summary>
    public string Type(string commands)
    {
        return TestPlayer.Continue(commands);
    }

    /// <summary>
    /// The screen once it shows the text (what another account did reaches the game in real time): the commands
    /// given (e.g. a tab's click that redraws a list) and a frame run before each look, for at most 5 s unless said; else the last one.
    /// </summary>
    public string Screen(string expected, string commands = "", int milliseconds = 5000)
    {
        return Until(screen => screen.Contains(expected), commands, milliseconds);
    }

    /// <summary>The screen once the text is gone from it, as Screen waits.</summary>
    public string ScreenWithout(string text)
    {
        return Until(screen => !screen.Contains(text), string.Empty, 5000);
    }

    string Until(Func<string, bool> done, string commands, int milliseconds)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        string screen;
        while (!done(screen = Type(commands + "wait 1\nscreen\n")) && clock.ElapsedMilliseconds < milliseconds)
        {
        }
        return screen;
    }

    /// <summary>The log lines that hold the text, from line from on.</summary>
    public List<string> Logged(string text, int from = 0)
    {
        lock (Log) { return Log.GetRange(from, Log.Count - from).FindAll(line => line.Contains(text)); }
    }

    public int LogCount
    {
        get { lock (Log) { return Log.Count; } }
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

// The jobs from the start: Annie plays the game's own screens by typed commands; the other accounts are plain
// connections that sign in and create their players as the client does.
[Collection("Player")]
public class SocialTests : IClassFixture<SocialCity>
{
    const string Mail = "uiRoot/UI_SystemEMail/m_uipos/";
    const string Friend = "uiRoot/UI_Friend/m_UI_Pos/m_Anchor_Middle/";
    const string FriendTabs = "uiRoot/UI_Friend/m_UI_Pos/m_Anchor_Right/ButtonPos/";
    const string Chat = "uiRoot/UI_PlayerChat/";
    /// <summary>A line of the city's mini chat (the second and later named "#k").</summary>
    const string MiniChat = @"uiRoot/UI_ChatInfoMini/m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx\(Clone\)(#\d+)?/m_ChatInfoMini ";
    readonly SocialCity m_city;

    public SocialTests(SocialCity city)
    {
        m_city = city;
    }

    [Fact]
    public void TheWelcomeMailIsReadAndItsAttachmentTakenToTheBag()
    {
        m_city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_Button_Mail\n");
        string list = m_city.Screen("\"Welcome\"");
        Assert.Contains(Mail + "Emailinfo_panel/m_Panel/UI_EmailInfo/m_uipos/m_Sprite_BgNewMail/m_Label_NewMailTitle \"Welcome\"", list);

        string read = m_city.Type("click " + Mail + "Emailinfo_panel/m_Panel/UI_EmailInfo\nwait 5\nscreen\n");
        Assert.Contains("m_Label_MailContents \"    Welcome, commander! Take these to start with.\"", read);
        Assert.Contains("m_Label_MailWriter \"The Team\"", read);
        Assert.Contains("m_Itempos2/UI_ItemIcon [click] sprite=icon_badge", read);

        int diamonds = m_city.Annie.Diamond;
        m_city.Type("click uiRoot/UI_EMailContent/m_uipos/m_ui_mailgetitem/m_Button_GetItem\n");
        string got = m_city.Screen("\"Friendship Badge × 1\"");
        // The game shows what came (its reward pop-ups); the record has it.
        Assert.Contains("GetItemSimple/uipos/Label_Item \"Diamond × 100\"", got);
        Assert.Equal(diamonds + 100, m_city.Annie.Diamond);
        Assert.DoesNotContain("m_Label_NewMailTitle \"Welcome\"", got);
        string bag = m_city.Type("click " + Mail + "m_Back_SystemEmail\nclick uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_bag\nwait 5\nscreen\n");
        // The badge is among the bag's icons (after what a new player starts with); its info names it.
        Match badge = Regex.Match(bag, @"\| (\S*/m_icons/UI_ItemIcon(#\d+)?) \[click\] sprite=icon_badge");
        Assert.True(badge.Success, bag);
        Assert.Contains("m_itemName \"Friendship Badge\"", m_city.Type("click " + badge.Groups[1].Value + "\nwait 2\nscreen\n"));
        Assert.Equal(1, m_city.Annie.ItemCount(7001));
        Assert.Empty(m_city.Annie.Mails);
        m_city.Type("click uiRoot/UI_Bag/m_TopTitle/m_Close_Bag\nwait 5\n");
    }

    [Fact]
    public void ClaimAllTakesAMailThatWasOpenedAndClosedWithoutClaimingIt()
    {
        // Annie's only mail is this one (another still there is held aside and given back after).
        List<MailRecord> others;
        lock (m_city.Server.Lock)
        {
            others = new List<MailRecord>(m_city.Annie.Mails);
            m_city.Annie.Mails.Clear();
            Social.SendMail(m_city.Server, m_city.Annie, "Supplies", "For the road.", new Dictionary<int, int> { { 51, 500 } });
        }
        int gold = m_city.Annie.Gold;
        m_city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_Button_Mail\n");
        m_city.Screen("\"Supplies\"");
        m_city.Type("click " + Mail + "Emailinfo_panel/m_Panel/UI_EmailInfo\nwait 5\nclick uiRoot/UI_EMailContent/m_uipos/m_Button_CloseEmail\nwait 1\nclick " + Mail + "m_Button_GetAll\n");
        // Its claim goes out and the gold comes (the reward pop-up), where the closed mail's row went unclaimed and claim-all hung.
        Assert.Contains("Label_Item \"Gold × 500\"", m_city.Screen("× 500\""));
        Assert.Equal(gold + 500, m_city.Annie.Gold);
        Assert.Empty(m_city.Annie.Mails);

        // The same when the back key leaves the mail screen with the mail still open and it is opened again.
        lock (m_city.Server.Lock) { Social.SendMail(m_city.Server, m_city.Annie, "More", "Again.", new Dictionary<int, int> { { 51, 300 } }); }
        m_city.Type("click " + Mail + "m_Back_SystemEmail\nwait 5\nclick uiRoot/UI_CityMain/uipos_CityMain/m_Button_Mail\n");
        m_city.Screen("\"More\"");
        m_city.Type("click " + Mail + "Emailinfo_panel/m_Panel/UI_EmailInfo\nwait 5\nkey Escape\nwait 5\nclick uiRoot/UI_CityMain/uipos_CityMain/m_Button_Mail\nwait 5\nclick " + Mail + "m_Button_GetAll\n");
        Assert.Contains("Label_Item \"Gold × 300\"", m_city.Screen("× 300\""));
        Assert.Empty(m_city.Annie.Mails);
        m_city.Type("click " + Mail + "m_Back_SystemEmail\nwait 5\n");
        lock (m_city.Server.Lock) { m_city.Annie.Mails.AddRange(others); }
    }

    [Fact]
    public void OverFiftyChatsTheOneLastHeardFromLongestAgoGoesAndALongOneKeepsItsNewestFiftyLines()
    {
        // Offline lines from 52 friends, as CFriendSystem hands them over at login: friend k's at time k, but friend 2's
        // 60 lines at time 100. The 51st chat drops friend 1's, the 52nd friend 3's; friend 2's keeps its last 50.
        CFriendChatSystem chats = new CFriendChatSystem();
        for (uint friend = 1; friend <= 52; friend++)
        {
            CCSMsgResOfflineFriendMsg msg = new CCSMsgResOfflineFriendMsg();
            msg.m_friendBaseData.m_uiAccountID = friend;
            for (int i = 0; i < (friend == 2 ? 60 : 1); i++)
            {
                msg.m_vecOfflineMsgs.Add(new ChatMsgClient { m_szChatMsg = "line " + i, m_uiTimeStamp = friend == 2 ? 100 : friend });
            }
            chats.AddNewMsgOffLine(msg);
        }
        Assert.Equal(50, chats.m_friendMsg.Count);
        Assert.False(chats.m_friendMsg.ContainsKey(1) || chats.m_friendMsg.ContainsKey(3));
        Assert.True(chats.m_friendMsg.ContainsKey(52));
        List<ChatMsgClient> kept = chats.m_friendMsg[2].m_vecOfflineMsgs;
        Assert.Equal(50, kept.Count);
        Assert.Equal("line 10", kept[0].m_szChatMsg);
        Assert.Equal("line 59", kept[49].m_szChatMsg);
    }

    [Fact]
    public void EachRankTabRanksThePlayersByItsValueInTheirRecords()
    {
        const string Tabs = "uiRoot/UI_RankList/m_uipos/RankType/TypePanel/";
        const string Row = "uiRoot/UI_RankList/m_uipos/m_RankView/m_Panel/m_RankPos/m_UI_PvPRankInfo(Clone)";
        using (Peer bob = Peer.Login(m_city.Server, "Robin"))
        {
            // Robin has won two stars and holds lord rank 3; Annie has neither. Their heroes' power is the same (Aric's,
            // Lyra's): the earlier player first, Annie.
            lock (m_city.Server.Lock) { bob.Account.StageStars[101] = 2; bob.Account.CommandLevel = 3; }
            int from = m_city.LogCount;
            // The city's button asks for the list's first tab, the power, whose reply opens the list there.
            m_city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_Button_Rank\nwait 10\n");
            string power = m_city.Screen("GameObject_PlayerTotalPower");
            Assert.Contains(Row + "/m_Label_PlayerName \"Annie\"", power);
            Assert.Contains(Row + "/GameObject_PlayerTotalPower/Label_PlayerTotalPowerBg \"" + Pvp.PowerOf(m_city.Annie, m_city.Annie.Heroes.Keys) + "\"", power);
            Assert.Contains("m_RankView/MyRank/m_GameObject_MyTotalPower/m_Label_MyTotalPowerBg \"" + Pvp.PowerOf(m_city.Annie, m_city.Annie.Heroes.Keys) + "\"", power);
            Assert.DoesNotContain(Tabs + "m_Button_TotalPower [click]", power);
            Assert.Contains(Tabs + "m_Button_PVPRank1 [click]", power);
            Assert.Contains(", Robin " + Pvp.PowerOf(bob.Account, bob.Account.Heroes.Keys), Assert.Single(m_city.Logged("rank list 5 for Annie", from)));
            string stars = m_city.Screen("Label_PlayerStarNum \"2\"", "click " + Tabs + "m_Button_Star\nwait 5\n");
            Assert.Contains(Row + "/m_Label_PlayerName \"Robin\"", stars);
            Assert.Contains(Row + "#2/m_Label_PlayerName \"Annie\"", stars);
            Assert.Contains(Row + "#2/GameObject_PlayerStar/Label_PlayerStarNum \"0\"", stars);
            Assert.Contains("m_RankView/MyRank/m_Label_TodayRank \"2\"", stars);
            string lords = m_city.Type("click " + Tabs + "m_Button_Lord\nwait 10\nscreen\n");
            Assert.Contains(Row + "/GameObject_PlayerLord/Label_PlayerLordNum \"+3\"", lords);
            Assert.Contains(Row + "#2/GameObject_PlayerLord/Label_PlayerLordName \"Squire\"", lords);
            m_city.Type("click " + Tabs + "m_Button_BossTower\nwait 10\nclick " + Tabs + "m_Button_PVPRank3\nwait 10\n");
            foreach (int type in new[] { 2, 3, 5, 4, 6 })
            {
                Assert.Single(m_city.Logged("rank list " + type + " for Annie", from));
            }
            Assert.Empty(m_city.Logged("(not answered)"));
            m_city.Type("click uiRoot/UI_RankList/m_uipos/m_TopTitle/m_Button_close\nwait 10\n");
        }
    }

    [Fact]
    public void TheArenaPointsTabsOwnPanelShowsTheRankAndPointsOfThePlayersRow()
    {
        const string List = "uiRoot/UI_RankList/m_uipos/";
        const string Row = List + "m_RankView/m_Panel/m_RankPos/m_UI_PvPRankInfo(Clone)";
        // The points pages rank the top group, above ParameterConfig PvpPoints (1000) points (under which a row would show
        // 1000): Annie (on the arena's ladder since her login's 1179) at 0 has no row, and her panel no rank.
        // The points tab's five pages (1140 types 9-13) come one by one; the list opens after the last.
        m_city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_Button_Rank\nwait 10\n");
        m_city.Screen("GameObject_PlayerTotalPower");
        string none = m_city.Screen("m_GameObject_MyPlayerPoint", "click " + List + "RankType/TypePanel/m_Button_PVPRank2\nwait 10\n");
        Assert.DoesNotContain(Row, none);
        Assert.Contains(List + "m_RankView/MyRank/m_GameObject_MyPlayerPoint/m_Label_MyPointNum \"0\"", none);
        Assert.Contains(List + "m_RankView/MyRank/m_Label_TodayRank \"No rank\"", none);
        lock (m_city.Server.Lock) { m_city.Annie.PvpPoint = 1030; }
        m_city.Type("click " + List + "m_TopTitle/m_Button_close\nwait 10\nclick uiRoot/UI_CityMain/uipos_CityMain/m_Button_Rank\nwait 10\n");
        m_city.Screen("GameObject_PlayerTotalPower");
        m_city.Type("click " + List + "RankType/TypePanel/m_Button_PVPRank2\nwait 10\n");
        string points = m_city.Screen("GameObject_PlayerPoint");
        Assert.Contains(Row + "/m_Label_PlayerName \"Annie\"", points);
        Assert.Contains(Row + "/m_Label_RankNum \"1\"", points);
        Assert.Contains(Row + "/GameObject_PlayerPoint/Label_PointNum \"1030\"", points);
        Assert.Contains(List + "m_RankView/MyRank/m_Label_TodayRank \"1\"", points);
        Assert.Contains(List + "m_RankView/MyRank/m_GameObject_MyPlayerPoint/m_Label_MyPointNum \"1030\"", points);
        m_city.Type("click " + List + "m_TopTitle/m_Button_close\nwait 10\n");
        lock (m_city.Server.Lock) { m_city.Annie.PvpPoint = 0; }
    }

    [Fact]
    public void AFriendIsFoundByNameAskedAcceptedGivenStaminaAndDeletedWhileTheOtherAccountHearsOfEachStep()
    {
        using (Peer bob = Peer.Login(m_city.Server, "Bobby"))
        using (Peer cat = Peer.Login(m_city.Server, "Cathy"))
        {
            // Cathy asks Annie: her request is on Annie's screen, who accepts it there.
            Assert.Equal(0, cat.AddFriend(m_city.Annie.Id));
            string please = Friend + "m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasePos/m_GameObject_FriendPleasexx(Clone)/";
            m_city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Friend\n");
            Assert.Contains(please + "m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseName \"Cathy", m_city.Screen("\"Cathy"));
            m_city.Type("click " + please + "m_Button_Yes\n");
            Assert.Contains("m_Label_MessageTip \"Cathy is now your friend.\"", m_city.Screen("now your friend"));
            string accepted = m_city.Type("click " + FriendTabs + "m_GameObject_ButtonList1/m_Button_List1\nwait 2\nscreen\n");
            Assert.Contains("m_GameObject_Friendxx(Clone)/m_GameObject_PlayerIconPos/m_Label_FriendName \"Cathy\"", accepted);
            CCSMsgNtfAcceptAddFriend told = new CCSMsgNtfAcceptAddFriend();
            told.UnSerialize(cat.Read(MessageKind.ID_S2C_NTF_ACCEPT_ADD_FRIEND));
            Assert.Equal("Annie", told.m_friendData.m_szName);

            // Annie finds Bobby by a part of his name and asks him: he hears of it at once and accepts.
            m_city.Type("click " + FriendTabs + "m_GameObject_ButtonList2/m_Button_List2\nwait 2\n" +
                "type " + Friend + "m_GameObject_FriendAdd/m_GameObject_Seek bob\nclick " + Friend + "m_GameObject_FriendAdd/m_GameObject_Seek/m_Button_Seek\n");
            string row = Friend + "m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_PlayerPos/m_GameObject_Playerxx(Clone)/";
            Assert.Contains(row + "m_GameObject_PlayerHeadPos/m_Label_AddPlayerName \"Bobby\"", m_city.Screen("\"Bobby\""));
            m_city.Type("click " + row + "m_Button_FriendAdd\n");
            Assert.Contains("m_Label_MessageTip \"Friend request sent.\"", m_city.Screen("request sent"));
            CCSMsgNtfAddFriendApply apply = new CCSMsgNtfAddFriendApply();
            apply.UnSerialize(bob.Read(MessageKind.ID_S2C_NTF_ADD_FRIEND_APPLY));
            Assert.Equal(m_city.Annie.Id, apply.m_addFriendsInfo.m_uiAccountID);
            Assert.Equal(0, bob.Friendly(MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND, MessageKind.ID_S2C_RES_ACCEPT_ADD_FRIEND, m_city.Annie.Id));

            // Bobby gives Annie stamina: her row for him offers it, and she takes it.
            Assert.Equal(0, bob.Friendly(MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE, m_city.Annie.Id));
            // Bobby's row is the second (the screen names it "#2").
            string take = Friend + "m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_FriendPos/m_GameObject_Friendxx(Clone)#2/m_Button_GetPower";
            string friends = m_city.Screen(take + " [click]", "click " + FriendTabs + "m_GameObject_ButtonList1/m_Button_List1\n");
            Assert.Contains("m_Label_FriendName \"Bobby\"", friends);
            Assert.Contains("m_Label_FriendNumber \"2/50\"", friends);
            Assert.Contains(take + " [click]", friends);
            int stamina = m_city.Annie.Stamina;
            m_city.Type("click " + take + "\n");
            // The row's button is gone once the gift is taken (5342), and the record has the stamina.
            Assert.DoesNotContain(take, m_city.ScreenWithout(take));
            Assert.Equal(stamina + 2, m_city.Annie.Stamina);

            // Annie deletes Cathy, the friend shown first: Cathy hears of it at once.
            string confirm = m_city.Type("click " + Friend + "m_GameObject_FriendList/m_Button_More\nclick " + Friend + "m_GameObject_FriendList/m_GameObject_More/m_Button_Delete\nwait 2\nscreen\n");
            Assert.Contains("uiRoot/UI_MessageConfirm/m_uipos/m_Label_MessageConfirmText \"Delete this friend?\"", confirm);
            m_city.Type("click uiRoot/UI_MessageConfirm/m_uipos/m_Button_BuyDiamond\n");
            S2CMsgNtfDeleteFriend gone = new S2CMsgNtfDeleteFriend();
            gone.UnSerialize(cat.Read(MessageKind.ID_S2C_NTF_DEL_FRIEND));
            Assert.Equal(m_city.Annie.Id, gone.m_uiAccountID);
            string left = m_city.Screen("m_Label_FriendNumber \"1/50\"");
            Assert.Contains("m_Label_FriendName \"Bobby\"", left);
            Assert.DoesNotContain("\"Cathy\"", left);
            Assert.Equal(new uint[] { bob.Account.Id }, m_city.Annie.Friends);
            Assert.Empty(cat.Account.Friends);
            m_city.Type("click uiRoot/UI_Friend/m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Button_Close\nwait 2\n");
        }
    }

    [Fact]
    public void WorldAndPrivateLinesReachTheOtherAccountAndTheMiniChatWhileABlackedOutAccountsLinesAreHidden()
    {
        using (Peer dora = Peer.Login(m_city.Server, "Dora"))
        using (Peer eddy = Peer.Login(m_city.Server, "Eddy"))
        {
            // Annie's world line reaches every other connected account.
            m_city.Type("click uiRoot/UI_ChatInfoMini/m_uipos/m_Button_ChatAct\nwait 2\ntype " + Chat + "m_Input_ChatInputbg Hello all\nclick " + Chat + "GameObject_ChatMoney/m_Button_EnterChat\n");
            Assert.Contains("GameObject_MyChatInfos/Label_MyChatInfo \"Hello all\"", m_city.Screen("\"Hello all\""));
            foreach (Peer other in new[] { dora, eddy })
            {
                CCSMsgNotifyKTalk heard = new CCSMsgNotifyKTalk();
                heard.UnSerialize(other.Read(MessageKind.ID_S2C_NOTIFY_KTALK));
                Assert.Equal("Hello all", heard.m_szContent);
                Assert.Equal(m_city.Annie.Id, heard.m_uiSrcAccID);
            }

            // Dora's world line and her private line reach Annie's chat and the mini chat in the city.
            Assert.Equal(0, dora.KTalk(ChatInfoType.WorldChat, 0, "Hi Annie"));
            Assert.Equal(0, dora.KTalk(ChatInfoType.PrivateChat, m_city.Annie.Id, "Psst"));
            string heardDora = m_city.Screen("\"Dora to you: Psst\"");
            Assert.Contains(Chat + "m_uipos/m_GameChatMain(Clone)#2/GameObject_ChatInfos/Label_ChatInfo \"Hi Annie\"", heardDora);
            Assert.Matches(MiniChat + Regex.Escape("\"[66cbff][Dora]: [-]Hi Annie\""), heardDora);
            Assert.Matches(MiniChat + Regex.Escape("\"Dora to you: Psst\""), heardDora);
            Assert.Contains("uiRoot/UI_ChatSoloAct/m_uipos/m_Button_ChatSoloAct [click]", heardDora);
            string whispers = m_city.Type("click " + Chat + "m_Button_PlayerChatRoom\nwait 2\nscreen\n");
            Assert.Contains("GameObject_ChatInfos/Label_ChatInfo \"Psst\"", whispers);
            Assert.Contains("GameObject_ChatInfos/Label_playername \"Dora to you: \"", whispers);
            Assert.DoesNotContain("\"Hi Annie\"", whispers);

            // Annie whispers back through Dora's card: only Dora hears it.
            string head = Chat + "m_uipos/m_GameChatMain(Clone)/GameObject_ChatInfos/m_ChatInfo_HeadIcon";
            string card = m_city.Type("click " + head + "\nwait 2\nscreen\n");
            Assert.Contains("uiRoot/UI_ChatPlayerInfo/Playerinfo/m_Label_theplayername \"Dora", card);
            m_city.Type("click uiRoot/UI_ChatPlayerInfo/m_Button_siliao\nwait 2\ntype " + Chat + "m_Input_ChatInputbg Hi back\nclick " + Chat + "GameObject_ChatMoney/m_Button_EnterChat\n");
            Assert.Contains("m_Label_SiLiaoPlayerName \"To Dora: \"", m_city.Screen("\"Hi back\""));
            CCSMsgNotifyKTalk whisper = new CCSMsgNotifyKTalk();
            whisper.UnSerialize(dora.Read(MessageKind.ID_S2C_NOTIFY_KTALK));
            Assert.Equal("Hi back", whisper.m_szContent);
            Assert.Equal((byte)ChatInfoType.PrivateChat, whisper.m_ucType);
            // Eddy heard Dora's world line and no whisper.
            CCSMsgNotifyKTalk world = new CCSMsgNotifyKTalk();
            world.UnSerialize(eddy.Read(MessageKind.ID_S2C_NOTIFY_KTALK));
            Assert.Equal("Hi Annie", world.m_szContent);
            Assert.False(eddy.Has(MessageKind.ID_S2C_NOTIFY_KTALK));

            // Annie blacks Dora out through her card: Dora's next world line is hidden, Eddy's after it is shown.
            m_city.Type("click " + head + "\nwait 2\nclick uiRoot/UI_ChatPlayerInfo/m_Button_lahei\nclick " + Chat + "m_Button_WorldChatRoom\nwait 2\n");
            Assert.Equal(0, dora.KTalk(ChatInfoType.WorldChat, 0, "Dora again"));
            Assert.Equal(0, eddy.KTalk(ChatInfoType.WorldChat, 0, "Eddy here"));
            string hidden = m_city.Screen("\"Eddy here\"");
            Assert.Contains("GameObject_ChatInfos/Label_ChatInfo \"Eddy here\"", hidden);
            Assert.DoesNotContain("Dora again", hidden);
            Assert.Contains("m_Label_MessageTip \"Blacked out: their lines are hidden.\"", hidden);
            string blackList = m_city.Type("click " + Chat + "GameObject_ChatMoney/m_Button_BlackList\nwait 2\nscreen\n");
            Assert.Contains("uiRoot/UI_PlayerChatBlackList/m_uipos/m_BlackListGroup/m_BlackListSamplexx(Clone)/m_Label_PlayerName \"Dora", blackList);
            m_city.Type("click uiRoot/UI_PlayerChatBlackList/m_uipos/m_Button_Close\nclick " + Chat + "m_Button_Chat\nwait 30\n");
        }
    }
}
