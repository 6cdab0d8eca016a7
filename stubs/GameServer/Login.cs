// Stand-in for the game's server: the login, the player's creation, the session and the main city's first requests.
//
// The client's sequence (read from its code):
// - 1008 (sign-in token): the socket drops everything but 5001/5003/5092/9001 until a 5001 came, so every answer
//   starts with a 5001. A known player gets 5001 (flag 0) and 9008 (the sign for a reconnect). An account without a
//   player gets 5001 with a non-zero flag (the failed-login path) and 9002 NoPlayer, which opens the create-player
//   scene. A wrong or unknown token gets the same non-zero 5001 and 9002 with the refusal's message id (ShowMessage
//   11000 + id), whose confirm returns to the login screen.
// - 1004 (main hero, 22-byte name) creates the player: 5004 with the result, then 5001 (flag 0) and 9008.
// - 1100 -> 5014 the heroes (the city waits for one), 1192 -> 5107, 1005 -> 5005, 1009 -> 5092, 1003 -> 5003.
// - The player's own screens: a new name (1156 -> 5070, by the create-player's name rule), a head or frame
//   (1157 -> 5071, PlayerHead's conditions), the account's binding (1299 -> 5218) and the lord rank's injection
//   (1160 -> 5074, paid as Lords says).
using System;
using System.Collections.Generic;
using System.Text;

