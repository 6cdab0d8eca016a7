// Stand-in for the game's server: the campaign map, stages, battles and sweeps. The stages, their costs,
// rewards and drops come from EctypeCfg and EctypeStoryCfg, the chapter chests from EctypeStarReward, the
// levels from Exp; the record keeps each stage's stars, the map progress (normal and elite), the claimed
// chests, the elite stages' tries of the day and the world map's chests. Purchases (stamina, an elite
// stage's tries) are priced by BuyPrice and counted against Vip.
// EctypeCfg drops, read by the server only: m_ItemAward "item;count;..." always drops, m_RandomAward
// "item;count;chance per mille;..." drops by chance. A world map chest is an EctypeCfg row of difficulty
// EctypeType.Chests: its drops and m_CoinReward gold. ParameterConfig BuyFatigue: the stamina a buy gives.
using System;
using System.Collections.Generic;

public sealed partial class Account
{
    /// <summary>Stars (1-3) of each stage won, by ectype id.</summary>
    public readonly SortedDictionary<int, byte> StageStars = new SortedDictionary<int, byte>();
    /// <summary>The chapter chests claimed: a bit per EctypeStarReward m_Index, by map id * 10 + difficulty.</summary>
    public readonly SortedDictionary<int, uint> StarAwards = new SortedDictionary<int, uint>();
    /// <summary>The battle begun (1116) and not yet over (1117): its stage, heroes and the drops chosen for it.</summary>
    public int BattlePass;
    public readonly List<byte> BattleHeroes = new List<byte>();
    public readonly List<KeyValuePair<int, int>> BattleDrops = new List<KeyValuePair<int, int>>();
    /// <summary>The elite stages' tries used and tries bought today (Tasks.Refresh clears them), by ectype id.</summary>
    public readonly SortedDictionary<int, byte> EliteTries = new SortedDictionary<int, byte>();
    public readonly SortedDictionary<int, byte> EliteBuys = new SortedDictionary<int, byte>();
    /// <summary>The world map's two chests (5100: EctypeCfg ids, 0 for none) and the refresh they were laid out in.</summary>
    public uint[] WorldBoxIds = new uint[2];
    public DateTime WorldBoxRefresh = DateTime.MinValue;
}

public static class Campaign
{
    /// <summary>The client's two-bit star slots per stage index and one byte per stage for elite buys (WorldMapProp).</summary>
    const int StarBytes = 12;
    const int StageSlots = StarBytes * 4;

