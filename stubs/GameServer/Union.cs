// Stand-in for the game's server: the union: create (name checked), apply and accept, members, build
// (prayer) and level, the sacred beast (boss feed, its skills), leave and kick; union PvP: the war between
// the unions the stand-in holds, a fight against another union's member, the points. Every cost and gain
// comes from the union tables (UnionExp, UnionAddExp, UnionSacred, UnionSkill, UnionMatchNum, Present)
// and ParameterConfig.
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>One union the stand-in holds.</summary>
public sealed class UnionRecord
{
    public uint Id;
    public string Name = string.Empty;
    public string Declare = string.Empty;
    public string Notice = string.Empty;
    public byte Icon;
    public byte Level = 1;
    public uint Exp;
    /// <summary>Today's prayer progress (the UnionExp row's m_AddExpProgress thresholds).</summary>
    public ushort Progress;
    /// <summary>The union's points in the union PvP.</summary>
    public uint BattlePoint;
    /// <summary>Members in the order they joined, with their job (UNION_POSITION: 0 member, 5 deputy, 10 leader).</summary>
    public readonly List<Account> Members = new List<Account>();
    public readonly Dictionary<Account, byte> Jobs = new Dictionary<Account, byte>();
    public readonly List<Account> Applicants = new List<Account>();
    public readonly List<string> News = new List<string>();
    /// <summary>The sacred beast: level, exp, the feeds so far and the skill levels by skill type.</summary>
    public byte BossLevel = 1;
    public uint BossExp;
    public readonly List<BossFeed> BossNews = new List<BossFeed>();
    public readonly SortedDictionary<ushort, ushort> BossSkills = new SortedDictionary<ushort, ushort>();
    /// <summary>The finals of the week FinalWeek: the points the union took there, the power floor the leader set in each area, the placed teams.</summary>
    public uint FinalWeek;
    public uint FinalPoints;
    public readonly uint[] FinalPowerLimit = new uint[3];
    public readonly List<FinalPosition> FinalPositions = new List<FinalPosition>();

    public Account Leader
    {
        get
        {
            foreach (Account a in Members)
            {
                if (Jobs[a] == global::Union.Leader)
                {
                    return a;
                }
            }
            return null;
        }
    }
}

/// <summary>One feed of the sacred beast (GroupBossNews).</summary>
public sealed class BossFeed
{
    public uint No;
    public string Name = string.Empty;
    public uint Time;
    public byte Crit;
    public uint Exp;
    public uint Contribution;
}

public sealed partial class Account
{
    public UnionRecord Union;
    /// <summary>The union currency (money 62).</summary>
    public uint UnionMoney;
    /// <summary>What the account gave its union (prayers, feeds).</summary>
    public uint UnionContribution;
    /// <summary>The account prayed today; the progress rewards it took today.</summary>
    public bool UnionPrayed;
    public readonly HashSet<byte> UnionPrayRewards = new HashSet<byte>();
    /// <summary>Union PvP: the defending team (18 slots), its gun and pet, the points, today's fights and those bought, the opponents last offered.</summary>
    public byte[] UnionPvpDefence = new byte[18];
    public byte UnionPvpGunId;
    public byte UnionPvpPetId;
    public uint UnionPvpBasePoint;
    public int UnionPvpExtraPoint;
    public byte UnionPvpBattles;
    public byte UnionPvpBattlesBought;
    public readonly List<Account> UnionOpponents = new List<Account>();
    /// <summary>The teams the account signed for the union finals.</summary>
    public readonly List<FinalTeam> FinalTeams = new List<FinalTeam>();
    /// <summary>The claimed union PvP points rewards: bit 16 + n for the n-th UnionBattlePointReward row (5132's flag word, CUnionPvpReward).</summary>
    public uint UnionPvpRewardBits;
    /// <summary>The heroes the account attacked with in the finals of week FinalUsedWeek, and the point it is attacking.</summary>
    public uint FinalUsedWeek;
    public readonly List<byte> FinalUsedHeroes = new List<byte>();
    public FinalPosition FinalAttack;
}

/// <summary>A point of a union's side in the finals (CFinalPosData): the member's team placed there, and the attack on it.</summary>
public sealed class FinalPosition
{
    public byte Area;
    public byte Pos;
    public Account Defender;
    public FinalTeam Team;
    /// <summary>enumFinalPosStatus: 0 not attacked, 1 fighting, 2 taken by the attacker, 3 held.</summary>
    public byte Status;
    /// <summary>The member of the other union its leader called to attack this point (0: anyone).</summary>
    public uint AttackLimit;
    public Account Attacker;
    public readonly List<byte> AttackHeroes = new List<byte>();
}

/// <summary>A team signed for the union finals: its id, the slot the client shows it in, pet, gun and heroes.</summary>
public sealed class FinalTeam
{
    public byte TeamId;
    public byte ClientTeamId;
    public byte PetId;
    public byte GunId;
    public readonly List<byte> Heroes = new List<byte>();
}

public sealed partial class GameServer
{
    /// <summary>The unions, in the order they were created. Guarded by Lock.</summary>
    public readonly List<UnionRecord> Unions = new List<UnionRecord>();
    public uint NextUnionId = 1;
    /// <summary>
    /// The finals of the week FinalsWeek: the two unions that meet (fixed when the teams are placed), whether the end was
    /// settled (places and rewards), and the four places before and after the last finals (5176).
    /// </summary>
    public uint FinalsWeek;
    public UnionRecord[] FinalPair;
    public bool FinalsSettled;
    public readonly List<UnionRecord> FinalBefore = new List<UnionRecord>();
    public readonly List<UnionRecord> FinalAfter = new List<UnionRecord>();
}

