// Stand-in for the game's server: mail, friends, chat and the rank lists. Mail comes from the server itself
// (the welcome mail of a new account, the union finals' rewards); taking a mail's attachment (1153) puts its money and items on the
// record. Friends are the other accounts it holds: requests, accepts, stamina gifts and friend messages reach
// the other account's connection at once when it is connected. Chat lines go to every connected account
// (world) or to one (private); the black list is the client's own. The rank lists (1188) rank every player
// of the server by the tab's value in its record.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class Social
{
    /// <summary>Money item ids (ConstantDefine.cs MoneyID) a mail carries in its own fields.</summary>
    const int Diamond = 50, Gold = 51, Stamina = 52, Arena = 53, Medal = 55;
    /// <summary>Receive_ChangeMoney's reason for money a mail gave (MoneyFromType.eGCR_Mail).</summary>
    const byte MoneyFromMail = 13;
    /// <summary>The chat types of 1006 (CreatePlayerChat.ChatType) and of 1296 (ChatInfoType).</summary>
    const byte TalkPrivate = 1, TalkWorld = 3, TalkArmy = 7, TalkGm = 6;
    const byte KTalkWorld = 1, KTalkPrivate = 2;
    /// <summary>Result codes: 0 is the client's ERROR_SUCCESS; the others only tell a refusal apart in the log.</summary>
    const byte Ok = 0, NoSuchAccount = 1, NotAllowed = 2, ListFull = 3, Already = 4;

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_GET_MAIL, (s, p) => GetMail(s));
        server.On(MessageKind.ID_C2S_DEL_MAIL, (s, p) => TakeMail(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQUESTTALK, Talk);
        server.On(MessageKind.ID_C2S_REQ_KTALK, KTalk);
        server.On(MessageKind.ID_C2S_REQ_FRIENDS_LIST, (s, p) => FriendList(s, MessageKind.ID_S2C_RES_FRIENDS_LIST, Friends(s.Server, Of(s).Friends)));
        server.On(MessageKind.ID_C2S_REQ_RECOM_NEW_FRIENDS, (s, p) => FriendList(s, MessageKind.ID_S2C_RES_RECOM_NEW_FRIENDS, Recommended(s)));
        server.On(MessageKind.ID_C2S_REQ_SEARCH_FRIEND_INFO, (s, p) => FriendList(s, MessageKind.ID_S2C_RES_SEARCH_FRIEND_INFO, Search(s, Session.ReadString(p))));
        server.On(MessageKind.ID_C2S_REQ_ADD_FRIENDS_LIST, (s, p) => Requests(s));
        server.On(MessageKind.ID_C2S_REQ_ADD_NEW_FRIEND, (s, p) => AddFriend(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND, (s, p) => Accept(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_DENY_ADD_FRIEND, (s, p) => Deny(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_DEL_FRIEND, (s, p) => DeleteFriend(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_SEND_MSG_TO_FRIEND, (s, p) => FriendMessage(s, p.GetUInt(), Session.ReadString(p)));
        server.On(MessageKind.ID_C2S_REQ_OFFLINE_FRIEND_MSG, (s, p) => OfflineMessages(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, (s, p) => GiveStamina(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_GET_FRIEND_FATIGUE, (s, p) => TakeStamina(s, p.GetUInt()));
        server.On(MessageKind.ID_C2S_REQ_RANK_INFO, RankList);
    }

    // ---- mail ----

    /// <summary>
    /// The system's welcome mail to a new account: Present row WelcomeMailPresent (a number in ParameterConfig)
    /// gives its diamonds, items and text, AttributeName WelcomeMailTitle its title. The login calls this once
    /// when it makes the account's player.
    /// </summary>
    public static MailRecord Welcome(GameServer server, Account account)
    {
        CData_Present_Element present = ServerTables.Get<CData_Present>().GetValue_ByItemId(Parameter("WelcomeMailPresent"));
        SortedDictionary<int, int> rewards = new SortedDictionary<int, int>();
        if (present.m_DiamodNum != 0) { rewards[Diamond] = present.m_DiamodNum; }
        int[,] items = { { present.m_ItemID1, present.m_ItemNums1 }, { present.m_ItemID2, present.m_ItemNums2 }, { present.m_ItemID3, present.m_ItemNums3 } };
        for (int i = 0; i < items.GetLength(0); i++)
        {
            if (items[i, 0] != 0) { rewards[items[i, 0]] = items[i, 1]; }
        }
        return SendMail(server, account, Text("WelcomeMailTitle"), present.m_Description, rewards);
    }

    /// <summary>
    /// A system mail to account (the welcome mail, the union finals' place rewards), with rewards by item id: 50
    /// diamonds, 51 gold, 55 medals and 53 arena money go in the mail's money fields, every other id in one of its
    /// three item slots. It lives ParameterConfig MailLiveDays days; a connected client hears of it at once (9009).
    /// </summary>
    public static MailRecord SendMail(GameServer server, Account account, string title, string content, IDictionary<int, int> rewards)
    {
        MailRecord mail = new MailRecord();
        mail.Id = ++account.LastMailId;
        mail.CreateTime = GameServer.Now();
        mail.ExpireTime = mail.CreateTime + (uint)Parameter("MailLiveDays") * 86400u;
        mail.Title = title ?? string.Empty;
        mail.Content = content ?? string.Empty;
        foreach (KeyValuePair<int, int> reward in rewards)
        {
            switch (reward.Key)
            {
                case Diamond: mail.Diamond += reward.Value; break;
                case Gold: mail.Gold += reward.Value; break;
                case Medal: mail.Medal += reward.Value; break;
                case Arena: mail.Arena += reward.Value; break;
                default: mail.Items.Add(new KeyValuePair<int, int>(reward.Key, reward.Value)); break;
            }
        }
        account.Mails.Add(mail);
        account.NewMailFlag = 1;
        server.Log("mail " + mail.Id + " to " + account.Name + ": \"" + mail.Title + "\"" + Describe(mail));
        foreach (Session s in SessionsOf(server, account))
        {
            s.Send(MessageKind.ID_S2C_NEW_MAIL, new Packet());
        }
        return mail;
    }

    static void GetMail(Session session)
    {
        Account me = Of(session);
        uint now = GameServer.Now();
        me.Mails.RemoveAll(m => m.ExpireTime <= now);
        me.NewMailFlag = 0;
        // The count is one byte: the oldest 255 go first.
        int count = Math.Min(me.Mails.Count, 255);
        Packet reply = new Packet();
        reply.PutByte(Ok);
        reply.PutByte((byte)count);
        for (int i = 0; i < count; i++)
        {
            MailRecord mail = me.Mails[i];
            reply.PutUInt(mail.Id);
            reply.PutUInt(0);
            reply.PutUInt(me.Id);
            reply.PutUInt(mail.CreateTime);
            reply.PutInt(mail.Diamond);
            reply.PutInt(mail.Gold);
            reply.PutInt(mail.Medal);
            reply.PutInt(mail.Arena);
            for (int slot = 0; slot < 3; slot++)
            {
                reply.PutUInt(slot < mail.Items.Count ? (uint)mail.Items[slot].Key : 0u);
                reply.PutUShort(slot < mail.Items.Count ? (ushort)mail.Items[slot].Value : (ushort)0);
            }
            reply.PutUInt(mail.ExpireTime - now);
            reply.PutStringNoZeroEnd(mail.Title);
            reply.PutStringNoZeroEnd(mail.Content);
        }
        session.Send(MessageKind.ID_S2C_GET_MAIL, reply);
    }

    /// <summary>1153: the mail's money and items go to the record (5022 and 5021 first), then it is deleted.</summary>
    static void TakeMail(Session session, uint mailId)
    {
        Account me = Of(session);
        MailRecord mail = me.Mails.Find(m => m.Id == mailId);
        Packet reply = new Packet();
        if (mail == null)
        {
            session.Server.Log("mail " + mailId + " of " + me.Name + ": none");
            reply.PutByte(NoSuchAccount);
            session.Send(MessageKind.ID_S2C_DEL_MAIL, reply);
            return;
        }
        me.Mails.Remove(mail);
        GiveMoney(session, Diamond, mail.Diamond);
        GiveMoney(session, Gold, mail.Gold);
        GiveMoney(session, Medal, mail.Medal);
        GiveMoney(session, Arena, mail.Arena);
        if (mail.Items.Count > 0)
        {
            ChangeBagWrap bag = new ChangeBagWrap();
            bag.m_bagMsgs = new ChangeBagWrap.BagMsg[mail.Items.Count];
            for (int i = 0; i < mail.Items.Count; i++)
            {
                me.AddItem(mail.Items[i].Key, mail.Items[i].Value);
                bag.m_bagMsgs[i] = new ChangeBagWrap.BagMsg { usItemID = (ushort)mail.Items[i].Key, iItemNum = mail.Items[i].Value };
            }
            Packet change = new Packet();
            bag.Serialize(change);
            session.Send(MessageKind.ID_S2C_CHANGE_BAG, change);
        }
        session.Server.Log("mail " + mail.Id + " of " + me.Name + " taken" + Describe(mail));
        reply.PutByte(Ok);
        reply.PutUInt(mail.Id);
        session.Send(MessageKind.ID_S2C_DEL_MAIL, reply);
    }

    static string Describe(MailRecord mail)
    {
        StringBuilder text = new StringBuilder();
        int[] money = { mail.Diamond, mail.Gold, mail.Medal, mail.Arena };
        string[] names = { "diamond", "gold", "medal", "arena money" };
        for (int i = 0; i < money.Length; i++)
        {
            if (money[i] != 0) { text.Append(", " + money[i] + " " + names[i]); }
        }
        foreach (KeyValuePair<int, int> item in mail.Items)
        {
            text.Append(", item " + item.Key + " x" + item.Value);
        }
        return text.ToString();
    }

    /// <summary>Adds to one of the record's money fields or its stamina and tells the client (5022 or 5023: the old value and the change).</summary>
    static void GiveMoney(Session session, int moneyId, int amount)
    {
        if (amount == 0)
        {
            return;
        }
        if (moneyId != Stamina)
        {
            Items.ChangeMoney(session, moneyId, amount, MoneyFromMail);
            return;
        }
        // Stamina is one of the player's data (5023 ChangeType_Fatigue), not money.
        Account me = Of(session);
        session.ChangeData(ChangeType.ChangeType_Fatigue, 0, me.Stamina, amount);
        me.Stamina += amount;
    }

    // ---- chat ----

    /// <summary>1006 (private, union, GM): 5006 to the sender, 9015 to the one it is for.</summary>
    static void Talk(Session session, Packet body)
    {
        Account me = Of(session);
        byte type = body.GetByte();
        uint to = body.GetUInt();
        body.GetUShort();
        string content = Session.ReadString(body);
        List<Session> targets = new List<Session>();
        // Union lines (7) need the union's members and GM commands (6) a GM: neither is kept here.
        ushort result = type == TalkPrivate || type == TalkWorld ? Audience(session, me, type == TalkWorld, to, out targets) : NotAllowed;
        session.Server.Log("talk " + type + " from " + me.Name + " to " + (type == TalkPrivate ? to.ToString() : targets.Count + " others") + ": \"" + content + "\" result " + result);
        Packet reply = new Packet();
        reply.PutUShort(result);
        reply.PutByte(type);
        reply.PutUInt(to);
        reply.PutUShort((ushort)Encoding.UTF8.GetByteCount(content));
        reply.PutStringNoZeroEnd(content);
        session.Send(MessageKind.ID_S2C_RESPONSETALK, reply);
        if (result != Ok)
        {
            return;
        }
        foreach (Session target in targets)
        {
            Packet line = new Packet();
            line.PutUShort(Ok);
            line.PutByte(type);
            line.PutUInt(me.Id);
            line.PutString(me.Name);
            PutLook(line, me);
            line.PutUShort((ushort)Encoding.UTF8.GetByteCount(content));
            line.PutStringNoZeroEnd(content);
            target.Send(MessageKind.ID_S2C_NOTIFY_TALK, line);
        }
    }

    /// <summary>1296 (world and private lines of CChatNew): 5215 to the sender, 9033 to every other connected account or to the one.</summary>
    static void KTalk(Session session, Packet body)
    {
        Account me = Of(session);
        byte type = body.GetByte();
        uint toServer = body.GetUInt();
        uint to = body.GetUInt();
        body.GetUShort();
        string content = Session.ReadString(body);
        List<Session> targets = new List<Session>();
        ushort result = type == KTalkWorld || type == KTalkPrivate ? Audience(session, me, type == KTalkWorld, to, out targets) : NotAllowed;
        session.Server.Log("ktalk " + type + " from " + me.Name + " to " + (type == KTalkPrivate ? to.ToString() : targets.Count + " others") + ": \"" + content + "\" result " + result);
        Packet reply = new Packet();
        reply.PutUShort(result);
        reply.PutByte(type);
        reply.PutUInt(toServer);
        reply.PutUInt(to);
        reply.PutUShort((ushort)Encoding.UTF8.GetByteCount(content));
        reply.PutStringNoZeroEnd(content);
        session.Send(MessageKind.ID_S2C_RES_KTALK, reply);
        if (result != Ok)
        {
            return;
        }
        foreach (Session target in targets)
        {
            Packet line = new Packet();
            line.PutUShort(Ok);
            line.PutByte(type);
            line.PutUInt(me.Zone);
            line.PutUInt(me.Id);
            line.PutString(me.Name);
            PutLook(line, me);
            line.PutUShort((ushort)Encoding.UTF8.GetByteCount(content));
            line.PutStringNoZeroEnd(content);
            target.Send(MessageKind.ID_S2C_NOTIFY_KTALK, line);
        }
    }

    /// <summary>Who hears a line: every other connected account (world chat) or the connections of the account to; the sender's result.</summary>
    static ushort Audience(Session session, Account me, bool world, uint to, out List<Session> targets)
    {
        if (world)
        {
            bool allowed = CanTalkToWorld(me);
            targets = allowed ? Others(session) : new List<Session>();
            return allowed ? Ok : NotAllowed;
        }
        Account other = Find(session.Server, to);
        targets = other == null ? new List<Session>() : SessionsOf(session.Server, other);
        return targets.Count == 0 ? NoSuchAccount : Ok;
    }

    /// <summary>World chat from ParameterConfig ChatLimitLv on, as the client checks before it sends.</summary>
    static bool CanTalkToWorld(Account account)
    {
        return account.Level >= Parameter("ChatLimitLv");
    }

    static void PutLook(Packet packet, Account account)
    {
        packet.PutByte(account.HeadId);
        packet.PutByte(account.FrameId);
        packet.PutByte(account.Level);
        packet.PutByte(account.VipLevel);
    }

    // ---- friends ----

    /// <summary>5330, 5331, 5340: a list of FriendAccDataClient, as seen by the asking account.</summary>
    static void FriendList(Session session, MessageKind kind, List<Account> accounts)
    {
        Packet reply = new Packet();
        reply.PutUShort((ushort)accounts.Count);
        foreach (Account account in accounts)
        {
            PutFriend(reply, session.Server, Of(session), account);
        }
        session.Send(kind, reply);
    }

    static List<Account> Friends(GameServer server, IEnumerable<uint> ids)
    {
        List<Account> list = new List<Account>();
        foreach (uint id in ids)
        {
            Account account = Find(server, id);
            if (account != null) { list.Add(account); }
        }
        return list;
    }

    /// <summary>Other players not yet friends and not yet asked by either side.</summary>
    static List<Account> Recommended(Session session)
    {
        Account me = Of(session);
        return Players(session.Server, a => a != me && !me.Friends.Contains(a.Id) && !me.FriendRequests.Contains(a.Id) && !a.FriendRequests.Contains(me.Id));
    }

    /// <summary>Other players whose name holds the text, case aside.</summary>
    static List<Account> Search(Session session, string text)
    {
        Account me = Of(session);
        text = text.Trim();
        session.Server.Log("friend search by " + me.Name + ": \"" + text + "\"");
        return Players(session.Server, a => a != me && text.Length > 0 && a.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
    }

    static void Requests(Session session)
    {
        Account me = Of(session);
        List<Account> from = Friends(session.Server, me.FriendRequests);
        Packet reply = new Packet();
        reply.PutUShort((ushort)from.Count);
        foreach (Account account in from)
        {
            PutRequest(reply, account);
        }
        session.Send(MessageKind.ID_S2C_RES_ADD_FRIENDS_LIST, reply);
    }

    /// <summary>1332: a request to another player, who hears of it at once (9040).</summary>
    static void AddFriend(Session session, uint id)
    {
        Account me = Of(session);
        Account other = Find(session.Server, id);
        byte result = other == null || other == me ? NoSuchAccount
            : me.Friends.Contains(id) || other.FriendRequests.Contains(me.Id) ? Already
            : me.Friends.Count >= FriendMax() || other.Friends.Count >= FriendMax() ? ListFull
            : Ok;
        session.Server.Log("friend request from " + me.Name + " to " + (other == null ? id.ToString() : other.Name) + ": result " + result);
        if (result == Ok)
        {
            other.FriendRequests.Add(me.Id);
            foreach (Session s in SessionsOf(session.Server, other))
            {
                Packet push = new Packet();
                PutRequest(push, me);
                s.Send(MessageKind.ID_S2C_NTF_ADD_FRIEND_APPLY, push);
            }
        }
        Packet reply = new Packet();
        reply.PutByte(result);
        reply.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RES_ADD_NEW_FRIEND, reply);
    }

    /// <summary>1334: both become friends; the one who asked hears of it at once (9037).</summary>
    static void Accept(Session session, uint id)
    {
        Account me = Of(session);
        Account other = Find(session.Server, id);
        byte result = other == null || !me.FriendRequests.Contains(id) ? NoSuchAccount
            : me.Friends.Count >= FriendMax() || other.Friends.Count >= FriendMax() ? ListFull
            : Ok;
        session.Server.Log("friend request from " + (other == null ? id.ToString() : other.Name) + " accepted by " + me.Name + ": result " + result);
        if (result == Ok)
        {
            me.FriendRequests.Remove(id);
            other.FriendRequests.Remove(me.Id);
            me.Friends.Add(id);
            other.Friends.Add(me.Id);
            foreach (Session s in SessionsOf(session.Server, other))
            {
                Packet push = new Packet();
                PutFriend(push, session.Server, other, me);
                s.Send(MessageKind.ID_S2C_NTF_ACCEPT_ADD_FRIEND, push);
            }
        }
        // The client reads the friend's data whatever the result.
        Packet reply = new Packet();
        reply.PutByte(result);
        PutFriend(reply, session.Server, me, other ?? new Account { Id = id });
        session.Send(MessageKind.ID_S2C_RES_ACCEPT_ADD_FRIEND, reply);
    }

    static void Deny(Session session, uint id)
    {
        Account me = Of(session);
        byte result = me.FriendRequests.Remove(id) ? Ok : NoSuchAccount;
        session.Server.Log("friend request from " + id + " denied by " + me.Name + ": result " + result);
        Packet reply = new Packet();
        reply.PutByte(result);
        reply.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RES_DENY_ADD_FRIEND, reply);
    }

    /// <summary>1336: both stop being friends; the other hears of it at once (9038).</summary>
    static void DeleteFriend(Session session, uint id)
    {
        Account me = Of(session);
        Account other = Find(session.Server, id);
        byte result = me.Friends.Remove(id) ? Ok : NoSuchAccount;
        session.Server.Log("friend " + id + " deleted by " + me.Name + ": result " + result);
        if (result == Ok && other != null)
        {
            other.Friends.Remove(me.Id);
            me.Offline.Remove(id);
            other.Offline.Remove(me.Id);
            foreach (Session s in SessionsOf(session.Server, other))
            {
                Packet push = new Packet();
                push.PutUInt(me.Id);
                s.Send(MessageKind.ID_S2C_NTF_DEL_FRIEND, push);
            }
        }
        Packet reply = new Packet();
        reply.PutByte(result);
        reply.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RES_DEL_FRIEND, reply);
    }

    /// <summary>1338: a line to a friend: at once if connected (9039), else kept until it asks (1337).</summary>
    static void FriendMessage(Session session, uint id, string text)
    {
        Account me = Of(session);
        Account other = Find(session.Server, id);
        byte result = other != null && me.Friends.Contains(id) ? Ok : NoSuchAccount;
        session.Server.Log("friend message from " + me.Name + " to " + id + ": \"" + text + "\" result " + result);
        if (result == Ok)
        {
            List<Session> targets = SessionsOf(session.Server, other);
            foreach (Session s in targets)
            {
                Packet push = new Packet();
                PutBase(push, session.Server, me);
                push.PutStringNoZeroEnd(text);
                s.Send(MessageKind.ID_S2C_NTF_RECV_MSG_FROM_FRIEND, push);
            }
            if (targets.Count == 0)
            {
                List<KeyValuePair<string, uint>> kept;
                if (!other.Offline.TryGetValue(me.Id, out kept)) { other.Offline[me.Id] = kept = new List<KeyValuePair<string, uint>>(); }
                kept.Add(new KeyValuePair<string, uint>(text, GameServer.Now()));
            }
        }
        Packet reply = new Packet();
        reply.PutByte(result);
        reply.PutUInt(id);
        reply.PutStringNoZeroEnd(text);
        session.Send(MessageKind.ID_S2C_RES_SEND_MSG_TO_FRIEND, reply);
    }

    static void OfflineMessages(Session session, uint id)
    {
        Account me = Of(session);
        Account other = Find(session.Server, id) ?? new Account { Id = id };
        List<KeyValuePair<string, uint>> kept;
        if (!me.Offline.TryGetValue(id, out kept)) { kept = new List<KeyValuePair<string, uint>>(); }
        me.Offline.Remove(id);
        Packet reply = new Packet();
        PutBase(reply, session.Server, other);
        reply.PutUShort((ushort)kept.Count);
        foreach (KeyValuePair<string, uint> line in kept)
        {
            reply.PutStringNoZeroEnd(line.Key);
            reply.PutUInt(line.Value);
        }
        session.Send(MessageKind.ID_S2C_RES_OFFLINE_FRIEND_MSG, reply);
    }

    /// <summary>1341: stamina to a friend, once a day; the friend hears of it at once (9041) and takes it with 1342.</summary>
    static void GiveStamina(Session session, uint id)
    {
        Account me = Of(session);
        Account other = Find(session.Server, id);
        ResetDay(me);
        byte result = other == null || !me.Friends.Contains(id) ? NoSuchAccount : me.StaminaGivenTo.Contains(id) ? Already : Ok;
        session.Server.Log("stamina gift from " + me.Name + " to " + id + ": result " + result);
        if (result == Ok)
        {
            ResetDay(other);
            me.StaminaGivenTo.Add(id);
            other.StaminaFrom[me.Id] = 1;
            foreach (Session s in SessionsOf(session.Server, other))
            {
                Packet push = new Packet();
                push.PutUInt(me.Id);
                s.Send(MessageKind.ID_S2C_NTF_FRIEND_SEND_FATIGUE, push);
            }
        }
        Packet reply = new Packet();
        reply.PutByte(result);
        reply.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE, reply);
    }

    /// <summary>1342: a friend's stamina gift, ParameterConfig FriendFatigue points, taken once.</summary>
    static void TakeStamina(Session session, uint id)
    {
        Account me = Of(session);
        ResetDay(me);
        byte state;
        me.StaminaFrom.TryGetValue(id, out state);
        byte result = state == 1 ? Ok : state == 2 ? Already : NoSuchAccount;
        if (result == Ok)
        {
            me.StaminaFrom[id] = 2;
            GiveMoney(session, Stamina, Parameter("FriendFatigue"));
        }
        session.Server.Log("stamina gift of " + id + " taken by " + me.Name + ": result " + result + ", stamina " + me.Stamina);
        Packet reply = new Packet();
        reply.PutByte(result);
        reply.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RES_GET_FRIEND_FATIGUE, reply);
    }

    /// <summary>Stamina gifts count per day (the day turns at ParameterConfig ResetHour, as the client's resets).</summary>
    static void ResetDay(Account account)
    {
        uint day = (GameServer.Now() - (uint)Parameter("ResetHour") * 3600u) / 86400u;
        if (account.GiftDay != day)
        {
            account.GiftDay = day;
            account.StaminaGivenTo.Clear();
            account.StaminaFrom.Clear();
        }
    }

    /// <summary>FriendAccDataClient of account as seen by viewer (CSProtocol_1100_1200.cs FriendAccDataClient.UnSerialize).</summary>
    static void PutFriend(Packet packet, GameServer server, Account viewer, Account account)
    {
        packet.PutUInt(account.Id);
        packet.PutString(account.Name);
        packet.PutByte(account.Level);
        packet.PutUInt((uint)account.VipExp);
        packet.PutByte(account.HeadId);
        packet.PutByte(account.FrameId);
        packet.PutUInt(account.Union == null ? 0u : account.Union.Id);
        packet.PutStringNoZeroEnd(global::Union.NameOf(account));
        packet.PutByte((byte)(viewer.Offline.ContainsKey(account.Id) ? 1 : 0));
        packet.PutUInt(OfflineSince(server, account));
        // The ladder: the arena rank (one byte: 255 for any rank below) and its points.
        packet.PutByte((byte)Math.Min(account.PvpRank, (ushort)255));
        packet.PutUInt(account.PvpPoint);
        ResetDay(viewer);
        byte from;
        viewer.StaminaFrom.TryGetValue(account.Id, out from);
        packet.PutByte((byte)(viewer.StaminaGivenTo.Contains(account.Id) ? 1 : 0));
        packet.PutByte(from);
    }

    /// <summary>FriendAccBaseData (Friend.cs).</summary>
    static void PutBase(Packet packet, GameServer server, Account account)
    {
        packet.PutUInt(account.Id);
        packet.PutString(account.Name);
        packet.PutByte(account.Level);
        packet.PutUInt((uint)account.VipExp);
        packet.PutByte(account.HeadId);
        packet.PutByte(account.FrameId);
        packet.PutUInt(OfflineSince(server, account));
    }

    /// <summary>AddFriendsInfoClient (Friend.cs).</summary>
    static void PutRequest(Packet packet, Account account)
    {
        packet.PutUInt(account.Id);
        packet.PutString(account.Name);
        packet.PutByte(account.Level);
        packet.PutUInt((uint)account.VipExp);
        packet.PutByte(account.HeadId);
        packet.PutByte(account.FrameId);
    }

    /// <summary>0 while the account is connected, else when it was last heard from.</summary>
    static uint OfflineSince(GameServer server, Account account)
    {
        return SessionsOf(server, account).Count > 0 ? 0u : Math.Max(account.LastHeard, account.CreateTime);
    }

    static int FriendMax()
    {
        return Parameter("FriendMax");
    }

    // ---- rank lists ----

    /// <summary>The rank list's length (CCommonRankList shows ranks 1-50).</summary>
    const int RankListLength = 50;

    // 1188: u8 rank type (the list's tab less 2: 2 stars, 3 lord rank, 4 spring hunting, 5 power, 6 hero duel wins),
    // u8 request (0: the ranks; the list asks for nothing else) -> 5103: u8 result (0, or 2 an unknown type), u8 type,
    // u32 the asker's own value, u8 0 (no hall-of-fame entries: that is the ranks' request), u8 n x {u32 id, str name,
    // u8 head, u8 frame, u8 level, u8 VIP, u32 union id, u32 value, str union name}: the players by value, then by id.
    static void RankList(Session session, Packet body)
    {
        Account me = Of(session);
        byte type = body.GetByte();
        body.GetByte();
        Func<Account, uint> value = RankValue(type);
        Packet reply = new Packet();
        if (value == null)
        {
            session.Server.Log("rank list " + type + " for " + me.Name + ": no such list");
            reply.PutByte(2);
            session.Send(MessageKind.ID_S2C_RES_RANK_INFO, reply);
            return;
        }
        List<Account> ranked = Players(session.Server, a => true);
        ranked = ranked.OrderByDescending(value).ThenBy(a => a.Id).ToList();
        if (ranked.Count > RankListLength) { ranked.RemoveRange(RankListLength, ranked.Count - RankListLength); }
        reply.PutByte(0);
        reply.PutByte(type);
        reply.PutUInt(value(me));
        reply.PutByte(0);
        reply.PutByte((byte)ranked.Count);
        StringBuilder text = new StringBuilder();
        foreach (Account a in ranked)
        {
            reply.PutUInt(a.Id);
            reply.PutStringNoZeroEnd(a.Name);
            reply.PutByte(a.HeadId);
            reply.PutByte(a.FrameId);
            reply.PutByte(a.Level);
            reply.PutByte(a.VipLevel);
            reply.PutUInt(a.Union == null ? 0u : a.Union.Id);
            uint v = value(a);
            reply.PutUInt(v);
            reply.PutStringNoZeroEnd(global::Union.NameOf(a));
            text.Append(", " + a.Name + " " + v);
        }
        session.Server.Log("rank list " + type + " for " + me.Name + " (" + value(me) + ")" + text);
        session.Send(MessageKind.ID_S2C_RES_RANK_INFO, reply);
    }

    /// <summary>What a rank list ranks, from the record (CHallFame.RankType's numbers); null for a type it does not know.</summary>
    static Func<Account, uint> RankValue(byte type)
    {
        switch (type)
        {
            case 2: return a => { uint stars = 0; foreach (byte s in a.StageStars.Values) { stars += s; } return stars; };
            case 3: return a => a.CommandLevel;
            case 4: return a => a.Daily.HistoryMaxProgress;
            case 5: return a => Pvp.PowerOf(a, a.Heroes.Keys);
            case 6: return a => a.MultiPvpWins;
            default: return null;
        }
    }

    // ---- records ----

    /// <summary>The session's account, noted as heard from now.</summary>
    static Account Of(Session session)
    {
        session.Account.LastHeard = GameServer.Now();
        return session.Account;
    }

    static Account Find(GameServer server, uint id)
    {
        foreach (Account account in server.Accounts.Values)
        {
            if (account.Id == id && account.Name.Length > 0) { return account; }
        }
        return null;
    }

    /// <summary>Accounts with a player (a name), in id order.</summary>
    static List<Account> Players(GameServer server, Predicate<Account> match)
    {
        List<Account> list = new List<Account>();
        foreach (Account account in server.Accounts.Values)
        {
            if (account.Name.Length > 0 && match(account)) { list.Add(account); }
        }
        list.Sort((a, b) => a.Id.CompareTo(b.Id));
        return list;
    }

    static List<Session> SessionsOf(GameServer server, Account account)
    {
        return server.Sessions.FindAll(s => s.Account == account);
    }

    /// <summary>Every other logged-in connection.</summary>
    static List<Session> Others(Session session)
    {
        return session.Server.Sessions.FindAll(s => s.Account != null && s.Account != session.Account && s.Account.Name.Length > 0);
    }


    /// <summary>A number of ParameterConfig (0 when the row is missing).</summary>
    static int Parameter(string key)
    {
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex(key);
        int value;
        return !row.GetError() && int.TryParse(row.m_Value, out value) ? value : 0;
    }

    static string Text(string key)
    {
        CData_AttributeName_Element row = ServerTables.Get<CData_AttributeName>().GetValue_ByIndex(key);
        return row.GetError() ? key : row.m_Name;
    }
}

/// <summary>A mail the server holds for an account until its attachment is taken (1153).</summary>
public sealed class MailRecord
{
    public uint Id;
    public uint CreateTime;
    public uint ExpireTime;
    public string Title;
    public string Content;
    public int Diamond;
    public int Gold;
    public int Medal;
    public int Arena;
    /// <summary>Up to three item ids with their counts.</summary>
    public readonly List<KeyValuePair<int, int>> Items = new List<KeyValuePair<int, int>>();
}

public sealed partial class Account
{
    public readonly List<MailRecord> Mails = new List<MailRecord>();
    public uint LastMailId;
    /// <summary>Friends' player ids, and the ids of those who asked to become one.</summary>
    public readonly List<uint> Friends = new List<uint>();
    public readonly List<uint> FriendRequests = new List<uint>();
    /// <summary>Friend lines sent while this account was away, by sender: text and time.</summary>
    public readonly Dictionary<uint, List<KeyValuePair<string, uint>>> Offline = new Dictionary<uint, List<KeyValuePair<string, uint>>>();
    /// <summary>Today's stamina gifts: to whom it gave one, and from whom it got one (1 not taken, 2 taken).</summary>
    public readonly List<uint> StaminaGivenTo = new List<uint>();
    public readonly Dictionary<uint, byte> StaminaFrom = new Dictionary<uint, byte>();
    public uint GiftDay;
    /// <summary>When the account last sent a message of these jobs (friends see it as its offline time).</summary>
    public uint LastHeard;
}