    /// <summary>Drops and chance rolls; a test may seed it.</summary>
    public static Random Dice = new Random();

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_REQ_WORLD, World);
        server.On(MessageKind.ID_C2S_BEGIN_BATTLE, BeginBattle);
        server.On(MessageKind.ID_C2S_BATTLE_OVER, BattleOver);
        server.On(MessageKind.ID_C2S_SWEEP_REQ, Sweep);
        server.On(MessageKind.ID_C2S_RECEIVESTARAWARD, StarAward);
        server.On(MessageKind.ID_C2S_BUY_FATIGUE_REQ, BuyFatigue);
        server.On(MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ, BuyTries);
        server.On(MessageKind.ID_C2S_REQ_WORLD_RAND, WorldRand);
        server.On(MessageKind.ID_C2S_OPEMDROPITEM, OpenChest);
    }

    /// <summary>A stage's row and its place on the map (error rows when it is not a campaign stage).</summary>
    static bool Stage(int passId, out CData_EctypeCfg_Element cfg, out CData_EctypeStoryCfg_Element story)
    {
        cfg = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(passId);
        story = ServerTables.Get<CData_EctypeStoryCfg>().GetValue_ByEctypeID(passId);
        return !cfg.GetError() && (!story.GetError() || Modes.IsMode(cfg));
    }

    /// <summary>The stages of one chapter and difficulty (EctypeStoryCfg m_ChapterID, m_EctypeAbility).</summary>
    static List<CData_EctypeCfg_Element> ChapterStages(int chapter, int ability)
    {
        List<CData_EctypeCfg_Element> list = new List<CData_EctypeCfg_Element>();
        foreach (CData_EctypeStoryCfg_Element story in ServerTables.Get<CData_EctypeStoryCfg>().GetAll().Values)
        {
            if (story.m_ChapterID != chapter || story.m_EctypeAbility != ability) { continue; }
            CData_EctypeCfg_Element cfg = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(story.m_EctypeID);
            if (!cfg.GetError()) { list.Add(cfg); }
        }
        return list;
    }

    /// <summary>A normal or elite stage is open when it is at most one past its difficulty's progress (chapter * 1000 + stages passed).</summary>
    public static bool IsOpen(Account a, CData_EctypeCfg_Element cfg, CData_EctypeStoryCfg_Element story)
    {
        if (Modes.IsMode(cfg)) { return Modes.BattleBegin(a, cfg) == null; }
        if (IsElite(story)) { return story.m_ChapterID * 1000 + cfg.m_index <= a.CurrentEliteMap * 1000 + a.CurrentEliteStage + 1; }
        if (story.m_EctypeAbility != 1) { return false; }
        return story.m_ChapterID * 1000 + cfg.m_index <= a.CurrentMap * 1000 + a.CurrentStage + 1;
    }

    static bool IsElite(CData_EctypeStoryCfg_Element story)
    {
        return story.m_EctypeAbility == (int)PassTypeEnmu.Elite;
    }

    static int CountOf(SortedDictionary<int, byte> counts, int passId)
    {
        byte n;
        return counts.TryGetValue(passId, out n) ? n : 0;
    }

    /// <summary>An elite stage's tries left today: EctypeCfg m_EnterNum less those used since the last buy.</summary>
    static int TriesLeft(Account a, CData_EctypeCfg_Element cfg)
    {
        Tasks.Refresh(a);
        return cfg.m_EnterNum - CountOf(a.EliteTries, cfg.m_EctypeID);
    }

    /// <summary>As the client's StaticMethod.SetTwoBit: two bits a stage, by its 1-based index.</summary>
    static void PutTwoBits(byte[] bytes, int index, int value)
    {
        if (index < 1 || index > StageSlots) { return; }
        int bit = (index - 1) * 2;
        bytes[bit / 8] |= (byte)((value & 3) << (bit % 8));
    }

    /// <summary>
    /// 1107 (u8 map) -> 5098: the chapter's normal and elite stars (two bits a stage index), the elite stages'
    /// tries used today (two bits a stage index) and tries bought today (a byte a stage index), the chests claimed.
    /// </summary>
    static void World(Session session, Packet body)
    {
        Account a = session.Account;
        byte map = body.GetByte();
        Tasks.Refresh(a);
        byte[] normal = new byte[StarBytes];
        byte[] elite = new byte[StarBytes];
        byte[] tries = new byte[StarBytes];
        byte[] buys = new byte[StageSlots];
        List<CData_EctypeCfg_Element> normalStages = ChapterStages(map, 1);
        List<CData_EctypeCfg_Element> eliteStages = ChapterStages(map, (int)PassTypeEnmu.Elite);
        foreach (CData_EctypeCfg_Element cfg in normalStages)
        {
            PutTwoBits(normal, cfg.m_index, CountOf(a.StageStars, cfg.m_EctypeID));
        }
        foreach (CData_EctypeCfg_Element cfg in eliteStages)
        {
            PutTwoBits(elite, cfg.m_index, CountOf(a.StageStars, cfg.m_EctypeID));
            PutTwoBits(tries, cfg.m_index, CountOf(a.EliteTries, cfg.m_EctypeID));
            if (cfg.m_index >= 1 && cfg.m_index <= StageSlots) { buys[cfg.m_index - 1] = (byte)CountOf(a.EliteBuys, cfg.m_EctypeID); }
        }
        Packet p = new Packet();
        p.PutByte(map);
        PutBytes(p, normal);
        PutBytes(p, elite);
        PutBytes(p, tries);
        PutBytes(p, buys);
        p.PutUInt(Awards(a, map, 1));
        p.PutUInt(Awards(a, map, 2));
        session.Send(MessageKind.ID_S2C_RES_WORLD, p);
        session.Server.Log("world: map " + map + " for " + a.Name + ", progress " + a.CurrentMap + "-" + a.CurrentStage + ", stars " + Stars(a, normalStages) +
            "; elite progress " + a.CurrentEliteMap + "-" + a.CurrentEliteStage + ", stars " + Stars(a, eliteStages) + ", tries used " + Tries(a, eliteStages));
    }

    static string Stars(Account a, List<CData_EctypeCfg_Element> stages)
    {
        List<string> list = new List<string>();
        foreach (CData_EctypeCfg_Element cfg in stages)
        {
            list.Add(cfg.m_EctypeID + ":" + CountOf(a.StageStars, cfg.m_EctypeID));
        }
        return string.Join(" ", list);
    }

    static string Tries(Account a, List<CData_EctypeCfg_Element> stages)
    {
        List<string> list = new List<string>();
        foreach (CData_EctypeCfg_Element cfg in stages)
        {
            list.Add(cfg.m_EctypeID + ":" + CountOf(a.EliteTries, cfg.m_EctypeID) + "/" + cfg.m_EnterNum);
        }
        return string.Join(" ", list);
    }

    static uint Awards(Account a, int map, int difficulty)
    {
        uint bits;
        a.StarAwards.TryGetValue(map * 10 + difficulty, out bits);
        return bits;
    }

    static void PutBytes(Packet p, byte[] bytes)
    {
        p.PutShort((short)bytes.Length);
        foreach (byte b in bytes) { p.PutByte(b); }
    }

    /// <summary>
    /// 1116 (i16 n + n heroes, u8 type, i32 pass, u8 chosen hero, u8 achieve) -> 5031: the drops this battle
    /// will give if won, chosen now from the stage's row. A stage that is not open, an elite stage without
    /// tries left today, a hero not owned or too little stamina is refused (5028, which also closes the
    /// client's waiting panel).
    /// </summary>
    static void BeginBattle(Session session, Packet body)
    {
        Account a = session.Account;
        short n = body.GetShort();
        List<byte> heroes = new List<byte>();
        for (int i = 0; i < n; i++)
        {
            byte id = body.GetByte();
            if (id != 0) { heroes.Add(id); }
        }
        body.GetByte();
        int passId = body.GetInt();
        CData_EctypeCfg_Element cfg;
        CData_EctypeStoryCfg_Element story;
        string refusal = null;
        byte tip = Session.TipNotOpen;
        if (!Stage(passId, out cfg, out story)) { refusal = "no such stage"; }
        else if (!IsOpen(a, cfg, story)) { refusal = Modes.IsMode(cfg) ? Modes.BattleBegin(a, cfg, out tip) : "stage not open"; }
        else if (a.Level < cfg.m_EctypeLvLimit) { refusal = "level " + a.Level + " below " + cfg.m_EctypeLvLimit; tip = Session.TipLevel; }
        else if (IsElite(story) && TriesLeft(a, cfg) <= 0) { refusal = "no tries left today"; tip = Session.TipNoneLeft; }
        else if (a.Stamina < cfg.m_NeedPower) { refusal = "stamina " + a.Stamina + " below " + cfg.m_NeedPower; tip = Session.TipNoStamina; }
        else if (heroes.Count == 0) { refusal = "no heroes"; tip = Session.TipHeroes; }
        foreach (byte id in heroes)
        {
            if (!a.Heroes.ContainsKey(id)) { refusal = "hero " + id + " not owned"; tip = Session.TipHeroes; }
        }
        if (refusal != null)
        {
            Refuse(session, "battle " + passId, refusal, tip);
            return;
        }
        a.BattlePass = passId;
        a.BattleHeroes.Clear();
        a.BattleHeroes.AddRange(heroes);
        a.BattleDrops.Clear();
        a.BattleDrops.AddRange(Drops(cfg));
        Packet p = new Packet();
        p.PutShort((short)a.BattleDrops.Count);
        foreach (KeyValuePair<int, int> drop in a.BattleDrops)
        {
            p.PutUInt((uint)drop.Key);
            p.PutUInt((uint)drop.Value);
        }
        session.Send(MessageKind.ID_S2C_BEGIN_BATTLE, p);
        session.Server.Log("battle " + passId + " (" + cfg.m_EctypName + ") begins for " + a.Name + " with heroes " + string.Join(",", heroes) + ", drops " + DropText(a.BattleDrops));
    }

    /// <summary>The stage's fixed drops and those its chances give this time.</summary>
    public static List<KeyValuePair<int, int>> Drops(CData_EctypeCfg_Element cfg)
    {
        List<KeyValuePair<int, int>> drops = new List<KeyValuePair<int, int>>();
        for (int i = 0; i + 1 < cfg.m_ItemAward.Length; i += 2)
        {
            drops.Add(new KeyValuePair<int, int>(cfg.m_ItemAward[i], cfg.m_ItemAward[i + 1]));
        }
        for (int i = 0; i + 2 < cfg.m_RandomAward.Length; i += 3)
        {
            if (Dice.Next(1000) < cfg.m_RandomAward[i + 2])
            {
                drops.Add(new KeyValuePair<int, int>(cfg.m_RandomAward[i], cfg.m_RandomAward[i + 1]));
            }
        }
        return drops;
    }

    static string DropText(List<KeyValuePair<int, int>> drops)
    {
        List<string> list = new List<string>();
        foreach (KeyValuePair<int, int> d in drops) { list.Add(d.Key + " x" + d.Value); }
        return list.Count == 0 ? "none" : string.Join(", ", list);
    }

    /// <summary>
    /// 1117 (i32 pass, u8 end 0 win 1 loss 2 left, u8 4 - stars, u8 enemy hp%) -> the rewards of a win
    /// (5023 the stage's best stars, stamina and experience, 5022 gold and diamonds, 5021 the drops), then
    /// 5032. A win keeps the best stars and moves the progress on when the stage was the next one; an elite
    /// win uses one of the stage's tries of the day.
    /// </summary>
    static void BattleOver(Session session, Packet body)
    {
        Account a = session.Account;
        int passId = body.GetInt();
        byte end = body.GetByte();
        byte sent = body.GetByte();
        CData_EctypeCfg_Element cfg;
        CData_EctypeStoryCfg_Element story;
        if (passId != a.BattlePass || !Stage(passId, out cfg, out story))
        {
            session.Server.Log("battle " + passId + " over for " + a.Name + ": not the battle begun (" + a.BattlePass + ")");
            session.Send(MessageKind.ID_S2C_BATTLE_OVER, new Packet());
            return;
        }
        a.BattlePass = 0;
        if (end != 0)
        {
            session.Server.Log("battle " + passId + " lost by " + a.Name + (end == 2 ? " (left)" : string.Empty) + ": no rewards");
            session.Send(MessageKind.ID_S2C_BATTLE_OVER, new Packet());
            return;
        }
        byte stars = (byte)(sent >= 1 && sent <= 3 ? 4 - sent : 1);
        byte had;
        a.StageStars.TryGetValue(passId, out had);
        if (stars > had) { a.StageStars[passId] = stars; }
        // As the client's TaskFrame.BattleWin: a normal stage won is a stage passed (close type 99) and one more stage fought (14).
        if (story.m_EctypeAbility == 1) { Tasks.Progress(a, Tasks.StagePass, passId); Tasks.Progress(a, 14, 1); }
        string progress = Advance(a, cfg, story);
        if (IsElite(story))
        {
            a.EliteTries[passId] = (byte)(CountOf(a.EliteTries, passId) + 1);
            progress += ", tries used " + a.EliteTries[passId] + "/" + cfg.m_EnterNum;
        }
        if (Modes.IsMode(cfg)) { Modes.BattleWon(session, cfg, stars); }

        session.ChangeData(ChangeType.ChangeType_PassStar, 0, had, Math.Max(stars, had));
        Fatigue(session, -cfg.m_NeedPower);
        Money(session, 51, cfg.m_CoinReward);
        Money(session, 50, cfg.m_DiamondReward);
        PlayerExp(session, cfg.m_ExpAward);
        foreach (byte hero in a.BattleHeroes)
        {
            if (hero != a.MainHeroId) { HeroExp(session, hero, cfg.m_HeroExpAward); }
        }
        Items(session, 3, a.BattleDrops);
        session.Send(MessageKind.ID_S2C_BATTLE_OVER, new Packet());
        session.Server.Log("battle " + passId + " won by " + a.Name + ": " + stars + " stars (best " + Math.Max(stars, had) + "), " + progress +
            ", gold +" + cfg.m_CoinReward + ", exp +" + cfg.m_ExpAward + ", stamina -" + cfg.m_NeedPower + ", drops " + DropText(a.BattleDrops));
        a.BattleDrops.Clear();
    }

    /// <summary>
    /// As the client's BetterMain.BattleWinChangeData: the next stage of the difficulty (normal or elite), or the
    /// next chapter's first when this was the chapter's last and one follows.
    /// </summary>
    static string Advance(Account a, CData_EctypeCfg_Element cfg, CData_EctypeStoryCfg_Element story)
    {
        bool elite = IsElite(story);
        string name = elite ? "elite progress " : "progress ";
        byte map = elite ? a.CurrentEliteMap : a.CurrentMap;
        byte stage = elite ? a.CurrentEliteStage : a.CurrentStage;
        if ((story.m_EctypeAbility != 1 && !elite) || story.m_ChapterID * 1000 + cfg.m_index < map * 1000 + stage + 1)
        {
            return name + "stays " + map + "-" + stage;
        }
        if (cfg.m_index == ChapterStages(story.m_ChapterID, story.m_EctypeAbility).Count)
        {
            if (story.m_ChapterID < ServerTables.Get<CData_WorldCamera>().GetAll().Count)
            {
                map = (byte)(story.m_ChapterID + 1);
                stage = 0;
            }
        }
        else
        {
            stage++;
        }
        if (elite) { a.CurrentEliteMap = map; a.CurrentEliteStage = stage; } else { a.CurrentMap = map; a.CurrentStage = stage; }
        return name + map + "-" + stage;
    }

    /// <summary>
    /// 1143 (u8 count, i32 pass) -> 5056 (i32 pass, i16 runs, each run's drops): a stage won with three
    /// stars is fought again count times at once; each run costs its stamina (and an elite stage's run one of its
    /// tries of the day) and gives its experience, gold (the client adds the gold itself, SweepInfo) and drops (5021).
    /// </summary>
    static void Sweep(Session session, Packet body)
    {
        Account a = session.Account;
        int count = body.GetByte();
        int passId = body.GetInt();
        CData_EctypeCfg_Element cfg;
        CData_EctypeStoryCfg_Element story;
        byte stars;
        a.StageStars.TryGetValue(passId, out stars);
        string refusal = null;
        byte tip = Session.TipNotOpen;
        if (!Stage(passId, out cfg, out story)) { refusal = "no such stage"; }
        else if (stars < 3) { refusal = "stage has " + stars + " stars, not 3"; tip = Session.TipNotThreeStars; }
        else if (count < 1) { refusal = "no runs"; tip = Session.TipNoneLeft; }
        else if (a.Stamina < cfg.m_NeedPower * count) { refusal = "stamina " + a.Stamina + " below " + cfg.m_NeedPower * count; tip = Session.TipNoStamina; }
        else if (IsElite(story) && TriesLeft(a, cfg) < count) { refusal = TriesLeft(a, cfg) + " tries left today, not " + count; tip = Session.TipNoneLeft; }
        else if (Modes.IsMode(cfg)) { refusal = Modes.Sweep(a, cfg, count, out tip); }
        if (refusal != null)
        {
            Refuse(session, "sweep " + passId, refusal, tip);
            return;
        }
        List<List<KeyValuePair<int, int>>> runs = new List<List<KeyValuePair<int, int>>>();
        List<KeyValuePair<int, int>> all = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < count; i++)
        {
            List<KeyValuePair<int, int>> drops = Drops(cfg);
            runs.Add(drops);
            all.AddRange(drops);
        }
        a.Gold += cfg.m_CoinReward * count;
        if (IsElite(story)) { a.EliteTries[passId] = (byte)(CountOf(a.EliteTries, passId) + count); }
        Fatigue(session, -cfg.m_NeedPower * count);
        PlayerExp(session, cfg.m_ExpAward * count);
        Items(session, 3, all);
        Packet p = new Packet();
        p.PutInt(passId);
        p.PutShort((short)runs.Count);
        foreach (List<KeyValuePair<int, int>> run in runs)
        {
            p.PutShort((short)run.Count);
            foreach (KeyValuePair<int, int> drop in run)
            {
                p.PutUInt((uint)drop.Key);
                p.PutUInt((uint)drop.Value);
            }
        }
        session.Send(MessageKind.ID_S2C_SWEEP_RET, p);
        if (Modes.IsMode(cfg)) { Modes.Swept(session, cfg); }
        session.Server.Log("sweep " + passId + " x" + count + " for " + a.Name + ": gold +" + cfg.m_CoinReward * count + ", exp +" + cfg.m_ExpAward * count +
            ", stamina -" + cfg.m_NeedPower * count + " (now " + a.Stamina + "), drops " + DropText(all));
    }

    /// <summary>
    /// 1108 (u32 EctypeStarReward id) -> its diamonds, gold (5022) and items (5021), then 5025 (u8 0, u32 id);
    /// refused (5025 u8 1) when the chapter lacks the stars or the chest was claimed.
    /// </summary>
    static void StarAward(Session session, Packet body)
    {
        Account a = session.Account;
        uint id = body.GetUInt();
        CData_EctypeStarReward_Element row = ServerTables.Get<CData_EctypeStarReward>().GetValue_ByID((int)id);
        if (!row.GetError() && row.m_MapDifficulty == Modes.Vortex) { Modes.VortexBox(session, row); return; }
        int stars = 0;
        if (!row.GetError())
        {
            foreach (CData_EctypeCfg_Element cfg in ChapterStages(row.m_MapID, row.m_MapDifficulty))
            {
                byte s;
                a.StageStars.TryGetValue(cfg.m_EctypeID, out s);
                stars += s;
            }
        }
        int key = row.m_MapID * 10 + row.m_MapDifficulty;
        uint bit = row.GetError() ? 0u : 1u << row.m_Index;
        byte result = 0;
        if (row.GetError() || stars < row.m_StarNum || (Awards(a, row.m_MapID, row.m_MapDifficulty) & bit) != 0)
        {
            result = 1;
            session.Server.Log("star chest " + id + " refused for " + a.Name + ": " + stars + " stars" + (row.GetError() ? ", no such chest" : " of " + row.m_StarNum));
        }
        else
        {
            a.StarAwards[key] = Awards(a, row.m_MapID, row.m_MapDifficulty) | bit;
            Money(session, 50, row.m_DiamondReward);
            Money(session, 51, row.m_CoinReward);
            List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
            foreach (int[] item in new[] { row.m_ItemReward1, row.m_ItemReward2 })
            {
                if (item.Length >= 2 && item[0] != 0) { items.Add(new KeyValuePair<int, int>(item[0], item[1])); }
            }
            Items(session, 2, items);
            session.Server.Log("star chest " + id + " opened by " + a.Name + " (" + stars + " stars): diamonds +" + row.m_DiamondReward + ", gold +" + row.m_CoinReward + ", items " + DropText(items));
        }
        Packet p = new Packet();
        p.PutByte(result);
        p.PutUInt(id);
        session.Send(MessageKind.ID_S2C_RECEIVESTARAWARD, p);
    }

    /// <summary>
    /// 1150 -> 5063 (read nothing): ParameterConfig BuyFatigue stamina (5023) for the price of BuyPrice type
    /// Buy_Fatigue at the day's buys (5022); refused (5028) past the VIP level's Vip m_Fatigue buys a day or
    /// without the price.
    /// </summary>
    static void BuyFatigue(Session session, Packet body)
    {
        Account a = session.Account;
        Tasks.Refresh(a);
        int bought = a.Daily.BuyFatigueCount;
        int most = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(a.VipLevel).m_Fatigue;
        if (bought >= most)
        {
            Refuse(session, "stamina buy", bought + " of VIP " + a.VipLevel + "'s " + most + " bought today", Session.TipSoldOut);
            return;
        }
        if (!Pvp.Pay(session, a, (int)Enum_Buy.Buy_Fatigue, bought, "stamina"))
        {
            Refuse(session, "stamina buy", "the price not paid", Pvp.PayTip((int)Enum_Buy.Buy_Fatigue, bought));
            return;
        }
        a.Daily.BuyFatigueCount++;
        int stamina = Modes.Param("BuyFatigue");
        Fatigue(session, stamina);
        session.Send(MessageKind.ID_S2C_BUY_FATIGUE_RET, new Packet());
        session.Server.Log("stamina bought by " + a.Name + ": +" + stamina + " (now " + a.Stamina + "), " + a.Daily.BuyFatigueCount + " of " + most + " today");
    }

    /// <summary>
    /// 1151 (i32 pass) -> 5064 (read nothing): an elite stage's tries of the day again, for the price of BuyPrice
    /// type Buy_EliteCount at the stage's buys today; refused (5028) for a stage that is not elite, past the VIP
    /// level's Vip m_BuyEctype buys a stage a day or without the price.
    /// </summary>
    static void BuyTries(Session session, Packet body)
    {
        Account a = session.Account;
        int passId = body.GetInt();
        CData_EctypeCfg_Element cfg;
        CData_EctypeStoryCfg_Element story;
        Tasks.Refresh(a);
        int bought = CountOf(a.EliteBuys, passId);
        int most = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(a.VipLevel).m_BuyEctype;
        if (!Stage(passId, out cfg, out story) || !IsElite(story))
        {
            Refuse(session, "tries of " + passId, "not an elite stage", Session.TipNotOpen);
            return;
        }
        if (bought >= most)
        {
            Refuse(session, "tries of " + passId, bought + " of VIP " + a.VipLevel + "'s " + most + " bought today", Session.TipSoldOut);
            return;
        }
        if (!Pvp.Pay(session, a, (int)Enum_Buy.Buy_EliteCount, bought, "the tries of " + passId))
        {
            Refuse(session, "tries of " + passId, "the price not paid", Pvp.PayTip((int)Enum_Buy.Buy_EliteCount, bought));
            return;
        }
        a.EliteBuys[passId] = (byte)(bought + 1);
        a.EliteTries[passId] = 0;
        session.Send(MessageKind.ID_S2C_BUY_RESECTYPECOUNT_RET, new Packet());
        session.Server.Log("tries of " + passId + " bought by " + a.Name + ": " + cfg.m_EnterNum + " again, " + (bought + 1) + " of " + most + " buys today");
    }

    /// <summary>The hours at which the client's map lays its chests out again (MapFrame.GetCountDownTime).</summary>
    static readonly int[] ChestHours = { 8, 12, 16, 20 };

    /// <summary>
    /// 1184 -> 5100 (u32 blood feast, 2 x u32 chests): the world map's chests are laid out again once at each of
    /// the client's refresh hours, each an EctypeCfg row of difficulty EctypeType.Chests drawn by the dice.
    /// </summary>
    static void WorldRand(Session session, Packet body)
    {
        Account a = session.Account;
        if (a == null) { return; }
        DateTime now = GameServer.Time;
        DateTime refresh = now.Date.AddHours(ChestHours[ChestHours.Length - 1] - 24);
        foreach (int hour in ChestHours)
        {
            if (now.Hour >= hour) { refresh = now.Date.AddHours(hour); }
        }
        if (a.WorldBoxRefresh != refresh)
        {
            a.WorldBoxRefresh = refresh;
            List<int> chests = Modes.StagesOf((int)EctypeType.Chests);
            for (int i = 0; i < a.WorldBoxIds.Length; i++)
            {
                a.WorldBoxIds[i] = chests.Count == 0 ? 0u : (uint)chests[Dice.Next(chests.Count)];
            }
            session.Server.Log("world chests for " + a.Name + ": " + string.Join(", ", a.WorldBoxIds));
        }
        Packet p = new Packet();
        p.PutUInt(a.WorldBloodParty);
        p.PutUInt(a.WorldBoxIds[0]);
        p.PutUInt(a.WorldBoxIds[1]);
        session.Send(MessageKind.ID_S2C_RES_WORLD_RAND, p);
    }

    /// <summary>
    /// 1120 (i32 chest) -> 5037 (u8 0, i16 n, n x {u32 item, u32 count}): a chest on the world map (5100) gives its
    /// drops (5021) and m_CoinReward gold (5022) and leaves the map; any other gives nothing (u8 1, no items).
    /// </summary>
    static void OpenChest(Session session, Packet body)
    {
        Account a = session.Account;
        int id = body.GetInt();
        int slot = id == 0 ? -1 : Array.IndexOf(a.WorldBoxIds, (uint)id);
        CData_EctypeCfg_Element cfg = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(id);
        Packet p = new Packet();
        if (slot < 0 || cfg.GetError())
        {
            session.Server.Log("chest " + id + " refused for " + a.Name + ": not on the map");
            p.PutByte(1);
            p.PutShort(0);
            session.Send(MessageKind.ID_S2C_OPEMDROPITEM, p);
            return;
        }
        a.WorldBoxIds[slot] = 0;
        List<KeyValuePair<int, int>> drops = Drops(cfg);
        Money(session, 51, cfg.m_CoinReward);
        Items(session, 2, drops);
        List<KeyValuePair<int, int>> shown = new List<KeyValuePair<int, int>>(drops);
        if (cfg.m_CoinReward > 0) { shown.Add(new KeyValuePair<int, int>(51, cfg.m_CoinReward)); }
        p.PutByte(0);
        p.PutShort((short)shown.Count);
        foreach (KeyValuePair<int, int> item in shown)
        {
            p.PutUInt((uint)item.Key);
            p.PutUInt((uint)item.Value);
        }
        session.Send(MessageKind.ID_S2C_OPEMDROPITEM, p);
        session.Server.Log("chest " + id + " (" + cfg.m_EctypName + ") opened by " + a.Name + ": gold +" + cfg.m_CoinReward + ", drops " + DropText(drops));
    }

    static void Refuse(Session session, string what, string why, byte tip)
    {
        session.Server.Log(what + " refused for " + session.Account.Name + ": " + why);
        session.Tip(tip);
    }

    /// <summary>5023 (u8 type 3 stamina, u8 0, u32 old, i32 change).</summary>
    static void Fatigue(Session session, int change)
    {
        if (change == 0) { return; }
        Account a = session.Account;
        session.ChangeData(ChangeType.ChangeType_Fatigue, 0, a.Stamina, change);
        a.Stamina += change;
    }

    /// <summary>5022 (u8 money id, u32 old, i32 change, u8 reason): 50 diamonds, 51 gold.</summary>
    static void Money(Session session, byte moneyId, int change)
    {
        if (change != 0) { global::Items.ChangeMoney(session, moneyId, change, 0); }
    }

    /// <summary>5023 type 1: the player's (and the main hero's) experience; the level follows Exp type 1 as the client counts it.</summary>
    public static void PlayerExp(Session session, int change)
    {
        if (change == 0) { return; }
        Account a = session.Account;
        session.ChangeData(ChangeType.ChangeType_LoardExp, 0, a.Exp, change);
        a.Exp += change;
        a.Level = (byte)Math.Max(a.Level, LevelOf(1, a.Level, a.Exp));
        HeroRecord main;
        if (a.Heroes.TryGetValue(a.MainHeroId, out main))
        {
            main.Exp = a.Exp;
            main.Level = a.Level;
        }
    }

    /// <summary>5023 type 0: a hero's experience; its level follows Exp type 2.</summary>
    static void HeroExp(Session session, byte heroId, int change)
    {
        HeroRecord hero;
        if (change == 0 || !session.Account.Heroes.TryGetValue(heroId, out hero)) { return; }
        session.ChangeData(ChangeType.ChangeType_HeroExp, heroId, hero.Exp, change);
        hero.Exp += change;
        hero.Level = (byte)LevelOf(2, hero.Level, hero.Exp);
    }

    /// <summary>As the client's ChangeData handler: from the level held, up while the experience reaches the level's m_NeedExp, then one back.</summary>
    public static int LevelOf(int type, int level, int exp)
    {
        CData_Exp table = ServerTables.Get<CData_Exp>();
        CData_Exp_Element row = table.GetValue_BytypeAndLevel(type, level);
        while (exp >= row.m_NeedExp)
        {
            level++;
            row = table.GetValue_BytypeAndLevel(type, level);
            if (row.GetError()) { break; }
        }
        return level - 1;
    }

    /// <summary>5021 (u8 reason: 2 chest, 3 battle; i16 n, each u16 item, i32 count): the items reach the bag.</summary>
    static void Items(Session session, byte reason, List<KeyValuePair<int, int>> items)
    {
        if (items.Count == 0) { return; }
        foreach (KeyValuePair<int, int> item in items)
        {
            session.Account.AddItem(item.Key, item.Value);
        }
        global::Items.SendBag(session, reason, items);
    }
}
