// Stand-in for the game's server: PvP: the rank ladder of the accounts it holds, the defending team, a
// challenge fought in the client's battle code against the other account's heroes, the new ranks on both
// sides, the arena currency; more-hero PvP the same way, its wins paying PVPMoreHeroMain's boxes in king medals and
// diamonds. The battle ends with 1117 (every battle does): the start message leaves the account's PendingBattle,
// which picks the end message (5055 or 5123).
using System;
using System.Collections.Generic;

/// <summary>The battle an account started and has not ended yet (its 1117 answers it).</summary>
public enum PendingBattle
{
    None,
    Arena,
    MultiPvp,
    UnionBattle,
    UnionFinal,
}

public sealed partial class Account
{
    /// <summary>Place on the arena ladder (1 is the top); 0 until the account first asks for its PvP info.</summary>
    public ushort PvpRank;
    public uint PvpPoint;
    /// <summary>The arena defending team: five hero ids, 0 for an empty slot.</summary>
    public readonly byte[] PvpDefence = new byte[5];
    public byte PvpDefenceGun;
    public byte PvpDefencePet;
    /// <summary>The account's own battle reports (newest last).</summary>
    public readonly List<PvpReport> PvpReports = new List<PvpReport>();
    /// <summary>A report came in since the account last read the list.</summary>
    public bool PvpReportNew;

    /// <summary>The battle started and not ended yet, and whom it is fought against.</summary>
    public PendingBattle Battle;
    public Account BattleTarget;
    public int BattleIndex;

    /// <summary>More-hero PvP: the opponents last offered (1206), fights left today, wins taken.</summary>
    public readonly List<Account> MultiPvpOpponents = new List<Account>();
    public readonly HashSet<uint> MultiPvpBeaten = new HashSet<uint>();
    public byte MultiPvpWins;
    /// <summary>The hall of fame: the motto, the kudos received, the voice left there.</summary>
    public string FameSign = string.Empty;
    public uint Kudos;
    public byte[] FameVoice;
    /// <summary>The arena season (5200): its number.</summary>
    public uint RankMatchNum;
    /// <summary>The card flip after a fight (5093): when it was offered (0 while none is open) and the cards turned so far.</summary>
    public uint TurnCardTime;
    public byte TurnCardsTaken;
}

/// <summary>One fight as the other side's report list shows it (CBattleReport).</summary>
public sealed class PvpReport
{
    public Account Opponent;
    public uint Time;
    public ushort OldRank;
    public ushort NewRank;
    public bool Won;
    public readonly List<byte> OpponentHeroes = new List<byte>();
}

public sealed partial class GameServer
{
    /// <summary>
    /// The level a player starts at when it is created, at least (1 unless the program is given --level N): a setting for
    /// tries of the jobs that open at a later level, such as the arena at 10 (FunctionOpenLvl).
    /// </summary>
    public byte NewPlayerLevel = 1;

    /// <summary>The arena ladder: the account at index i holds rank i + 1. Guarded by Lock.</summary>
    public readonly List<Account> PvpLadder = new List<Account>();

    /// <summary>The handler registered for kind so far (null if none), for a group that answers a shared message in part.</summary>
    internal MessageHandler HandlerOf(MessageKind kind)
    {
        MessageHandler handler;
        return m_handlers.TryGetValue((ushort)kind, out handler) ? handler : null;
    }

    /// <summary>The open connection of that account, or null.</summary>
    public Session SessionOf(Account account)
    {
        foreach (Session s in Sessions)
        {
            if (s.Account == account)
            {
                return s;
            }
        }
        return null;
    }

    /// <summary>The account whose player has that id, or null.</summary>
    public Account AccountById(uint id)
    {
        foreach (Account a in Accounts.Values)
        {
            if (a.Id == id && id != 0)
            {
                return a;
            }
        }
        return null;
    }
}