public static class Login
{
    /// <summary>5001's flag for a login that does not enter the game (any non-zero value: ProtoClass.cs C2SMsgLoginData).</summary>
    public const short FlagNotInGame = 1;
    /// <summary>9002 ids: 1 is the client's eShowMsgType.NoPlayer; 2 is this stand-in's refused token (ShowMessage 11002).</summary>
    public const ushort ShowNoPlayer = 1;
    public const ushort ShowBadToken = 2;
    /// <summary>5004 results the client knows (GameAllEx.ScenesAndMap.cs RegistName_ReceiveEvent).</summary>
    public const ushort RegisterOk = 0;
    public const ushort RegisterNameLength = 1;
    public const ushort RegisterNameTaken = 1000;
    public const ushort RegisterNameInvalid = 1001;
    public const ushort RegisterSystemError = 1002;
    public const ushort RegisterNameShort = 1004;
    /// <summary>The client's shortest name in UTF-8 bytes (CreatePlayer and PlayerHead refuse a shorter one).</summary>
    public const int NameMinBytes = 4;
    /// <summary>5070 results (Enum_Register_Name) for the create-player's 5004 ones.</summary>
    static readonly Dictionary<ushort, ushort> RenameResults = new Dictionary<ushort, ushort>
    {
        { RegisterOk, 0 }, { RegisterNameLength, 1 }, { RegisterNameTaken, 3 }, { RegisterNameInvalid, 4 }, { RegisterNameShort, 5 },
    };
    /// <summary>The name block of 1004 (ClientComm.m_MAXNAMELENGTH).</summary>
    public const int NameBytes = 22;
    /// <summary>A hero's equipment slots, each with its intensify level (the client's MAX_GRID_NUM, ClientMsg.cs).</summary>
    public const int EquipSlots = 5;

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_REQUESTVERIFYTOKEN, VerifyToken);
        server.On(MessageKind.ID_C2S_REQUESTREGISTER, CreatePlayer);
        server.On(MessageKind.ID_C2S_ENTERHEROHALL, HeroList);
        server.On(MessageKind.ID_C2S_REQUESTHELLO, Hello);
        server.On(MessageKind.ID_C2S_REQUESTVERIFYSIGN, VerifySign);
        server.On(MessageKind.ID_C2S_REQUESTLOGOUT, Logout);
        server.On(MessageKind.ID_C2S_RegisterName, Rename);
        server.On(MessageKind.ID_C2S_CHANGE_HEAD_REQ, ChangeHead);
        server.On(MessageKind.ID_C2S_REQ_BIND_ACCOUNT, BindAccount);
        server.On(MessageKind.ID_C2S_ADD_LORD_EXP_REQ, AddLordExp);
        RegisterCity(server);
    }


    /// <summary>A ParameterConfig value as a number (the starting record's values are kept there).</summary>
    public static int Parameter(string key)
    {
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex(key);
        int value;
        return !row.GetError() && int.TryParse(row.m_Value, out value) ? value : 0;
    }

    // 1008: u32 client version (version * 10000 + zone), u32 platform, str account, u64 platform account id,
    // str token, str machine, u32 os, str extra.
    static void VerifyToken(Session session, Packet body)
    {
        uint clientVersion = body.GetUInt();
        body.GetUInt();
        string platformName = Session.ReadString(body);
        body.GetULong();
        string token = Session.ReadString(body);
        uint zone = clientVersion % 10000;
        GameServer server = session.Server;
        if (!server.CheckToken(platformName, token))
        {
            server.Log("login refused: " + platformName + " has no valid token");
            session.PlayerId = 0;
            session.DialogId = -1;
            session.Send(MessageKind.ID_S2C_RESPONSELOGIN, LoginData(new Account(), FlagNotInGame));
            session.Send(MessageKind.ID_S2C_NOTIFYSHOWMSG, UShort(ShowBadToken));
            return;
        }
        string key = zone + ":" + platformName;
        Account account;
        if (!server.Accounts.TryGetValue(key, out account) && !server.Bindings.TryGetValue(key, out account))
        {
            account = new Account();
            account.Key = key;
            account.Zone = zone;
            account.PlatformName = platformName;
            account.Id = (uint)(10001 + server.Accounts.Count);
            server.Accounts[key] = account;
            server.Log("new account " + key + " id " + account.Id);
        }
        session.Account = account;
        session.Name = key;
        session.PlayerId = account.Id;
        session.DialogId = 0;
        if (account.Name.Length == 0)
        {
            server.Log("account " + key + " has no player yet");
            session.Send(MessageKind.ID_S2C_RESPONSELOGIN, LoginData(account, FlagNotInGame));
            session.Send(MessageKind.ID_S2C_NOTIFYSHOWMSG, UShort(ShowNoPlayer));
            return;
        }
        EnterGame(session);
    }

    /// <summary>5001 (flag 0) and 9008 with a new sign for the reconnect.</summary>
    static void EnterGame(Session session)
    {
        Account account = session.Account;
        account.Sign = Guid.NewGuid().ToString("N");
        session.Server.Log("login: " + account.Key + " enters as " + account.Name + " (gold " + account.Gold + ", diamonds " + account.Diamond + ", stamina " + account.Stamina + ")");
        Tasks.Refresh(account);
        Tasks.FillAchievements(account);
        session.Send(MessageKind.ID_S2C_RESPONSELOGIN, LoginData(account, 0));
        Packet sign = new Packet();
        sign.PutStringNoZeroEnd(account.Sign);
        sign.PutUInt((uint)Parameter("SignTimeOut"));
        sign.PutUInt((uint)Parameter("SignValidTime"));
        session.Send(MessageKind.ID_S2C_NOTIFYSIGN, sign);
    }

    // 1004: u8 main hero (the client's sex choice: 1 male, 2 female, the heroes 1 and 2), 22 bytes of name.
    static void CreatePlayer(Session session, Packet body)
    {
        byte heroId = body.GetByte();
        byte[] raw = new byte[NameBytes];
        body.GetBytes(raw);
        string name = Encoding.UTF8.GetString(raw).TrimEnd('\0');
        ushort result = CreateRecord(session, heroId, name);
        session.Send(MessageKind.ID_S2C_RESPONSEREGISTER, UShort(result));
        if (result == RegisterOk)
        {
            EnterGame(session);
            Social.Welcome(session.Server, session.Account);
        }
    }

    /// <summary>The player in the record from 1004, or the 5004 result that refuses it.</summary>
    static ushort CreateRecord(Session session, byte heroId, string name)
    {
        Account account = session.Account;
        GameServer server = session.Server;
        if (account == null || account.Name.Length > 0 || (heroId != 1 && heroId != 2) || ServerTables.Get<CData_Hero>().GetValue_ByID(heroId).GetError())
        {
            server.Log("create player refused: no account without a player, or no main hero " + heroId);
            return RegisterSystemError;
        }
        ushort refused = NameRefusal(server, account, name, "create player");
        if (refused != RegisterOk)
        {
            return refused;
        }
        account.Name = name;
        account.MainHeroId = heroId;
        account.FashionId = Heroes.FreeSuit(heroId);
        account.CreateTime = GameServer.Now();
        account.Level = Math.Max(account.Level, server.NewPlayerLevel);
        if (account.Level > 1)
        {
            // A player started above level 1 has its level's experience (Exp type 1), as the client counts levels from it.
            account.Exp = ServerTables.Get<CData_Exp>().GetValue_BytypeAndLevel(1, account.Level).m_NeedExp;
        }
        account.Gold = Parameter("NewPlayerGold");
        account.Diamond = Parameter("NewPlayerDiamond");
        account.Stamina = Parameter("NewPlayerStamina");
        // The starting bag: ParameterConfig NewPlayerItems, "item:count" pairs split by ';'.
        foreach (string pair in (ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("NewPlayerItems").m_Value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] item = pair.Split(':');
            account.AddItem(int.Parse(item[0]), int.Parse(item[1]));
        }
        account.Heroes[heroId] = NewHero(heroId);
        Modes.NewPlayer(account);
        server.Log("player created: " + name + " with hero " + heroId + " in " + account.Key);
        // The main hero is at the player's level (the client's 5023 handler keeps them together).
        account.Heroes[heroId].Level = account.Level;
        account.Heroes[heroId].Exp = account.Exp;
        return RegisterOk;
    }

    /// <summary>
    /// The player's name rule, for a new player and a new name: not empty, 4 to 22 UTF-8 bytes (the client's bounds and
    /// its name block), no Undueword word in it (GameUtility.HaveUndueWord), and no other player of the zone by that
    /// name (the player's own one included). RegisterOk, or the 5004 result that refuses it (logged).
    /// </summary>
    static ushort NameRefusal(GameServer server, Account account, string name, string what)
    {
        int bytes = Encoding.UTF8.GetByteCount(name);
        string why = null;
        ushort result = RegisterOk;
        if (name.Trim().Length == 0 || bytes > NameBytes) { why = "name length"; result = RegisterNameLength; }
        else if (bytes < NameMinBytes) { why = "name shorter than " + NameMinBytes + " bytes"; result = RegisterNameShort; }
        else
        {
            foreach (CData_Undueword_Element word in ServerTables.Get<CData_Undueword>().GetAll().Values)
            {
                if (name.Contains(word.m_Unduewords)) { why = name + " holds \"" + word.m_Unduewords + "\""; result = RegisterNameInvalid; break; }
            }
        }
        foreach (Account other in server.Accounts.Values)
        {
            if (result == RegisterOk && other.Zone == account.Zone && other.Name == name)
            {
                why = name + " is taken in zone " + account.Zone;
                result = RegisterNameTaken;
            }
        }
        if (why != null) { server.Log(what + " refused: " + why); }
        return result;
    }

    // 1156: 22 bytes of the new name -> 5070: the 22 bytes, u16 result (Enum_Register_Name). The name rule is the
    // create-player's; the record keeps the new name and counts the renames (5001's count the rename page reads).
    static void Rename(Session session, Packet body)
    {
        Account account = session.Account;
        if (account == null || account.Name.Length == 0) { return; }
        byte[] raw = new byte[NameBytes];
        body.GetBytes(raw);
        string name = Encoding.UTF8.GetString(raw).TrimEnd('\0');
        ushort result = RenameResults[NameRefusal(session.Server, account, name, "rename of " + account.Name)];
        if (result == 0)
        {
            session.Server.Log("rename: " + account.Name + " is now " + name);
            account.Name = name;
            account.FreeTalkCount++;
        }
        Packet p = new Packet();
        p.PutBytes(raw);
        p.PutUShort(result);
        session.Send(MessageKind.ID_S2C_RegisterName, p);
    }

    // 1157: u8 type (1 a head, 2 a frame), u8 id -> 5071 the same two bytes once the record has it. PlayerHead's row
    // says who may have it (the lists of PlayerHead.CanChangeHeroHead and CanChangeHeadQulity); else a 5028 tip.
    static void ChangeHead(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        byte type = body.GetByte();
        byte id = body.GetByte();
        CData_PlayerHead_Element row = ServerTables.Get<CData_PlayerHead>().GetValue_ByHeadTypeAndHeadID(type, id);
        HeroRecord hero;
        bool open = !row.GetError() && (type == 1
            ? (row.m_ConditionType == 1 && (row.m_ConditionValue2 == 10 || (a.Heroes.TryGetValue(id, out hero) && hero.Quality >= row.m_ConditionValue2)))
                || (row.m_ConditionType == 2 && a.CommandLevel >= row.m_ConditionValue1)
            : (row.m_ConditionType == 1 && a.VipLevel >= row.m_ConditionValue1) || (row.m_ConditionType == 2 && a.CommandLevel >= row.m_ConditionValue1));
        if (!open)
        {
            session.Server.Log((type == 1 ? "head " : "frame ") + id + " refused for " + a.Name + ": not unlocked");
            session.Tip(Session.TipHeadLocked);
            return;
        }
        if (type == 1) { a.HeadId = id; } else { a.FrameId = id; }
        session.Server.Log(a.Name + " takes " + (type == 1 ? "head " : "frame ") + id + " (" + row.m_HeadIcon + ")");
        session.Send(MessageKind.ID_S2C_CHANGE_HEAD_RET, Bytes(type, id));
    }

    // 1299: str new identity (the platform account), str token (the sign-in's, from FBLoginServerAdd) -> 5218 u16:
    // 0 bound, else the ShowMessage id the client shows (11002 a token the sign-in did not give, 1006 an identity
    // that is another account of the zone). The token is the one the sign-in gave the identity; once bound, the
    // identity signs in as this account.
    static void BindAccount(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        string identity = Session.ReadString(body);
        string token = Session.ReadString(body);
        GameServer server = session.Server;
        string key = a.Zone + ":" + identity;
        Account other;
        ushort result = (server.Accounts.TryGetValue(key, out other) || server.Bindings.TryGetValue(key, out other)) && other != a ? BindTaken
            : identity.Length == 0 || !server.CheckToken(identity, token) ? BindBadToken
            : (ushort)0;
        if (result == 0)
        {
            server.Bindings[key] = a;
        }
        server.Log("bind " + a.Key + " to " + identity + ": result " + result);
        session.Send(MessageKind.ID_S2C_RES_BIND_ACCOUNT, UShort(result));
    }

    /// <summary>5218's refusals: ShowMessage ids.</summary>
    const ushort BindBadToken = 11002, BindTaken = 1006;
    /// <summary>The lord rank's blood: the item LordRank spends (its m_UPDATAITEMID).</summary>
    public const int LordItem = 40;
    /// <summary>Lords' crit multipliers, in the order of their weights m_1rate, m_2rate, m_3rate, m_10rate.</summary>
    static readonly int[] LordCrits = { 1, 2, 3, 10 };

    // 1160: u8 items to use (the next Lords row's m_OneTimeUseItemNum) -> 5074: u32 exp added, u8 the crit multiplier.
    // The next rank's row sets the price in item 40 (taken, 5021); each item gives one command exp, times the crit drawn
    // by the row's weights (Items.Random). The command level follows Lords m_LordExp as the client counts it
    // (LordRank.CulcCurLordLv). No next row, or too few items: a 5028 tip.
    static void AddLordExp(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        body.GetByte();
        CData_Lords lords = ServerTables.Get<CData_Lords>();
        CData_Lords_Element next = lords.GetValue_ByLordLv(a.CommandLevel + 1);
        if (next.GetError() || !Heroes.Has(a, LordItem, next.m_OneTimeUseItemNum))
        {
            session.Server.Log("lord rank of " + a.Name + " refused: " + (next.GetError() ? "top rank " + a.CommandLevel : "needs " + next.m_OneTimeUseItemNum + " of item " + LordItem + ", has " + a.ItemCount(LordItem)));
            session.Tip(next.GetError() ? Session.TipLordTop : Heroes.TipNoItem);
            return;
        }
        Heroes.Take(session, LordItem, next.m_OneTimeUseItemNum, 0);
        int[] weights = { next.m_1rate, next.m_2rate, next.m_3rate, next.m_10rate };
        int crit = Modes.Draw(weights, Items.Random);
        int exp = next.m_OneTimeUseItemNum * LordCrits[crit];
        byte level = a.CommandLevel;
        a.CommandExp += exp;
        while (!lords.GetValue_ByLordLv(a.CommandLevel + 1).GetError() && a.CommandExp >= lords.GetValue_ByLordLv(a.CommandLevel + 1).m_LordExp)
        {
            a.CommandLevel++;
        }
        session.Server.Log("lord rank of " + a.Name + ": " + next.m_OneTimeUseItemNum + " of item " + LordItem + " give " + exp + " exp (x" + LordCrits[crit] + "), exp " + a.CommandExp + ", level " + level + (a.CommandLevel != level ? " -> " + a.CommandLevel : string.Empty));
        Packet p = new Packet();
        p.PutUInt((uint)exp);
        p.PutByte((byte)LordCrits[crit]);
        session.Send(MessageKind.ID_S2C_ADD_LORD_EXP_RET, p);
    }

    /// <summary>
    /// A hero as the player gets it: level 1 at the hero's first quality step, its equipment slots at intensify 0; its skills (Hero m_BornSkill after the
    /// normal attack, the client's slots 1-4) at level 1, the first of them its m_UseSkill.
    /// </summary>
    public static HeroRecord NewHero(byte heroId)
    {
        HeroRecord hero = new HeroRecord();
        hero.Id = heroId;
        int quality = int.MaxValue;
        foreach (int step in ServerTables.Get<CData_HeroQuality>().GetValue_ByID(heroId).Keys)
        {
            quality = Math.Min(quality, step);
        }
        hero.Quality = (byte)(quality == int.MaxValue ? 1 : quality);
        for (int i = 0; i < EquipSlots; i++) { hero.EquipLevels.Add(0); }
        CData_Hero_Element row = ServerTables.Get<CData_Hero>().GetValue_ByID(heroId);
        if (!row.GetError())
        {
            hero.SkillId = (uint)row.m_UseSkill;
            for (int i = 1; row.m_BornSkill != null && i < row.m_BornSkill.Length; i++) { hero.SkillLevels.Add(1); }
        }
        return hero;
    }

    /// <summary>5001 in the client's read order (C2SMsgLoginData.UnSerialize).</summary>
    public static Packet LoginData(Account a, short flag)
    {
        Packet p = new Packet();
        p.PutShort(flag);
        p.PutUInt(GameServer.Now());
        p.PutInt(0);
        // The client keeps the player's name as the server's C string, with its closing zero (GetStrTextTrim, the mail's greeting).
        p.PutString(a.Name);
        p.PutByte(a.Level);
        p.PutInt(a.Exp);
        p.PutByte(a.CommandLevel);
        p.PutInt(a.CommandExp);
        p.PutByte(a.VipLevel);
        p.PutInt(a.VipExp);
        p.PutInt(a.Diamond);
        p.PutInt(a.Gold);
        p.PutInt(a.Stamina);
        p.PutInt(a.ArenaGold);
        p.PutInt(a.CrusadeGold);
        p.PutInt(a.MedalGold);
        p.PutInt(a.KingMedal);
        p.PutInt(a.HunterMoney);
        p.PutUShort(a.PvpBestRank);
        p.PutByte(a.PvpCount);
        p.PutUInt(a.LastPvpTime);
        p.PutByte(a.FreeTalkCount);
        p.PutByte(a.NewMailFlag);
        p.PutByte(a.HeadId);
        p.PutByte(a.FrameId);
        p.PutByte(a.CurrentMap);
        p.PutByte(a.CurrentEliteMap);
        p.PutByte(a.CurrentStage);
        p.PutByte(a.CurrentEliteStage);
        p.PutUInt(a.GoldFlag);
        p.PutUInt(a.ShopTimeA);
        p.PutUInt(a.ShopTimeB);
        p.PutByte(a.MainHeroId);
        p.PutUInt(a.TotalCash);
        p.PutByte(a.RookieStep);
        p.PutUInt(a.CreateTime);
        p.PutUInt(a.BarDiamond);
        p.PutByte(a.AchievePassNum);
        p.PutUShort((ushort)a.Bag.Count);
        foreach (KeyValuePair<int, int> item in a.Bag)
        {
            p.PutShort((short)item.Key);
            p.PutUShort((ushort)Math.Min(item.Value, ushort.MaxValue));
        }
        p.PutUShort((ushort)a.Achievements.Count);
        foreach (KeyValuePair<byte, AchievementRecord> achievement in a.Achievements)
        {
            p.PutByte(achievement.Value.Index);
            p.PutByte(achievement.Value.Received);
            p.PutInt(achievement.Value.Value);
        }
        p.PutUShort((ushort)a.Tasks.Count);
        foreach (KeyValuePair<int, int> task in a.Tasks)
        {
            p.PutInt(task.Key);
            p.PutInt(task.Value);
        }
        p.PutUShort((ushort)a.Dragons.Count);
        foreach (DragonRecord dragon in a.Dragons)
        {
            p.PutByte(dragon.Id);
            p.PutByte(dragon.Level);
            p.PutInt(dragon.Exp);
            p.PutByte(dragon.FeedCount);
            p.PutByte(dragon.SkillLevel);
        }
        p.PutByte(a.FashionId);
        p.PutUInt(a.OwnedFashionMask);
        p.PutUShort((ushort)a.RandAttrs.Count);
        foreach (ushort attr in a.RandAttrs) { p.PutUShort(attr); }
        p.PutUShort((ushort)a.LastRandAttrs.Count);
        foreach (short attr in a.LastRandAttrs) { p.PutShort(attr); }
        p.PutUShort((ushort)a.Treasures.Count);
        foreach (byte treasure in a.Treasures) { p.PutByte(treasure); }
        p.PutUShort((ushort)a.Guns.Count);
        foreach (GunRecord gun in a.Guns)
        {
            p.PutByte(gun.Level);
            p.PutUInt(gun.SkillId);
        }
        for (int i = 0; i < 32; i++) { p.PutByte(a.ShopFlags[i]); }
        return p;
    }

    // 1100 -> 5014: the heroes in the client's read order (C2SMsgHeroListRet.UnSerialize).
    static void HeroList(Session session, Packet body)
    {
        if (session.Account == null) { return; }
        session.Send(MessageKind.ID_S2C_ENTERHEROHALL, HeroListData(session.Account));
    }

    public static Packet HeroListData(Account a)
    {
        Packet p = new Packet();
        p.PutUShort((ushort)a.Heroes.Count);
        foreach (HeroRecord h in a.Heroes.Values)
        {
            p.PutByte(h.Id);
            p.PutByte(h.Level);
            p.PutInt(h.Exp);
            p.PutByte(h.Quality);
            p.PutByte(h.Stage);
            p.PutByte(h.EquipMask);
            p.PutUShort((ushort)h.Awakes.Count);
            foreach (ushort awake in h.Awakes) { p.PutUShort(awake); }
            p.PutUShort((ushort)h.EquipLevels.Count);
            foreach (byte level in h.EquipLevels) { p.PutByte(level); }
            p.PutUShort((ushort)h.SkillLevels.Count);
            foreach (byte level in h.SkillLevels) { p.PutByte(level); }
            p.PutUInt(h.SkillId);
            p.PutInt(h.BossTowerHp);
            p.PutUShort((ushort)h.CheatSkills.Count);
            foreach (byte level in h.CheatSkills) { p.PutByte(level); }
            p.PutByte(h.CheatOrder);
        }
        return p;
    }

    // 1005 -> 5005 u16 result.
    static void Hello(Session session, Packet body)
    {
        session.Send(MessageKind.ID_S2C_RESPONSEHELLO, UShort(0));
    }

    // 1009 (i16 n + n bytes: the sign of the last 9008) -> 5092 u16 result: 0 the session goes on, 1 back to login.
    static void VerifySign(Session session, Packet body)
    {
        short n = body.GetShort();
        byte[] raw = new byte[Math.Max((int)n, 0)];
        body.GetBytes(raw);
        string sign = Encoding.UTF8.GetString(raw).TrimEnd('\0');
        foreach (Account account in session.Server.Accounts.Values)
        {
            if (sign.Length > 0 && account.Sign == sign)
            {
                session.Account = account;
                session.Name = account.Key;
                session.PlayerId = account.Id;
                session.DialogId = 0;
                session.Server.Log("reconnect: " + account.Key + " goes on");
                session.Send(MessageKind.ID_S2C_RES_VERIFYSIGN, UShort(0));
                return;
            }
        }
        session.Server.Log("reconnect refused: unknown sign");
        session.Send(MessageKind.ID_S2C_RES_VERIFYSIGN, UShort(1));
    }

    // 1003 -> 5003 (no body read; its header gives the client dialog id -1, not logged in). The sign ends.
    static void Logout(Session session, Packet body)
    {
        if (session.Account != null)
        {
            session.Server.Log("logout: " + session.Account.Key);
            session.Account.Sign = null;
        }
        session.DialogId = -1;
        session.Send(MessageKind.ID_S2C_RESPONSELOGOUT, null);
        session.Account = null;
    }

    public static Packet UShort(ushort value)
    {
        Packet p = new Packet();
        p.PutUShort(value);
        return p;
    }

    public static Packet Bytes(params byte[] values)
    {
        Packet p = new Packet();
        foreach (byte b in values) { p.PutByte(b); }
        return p;
    }

    #region Main city: the first-login burst (GameAllEx.StartGame.cs StartGame) and the welcome notice; one method per request, each group moves its own
    // Each reply is written in the client's read order from the record's fields below (their values as a new player has
    // them: zero counters, empty lists); the groups that own a job move its method and fields into their file.
    static void RegisterCity(GameServer server)
    {
        server.On(MessageKind.ID_C2S_REQ_ELITE_FLAG, EliteFlags);
        server.On(MessageKind.ID_C2S_REQ_PET_INFO, PetInfo);
        server.On(MessageKind.ID_C2S_REQ_EQUIP_MONEYS, EquipMoneys);
        server.On(MessageKind.ID_C2S_REQ_OPEN_FUNCTION_INFO, OpenFunctionInfo);
    }

    /// <summary>The world notice (9007) the city gets on each login: type 0 (WorldNoticeGlobal shows its text), the text ParameterConfig WelcomeNotice with {0} the player's name.</summary>
    public static void WelcomeNotice(Session session)
    {
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("WelcomeNotice");
        if (row.GetError()) { return; }
        Packet p = new Packet();
        p.PutByte(0);
        p.PutStringNoZeroEnd(string.Empty);
        p.PutUInt(0);
        p.PutUInt(0);
        p.PutUInt(0);
        p.PutStringNoZeroEnd(string.Format(row.m_Value, session.Account.Name));
        session.Send(MessageKind.ID_S2C_WORLDNOTICE, p);
    }

    // 1192 -> 5107: 3 x 6 elite flags, no count (CSMsgResponseEliteFlag).
    static void EliteFlags(Session session, Packet body)
    {
        if (session.Account == null) { return; }
        Packet p = new Packet();
        p.PutBytes(session.Account.EliteFlags);
        session.Send(MessageKind.ID_S2C_RES_ELITE_FLAG, p);
    }

    // 1193 -> 5108: u8 pet in use, i16 n x {u8 id, u8 level, u32 exp} (CCSMsgResponsePetInfo). The last reply to the
    // hero list (GetHeroList_ReceiveEvent sends 1193), so the welcome notice follows it.
    static void PetInfo(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        Packet p = new Packet();
        p.PutByte(a.PetInUse);
        p.PutShort((short)a.Pets.Count);
        foreach (PetRecord pet in a.Pets)
        {
            p.PutByte(pet.Id);
            p.PutByte(pet.Level);
            p.PutUInt(pet.Exp);
        }
        session.Send(MessageKind.ID_S2C_RES_PET_INFO, p);
        WelcomeNotice(session);
    }

    // 1263 -> 5181: u32, u32 the two equipment moneys (CSMsgResEquipMoneys).
    static void EquipMoneys(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        Packet p = new Packet();
        p.PutUInt(a.EquipMoney1);
        p.PutUInt(a.EquipMoney2);
        session.Send(MessageKind.ID_S2C_RES_EQUIP_MONEYS, p);
    }

    // 1270 -> 5188: u8 notify (0 a reply), u16 n x u16 opened function ids (CCSMsgResOpenFunctionInfo).
    static void OpenFunctionInfo(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        Items.OpenHotDraw(a);
        Packet p = new Packet();
        p.PutByte(0);
        p.PutUShort((ushort)a.OpenFunctions.Count);
        foreach (ushort id in a.OpenFunctions) { p.PutUShort(id); }
        session.Send(MessageKind.ID_S2C_RES_OPEN_FUNCTION_INFO, p);
    }

    #endregion
}

/// <summary>The login's and the main city's own fields of the record.</summary>
public sealed partial class Account
{
    /// <summary>The sign of the last 9008: a reconnect (1009) with it goes on with this account.</summary>
    public string Sign;

    // The main city's first requests (to move to the groups that own them).
    /// <summary>The 3 x 6 elite achievement flags (5107).</summary>
    public byte[] EliteFlags = new byte[18];
    public byte PetInUse;
    public readonly List<PetRecord> Pets = new List<PetRecord>();
    public uint EquipMoney1;
    public uint EquipMoney2;
    public uint WorldBloodParty;
    public readonly List<ushort> OpenFunctions = new List<ushort>();
}

public sealed class PetRecord
{
    public byte Id;
    public byte Level;
    public uint Exp;
}
