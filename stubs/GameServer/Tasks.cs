// Stand-in for the game's server: tasks, achievements, daily awards, the seven-day act, the month reward, activities and recharge.
// The day's counters and flags go out whole in 5039 (ActivityWrap); each claim checks the record and the
// tables, credits its reward (5022 money, 5021 bag, 5023 player exp) and answers its paired reply.
// Billing is a stand-in: an order is unpaid unless a test's own call (Tasks.SetPaid) marks it paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

public sealed partial class Account
{
    /// <summary>The day and month counters and flags that 5039 carries (ActivityWrap's order).</summary>
    public readonly DailyRecord Daily = new DailyRecord();
    /// <summary>The game day Daily belongs to (Tasks.Refresh turns it over).</summary>
    public DateTime DailyDay = DateTime.MinValue;
    /// <summary>Story tasks (no daily ones) claimed, which are not given again.</summary>
    public readonly HashSet<int> TasksClaimed = new HashSet<int>();
    /// <summary>Present codes this account has used.</summary>
    public readonly HashSet<string> PresentCodesUsed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    /// <summary>Recharge orders by order id.</summary>
    public readonly Dictionary<ulong, RechargeOrder> Orders = new Dictionary<ulong, RechargeOrder>();
    /// <summary>The share flags (5217): bit 0 a share to the first network, bit 1 to the second.</summary>
    public byte ShareFlag;
    /// <summary>The holiday moneys and flags (5151).</summary>
    public int HolidayMoney1;
    public int HolidayMoney2;
    public byte HolidayFlag1;
    public uint HolidayFlag2;
    public uint HolidayFlag3;
    public uint HolidayCash;
    public ushort HolidayCashFlag;
    /// <summary>The activity shops' bought counts by shop, one a goods position (5112).</summary>
    public readonly SortedDictionary<int, ushort[]> ActShopBought = new SortedDictionary<int, ushort[]>();
    /// <summary>The turntable's diamonds won less those paid, over its shots (5113).</summary>
    public uint ShootTotal;
}

/// <summary>The day's counters of 5039 (ActivityWrap), in its order.</summary>
public sealed class DailyRecord
{
    public byte HandGoldCount;
    public byte DragonLairCount;
    public byte SignCount;
    public byte IsSign;
    public byte RetroactiveSignCount;
    public uint ReceiveSignDouble;
    public byte BuyFatigueCount;
    public byte BuyResEctypeCount;
    public byte BuyPvpCount;
    public byte BuyPvpCdCount;
    public byte[] Everyday = new byte[4];
    public byte[] Everyweek = new byte[2];
    public byte EveryMonth;
    public byte[] Forever = new byte[6];
    /// <summary>eBusActFlag.EBA_MAX flags.</summary>
    public ushort[] BusActFlags = new ushort[20];
    public byte[] SevenDay = new byte[7];
    public byte[] AchievementIndex1 = new byte[7];
    public byte[] AchievementIndex2 = new byte[7];
    public byte TaskActivityAwardFlag;
    public byte CompleteTaskCount;
    public byte ReceiveFatigueFlag;
    /// <summary>Dark hunt ectype id to its flag.</summary>
    public readonly SortedDictionary<uint, byte> DarkHunts = new SortedDictionary<uint, byte>();
    public int AddGold;
    public int MinusGold;
    public int MinusFatigue;
    public byte HistoryMaxProgress;
    public byte NowProgress;
    public byte YesterdayProgress;
    public byte IsBuyYesterdayCrusadeReward;
    public byte CrusadeRestartNum;
    public readonly List<uint> HurtBlood = new List<uint>();
    public byte CrusadeEctypeAwardFlag;
    public byte GiveKudoCount;
    public byte ActShootTimes;
}

/// <summary>A recharge order as billing knows it.</summary>
public sealed class RechargeOrder
{
    public ulong Id;
    public byte ChargeId;
    public int Cash;
    public string ProductId;
    public bool Paid;
    public bool Credited;
}

public static class Tasks
{
    // Task close types (TaskFrame.TaskCloseType) that the server fills itself.
    public const int GetGold = 4;
    public const int FinishDayTask = 21;
    public const int StagePass = 99;

    // Achievement types (AchievementFrame.AchType) whose value the server knows.
    public const int AchieveLevel = 1;
    public const int AchieveCommandLevel = 2;
    public const int AchieveHeroCount = 4;
    public const int AchievePay = 11;

    // 5021's add reasons and 5022's money ids.
    const byte BagReasonNone = 0;
    const byte BagReasonShare = 8;
    const int Diamond = 50;
    const int GoldId = 51;
    const int Stamina = 52;

    static long s_lastOrder = DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond * 1000;