public static class Pvp
{
    /// <summary>Arena fights a day (CPVPRankAct.m_nMaxChallengeNum).</summary>
    public const int ArenaFightsPerDay = 5;
    /// <summary>BuyPrice types (money_type): the day's arena fights again, the arena cooldown, a union PvP fight more.</summary>
    public const int BuyPriceFights = 2;
    public const int BuyPriceCooldown = 3;
    public const int BuyPriceUnionBattle = 4;
    /// <summary>The achievement (by index, type - 1) that counts team arena wins (GameAllEx.ReceiveMultiPVPEnd: achievesInfo[2]).</summary>
    const byte AchievementMultiPvp = 2;
    /// <summary>The hall of fame's motto block (CHallFame) and kudos a player gives a day.</summary>
    const int FameSignBytes = 50;
    const int KudosADay = 5;
    /// <summary>Opponents in a can-attack list (SCMsgGetPVP reads four).</summary>
    const int CanAttackCount = 4;
    /// <summary>Rows of one rank list page (SCMsgGetPVP types 4-8 and 9-13).</summary>
    const int PageSize = 10;
    /// <summary>PvpRankReward pack type of the rank rewards (CIntroduction: rank mode uses type 1).</summary>
    const int RankRewardType = 1;
    /// <summary>List types of 1140 (SCMsgGetPVP.PVPType): the player, one player, the can-attack list, then five rank pages and five points pages.</summary>
    const byte ListSelf = 1;
    const byte ListPlayer = 2;
    const byte ListCanAttack = 3;
    const byte ListTopTen = 4;
    const byte ListPointTopTen = 9;
    /// <summary>Results of 5054 (S2CMsgEnterPVP.emEnterPVPRet) and 5055 (S2CMsgPVPEnd.emPVPEnd), of 5123 and 5154 (emMultiPVPEnd).</summary>
    const byte EnterSuccess = 0;
    const byte EnterNoCount = 2;
    const byte EnterRankChange = 3;
    const byte ArenaWin = 101;
    const byte ArenaLost = 102;
    public const byte MultiWin = 1;
    public const byte MultiLost = 2;
    /// <summary>
    /// The card flip (CRandomReward): four cards, turned in order (the first free, the second for DrawTheFlop's gold, the
    /// third and fourth for its diamonds) or all at once (m_ucNum 0) for its special price; the screen shows its cards up to
    /// 9 minutes after the notice and takes a pick for 60 s; the flip's row is DrawTheFlop type 1 at the player's level (as
    /// CRandomReward.ShowMoney reads it); 5021's reason 1 puts a card's item on the card; 5094 u8 0 turned, 1 refused.
    /// </summary>
    const int TurnCards = 4;
    /// <summary>The hour of Sunday (server clock) the arena season ends at, as CPVPEnter counts down to it.</summary>
    const uint SeasonEndHour = 20;
    const uint TurnCardWindow = 9 * 60 + 60;
    const int FlopRewordType = 1;
    const byte BagTurnCard = 1;
    const byte TurnCardDone = 0;
    const byte TurnCardFailed = 1;
    /// <summary>The team arena's total-win boxes: their ParameterConfig keys (+ 1-4) and the reasons of their 5021 and 5022s.</summary>
    const string TotalWinKey = "PvpMoreHeroTotalWinReward";
    const byte BagMultiPvpTotalWin = (byte)ChangeBagWrap.eItemAddReason.eIAR_MultiPvpTotalWin;
    const byte MoneyMultiPvp = (byte)MoneyFromType.eGCR_MultiPvp;

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_REQ_PVP_INFO, (s, b) => PvpInfo(s));
        server.On(MessageKind.ID_C2S_GetPVP, GetPvp);
        server.On(MessageKind.ID_C2S_EnterPVP, EnterPvp);
        server.On(MessageKind.ID_C2S_ChangePVPDefence, ChangeDefence);
        server.On(MessageKind.ID_C2S_REQ_GET_BATTLE_REPORT, BattleReports);
        server.On(MessageKind.ID_C2S_REQ_GET_RANK_MATCH_NUM, RankMatchNum);
        server.On(MessageKind.ID_C2S_ADDPVPFIGHTCOUNT, (s, b) => BuyFights(s));
        server.On(MessageKind.ID_C2S_REQ_BUY_PVP_CD, (s, b) => BuyCooldown(s));
        server.On(MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN, FameSign);
        server.On(MessageKind.ID_C2S_REQ_ADD_KUDO, Kudo);
        server.On(MessageKind.ID_C2S_REQ_UPLOAD_FAME_VOICE, UploadVoice);
        server.On(MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE, DownloadVoice);
        server.On(MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT, (s, b) => MultiPvpOpponents(s));
        server.On(MessageKind.ID_C2S_REQ_MULTIPVP_START, MultiPvpStart);
        server.On(MessageKind.ID_C2S_REQ_TURN_CARD, TurnCard);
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

    // ---- the ladder ----

    /// <summary>Puts the account at the bottom of the ladder if it is not on it yet; returns its rank.</summary>
    public static ushort EnsureRanked(GameServer server, Account account)
    {
        if (account.PvpRank == 0)
        {
            server.PvpLadder.Add(account);
            account.PvpRank = (ushort)server.PvpLadder.Count;
            server.Log("pvp: " + account.Name + " enters the ladder at rank " + account.PvpRank);
        }
        return account.PvpRank;
    }

    /// <summary>The account at that rank, or null.</summary>
    public static Account AtRank(GameServer server, int rank)
    {
        return rank >= 1 && rank <= server.PvpLadder.Count ? server.PvpLadder[rank - 1] : null;
    }

    /// <summary>
    /// A challenge's result on the ladder: a winning challenger ranked below the defender takes the
    /// defender's place and the defender takes the challenger's; otherwise nothing moves.
    /// </summary>
    public static void ApplyResult(GameServer server, Account attacker, Account defender, bool won)
    {
        if (!won || defender.PvpRank == 0 || attacker.PvpRank <= defender.PvpRank)
        {
            return;
        }
        ushort up = defender.PvpRank;
        ushort down = attacker.PvpRank;
        server.PvpLadder[up - 1] = attacker;
        server.PvpLadder[down - 1] = defender;
        attacker.PvpRank = up;
        defender.PvpRank = down;
    }

    /// <summary>The accounts a player may challenge: up to four others, the nearest above first, then the nearest below.</summary>
    public static List<Account> CanAttack(GameServer server, Account account)
    {
        List<Account> list = new List<Account>();
        for (int rank = account.PvpRank - 1; rank >= 1 && list.Count < CanAttackCount; rank--)
        {
            list.Add(AtRank(server, rank));
        }
        for (int rank = account.PvpRank + 1; rank <= server.PvpLadder.Count && list.Count < CanAttackCount; rank++)
        {
            list.Add(AtRank(server, rank));
        }
        list.Sort((x, y) => x.PvpRank.CompareTo(y.PvpRank));
        return list;
    }

    // ---- handlers ----

    static void PvpInfo(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        EnsureRanked(session.Server, me);
        // S2CMsgResPvpInfo: u16 rank, u32 points, 5 defending heroes, u8 gun, u8 pet.
        Packet p = new Packet();
        p.PutUShort(me.PvpRank);
        p.PutUInt(me.PvpPoint);
        p.PutBytes(me.PvpDefence);
        p.PutByte(me.PvpDefenceGun);
        p.PutByte(me.PvpDefencePet);
        session.Send(MessageKind.ID_S2C_RES_PVP_INFO, p);
    }

    static void GetPvp(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        byte type = body.GetByte();
        uint accountId = body.GetUInt();
        EnsureRanked(server, me);
        Packet p = new Packet();
        p.PutByte(type);
        switch (type)
        {
            case ListSelf:
                WriteSimple(p, me.PvpRank, me);
                break;
            case ListPlayer:
                Account other = server.AccountById(accountId);
                if (other != null && other.PvpRank != 0)
                {
                    WriteSimple(p, other.PvpRank, other);
                }
                else
                {
                    p.PutUShort(0);
                }
                break;
            case ListCanAttack:
                List<Account> targets = CanAttack(server, me);
                foreach (Account target in targets)
                {
                    WriteSimple(p, target.PvpRank, target);
                }
                if (targets.Count < CanAttackCount)
                {
                    // A rank of 0 ends the list (and the client then reads no report flag).
                    p.PutUShort(0);
                }
                else
                {
                    p.PutByte((byte)(me.PvpReportNew ? 1 : 0));
                }
                server.Log("pvp: " + me.Name + " (rank " + me.PvpRank + ") may challenge " + Names(targets));
                break;
            default:
                if (type >= ListTopTen && type < ListPointTopTen + 5)
                {
                    bool byPoints = type >= ListPointTopTen;
                    int page = type - (byPoints ? ListPointTopTen : ListTopTen);
                    List<Account> order = new List<Account>(server.PvpLadder);
                    if (byPoints)
                    {
                        // The points pages rank the top group, those above ParameterConfig PvpPoints points (TopPlace).
                        int cap = Union.Parameter("PvpPoints", 0);
                        order.RemoveAll(a => a.PvpPoint <= cap);
                        order.Sort((x, y) => x.PvpPoint != y.PvpPoint ? y.PvpPoint.CompareTo(x.PvpPoint) : x.PvpRank.CompareTo(y.PvpRank));
                    }
                    int first = page * PageSize;
                    int count = Math.Max(0, Math.Min(PageSize, order.Count - first));
                    p.PutUShort((ushort)count);
                    for (int i = first; i < first + count; i++)
                    {
                        // The points pages show the points where the rank pages show the power (CCommonRankList).
                        WriteSimple(p, (ushort)(i + 1), order[i], byPoints);
                    }
                }
                else
                {
                    p.PutUShort(0);
                }
                break;
        }
        session.Send(MessageKind.ID_S2C_GetPVP, p);
    }

    static void EnterPvp(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        ushort rank = body.GetUShort();
        Account target = AtRank(server, rank);
        byte ret = EnterSuccess;
        if (me.PvpCount >= ArenaFightsPerDay)
        {
            ret = EnterNoCount;
        }
        else if (target == null || target == me || !CanAttack(server, me).Contains(target))
        {
            ret = EnterRankChange;
        }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutUShort(rank);
        if (ret == EnterSuccess)
        {
            WriteCompetitor(p, target, DefenceOf(target), 18);
            me.Battle = PendingBattle.Arena;
            me.BattleTarget = target;
            server.Log("pvp: " + me.Name + " (rank " + me.PvpRank + ") challenges " + target.Name + " (rank " + rank + ")");
        }
        else
        {
            server.Log("pvp: " + me.Name + " may not challenge rank " + rank + ": " + ret);
        }
        session.Send(MessageKind.ID_S2C_EnterPVP, p);
    }

    static void ChangeDefence(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte[] heroes = new byte[5];
        for (int i = 0; i < 5; i++)
        {
            heroes[i] = body.GetByte();
        }
        byte gun = body.GetByte();
        byte pet = body.GetByte();
        byte result = 0;
        foreach (byte hero in heroes)
        {
            if (hero != 0 && !me.Heroes.ContainsKey(hero))
            {
                result = 1;
            }
        }
        if (result == 0)
        {
            heroes.CopyTo(me.PvpDefence, 0);
            me.PvpDefenceGun = gun;
            me.PvpDefencePet = pet;
            session.Server.Log("pvp: " + me.Name + " defends with heroes " + string.Join(",", heroes));
        }
        Packet p = new Packet();
        p.PutByte(result);
        p.PutBytes(me.PvpDefence);
        p.PutByte(me.PvpDefenceGun);
        p.PutByte(me.PvpDefencePet);
        session.Send(MessageKind.ID_S2C_ChangePVPDefence, p);
    }

    static void BattleReports(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte type = body.GetByte();
        me.PvpReportNew = false;
        Packet p = new Packet();
        p.PutByte(type);
        p.PutShort((short)me.PvpReports.Count);
        foreach (PvpReport report in me.PvpReports)
        {
            WriteReport(p, report);
        }
        session.Send(MessageKind.ID_S2C_RES_GET_BATTLE_REPORT, p);
    }

    /// <summary>
    /// 1280 -> 5200: u8 result, u32 season number, u8 flag (1 once the season is over: the arena's screen counts down to
    /// Sunday 20:00 of the server's clock, and the next season begins as the week turns), u8 the player's place among
    /// those above ParameterConfig PvpPoints points (the top group the screen shows it in; 0 below them).
    /// </summary>
    static void RankMatchNum(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        if (me.RankMatchNum == 0)
        {
            me.RankMatchNum = 1;
        }
        uint now = GameServer.Now();
        bool over = (now / 86400u + 3u) % 7u == 6u && now % 86400u >= SeasonEndHour * 3600u;
        byte place = TopPlace(session.Server, me);
        Packet p = new Packet();
        p.PutByte(0);
        p.PutUInt(me.RankMatchNum);
        p.PutByte((byte)(over ? 1 : 0));
        p.PutByte(place);
        session.Send(MessageKind.ID_S2C_RES_GET_RANK_MATCH_NUM, p);
        session.Server.Log("pvp: season " + me.RankMatchNum + (over ? " is over" : " runs") + ", " + me.Name + " " + me.PvpPoint + " points" + (place == 0 ? string.Empty : ", place " + place + " of the top group"));
    }

    /// <summary>The account's place by points among the accounts with more than ParameterConfig PvpPoints points, 0 if it is not one of them.</summary>
    public static byte TopPlace(GameServer server, Account me)
    {
        int cap = Union.Parameter("PvpPoints", 0);
        if (me.PvpPoint <= cap)
        {
            return 0;
        }
        int place = 1;
        foreach (Account a in server.PvpLadder)
        {
            if (a != me && a.PvpPoint > cap && (a.PvpPoint > me.PvpPoint || (a.PvpPoint == me.PvpPoint && a.PvpRank < me.PvpRank)))
            {
                place++;
            }
        }
        return (byte)Math.Min(place, byte.MaxValue);
    }

    /// <summary>1173: the day's fights again, for the price of the day's next purchase (BuyPrice type 2); 5087 reads nothing and resets the count.</summary>
    static void BuyFights(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        if (!Pay(session, me, BuyPriceFights, me.Daily.BuyPvpCount, "arena fights"))
        {
            session.Tip(PayTip(BuyPriceFights, me.Daily.BuyPvpCount));
            return;
        }
        me.Daily.BuyPvpCount++;
        me.PvpCount = 0;
        session.Send(MessageKind.ID_S2C_ADDPVPFIGHTCOUNT, new Packet());
    }

    /// <summary>1190: the challenge cooldown ends, for the price of the day's next purchase (BuyPrice type 3); 5105 u8 0 when it did.</summary>
    static void BuyCooldown(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        bool paid = Pay(session, me, BuyPriceCooldown, me.Daily.BuyPvpCdCount, "the arena cooldown");
        if (paid)
        {
            me.Daily.BuyPvpCdCount++;
            me.LastPvpTime = 0;
        }
        Packet p = new Packet();
        p.PutByte((byte)(paid ? 0 : 1));
        session.Send(MessageKind.ID_S2C_RES_BUY_PVP_CD, p);
    }

    /// <summary>The price of a purchase after count bought today (BuyPrice m_Price: triples of lowest count, highest count, price; as CTools.GetMoneyByTypeAndBuyCount), or -1 when the row sells none.</summary>
    public static int Price(int type, int count, out MoneyID money)
    {
        CData_BuyPrice_Element row = ServerTables.Get<CData_BuyPrice>().GetValue_ByType(type);
        money = row.GetError() ? MoneyID.Money_ID_None : (MoneyID)row.m_MoneyID;
        if (row.GetError() || row.m_Price == null)
        {
            return -1;
        }
        for (int i = 0; i + 2 < row.m_Price.Length; i += 3)
        {
            if (count >= row.m_Price[i] && count <= row.m_Price[i + 1])
            {
                return row.m_Price[i + 2];
            }
        }
        return -1;
    }

    /// <summary>The tip of a purchase not paid: sold out when BuyPrice sells none at that count, else too few diamonds.</summary>
    public static byte PayTip(int type, int count)
    {
        MoneyID money;
        return Price(type, count, out money) < 0 ? Session.TipSoldOut : Session.TipNoDiamond;
    }

    /// <summary>Takes the price of a purchase (BuyPrice type) if the account holds it; false (and a log line) if not.</summary>
    public static bool Pay(Session session, Account a, int type, int count, string what)
    {
        MoneyID money;
        int price = Price(type, count, out money);
        int have = Items.Holds(a, (int)money);
        if (price < 0 || have < price)
        {
            session.Server.Log(a.Name + " may not buy " + what + ": " + (price < 0 ? "none for sale" : "not enough of money " + (int)money));
            return false;
        }
        if (price > 0)
        {
            ChangeMoney(session, a, money, -price);
        }
        session.Server.Log(a.Name + " buys " + what + " for " + price + " of money " + (int)money);
        return true;
    }

    // ---- the hall of fame: the top ten's motto, kudos and voice ----

    /// <summary>1204: u8 rank type, the motto in a 50-byte block; 5119 u8 0 when kept.</summary>
    static void FameSign(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        body.GetByte();
        byte[] block = body.GetBytes(new byte[FameSignBytes]);
        int end = Array.IndexOf(block, (byte)0);
        me.FameSign = System.Text.Encoding.UTF8.GetString(block, 0, end < 0 ? block.Length : end);
        session.Server.Log("hall of fame: " + me.Name + "'s motto is \"" + me.FameSign + "\"");
        Packet p = new Packet();
        p.PutByte(0);
        session.Send(MessageKind.ID_S2C_RES_EDIT_FAME_SIGN, p);
    }

    /// <summary>1297: a kudo to a player of the hall (CHallFame's five a day); 5216 u8 0 when given.</summary>
    static void Kudo(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        Account to = session.Server.AccountById(body.GetUInt());
        bool given = to != null && me.Daily.GiveKudoCount < KudosADay;
        if (given)
        {
            me.Daily.GiveKudoCount++;
            to.Kudos++;
            session.Server.Log("hall of fame: " + me.Name + " gives a kudo to " + to.Name + " (" + to.Kudos + ")");
        }
        Packet p = new Packet();
        p.PutByte((byte)(given ? 0 : 1));
        session.Send(MessageKind.ID_S2C_RES_ADD_KUDO, p);
    }

    /// <summary>1213: u8 rank type, u32 size, the voice; kept for 1214. 5128 is read as nothing.</summary>
    static void UploadVoice(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        body.GetByte();
        uint size = body.GetUInt();
        me.FameVoice = body.GetBytes(new byte[Math.Min(size, (uint)body.Remaining)]);
        session.Send(MessageKind.ID_S2C_RES_UPLOAD_FAME_VOICE, new Packet());
    }

    /// <summary>1214: u8 rank type, i16 rank, u32 account; 5129 u32 size and the voice that account kept.</summary>
    static void DownloadVoice(Session session, Packet body)
    {
        body.GetByte();
        body.GetShort();
        Account of = session.Server.AccountById(body.GetUInt());
        byte[] voice = of == null || of.FameVoice == null ? new byte[0] : of.FameVoice;
        Packet p = new Packet();
        p.PutUInt((uint)voice.Length);
        p.PutBytes(voice);
        session.Send(MessageKind.ID_S2C_RES_DOWNLOAD_FAME_VOICE, p);
    }

    static void MultiPvpOpponents(Session session)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        GameServer server = session.Server;
        me.MultiPvpOpponents.Clear();
        CData_PVPMoreHeroMain_Element row = ServerTables.Get<CData_PVPMoreHeroMain>().GetValue_ByMainLv(me.Level);
        foreach (Account other in server.Accounts.Values)
        {
            if (other != me && other.Name.Length > 0 && other.Heroes.Count > 0 && other.Heroes.Count >= row.m_BattleHeroNum)
            {
                me.MultiPvpOpponents.Add(other);
            }
        }
        me.MultiPvpOpponents.Sort((x, y) => x.Id.CompareTo(y.Id));
        Packet p = new Packet();
        p.PutUShort((ushort)me.MultiPvpOpponents.Count);
        foreach (Account other in me.MultiPvpOpponents)
        {
            WriteSimpleBody(p, other);
            p.PutByte((byte)(me.MultiPvpBeaten.Contains(other.Id) ? 1 : 0));
        }
        p.PutByte((byte)Math.Max(0, me.MultiPvpOpponents.Count - me.MultiPvpBeaten.Count));
        p.PutByte(me.MultiPvpWins);
        session.Send(MessageKind.ID_S2C_RES_MULTIPVP_OPPONENT, p);
        server.Log("multi-pvp: " + me.Name + " offered " + Names(me.MultiPvpOpponents) + (row.GetError() ? string.Empty : ", " + row.m_BattleHeroNum + " heroes a side"));
    }

    static void MultiPvpStart(Session session, Packet body)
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
        if (index >= me.MultiPvpOpponents.Count)
        {
            session.Server.Log("multi-pvp: " + me.Name + " has no opponent " + index);
            session.Tip(Session.TipOpponentGone);
            return;
        }
        Account target = me.MultiPvpOpponents[index];
        me.Battle = PendingBattle.MultiPvp;
        me.BattleTarget = target;
        me.BattleIndex = index;
        Packet p = new Packet();
        WriteCompetitor(p, target, TeamOf(target, 20), 20);
        session.Send(MessageKind.ID_S2C_RES_MULTIPVP_START, p);
        session.Server.Log("multi-pvp: " + me.Name + " fights " + target.Name);
    }

    // ---- the card flip after a fight ----

    /// <summary>5093 after a fight whose end opens the card flip (the arena's, a won team arena fight, a union fight): four cards to turn.</summary>
    public static void OfferTurnCard(Session session, Account me)
    {
        me.TurnCardTime = GameServer.Now();
        me.TurnCardsTaken = 0;
        session.Send(MessageKind.ID_S2C_NOTIFY_TURN_CARD, new Packet());
        session.Server.Log("card flip: " + me.Name + " may turn " + TurnCards + " cards");
    }

    /// <summary>The DrawTheFlop row of a player's level (the client's prices).</summary>
    public static CData_DrawTheFlop_Element FlopRow(int level)
    {
        return ServerTables.Get<CData_DrawTheFlop>().GetValue_ByRewordTypeAndLv(FlopRewordType, level);
    }

    /// <summary>The price of turning card num (1-4, 0 for all four) and its money: free, gold, diamonds, diamonds; all four at the special price.</summary>
    public static int FlopPrice(CData_DrawTheFlop_Element row, int num, out MoneyID money)
    {
        money = num == 2 ? MoneyID.Money_ID_Gold : MoneyID.Money_ID_Diamond;
        switch (num)
        {
            case 0: return row.m_SpecDiamondNeed;
            case 2: return row.m_CoinNeed2;
            case 3: return row.m_DiamondNeed3;
            case 4: return row.m_DiamondNeed4;
            default: return 0;
        }
    }

    /// <summary>The item card num (1-4) gives: one of its package (m_DropPackageN), drawn by the package's chances (m_DropChanceN).</summary>
    public static int FlopItem(CData_DrawTheFlop_Element row, int num)
    {
        int[][] packages = { row.m_DropPackage1, row.m_DropPackage2, row.m_DropPackage3, row.m_DropPackage4 };
        int[][] chances = { row.m_DropChance1, row.m_DropChance2, row.m_DropChance3, row.m_DropChance4 };
        int[] items = packages[num - 1];
        int[] weights = chances[num - 1];
        Array.Resize(ref weights, Math.Min(items.Length, weights.Length));
        return items.Length > 0 ? items[Modes.Draw(weights, Items.Random)] : 0;
    }

    /// <summary>1178 u8 num: the next card (num = the cards turned + 1) or all four (0, before any), paid as DrawTheFlop says; 5094.</summary>
    static void TurnCard(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null)
        {
            return;
        }
        byte num = body.GetByte();
        CData_DrawTheFlop_Element row = FlopRow(me.Level);
        MoneyID money = MoneyID.Money_ID_None;
        int price = row.GetError() ? 0 : FlopPrice(row, num, out money);
        string refused = null;
        byte tip = 0;
        if (row.GetError())
        {
            refused = "no DrawTheFlop row for level " + me.Level;
        }
        else if (me.TurnCardTime == 0 || GameServer.Now() - me.TurnCardTime > TurnCardWindow)
        {
            refused = "no card flip is open";
        }
        else if (num > TurnCards || (num == 0 ? me.TurnCardsTaken != 0 : num != me.TurnCardsTaken + 1))
        {
            refused = "card " + num + " after " + me.TurnCardsTaken + " turned";
        }
        else if (Items.Holds(me, (int)money) < price)
        {
            refused = "not enough of money " + (int)money + " (" + price + ")";
            tip = Heroes.TipCost((int)money);
        }
        Packet p = new Packet();
        if (refused != null)
        {
            session.Server.Log("card flip: " + me.Name + " may not turn card " + num + ": " + refused);
            if (tip != 0)
            {
                session.Tip(tip);
            }
            p.PutByte(TurnCardFailed);
            session.Send(MessageKind.ID_S2C_RES_TURN_CARD, p);
            return;
        }
        if (price > 0)
        {
            ChangeMoney(session, me, money, -price);
        }
        int first = num == 0 ? 1 : num;
        int last = num == 0 ? TurnCards : num;
        List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
        for (int card = first; card <= last; card++)
        {
            items.Add(new KeyValuePair<int, int>(FlopItem(row, card), 1));
        }
        me.TurnCardsTaken = (byte)last;
        if (last == TurnCards)
        {
            me.TurnCardTime = 0;
        }
        session.Server.Log("card flip: " + me.Name + " turns " + (num == 0 ? "all cards" : "card " + num) + " for " + price + " of money " + (int)money);
        Union.ChangeItems(session, me, items, BagTurnCard);
        p.PutByte(TurnCardDone);
        session.Send(MessageKind.ID_S2C_RES_TURN_CARD, p);
    }

    /// <summary>Answers 1117 for the PvP battles of this file; false if the account's battle is not one of them.</summary>
    static bool BattleOver(Session session, Packet body)
    {
        Account me = session.Account;
        if (me == null || (me.Battle != PendingBattle.Arena && me.Battle != PendingBattle.MultiPvp))
        {
            return false;
        }
        GameServer server = session.Server;
        body.GetInt();
        bool won = body.GetByte() == (byte)SituationType.Req_Win;
        Account target = me.BattleTarget;
        PendingBattle battle = me.Battle;
        me.Battle = PendingBattle.None;
        me.BattleTarget = null;
        session.Send(MessageKind.ID_S2C_BATTLE_OVER, new Packet());
        if (battle == PendingBattle.MultiPvp)
        {
            if (won)
            {
                me.MultiPvpBeaten.Add(target.Id);
                me.MultiPvpWins++;
                // The client counts the win in its third achievement type (achievesInfo[2]); so does the record.
                AchievementRecord record;
                me.Achievements.TryGetValue(AchievementMultiPvp, out record);
                record.Value++;
                me.Achievements[AchievementMultiPvp] = record;
                TotalWinReward(session, me);
            }
            if (won)
            {
                OfferTurnCard(session, me);
            }
            Packet m = new Packet();
            m.PutByte((byte)me.BattleIndex);
            m.PutByte(won ? MultiWin : MultiLost);
            session.Send(MessageKind.ID_S2C_RES_MULTIPVP_END, m);
            server.Log("multi-pvp: " + me.Name + (won ? " beat " : " lost to ") + target.Name);
            return true;
        }

        ushort attackerOld = me.PvpRank;
        ushort defenderOld = target.PvpRank;
        ApplyResult(server, me, target, won);
        me.PvpCount++;
        me.LastPvpTime = GameServer.Now();
        AddReport(me, target, attackerOld, me.PvpRank, won);
        AddReport(target, me, defenderOld, target.PvpRank, !won);
        target.PvpReportNew = true;
        server.Log("pvp: " + me.Name + (won ? " beat " : " lost to ") + target.Name + "; ranks now " + me.Name + " " + me.PvpRank + ", " + target.Name + " " + target.PvpRank);

        OfferTurnCard(session, me);
        Packet end = new Packet();
        end.PutByte(EnterSuccess);
        end.PutByte(won ? ArenaWin : ArenaLost);
        end.PutUShort(me.PvpRank);
        session.Send(MessageKind.ID_S2C_PVPEnd, end);

        if (won)
        {
            CData_PvpRankReward_Element reward = RankReward(me.PvpRank);
            if (!reward.GetError() && reward.m_BattleReward > 0)
            {
                ChangeMoney(session, me, MoneyID.Money_ID_ArenaGold, (int)reward.m_BattleReward);
            }
            CData_PVPIntegralReward_Element points = ServerTables.Get<CData_PVPIntegralReward>().GetValue_ByPackId(RankTier(ServerTables.Get<CData_PVPIntegralReward>().GetAll().Keys, me.PvpRank));
            if (!points.GetError())
            {
                me.PvpPoint += (uint)points.m_IntergralReward;
            }
            if (me.PvpBestRank == 0 || me.PvpRank < me.PvpBestRank)
            {
                BestRankReward(session, me);
            }
        }
        Session other = server.SessionOf(target);
        if (other != null)
        {
            Packet note = new Packet();
            WriteReport(note, target.PvpReports[target.PvpReports.Count - 1]);
            other.Send(MessageKind.ID_S2C_NOTIFY_BATTLE_REPORT, note);
        }
        return true;
    }

    /// <summary>
    /// A team arena win that brings the account's wins (MultiPvpWins, 5121's count) to a box's count (ParameterConfig
    /// PvpMoreHeroTotalWinReward1-4, CPvPMoreHero's four boxes) pays that box of the player's PVPMoreHeroMain row:
    /// m_TotalWinRewardN king medals and m_TotalWinDimonRewardN diamonds (5022, reason eGCR_MultiPvp). A 5021 of reason eIAR_MultiPvpTotalWin opens the box on the team arena's screen
    /// (it shows m_TotalWinShowRewardN); its changes are 0, the moneys being in the 5022s (a money in 5021 would go in the bag).
    /// It comes before 5123, as the client counts the win after it (ShowAllReward reads m_ucGetRewardRecord + 1).
    /// </summary>
    static void TotalWinReward(Session session, Account me)
    {
        CData_PVPMoreHeroMain_Element row = ServerTables.Get<CData_PVPMoreHeroMain>().GetValue_ByMainLv(me.Level);
        int[] medals = { row.m_TotalWinReward1, row.m_TotalWinReward2, row.m_TotalWinReward3, row.m_TotalWinReward4 };
        int[] diamonds = { row.m_TotalWinDimonReward1, row.m_TotalWinDimonReward2, row.m_TotalWinDimonReward3, row.m_TotalWinDimonReward4 };
        for (int i = 0; !row.GetError() && i < medals.Length; i++)
        {
            if (Login.Parameter(TotalWinKey + (i + 1)) != me.MultiPvpWins || medals[i] + diamonds[i] <= 0)
            {
                continue;
            }
            Items.ChangeMoney(session, (int)MoneyID.Money_ID_KingMedal, medals[i], MoneyMultiPvp);
            Items.ChangeMoney(session, (int)MoneyID.Money_ID_Diamond, diamonds[i], MoneyMultiPvp);
            Items.SendBag(session, BagMultiPvpTotalWin, new List<KeyValuePair<int, int>>
            {
                new KeyValuePair<int, int>((int)MoneyID.Money_ID_KingMedal, 0),
                new KeyValuePair<int, int>((int)MoneyID.Money_ID_Diamond, 0),
            });
            session.Server.Log("multi-pvp: " + me.Name + "'s " + me.MultiPvpWins + " wins pay " + medals[i] + " king medals (now " + me.KingMedal + ") and " + diamonds[i] + " diamonds");
        }
    }

    /// <summary>
    /// A rank better than the account's best so far: the best is kept (5001's pvpBestRank) and the diamonds of the
    /// new rank's tier (PvpRankReward type 1, m_DiamondReward) are given inside an award bracket (9034, 9035 with
    /// reason eAR_5V5PVPRANKUP), which the client shows on its first rank-up screen.
    /// </summary>
    static void BestRankReward(Session session, Account me)
    {
        me.PvpBestRank = me.PvpRank;
        CData_PvpRankReward_Element reward = RankReward(me.PvpRank);
        int diamonds = reward.GetError() ? 0 : (int)reward.m_DiamondReward;
        session.Server.Log("pvp: " + me.Name + "'s best rank is " + me.PvpRank + " (" + diamonds + " diamonds)");
        if (diamonds <= 0)
        {
            return;
        }
        session.Send(MessageKind.ID_S2C_NOTIFY_AWARD_BEGIN, new Packet());
        ChangeMoney(session, me, MoneyID.Money_ID_Diamond, diamonds);
        Packet end = new Packet();
        end.PutByte((byte)eAwardReason.eAR_5V5PVPRANKUP);
        end.PutInt(0);
        session.Send(MessageKind.ID_S2C_NOTIFY_AWARD_END, end);
    }

    // ---- rules from the tables ----

    /// <summary>The smallest pack id at or above rank (the client's GetCurRankRewardIndex), or 0.</summary>
    public static int RankTier(IEnumerable<int> packIds, int rank)
    {
        int best = 0;
        foreach (int id in packIds)
        {
            if (id >= rank && (best == 0 || id < best))
            {
                best = id;
            }
        }
        return best;
    }

    /// <summary>The rank reward row (PvpRankReward pack type 1) of the tier holding rank.</summary>
    public static CData_PvpRankReward_Element RankReward(int rank)
    {
        CData_PvpRankReward table = ServerTables.Get<CData_PvpRankReward>();
        Dictionary<int, CData_PvpRankReward_Element> rows = table.GetValue_ByPackType(RankRewardType);
        return table.GetValue_ByPackTypeAndPackId(RankRewardType, RankTier(rows.Keys, rank));
    }

    /// <summary>A player's power as lists show it: the table ability (Hero m_Ability) of the heroes given.</summary>
    public static uint PowerOf(Account account, IEnumerable<byte> heroes)
    {
        uint power = 0;
        CData_Hero table = ServerTables.Get<CData_Hero>();
        foreach (byte id in heroes)
        {
            if (id == 0 || !account.Heroes.ContainsKey(id))
            {
                continue;
            }
            CData_Hero_Element row = table.GetValue_ByID(id);
            if (!row.GetError())
            {
                power += (uint)Math.Max(0, row.m_Ability);
            }
        }
        return power;
    }

    /// <summary>The arena defence of an account: its defending team, or its main hero while it has set none.</summary>
    public static List<byte> DefenceOf(Account account)
    {
        List<byte> team = new List<byte>();
        foreach (byte id in account.PvpDefence)
        {
            if (id != 0 && account.Heroes.ContainsKey(id))
            {
                team.Add(id);
            }
        }
        if (team.Count == 0)
        {
            team.Add(account.Heroes.ContainsKey(account.MainHeroId) ? account.MainHeroId : FirstHero(account));
        }
        return team;
    }

    /// <summary>Up to max heroes of an account, in id order.</summary>
    public static List<byte> TeamOf(Account account, int max)
    {
        List<byte> team = new List<byte>();
        foreach (byte id in account.Heroes.Keys)
        {
            if (team.Count < max)
            {
                team.Add(id);
            }
        }
        return team;
    }

    static byte FirstHero(Account account)
    {
        foreach (byte id in account.Heroes.Keys)
        {
            return id;
        }
        return 0;
    }

    // ---- wire forms ----

    /// <summary>A rank list row as SCMsgGetPVP reads it: u16 rank, then the player (its power, or its points for a points page).</summary>
    static void WriteSimple(Packet p, ushort rank, Account a, bool points = false)
    {
        p.PutUShort(rank);
        p.PutUInt(a.Id);
        p.PutStringNoZeroEnd(a.Name);
        p.PutByte(a.HeadId);
        p.PutByte(a.FrameId);
        p.PutByte(a.Level);
        p.PutByte(a.CommandLevel);
        List<byte> team = DefenceOf(a);
        p.PutUInt(points ? a.PvpPoint : PowerOf(a, team));
        p.PutByte(a.PvpDefencePet);
        p.PutByte(0);
        p.PutByte(a.VipLevel);
        p.PutByte(a.PvpDefenceGun);
        p.PutByte(GunLevel(a, a.PvpDefenceGun));
        WriteSimpleHeroes(p, a, team);
        p.PutStringNoZeroEnd(Union.NameOf(a));
        p.PutByte(a.MainHeroId);
        p.PutByte(a.FashionId);
        p.PutUInt(a.Kudos);
    }

    /// <summary>
    /// An opponent as the more-hero and union opponent lists read it (after their own leading fields):
    /// u32 id, name, head, frame, level, command level, u32 power, pet, pet level, VIP, gun, gun level, heroes.
    /// </summary>
    public static void WriteSimpleBody(Packet p, Account a)
    {
        List<byte> team = TeamOf(a, 20);
        p.PutUInt(a.Id);
        p.PutStringNoZeroEnd(a.Name);
        p.PutByte(a.HeadId);
        p.PutByte(a.FrameId);
        p.PutByte(a.Level);
        p.PutByte(a.CommandLevel);
        p.PutUInt(PowerOf(a, team));
        p.PutByte(0);
        p.PutByte(0);
        p.PutByte(a.VipLevel);
        p.PutByte(0);
        p.PutByte(0);
        WriteSimpleHeroes(p, a, team);
    }

    static void WriteSimpleHeroes(Packet p, Account a, List<byte> team)
    {
        p.PutByte((byte)team.Count);
        foreach (byte id in team)
        {
            HeroRecord hero = a.Heroes[id];
            p.PutByte(hero.Id);
            p.PutByte(hero.Level);
            p.PutByte(hero.Quality);
            p.PutByte(hero.Stage);
        }
    }

    /// <summary>
    /// The full record of an opponent that a battle is fought against (S2CMsgEnterPVP and the more-hero,
    /// union and final start replies): profile, pet, gun, each hero with its equipment, skills, bonds and
    /// cheats (cheats bytes each), treasures and fashion.
    /// </summary>
    public static void WriteCompetitor(Packet p, Account a, List<byte> team, int cheats)
    {
        p.PutUInt(a.Id);
        p.PutStringNoZeroEnd(a.Name);
        p.PutByte(a.HeadId);
        p.PutByte(a.FrameId);
        p.PutByte(a.Level);
        p.PutByte(a.CommandLevel);
        p.PutByte(a.PvpDefencePet);
        p.PutByte(0);
        p.PutByte(0);
        p.PutByte(a.PvpDefenceGun);
        p.PutByte(GunLevel(a, a.PvpDefenceGun));
        p.PutByte(0);
        p.PutByte((byte)team.Count);
        foreach (byte id in team)
        {
            WriteBattleHero(p, a.Heroes[id], cheats);
        }
        p.PutByte((byte)a.Treasures.Count);
        foreach (byte t in a.Treasures)
        {
            p.PutByte(t);
        }
        p.PutByte(a.FashionId);
        p.PutUInt(a.OwnedFashionMask);
        for (int i = 0; i < 4; i++)
        {
            p.PutUShort(0);
        }
    }

    /// <summary>A hero a battle is fought against: id, level, u32 exp, quality, stage, equipment mask and levels, skills, bonds, cheats (cheats bytes), cheat order.</summary>
    public static void WriteBattleHero(Packet p, HeroRecord hero, int cheats)
    {
        p.PutByte(hero.Id);
        p.PutByte(hero.Level);
        p.PutUInt((uint)hero.Exp);
        p.PutByte(hero.Quality);
        p.PutByte(hero.Stage);
        p.PutByte(hero.EquipMask);
        PutFixed(p, hero.EquipLevels, Login.EquipSlots);
        PutFixed(p, hero.SkillLevels, 4);
        PutFixed(p, new List<byte>(), 3);
        PutFixed(p, hero.CheatSkills, cheats);
        p.PutByte(hero.CheatOrder);
    }

    static void PutFixed(Packet p, List<byte> values, int count)
    {
        for (int i = 0; i < count; i++)
        {
            p.PutByte(i < values.Count ? values[i] : (byte)0);
        }
    }

    static byte GunLevel(Account a, byte gunId)
    {
        return gunId >= 1 && gunId <= a.Guns.Count ? a.Guns[gunId - 1].Level : (byte)0;
    }

    static void AddReport(Account owner, Account opponent, ushort oldRank, ushort newRank, bool won)
    {
        PvpReport report = new PvpReport();
        report.Opponent = opponent;
        report.Time = GameServer.Now();
        report.OldRank = oldRank;
        report.NewRank = newRank;
        report.Won = won;
        report.OpponentHeroes.AddRange(DefenceOf(opponent));
        owner.PvpReports.Add(report);
    }

    /// <summary>CBattleReport: the opponent, the time, power, union, the owner's old and new rank, the opponent's heroes.</summary>
    static void WriteReport(Packet p, PvpReport r)
    {
        Account o = r.Opponent;
        p.PutStringNoZeroEnd(o.Name);
        p.PutByte(o.HeadId);
        p.PutByte(o.Level);
        p.PutByte(0);
        p.PutByte(o.PvpDefenceGun);
        p.PutByte(GunLevel(o, o.PvpDefenceGun));
        p.PutByte(o.PvpDefencePet);
        p.PutByte(0);
        p.PutUInt(r.Time);
        p.PutUInt(PowerOf(o, r.OpponentHeroes));
        p.PutStringNoZeroEnd(Union.NameOf(o));
        p.PutUShort(r.OldRank);
        p.PutUShort(r.NewRank);
        p.PutShort((short)r.OpponentHeroes.Count);
        foreach (byte id in r.OpponentHeroes)
        {
            HeroRecord hero = o.Heroes[id];
            p.PutByte(hero.Id);
            p.PutByte(hero.Level);
            p.PutByte(hero.Quality);
            p.PutByte(hero.Stage);
        }
    }

    // ---- shared small helpers ----


    static string Names(List<Account> list)
    {
        List<string> names = new List<string>();
        foreach (Account a in list)
        {
            names.Add(a.Name + " (" + a.PvpRank + ")");
        }
        return names.Count == 0 ? "nobody" : string.Join(", ", names);
    }

    /// <summary>Adds delta (negative takes) of a money and tells the client with 5022.</summary>
    public static void ChangeMoney(Session session, Account a, MoneyID id, int delta)
    {
        int old = Items.MoneyOf(a, (int)id);
        if (old < 0)
        {
            return;
        }
        int now = old + delta;
        Items.SetMoney(a, (int)id, now);
        if (session != null)
        {
            Items.SendMoney(session, (int)id, old, delta, 0);
            session.Server.Log("money " + (int)id + " of " + a.Name + ": " + old + (delta < 0 ? " - " + (-delta) : " + " + delta) + " = " + now);
        }
    }
}