public static class Union
{
    /// <summary>Union list rows a page.</summary>
    const int PageSize = 10;
    /// <summary>News lines a union keeps; boss feeds a union keeps (the client keeps 20).</summary>
    const int NewsKept = 20;
    /// <summary>The jobs (CUnion.UNION_POSITION): member, deputy, leader.</summary>
    public const byte Member = 0;
    public const byte Deputy = 5;
    public const byte Leader = 10;
    /// <summary>The finals' stages (CUnionPvpFinal: the map's CUnionPvpFinalState.ProgressState is the stage - 1): the members sign their teams, the two unions are drawn, the leaders place the teams, call attackers, the battle, the end.</summary>
    public const byte FinalStageSign = 0;
    public const byte FinalStageDrawn = 1;
    public const byte FinalStagePlace = 2;
    public const byte FinalStageCall = 3;
    public const byte FinalStageBattle = 4;
    public const byte FinalStageEnd = 5;
    /// <summary>The map's areas (enumGroupAreaType), the teams a member signs at most, the places 5176 lists.</summary>
    const byte FinalAreas = 3;
    const int FinalTeamsEach = 3;
    const int FinalPlaces = 4;
    /// <summary>A point's status (enumFinalPosStatus) and the finals battle's end (enumGroupFinalEnd).</summary>
    public const byte FinalInit = 0;
    public const byte FinalFighting = 1;
    public const byte FinalTaken = 2;
    public const byte FinalHeld = 3;
    const byte FinalEndWin = 1;
    const byte FinalEndFailed = 2;
    /// <summary>The finals' refusals beside the stand-in's (ShowMessage): only a leader or deputy arranges; that point or team is not free.</summary>
    public const byte TipFinalArrange = 201;
    public const byte TipFinalPoint = 202;
    /// <summary>A beast skill's refused raise (ShowMessage): the beast is below the level's m_sacred_lv.</summary>
    public const byte TipBeastLevel = 203;
    /// <summary>The first claimed bit of the points rewards in 5132's flag word; players the rank lists; the reasons of the gifts' 5021 and the place rewards' UnionMatchReward types.</summary>
    const int RewardBit = 16;
    const int RankListed = 50;
    const byte BagGift = 2;
    const int UnionPlaceReward = 1;
    const int PlayerPlaceReward = 3;
    /// <summary>The fixed text blocks of the declaration and the notice, closing zero included (CUnionCreate).</summary>
    const int DeclareBlock = 30 * 2 + 1;
    const int NoticeBlock = 60 * 2 + 1;

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_INFO, GetInfo);
        server.On(MessageKind.ID_C2S_REQ_SEARCH_GROUP, Search);
        server.On(MessageKind.ID_C2S_REQ_CREATE_GROUP, Create);
        server.On(MessageKind.ID_C2S_REQ_JOIN_GROUP, Join);
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_MEMBERS, (s, b) => SendMembers(s));
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, (s, b) => Applicants(s));
        server.On(MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, Process);
        server.On(MessageKind.ID_C2S_REQ_QUIT_GROUP, (s, b) => Quit(s));
        server.On(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, Kick);
        server.On(MessageKind.ID_C2S_REQ_APPOINT_GROUP_JOB, Appoint);
        server.On(MessageKind.ID_C2S_REQ_MODIFY_GROUP_DECLARE, (s, b) => Modify(s, b, true));
        server.On(MessageKind.ID_C2S_REQ_MODIFY_GROUP_NOTICE, (s, b) => Modify(s, b, false));
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_NEWS_LIST, (s, b) => News(s));
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_TIP, (s, b) => Tip(s));
        server.On(MessageKind.ID_C2S_RES_GROUP_PRAY, Pray);
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_PRAY_REWARD, PrayReward);
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_MONEY, (s, b) => GroupMoney(s));
        server.On(MessageKind.ID_C2S_REQ_GROUP_BOSS_INFO, (s, b) => BossInfo(s));
        server.On(MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS, FeedBoss);
        server.On(MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL, BossSkillUp);
        server.On(MessageKind.ID_C2S_REQ_GROUP_SKILL_INFO, (s, b) => s.Send(MessageKind.ID_S2C_RES_GROUP_SKILL_INFO, new Packet()));
        server.On(MessageKind.ID_C2S_REQ_GROUP_BATTLE_INFO, (s, b) => BattleInfo(s));
        server.On(MessageKind.ID_C2S_REQ_GROUP_BATTLE_CHANGE_DEF, ChangeDefence);
        server.On(MessageKind.ID_C2S_REQ_GROUP_BATTLE_OPPONENT, (s, b) => Opponents(s));
        server.On(MessageKind.ID_C2S_REQ_GROUP_BATTLE_START, BattleStart);
        server.On(MessageKind.ID_C2S_REQ_BUY_GROUP_BATTLE, (s, b) => BuyBattle(s));
        server.On(MessageKind.ID_C2S_REQ_GET_GROUP_RANK, GroupRank);
        server.On(MessageKind.ID_C2S_REQ_FINAL_OPEN_FLAG, (s, b) => FinalOpenFlag(s));
        server.On(MessageKind.ID_C2S_REQ_FINAL_OPPOGROUP, (s, b) => FinalOpponent(s));
        server.On(MessageKind.ID_C2S_REQ_FINAL_POS, FinalPositions);
        server.On(MessageKind.ID_C2S_REQ_FINAL_RANK, FinalRank);
        server.On(MessageKind.ID_C2S_REQ_FINAL_GET_MYTEAM, (s, b) => FinalMyTeams(s));
        server.On(MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, FinalSignTeams);
        server.On(MessageKind.ID_C2S_REQ_FINAL_GET_ALLTEAM, (s, b) => FinalAllTeams(s));
        server.On(MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, FinalPlace);
        server.On(MessageKind.ID_C2S_REQ_FINAL_CANCELTEAM, FinalWithdraw);
        server.On(MessageKind.ID_C2S_REQ_FINAL_KEYDISPTEAM, (s, b) => FinalPlaceAll(s));
        server.On(MessageKind.ID_C2S_REQ_FINAL_DISPROLE, FinalCallAttacker);
        server.On(MessageKind.ID_C2S_REQ_FINAL_DISPPOWER, FinalPower);
        server.On(MessageKind.ID_C2S_REQ_FINAL_USEDHERO, (s, b) => FinalUsedHeroes(s));
        server.On(MessageKind.ID_C2S_REQ_FINAL_START, FinalStart);
        server.On(MessageKind.ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD, PointReward);
        server.On(MessageKind.ID_C2S_REQ_PLAYER_GP_RANK, PlayerRank);
        MessageHandler earlier = server.HandlerOf(MessageKind.ID_C2S_BATTLE_OVER);
        server.On(MessageKind.ID_C2S_BATTLE_OVER, (s, b) =>
        {
            if (!BattleOver(s, b) && earlier != null)
            {
                b.Rewind();
                earlier(s, b);
            }
        });
    }

    /// <summary>The name of the account's union, or empty.</summary>
    public static string NameOf(Account a)
    {
        return a.Union == null ? string.Empty : a.Union.Name;
    }

    // ---- rules ----

    /// <summary>A ParameterConfig value as a number, or fallback when the row is missing.</summary>
    public static int Parameter(string key, int fallback)
    {
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex(key);
        int value;
        return !row.GetError() && int.TryParse(row.m_Value, out value) ? value : fallback;
    }

    /// <summary>Why a union may not be created with that name (null if it may): its UTF-8 length (4 to 22 bytes, as the create screen checks) and that no union has it yet.</summary>
    public static string CheckName(GameServer server, string name)
    {
        int bytes = Encoding.UTF8.GetByteCount(name);
        if (name.Trim().Length == 0 || bytes < 4 || bytes > ClientComm.m_MAXNAMELENGTH)
        {
            return "a name takes 4 to " + ClientComm.m_MAXNAMELENGTH + " bytes";
        }
        foreach (UnionRecord u in server.Unions)
        {
            if (string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase))
            {
                return "the name is taken";
            }
        }
        return null;
    }

    /// <summary>Members a union of that level takes (UnionExp m_MaxNum).</summary>
    public static int MaxMembers(int level)
    {
        CData_UnionExp_Element row = ServerTables.Get<CData_UnionExp>().GetValue_ByUnionLevel(level);
        return row.GetError() ? 0 : row.m_MaxNum;
    }

    /// <summary>Adds union exp and raises the level while the exp reaches the level's need (UnionExp m_NeedExp) and a next level exists.</summary>
    public static void AddExp(UnionRecord u, uint exp)
    {
        u.Exp += exp;
        CData_UnionExp table = ServerTables.Get<CData_UnionExp>();
        while (true)
        {
            CData_UnionExp_Element row = table.GetValue_ByUnionLevel(u.Level);
            if (row.GetError() || row.m_NeedExp <= 0 || u.Exp < row.m_NeedExp || table.GetValue_ByUnionLevel(u.Level + 1).GetError())
            {
                return;
            }
            u.Exp -= (uint)row.m_NeedExp;
            u.Level++;
            AddNews(u, "The union reached level " + u.Level);
        }
    }

    /// <summary>Feeds the beast: the exp and contribution of the feed's crit tier, and the levels it reaches (UnionSacred m_exp).</summary>
    public static void AddBossExp(UnionRecord u, uint exp)
    {
        u.BossExp += exp;
        CData_UnionSacred table = ServerTables.Get<CData_UnionSacred>();
        while (true)
        {
            CData_UnionSacred_Element row = table.GetValue_Bylv(u.BossLevel);
            if (row.GetError() || row.m_exp <= 0 || u.BossExp < row.m_exp || table.GetValue_Bylv(u.BossLevel + 1).GetError())
            {
                return;
            }
            u.BossExp -= (uint)row.m_exp;
            u.BossLevel++;
        }
    }

    static void AddNews(UnionRecord u, string line)
    {
        u.News.Add(GameServer.Time.ToString("MM-dd HH:mm") + " " + line);
        if (u.News.Count > NewsKept)
        {
            u.News.RemoveAt(0);
        }
    }

    static void Join(UnionRecord u, Account a, byte job)
    {
        u.Members.Add(a);
        u.Jobs[a] = job;
        a.Union = u;
        foreach (Account other in new List<Account>(u.Applicants))
        {
            if (other == a)
            {
                u.Applicants.Remove(other);
            }
        }
    }

    /// <summary>Takes a member out; a leaving leader hands the union to the member who joined first; the last one out ends the union.</summary>
    public static void Leave(GameServer server, UnionRecord u, Account a)
    {
        bool wasLeader = u.Jobs[a] == Leader;
        u.Members.Remove(a);
        u.Jobs.Remove(a);
        a.Union = null;
        if (u.Members.Count == 0)
        {
            server.Unions.Remove(u);
            server.Log("union: " + u.Name + " is empty and ends");
            return;
        }
        if (wasLeader)
        {
            u.Jobs[u.Members[0]] = Leader;
            AddNews(u, u.Members[0].Name + " leads the union");
        }
    }

    // ---- handlers: the union itself ----

    static void GetInfo(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte type = body.GetByte();
        byte page = body.GetByte();
        if (type == 0 && me.Union != null)
        {
            SendInfo(session, me);
            SendMembers(session);
            return;
        }
        GameServer server = session.Server;
        List<UnionRecord> list = new List<UnionRecord>();
        for (int i = page * PageSize; i < server.Unions.Count && list.Count < PageSize; i++)
        {
            list.Add(server.Unions[i]);
        }
        SendList(session, page, list);
    }

    static void Search(Session session, Packet body)
    {
        if (session.Account == null)
        {
            return;
        }
        string name = FixedString(body, ClientComm.m_MAXNAMELENGTH);
        List<UnionRecord> list = new List<UnionRecord>();
        uint id;
        foreach (UnionRecord u in session.Server.Unions)
        {
            if (u.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0 || (uint.TryParse(name, out id) && u.Id == id))
            {
                list.Add(u);
            }
        }
        session.Server.Log("union: search \"" + name + "\" finds " + list.Count);
        SendList(session, 0, list);
    }

    static void Create(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        string name = FixedString(body, ClientComm.m_MAXNAMELENGTH).Trim();
        string declare = FixedString(body, DeclareBlock).Trim();
        byte icon = body.GetByte();
        int price = Parameter("GroupCreatePrice", 0);
        string refused = me.Union != null ? "already in a union" : CheckName(server, name);
        if (refused == null && me.VipLevel < Parameter("GroupVipLimit", 0))
        {
            refused = "VIP level too low";
        }
        if (refused == null && me.Diamond < price)
        {
            refused = "not enough diamonds";
        }
        Packet p = new Packet();
        if (refused != null)
        {
            server.Log("union: " + me.Name + " may not create \"" + name + "\": " + refused);
            p.PutByte(0);
            session.Send(MessageKind.ID_S2C_RES_CREATE_GROUP, p);
            return;
        }
        UnionRecord u = new UnionRecord();
        u.Id = server.NextUnionId++;
        u.Name = name;
        u.Declare = declare;
        u.Icon = icon;
        server.Unions.Add(u);
        foreach (UnionRecord other in server.Unions)
        {
            other.Applicants.Remove(me);
        }
        Join(u, me, Leader);
        AddNews(u, me.Name + " founded the union");
        if (price > 0)
        {
            Pvp.ChangeMoney(session, me, MoneyID.Money_ID_Diamond, -price);
        }
        server.Log("union: " + me.Name + " created \"" + name + "\" (id " + u.Id + ") for " + price + " diamonds");
        p.PutByte(1);
        session.Send(MessageKind.ID_S2C_RES_CREATE_GROUP, p);
        SendInfo(session, me);
    }

    static void Join(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint id = body.GetUInt();
        UnionRecord u = Find(server, id);
        string refused = null;
        if (me.Union != null)
        {
            refused = "already in a union";
        }
        else if (u == null)
        {
            refused = "no such union";
        }
        else if (u.Members.Count >= MaxMembers(u.Level))
        {
            refused = "the union is full";
        }
        else if (me.Level < Parameter("UnionJoinLvLimited", 0))
        {
            refused = "level too low";
        }
        if (refused == null && !u.Applicants.Contains(me))
        {
            u.Applicants.Add(me);
        }
        server.Log("union: " + me.Name + (refused == null ? " applies to " + u.Name : " may not apply to union " + id + ": " + refused));
        Packet p = new Packet();
        p.PutByte((byte)(refused == null ? 1 : 0));
        p.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RES_JOIN_GROUP, p);
    }

    static void Applicants(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        List<Account> list = me.Union != null && me.Union.Jobs[me] != Member ? me.Union.Applicants : new List<Account>();
        Packet p = new Packet();
        WritePlayers(p, list, null);
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_LIST, p);
    }

    static void Process(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint accountId = body.GetUInt();
        byte op = body.GetByte();
        UnionRecord u = me.Union;
        Account applicant = server.AccountById(accountId);
        byte result = 1;
        if (u == null || u.Jobs[me] == Member || applicant == null || !u.Applicants.Contains(applicant))
        {
            result = 0;
        }
        else if (op == 0 && (applicant.Union != null || u.Members.Count >= MaxMembers(u.Level)))
        {
            // Joined elsewhere meanwhile, or no room: the leader's list is sent again.
            u.Applicants.Remove(applicant);
            result = 3;
        }
        else if (op == 0)
        {
            foreach (UnionRecord other in server.Unions)
            {
                other.Applicants.Remove(applicant);
            }
            Join(u, applicant, Member);
            AddNews(u, applicant.Name + " joined the union");
            server.Log("union: " + me.Name + " accepts " + applicant.Name + " into " + u.Name + " (" + u.Members.Count + " members)");
            Session accepted = server.SessionOf(applicant);
            if (accepted != null)
            {
                accepted.Send(MessageKind.ID_S2C_NOTIFY_JOIN_GROUP_RES, new Packet());
            }
        }
        else
        {
            u.Applicants.Remove(applicant);
            server.Log("union: " + me.Name + " refuses " + applicant.Name);
        }
        Packet p = new Packet();
        p.PutByte(result);
        p.PutUInt(accountId);
        p.PutByte(op);
        p.PutByte((byte)(u != null && u.Members.Count >= MaxMembers(u.Level) ? 1 : 0));
        session.Send(MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS, p);
    }

    static void Quit(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        UnionRecord u = me.Union;
        Packet p = new Packet();
        p.PutByte((byte)(u == null ? 0 : 1));
        if (u != null)
        {
            Leave(session.Server, u, me);
            AddNews(u, me.Name + " left the union");
            session.Server.Log("union: " + me.Name + " left " + u.Name);
        }
        session.Send(MessageKind.ID_S2C_RES_QUIT_GROUP, p);
    }

    static void Kick(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        Account target = server.AccountById(body.GetUInt());
        UnionRecord u = me.Union;
        bool may = u != null && target != null && target != me && target.Union == u && u.Jobs[me] != Member && u.Jobs[me] > u.Jobs[target];
        if (may)
        {
            Leave(server, u, target);
            AddNews(u, target.Name + " was put out of the union");
            server.Log("union: " + me.Name + " puts " + target.Name + " out of " + u.Name);
            Session other = server.SessionOf(target);
            if (other != null)
            {
                other.Send(MessageKind.ID_S2C_NOTIFY_KICK_GROUP_MEMBER, new Packet());
            }
        }
        Packet p = new Packet();
        p.PutByte((byte)(may ? 1 : 0));
        session.Send(MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, p);
    }

    static void Appoint(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        Account target = server.AccountById(body.GetUInt());
        byte job = body.GetByte();
        UnionRecord u = me.Union;
        bool may = u != null && target != null && target != me && target.Union == u && u.Jobs[me] == Leader
            && (job == Member || job == Deputy || job == Leader);
        if (may)
        {
            u.Jobs[target] = job;
            if (job == Leader)
            {
                u.Jobs[me] = Member;
            }
            AddNews(u, target.Name + " is now " + (job == Leader ? "the leader" : job == Deputy ? "a deputy" : "a member"));
            server.Log("union: " + me.Name + " appoints " + target.Name + " to job " + job);
        }
        Packet p = new Packet();
        p.PutByte((byte)(may ? 1 : 0));
        session.Send(MessageKind.ID_S2C_RES_APPOINT_GROUP_JOB, p);
    }

    static void Modify(Session session, Packet body, bool declare)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        string text = Session.ReadString(body).Trim();
        UnionRecord u = me.Union;
        int max = (declare ? DeclareBlock : NoticeBlock) - 1;
        bool may = u != null && u.Jobs[me] == Leader && Encoding.UTF8.GetByteCount(text) <= max;
        if (may && declare)
        {
            u.Declare = text;
        }
        else if (may)
        {
            u.Notice = text;
        }
        Packet p = new Packet();
        p.PutByte((byte)(may ? 1 : 0));
        session.Send(declare ? MessageKind.ID_S2C_RES_MODIFY_GROUP_DECLARE : MessageKind.ID_S2C_RES_MODIFY_GROUP_NOTICE, p);
    }

    static void News(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        List<string> news = me.Union == null ? new List<string>() : me.Union.News;
        Packet p = new Packet();
        p.PutShort((short)news.Count);
        for (int i = news.Count - 1; i >= 0; i--)
        {
            p.PutStringNoZeroEnd(news[i]);
        }
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_NEWS_LIST, p);
    }

    static void Tip(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        // Bit PRAY: today's prayer is still open; bit 2: applications wait for a leader or deputy.
        uint flags = 0;
        if (me.Union != null)
        {
            if (!me.UnionPrayed)
            {
                flags |= 1u << (int)EGroupRedPointType.PRAY;
            }
            if (me.Union.Jobs[me] != Member && me.Union.Applicants.Count > 0)
            {
                flags |= 1u << 2;
            }
        }
        Packet p = new Packet();
        p.PutUInt(flags);
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_TIP, p);
    }

    // ---- build: prayer and its rewards ----

    static void Pray(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        byte type = body.GetByte();
        UnionRecord u = me.Union;
        CData_UnionAddExp_Element row = ServerTables.Get<CData_UnionAddExp>().GetValue_ByType(type);
        string refused = null;
        if (u == null)
        {
            refused = "not in a union";
        }
        else if (row.GetError())
        {
            refused = "no prayer of type " + type;
        }
        else if (me.UnionPrayed)
        {
            refused = "prayed today already";
        }
        else if (Items.Holds(me, row.m_NeedMoneyID) < row.m_NeedMoneyNum)
        {
            refused = "not enough of money " + row.m_NeedMoneyID;
        }
        Packet p = new Packet();
        if (refused != null)
        {
            server.Log("union: " + me.Name + " may not pray: " + refused);
            p.PutByte(0);
            session.Send(MessageKind.ID_S2C_RES_GROUP_PRAY, p);
            return;
        }
        me.UnionPrayed = true;
        Pvp.ChangeMoney(session, me, (MoneyID)row.m_NeedMoneyID, -row.m_NeedMoneyNum);
        if (row.m_AddUnionMoney > 0)
        {
            Pvp.ChangeMoney(session, me, MoneyID.Money_ID_Union, row.m_AddUnionMoney);
        }
        me.UnionContribution += (uint)row.m_AddUnionExp;
        u.Progress += (ushort)row.m_AddProgress;
        byte level = u.Level;
        AddNews(u, me.Name + " prayed: +" + row.m_AddUnionExp + " union exp");
        AddExp(u, (uint)row.m_AddUnionExp);
        server.Log("union: " + me.Name + " prays (type " + type + ") in " + u.Name + ": exp " + u.Exp + ", level " + level + (u.Level != level ? " -> " + u.Level : string.Empty) + ", progress " + u.Progress);
        p.PutByte(1);
        session.Send(MessageKind.ID_S2C_RES_GROUP_PRAY, p);
        SendInfo(session, me);
    }

    static void PrayReward(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte index = body.GetByte();
        UnionRecord u = me.Union;
        CData_UnionExp_Element level = u == null ? null : ServerTables.Get<CData_UnionExp>().GetValue_ByUnionLevel(u.Level);
        bool may = level != null && !level.GetError() && level.m_AddExpProgress != null && index < level.m_AddExpProgress.Length
            && level.m_ProgressReward != null && index < level.m_ProgressReward.Length
            && u.Progress >= level.m_AddExpProgress[index] && !me.UnionPrayRewards.Contains(index);
        if (may)
        {
            me.UnionPrayRewards.Add(index);
            GivePresent(session, me, level.m_ProgressReward[index]);
        }
        Packet p = new Packet();
        p.PutByte((byte)(may ? 1 : 0));
        p.PutByte(index);
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_PRAY_REWARD, p);
    }

    /// <summary>Gives the items of a Present row (a gift pack) and tells the client with 5021.</summary>
    public static void GivePresent(Session session, Account a, int presentId)
    {
        CData_Present_Element row = ServerTables.Get<CData_Present>().GetValue_ByItemId(presentId);
        if (row.GetError())
        {
            return;
        }
        List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
        int[] ids = { row.m_ItemID1, row.m_ItemID2, row.m_ItemID3, row.m_ItemID4, row.m_ItemID5 };
        int[] nums = { row.m_ItemNums1, row.m_ItemNums2, row.m_ItemNums3, row.m_ItemNums4, row.m_ItemNums5 };
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] != 0 && nums[i] > 0)
            {
                items.Add(new KeyValuePair<int, int>(ids[i], nums[i]));
            }
        }
        ChangeItems(session, a, items, BagGift);
    }

    /// <summary>Adds (or with negative counts takes) items and sends 5021 with that reason.</summary>
    public static void ChangeItems(Session session, Account a, List<KeyValuePair<int, int>> items, byte reason)
    {
        foreach (KeyValuePair<int, int> item in items)
        {
            a.AddItem(item.Key, item.Value);
            session.Server.Log("item " + item.Key + " of " + a.Name + ": " + (item.Value < 0 ? "-" : "+") + Math.Abs(item.Value) + " = " + a.ItemCount(item.Key));
        }
        Items.SendBag(session, reason, items);
    }

    static void GroupMoney(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        Packet p = new Packet();
        p.PutUInt(me.UnionMoney);
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_MONEY, p);
    }

    // ---- the sacred beast ----

    static void BossInfo(Session session)
    {
        Account me = session.Account;
        if (me == null || me.Union == null)
        {
            return;
        }
        UnionRecord u = me.Union;
        Packet p = new Packet();
        p.PutByte(u.BossLevel);
        p.PutUInt(u.BossExp);
        WriteFeeds(p, u.BossNews, 0);
        p.PutShort((short)u.BossSkills.Count);
        foreach (KeyValuePair<ushort, ushort> skill in u.BossSkills)
        {
            p.PutUShort(skill.Key);
            p.PutUShort(skill.Value);
        }
        session.Send(MessageKind.ID_S2C_RES_GROUP_BOSS_INFO, p);
    }

    static void FeedBoss(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint lastNo = body.GetUInt();
        body.GetUInt();
        UnionRecord u = me.Union;
        CData_UnionSacred_Element row = u == null ? null : ServerTables.Get<CData_UnionSacred>().GetValue_Bylv(u.BossLevel);
        Packet p = new Packet();
        if (row == null || row.GetError() || me.ItemCount(row.m_ItemId) < row.m_OneTimeUseItemNum)
        {
            server.Log("union: " + (me.Name) + " may not feed the beast");
            p.PutByte(1);
            p.PutByte(u == null ? (byte)0 : u.BossLevel);
            p.PutUInt(u == null ? 0 : u.BossExp);
            p.PutByte(0);
            p.PutShort(0);
            session.Send(MessageKind.ID_S2C_RES_FEED_GROUP_BOSS, p);
            return;
        }
        ChangeItems(session, me, new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(row.m_ItemId, -row.m_OneTimeUseItemNum) }, 0);
        // The crit tier is drawn by the row's rates: x1, x2, x3 and x10 (crit levels 0 to 3).
        int[] rates = { row.m_1rate, row.m_2rate, row.m_3rate, row.m_10rate };
        int[] gifts = { row.m_1gift, row.m_2gift, row.m_3gift, row.m_10gift };
        int[] contributions = { row.m_1contribute, row.m_2contribute, row.m_3contribute, row.m_10contribute };
        byte crit = (byte)Modes.Draw(rates, Random.Shared);
        BossFeed feed = new BossFeed();
        feed.No = u.BossNews.Count == 0 ? 1 : u.BossNews[u.BossNews.Count - 1].No + 1;
        feed.Name = me.Name;
        feed.Time = GameServer.Now();
        feed.Crit = crit;
        feed.Exp = (uint)Math.Max(0, gifts[crit]);
        feed.Contribution = (uint)Math.Max(0, contributions[crit]);
        u.BossNews.Add(feed);
        if (u.BossNews.Count > NewsKept)
        {
            u.BossNews.RemoveAt(0);
        }
        me.UnionContribution += feed.Contribution;
        byte level = u.BossLevel;
        AddBossExp(u, feed.Exp);
        server.Log("union: " + me.Name + " feeds the beast of " + u.Name + ": +" + feed.Exp + " exp (crit " + crit + "), level " + level + (u.BossLevel != level ? " -> " + u.BossLevel : string.Empty) + ", exp " + u.BossExp);
        p.PutByte((byte)FeedBossResult.SUCC);
        p.PutByte(u.BossLevel);
        p.PutUInt(u.BossExp);
        p.PutByte(crit);
        WriteFeeds(p, u.BossNews, lastNo);
        session.Send(MessageKind.ID_S2C_RES_FEED_GROUP_BOSS, p);
    }

    // 1268 -> 5186: any member raises a beast skill with the level's item (UnionSkill); the client offers the button to
    // every member and checks only the item count (CunionSacred.CheckLvlUp); a raise from a level needs the beast at that
    // level's m_sacred_lv, the lock the client shows (CunionSacred.UpdateBossSkill).
    static void BossSkillUp(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        ushort type = body.GetUShort();
        UnionRecord u = me.Union;
        ushort level = 0;
        if (u != null)
        {
            u.BossSkills.TryGetValue(type, out level);
        }
        CData_UnionSkill table = ServerTables.Get<CData_UnionSkill>();
        CData_UnionSkill_Element now = table.GetValue_BytypeAndlv(type, level);
        CData_UnionSkill_Element next = table.GetValue_BytypeAndlv(type, level + 1);
        int itemId = now.GetError() ? 0 : (now.m_item1_id != 0 ? now.m_item1_id : now.m_item2_id);
        int itemNum = now.GetError() ? 0 : (now.m_item1_id != 0 ? now.m_item1_count : now.m_item2_count);
        bool may = u != null && !now.GetError() && !next.GetError() && u.BossLevel >= now.m_sacred_lv && me.ItemCount(itemId) >= itemNum;
        if (may)
        {
            if (itemNum > 0)
            {
                ChangeItems(session, me, new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(itemId, -itemNum) }, 0);
            }
            u.BossSkills[type] = (ushort)(level + 1);
            session.Server.Log("union: " + me.Name + " raises beast skill " + type + " of " + u.Name + " to " + (level + 1));
        }
        else
        {
            session.Server.Log("union: " + me.Name + " may not raise beast skill " + type + " (level " + level + ")");
            if (u != null && !now.GetError() && u.BossLevel < now.m_sacred_lv)
            {
                session.Tip(TipBeastLevel);
            }
        }
        Packet p = new Packet();
        p.PutByte((byte)(may ? (int)LevelupSkillResult.SUCC : 1));
        p.PutUShort(type);
        p.PutUShort(may ? (ushort)(level + 1) : level);
        session.Send(MessageKind.ID_S2C_RES_UP_GROUP_BOSS_SKILL, p);
    }

    static void WriteFeeds(Packet p, List<BossFeed> feeds, uint after)
    {
        List<BossFeed> list = feeds.FindAll(f => f.No > after);
        p.PutShort((short)list.Count);
        foreach (BossFeed f in list)
        {
            p.PutUInt(f.No);
            p.PutStringNoZeroEnd(f.Name);
            p.PutUInt(f.Time);
            p.PutByte(f.Crit);
            p.PutUInt(f.Exp);
            p.PutUInt(f.Contribution);
            p.PutShort(0);
        }
    }

    // ---- union PvP ----

    static void BattleInfo(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        Packet p = new Packet();
        p.PutBytes(me.UnionPvpDefence);
        p.PutByte(me.UnionPvpGunId);
        p.PutByte(me.UnionPvpPetId);
        p.PutUInt(me.UnionPvpBasePoint);
        p.PutInt(me.UnionPvpExtraPoint);
        p.PutByte(me.UnionPvpBattles);
        p.PutByte(me.UnionPvpBattlesBought);
        session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_INFO, p);
    }

    static void ChangeDefence(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte pet = body.GetByte();
        byte gun = body.GetByte();
        byte[] heroes = new byte[18];
        byte result = 0;
        for (int i = 0; i < heroes.Length; i++)
        {
            heroes[i] = body.GetByte();
            if (heroes[i] != 0 && !me.Heroes.ContainsKey(heroes[i]))
            {
                result = 1;
            }
        }
        if (result == 0)
        {
            heroes.CopyTo(me.UnionPvpDefence, 0);
            me.UnionPvpGunId = gun;
            me.UnionPvpPetId = pet;
            session.Server.Log("union pvp: " + me.Name + " defends with heroes " + string.Join(",", heroes));
        }
        Packet p = new Packet();
        p.PutByte(result);
        session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_CHANGE_DEF, p);
    }

    /// <summary>The members of the other unions, the union with the fewest points first.</summary>
    public static List<Account> OpponentsOf(GameServer server, Account me)
    {
        List<Account> list = new List<Account>();
        if (me.Union == null)
        {
            return list;
        }
        List<UnionRecord> unions = new List<UnionRecord>(server.Unions);
        unions.Sort((x, y) => x.BattlePoint != y.BattlePoint ? x.BattlePoint.CompareTo(y.BattlePoint) : x.Id.CompareTo(y.Id));
        foreach (UnionRecord u in unions)
        {
            if (u != me.Union)
            {
                foreach (Account a in u.Members)
                {
                    if (a.Heroes.Count > 0)
                    {
                        list.Add(a);
                    }
                }
            }
        }
        return list;
    }

    static void Opponents(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        me.UnionOpponents.Clear();
        me.UnionOpponents.AddRange(OpponentsOf(session.Server, me));
        Packet p = new Packet();
        p.PutUShort((ushort)me.UnionOpponents.Count);
        foreach (Account a in me.UnionOpponents)
        {
            p.PutUInt(a.Union.Id);
            p.PutStringNoZeroEnd(a.Union.Name);
            p.PutUInt(a.Union.BattlePoint);
            Pvp.WriteSimpleBody(p, a);
        }
        // The report flag (no screen reads m_ucGroupBattleReportFlag) and the points' multiplier (CUnionPointPvPWin shows a
        // bonus above 1; no table gives the union PvP one, and the extra points are not multiplied).
        p.PutByte(0);
        p.PutByte(1);
        session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_OPPONENT, p);
        session.Server.Log("union pvp: " + me.Name + " is offered " + me.UnionOpponents.Count + " opponents");
    }

    static void BattleStart(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte index = body.GetByte();
        byte count = body.GetByte();
        for (int i = 0; i < count; i++)
        {
            body.GetByte();
        }
        if (me.UnionOpponents.Count == 0)
        {
            // The union PvP screen asks for its opponents only while the client's shared opponent list (the team
            // arena's too) is empty: an attack on an opponent the stand-in never offered takes the list as it is now.
            me.UnionOpponents.AddRange(OpponentsOf(session.Server, me));
        }
        if (me.Union == null || index >= me.UnionOpponents.Count || me.UnionOpponents[index].Union == null || me.UnionOpponents[index].Union == me.Union)
        {
            session.Server.Log("union pvp: " + me.Name + " has no opponent " + index);
            session.Tip(Session.TipOpponentGone);
            return;
        }
        Account target = me.UnionOpponents[index];
        me.Battle = PendingBattle.UnionBattle;
        me.BattleTarget = target;
        me.BattleIndex = index;
        me.UnionPvpBattles++;
        Packet p = new Packet();
        Pvp.WriteCompetitor(p, target, DefenceOf(target), 18);
        session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_START, p);
        session.Server.Log("union pvp: " + me.Name + " (" + me.Union.Name + ") fights " + target.Name + " (" + target.Union.Name + ")");
    }

    /// <summary>The union defence of an account: its defending team, or all its heroes while it has set none.</summary>
    public static List<byte> DefenceOf(Account a)
    {
        List<byte> team = new List<byte>();
        foreach (byte id in a.UnionPvpDefence)
        {
            if (id != 0 && a.Heroes.ContainsKey(id))
            {
                team.Add(id);
            }
        }
        return team.Count > 0 ? team : Pvp.TeamOf(a, 20);
    }

    /// <summary>
    /// The points of a union fight: every fight scores the fixed points of the player's level
    /// (UnionMatchNum m_FixIntegral, which the client adds itself), a win as much again as extra.
    /// </summary>
    public static int FixedPoints(int level)
    {
        CData_UnionMatchNum_Element row = ServerTables.Get<CData_UnionMatchNum>().GetValue_ByMainLv(level);
        return row == null || row.GetError() ? 0 : row.m_FixIntegral;
    }

    static bool BattleOver(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null || (me.Battle != PendingBattle.UnionBattle && me.Battle != PendingBattle.UnionFinal))
        {
            return false;
        }
        GameServer server = session.Server;
        body.GetInt();
        bool won = body.GetByte() == (byte)SituationType.Req_Win;
        if (me.Battle == PendingBattle.UnionFinal)
        {
            return FinalOver(session, me, won);
        }
        Account target = me.BattleTarget;
        me.Battle = PendingBattle.None;
        me.BattleTarget = null;
        int fixedPoints = FixedPoints(me.Level);
        uint extra = won ? (uint)fixedPoints : 0;
        me.UnionPvpExtraPoint += fixedPoints + (int)extra;
        if (me.Union != null)
        {
            me.Union.BattlePoint += (uint)(fixedPoints + (int)extra);
            AddNews(me.Union, me.Name + (won ? " beat " : " lost to ") + target.Name + " of " + NameOf(target));
        }
        session.Send(MessageKind.ID_S2C_BATTLE_OVER, new Packet());
        Pvp.OfferTurnCard(session, me);
        Packet end = new Packet();
        end.PutByte((byte)me.BattleIndex);
        end.PutByte(won ? Pvp.MultiWin : Pvp.MultiLost);
        end.PutUInt(extra);
        session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_END, end);
        Packet points = new Packet();
        points.PutUShort((ushort)me.UnionPvpBasePoint);
        points.PutInt(me.UnionPvpExtraPoint);
        session.Send(MessageKind.ID_S2C_NOTIFY_GROUP_POINT_CHANGE, points);
        server.Log("union pvp: " + me.Name + (won ? " beat " : " lost to ") + target.Name + ": +" + (fixedPoints + extra) + " points, " + me.Name + " " + (me.UnionPvpBasePoint + me.UnionPvpExtraPoint) + ", " + NameOf(me) + " " + (me.Union == null ? 0 : me.Union.BattlePoint));
        if (me.Union != null)
        {
            SendInfo(session, me);
        }
        return true;
    }

    /// <summary>1240: one union PvP fight more, for the price of the day's next purchase (BuyPrice type 4); 5158 u8 0 when bought.</summary>
    static void BuyBattle(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        bool paid = Pvp.Pay(session, me, Pvp.BuyPriceUnionBattle, me.UnionPvpBattlesBought, "a union PvP fight");
        if (paid)
        {
            me.UnionPvpBattlesBought++;
            me.UnionPvpBattles = (byte)Math.Max(0, me.UnionPvpBattles - 1);
        }
        Packet p = new Packet();
        p.PutByte((byte)(paid ? 0 : 1));
        session.Send(MessageKind.ID_S2C_RES_BUY_GROUP_BATTLE, p);
    }

    static void GroupRank(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte type = body.GetByte();
        List<UnionRecord> order = Ranked(session.Server);
        Packet p = new Packet();
        p.PutByte(type);
        p.PutUInt(me.Union == null ? 0 : me.Union.BattlePoint);
        p.PutShort((short)order.Count);
        foreach (UnionRecord u in order)
        {
            WriteSimple(p, u, me);
        }
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_RANK, p);
    }

    static void FinalOpenFlag(Session session)
    {
        // The finals open once two unions hold points of the union PvP.
        int scored = 0;
        foreach (UnionRecord u in session.Server.Unions)
        {
            if (u.BattlePoint > 0)
            {
                scored++;
            }
        }
        Packet p = new Packet();
        p.PutByte((byte)(scored >= 2 ? 1 : 0));
        session.Send(MessageKind.ID_S2C_RES_FINAL_OPEN_FLAG, p);
    }

    // ---- the union PvP points rewards and the players' ranks ----

    /// <summary>The n-th row (0 first) of UnionBattlePointReward holding that reward id, or -1: its claimed bit is 16 + n (CUnionPvpReward).</summary>
    public static int RewardSerial(int rewardId)
    {
        int serial = 0;
        foreach (int id in ServerTables.Get<CData_UnionBattlePointReward>().GetAll().Keys)
        {
            if (id == rewardId)
            {
                return serial;
            }
            serial++;
        }
        return -1;
    }

    /// <summary>1239 u8 reward id: a points reward (UnionBattlePointReward) once the player's union PvP points reach it, once; 5157 u8 0 given (1 refused), u8 id.</summary>
    static void PointReward(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte id = body.GetByte();
        CData_UnionBattlePointReward_Element row = ServerTables.Get<CData_UnionBattlePointReward>().GetValue_ByRewardID(id);
        int serial = RewardSerial(id);
        long points = me.UnionPvpBasePoint + me.UnionPvpExtraPoint;
        string refused = null;
        if (me.Union == null)
        {
            refused = "not in a union";
        }
        else if (row.GetError() || serial < 0)
        {
            refused = "no such reward";
        }
        else if ((me.UnionPvpRewardBits & (1u << (serial + RewardBit))) != 0)
        {
            refused = "taken already";
        }
        else if (points < row.m_NeedUnionBattlePoint)
        {
            refused = points + " of " + row.m_NeedUnionBattlePoint + " points";
        }
        Packet p = new Packet();
        if (refused != null)
        {
            session.Server.Log("union pvp: " + me.Name + " may not take points reward " + id + ": " + refused);
            session.Tip(Session.TipBoxTaken);
            p.PutByte(1);
            p.PutByte(id);
            session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_POINT_REWARD, p);
            return;
        }
        me.UnionPvpRewardBits |= 1u << (serial + RewardBit);
        session.Server.Log("union pvp: " + me.Name + " takes points reward " + id + " (" + row.m_NeedUnionBattlePoint + " points)");
        foreach (int[] item in new[] { row.m_RewardItem1, row.m_RewardItem2, row.m_RewardItem3, row.m_RewardItem4 })
        {
            if (item != null && item.Length > 1 && item[0] != 0)
            {
                Heroes.Give(session, item[0], item[1], BagGift);
            }
        }
        p.PutByte(0);
        p.PutByte(id);
        session.Send(MessageKind.ID_S2C_RES_GROUP_BATTLE_POINT_REWARD, p);
    }

    /// <summary>The players of the unions by their union PvP points (base and extra), most first, the earlier player first on a tie.</summary>
    public static List<Account> RankedPlayers(GameServer server)
    {
        List<Account> order = new List<Account>();
        foreach (UnionRecord u in server.Unions)
        {
            order.AddRange(u.Members);
        }
        order.Sort((x, y) =>
        {
            long a = x.UnionPvpBasePoint + x.UnionPvpExtraPoint;
            long b = y.UnionPvpBasePoint + y.UnionPvpExtraPoint;
            return a != b ? b.CompareTo(a) : x.Id.CompareTo(y.Id);
        });
        return order;
    }

    /// <summary>
    /// 1275 u8 type: the players' union PvP rank: type 0 (simple) 5194 (u16 own place, then each player's id, name and points),
    /// the others 5193 (u8 type, then each player with its union); the client finds its own place in the list.
    /// </summary>
    static void PlayerRank(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte type = body.GetByte();
        List<Account> order = RankedPlayers(session.Server);
        if (order.Count > RankListed)
        {
            order.RemoveRange(RankListed, order.Count - RankListed);
        }
        Packet p = new Packet();
        if (type == 0)
        {
            p.PutUShort((ushort)(order.IndexOf(me) + 1));
            p.PutUShort((ushort)order.Count);
            foreach (Account a in order)
            {
                p.PutUInt(a.Id);
                p.PutStringNoZeroEnd(a.Name);
                p.PutUInt((uint)(a.UnionPvpBasePoint + a.UnionPvpExtraPoint));
            }
            session.Send(MessageKind.ID_S2C_RES_PLAYER_SIMPLE_GP_RANK, p);
        }
        else
        {
            p.PutByte(type);
            p.PutUShort((ushort)order.Count);
            foreach (Account a in order)
            {
                p.PutUInt(a.Id);
                p.PutStringNoZeroEnd(a.Name);
                p.PutByte(a.Level);
                p.PutByte(a.VipLevel);
                p.PutByte(a.HeadId);
                p.PutByte(a.FrameId);
                p.PutByte(MainHeroQuality(a));
                p.PutUInt(a.Union == null ? 0 : a.Union.Id);
                p.PutStringNoZeroEnd(NameOf(a));
                p.PutByte(a.Union == null ? (byte)0 : a.Union.Icon);
                p.PutByte(a.Union == null ? (byte)0 : a.Union.Level);
                p.PutUShort((ushort)a.UnionPvpBasePoint);
                p.PutInt(a.UnionPvpExtraPoint);
            }
            session.Send(MessageKind.ID_S2C_RES_PLAYER_GP_RANK, p);
        }
        session.Server.Log("union pvp: " + me.Name + " is " + (order.IndexOf(me) + 1) + " of " + order.Count + " players by points");
    }

    // ---- the finals: the two unions with the most points meet; the members sign their teams, the leaders place them on
    // the points of the three areas (UnionFinalMatchMain), call members to attack the other union's points, and the members
    // attack them in the battle; each point taken gives its area's points and reward. The stage follows the server's clock:
    // on the weekday ParameterConfig UnionFinalDay the stages 1-5 begin at the minutes of UnionFinalStageMinutes (UTC),
    // before that day the members sign (stage 0), after it the result stands (5); a new week starts the finals afresh. ----

    /// <summary>The week of a time: weeks begin on Monday 00:00 (UTC).</summary>
    public static uint WeekOf(uint time)
    {
        return (time / 86400u + 3u) / 7u;
    }

    /// <summary>The finals' stage at that time: 0 the members sign their teams, 1 the two unions are drawn, 2 the leaders place the teams, 3 they call attackers, 4 the battle, 5 the end.</summary>
    public static byte FinalStage(uint time)
    {
        int day = (int)((time / 86400u + 3u) % 7u);
        int finalDay = (Parameter("UnionFinalDay", 6) + 6) % 7;
        if (day != finalDay)
        {
            return day < finalDay ? FinalStageSign : FinalStageEnd;
        }
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("UnionFinalStageMinutes");
        int minute = (int)(time % 86400u / 60u);
        byte stage = FinalStageSign;
        foreach (string start in row.GetError() ? new string[0] : row.m_Value.Split(';'))
        {
            int at;
            if (int.TryParse(start, out at) && minute >= at)
            {
                stage++;
            }
        }
        return stage;
    }

    /// <summary>The finals' record of this week: last week's points, placed teams, used heroes and the pair are forgotten when the week turns.</summary>
    static void FinalsOfThisWeek(GameServer server)
    {
        uint week = WeekOf(GameServer.Now());
        if (server.FinalsWeek == week)
        {
            return;
        }
        server.FinalsWeek = week;
        server.FinalPair = null;
        server.FinalsSettled = false;
        foreach (UnionRecord u in server.Unions)
        {
            u.FinalPoints = 0;
            u.FinalPositions.Clear();
            Array.Clear(u.FinalPowerLimit, 0, u.FinalPowerLimit.Length);
        }
    }

    /// <summary>The two unions of the finals: the two with the most PvP points; fixed (with the places before the finals) once the teams are placed.</summary>
    public static UnionRecord[] FinalPair(GameServer server)
    {
        FinalsOfThisWeek(server);
        if (server.FinalPair != null)
        {
            return server.FinalPair;
        }
        List<UnionRecord> order = Ranked(server);
        if (order.Count < 2)
        {
            return null;
        }
        UnionRecord[] pair = { order[0], order[1] };
        if (FinalStage(GameServer.Now()) > FinalStageSign)
        {
            server.FinalPair = pair;
            server.FinalBefore.Clear();
            server.FinalBefore.AddRange(order.GetRange(0, Math.Min(FinalPlaces, order.Count)));
            server.Log("union final: " + pair[0].Name + " meets " + pair[1].Name);
        }
        return pair;
    }

    /// <summary>The union a union meets in the finals (null if it is not one of the two).</summary>
    public static UnionRecord FinalOpponent(GameServer server, UnionRecord u)
    {
        UnionRecord[] pair = FinalPair(server);
        if (u == null || pair == null || (pair[0] != u && pair[1] != u))
        {
            return null;
        }
        return pair[0] == u ? pair[1] : pair[0];
    }

    /// <summary>
    /// The end of the finals, once: the union with more finals points wins (the higher placed on a tie); the places after
    /// (the two, then the others by PvP points) are kept, and every member gets its union's place reward (UnionMatchReward
    /// type 1) and its own place reward by PvP points (type 3) by mail.
    /// </summary>
    static void SettleFinals(GameServer server)
    {
        UnionRecord[] pair = FinalPair(server);
        if (server.FinalsSettled || pair == null || FinalStage(GameServer.Now()) < FinalStageEnd)
        {
            return;
        }
        server.FinalsSettled = true;
        UnionRecord winner = pair[1].FinalPoints > pair[0].FinalPoints ? pair[1] : pair[0];
        List<UnionRecord> after = new List<UnionRecord> { winner, winner == pair[0] ? pair[1] : pair[0] };
        foreach (UnionRecord u in Ranked(server))
        {
            if (!after.Contains(u))
            {
                after.Add(u);
            }
        }
        server.FinalAfter.Clear();
        server.FinalAfter.AddRange(after.GetRange(0, Math.Min(FinalPlaces, after.Count)));
        server.Log("union final: " + winner.Name + " wins the finals, " + pair[0].Name + " " + pair[0].FinalPoints + " : " + pair[1].Name + " " + pair[1].FinalPoints);
        for (int place = 0; place < after.Count; place++)
        {
            foreach (Account a in after[place].Members)
            {
                MailPlaceReward(server, a, UnionPlaceReward, place + 1);
            }
        }
        List<Account> players = RankedPlayers(server);
        for (int place = 0; place < players.Count; place++)
        {
            MailPlaceReward(server, players[place], PlayerPlaceReward, place + 1);
        }
    }

    /// <summary>The reward of a place (UnionMatchReward of the type, the row of the smallest m_Rank at or above it) by mail.</summary>
    static void MailPlaceReward(GameServer server, Account a, int type, int place)
    {
        CData_UnionMatchReward table = ServerTables.Get<CData_UnionMatchReward>();
        Dictionary<int, CData_UnionMatchReward_Element> rows = table.GetValue_ByMatchType(type);
        if (rows == null)
        {
            return;
        }
        CData_UnionMatchReward_Element row = table.GetValue_ByMatchTypeAndRank(type, Pvp.RankTier(rows.Keys, place));
        if (row.GetError())
        {
            return;
        }
        Dictionary<int, int> rewards = new Dictionary<int, int>();
        if (row.m_RewardDiamond > 0) { rewards[50] = row.m_RewardDiamond; }
        if (row.m_RewardMoney51 > 0) { rewards[51] = row.m_RewardMoney51; }
        foreach (int[] item in new[] { row.m_RewardItem1, row.m_RewardItem2, row.m_RewardItem3 })
        {
            if (item != null && item.Length > 1 && item[0] != 0)
            {
                rewards[item[0]] = item[1];
            }
        }
        Social.SendMail(server, a, row.m_EmailTitle, row.m_EmailDoc.Replace("%d", place.ToString()), rewards);
    }

    static void FinalOpponent(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        UnionRecord opponent = FinalOpponent(server, me.Union);
        SettleFinals(server);
        List<UnionRecord> order = Ranked(server);
        byte stage = FinalStage(GameServer.Now());
        // CSMsgResFinalOppoGroup: u8 final type, u8 stage, u32 our finals points, u8 our place, u32 the other union's id
        // and finals points, u8 its place, its name in a fixed block.
        Packet p = new Packet();
        p.PutByte(0);
        p.PutByte(stage);
        p.PutUInt(opponent == null ? 0 : me.Union.FinalPoints);
        p.PutByte((byte)Math.Max(0, order.IndexOf(me.Union)));
        p.PutUInt(opponent == null ? 0 : opponent.Id);
        p.PutUInt(opponent == null ? 0 : opponent.FinalPoints);
        p.PutByte((byte)(opponent == null ? 0 : order.IndexOf(opponent)));
        PutFixed(p, opponent == null ? string.Empty : opponent.Name, ClientComm.m_MAXNAMELENGTH);
        session.Send(MessageKind.ID_S2C_RES_FINAL_OPPOGROUP, p);
        server.Log("union final: stage " + stage + ", " + NameOf(me) + (opponent == null ? " meets nobody" : " (" + me.Union.FinalPoints + ") meets " + opponent.Name + " (" + opponent.FinalPoints + ")"));
    }

    /// <summary>1242 u8 type: 5160 u8 type, then our side's and the other side's points as CGroupFinalPos reads them.</summary>
    static void FinalPositions(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte type = body.GetByte();
        UnionRecord opponent = FinalOpponent(session.Server, me.Union);
        Packet p = new Packet();
        p.PutByte(type);
        WriteSide(p, opponent == null ? null : me.Union, opponent);
        WriteSide(p, opponent, me.Union);
        session.Send(MessageKind.ID_S2C_RES_FINAL_POS, p);
    }

    /// <summary>A side of the finals (CGroupFinalPos): u32 union id, then each area's u8 index, u32 power floor, u8 points and its points.</summary>
    static void WriteSide(Packet p, UnionRecord side, UnionRecord other)
    {
        p.PutUInt(side == null ? 0 : side.Id);
        for (byte area = 0; area < FinalAreas; area++)
        {
            List<FinalPosition> points = side == null ? new List<FinalPosition>() : side.FinalPositions.FindAll(f => f.Area == area);
            p.PutByte(area);
            p.PutUInt(side == null ? 0 : side.FinalPowerLimit[area]);
            p.PutByte((byte)points.Count);
            foreach (FinalPosition f in points)
            {
                // CFinalPosData: the point, its union, the defender's base and team, the status, the called attacker, the
                // attacker's union, base and team.
                p.PutByte(f.Pos);
                p.PutUInt(side.Id);
                WriteTeamBase(p, f.Defender);
                WriteTeamHero(p, f.Defender, f.Team, f.Area, f.Pos);
                p.PutByte(f.Status);
                p.PutUInt(f.AttackLimit);
                p.PutUInt(f.Attacker == null || other == null ? 0 : other.Id);
                WriteTeamBase(p, f.Attacker);
                WriteTeamHero(p, f.Attacker, null, f.Area, f.Pos, f.AttackHeroes);
            }
        }
    }

    /// <summary>Why the account may not arrange its union's side at the stage (null if it may): a leader or deputy of one of the two unions.</summary>
    static string MayArrange(GameServer server, Account me, byte stage)
    {
        if (FinalOpponent(server, me.Union) == null)
        {
            return "its union is not in the finals";
        }
        byte now = FinalStage(GameServer.Now());
        if (now != stage)
        {
            return "the finals are at stage " + now;
        }
        return me.Union.Jobs[me] == Member ? "a member may not arrange the teams" : null;
    }

    static FinalPosition PositionAt(UnionRecord u, int area, int pos)
    {
        return u == null ? null : u.FinalPositions.Find(f => f.Area == area && f.Pos == pos);
    }

    /// <summary>Why that member's team may not go on that point (null if it may): a signed team not placed yet, a free point of the area.</summary>
    static string MayPlace(Account me, Account member, int teamId, int area, int pos)
    {
        CData_UnionFinalMatchMain_Element row = ServerTables.Get<CData_UnionFinalMatchMain>().GetValue_ByAreaType(area);
        if (member == null || member.Union != me.Union || teamId >= member.FinalTeams.Count)
        {
            return "no such signed team";
        }
        if (row.GetError() || pos >= row.m_PointNum || PositionAt(me.Union, area, pos) != null)
        {
            return "point " + area + "/" + pos + " is not free";
        }
        return me.Union.FinalPositions.Exists(f => f.Team == member.FinalTeams[teamId]) ? "the team is placed already" : null;
    }

    static FinalPosition Place(UnionRecord u, Account member, int teamId, int area, int pos)
    {
        FinalPosition f = new FinalPosition { Area = (byte)area, Pos = (byte)pos, Defender = member, Team = member.FinalTeams[teamId] };
        u.FinalPositions.Add(f);
        return f;
    }

    /// <summary>1243 u32 member, u8 team, u8 area, u8 point: a leader places a member's signed team (FinalStagePlace); 5161 echoes it.</summary>
    static void FinalPlace(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint accountId = body.GetUInt();
        byte teamId = body.GetByte();
        byte area = body.GetByte();
        byte pos = body.GetByte();
        Account member = server.AccountById(accountId);
        string refused = MayArrange(server, me, FinalStagePlace);
        string taken = refused == null ? MayPlace(me, member, teamId, area, pos) : null;
        if (refused != null || taken != null)
        {
            FinalRefused(session, "place a team on " + area + "/" + pos, refused ?? taken, refused == null ? TipFinalPoint : TipFinalArrange);
            return;
        }
        Place(me.Union, member, teamId, area, pos);
        server.Log("union final: " + me.Name + " places " + member.Name + "'s team " + teamId + " on point " + area + "/" + pos + " of " + me.Union.Name);
        Echo(session, MessageKind.ID_S2C_RES_FINAL_DISPTEAM, accountId, teamId, area, pos);
    }

    /// <summary>A leader's change echoed back: u32 first, then a u8 for each of the rest.</summary>
    static void Echo(Session session, MessageKind kind, uint first, params byte[] rest)
    {
        Packet p = new Packet();
        p.PutUInt(first);
        foreach (byte b in rest)
        {
            p.PutByte(b);
        }
        session.Send(kind, p);
    }

    /// <summary>1250 u32 member, u8 team, u8 area, u8 point: a leader takes a placed team off its point (FinalStagePlace); 5168 echoes it.</summary>
    static void FinalWithdraw(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint accountId = body.GetUInt();
        byte teamId = body.GetByte();
        byte area = body.GetByte();
        byte pos = body.GetByte();
        string refused = MayArrange(server, me, FinalStagePlace);
        FinalPosition f = refused == null ? PositionAt(me.Union, area, pos) : null;
        string missing = refused == null && (f == null || f.Defender.Id != accountId || f.Defender.FinalTeams.IndexOf(f.Team) != teamId)
            ? "that team is not on point " + area + "/" + pos : null;
        if (refused != null || missing != null)
        {
            FinalRefused(session, "take the team off " + area + "/" + pos, refused ?? missing, refused == null ? TipFinalPoint : TipFinalArrange);
            return;
        }
        me.Union.FinalPositions.Remove(f);
        server.Log("union final: " + me.Name + " takes " + f.Defender.Name + "'s team " + teamId + " off point " + area + "/" + pos);
        Echo(session, MessageKind.ID_S2C_RES_FINAL_CANCELTEAM, accountId, teamId, area, pos);
    }

    /// <summary>1252: a leader places every signed team not placed yet on the free points, area by area (FinalStagePlace); 5170 u8 0, then the client asks for the points.</summary>
    static void FinalPlaceAll(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        string refused = MayArrange(server, me, FinalStagePlace);
        int placed = 0;
        if (refused == null)
        {
            foreach (Account member in me.Union.Members)
            {
                for (int team = 0; team < member.FinalTeams.Count; team++)
                {
                    for (int area = 0; area < FinalAreas; area++)
                    {
                        int points = ServerTables.Get<CData_UnionFinalMatchMain>().GetValue_ByAreaType(area).m_PointNum;
                        int pos = 0;
                        while (pos < points && PositionAt(me.Union, area, pos) != null)
                        {
                            pos++;
                        }
                        if (MayPlace(me, member, team, area, pos) == null)
                        {
                            Place(me.Union, member, team, area, pos);
                            placed++;
                            break;
                        }
                    }
                }
            }
        }
        server.Log("union final: " + me.Name + (refused == null ? " places " + placed + " teams at once" : " may not place the teams at once: " + refused));
        Packet p = new Packet();
        p.PutByte((byte)(refused == null ? 0 : 1));
        session.Send(MessageKind.ID_S2C_RES_FINAL_KEYDISPTEAM, p);
    }

    /// <summary>1244 u32 member, u8 area, u8 point: a leader calls a member (0: anyone) to attack a point of the other union (FinalStageCall); 5162 echoes it.</summary>
    static void FinalCallAttacker(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint accountId = body.GetUInt();
        byte area = body.GetByte();
        byte pos = body.GetByte();
        string refused = MayArrange(server, me, FinalStageCall);
        Account member = server.AccountById(accountId);
        FinalPosition f = refused == null ? PositionAt(FinalOpponent(server, me.Union), area, pos) : null;
        string wrong = refused != null ? null
            : f == null ? "the other union holds no point " + area + "/" + pos
            : accountId != 0 && (member == null || member.Union != me.Union) ? "not a member" : null;
        if (refused != null || wrong != null)
        {
            FinalRefused(session, "call an attacker to " + area + "/" + pos, refused ?? wrong, refused == null ? TipFinalPoint : TipFinalArrange);
            return;
        }
        f.AttackLimit = accountId;
        server.Log("union final: " + me.Name + " calls " + (member == null ? "anyone" : member.Name) + " to attack point " + area + "/" + pos + " of " + f.Defender.Union.Name);
        Echo(session, MessageKind.ID_S2C_RES_FINAL_DISPROLE, accountId, area, pos);
    }

    /// <summary>1245 u32 power, u8 area: a leader sets an area's power floor (FinalStageCall and FinalStageBattle, as the map offers it); 5163 echoes it.</summary>
    static void FinalPower(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        uint power = body.GetUInt();
        byte area = body.GetByte();
        byte stage = FinalStage(GameServer.Now());
        string refused = MayArrange(server, me, stage == FinalStageBattle ? FinalStageBattle : FinalStageCall);
        if (refused == null && area >= FinalAreas)
        {
            refused = "no area " + area;
        }
        if (refused != null)
        {
            FinalRefused(session, "set the power of area " + area, refused);
            return;
        }
        me.Union.FinalPowerLimit[area] = power;
        server.Log("union final: " + me.Name + " sets the power of area " + area + " of " + me.Union.Name + " to " + power);
        Echo(session, MessageKind.ID_S2C_RES_FINAL_DISPPOWER, power, area);
    }

    /// <summary>The heroes the account attacked with in this week's finals.</summary>
    static List<byte> UsedHeroes(Account me)
    {
        uint week = WeekOf(GameServer.Now());
        if (me.FinalUsedWeek != week)
        {
            me.FinalUsedWeek = week;
            me.FinalUsedHeroes.Clear();
        }
        return me.FinalUsedHeroes;
    }

    /// <summary>1255: 5173 i16 count and the heroes the account attacked with in these finals (the team screen leaves them out).</summary>
    static void FinalUsedHeroes(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        List<byte> used = UsedHeroes(me);
        Packet p = new Packet();
        p.PutShort((short)used.Count);
        p.PutBytes(used.ToArray());
        session.Send(MessageKind.ID_S2C_RES_FINAL_USEDHERO, p);
    }

    /// <summary>
    /// 1246 u8 area, u8 point, u8 count, i16 count and the heroes: a member attacks a point of the other union in the battle
    /// (FinalStageBattle), with heroes it owns and has not attacked with in these finals, unless the leader called another member
    /// there; 5164 the point, its union and the defender's team, fought in the client's battle code like a union fight.
    /// </summary>
    static void FinalStart(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        byte area = body.GetByte();
        byte pos = body.GetByte();
        body.GetByte();
        short count = body.GetShort();
        List<byte> heroes = new List<byte>();
        for (int i = 0; i < count; i++)
        {
            heroes.Add(body.GetByte());
        }
        UnionRecord opponent = FinalOpponent(server, me.Union);
        FinalPosition f = PositionAt(opponent, area, pos);
        byte stage = FinalStage(GameServer.Now());
        List<byte> used = UsedHeroes(me);
        string refused = null;
        byte tip = TipFinalPoint;
        if (opponent == null)
        {
            refused = "its union is not in the finals";
        }
        else if (stage != FinalStageBattle)
        {
            refused = "the finals are at stage " + stage;
            tip = Session.TipNotOpen;
        }
        else if (f == null || f.Status != FinalInit)
        {
            refused = "point " + area + "/" + pos + " can't be attacked";
        }
        else if (f.AttackLimit != 0 && f.AttackLimit != me.Id)
        {
            refused = "another member is called to attack it";
        }
        else if (heroes.Count == 0 || !heroes.TrueForAll(h => me.Heroes.ContainsKey(h) && !used.Contains(h)))
        {
            refused = "heroes " + string.Join(",", heroes) + " are not its own or attacked already";
            tip = Session.TipHeroes;
        }
        if (refused != null)
        {
            FinalRefused(session, "attack point " + area + "/" + pos, refused, tip);
            return;
        }
        used.AddRange(heroes);
        f.Status = FinalFighting;
        f.Attacker = me;
        f.AttackHeroes.Clear();
        f.AttackHeroes.AddRange(heroes);
        me.Battle = PendingBattle.UnionFinal;
        me.BattleTarget = f.Defender;
        me.FinalAttack = f;
        Packet p = new Packet();
        p.PutByte(pos);
        p.PutUInt(opponent.Id);
        Account d = f.Defender;
        WriteTeamBase(p, d, false);
        p.PutByte(f.Team.PetId);
        p.PutByte(0);
        p.PutByte(f.Team.GunId);
        p.PutByte(0);
        p.PutByte(0);
        p.PutUInt(0);
        List<byte> team = f.Team.Heroes.FindAll(h => d.Heroes.ContainsKey(h));
        p.PutByte((byte)team.Count);
        foreach (byte id in team)
        {
            Pvp.WriteBattleHero(p, d.Heroes[id], 18);
        }
        session.Send(MessageKind.ID_S2C_RES_FINAL_START, p);
        server.Log("union final: " + me.Name + " (" + me.Union.Name + ") attacks " + d.Name + "'s team on point " + area + "/" + pos + " with heroes " + string.Join(",", heroes));
    }

    /// <summary>Answers 1117 of a finals attack: 5165 u8 1 won (the point is taken: the area's points to the union, its reward to the attacker) or 2 lost (the point held); both unions hear the point's status (9021).</summary>
    static bool FinalOver(Session session, Account me, bool won)
    {
        GameServer server = session.Server;
        FinalPosition f = me.FinalAttack;
        me.FinalAttack = null;
        me.Battle = PendingBattle.None;
        me.BattleTarget = null;
        session.Send(MessageKind.ID_S2C_BATTLE_OVER, new Packet());
        CData_UnionFinalMatchMain_Element row = ServerTables.Get<CData_UnionFinalMatchMain>().GetValue_ByAreaType(f.Area);
        UnionRecord owner = f.Defender.Union;
        f.Status = won ? FinalTaken : FinalHeld;
        int gained = won && !row.GetError() ? row.m_PointValue : 0;
        if (me.Union != null)
        {
            me.Union.FinalPoints += (uint)gained;
        }
        server.Log("union final: " + me.Name + (won ? " takes " : " fails to take ") + f.Defender.Name + "'s point " + f.Area + "/" + f.Pos + ": " + NameOf(me) + " " + (me.Union == null ? 0 : me.Union.FinalPoints) + " points");
        Packet end = new Packet();
        end.PutByte(won ? FinalEndWin : FinalEndFailed);
        session.Send(MessageKind.ID_S2C_RES_FINAL_END, end);
        if (won && !row.GetError())
        {
            Heroes.Give(session, row.m_ItemID1, row.m_ItemNums1, BagGift);
            Heroes.Give(session, row.m_ItemID2, row.m_ItemNums2, BagGift);
            Heroes.Give(session, row.m_ItemID3, row.m_ItemNums3, BagGift);
            Heroes.Give(session, (int)MoneyID.Money_ID_Diamond, (int)row.m_DiamondReward, BagGift);
            Heroes.Give(session, (int)MoneyID.Money_ID_Gold, row.m_CoinReward, BagGift);
        }
        Packet note = new Packet();
        note.PutUInt(owner == null ? 0 : owner.Id);
        note.PutByte(f.Area);
        note.PutByte(f.Pos);
        note.PutByte(f.Status);
        note.PutUInt((uint)gained);
        note.PutUInt(me.Union == null ? 0 : me.Union.FinalPoints);
        foreach (UnionRecord u in new[] { owner, me.Union })
        {
            foreach (Account a in u == null ? new List<Account>() : u.Members)
            {
                Session s = server.SessionOf(a);
                if (s != null)
                {
                    s.Send(MessageKind.ID_S2C_NOTIFY_FINAL_POSSTATUS, note);
                }
            }
        }
        return true;
    }

    static void FinalRefused(Session session, string what, string why, byte tip = TipFinalArrange)
    {
        session.Server.Log("union final: " + session.Account.Name + " may not " + what + ": " + why);
        session.Tip(why.StartsWith("the finals are at stage") ? Session.TipNotOpen : tip);
    }

    static void FinalRank(Session session, Packet body)
    {
        byte type = body.GetByte();
        GameServer server = session.Server;
        SettleFinals(server);
        // CSMsgResFinalRank: u8 type, the four places before the last finals and the four after (u32 id, fixed name).
        Packet p = new Packet();
        p.PutByte(type);
        foreach (List<UnionRecord> places in new[] { server.FinalBefore, server.FinalAfter })
        {
            for (int i = 0; i < FinalPlaces; i++)
            {
                p.PutUInt(i < places.Count ? places[i].Id : 0);
                PutFixed(p, i < places.Count ? places[i].Name : string.Empty, ClientComm.m_MAXNAMELENGTH);
            }
        }
        session.Send(MessageKind.ID_S2C_RES_FINAL_RANK, p);
    }

    static void FinalMyTeams(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        Packet p = new Packet();
        WriteFinalTeams(p, me);
        session.Send(MessageKind.ID_S2C_RES_FINAL_GET_MYTEAM, p);
    }

    /// <summary>1251: the member's teams for the finals (each its pet, gun and heroes), while the members sign them (stage 0); the answer 5169 is read as nothing.</summary>
    static void FinalSignTeams(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte count = body.GetByte();
        List<FinalTeam> teams = new List<FinalTeam>();
        bool owned = true;
        for (int i = 0; i < count; i++)
        {
            FinalTeam team = new FinalTeam();
            team.TeamId = body.GetByte();
            team.ClientTeamId = body.GetByte();
            team.PetId = body.GetByte();
            team.GunId = body.GetByte();
            byte heroes = body.GetByte();
            for (int h = 0; h < heroes; h++)
            {
                byte id = body.GetByte();
                owned &= me.Heroes.ContainsKey(id);
                team.Heroes.Add(id);
            }
            teams.Add(team);
        }
        byte stage = FinalStage(GameServer.Now());
        if (me.Union != null && owned && teams.Count <= FinalTeamsEach && stage == FinalStageSign)
        {
            me.FinalTeams.Clear();
            me.FinalTeams.AddRange(teams);
            session.Server.Log("union final: " + me.Name + " signs " + teams.Count + " teams for " + me.Union.Name);
        }
        else
        {
            session.Server.Log("union final: " + me.Name + " may not sign these teams" + (stage != FinalStageSign ? " at stage " + stage : string.Empty));
        }
        session.Send(MessageKind.ID_S2C_RES_FINAL_SIGNTEAM, new Packet());
    }

    static void FinalAllTeams(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        // CGroupFinalTeam: u32 union id, u8 members, then each member's signed teams.
        List<Account> members = me.Union == null ? new List<Account>() : me.Union.Members;
        Packet p = new Packet();
        p.PutUInt(me.Union == null ? 0 : me.Union.Id);
        p.PutByte((byte)members.Count);
        foreach (Account a in members)
        {
            WriteFinalTeams(p, a);
        }
        session.Send(MessageKind.ID_S2C_RES_FINAL_GET_ALLTEAM, p);
    }

    /// <summary>CFinalTeamData.SerializeSimpleTeam: the member (CTeamBase), then its teams (CTeamHero's simple form) with the point each is placed on.</summary>
    static void WriteFinalTeams(Packet p, Account a)
    {
        WriteTeamBase(p, a);
        p.PutByte((byte)a.FinalTeams.Count);
        foreach (FinalTeam team in a.FinalTeams)
        {
            FinalPosition f = a.Union == null ? null : a.Union.FinalPositions.Find(x => x.Team == team);
            WriteTeamHero(p, a, team, f == null ? FinalAreas : f.Area, f == null ? (byte)0 : f.Pos);
        }
    }

    /// <summary>CTeamBase: u32 id, name, head, frame, level, command level, VIP (0 unless vip), gun master level, 16 treasure bytes, the fashion (none: zeros).</summary>
    static void WriteTeamBase(Packet p, Account a, bool vip = true)
    {
        p.PutUInt(a == null ? 0 : a.Id);
        p.PutStringNoZeroEnd(a == null ? string.Empty : a.Name);
        p.PutByte(a == null ? (byte)0 : a.HeadId);
        p.PutByte(a == null ? (byte)0 : a.FrameId);
        p.PutByte(a == null ? (byte)0 : a.Level);
        p.PutByte(a == null ? (byte)0 : a.CommandLevel);
        p.PutByte(a == null || !vip ? (byte)0 : a.VipLevel);
        p.PutByte(0);
        PutTreasures(p, a);
        p.PutByte(a == null ? (byte)0 : a.FashionId);
        p.PutUInt(a == null ? 0 : a.OwnedFashionMask);
        for (int i = 0; i < 4; i++)
        {
            p.PutUShort(0);
        }
    }

    static void PutTreasures(Packet p, Account a)
    {
        for (int i = 0; i < 16; i++)
        {
            p.PutByte(a != null && i < a.Treasures.Count ? a.Treasures[i] : (byte)0);
        }
    }

    /// <summary>CTeamHero's simple form: team id, client team id, area, point, pet, gun, u32 power, then each hero (id, level, quality, stage).</summary>
    static void WriteTeamHero(Packet p, Account a, FinalTeam team, byte area, byte pos, List<byte> heroes = null)
    {
        List<byte> ids = heroes ?? (team == null ? new List<byte>() : team.Heroes);
        p.PutByte(team == null ? (byte)0 : team.TeamId);
        p.PutByte(team == null ? (byte)0 : team.ClientTeamId);
        p.PutByte(area);
        p.PutByte(pos);
        p.PutByte(team == null ? (byte)0 : team.PetId);
        p.PutByte(0);
        p.PutByte(team == null ? (byte)0 : team.GunId);
        p.PutByte(0);
        p.PutByte(0);
        p.PutUInt(a == null ? 0 : Pvp.PowerOf(a, ids));
        p.PutByte((byte)(a == null ? 0 : ids.Count));
        foreach (byte id in a == null ? new List<byte>() : ids)
        {
            HeroRecord hero;
            a.Heroes.TryGetValue(id, out hero);
            p.PutByte(id);
            p.PutByte(hero == null ? (byte)0 : hero.Level);
            p.PutByte(hero == null ? (byte)0 : hero.Quality);
            p.PutByte(hero == null ? (byte)0 : hero.Stage);
        }
    }

    /// <summary>The unions by their PvP points, most first (the 1-based place is a union's rank).</summary>
    public static List<UnionRecord> Ranked(GameServer server)
    {
        List<UnionRecord> order = new List<UnionRecord>(server.Unions);
        order.Sort((x, y) => x.BattlePoint != y.BattlePoint ? y.BattlePoint.CompareTo(x.BattlePoint) : x.Id.CompareTo(y.Id));
        return order;
    }

    // ---- wire forms ----

    /// <summary>5132: the player's own union (fixed-size text blocks), with the player's job and contribution.</summary>
    public static void SendInfo(Session session, Account me)
    {
        UnionRecord u = me.Union;
        Account leader = u.Leader;
        Packet p = new Packet();
        p.PutUInt(u.Id);
        PutFixed(p, u.Name, ClientComm.m_MAXNAMELENGTH);
        PutFixed(p, u.Declare, DeclareBlock);
        PutFixed(p, u.Notice, NoticeBlock);
        PutFixed(p, leader == null ? string.Empty : leader.Name, ClientComm.m_MAXNAMELENGTH);
        p.PutByte(u.Icon);
        p.PutByte(u.Jobs[me]);
        p.PutByte(u.Level);
        p.PutUInt(u.Exp);
        p.PutUInt(me.UnionContribution);
        p.PutUShort((ushort)u.Members.Count);
        p.PutUShort((ushort)MaxMembers(u.Level));
        p.PutUShort(u.Progress);
        p.PutUInt(me.UnionPvpRewardBits);
        p.PutUInt(u.BattlePoint);
        p.PutUShort((ushort)(Ranked(session.Server).IndexOf(u) + 1));
        session.Send(MessageKind.ID_S2C_RES_PLAYER_GROUP_INFO, p);
    }

    /// <summary>5135: the members of the player's union.</summary>
    static void SendMembers(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        Packet p = new Packet();
        WritePlayers(p, me.Union == null ? new List<Account>() : me.Union.Members, me.Union);
        session.Send(MessageKind.ID_S2C_RES_GET_GROUP_MEMBERS, p);
    }

    /// <summary>CGroupPlayerDBData[]: i16 count, then each player with its job in union (0 for an applicant).</summary>
    static void WritePlayers(Packet p, List<Account> players, UnionRecord union)
    {
        p.PutShort((short)players.Count);
        foreach (Account a in players)
        {
            p.PutUInt(a.Id);
            p.PutStringNoZeroEnd(a.Name);
            p.PutByte(a.HeadId);
            p.PutByte(a.FrameId);
            p.PutByte(a.Level);
            p.PutByte(MainHeroQuality(a));
            p.PutByte(union == null ? Member : union.Jobs[a]);
            p.PutUInt(a.UnionContribution);
            p.PutUInt(Pvp.PowerOf(a, Pvp.TeamOf(a, 5)));
        }
    }

    static byte MainHeroQuality(Account a)
    {
        HeroRecord hero;
        return a.Heroes.TryGetValue(a.MainHeroId, out hero) ? hero.Quality : (byte)0;
    }

    /// <summary>5131: a page of unions as the player sees them (relation: 0 none, 1 applied, 2 member).</summary>
    static void SendList(Session session, byte page, List<UnionRecord> list)
    {
        Packet p = new Packet();
        p.PutByte(page);
        p.PutShort((short)list.Count);
        foreach (UnionRecord u in list)
        {
            WriteSimple(p, u, session.Account);
        }
        session.Send(MessageKind.ID_S2C_RES_GROUP_LIST, p);
    }

    /// <summary>GroupSimpleInfo.</summary>
    static void WriteSimple(Packet p, UnionRecord u, Account viewer)
    {
        Account leader = u.Leader;
        p.PutUInt(u.Id);
        p.PutByte(u.Level);
        p.PutByte(u.Icon);
        p.PutUShort((ushort)u.Members.Count);
        p.PutUShort((ushort)MaxMembers(u.Level));
        p.PutStringNoZeroEnd(u.Name);
        p.PutStringNoZeroEnd(leader == null ? string.Empty : leader.Name);
        p.PutStringNoZeroEnd(u.Declare);
        p.PutUInt(u.BattlePoint);
        p.PutByte((byte)(viewer != null && viewer.Union == u ? 2 : viewer != null && u.Applicants.Contains(viewer) ? 1 : 0));
    }

    static void PutFixed(Packet p, string text, int size)
    {
        byte[] block = new byte[size];
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        Array.Copy(bytes, block, Math.Min(bytes.Length, size - 1));
        p.PutBytes(block);
    }

    /// <summary>A text the client sends in a fixed-size block, up to its first zero byte.</summary>
    static string FixedString(Packet body, int size)
    {
        byte[] block = body.GetBytes(new byte[size]);
        int end = Array.IndexOf(block, (byte)0);
        return Encoding.UTF8.GetString(block, 0, end < 0 ? size : end);
    }

    static UnionRecord Find(GameServer server, uint id)
    {
        foreach (UnionRecord u in server.Unions)
        {
            if (u.Id == id)
            {
                return u;
            }
        }
        return null;
    }
}