    /// <summary>The present codes the stand-in accepts: one "CODE gift-item" a line, the gift being a Present row.</summary>
    public static string PresentCodeFile = Path.Combine(AppContext.BaseDirectory, "presentcodes.txt");
    /// <summary>Billing's catalogue: one "chargeId type index cents diamonds extra doubleFlag vipExp" a line.</summary>
    public static string BillingFile = Path.Combine(AppContext.BaseDirectory, "billing.txt");

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_GETACTIVITYDATA_REQ, (s, p) => SendActivity(s));
        server.On(MessageKind.ID_C2S_COMLETETASK_REQ, CompleteTask);
        server.On(MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD, ReceiveAchieveAward);
        server.On(MessageKind.ID_C2S_CHANGEACHIEVEDATA, ChangeAchieveData);
        server.On(MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ, ReceiveDailyBox);
        server.On(MessageKind.ID_C2S_USEHANDGOLD, UseHandGold);
        server.On(MessageKind.ID_C2S_SIGN_REQ, (s, p) => Sign(s, 0));
        server.On(MessageKind.ID_C2S_RECEIVE_VIP_SIGN_AWARD_REQ, (s, p) => Sign(s, 1));
        server.On(MessageKind.ID_C2S_RETROACTIVE_SIGN_REQ, (s, p) => Sign(s, 2));
        server.On(MessageKind.ID_C2S_REQ_SENVEN_DAY, SevenDay);
        server.On(MessageKind.ID_C2S_REQ_CARD_VERIFY, CardVerify);
        server.On(MessageKind.ID_C2S_ACTIVITYEVENT, ActivityEvent);
        server.On(MessageKind.ID_C2S_REQ_GET_CHARGELIST, ChargeList);
        server.On(MessageKind.ID_C2S_REQ_GET_ORDER, GetOrder);
        server.On(MessageKind.ID_C2S_REQ_VERIFY_RECEIPT, VerifyReceipt);
        server.On(MessageKind.ID_C2S_REQ_ALLCHARGENUM, AllChargeNum);
        server.On(MessageKind.ID_C2S_REQ_GET_HOLIDAY, Holiday);
        server.On(MessageKind.ID_C2S_REQ_ACT_SHOP_INFO, ActShopInfo);
        server.On(MessageKind.ID_C2S_REQ_SHARE, Share);
        server.On(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, BusActReward);
        server.On(MessageKind.ID_C2S_REQ_BUY_ACT_SHOP, BuyActShop);
        server.On(MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD, HolidayReward);
        server.On(MessageKind.ID_C2S_REQ_ACT_SHOOT_INFO, (s, p) => SendShootInfo(s));
        server.On(MessageKind.ID_C2S_REQ_ACT_SHOOT, Shoot);
        server.On(MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM, BuyAchieveShopItem);
        server.On(MessageKind.ID_C2S_REQ_ACTIVITY_REWARD, MonthCardReward);
        server.On(MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, ReceiveFatigue);
    }

    // ---------------------------------------------------------------- the day and the record

    /// <summary>The game day now: days turn at ParameterConfig ResetHour (5 when it is missing).</summary>
    public static DateTime GameDay(DateTime now)
    {
        int hour;
        CData_ParameterConfig_Element reset = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("ResetHour");
        if (reset.GetError() || !int.TryParse(reset.m_Value, out hour))
        {
            hour = 5;
        }
        return now.AddHours(-hour).Date;
    }

    /// <summary>
    /// Brings the record to today: a new day clears the day's counters and gives the daily tasks again,
    /// a new month clears the sign-in; and it gives the tasks the account should hold. The login's 5001
    /// should be written after this (it carries the tasks).
    /// </summary>
    public static void Refresh(Account a)
    {
        DateTime today = GameDay(GameServer.Time);
        DailyRecord act = a.Daily;
        if (a.DailyDay != today)
        {
            // The VIP weekly gifts (BusActWell type 4) are the week's; the other activity tiers the day's.
            if (today.AddDays(-(((int)today.DayOfWeek + 6) % 7)) != a.DailyDay.AddDays(-(((int)a.DailyDay.DayOfWeek + 6) % 7)))
            {
                act.BusActFlags[3] = 0;
            }
            Array.Clear(act.BusActFlags, 0, 3);
            a.ShareFlag = 0;
            if (a.DailyDay.Year != today.Year || a.DailyDay.Month != today.Month)
            {
                act.SignCount = 0;
                act.RetroactiveSignCount = 0;
                act.ReceiveSignDouble = 0;
                act.EveryMonth = 0;
            }
            Modes.NewDay(a, a.DailyDay == today.AddDays(-1));
            a.DailyDay = today;
            act.IsSign = 0;
            act.HandGoldCount = 0;
            act.DragonLairCount = 0;
            act.BuyFatigueCount = 0;
            act.BuyResEctypeCount = 0;
            a.EliteTries.Clear();
            a.EliteBuys.Clear();
            act.BuyPvpCount = 0;
            act.BuyPvpCdCount = 0;
            a.MultiPvpWins = 0;
            a.MultiPvpBeaten.Clear();
            Array.Clear(act.Everyday, 0, act.Everyday.Length);
            act.MinusGold = 0;
            act.MinusFatigue = 0;
            act.TaskActivityAwardFlag = 0;
            act.CompleteTaskCount = 0;
            act.ReceiveFatigueFlag = 0;
            act.GiveKudoCount = 0;
            act.AddGold = 0;
            foreach (CData_task_Element task in ServerTables.Get<CData_task>().GetAll().Values)
            {
                if (task.m_TaskType == 1)
                {
                    a.Tasks[task.m_TaskID] = 0;
                }
            }
        }
        GiveTasks(a);
    }

    /// <summary>Every story task that no other task leads to, and that was not claimed, is held.</summary>
    static void GiveTasks(Account a)
    {
        Dictionary<int, CData_task_Element> all = ServerTables.Get<CData_task>().GetAll();
        HashSet<int> nested = new HashSet<int>();
        foreach (CData_task_Element task in all.Values)
        {
            if (task.m_NestTask != 0) { nested.Add(task.m_NestTask); }
        }
        foreach (CData_task_Element task in all.Values)
        {
            if (task.m_TaskType == 1 || nested.Contains(task.m_TaskID) || a.TasksClaimed.Contains(task.m_TaskID)) { continue; }
            bool held = a.Tasks.ContainsKey(task.m_TaskID);
            // A chain's later task stands for its start.
            for (int next = task.m_NestTask; !held && next != 0; next = ServerTables.Get<CData_task>().GetValue_ByTaskID(next).m_NestTask)
            {
                held = a.Tasks.ContainsKey(next) || a.TasksClaimed.Contains(next);
                if (next == task.m_TaskID) { break; }
            }
            if (!held) { a.Tasks[task.m_TaskID] = 0; }
        }
    }

    // ---------------------------------------------------------------- for the other groups' jobs

    /// <summary>
    /// A job done: every held task of this close type (TaskFrame.TaskCloseType) goes up by amount, or to
    /// amount when add is false; for close type 99 (a stage passed) amount is the stage id, kept if higher.
    /// </summary>
    public static void Progress(Account a, int closeType, int amount, bool add = true)
    {
        CData_task table = ServerTables.Get<CData_task>();
        foreach (int id in new List<int>(a.Tasks.Keys))
        {
            CData_task_Element task = table.GetValue_ByTaskID(id);
            if (task.GetError() || task.m_TaskCloseType != closeType) { continue; }
            if (closeType == StagePass)
            {
                if (amount > a.Tasks[id]) { a.Tasks[id] = amount; }
            }
            else
            {
                a.Tasks[id] = add ? a.Tasks[id] + amount : amount;
            }
        }
    }

    /// <summary>An achievement's count (AchievementFrame.AchType) reached value; it never goes down.</summary>
    public static void Achieve(Account a, int type, int value)
    {
        byte key = (byte)(type - 1);
        AchievementRecord record;
        a.Achievements.TryGetValue(key, out record);
        if (value > record.Value) { record.Value = value; }
        a.Achievements[key] = record;
    }

    /// <summary>The count of an achievement type: what the record knows of the player, else the count kept.</summary>
    public static int AchievementValue(Account a, int type)
    {
        AchievementRecord record;
        a.Achievements.TryGetValue((byte)(type - 1), out record);
        switch (type)
        {
            case AchieveLevel: return a.Level;
            case AchieveCommandLevel: return a.CommandLevel;
            case AchieveHeroCount: return a.Heroes.Count;
            case AchievePay: return (int)a.TotalCash;
            default: return record.Value;
        }
    }

    /// <summary>
    /// One entry per achievement type of the table, types 1..the highest, in 5001's positional order
    /// (the client's achievesInfo[type - 1]); missing ones start at tier 0.
    /// </summary>
    public static void FillAchievements(Account a)
    {
        int max = 0;
        foreach (int type in ServerTables.Get<CData_Achievement>().GetAll().Keys)
        {
            if (type > max) { max = type; }
        }
        for (int type = 1; type <= max; type++)
        {
            AchievementRecord record;
            a.Achievements.TryGetValue((byte)(type - 1), out record);
            record.Value = Math.Max(record.Value, AchievementValue(a, type));
            a.Achievements[(byte)(type - 1)] = record;
        }
    }

    /// <summary>
    /// A 5022 or 5023 the client is told of: diamonds (50) and stamina (52) spent count for the day, as the client
    /// counts them from those messages (ActivityWrap m_iMinusGold, m_iMinusFatigue: the activity tiers' goals).
    /// </summary>
    public static void Spent(Account a, int moneyId, int change)
    {
        if (a == null || change >= 0 || (moneyId != Diamond && moneyId != Stamina)) { return; }
        Refresh(a);
        if (moneyId == Diamond) { a.Daily.MinusGold -= change; }
        else { a.Daily.MinusFatigue -= change; }
    }

    /// <summary>Only a test's own call: billing marks the order paid (the receipt's next check credits it).</summary>
    public static bool SetPaid(Account a, ulong orderId)
    {
        RechargeOrder order;
        if (!a.Orders.TryGetValue(orderId, out order)) { return false; }
        order.Paid = true;
        return true;
    }

    // ---------------------------------------------------------------- rewards

    /// <summary>Gives items (stamina as 5023, a money id goes to Items.ChangeMoney) and tells the client (5021).</summary>
    public static void AddItems(Session s, Dictionary<int, int> items, byte reason = BagReasonNone)
    {
        List<KeyValuePair<int, int>> bag = new List<KeyValuePair<int, int>>();
        foreach (KeyValuePair<int, int> item in items)
        {
            if (item.Key == Stamina && item.Value > 0)
            {
                s.ChangeData(ChangeType.ChangeType_Fatigue, 0, s.Account.Stamina, item.Value);
                s.Account.Stamina += item.Value;
                continue;
            }
            if (item.Key == 0 || item.Value == 0 || Items.ChangeMoney(s, item.Key, item.Value, 0)) { continue; }
            s.Account.AddItem(item.Key, item.Value);
            bag.Add(item);
        }
        if (bag.Count == 0) { return; }
        Items.SendBag(s, reason, bag);
    }

    static void Add(Dictionary<int, int> items, int id, int count)
    {
        if (id == 0 || count == 0) { return; }
        int have;
        items.TryGetValue(id, out have);
        items[id] = have + count;
    }

    /// <summary>A Present row's contents (a gift package): its diamonds and its five items.</summary>
    public static Dictionary<int, int> PresentContents(int presentId)
    {
        Dictionary<int, int> items = new Dictionary<int, int>();
        CData_Present_Element present = ServerTables.Get<CData_Present>().GetValue_ByItemId(presentId);
        if (present.GetError()) { return items; }
        Add(items, Diamond, present.m_DiamodNum);
        Add(items, present.m_ItemID1, present.m_ItemNums1);
        Add(items, present.m_ItemID2, present.m_ItemNums2);
        Add(items, present.m_ItemID3, present.m_ItemNums3);
        Add(items, present.m_ItemID4, present.m_ItemNums4);
        Add(items, present.m_ItemID5, present.m_ItemNums5);
        return items;
    }

    /// <summary>Player exp as the campaign gives it (Campaign.PlayerExp: 5023 type 1, the level by the Exp table), logged.</summary>
    public static void AddPlayerExp(Session s, int exp)
    {
        if (exp <= 0) { return; }
        Campaign.PlayerExp(s, exp);
        s.Server.Log("player exp +" + exp + " -> " + s.Account.Exp + ", level " + s.Account.Level);
    }

    /// <summary>VIP exp (5023 type 6); the VIP level follows the Vip table (the exp each level needs).</summary>
    public static void AddVipExp(Session s, int exp)
    {
        if (exp <= 0) { return; }
        Account a = s.Account;
        int before = a.VipExp;
        a.VipExp += exp;
        CData_Vip vip = ServerTables.Get<CData_Vip>();
        while (!vip.GetValue_ByVipLv(a.VipLevel + 1).GetError() && a.VipExp >= vip.GetValue_ByVipLv(a.VipLevel + 1).m_RechargeValue) { a.VipLevel++; }
        s.ChangeData(ChangeType.ChangeType_VipExp, a.MainHeroId, before, exp);
    }

    static string Describe(Dictionary<int, int> items)
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, int> item in items)
        {
            if (sb.Length > 0) { sb.Append(", "); }
            sb.Append(item.Key).Append(" x").Append(item.Value);
        }
        return sb.Length == 0 ? "nothing" : sb.ToString();
    }

    // ---------------------------------------------------------------- 1123 activity data

    /// <summary>1123 -> 5039: the day's counters (ActivityWrap.UnSerialize), brought to today first.</summary>
    public static void SendActivity(Session s)
    {
        Account a = s.Account;
        if (a == null) { return; }
        Refresh(a);
        // The server's open time first (9017: the activities count the server's days from it).
        Packet open = new Packet();
        open.PutUInt(OpenTime(s.Server));
        s.Send(MessageKind.ID_S2C_NOTIFY_SERVER_OPEN_TIME, open);
        DailyRecord d = a.Daily;
        Packet p = new Packet();
        p.PutByte(d.HandGoldCount);
        p.PutByte(d.DragonLairCount);
        p.PutByte(d.SignCount);
        p.PutByte(d.IsSign);
        p.PutByte(d.RetroactiveSignCount);
        p.PutUInt(d.ReceiveSignDouble);
        p.PutByte(d.BuyFatigueCount);
        p.PutByte(d.BuyResEctypeCount);
        p.PutByte(d.BuyPvpCount);
        p.PutByte(d.BuyPvpCdCount);
        p.PutBytes(d.Everyday);
        p.PutBytes(d.Everyweek);
        p.PutByte(d.EveryMonth);
        p.PutBytes(d.Forever);
        foreach (ushort flag in d.BusActFlags) { p.PutUShort(flag); }
        for (int i = 0; i < 7; i++)
        {
            p.PutByte(d.SevenDay[i]);
            p.PutByte(d.AchievementIndex1[i]);
            p.PutByte(d.AchievementIndex2[i]);
        }
        p.PutByte(d.TaskActivityAwardFlag);
        p.PutByte(d.CompleteTaskCount);
        p.PutByte(d.ReceiveFatigueFlag);
        p.PutUShort((ushort)d.DarkHunts.Count);
        foreach (KeyValuePair<uint, byte> hunt in d.DarkHunts)
        {
            p.PutByte(hunt.Value);
            p.PutUInt(hunt.Key);
        }
        p.PutInt(d.AddGold);
        p.PutInt(d.MinusGold);
        p.PutInt(d.MinusFatigue);
        p.PutByte(d.HistoryMaxProgress);
        p.PutByte(d.NowProgress);
        p.PutByte(d.YesterdayProgress);
        p.PutByte(d.IsBuyYesterdayCrusadeReward);
        p.PutByte(d.CrusadeRestartNum);
        p.PutUShort((ushort)d.HurtBlood.Count);
        foreach (uint hp in d.HurtBlood) { p.PutUInt(hp); }
        p.PutByte(d.CrusadeEctypeAwardFlag);
        p.PutByte(d.GiveKudoCount);
        p.PutByte(d.ActShootTimes);
        s.Send(MessageKind.ID_S2C_GETACTIVITYDATA_RET, p);
    }

    // ---------------------------------------------------------------- tasks

    static void CompleteTask(Session s, Packet body)
    {
        Account a = s.Account;
        int taskId = body.GetInt();
        Refresh(a);
        CData_task_Element task = ServerTables.Get<CData_task>().GetValue_ByTaskID(taskId);
        int progress = 0;
        byte ret = 0;
        if (task.GetError() || !a.Tasks.TryGetValue(taskId, out progress)) { ret = 1; }
        else if (progress < task.m_TaskCloseNums) { ret = 2; }
        else if (a.Level < task.m_TaskLevel) { ret = 3; }
        if (ret != 0)
        {
            s.Server.Log("task " + taskId + " refused (" + (ret == 2 ? "not finished" : ret == 3 ? "level too low" : "not held") + ")");
        }
        else
        {
            a.Tasks.Remove(taskId);
            if (task.m_NestTask != 0)
            {
                a.Tasks[task.m_NestTask] = progress;
            }
            if (task.m_TaskType != 1)
            {
                a.TasksClaimed.Add(taskId);
            }
            Dictionary<int, int> items = new Dictionary<int, int>();
            Add(items, Diamond, task.m_TaskRewardDiamod);
            Add(items, GoldId, task.m_TaskRewardGold);
            Add(items, task.m_TaskRewardItem, task.m_TaskRewardItemNum);
            AddItems(s, items);
            AddPlayerExp(s, task.m_TaskRewardExp);
            if (task.m_TaskType == 1)
            {
                a.Daily.CompleteTaskCount++;
                Progress(a, FinishDayTask, 1);
            }
            s.Server.Log("task " + taskId + " claimed: " + Describe(items) + (task.m_TaskRewardExp > 0 ? ", exp " + task.m_TaskRewardExp : string.Empty));
        }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutInt(taskId);
        s.Send(MessageKind.ID_S2C_COMLETETASK_RET, p);
    }

    /// <summary>1166: a daily box (DailyTask row: the day-of-week 0 rows for boxes below 4) once its count of daily tasks is done.</summary>
    static void ReceiveDailyBox(Session s, Packet body)
    {
        Account a = s.Account;
        byte box = body.GetByte();
        Refresh(a);
        int weekDay = (int)GameServer.Time.DayOfWeek;
        if (weekDay == 0 || box < 4) { weekDay = box < 4 ? 0 : 7; }
        CData_DailyTask_Element row = ServerTables.Get<CData_DailyTask>().GetValue_ByWeekNeedAndNums(weekDay, box);
        bool taken = box < 8 && (a.Daily.TaskActivityAwardFlag & (1 << box)) != 0;
        if (row.GetError() || taken || a.Daily.CompleteTaskCount < row.m_Schedule)
        {
            // The reply is only the box id, which the client marks taken: a refusal is told with 5028 instead.
            s.Server.Log("daily box " + box + " refused (" + (row.GetError() ? "no such box" : taken ? "already taken" : "needs " + row.m_Schedule + " tasks") + ")");
            s.Tip(taken ? Session.TipBoxTaken : Session.TipBoxTasks);
            return;
        }
        a.Daily.TaskActivityAwardFlag |= (byte)(1 << box);
        Dictionary<int, int> items = PresentContents(row.m_ItemId);
        AddItems(s, items);
        s.Server.Log("daily box " + box + " taken: " + Describe(items));
        Packet p = new Packet();
        p.PutByte(box);
        s.Send(MessageKind.ID_S2C_RECTASKACTYVITY_AWARD_RET, p);
    }

    // ---------------------------------------------------------------- achievements

    static void ReceiveAchieveAward(Session s, Packet body)
    {
        Account a = s.Account;
        byte type = body.GetByte();
        FillAchievements(a);
        byte key = (byte)(type - 1);
        AchievementRecord record;
        a.Achievements.TryGetValue(key, out record);
        Dictionary<int, CData_Achievement_Element> tiers = ServerTables.Get<CData_Achievement>().GetValue_ByType(type);
        CData_Achievement_Element tier = ServerTables.Get<CData_Achievement>().GetValue_ByTypeAndIndex(type, record.Index + 1);
        int value = AchievementValue(a, type);
        byte ret = 0;
        if (tier.GetError() || record.Received == 1) { ret = 1; }
        else if (value < tier.m_Value) { ret = 2; }
        if (ret == 0)
        {
            Dictionary<int, int> items = new Dictionary<int, int>();
            Add(items, Diamond, tier.m_RewardDiamond);
            Add(items, tier.m_RewardItem, tier.m_RewardItemNum);
            Add(items, tier.m_RewardItem2, tier.m_RewardItemNum2);
            Add(items, tier.m_RewardItem3, tier.m_RewardItemNum3);
            Add(items, tier.m_RewardItem4, tier.m_RewardItemNum4);
            AddItems(s, items);
            // As the client does (AchievementFrame.UpdateData): the tier is taken, then the next one opens.
            record.Received = 1;
            if (record.Index + 1 < tiers.Count)
            {
                record.Index++;
                record.Received = 0;
            }
            a.Achievements[key] = record;
            s.Server.Log("achievement " + type + " tier " + tier.m_Index + " claimed: " + Describe(items));
        }
        else
        {
            s.Server.Log("achievement " + type + " refused (" + (ret == 2 ? value + " of " + tier.m_Value : "no tier left") + ")");
        }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutByte(type);
        s.Send(MessageKind.ID_S2C_RECEIVE_ACHIEVE_AWARD, p);
    }

    /// <summary>1119: the client's own count of an achievement (no reply).</summary>
    static void ChangeAchieveData(Session s, Packet body)
    {
        byte type = body.GetByte();
        int value = body.GetInt();
        if (type >= 1) { Achieve(s.Account, type, value); }
    }

    // ---------------------------------------------------------------- the gold hand

    /// <summary>1122: diamonds for gold, one turn (GetGold row by the day's count) or a whole round; the gold is the row's base times a multiple drawn by its weights.</summary>
    static void UseHandGold(Session s, Packet body)
    {
        Account a = s.Account;
        byte useType = body.GetByte();
        Refresh(a);
        CData_GetGold table = ServerTables.Get<CData_GetGold>();
        int rows = table.GetAll().Count;
        int times = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(a.VipLevel).m_GetGoldTime;
        int turns = useType == 0 ? 1 : rows;
        int cost = 0;
        List<CData_GetGold_Element> draws = new List<CData_GetGold_Element>();
        for (int i = 0; i < turns && rows > 0; i++)
        {
            CData_GetGold_Element row = table.GetValue_ByTime((a.Daily.HandGoldCount + i) % rows + 1);
            cost += row.m_NeedDiamonds;
            draws.Add(row);
        }
        byte ret = 0;
        if (rows == 0) { ret = 2; }
        else if (a.Daily.HandGoldCount + turns > times) { ret = 2; }
        else if (a.Diamond < cost) { ret = 1; }
        Packet p = new Packet();
        if (ret != 0)
        {
            s.Server.Log("gold hand refused (" + (ret == 1 ? "needs " + cost + " diamonds" : "no turns left") + ")");
            p.PutByte(ret);
            p.PutByte(useType);
            p.PutByte(0);
            p.PutUInt(ret);
            s.Send(MessageKind.ID_S2C_USEHANDGOLD, p);
            return;
        }
        int gold = 0;
        int multiple = 1;
        Random random = new Random();
        foreach (CData_GetGold_Element row in draws)
        {
            multiple = DrawMultiple(row, random);
            gold += random.Next(row.m_GetGoldMin, Math.Max(row.m_GetGoldMin, row.m_GetGoldMax) + 1) * multiple;
        }
        a.Daily.HandGoldCount += (byte)turns;
        Items.ChangeMoney(s, Diamond, -cost, 0);
        Items.ChangeMoney(s, GoldId, gold, 0);
        Progress(a, GetGold, a.Daily.HandGoldCount, false);
        s.Server.Log("gold hand: " + cost + " diamonds for " + gold + " gold (x" + multiple + "), turn " + a.Daily.HandGoldCount);
        p.PutByte(0);
        p.PutByte(useType);
        p.PutByte((byte)multiple);
        p.PutUInt((uint)gold);
        s.Send(MessageKind.ID_S2C_USEHANDGOLD, p);
    }

    static int DrawMultiple(CData_GetGold_Element row, Random random)
    {
        int[] multiples = { 1, 2, 3, 4, 6, 10 };
        int[] weights = { row.m_Probability1, row.m_Probability2, row.m_Probability3, row.m_Probability4, row.m_Probability6, row.m_Probability10 };
        int total = 0;
        foreach (int w in weights) { total += Math.Max(0, w); }
        if (total == 0) { return 1; }
        int pick = random.Next(total);
        for (int i = 0; i < weights.Length; i++)
        {
            pick -= Math.Max(0, weights[i]);
            if (pick < 0) { return multiples[i]; }
        }
        return 1;
    }

    // ---------------------------------------------------------------- the month sign-in

    /// <summary>The month's reward type: odd months 1, even months 2 (CTools.GetValue_ByDays).</summary>
    static int MonthType(DateTime day)
    {
        return day.Month % 2 == 0 ? 2 : 1;
    }

    static Dictionary<int, int> SignReward(CData_MonthReward_Element row)
    {
        Dictionary<int, int> items = new Dictionary<int, int>();
        if (row.m_DiamondReward > 0) { Add(items, Diamond, row.m_DiamondReward); }
        else { Add(items, row.m_ItemID, row.m_ItemNum); }
        return items;
    }

    /// <summary>1125 (0, today's sign), 1137 (1, the VIP double of the days signed), 1139 (2, a make-up sign); all answer 5042.</summary>
    static void Sign(Session s, byte signType)
    {
        Account a = s.Account;
        Refresh(a);
        DailyRecord act = a.Daily;
        DateTime day = a.DailyDay;
        CData_MonthReward table = ServerTables.Get<CData_MonthReward>();
        int type = MonthType(day);
        int days = table.GetValue_ByType(type).Count;
        byte ret = 0;
        Dictionary<int, int> items = new Dictionary<int, int>();
        if (signType == 1)
        {
            for (int i = 0; i < act.SignCount; i++)
            {
                CData_MonthReward_Element row = table.GetValue_ByTypeAndDays(type, i + 1);
                if ((act.ReceiveSignDouble & (1u << i)) == 0 && row.m_VipLimit != 0 && a.VipLevel >= row.m_VipLimit)
                {
                    act.ReceiveSignDouble |= 1u << i;
                    foreach (KeyValuePair<int, int> item in SignReward(row)) { Add(items, item.Key, item.Value); }
                }
            }
            if (items.Count == 0) { ret = 4; }
        }
        else
        {
            int vipRetro = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(a.VipLevel).m_Retroactive;
            if (signType == 0 && act.IsSign != 0) { ret = 1; }
            else if (signType == 2 && act.IsSign == 0) { ret = 4; }
            else if (act.SignCount >= days) { ret = 2; }
            else if (signType == 2 && act.SignCount >= day.Day) { ret = 5; }
            else if (signType == 2 && act.RetroactiveSignCount >= vipRetro) { ret = 6; }
            else
            {
                act.SignCount++;
                if (signType == 0) { act.IsSign = 1; }
                else { act.RetroactiveSignCount++; }
                CData_MonthReward_Element row = table.GetValue_ByTypeAndDays(type, act.SignCount);
                int times = row.m_VipLimit != 0 && a.VipLevel >= row.m_VipLimit ? 2 : 1;
                if (times == 2) { act.ReceiveSignDouble |= 1u << (act.SignCount - 1); }
                foreach (KeyValuePair<int, int> item in SignReward(row)) { Add(items, item.Key, item.Value * times); }
            }
        }
        if (ret == 0)
        {
            AddItems(s, items);
            s.Server.Log("sign-in (type " + signType + "): day " + act.SignCount + " of the month, " + Describe(items));
        }
        else
        {
            s.Server.Log("sign-in (type " + signType + ") refused: " + ret);
        }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutByte(signType);
        p.PutByte(act.SignCount);
        p.PutByte(act.IsSign);
        p.PutByte(act.RetroactiveSignCount);
        p.PutUInt(act.ReceiveSignDouble);
        s.Send(MessageKind.ID_S2C_SIGN_RET, p);
    }

    // ---------------------------------------------------------------- the seven-day act

    /// <summary>The account's day, 1 on the day it was made (the client's m_iCreateDayNum).</summary>
    public static int CreateDay(Account a)
    {
        return DayNumber(a.CreateTime);
    }

    /// <summary>The game day of now counted from the one of since (a Unix time), 1 on that day.</summary>
    static int DayNumber(uint since)
    {
        DateTime from = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(since);
        return (int)(GameDay(GameServer.Time) - GameDay(from)).TotalDays + 1;
    }

    static Dictionary<int, int> Pairs(params int[][] pairs)
    {
        Dictionary<int, int> items = new Dictionary<int, int>();
        foreach (int[] pair in pairs)
        {
            if (pair != null && pair.Length >= 2) { Add(items, pair[0], pair[1]); }
        }
        return items;
    }

    /// <summary>
    /// What a seven-day step counts (CSevenDayAct.GetAchievementActValue, its m_Type): 1 the stage reached as
    /// map * 100 + stage, 2 the player's level, 3 arena points, 4 the main hero's lowest equipment level; the others
    /// are counted by no job of the record (0).
    /// </summary>
    static int SevenDayValue(Account a, int type)
    {
        HeroRecord main;
        switch (type)
        {
            case 1: return a.CurrentMap * 100 + a.CurrentStage;
            case 2: return a.Level;
            case 3: return (int)a.PvpPoint;
            case 4:
                if (!a.Heroes.TryGetValue(a.MainHeroId, out main)) { return 0; }
                int low = int.MaxValue;
                foreach (byte level in main.EquipLevels) { low = Math.Min(low, level); }
                return low;
            default: return 0;
        }
    }

    /// <summary>1181: a day's free gift (0), recharge reward (1), half-price buy (2) or achievement step (3) -> 5097.</summary>
    static void SevenDay(Session s, Packet body)
    {
        Account a = s.Account;
        byte day = body.GetByte();
        byte kind = body.GetByte();
        byte achieveType = body.GetByte();
        Refresh(a);
        DailyRecord act = a.Daily;
        CData_SevenDayCfg_Element cfg = ServerTables.Get<CData_SevenDayCfg>().GetValue_ByDay(day + 1);
        byte ret = 0;
        Dictionary<int, int> items = new Dictionary<int, int>();
        int cost = 0;
        if (day >= 7 || cfg.GetError() || day + 1 > CreateDay(a)) { ret = 1; }
        else if (kind <= 2 && (act.SevenDay[day] & (1 << kind)) != 0) { ret = 2; }
        else if (kind == 0)
        {
            items = Pairs(new[] { Diamond, cfg.m_FreeRewardDiamond }, cfg.m_FreeReward1, cfg.m_FreeReward2);
        }
        else if (kind == 1)
        {
            if (a.TotalCash < cfg.m_RechargeRewardCon) { ret = 3; }
            items = Pairs(cfg.m_RechargeReward1, cfg.m_RechargeReward2, cfg.m_RechargeReward3);
        }
        else if (kind == 2)
        {
            cost = cfg.m_HalfBuyPrice;
            if (a.Diamond < cost) { ret = 4; }
            items = Pairs(cfg.m_HalfBuy);
        }
        else if (kind == 3)
        {
            byte[] track = achieveType % 2 != 0 ? act.AchievementIndex1 : act.AchievementIndex2;
            CData_SevenDayAchievement_Element step = ServerTables.Get<CData_SevenDayAchievement>().GetValue_ByTypeAndIndex(achieveType, track[day] + 1);
            if (step.GetError() || achieveType < day * 2 + 1 || achieveType > day * 2 + 2) { ret = 1; }
            else if (SevenDayValue(a, achieveType) < step.m_Value) { ret = 1; }
            else
            {
                track[day]++;
                items = step.m_RewardDiamond != 0 ? Pairs(new[] { Diamond, step.m_RewardDiamond }) : Pairs(new[] { step.m_RewardItem, step.m_RewardItemNum });
            }
        }
        else { ret = 1; }
        if (ret == 0)
        {
            if (kind <= 2) { act.SevenDay[day] |= (byte)(1 << kind); }
            if (cost > 0) { Items.ChangeMoney(s, Diamond, -cost, 0); }
            AddItems(s, items);
            s.Server.Log("seven-day act day " + (day + 1) + " reward " + kind + ": " + Describe(items));
        }
        else
        {
            s.Server.Log("seven-day act day " + (day + 1) + " reward " + kind + " refused: " + ret);
        }
        Packet p = new Packet();
        p.PutByte(ret);
        s.Send(MessageKind.ID_S2C_RES_SENVEN_DAY, p);
    }

    // ---------------------------------------------------------------- activity events (1161)

    /// <summary>The first recharge's gift: the game's fixed Present row (CRechargeFirst.InitItemInfos).</summary>
    public const int FirstChargePresent = 2001;
    /// <summary>1161's growth fund types (S2CMsgActivity AT_foundation, AT_cashcount) and the fund's Forever bit.</summary>
    const ushort GrowFund = 6, GrowFundBuyers = 7;
    const int GrowFundBought = 16;

    /// <summary>The players who bought the growth fund (its buyers rows' count, 5096).</summary>
    static int GrowFundBuyerCount(GameServer server)
    {
        int n = 0;
        foreach (Account other in server.Accounts.Values)
        {
            if (Flag(other.Daily.Forever, GrowFundBought)) { n++; }
        }
        return n;
    }

    static bool Flag(byte[] bytes, int bit)
    {
        return bit / 8 < bytes.Length && (bytes[bit / 8] & (1 << (bit % 8))) != 0;
    }

    static void SetFlag(byte[] bytes, int bit)
    {
        bytes[bit / 8] |= (byte)(1 << (bit % 8));
    }

    /// <summary>
    /// 1161 (u16 type, u16 pos) -> 5075 (u16 result, type, pos): 0 the first recharge's gift once VIP exp
    /// reaches ParameterConfig FirstCharge (Forever bit 0); 4 the VIP pack of level pos for its Vip row's
    /// price (Forever bit 1 + pos); 6 with pos 0 the growth fund bought (ParameterConfig GrowthfundPrice and
    /// GrowthfundViplimit; Forever bit 16), 6 with pos n its level row n taken at its level (bit 16 + n), 7 with
    /// pos n its buyers row 9 + n taken at its count of buyers (bit 25 + n). Others are not on offer (result 1). A refused result n is the client's tip 10059 + n:
    /// 2 taken, 3 no recharge yet, 4 VIP level too low, 6 not enough diamonds (10064 is the territory's).
    /// </summary>
    static void ActivityEvent(Session s, Packet body)
    {
        Account a = s.Account;
        ushort type = body.GetUShort();
        ushort pos = body.GetUShort();
        Refresh(a);
        byte[] forever = a.Daily.Forever;
        ushort ret = 0;
        Dictionary<int, int> items = new Dictionary<int, int>();
        int cost = 0;
        if (type == 0)
        {
            int need;
            CData_ParameterConfig_Element first = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("FirstCharge");
            if (first.GetError() || !int.TryParse(first.m_Value, out need)) { need = 1; }
            if (Flag(forever, 0)) { ret = 2; }
            else if (a.VipExp <= 0 || a.VipExp < need) { ret = 3; }
            else
            {
                SetFlag(forever, 0);
                items = PresentContents(FirstChargePresent);
            }
        }
        else if (type == 4)
        {
            CData_Vip_Element vip = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(pos);
            if (vip.GetError() || pos + 1 >= forever.Length * 8) { ret = 1; }
            else if (Flag(forever, 1 + pos)) { ret = 2; }
            else if (a.VipLevel < pos) { ret = 4; }
            else if (a.Diamond < vip.m_Agioprice) { ret = 6; }
            else
            {
                SetFlag(forever, 1 + pos);
                cost = vip.m_Agioprice;
                items = PresentContents(vip.m_ItemId);
            }
        }
        else if (type == GrowFund && pos == 0)
        {
            int price = Login.Parameter("GrowthfundPrice");
            if (Flag(forever, GrowFundBought)) { ret = 2; }
            else if (a.VipLevel < Login.Parameter("GrowthfundViplimit")) { ret = 4; }
            else if (a.Diamond < price) { ret = 6; }
            else
            {
                SetFlag(forever, GrowFundBought);
                cost = price;
            }
        }
        else if (type == GrowFund || type == GrowFundBuyers)
        {
            // A level row's id is pos (its bit 16 + id), a buyers row's 9 + pos (its bit 25 + pos).
            int id = type == GrowFund ? pos : 9 + pos;
            int bit = type == GrowFund ? GrowFundBought + pos : 25 + pos;
            CData_Growfund_Element row = ServerTables.Get<CData_Growfund>().GetValue_ByID(id);
            if (row.GetError() || row.m_Type != (type == GrowFund ? 1 : 2) || bit >= forever.Length * 8) { ret = 1; }
            else if (!Flag(forever, GrowFundBought)) { ret = 1; }
            else if (Flag(forever, bit)) { ret = 2; }
            else if (type == GrowFund ? a.Level < row.m_Level : GrowFundBuyerCount(s.Server) < row.m_People) { ret = 1; }
            else
            {
                SetFlag(forever, bit);
                Add(items, row.m_ItemID == 0 ? Diamond : row.m_ItemID, row.m_ItemID == 0 ? row.m_Diamond : row.m_ItemNums);
            }
        }
        else { ret = 1; }
        if (ret == 0)
        {
            if (cost > 0) { Items.ChangeMoney(s, Diamond, -cost, 0); }
            AddItems(s, items);
            s.Server.Log(type == GrowFund && pos == 0 ? "growth fund bought for " + cost + " diamonds" : "activity " + type + "/" + pos + " taken" + (cost > 0 ? " for " + cost + " diamonds" : string.Empty) + ": " + Describe(items));
        }
        else
        {
            s.Server.Log("activity " + type + "/" + pos + " refused: " + ret);
        }
        Packet p = new Packet();
        p.PutUShort(ret);
        p.PutUShort(type);
        p.PutUShort(pos);
        s.Send(MessageKind.ID_S2C_ACTIVITYEVENT, p);
    }

    // ---------------------------------------------------------------- present codes

    /// <summary>The codes the stand-in's file lists: code to the Present row it gives.</summary>
    public static Dictionary<string, int> PresentCodes()
    {
        Dictionary<string, int> codes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        if (!File.Exists(PresentCodeFile)) { return codes; }
        foreach (string line in File.ReadAllLines(PresentCodeFile))
        {
            string[] cells = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int present;
            if (cells.Length >= 2 && !cells[0].StartsWith("#") && int.TryParse(cells[1], out present)) { codes[cells[0]] = present; }
        }
        return codes;
    }

    /// <summary>1174: a listed code gives its Present row once per account (0); used again: 3; unknown: 1.</summary>
    static void CardVerify(Session s, Packet body)
    {
        Account a = s.Account;
        string code = Session.ReadString(body).Trim();
        int present;
        byte ret;
        if (!PresentCodes().TryGetValue(code, out present)) { ret = 1; }
        else if (a.PresentCodesUsed.Contains(code)) { ret = 3; }
        else
        {
            ret = 0;
            a.PresentCodesUsed.Add(code);
            Dictionary<int, int> items = PresentContents(present);
            AddItems(s, items);
            s.Server.Log("present code " + code + " gives " + Describe(items));
        }
        if (ret != 0) { s.Server.Log("present code " + code + " refused (" + (ret == 3 ? "used already" : "unknown") + ")"); }
        Packet p = new Packet();
        p.PutByte(ret);
        s.Send(MessageKind.ID_S2C_RES_CARD_VERIFY, p);
    }

    // ---------------------------------------------------------------- recharge

    /// <summary>One offer of billing's catalogue.</summary>
    public sealed class Offer
    {
        public byte ChargeId;
        public byte Type;
        public byte Index;
        public int Cents;
        public int Diamonds;
        public int Extra;
        public byte DoubleFlag;
        public uint VipExp;
        /// <summary>When it is on sale (unix seconds; 0 always).</summary>
        public uint Start;
        public uint End;
        public byte Recommend;
        public byte NeedLevel;
        public uint Points;
        public uint FirstItem;
        public uint FirstCount;
        /// <summary>Its items: a month card's of each day.</summary>
        public readonly Dictionary<int, int> Items = new Dictionary<int, int>();
        /// <summary>A month card's days.</summary>
        public int Days;
    }

    /// <summary>The charge type of a month card (UI_MonthCard_Dlg); its index 1 runs on ShopTimeA, 2 on ShopTimeB.</summary>
    const byte MonthCardType = 2;

    /// <summary>Billing's catalogue, offers that have a RechargeText row (their name and icon) only.</summary>
    public static List<Offer> Offers()
    {
        List<Offer> offers = new List<Offer>();
        if (!File.Exists(BillingFile)) { return offers; }
        foreach (string line in File.ReadAllLines(BillingFile))
        {
            string[] c = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (c.Length < 16 || c[0].StartsWith("#")) { continue; }
            Offer o = new Offer();
            o.ChargeId = byte.Parse(c[0]);
            o.Type = byte.Parse(c[1]);
            o.Index = byte.Parse(c[2]);
            o.Cents = int.Parse(c[3]);
            o.Diamonds = int.Parse(c[4]);
            o.Extra = int.Parse(c[5]);
            o.DoubleFlag = byte.Parse(c[6]);
            o.VipExp = uint.Parse(c[7]);
            o.Start = uint.Parse(c[8]);
            o.End = uint.Parse(c[9]);
            o.Recommend = byte.Parse(c[10]);
            o.NeedLevel = byte.Parse(c[11]);
            o.Points = uint.Parse(c[12]);
            string[] first = c[13].Split(':');
            o.FirstItem = first.Length == 2 ? uint.Parse(first[0]) : 0;
            o.FirstCount = first.Length == 2 ? uint.Parse(first[1]) : 0;
            foreach (string item in c[14].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = item.Split(':');
                if (pair.Length == 2) { Add(o.Items, int.Parse(pair[0]), int.Parse(pair[1])); }
            }
            o.Days = int.Parse(c[15]);
            if (!ServerTables.Get<CData_RechargeText>().GetValue_ByTypeAndChargeID(o.Type, o.ChargeId).GetError()) { offers.Add(o); }
        }
        return offers;
    }

    static Offer FindOffer(byte chargeId)
    {
        foreach (Offer o in Offers())
        {
            if (o.ChargeId == chargeId) { return o; }
        }
        return null;
    }

    /// <summary>The store's product id of a charge (RechargeConduit, any channel).</summary>
    static string ProductId(byte chargeId)
    {
        foreach (Dictionary<int, CData_RechargeConduit_Element> channel in ServerTables.Get<CData_RechargeConduit>().GetAll().Values)
        {
            CData_RechargeConduit_Element row;
            if (channel.TryGetValue(chargeId, out row)) { return row.m_productId; }
        }
        return string.Empty;
    }

    static void ChargeList(Session s, Packet body)
    {
        Account a = s.Account;
        List<Offer> offers = Offers();
        Packet p = new Packet();
        p.PutByte(0);
        p.PutByte((byte)offers.Count);
        foreach (Offer o in offers)
        {
            p.PutByte(o.ChargeId);
            p.PutByte(o.Type);
            p.PutByte(o.Index);
            p.PutUInt(o.Start);
            p.PutUInt(o.End);
            p.PutInt(o.Cents);
            p.PutInt(o.Diamonds);
            p.PutInt(o.Extra);
            p.PutByte(o.DoubleFlag);
            p.PutByte(o.Recommend);
            p.PutByte(o.NeedLevel);
            p.PutByte((byte)CountCredited(a, o.ChargeId));
            p.PutUInt(o.VipExp);
            p.PutUInt(o.Points);
            p.PutUInt(o.FirstItem);
            p.PutUInt(o.FirstCount);
            p.PutByte((byte)o.Items.Count);
            foreach (KeyValuePair<int, int> item in o.Items)
            {
                p.PutUInt((uint)item.Key);
                p.PutUInt((uint)item.Value);
            }
        }
        s.Send(MessageKind.ID_S2C_RES_GET_CHARGELIST, p);
    }

    static int CountCredited(Account a, byte chargeId)
    {
        int n = 0;
        foreach (RechargeOrder o in a.Orders.Values)
        {
            if (o.ChargeId == chargeId && o.Credited) { n++; }
        }
        return n;
    }

    /// <summary>1175: a new unpaid order for a catalogue offer -> 5089 (its id, price and the store's product id).</summary>
    static void GetOrder(Session s, Packet body)
    {
        Account a = s.Account;
        byte chargeId = body.GetByte();
        Offer offer = FindOffer(chargeId);
        Packet p = new Packet();
        uint now = GameServer.Now();
        if (offer == null || (offer.Start != 0 && now < offer.Start) || (offer.End != 0 && now > offer.End))
        {
            s.Server.Log("order refused: no charge " + chargeId + " on sale");
            p.PutByte(1);
            p.PutByte(chargeId);
            p.PutULong(0);
            p.PutInt(0);
            p.PutBytes(new byte[50]);
            s.Send(MessageKind.ID_S2C_RES_GET_ORDER, p);
            return;
        }
        RechargeOrder order = new RechargeOrder();
        order.Id = (ulong)Interlocked.Increment(ref s_lastOrder);
        order.ChargeId = chargeId;
        order.Cash = offer.Cents;
        order.ProductId = ProductId(chargeId);
        a.Orders[order.Id] = order;
        s.Server.Log("order " + order.Id + ": charge " + chargeId + " (" + order.ProductId + ") for " + offer.Cents + " cents, unpaid");
        byte[] commodity = new byte[50];
        byte[] product = Encoding.UTF8.GetBytes(order.ProductId ?? string.Empty);
        Array.Copy(product, commodity, Math.Min(product.Length, commodity.Length));
        p.PutByte(0);
        p.PutByte(chargeId);
        p.PutULong(order.Id);
        p.PutInt(offer.Cents);
        p.PutBytes(commodity);
        s.Send(MessageKind.ID_S2C_RES_GET_ORDER, p);
    }

    /// <summary>
    /// 1010: the store's receipt (the order id) is checked with billing: an order billing has not seen paid
    /// is refused (5219 1) and nothing is credited; a paid one is credited once (diamonds, VIP exp, total cash).
    /// </summary>
    static void VerifyReceipt(Session s, Packet body)
    {
        Account a = s.Account;
        string package = Session.ReadString(body);
        string productId = Session.ReadString(body);
        body.GetByte();
        string receipt = Session.ReadString(body);
        Session.ReadString(body);
        ulong orderId;
        RechargeOrder order = null;
        if (ulong.TryParse(receipt, out orderId)) { a.Orders.TryGetValue(orderId, out order); }
        byte ret = 0;
        if (order == null) { ret = 2; }
        else if (!order.Paid) { ret = 1; }
        else if (order.Credited) { ret = 3; }
        if (ret != 0)
        {
            s.Server.Log("receipt " + receipt + " (" + productId + "): " + (ret == 1 ? "billing says unpaid, nothing credited" : ret == 3 ? "credited already" : "no such order"));
        }
        else
        {
            order.Credited = true;
            Offer offer = FindOffer(order.ChargeId);
            int diamonds = offer.Diamonds + offer.Extra;
            a.TotalCash += (uint)offer.Cents;
            a.Daily.AddGold += diamonds;
            Items.ChangeMoney(s, Diamond, diamonds, 0);
            AddVipExp(s, (int)offer.VipExp);
            Packet total = new Packet();
            total.PutUInt(a.TotalCash);
            total.PutUInt((uint)a.Daily.AddGold);
            s.Send(MessageKind.ID_S2C_NOTIFY_TOTALADD_CHANGE, total);
            HolidayRecharge(s, diamonds);
            if (offer.Type == MonthCardType)
            {
                // A month card runs its days from now, or on from the day its last one ends (9010 tells the client).
                uint from = Math.Max(GameServer.Now(), offer.Index == 1 ? a.ShopTimeA : a.ShopTimeB);
                if (offer.Index == 1) { a.ShopTimeA = from + (uint)offer.Days * 86400; } else { a.ShopTimeB = from + (uint)offer.Days * 86400; }
                Packet card = new Packet();
                card.PutUInt(a.GoldFlag);
                card.PutUInt(a.ShopTimeA);
                card.PutUInt(a.ShopTimeB);
                s.Send(MessageKind.ID_S2C_NOTIFYGOLDFLAG, card);
            }
            s.Server.Log("receipt " + receipt + " paid: " + diamonds + " diamonds credited");
        }
        Packet p = new Packet();
        p.PutByte(ret);
        s.Send(MessageKind.ID_S2C_RES_VERIFY_RECEIPT, p);
    }

    /// <summary>1180 -> 5096: the players who bought the growth fund (GrowFund's buyers count).</summary>
    static void AllChargeNum(Session s, Packet body)
    {
        Packet p = new Packet();
        p.PutUInt((uint)GrowFundBuyerCount(s.Server));
        s.Send(MessageKind.ID_S2C_RES_ALLCHARGENUM, p);
    }

    // ---------------------------------------------------------------- the server's days

    /// <summary>The server opened with its first player: the earliest creation time of the accounts (9017).</summary>
    public static uint OpenTime(GameServer server)
    {
        uint open = 0;
        foreach (Account other in server.Accounts.Values)
        {
            if (other.CreateTime != 0 && (open == 0 || other.CreateTime < open)) { open = other.CreateTime; }
        }
        return open == 0 ? GameServer.Now() : open;
    }

    /// <summary>The server's day, 1 on the day it opened (CTools.GetOpenServerDayNums).</summary>
    public static int OpenDay(GameServer server)
    {
        return DayNumber(OpenTime(server));
    }

    /// <summary>A ParameterConfig value that is a list of numbers (a;b;c); empty when it is missing.</summary>
    static List<int> ParameterList(string key)
    {
        List<int> list = new List<int>();
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex(key);
        if (row.GetError()) { return list; }
        foreach (string cell in row.m_Value.Split(';'))
        {
            int n;
            if (int.TryParse(cell, out n)) { list.Add(n); }
        }
        return list;
    }

    /// <summary>Which of four tiers of rewards or prices the server's day picks (ParameterConfig PayRewardDay, CBusAct.GetItemInfosByDay): 0 the base.</summary>
    static int DayTier(GameServer server)
    {
        List<int> days = ParameterList("PayRewardDay");
        int day = OpenDay(server);
        if (days.Count < 4) { return 0; }
        return day > days[3] ? 3 : day > days[2] ? 2 : day > days[1] ? 1 : 0;
    }

    // ---------------------------------------------------------------- the activity pages' tiers (1185)

    /// <summary>A BusActWell row's rewards of the server's day's tier: its three items and its diamonds.</summary>
    static Dictionary<int, int> WellRewards(CData_BusActWell_Element w, int tier)
    {
        int[][] tiers =
        {
            new[] { w.m_ItemID1, w.m_ItemNum1, w.m_ItemID2, w.m_ItemNum2, w.m_ItemID3, w.m_ItemNum3, w.m_WellDiamond },
            new[] { w.m_W2ItemID1, w.m_W2ItemNum1, w.m_W2ItemID2, w.m_W2ItemNum2, w.m_W2ItemID3, w.m_W2ItemNum3, w.m_W2WellDiamond },
            new[] { w.m_W3ItemID1, w.m_W3ItemNum1, w.m_W3ItemID2, w.m_W3ItemNum2, w.m_W3ItemID3, w.m_W3ItemNum3, w.m_W3WellDiamond },
            new[] { w.m_W4ItemID1, w.m_W4ItemNum1, w.m_W4ItemID2, w.m_W4ItemNum2, w.m_W4ItemID3, w.m_W4ItemNum3, w.m_W4WellDiamond },
        };
        int[] t = tiers[tier];
        Dictionary<int, int> items = new Dictionary<int, int>();
        // As the client lists them: an item id met again keeps its first count, the diamonds unless an item is 50.
        for (int i = 0; i < 6; i += 2)
        {
            if (t[i] != 0 && !items.ContainsKey(t[i])) { items[t[i]] = t[i + 1]; }
        }
        if (t[6] != 0 && !items.ContainsKey(Diamond)) { items[Diamond] = t[6]; }
        return items;
    }

    /// <summary>A refusal when tip is not 0: logged (what refused: why) and the tip sent; false, and nothing done, for tip 0.</summary>
    static bool Refused(Session s, string what, byte tip, string why)
    {
        if (tip == 0) { return false; }
        s.Server.Log(what + " refused: " + why);
        s.Tip(tip);
        return true;
    }

    /// <summary>
    /// 1185 (u8 type, u8 well) -> 5101 (type, well): a BusActWell tier taken once (BusActFlags[type - 1], bit well - 1):
    /// type 1 when the day's diamonds spent, 2 the day's diamonds recharged, 3 the day's stamina spent reach its m_ConNum
    /// (1 and 3 also at its m_BuyVipLimit); type 4 the VIP weekly gift of VIP level well - 1, bought at that level for
    /// its Vip m_WeeklySpePrice. A refusal is a 5028 tip (the reply marks the tier taken).
    /// </summary>
    static void BusActReward(Session s, Packet body)
    {
        Account a = s.Account;
        byte type = body.GetByte();
        byte well = body.GetByte();
        Refresh(a);
        DailyRecord act = a.Daily;
        CData_BusActWell_Element row = ServerTables.Get<CData_BusActWell>().GetValue_ByWellTypeAndWellID(type, well);
        int tier = DayTier(s.Server);
        int cost = 0;
        byte tip = 0;
        string why = null;
        if (row.GetError() || type < 1 || type > 4 || well < 1 || well > 16) { tip = TipActNotOpen; why = "no such tier"; }
        else if ((act.BusActFlags[type - 1] & (1 << (well - 1))) != 0) { tip = TipTaken; why = "taken already"; }
        else if (type == 4)
        {
            CData_Vip_Element vip = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(well - 1);
            cost = vip.GetError() || vip.m_WeeklySpePrice.Length == 0 ? 0 : vip.m_WeeklySpePrice[vip.m_WeeklySpePrice.Length >= 4 ? tier : 0];
            if (vip.GetError()) { tip = TipActNotOpen; why = "no such VIP level"; }
            else if (a.VipLevel < well - 1) { tip = Heroes.TipVip; why = "needs VIP " + (well - 1); }
            else if (a.Diamond < cost) { tip = Session.TipNoDiamond; why = "needs " + cost + " diamonds"; }
        }
        else
        {
            int count = type == 1 ? act.MinusGold : type == 2 ? act.AddGold : act.MinusFatigue;
            if (count < row.m_ConNum) { tip = TipGoal; why = count + " of " + row.m_ConNum; }
            else if (type != 2 && a.VipLevel < row.m_BuyVipLimit) { tip = Heroes.TipVip; why = "needs VIP " + row.m_BuyVipLimit; }
        }
        if (Refused(s, "activity tier " + type + "/" + well, tip, why)) { return; }
        act.BusActFlags[type - 1] |= (ushort)(1 << (well - 1));
        Heroes.Take(s, Diamond, cost, 0);
        Dictionary<int, int> items = WellRewards(row, tier);
        AddItems(s, items);
        s.Server.Log("activity tier " + type + "/" + well + " taken" + (cost > 0 ? " for " + cost + " diamonds" : string.Empty) + ": " + Describe(items));
        Packet p = new Packet();
        p.PutByte(type);
        p.PutByte(well);
        s.Send(MessageKind.ID_S2C_RES_BUS_ACT_REWARD, p);
    }

    /// <summary>The stand-in's refusal tips (ShowMessage 121-126).</summary>
    const byte TipTaken = 121, TipGoal = 122, TipNoCard = 123, TipActNotOpen = 124, TipNoShots = 125, TipActNoneLeft = 126;

    // ---------------------------------------------------------------- holidays

    /// <summary>A HolidayDate date (YYYYMMDDHH) as a time of the server's zone.</summary>
    static DateTime HolidayTime(int date, bool withHour)
    {
        return new DateTime(date / 1000000, date % 1000000 / 10000, date % 10000 / 100, withHour ? date % 100 : 5, 0, 0);
    }

    /// <summary>The holiday of that type is on now (CTools.IsSpecialAct: from its start day to its end day, at 05:00).</summary>
    public static bool HolidayOpen(int type)
    {
        CData_HolidayDate_Element row = ServerTables.Get<CData_HolidayDate>().GetValue_ByType(type);
        if (row.GetError()) { return false; }
        DateTime now = GameServer.Time;
        return HolidayTime(row.m_StartDate, false) <= now && now <= HolidayTime(row.m_EndDate, false);
    }

    /// <summary>A holiday reward's diamonds and its two id;count pairs.</summary>
    static Dictionary<int, int> HolidayItems(CData_HolidayReward_Element row)
    {
        return Pairs(new[] { Diamond, row.m_FreeRewardDiamond }, row.m_FreeReward1, row.m_FreeReward2);
    }

    /// <summary>The 4-bit count of a festival recharge row (HolidayFlag2 taken, HolidayFlag3 earned).</summary>
    static int Nibble(uint flags, int slot)
    {
        return (int)(flags >> (slot * 4)) & 0xf;
    }

    /// <summary>1231: the holiday info (5151), from the record.</summary>
    static void Holiday(Session s, Packet body)
    {
        Account a = s.Account;
        Packet info = new Packet();
        info.PutInt(a.HolidayMoney1);
        info.PutInt(a.HolidayMoney2);
        info.PutByte(a.HolidayFlag1);
        info.PutUInt(a.HolidayFlag2);
        info.PutUInt(a.HolidayFlag3);
        info.PutUInt(a.HolidayCash);
        info.PutUShort(a.HolidayCashFlag);
        s.Send(MessageKind.ID_S2C_RES_GET_HOLIDAY, info);
    }

    static void SendHolidayFlags(Session s)
    {
        Account a = s.Account;
        Packet flags = new Packet();
        flags.PutByte(a.HolidayFlag1);
        flags.PutUInt(a.HolidayFlag2);
        flags.PutUShort(a.HolidayCashFlag);
        s.Send(MessageKind.ID_S2C_RES_GET_HOLIDAY_REWARD, flags);
    }

    /// <summary>
    /// 1230 (u8 holiday type, u8 index) -> 5150 (the flags): a HolidayReward row of an open holiday, by its m_Index:
    /// type 1 the festival's day m_Value once that many days ran (HolidayFlag1 bit index - 1), type 2 a festival
    /// recharge's gift while fewer are taken than earned (HolidayFlag2's count against HolidayFlag3's), type 3 a goal of
    /// the diamonds recharged in the holiday (HolidayCashFlag bit: its row's place). A refusal is a 5028 tip.
    /// </summary>
    static void HolidayReward(Session s, Packet body)
    {
        Account a = s.Account;
        byte type = body.GetByte();
        byte index = body.GetByte();
        CData_HolidayReward_Element row = null;
        int place = 0;
        foreach (CData_HolidayReward_Element r in ServerTables.Get<CData_HolidayReward>().GetValue_ByType(type).Values)
        {
            if (r.m_Index == index) { row = r; break; }
            place++;
        }
        byte tip = 0;
        string why = null;
        if (row == null || !HolidayOpen(type) || index < 1 || index > 8) { tip = TipActNotOpen; why = "not open"; }
        else if (type == 1)
        {
            int days = (int)(GameServer.Time - HolidayTime(ServerTables.Get<CData_HolidayDate>().GetValue_ByType(1).m_StartDate, true)).TotalDays;
            if ((a.HolidayFlag1 & (1 << (index - 1))) != 0) { tip = TipTaken; why = "taken already"; }
            else if (days < row.m_Value - 1) { tip = TipGoal; why = "day " + row.m_Value + " not come"; }
            else { a.HolidayFlag1 |= (byte)(1 << (index - 1)); }
        }
        else if (type == 2)
        {
            int taken = Nibble(a.HolidayFlag2, index - 1);
            if (taken >= Nibble(a.HolidayFlag3, index - 1)) { tip = TipGoal; why = taken + " taken of " + Nibble(a.HolidayFlag3, index - 1) + " recharges"; }
            else { a.HolidayFlag2 += 1u << ((index - 1) * 4); }
        }
        else if (type == 3)
        {
            if ((a.HolidayCashFlag & (1 << place)) != 0) { tip = TipTaken; why = "taken already"; }
            else if (a.HolidayCash < row.m_Value) { tip = TipGoal; why = a.HolidayCash + " of " + row.m_Value + " diamonds recharged"; }
            else { a.HolidayCashFlag |= (ushort)(1 << place); }
        }
        else { tip = TipActNotOpen; why = "no such holiday"; }
        if (Refused(s, "holiday " + type + " reward " + index, tip, why)) { return; }
        Dictionary<int, int> items = HolidayItems(row);
        AddItems(s, items);
        s.Server.Log("holiday " + type + " reward " + index + " taken: " + Describe(items));
        SendHolidayFlags(s);
    }

    /// <summary>A recharge credited during the holidays: type 3 counts its diamonds, type 2 a recharge of each row's size (9020).</summary>
    static void HolidayRecharge(Session s, int diamonds)
    {
        Account a = s.Account;
        if (HolidayOpen(3)) { a.HolidayCash += (uint)diamonds; }
        if (HolidayOpen(2))
        {
            foreach (CData_HolidayReward_Element row in ServerTables.Get<CData_HolidayReward>().GetValue_ByType(2).Values)
            {
                if (row.m_Index >= 1 && row.m_Index <= 8 && diamonds >= row.m_Value && Nibble(a.HolidayFlag3, row.m_Index - 1) < Math.Min(15, row.m_MaxNum))
                {
                    a.HolidayFlag3 += 1u << ((row.m_Index - 1) * 4);
                }
            }
        }
        Packet p = new Packet();
        p.PutUInt(a.HolidayFlag3);
        p.PutUInt(a.HolidayCash);
        p.PutUShort(a.HolidayCashFlag);
        s.Send(MessageKind.ID_S2C_NOTIFY_HOLIDAY_FLAG3, p);
    }

    // ---------------------------------------------------------------- activity shops

    /// <summary>The shop's bought counts, one a goods position of its ShopActiveItem rows.</summary>
    static ushort[] Bought(Account a, int shop)
    {
        ushort[] counts;
        int goods = ServerTables.Get<CData_ShopActiveItem>().GetValue_ByShopType(shop).Count;
        if (!a.ActShopBought.TryGetValue(shop, out counts) || counts.Length < goods)
        {
            ushort[] more = new ushort[goods];
            if (counts != null) { Array.Copy(counts, more, counts.Length); }
            counts = more;
            a.ActShopBought[shop] = counts;
        }
        return counts;
    }

    /// <summary>An activity shop is open now: a fixed-dates one (m_OpenType 2) between its m_OpenDay and m_LastTime; a weekly one always runs.</summary>
    static bool ActShopOpen(CData_ShopActiveOpenTime_Element shop)
    {
        if (shop.m_OpenType != 2) { return true; }
        if (shop.m_OpenDay.Length < 4 || shop.m_LastTime.Length < 4) { return false; }
        DateTime now = GameServer.Time;
        DateTime from = new DateTime(shop.m_OpenDay[0], shop.m_OpenDay[1], shop.m_OpenDay[2], shop.m_OpenDay[3], 0, 0);
        DateTime to = new DateTime(shop.m_LastTime[0], shop.m_LastTime[1], shop.m_LastTime[2], shop.m_LastTime[3], 0, 0);
        return from <= now && now <= to;
    }

    /// <summary>1197 (u8 shop, 0 all) -> 5112: the activity shops (ShopActiveOpenTime rows) with the record's bought counts.</summary>
    static void ActShopInfo(Session s, Packet body)
    {
        byte shopId = body.GetByte();
        List<CData_ShopActiveOpenTime_Element> shops = new List<CData_ShopActiveOpenTime_Element>();
        foreach (CData_ShopActiveOpenTime_Element shop in ServerTables.Get<CData_ShopActiveOpenTime>().GetAll().Values)
        {
            if (shopId == 0 || shop.m_ShopType == shopId) { shops.Add(shop); }
        }
        Packet p = new Packet();
        p.PutByte((byte)shops.Count);
        foreach (CData_ShopActiveOpenTime_Element shop in shops)
        {
            ushort[] counts = Bought(s.Account, shop.m_ShopType);
            p.PutByte((byte)shop.m_ShopType);
            p.PutByte((byte)counts.Length);
            foreach (ushort n in counts) { p.PutUShort(n); }
        }
        s.Send(MessageKind.ID_S2C_RES_ACT_SHOP_INFO, p);
    }

    /// <summary>
    /// 1196 (u8 shop, u8 position) -> 5111 (u8 result, 0 bought): a goods of an open activity shop, up to its m_BuyLimite,
    /// paid its m_MoneyNum of m_MoneyID. A refusal is a 5028 tip (the screen counts only a bought one).
    /// </summary>
    static void BuyActShop(Session s, Packet body)
    {
        Account a = s.Account;
        byte shopId = body.GetByte();
        byte position = body.GetByte();
        CData_ShopActiveOpenTime_Element shop = ServerTables.Get<CData_ShopActiveOpenTime>().GetValue_ByShopType(shopId);
        CData_ShopActiveItem_Element goods = ServerTables.Get<CData_ShopActiveItem>().GetValue_ByShopTypeAndPosition(shopId, position);
        byte tip = 0;
        string why = null;
        ushort[] counts = null;
        if (shop.GetError() || goods.GetError() || !ActShopOpen(shop)) { tip = TipActNotOpen; why = "not open"; }
        else if ((counts = Bought(a, shopId))[position] >= goods.m_BuyLimite) { tip = TipActNoneLeft; why = "bought " + counts[position] + " of " + goods.m_BuyLimite; }
        else if (!Heroes.Has(a, goods.m_MoneyID, goods.m_MoneyNum)) { tip = Heroes.TipCost(goods.m_MoneyID); why = "needs " + goods.m_MoneyNum + " of " + goods.m_MoneyID; }
        Packet p = new Packet();
        if (Refused(s, "activity shop " + shopId + " goods " + position, tip, why))
        {
            p.PutByte(1);
            s.Send(MessageKind.ID_S2C_RES_BUY_ACT_SHOP, p);
            return;
        }
        counts[position]++;
        Heroes.Take(s, goods.m_MoneyID, goods.m_MoneyNum, 0);
        Dictionary<int, int> items = new Dictionary<int, int>();
        Add(items, goods.m_ItemID, goods.m_ItemNum);
        AddItems(s, items);
        s.Server.Log("activity shop " + shopId + " goods " + position + " bought for " + goods.m_MoneyNum + " of " + goods.m_MoneyID + ": " + Describe(items) + " (" + counts[position] + " of " + goods.m_BuyLimite + ")");
        p.PutByte(0);
        s.Send(MessageKind.ID_S2C_RES_BUY_ACT_SHOP, p);
    }

    // ---------------------------------------------------------------- the achievement shops (1187)

    /// <summary>
    /// 1187 (u8 goods) -> 5102 (u8 the goods, marked bought): a ShopAchevement row bought once (the login's shop flags,
    /// bit goods) when its shop is open to the record (ShopBrush m_ShopAchievementType; 101 the arena's best rank at
    /// m_Value or better, 102 the best spring hunt, 103 the hunter level, at least m_Value) and its price is paid.
    /// </summary>
    static void BuyAchieveShopItem(Session s, Packet body)
    {
        Account a = s.Account;
        byte goodsId = body.GetByte();
        CData_ShopAchevement_Element goods = null;
        foreach (Dictionary<int, CData_ShopAchevement_Element> type in ServerTables.Get<CData_ShopAchevement>().GetAll().Values)
        {
            if (type.TryGetValue(goodsId, out goods)) { break; }
        }
        int shop = 0;
        if (goods != null)
        {
            foreach (CData_ShopBrush_Element brush in ServerTables.Get<CData_ShopBrush>().GetAll().Values)
            {
                if (brush.m_ShopAchievementType == goods.m_Type && brush.m_ShopType > 100) { shop = brush.m_ShopType; }
            }
        }
        int record = shop == 101 ? a.PvpBestRank : shop == 102 ? Math.Max(a.Daily.HistoryMaxProgress, a.Daily.NowProgress) : shop == 103 ? a.HunterLevel : 0;
        byte tip = 0;
        string why = null;
        if (goods == null || shop == 0) { tip = TipActNotOpen; why = "no such goods"; }
        else if (Flag(a.ShopFlags, goodsId)) { tip = TipActNoneLeft; why = "bought already"; }
        else if (shop == 101 ? record == 0 || record > goods.m_Value : record < goods.m_Value) { tip = TipGoal; why = "shop " + shop + " needs " + goods.m_Value + ", has " + record; }
        else if (!Heroes.Has(a, Diamond, goods.m_NeedDiamond)) { tip = Session.TipNoDiamond; why = "needs " + goods.m_NeedDiamond + " diamonds"; }
        else if (!Heroes.Has(a, goods.m_NeedCoin1, goods.m_NeedCoinNum1)) { tip = Heroes.TipCost(goods.m_NeedCoin1); why = "needs " + goods.m_NeedCoinNum1 + " of " + goods.m_NeedCoin1; }
        else if (!Heroes.Has(a, goods.m_NeedCoin2, goods.m_NeedCoinNum2)) { tip = Heroes.TipCost(goods.m_NeedCoin2); why = "needs " + goods.m_NeedCoinNum2 + " of " + goods.m_NeedCoin2; }
        if (Refused(s, "achievement shop goods " + goodsId, tip, why)) { return; }
        SetFlag(a.ShopFlags, goodsId);
        Heroes.Take(s, Diamond, goods.m_NeedDiamond, 0);
        Heroes.Take(s, goods.m_NeedCoin1, goods.m_NeedCoinNum1, 0);
        Heroes.Take(s, goods.m_NeedCoin2, goods.m_NeedCoinNum2, 0);
        Dictionary<int, int> items = new Dictionary<int, int>();
        Add(items, Diamond, goods.m_RewardDiamond);
        Add(items, goods.m_RewardItem, goods.m_RewardItemNum);
        AddItems(s, items);
        s.Server.Log("achievement shop goods " + goodsId + " bought: " + Describe(items));
        Packet p = new Packet();
        p.PutByte(goodsId);
        s.Send(MessageKind.ID_S2C_RES_BUY_ACHIEVE_SHOP_ITEM, p);
    }

    // ---------------------------------------------------------------- the turntable (1198, 1199)

    /// <summary>The turntable's shots: six, on the account's first two days (CBusShotTurntable, CBusAct.ShowBtnUI).</summary>
    const int ShootShots = 6, ShootDays = 2;

    /// <summary>The diamonds the next shot costs (ParameterConfig ShootCost, one a shot); 0 when none is left.</summary>
    static int ShootCost(Account a, List<int> costs)
    {
        return a.Daily.ActShootTimes < costs.Count ? costs[a.Daily.ActShootTimes] : 0;
    }

    /// <summary>The wheel's prizes (ParameterConfig ShootReward) as the replies put them: u8 count, count × u16.</summary>
    static void PutPrizes(Packet p, List<int> prizes)
    {
        p.PutByte((byte)prizes.Count);
        foreach (int prize in prizes) { p.PutUShort((ushort)prize); }
    }

    /// <summary>1198 -> 5113: the shots made, the next one's cost, the diamonds won less paid and the wheel's six prizes (ParameterConfig ShootReward).</summary>
    static void SendShootInfo(Session s)
    {
        Account a = s.Account;
        Packet p = new Packet();
        p.PutByte(a.Daily.ActShootTimes);
        p.PutUInt((uint)ShootCost(a, ParameterList("ShootCost")));
        p.PutUInt(a.ShootTotal);
        PutPrizes(p, ParameterList("ShootReward"));
        s.Send(MessageKind.ID_S2C_RES_ACT_SHOOT_INFO, p);
    }

    /// <summary>
    /// 1199 -> 5114 (u32 won, u32 the next shot's cost, the prizes), then the cost and the prize as 5022: a shot on the
    /// account's first two days, up to six, at the VIP level ParameterConfig SHootVipLimite asks of it, paid its ShootCost;
    /// the wheel stops at one of its prizes by chance. A refusal is a 5028 tip.
    /// </summary>
    static void Shoot(Session s, Packet body)
    {
        Account a = s.Account;
        List<int> vip = ParameterList("SHootVipLimite");
        List<int> prizes = ParameterList("ShootReward");
        List<int> costs = ParameterList("ShootCost");
        int shot = a.Daily.ActShootTimes;
        int cost = ShootCost(a, costs);
        byte tip = 0;
        string why = null;
        if (CreateDay(a) > ShootDays || prizes.Count == 0) { tip = TipActNotOpen; why = "the turntable ran on the account's first " + ShootDays + " days"; }
        else if (shot >= ShootShots) { tip = TipNoShots; why = "all " + ShootShots + " shots made"; }
        else if (shot < vip.Count && a.VipLevel < vip[shot]) { tip = Heroes.TipVip; why = "shot " + (shot + 1) + " needs VIP " + vip[shot]; }
        else if (a.Diamond < cost) { tip = Session.TipNoDiamond; why = "needs " + cost + " diamonds"; }
        if (Refused(s, "turntable shot", tip, why)) { return; }
        int prize = prizes[Dice.Next(prizes.Count)];
        a.Daily.ActShootTimes++;
        a.ShootTotal += (uint)(prize - cost);
        Packet p = new Packet();
        p.PutUInt((uint)prize);
        p.PutUInt((uint)ShootCost(a, costs));
        PutPrizes(p, prizes);
        s.Send(MessageKind.ID_S2C_RES_ACT_SHOOT, p);
        // After 5114: the screen holds the diamonds shown until its wheel stops (CBusShotTurntable.bIsInShoot).
        Items.ChangeMoney(s, Diamond, -cost, 0);
        Items.ChangeMoney(s, Diamond, prize, 0);
        s.Server.Log("turntable shot " + a.Daily.ActShootTimes + " for " + cost + " diamonds wins " + prize);
    }

    /// <summary>The turntable's dice (a test may seed it).</summary>
    public static Random Dice = new Random();

    // ---------------------------------------------------------------- the month cards (1012) and the timed stamina (1168)

    /// <summary>
    /// 1012 (u8 type 0, u8 charge) -> 5221 (u8 result, type, charge): a month card's reward of the day (billing's offer of
    /// type 2: its items), once a day (Everyday bit 0 for card index 1, bit 1 for index 2) while the card bought runs
    /// (ShopTimeA, ShopTimeB). A new player has bought none (billing answers unpaid): refused with a 5028 tip.
    /// </summary>
    static void MonthCardReward(Session s, Packet body)
    {
        Account a = s.Account;
        byte type = body.GetByte();
        byte charge = body.GetByte();
        Refresh(a);
        Offer card = FindOffer(charge);
        byte tip = 0;
        string why = null;
        if (type != 0 || card == null || card.Type != MonthCardType || card.Index < 1 || card.Index > 2) { tip = TipActNotOpen; why = "no such card"; }
        else if ((card.Index == 1 ? a.ShopTimeA : a.ShopTimeB) <= GameServer.Now()) { tip = TipNoCard; why = "no card bought"; }
        else if (Flag(a.Daily.Everyday, card.Index - 1)) { tip = TipTaken; why = "taken today"; }
        if (Refused(s, "month card " + charge + " reward", tip, why)) { return; }
        SetFlag(a.Daily.Everyday, card.Index - 1);
        AddItems(s, card.Items);
        s.Server.Log("month card " + charge + " reward: " + Describe(card.Items));
        Packet p = new Packet();
        p.PutByte(0);
        p.PutByte(type);
        p.PutByte(charge);
        s.Send(MessageKind.ID_S2C_RES_ACTIVITY_REWARD, p);
    }

    /// <summary>
    /// 1168 (u8 kind) -> 5083 (u8 result, kind): the day's timed stamina (TaskFrame, GameAllEx.IsCanAddPower, server hours):
    /// kind 1 at 11-14 and 2 at 18-21 give 100, kind 4 at 21-24 gives 60; kind 3, at 14-21 while kinds 1 and 3 are not
    /// taken, is 100 bought for ParameterConfig TaskAddPowerNeed diamonds. Each once a day (ReceiveFatigueFlag bit kind).
    /// </summary>
    static void ReceiveFatigue(Session s, Packet body)
    {
        Account a = s.Account;
        byte kind = body.GetByte();
        Refresh(a);
        int hour = GameServer.Time.Hour;
        int[][] windows = { null, new[] { 11, 14 }, new[] { 18, 21 }, new[] { 14, 21 }, new[] { 21, 24 } };
        int amount = kind == 4 ? 60 : 100;
        int cost = kind == 3 ? Login.Parameter("TaskAddPowerNeed") : 0;
        byte flags = a.Daily.ReceiveFatigueFlag;
        byte tip = 0;
        string why = null;
        if (kind < 1 || kind > 4) { tip = TipActNotOpen; why = "no such stamina"; }
        else if (hour < windows[kind][0] || hour >= windows[kind][1]) { tip = TipActNotOpen; why = "not its hours (" + windows[kind][0] + "-" + windows[kind][1] + ")"; }
        else if ((flags & (1 << kind)) != 0 || (kind == 3 && (flags & (1 << 1)) != 0)) { tip = TipTaken; why = "taken today"; }
        else if (a.Diamond < cost) { tip = Session.TipNoDiamond; why = "needs " + cost + " diamonds"; }
        Packet p = new Packet();
        if (Refused(s, "stamina " + kind, tip, why))
        {
            p.PutByte(1);
            p.PutByte(kind);
            s.Send(MessageKind.ID_S2C_RECEIVE_FATIGUE_RET, p);
            return;
        }
        a.Daily.ReceiveFatigueFlag |= (byte)(1 << kind);
        Heroes.Take(s, Diamond, cost, 0);
        AddItems(s, new Dictionary<int, int> { { Stamina, amount } });
        s.Server.Log("stamina " + kind + ": +" + amount + (cost > 0 ? " for " + cost + " diamonds" : string.Empty) + " -> " + a.Stamina);
        p.PutByte(0);
        p.PutByte(kind);
        s.Send(MessageKind.ID_S2C_RECEIVE_FATIGUE_RET, p);
    }

    // ---------------------------------------------------------------- share (1298)

    /// <summary>
    /// 1298: type 3 asks the share flags; 1 and 2 are shares made (their bit set), the day's first paying the
    /// ParameterConfig ShareReward item (a gift pack the client opens, 5021 reason 8).
    /// </summary>
    static void Share(Session s, Packet body)
    {
        Account a = s.Account;
        byte type = body.GetByte();
        Refresh(a);
        if (type == 1 || type == 2)
        {
            if (a.ShareFlag == 0 && Login.Parameter("ShareReward") != 0)
            {
                Dictionary<int, int> items = new Dictionary<int, int> { { Login.Parameter("ShareReward"), 1 } };
                AddItems(s, items, BagReasonShare);
                s.Server.Log("share " + type + ": " + Describe(items));
            }
            else
            {
                s.Server.Log("share " + type + ": shared today already, no reward");
            }
            a.ShareFlag |= (byte)(1 << (type - 1));
        }
        Packet p = new Packet();
        p.PutByte(0);
        p.PutByte(type);
        p.PutByte(a.ShareFlag);
        s.Send(MessageKind.ID_S2C_RES_SHARE, p);
    }
}
