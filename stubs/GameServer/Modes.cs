// Stand-in for the game's server: the other modes: treasure, vortex, territory, hunting, no-man's-land, hard challenge, gun skill, hunter home.
//
// Each rule comes from the tables the client ships (Gunskill, GunSkillLevel, Treasure, EctypeHunterExp,
// EctypeHunterReward, EctypeCfg, EctypeStarReward, EctypeCrusade, EctypeCrusadeReward, TerritoryReward, BuyPrice, Vip,
// ParameterConfig ...).
// The modes' fights go through the campaign's battle messages (1116, 1117): BattleBegin and BattleWon below
// are the modes' part of them, called for a stage of a mode's difficulty.
using System;
using System.Collections.Generic;

public static class Modes
{
    /// <summary>EctypeCfg m_EctypeDifficulty of the modes' stages (GameEnums.cs EctypeType).</summary>
    public const int DarkHuntFirst = (int)EctypeType.Activity14;
    public const int DarkHuntLast = (int)EctypeType.Activity17;
    public const int SpringHunt = (int)EctypeType.Activity18;
    public const int Hunter = (int)EctypeType.Activity21;
    public const int Vortex = (int)EctypeType.Vortex;
    public const int NoManLand = (int)EctypeType.NomanLand;
    public const int BloodFeast = (int)EctypeType.Castle;
    /// <summary>The vortex's reply always holds this many worlds (CSMsgResMaelstromInfo).</summary>
    public const int VortexWorlds = 64;
    /// <summary>The no-man's-land's three stages (CSMsgResNomanlandInfo).</summary>
    public const int NoManLandSlots = 3;
    /// <summary>The hunter home's quests on offer.</summary>
    public const int HunterQuests = 3;
    /// <summary>The hard challenge's fights a day (UIHardChallengeMain.m_AllChallengeNum).</summary>
    public const int HardChallengeFights = 5;
    /// <summary>The spring hunting stage's monsters whose hurt HP the record keeps (1128's, 5039's list: EctypeMonster's six).</summary>
    public const int CrusadeMonsters = C2SMsgCrusadeHurtMonsterBoold.MAX_MONSTER_NUM;
    /// <summary>Hurt HP in thousandths (ClientComm.m_PercentBase): a unit at this is dead.</summary>
    public const uint FullHurt = 1000;
    /// <summary>The VIP level from which the spring hunting restarts, once a day, and sweeps nearer its best day (SpringHunting.VIP8).</summary>
    public const int SpringVip = 8;
    /// <summary>5085's result: yesterday's progress award bought (the client reads 0 as taken).</summary>
    public const byte AwardTaken = 0, AwardRefused = 1;
    /// <summary>ShowMessage rows of the modes' refusals: a restart below VIP 8, yesterday's award bought already or not to be had.</summary>
    public const byte TipRestartVip = 61, TipAwardTaken = 62;

    /// <summary>Draws of the server (quests, no-man's-land stages, sweep counts); a test may seed it.</summary>
    public static Random Dice = new Random();

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, TreasureUp);
        server.On(MessageKind.ID_C2S_REQ_UP_GUN, GunUp);
        server.On(MessageKind.ID_C2S_REQ_HUNTER_INFO, HunterInfo);
        server.On(MessageKind.ID_C2S_REQ_HUNTER_REFRESH, HunterRefresh);
        server.On(MessageKind.ID_C2S_REQ_MAELSTROM_INFO, VortexInfo);
        server.On(MessageKind.ID_C2S_REQ_BUY_MAELSTROM_CNT, VortexBuy);
        server.On(MessageKind.ID_C2S_REQ_NOMANLAND_INFO, NoManLandInfo);
        server.On(MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH, NoManLandRefresh);
        server.On(MessageKind.ID_C2S_REQ_NOMANLAND_BUY_TIMES, NoManLandBuy);
        server.On(MessageKind.ID_C2S_REQ_NOMANLAND_RANK, NoManLandRank);
        server.On(MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO, TerritoryInfo);
        server.On(MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, TerritoryPatrol);
        server.On(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, TerritoryReward);
        server.On(MessageKind.ID_C2S_REQ_CRUSADE_RESTART, CrusadeRestart);
        server.On(MessageKind.ID_C2S_REQ_CRUSADE_SWEEP, CrusadeSweep);
        server.On(MessageKind.ID_C2S_RECEIVE_CRUSADE_AWARD_REQ, CrusadeChest);
        server.On(MessageKind.ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ, CrusadeProgressAward);
        server.On(MessageKind.ID_C2S_BOSS_TOWER_REDUCE_HP, CrusadeHurt);
    }

    #region The record of a new player
    /// <summary>
    /// The modes' part of a new player's record: a chip count per treasure of the Treasure table and a level per
    /// gun of the Gunskill table (5001 carries both lists; the client indexes them by id - 1), the day's dark hunts
    /// and the world map's blood feast (5100: a stage of difficulty Castle, EctypeType 6).
    /// </summary>
    public static void NewPlayer(Account a)
    {
        a.Treasures.Clear();
        foreach (int id in ServerTables.Get<CData_Treasure>().GetAll().Keys)
        {
            while (a.Treasures.Count < id) { a.Treasures.Add(0); }
        }
        a.Guns.Clear();
        foreach (KeyValuePair<int, CData_Gunskill_Element> gun in ServerTables.Get<CData_Gunskill>().GetAll())
        {
            while (a.Guns.Count < gun.Key) { a.Guns.Add(new GunRecord()); }
            a.Guns[gun.Key - 1].SkillId = (uint)gun.Value.m_GunskillID;
        }
        RollDarkHunts(a);
        List<int> feasts = StagesOf((int)EctypeType.Castle);
        a.WorldBloodParty = feasts.Count == 0 ? 0u : (uint)feasts[Dice.Next(feasts.Count)];
        HealCrusade(a);
    }

    /// <summary>
    /// The day's turn (Tasks.Refresh, by GameServer.Now): the spring hunting's progress of the day that ends is yesterday's
    /// when that day was yesterday (its award is bought once, 1171), and the hunt starts again from its first stage, with
    /// its restart, its chests and its hurt HP; the vortex's, the no-man's-land's and the hunter's fights of the day start again.
    /// </summary>
    public static void NewDay(Account a, bool yesterday)
    {
        DailyRecord d = a.Daily;
        d.YesterdayProgress = yesterday ? d.NowProgress : (byte)0;
        d.IsBuyYesterdayCrusadeReward = 0;
        d.NowProgress = 0;
        d.CrusadeEctypeAwardFlag = 0;
        d.CrusadeRestartNum = 0;
        HealCrusade(a);
        a.VortexDayFights = 0;
        a.VortexDayBuys = 0;
        a.NoManLandFights = 0;
        a.NoManLandRefreshes = 0;
        a.NoManLandBuys = 0;
        a.HunterHunts = 0;
    }

    /// <summary>The spring hunting's monsters and the heroes whole again (5039's list of CrusadeMonsters, 5014's hurt HP).</summary>
    static void HealCrusade(Account a)
    {
        a.Daily.HurtBlood.Clear();
        for (int i = 0; i < CrusadeMonsters; i++) { a.Daily.HurtBlood.Add(0); }
        foreach (HeroRecord hero in a.Heroes.Values) { hero.BossTowerHp = 0; }
    }

    /// <summary>The day's dark hunts (5039's list, Account.Daily): a stage of each dark-hunting difficulty (14 to 17) of EctypeCfg.</summary>
    public static void RollDarkHunts(Account a)
    {
        a.Daily.DarkHunts.Clear();
        for (int d = DarkHuntFirst; d <= DarkHuntLast; d++)
        {
            List<int> stages = StagesOf(d);
            if (stages.Count > 0) { a.Daily.DarkHunts[(uint)stages[Dice.Next(stages.Count)]] = 0; }
        }
    }
    #endregion

    #region Money, items and exp
    /// <summary>A ParameterConfig value as a number (0 when missing).</summary>
    public static int Param(string key)
    {
        CData_ParameterConfig_Element row = ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex(key);
        int value;
        return !row.GetError() && int.TryParse(row.m_Value, out value) ? value : 0;
    }

    /// <summary>
    /// Adds (or takes, count below 0) an item or money id and tells the client: 5022 for money, 5023 for stamina,
    /// 5021 for an item. reason is the byte the client gets (an add or a remove reason, ChangeBagWrap.cs).
    /// </summary>
    public static void Give(Session s, int id, int count, byte reason)
    {
        if (id == 0 || count == 0) { return; }
        Account a = s.Account;
        if (id == (int)MoneyID.Money_ID_Fatigue)
        {
            int old = a.Stamina;
            a.Stamina = Math.Max(0, old + count);
            s.ChangeData(ChangeType.ChangeType_Fatigue, 0, old, a.Stamina - old);
            return;
        }
        int money = Items.MoneyOf(a, id);
        if (money >= 0)
        {
            int now = Math.Max(0, money + count);
            Items.SetMoney(a, id, now);
            Items.SendMoney(s, id, money, now - money, reason);
            return;
        }
        a.AddItem(id, count);
        Items.SendBag(s, reason, id, count);
    }

    /// <summary>Gives the rewards of a (id, min, max) triple list, each a count drawn between min and max.</summary>
    static void GiveTriples(Session s, int[] triples, byte reason, List<string> given)
    {
        for (int i = 0; triples != null && i + 2 < triples.Length; i += 3)
        {
            if (triples[i] == 0) { continue; }
            int count = Dice.Next(triples[i + 1], Math.Max(triples[i + 1], triples[i + 2]) + 1);
            Give(s, triples[i], count, reason);
            given.Add(triples[i] + " x" + count);
        }
    }

    /// <summary>Gives the rewards of an (id, count) pair list.</summary>
    static void GivePairs(Session s, int[] pairs, byte reason, List<string> given)
    {
        for (int i = 0; pairs != null && i + 1 < pairs.Length; i += 2)
        {
            if (pairs[i] == 0) { continue; }
            Give(s, pairs[i], pairs[i + 1], reason);
            given.Add(pairs[i] + " x" + pairs[i + 1]);
        }
    }

    /// <summary>The price of the n-th purchase (0-based) of a BuyPrice type: triples of lowest, highest count and price.</summary>
    public static int Price(int type, int bought)
    {
        CData_BuyPrice_Element row = ServerTables.Get<CData_BuyPrice>().GetValue_ByType(type);
        for (int i = 0; !row.GetError() && i + 2 < row.m_Price.Length; i += 3)
        {
            if (bought >= row.m_Price[i] && bought <= row.m_Price[i + 1]) { return row.m_Price[i + 2]; }
        }
        return -1;
    }

    /// <summary>A refusal: the tip of ShowMessage id (5028 also closes the client's waiting panel).</summary>
    static void Refuse(Session s, string why, byte tip)
    {
        s.Server.Log("refused: " + why);
        s.Tip(tip);
    }

    static byte Reason(ChangeBagWrap.eItemOrMoneyRemoveReason r) { return (byte)r; }
    static byte Reason(MoneyFromType r) { return (byte)r; }
    #endregion

    #region Treasure (Treasure.cs): 1167 -> 5081
    // 1167: u8 treasure id (1-based). The next chip of the Treasure table costs its m_NeedItemID x m_NeedItemNum;
    // m_NeedTreasureID must be complete first. The last chip gives m_RewardID x m_Num.
    static void TreasureUp(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        byte id = body.GetByte();
        Dictionary<int, CData_Treasure_Element> chips = ServerTables.Get<CData_Treasure>().GetValue_ByTreasureID(id);
        if (id == 0 || id > a.Treasures.Count || chips.Count == 0 || a.Treasures[id - 1] >= chips.Count)
        {
            Refuse(s, "treasure " + id + " has no next chip", Session.TipTreasureDone);
            return;
        }
        CData_Treasure_Element next = chips[a.Treasures[id - 1] + 1];
        int needTreasure = chips[chips.Count].m_NeedTreasureID;
        if (needTreasure != 0 && (needTreasure > a.Treasures.Count || a.Treasures[needTreasure - 1] < ServerTables.Get<CData_Treasure>().GetValue_ByTreasureID(needTreasure).Count))
        {
            Refuse(s, "treasure " + id + " needs treasure " + needTreasure + " first", Session.TipTreasureFirst);
            return;
        }
        if (!Heroes.Has(a, next.m_NeedItemID, next.m_NeedItemNum))
        {
            Refuse(s, "treasure " + id + " chip " + next.m_TreasureChipID + " needs " + next.m_NeedItemID + " x" + next.m_NeedItemNum, Heroes.TipNoItem);
            return;
        }
        // 5021's byte is read as a gain's reason first (eIAR_TurnCard is 1, eIRR_Use's value): the shards go with 0.
        Give(s, next.m_NeedItemID, -next.m_NeedItemNum, Reason(ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Unknow));
        a.Treasures[id - 1]++;
        s.Server.Log("treasure " + id + " chip " + a.Treasures[id - 1] + "/" + chips.Count + " for " + next.m_NeedItemID + " x" + next.m_NeedItemNum);
        if (a.Treasures[id - 1] == chips.Count && next.m_RewardID != 0)
        {
            Give(s, next.m_RewardID, Math.Max(1, next.m_Num), (byte)ChangeBagWrap.eItemAddReason.eIAR_Box);
            s.Server.Log("treasure " + id + " complete: " + next.m_RewardID + " x" + Math.Max(1, next.m_Num));
        }
        Packet p = new Packet();
        p.PutByte(id);
        p.PutByte(a.Treasures[id - 1]);
        s.Send(MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET, p);
    }
    #endregion

    #region Gun skill (GunSkillUp.cs): 1194 -> 5109
    // 1194: u8 gun id. GunSkillLevel's row at the gun's level holds the cost of the next one (m_NeedLv player
    // level, m_NeedItem1/2 [item, count], m_Needmoney gold); the gun's last row has no next level. From
    // Gunskill's m_EvolutionLv the gun's skill is m_EvolutionKillID. Reply: u8 gun, u32 skill (0 keeps the skill).
    static void GunUp(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        byte id = body.GetByte();
        CData_Gunskill_Element gun = ServerTables.Get<CData_Gunskill>().GetValue_ByGunID(id);
        if (gun.GetError() || id > a.Guns.Count)
        {
            Refuse(s, "no gun " + id, Session.TipNoGun);
            return;
        }
        GunRecord record = a.Guns[id - 1];
        CData_GunSkillLevel table = ServerTables.Get<CData_GunSkillLevel>();
        CData_GunSkillLevel_Element cost = table.GetValue_ByGunIDAndGunSillLv(id, record.Level);
        if (cost.GetError() || table.GetValue_ByGunIDAndGunSillLv(id, record.Level + 1).GetError())
        {
            Refuse(s, "gun " + id + " is at its last level " + record.Level, Session.TipGunTop);
            return;
        }
        bool items = Heroes.Has(a, cost.m_NeedItem1[0], cost.m_NeedItem1[1]) && Heroes.Has(a, cost.m_NeedItem2[0], cost.m_NeedItem2[1]);
        if (a.Level < cost.m_NeedLv || !items || !Heroes.Has(a, (int)MoneyID.Money_ID_Gold, cost.m_Needmoney))
        {
            Refuse(s, "gun " + id + " level " + (record.Level + 1) + " needs level " + cost.m_NeedLv + ", " + cost.m_Needmoney + " gold and its items",
                a.Level < cost.m_NeedLv ? Session.TipLevel : !items ? Heroes.TipNoItem : Heroes.TipNoMoney);
            return;
        }
        byte reason = Reason(ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpGun);
        Give(s, cost.m_NeedItem1[0], -cost.m_NeedItem1[1], reason);
        Give(s, cost.m_NeedItem2[0], -cost.m_NeedItem2[1], reason);
        Give(s, (int)MoneyID.Money_ID_Gold, -cost.m_Needmoney, reason);
        record.Level++;
        uint skill = (uint)(record.Level >= gun.m_EvolutionLv ? gun.m_EvolutionKillID : gun.m_GunskillID);
        uint sent = skill == record.SkillId ? 0 : skill;
        record.SkillId = skill;
        s.Server.Log("gun " + id + " up to level " + record.Level + " for " + cost.m_Needmoney + " gold (skill " + skill + ")");
        Packet p = new Packet();
        p.PutByte(id);
        p.PutUInt(sent);
        s.Send(MessageKind.ID_S2C_RES_UP_GUN, p);
    }
    #endregion

    #region Hunter home (UI_HunterHome.cs): 1202 -> 5117, 1203 -> 5118
    // 5117: u8 hunter level, u32 hunter exp, u8 hunts done today, i16 n x {u32 stage, u32 EctypeHunterReward id}.
    static void HunterInfo(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        if (a.HunterQuests.Count == 0) { RollHunterQuests(a); }
        Packet p = new Packet();
        p.PutByte(a.HunterLevel);
        p.PutUInt(a.HunterExp);
        p.PutByte(a.HunterHunts);
        PutHunterQuests(p, a);
        s.Send(MessageKind.ID_S2C_RES_HUNTER_INFO, p);
    }

    // 1203: new quests for HunterBuyType.Normal diamonds; 5118: the quests.
    static void HunterRefresh(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        int price = (int)HunterBuyType.Normal;
        if (!Heroes.Has(a, (int)MoneyID.Money_ID_Diamond, price))
        {
            Refuse(s, "hunter refresh needs " + price + " diamonds", Session.TipNoDiamond);
            return;
        }
        Give(s, (int)MoneyID.Money_ID_Diamond, -price, Reason(MoneyFromType.eGCR_Hunter));
        RollHunterQuests(a);
        s.Server.Log("hunter quests refreshed for " + price + " diamonds: " + HunterQuestText(a));
        Packet p = new Packet();
        PutHunterQuests(p, a);
        s.Send(MessageKind.ID_S2C_RES_HUNTER_REFRESH, p);
    }

    static void PutHunterQuests(Packet p, Account a)
    {
        p.PutShort((short)a.HunterQuests.Count);
        foreach (HunterQuest q in a.HunterQuests)
        {
            p.PutUInt(q.Stage);
            p.PutUInt(q.Reward);
        }
    }

    static string HunterQuestText(Account a)
    {
        List<string> text = new List<string>();
        foreach (HunterQuest q in a.HunterQuests) { text.Add(q.Stage + "/" + q.Reward); }
        return string.Join(", ", text);
    }

    /// <summary>
    /// Three quests: each a hunter stage (EctypeCfg difficulty 21) and a reward row of EctypeHunterReward whose
    /// star is drawn with the weights m_TaskChance1..5 of the hunter's level (EctypeHunterExp).
    /// </summary>
    public static void RollHunterQuests(Account a)
    {
        a.HunterQuests.Clear();
        List<int> stages = StagesOf(Hunter);
        CData_EctypeHunterExp_Element level = ServerTables.Get<CData_EctypeHunterExp>().GetValue_ByLevel(a.HunterLevel);
        if (stages.Count == 0 || level.GetError()) { return; }
        int[] weights = { level.m_TaskChance1, level.m_TaskChance2, level.m_TaskChance3, level.m_TaskChance4, level.m_TaskChance5 };
        Dictionary<int, CData_EctypeHunterReward_Element> rewards = ServerTables.Get<CData_EctypeHunterReward>().GetAll();
        List<int> left = new List<int>(stages);
        for (int i = 0; i < HunterQuests && left.Count > 0; i++)
        {
            int stage = left[Dice.Next(left.Count)];
            left.Remove(stage);
            int star = Draw(weights, Dice) + 1;
            List<int> ofStar = new List<int>();
            foreach (KeyValuePair<int, CData_EctypeHunterReward_Element> r in rewards)
            {
                if (r.Value.m_Star == star) { ofStar.Add(r.Key); }
            }
            if (ofStar.Count == 0) { ofStar.AddRange(rewards.Keys); }
            if (ofStar.Count == 0) { return; }
            a.HunterQuests.Add(new HunterQuest { Stage = (uint)stage, Reward = (uint)ofStar[Dice.Next(ofStar.Count)] });
        }
    }

    /// <summary>An index drawn with these weights by dice (the first when all are 0).</summary>
    public static int Draw(int[] weights, Random dice)
    {
        int total = 0;
        foreach (int w in weights) { total += Math.Max(0, w); }
        if (total == 0) { return 0; }
        int roll = dice.Next(total);
        for (int i = 0; i < weights.Length; i++)
        {
            roll -= Math.Max(0, weights[i]);
            if (roll < 0) { return i; }
        }
        return 0;
    }

    /// <summary>The stage ids of an EctypeCfg difficulty, in id order.</summary>
    public static List<int> StagesOf(int difficulty)
    {
        List<int> ids = new List<int>();
        foreach (KeyValuePair<int, CData_EctypeCfg_Element> row in ServerTables.Get<CData_EctypeCfg>().GetAll())
        {
            if (row.Value.m_EctypeDifficulty == difficulty) { ids.Add(row.Key); }
        }
        ids.Sort();
        return ids;
    }
    #endregion

    #region Vortex (CVortex.cs): 1264 -> 5182, 1265 -> 5183
    // 5182: u8 worlds passed, u8 fights today, u8 fights bought today, then 64 x {u8 stages passed, 3 bytes of
    // stars (2 bits a stage), u8 star boxes taken (a bit a box)}.
    static void VortexInfo(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        s.Send(MessageKind.ID_S2C_RES_MAELSTROM_INFO, VortexData(a));
    }

    public static Packet VortexData(Account a)
    {
        Packet p = new Packet();
        p.PutByte(a.VortexWorldsPassed);
        p.PutByte(a.VortexDayFights);
        p.PutByte(a.VortexDayBuys);
        for (int i = 0; i < VortexWorlds; i++)
        {
            VortexWorld w = a.Vortex[i];
            p.PutByte(w.Passed);
            p.PutBytes(w.Stars);
            p.PutByte(w.Boxes);
        }
        return p;
    }

    // 1265: one more fight today, bought for BuyPrice type Enum_UI_WarEnter.Vortex at the day's purchase count,
    // up to the VIP level's m_Vortex. The reply's body is not read (the client counts the purchase itself).
    static void VortexBuy(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        CData_Vip_Element vip = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(a.VipLevel);
        int price = Price((int)Enum_UI_WarEnter.Vortex, a.VortexDayBuys);
        bool forSale = !vip.GetError() && a.VortexDayBuys < vip.m_Vortex && price >= 0 && a.VortexDayFights != 0;
        if (!forSale || !Heroes.Has(a, (int)MoneyID.Money_ID_Diamond, price))
        {
            Refuse(s, "vortex fight not for sale (bought " + a.VortexDayBuys + ", price " + price + ")", forSale ? Session.TipNoDiamond : Session.TipSoldOut);
            return;
        }
        Give(s, (int)MoneyID.Money_ID_Diamond, -price, Reason(MoneyFromType.eGCR_BuyMaelstrom));
        a.VortexDayBuys++;
        a.VortexDayFights--;
        s.Server.Log("vortex fight bought for " + price + " diamonds (" + a.VortexDayBuys + " today)");
        Packet p = new Packet();
        p.PutByte(0);
        s.Send(MessageKind.ID_S2C_RES_BUY_MAELSTROM_CNT, p);
    }

    /// <summary>
    /// After 5056, a mode's sweep taken: for a vortex stage the vortex's state (5182), whose fights of the day the
    /// client counts from it, as it asks for it after a fight (CVortex.BattleOver).
    /// </summary>
    public static void Swept(Session s, CData_EctypeCfg_Element stage)
    {
        if (stage.m_EctypeDifficulty == Vortex) { s.Send(MessageKind.ID_S2C_RES_MAELSTROM_INFO, VortexData(s.Account)); }
    }

    /// <summary>The vortex stages of a world (EctypeCfg m_EctypeWorldCfgID, 1-based) by their m_index.</summary>
    public static SortedDictionary<int, CData_EctypeCfg_Element> VortexStages(int world)
    {
        SortedDictionary<int, CData_EctypeCfg_Element> stages = new SortedDictionary<int, CData_EctypeCfg_Element>();
        foreach (KeyValuePair<int, CData_EctypeCfg_Element> row in ServerTables.Get<CData_EctypeCfg>().GetAll())
        {
            if (row.Value.m_EctypeDifficulty == Vortex && row.Value.m_EctypeWorldCfgID == world) { stages[row.Value.m_index] = row.Value; }
        }
        return stages;
    }

    /// <summary>
    /// A vortex star box (1108 with an EctypeStarReward id whose m_MapDifficulty is the vortex's): the world's stars
    /// must reach m_StarNum; gives m_CoinReward, m_DiamondReward and m_ItemReward1/2, marks the box. Reply 5025: u8 result, u32 id.
    /// </summary>
    public static void VortexBox(Session s, CData_EctypeStarReward_Element box)
    {
        Account a = s.Account;
        int world = box.m_MapID;
        int boxIndex = 0;
        foreach (KeyValuePair<int, CData_EctypeStarReward_Element> row in ServerTables.Get<CData_EctypeStarReward>().GetAll())
        {
            if (row.Value.m_MapID == world && row.Value.m_MapDifficulty == Vortex && row.Key < box.m_ID) { boxIndex++; }
        }
        byte result = 1;
        if (world >= 1 && world <= VortexWorlds && boxIndex < 8)
        {
            VortexWorld w = a.Vortex[world - 1];
            int stars = w.StarCount();
            if (stars >= box.m_StarNum && (w.Boxes & (1 << boxIndex)) == 0)
            {
                w.Boxes |= (byte)(1 << boxIndex);
                List<string> given = new List<string>();
                Give(s, (int)MoneyID.Money_ID_Gold, box.m_CoinReward, Reason(MoneyFromType.eGCR_WorldStarAward));
                Give(s, (int)MoneyID.Money_ID_Diamond, box.m_DiamondReward, Reason(MoneyFromType.eGCR_WorldStarAward));
                GivePairs(s, box.m_ItemReward1, (byte)ChangeBagWrap.eItemAddReason.eIAR_Box, given);
                GivePairs(s, box.m_ItemReward2, (byte)ChangeBagWrap.eItemAddReason.eIAR_Box, given);
                s.Server.Log("vortex world " + world + " box " + box.m_ID + " taken at " + stars + " stars: " + box.m_CoinReward + " gold, " + box.m_DiamondReward + " diamonds " + string.Join(", ", given));
                result = 0;
            }
        }
        if (result != 0) { s.Server.Log("refused: vortex box " + box.m_ID); }
        Packet p = new Packet();
        p.PutByte(result);
        p.PutUInt((uint)box.m_ID);
        s.Send(MessageKind.ID_S2C_RECEIVESTARAWARD, p);
    }
    #endregion

    #region No-man's-land (CNomanland.cs): 1276 -> 5195, 1277 -> 5196, 1278 -> 5197, 1279 -> 5198 or 5199
    // 5195: u8 fights today, u32 refreshes today, u8 fights bought today, u32 score, 3 x {u32 stage, u8 bonus
    // (EctypeNoManLandAddValueCfg id), u32 score}.
    static void NoManLandInfo(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        if (a.NoManLand[0].Stage == 0) { RollNoManLand(a); }
        Packet p = new Packet();
        p.PutByte(a.NoManLandFights);
        p.PutUInt(a.NoManLandRefreshes);
        p.PutByte(a.NoManLandBuys);
        p.PutUInt(a.NoManLandScore);
        PutNoManLand(p, a);
        s.Send(MessageKind.ID_S2C_RES_NOMANLAND_INFO, p);
        s.Server.Log("no-man's-land: " + a.NoManLandFights + " fights, score " + a.NoManLandScore + ", stages " + NoManLandText(a));
    }

    // 1277: new stages; free NoManLandRefreshFreeTimes a day, then BuyPrice ECOST_NOMANLAND_REFRESH diamonds.
    static void NoManLandRefresh(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        int free = Param("NoManLandRefreshFreeTimes");
        int price = a.NoManLandRefreshes < free ? 0 : Price((int)ECOST_TYPE.ECOST_NOMANLAND_REFRESH, (int)a.NoManLandRefreshes - free);
        if (price < 0 || !Heroes.Has(a, (int)MoneyID.Money_ID_Diamond, price))
        {
            Refuse(s, "no-man's-land refresh costs " + price + " diamonds", price < 0 ? Session.TipSoldOut : Session.TipNoDiamond);
            return;
        }
        Give(s, (int)MoneyID.Money_ID_Diamond, -price, Reason(MoneyFromType.eGCR_NomanlandRefresh));
        a.NoManLandRefreshes++;
        RollNoManLand(a);
        s.Server.Log("no-man's-land refresh " + a.NoManLandRefreshes + " for " + price + " diamonds: " + NoManLandText(a));
        Packet p = new Packet();
        PutNoManLand(p, a);
        s.Send(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH, p);
    }

    // 1278: one more fight today for BuyPrice ECOST_NOMANLAND_BUY diamonds, up to NoManLandBuyTimes a day. The
    // reply is not read; the client asks for 1276 again.
    static void NoManLandBuy(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        int price = Price((int)ECOST_TYPE.ECOST_NOMANLAND_BUY, a.NoManLandBuys);
        bool forSale = a.NoManLandBuys < Param("NoManLandBuyTimes") && price >= 0;
        if (!forSale || !Heroes.Has(a, (int)MoneyID.Money_ID_Diamond, price))
        {
            Refuse(s, "no-man's-land fight not for sale (bought " + a.NoManLandBuys + ", price " + price + ")", forSale ? Session.TipNoDiamond : Session.TipSoldOut);
            return;
        }
        Give(s, (int)MoneyID.Money_ID_Diamond, -price, Reason(MoneyFromType.eGCR_NomanlandBuyTimes));
        a.NoManLandBuys++;
        s.Server.Log("no-man's-land fight bought for " + price + " diamonds (" + a.NoManLandBuys + " today)");
        Packet p = new Packet();
        p.PutByte(0);
        s.Send(MessageKind.ID_S2C_RES_NOMANLAND_BUY_TIMES, p);
    }

    // 1279: bool base. The zone's players with a score, by score: base (the no-man's-land screen's list), 5198: u8 index,
    // u8 n x {u32 account, str name, u32 score}, the first ten; else (the ranking screen, CNoManLandRankReward, which
    // finds the player's own rank in it), 5199: u8 n x {the same; PoolNomanlandScoreTop reads nothing more}, all of them.
    static void NoManLandRank(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        bool top = body.GetBool();
        List<Account> ranked = new List<Account>();
        foreach (Account other in s.Server.Accounts.Values)
        {
            if (other.Zone == a.Zone && other.Name.Length > 0 && other.NoManLandScore > 0) { ranked.Add(other); }
        }
        ranked.Sort((x, y) => y.NoManLandScore.CompareTo(x.NoManLandScore));
        int max = top ? 10 : byte.MaxValue;
        if (ranked.Count > max) { ranked.RemoveRange(max, ranked.Count - max); }
        Packet p = new Packet();
        if (top) { p.PutByte(0); }
        p.PutByte((byte)ranked.Count);
        foreach (Account r in ranked)
        {
            p.PutUInt(r.Id);
            p.PutStringNoZeroEnd(r.Name);
            p.PutUInt(r.NoManLandScore);
        }
        s.Send(top ? MessageKind.ID_S2C_RES_NOMANLAND_RANK_BASE : MessageKind.ID_S2C_RES_NOMANLAND_RANK_DETAIL, p);
        if (!top) { s.Server.Log("no-man's-land ranking: " + ranked.Count + " players, " + a.Name + " at " + (ranked.IndexOf(a) + 1)); }
    }

    static void PutNoManLand(Packet p, Account a)
    {
        for (int i = 0; i < NoManLandSlots; i++)
        {
            p.PutUInt(a.NoManLand[i].Stage);
            p.PutByte(a.NoManLand[i].Bonus);
            p.PutUInt(a.NoManLand[i].Score);
        }
    }

    static string NoManLandText(Account a)
    {
        List<string> text = new List<string>();
        foreach (NoManLandStage st in a.NoManLand) { text.Add(st.Stage + "+" + st.Bonus + " (" + st.Score + ")"); }
        return string.Join(", ", text);
    }

    /// <summary>
    /// Three stages of the no-man's-land (EctypeCfg difficulty 27), the i-th of the i-th third of them (easy,
    /// middle, hard), each with a bonus row of EctypeNoManLandAddValueCfg; a win scores the bonus's m_ChangeScore.
    /// </summary>
    public static void RollNoManLand(Account a)
    {
        List<int> stages = StagesOf(NoManLand);
        List<int> bonuses = new List<int>(ServerTables.Get<CData_EctypeNoManLandAddValueCfg>().GetAll().Keys);
        for (int i = 0; i < NoManLandSlots; i++)
        {
            NoManLandStage st = a.NoManLand[i];
            if (stages.Count == 0) { st.Stage = 0; st.Bonus = 0; st.Score = 0; continue; }
            int from = stages.Count * i / NoManLandSlots;
            int to = Math.Max(from + 1, stages.Count * (i + 1) / NoManLandSlots);
            st.Stage = (uint)stages[Dice.Next(from, Math.Min(to, stages.Count))];
            st.Bonus = bonuses.Count == 0 ? (byte)0 : (byte)bonuses[Dice.Next(bonuses.Count)];
            CData_EctypeNoManLandAddValueCfg_Element bonus = ServerTables.Get<CData_EctypeNoManLandAddValueCfg>().GetValue_ByAddValueID(st.Bonus);
            st.Score = bonus.GetError() ? 0u : (uint)Math.Max(0, bonus.m_ChangeScore);
        }
    }
    #endregion

    #region Territory (Territory.cs, TerritoryData.cs): 1210 -> 5125, 1211 -> 5126, 1212 -> 5127
    // 5125: u8 n x {u8 territory, u8 patrol type, u32 start, u8 n x u32 hero, u8 n x {u8 event, u32 hero, u32
    // item, u32 count}, u8 n x {u32 item, u32 count}}: the patrols under way or done and not yet collected.
    static void TerritoryInfo(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        Packet p = new Packet();
        p.PutByte((byte)a.Patrols.Count);
        foreach (Patrol patrol in a.Patrols.Values)
        {
            p.PutByte(patrol.Territory);
            p.PutByte(patrol.Type);
            p.PutUInt(patrol.Start);
            p.PutByte((byte)patrol.Heroes.Count);
            foreach (uint hero in patrol.Heroes) { p.PutUInt(hero); }
            p.PutByte((byte)patrol.Events.Count);
            foreach (PatrolEvent e in patrol.Events)
            {
                p.PutByte(e.Event);
                p.PutUInt(e.Hero);
                p.PutUInt((uint)e.Item);
                p.PutUInt((uint)e.Count);
            }
            p.PutByte((byte)patrol.Rewards.Count);
            foreach (KeyValuePair<int, int> r in patrol.Rewards)
            {
                p.PutUInt((uint)r.Key);
                p.PutUInt((uint)r.Value);
            }
        }
        s.Send(MessageKind.ID_S2C_RES_GET_TERRITORY_INFO, p);
    }

    // 1211: u8 territory, u8 patrol type (1 or 2: one or two hours' worth, lasting TerritoryTime1/2 seconds, for
    // Territory4NeedPower or Territory12NeedPower stamina), i16 n x u32 heroes. The TerritoryReward row of the
    // territory and the number of heroes (m_NeedLord command level) gives what the patrol brings: each hour
    // m_Efficiency finds, each an item of m_DropItem drawn with the weights m_Percent, and m_Diamond1 diamonds; and
    // an event (TerritoryEvent) with one more find each VIP m_TerritorySpace seconds on the way. Reply: u8 territory.
    static void TerritoryPatrol(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        byte territory = body.GetByte();
        byte type = body.GetByte();
        short n = body.GetShort();
        List<uint> heroes = new List<uint>();
        for (int i = 0; i < n; i++) { heroes.Add(body.GetUInt()); }
        CData_TerritoryReward_Element row = ServerTables.Get<CData_TerritoryReward>().GetValue_ByIDAndHeroNum(territory, heroes.Count);
        int seconds = Param("TerritoryTime" + type);
        int stamina = Param(type == 1 ? "Territory4NeedPower" : "Territory12NeedPower");
        string why = null;
        byte tip = Session.TipNoPatrol;
        if (row.GetError() || seconds <= 0) { why = "territory " + territory + " has no patrol of " + heroes.Count + " heroes, type " + type; }
        else if (a.CommandLevel < row.m_NeedLord) { why = "territory " + territory + " needs command level " + row.m_NeedLord; tip = Session.TipCommandLevel; }
        else if (a.Patrols.ContainsKey(territory)) { why = "territory " + territory + " is patrolled already"; tip = Session.TipPatrolling; }
        else if (a.Stamina < stamina) { why = "territory patrol needs " + stamina + " stamina"; tip = Session.TipNoStamina; }
        foreach (uint hero in heroes)
        {
            bool busy = false;
            foreach (Patrol other in a.Patrols.Values) { busy |= other.Heroes.Contains(hero); }
            if (!a.Heroes.ContainsKey((byte)hero) || busy) { why = "hero " + hero + " cannot patrol"; tip = Session.TipHeroBusy; }
        }
        if (why != null)
        {
            Refuse(s, why, tip);
            return;
        }
        Give(s, (int)MoneyID.Money_ID_Fatigue, -stamina, 0);
        Patrol patrol = new Patrol { Territory = territory, Type = type, Start = GameServer.Now(), Seconds = seconds };
        patrol.Heroes.AddRange(heroes);
        for (int i = 0; i < row.m_Efficiency * type; i++)
        {
            int item = Find(row);
            int have;
            patrol.Rewards.TryGetValue(item, out have);
            if (item != 0) { patrol.Rewards[item] = have + 1; }
        }
        if (row.m_Diamond1 > 0) { patrol.Rewards[(int)MoneyID.Money_ID_Diamond] = row.m_Diamond1 * type; }
        List<int> events = new List<int>(ServerTables.Get<CData_TerritoryEvent>().GetAll().Keys);
        CData_Vip_Element vip = ServerTables.Get<CData_Vip>().GetValue_ByVipLv(a.VipLevel);
        int space = vip.GetError() ? 0 : vip.m_TerritorySpace;
        for (int i = 0; space > 0 && events.Count > 0 && (i + 1) * space <= seconds; i++)
        {
            PatrolEvent e = new PatrolEvent();
            e.Event = (byte)events[Dice.Next(events.Count)];
            e.Hero = heroes.Count == 0 ? 0 : heroes[Dice.Next(heroes.Count)];
            e.Item = Find(row);
            e.Count = 1;
            if (e.Item != 0) { patrol.Events.Add(e); }
        }
        a.Patrols[territory] = patrol;
        s.Server.Log("territory " + territory + " patrol type " + type + " (" + seconds + " s) with heroes " + string.Join(",", heroes) + " for " + stamina + " stamina");
        Packet p = new Packet();
        p.PutByte(territory);
        s.Send(MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL, p);
    }

    // 1212: u8 territory. A patrol whose time is over brings its rewards and events' items. Reply: u8 territory.
    static void TerritoryReward(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        byte territory = body.GetByte();
        Patrol patrol;
        if (!a.Patrols.TryGetValue(territory, out patrol) || !patrol.Over(GameServer.Now()))
        {
            Refuse(s, "territory " + territory + " has no finished patrol", Session.TipPatrolNotBack);
            return;
        }
        a.Patrols.Remove(territory);
        Dictionary<int, int> all = new Dictionary<int, int>(patrol.Rewards);
        foreach (PatrolEvent e in patrol.Events)
        {
            int have;
            all.TryGetValue(e.Item, out have);
            all[e.Item] = have + e.Count;
        }
        List<string> given = new List<string>();
        foreach (KeyValuePair<int, int> r in all)
        {
            Give(s, r.Key, r.Value, Reason(MoneyFromType.eGCR_Territory));
            given.Add(r.Key + " x" + r.Value);
        }
        s.Server.Log("territory " + territory + " patrol collected: " + string.Join(", ", given));
        Packet p = new Packet();
        p.PutByte(territory);
        s.Send(MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD, p);
    }

    /// <summary>A patrol's find: an item of the row's m_DropItem, drawn with the weights m_Percent (evenly without them).</summary>
    static int Find(CData_TerritoryReward_Element row)
    {
        if (row.m_DropItem.Length == 0) { return 0; }
        int[] weights = new int[row.m_DropItem.Length];
        for (int i = 0; i < weights.Length; i++) { weights[i] = row.m_Percent.Length == weights.Length ? row.m_Percent[i] : 1; }
        return row.m_DropItem[Draw(weights, Dice)];
    }

    #endregion

    #region Spring hunting (SpringHunting.cs): 1189 -> 5104, 1191 -> 5106, 1169 -> 5021, 1171 -> 5085, 1128
    // 1189: starts the hunt again from the first stage, from VIP 8 and once a day (SpringHunting.CanReset), its chests
    // and its hurt HP with it. The reply's result byte is 0, a restart to the client; a refusal is only the tip.
    static void CrusadeRestart(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        string why = a.VipLevel < SpringVip ? "spring hunting restarts from VIP " + SpringVip + ", not " + a.VipLevel
            : a.Daily.CrusadeRestartNum > 0 ? "spring hunting restarted today already"
            : a.Daily.NowProgress == 0 ? "spring hunting not begun today" : null;
        if (why != null)
        {
            Refuse(s, why, a.VipLevel < SpringVip ? TipRestartVip : Session.TipRestartOnce);
            return;
        }
        a.Daily.CrusadeRestartNum++;
        a.Daily.NowProgress = 0;
        a.Daily.CrusadeEctypeAwardFlag = 0;
        HealCrusade(a);
        s.Server.Log("spring hunting restarted (" + a.Daily.CrusadeRestartNum + " today)");
        Packet p = new Packet();
        p.PutByte(0);
        s.Send(MessageKind.ID_S2C_RES_CRUSADE_RESTART, p);
    }

    // 1191: from the start, sweeps the stages already beaten on a best day (up to the best progress less
    // ParameterConfig FreeProgress, or NoFreeProgress from VIP 8: SpringHunting.Show). 5106: u8 n x {bool chest, u8 n x
    // {u32 item, u32 count}}: an entry a stage (its EctypeCfg m_CoinReward), after each third one its chest (EctypeCrusade
    // m_PackageID); the client moves its progress a stage and its chests a chest (GameAllEx.ReceiveSpringHuntingSweep)
    // and adds the items itself as the sweep's screen shows them (SpringHuntingSweep), so the record takes them silently.
    static void CrusadeSweep(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        int minus = Param(a.VipLevel >= SpringVip ? "NoFreeProgress" : "FreeProgress");
        int to = a.Daily.HistoryMaxProgress - minus;
        if (a.Daily.NowProgress != 0 || to <= 0)
        {
            Refuse(s, "spring hunting sweep needs a new day and a best progress above " + minus, Session.TipNothingToSweep);
            return;
        }
        List<List<KeyValuePair<int, int>>> entries = new List<List<KeyValuePair<int, int>>>();
        List<bool> chests = new List<bool>();
        List<string> given = new List<string>();
        for (int progress = 1; progress <= to; progress++)
        {
            CData_EctypeCrusade_Element step = ServerTables.Get<CData_EctypeCrusade>().GetValue_ByID(progress);
            CData_EctypeCfg_Element stage = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(step.m_EctypeID);
            List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
            if (!stage.GetError() && stage.m_CoinReward > 0) { items.Add(new KeyValuePair<int, int>((int)MoneyID.Money_ID_Gold, stage.m_CoinReward)); }
            entries.Add(items);
            chests.Add(false);
            if (progress % 3 == 0)
            {
                entries.Add(CrusadeChestItems(step.m_PackageID));
                chests.Add(true);
            }
        }
        Packet p = new Packet();
        p.PutByte((byte)entries.Count);
        for (int i = 0; i < entries.Count; i++)
        {
            p.PutBool(chests[i]);
            p.PutByte((byte)entries[i].Count);
            foreach (KeyValuePair<int, int> item in entries[i])
            {
                p.PutUInt((uint)item.Key);
                p.PutUInt((uint)item.Value);
                int money = Items.MoneyOf(a, item.Key);
                if (money >= 0) { Items.SetMoney(a, item.Key, money + item.Value); } else { a.AddItem(item.Key, item.Value); }
                given.Add(item.Key + " x" + item.Value);
            }
        }
        a.Daily.NowProgress = (byte)to;
        a.Daily.CrusadeEctypeAwardFlag = (byte)(to / 3);
        s.Server.Log("spring hunting swept to " + to + " (" + to / 3 + " chests): " + string.Join(", ", given));
        s.Send(MessageKind.ID_S2C_RES_CRUSADE_SWEEP, p);
    }

    // 1171: u8 progress, u8 type (2: yesterday's progress award, bought at its discount: DisCountBuyConfirmUI). The
    // EctypeCrusadeReward row of yesterday's progress (m_IndexID) sells m_RewardItem x m_RewardItemNum, once, for its price:
    // m_NeedDiamond diamonds, else m_NeedCoin1 x m_NeedCoinNum1, else m_NeedCoin2 x m_NeedCoinNum2 (the client's order).
    // 5085: u8 result (0 taken); a refusal also has the tip that says why.
    static void CrusadeProgressAward(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        byte progress = body.GetByte();
        byte type = body.GetByte();
        CData_EctypeCrusadeReward_Element row = ServerTables.Get<CData_EctypeCrusadeReward>().GetValue_ByIndexID(a.Daily.YesterdayProgress);
        int price = row.m_NeedDiamond != 0 ? (int)MoneyID.Money_ID_Diamond : row.m_NeedCoin1 != 0 ? row.m_NeedCoin1 : row.m_NeedCoin2;
        int cost = row.m_NeedDiamond != 0 ? row.m_NeedDiamond : row.m_NeedCoin1 != 0 ? row.m_NeedCoinNum1 : row.m_NeedCoinNum2;
        string why = null;
        byte tip = TipAwardTaken;
        if (type != 2 || progress == 0 || progress != a.Daily.YesterdayProgress || row.GetError()) { why = "no spring hunting award of progress " + progress + " yesterday (" + a.Daily.YesterdayProgress + ")"; }
        else if (a.Daily.IsBuyYesterdayCrusadeReward != 0) { why = "yesterday's spring hunting award taken already"; }
        else if (!Heroes.Has(a, price, cost)) { why = "yesterday's spring hunting award costs " + price + " x" + cost; tip = price == (int)MoneyID.Money_ID_Diamond ? Session.TipNoDiamond : Heroes.TipNoItem; }
        Packet p = new Packet();
        if (why != null)
        {
            Refuse(s, why, tip);
            p.PutByte(AwardRefused);
            s.Send(MessageKind.ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET, p);
            return;
        }
        a.Daily.IsBuyYesterdayCrusadeReward = 1;
        Give(s, price, -cost, Reason(MoneyFromType.eGCR_CrusadeBuy));
        Give(s, row.m_RewardItem, row.m_RewardItemNum, (byte)ChangeBagWrap.eItemAddReason.eIAR_Crusade);
        s.Server.Log("spring hunting award of yesterday's progress " + progress + ": " + row.m_RewardItem + " x" + row.m_RewardItemNum + " for " + price + " x" + cost);
        p.PutByte(AwardTaken);
        s.Send(MessageKind.ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET, p);
    }

    // 1128 (no reply): a spring hunting battle's end, before its 1117 (BetterMain.sendBossTowerHP2Server): u32 x
    // CrusadeMonsters the hurt HP (thousandths) of the stage's monsters, then 5 x {u8 hero (0 none), u32 hurt HP} of the
    // heroes besides the main hero. The record keeps them for the next fights (BetterCreater starts them so): the monsters'
    // in 5039's list (all 0 after a win), the heroes' (5014) until the day turns or the hunt restarts.
    static void CrusadeHurt(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        CData_EctypeCfg_Element stage = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(a.BattlePass);
        if (stage.GetError() || stage.m_EctypeDifficulty != SpringHunt)
        {
            s.Server.Log("refused: hurt HP of battle " + a.BattlePass + ", which is no spring hunting fight");
            return;
        }
        List<string> text = new List<string>();
        for (int i = 0; i < CrusadeMonsters; i++) { a.Daily.HurtBlood[i] = Math.Min(FullHurt, body.GetUInt()); }
        for (int i = 0; i < C2SMsgCrusadeHurtMonsterBoold.MAX_HERO_NUM; i++)
        {
            byte id = body.GetByte();
            uint hurt = Math.Min(FullHurt, body.GetUInt());
            HeroRecord hero;
            if (id == 0 || !a.BattleHeroes.Contains(id) || !a.Heroes.TryGetValue(id, out hero)) { continue; }
            hero.BossTowerHp = (int)hurt;
            text.Add(id + ":" + hurt);
        }
        s.Server.Log("spring hunting " + stage.m_EctypeID + " hurt HP kept: monsters " + string.Join(",", a.Daily.HurtBlood) + ", heroes " + (text.Count == 0 ? "none" : string.Join(",", text)));
    }

    /// <summary>The items of a chest of the hunt (EctypeCrusade m_PackageID: a Present row, its diamonds and items).</summary>
    static List<KeyValuePair<int, int>> CrusadeChestItems(int package)
    {
        List<KeyValuePair<int, int>> items = new List<KeyValuePair<int, int>>();
        CData_Present_Element present = ServerTables.Get<CData_Present>().GetValue_ByItemId(package);
        if (present.GetError()) { return items; }
        if (present.m_DiamodNum > 0) { items.Add(new KeyValuePair<int, int>((int)MoneyID.Money_ID_Diamond, present.m_DiamodNum)); }
        int[,] pairs = { { present.m_ItemID1, present.m_ItemNums1 }, { present.m_ItemID2, present.m_ItemNums2 }, { present.m_ItemID3, present.m_ItemNums3 },
            { present.m_ItemID4, present.m_ItemNums4 }, { present.m_ItemID5, present.m_ItemNums5 } };
        for (int i = 0; i < pairs.GetLength(0); i++)
        {
            if (pairs[i, 0] != 0 && pairs[i, 1] > 0) { items.Add(new KeyValuePair<int, int>(pairs[i, 0], pairs[i, 1])); }
        }
        return items;
    }

    // 1169: u8 progress: the chest after each third stage, once. Answered with its items (5021/5022) and the day's
    // counters (5039) with the chest taken, from which the screen, opened again, goes on to the next road.
    static void CrusadeChest(Session s, Packet body)
    {
        Account a = s.Account;
        if (a == null) { return; }
        byte progress = body.GetByte();
        CData_EctypeCrusade_Element step = ServerTables.Get<CData_EctypeCrusade>().GetValue_ByID(progress);
        if (progress == 0 || progress != a.Daily.NowProgress || progress % 3 != 0 || a.Daily.CrusadeEctypeAwardFlag != progress / 3 - 1 || step.GetError() || step.m_PackageID == 0)
        {
            Refuse(s, "spring hunting chest " + progress + " is not to be taken", Session.TipNoChest);
            return;
        }
        a.Daily.CrusadeEctypeAwardFlag = (byte)(progress / 3);
        List<string> given = new List<string>();
        foreach (KeyValuePair<int, int> item in CrusadeChestItems(step.m_PackageID))
        {
            Give(s, item.Key, item.Value, (byte)ChangeBagWrap.eItemAddReason.eIAR_Crusade);
            given.Add(item.Key + " x" + item.Value);
        }
        s.Server.Log("spring hunting chest " + progress + ": " + string.Join(", ", given));
        Tasks.SendActivity(s);
    }
    #endregion

    #region The modes' fights (through the campaign's 1116 and 1117)
    /// <summary>True when the stage is one of a mode's (its fight and its result are the modes' part): a stage of a
    /// mode's difficulty, or an elite achievement stage (EctypeStoryCfg ability 3, the hard challenge's).</summary>
    public static bool IsMode(CData_EctypeCfg_Element stage)
    {
        int d = stage.m_EctypeDifficulty;
        return (d >= DarkHuntFirst && d <= DarkHuntLast) || d == SpringHunt || d == Hunter || d == Vortex || d == NoManLand || d == BloodFeast || IsEliteAchieve(stage);
    }

    /// <summary>An elite achievement stage (EctypeStoryCfg m_EctypeAbility 3, PassTypeEnmu.EliteAchieveEctype).</summary>
    public static bool IsEliteAchieve(CData_EctypeCfg_Element stage)
    {
        CData_EctypeStoryCfg_Element story = ServerTables.Get<CData_EctypeStoryCfg>().GetValue_ByEctypeID(stage.m_EctypeID);
        return !story.GetError() && story.m_EctypeAbility == (int)PassTypeEnmu.EliteAchieveEctype;
    }

    /// <summary>
    /// 1116 for a mode's stage: null when the fight may begin, else why not (the day's fights used up, a quest or
    /// stage not on offer, a vortex stage not reached yet), with the tip that says so.
    /// </summary>
    public static string BattleBegin(Account a, CData_EctypeCfg_Element stage)
    {
        byte tip;
        return BattleBegin(a, stage, out tip);
    }

    public static string BattleBegin(Account a, CData_EctypeCfg_Element stage, out byte tip)
    {
        int id = stage.m_EctypeID;
        int d = stage.m_EctypeDifficulty;
        tip = Session.TipNotOpen;
        if (d >= DarkHuntFirst && d <= DarkHuntLast)
        {
            byte done;
            if (!a.Daily.DarkHunts.TryGetValue((uint)id, out done)) { return "dark hunt " + id + " not on offer"; }
            tip = Session.TipWonToday;
            return done != 0 ? "dark hunt " + id + " done today" : null;
        }
        if (d == SpringHunt)
        {
            CData_EctypeCrusade_Element next = ServerTables.Get<CData_EctypeCrusade>().GetValue_ByID(a.Daily.NowProgress + 1);
            return !next.GetError() && next.m_EctypeID == id ? null : "spring hunting's next stage is not " + id;
        }
        if (d == Hunter)
        {
            CData_EctypeHunterExp_Element level = ServerTables.Get<CData_EctypeHunterExp>().GetValue_ByLevel(a.HunterLevel);
            if (level.GetError() || a.HunterHunts >= level.m_Number) { tip = Session.TipNoHunts; return "no hunts left today"; }
            return a.HunterQuests.Exists(q => q.Stage == id) ? null : "hunter quest " + id + " not on offer";
        }
        if (d == Vortex)
        {
            int world = stage.m_EctypeWorldCfgID;
            if (a.VortexDayFights >= Param("VortexNum")) { tip = Session.TipNoneLeft; return "no vortex fights left today"; }
            if (world < 1 || world > VortexWorlds || world > a.VortexWorldsPassed + 1) { return "vortex world " + world + " not reached"; }
            return world <= a.VortexWorldsPassed || stage.m_index <= a.Vortex[world - 1].Passed + 1 ? null : "vortex stage " + id + " not reached";
        }
        if (d == BloodFeast)
        {
            return a.WorldBloodParty == id ? null : "blood feast " + id + " not on the map";
        }
        if (IsEliteAchieve(stage))
        {
            tip = Session.TipNoneLeft;
            return a.Daily.BuyResEctypeCount >= HardChallengeFights ? "no hard challenges left today" : null;
        }
        if (d == NoManLand)
        {
            if (a.NoManLandFights >= Param("NoManLandFreeTimes") + a.NoManLandBuys) { tip = Session.TipNoneLeft; return "no no-man's-land fights left today"; }
            foreach (NoManLandStage st in a.NoManLand)
            {
                if (st.Stage == id) { return null; }
            }
            return "no-man's-land stage " + id + " not on offer";
        }
        return null;
    }

    /// <summary>
    /// 1143 (the campaign's sweep) on a mode's stage: only a vortex stage is swept (CVortexPass), each run one of the
    /// day's vortex fights; null when the runs are taken, else why not, with the tip that says so.
    /// </summary>
    public static string Sweep(Account a, CData_EctypeCfg_Element stage, int count, out byte tip)
    {
        tip = Session.TipNotSwept;
        if (stage.m_EctypeDifficulty != Vortex) { return "a " + stage.m_EctypeDifficulty + " stage is not swept"; }
        tip = Session.TipNoneLeft;
        if (a.VortexDayFights + count > Param("VortexNum")) { return "vortex fights today " + a.VortexDayFights + " + " + count + " over " + Param("VortexNum"); }
        a.VortexDayFights += (byte)count;
        return null;
    }

    /// <summary>
    /// 1117 won on a mode's stage (stars 1-3): the mode's own result reaches the record and the client, with the
    /// stage's medals (EctypeCfg m_MedalReward, the hard challenge's badge coins; its other awards are the campaign's).
    /// </summary>
    public static void BattleWon(Session s, CData_EctypeCfg_Element stage, int stars)
    {
        Account a = s.Account;
        int id = stage.m_EctypeID;
        int d = stage.m_EctypeDifficulty;
        Give(s, (int)MoneyID.Money_ID_MedalGold, stage.m_MedalReward, Reason(MoneyFromType.eGCR_EctypeAward));
        if (d >= DarkHuntFirst && d <= DarkHuntLast)
        {
            if (a.Daily.DarkHunts.ContainsKey((uint)id)) { a.Daily.DarkHunts[(uint)id] = 1; }
            s.Server.Log("dark hunt " + id + " won");
            Tasks.SendActivity(s);
        }
        else if (d == SpringHunt)
        {
            a.Daily.NowProgress++;
            a.Daily.HistoryMaxProgress = Math.Max(a.Daily.HistoryMaxProgress, a.Daily.NowProgress);
            s.Server.Log("spring hunting at " + a.Daily.NowProgress + " (best " + a.Daily.HistoryMaxProgress + ")");
            Tasks.SendActivity(s);
        }
        else if (d == Hunter)
        {
            HunterQuest q = a.HunterQuests.Find(x => x.Stage == id);
            a.HunterHunts++;
            if (q == null) { return; }
            CData_EctypeHunterReward_Element reward = ServerTables.Get<CData_EctypeHunterReward>().GetValue_ByID((int)q.Reward);
            List<string> given = new List<string>();
            if (!reward.GetError())
            {
                Give(s, (int)MoneyID.Money_ID_Diamond, reward.m_DiamondReward, Reason(MoneyFromType.eGCR_Hunter));
                Give(s, (int)MoneyID.Money_ID_Gold, reward.m_CoinReward, Reason(MoneyFromType.eGCR_Hunter));
                GiveTriples(s, reward.m_ShowReward, (byte)ChangeBagWrap.eItemAddReason.eIAR_Battle, given);
                AddHunterExp(s, reward.m_HunterExp);
            }
            a.HunterQuests.Remove(q);
            RollHunterQuests(a);
            s.Server.Log("hunter quest " + id + " won (reward " + q.Reward + ": " + reward.m_DiamondReward + " diamonds, " + reward.m_CoinReward + " gold, " + reward.m_HunterExp + " hunter exp " + string.Join(", ", given) + "); hunts today " + a.HunterHunts);
        }
        else if (d == Vortex)
        {
            int world = stage.m_EctypeWorldCfgID;
            VortexWorld w = a.Vortex[world - 1];
            a.VortexDayFights++;
            w.SetStars(stage.m_index, Math.Max(w.GetStars(stage.m_index), Math.Min(3, stars)));
            if (world == a.VortexWorldsPassed + 1 && stage.m_index == w.Passed + 1)
            {
                w.Passed++;
                if (w.Passed >= VortexStages(world).Count) { a.VortexWorldsPassed++; }
            }
            s.Server.Log("vortex " + world + "-" + stage.m_index + " won with " + stars + " stars (world stars " + w.StarCount() + ", fights today " + a.VortexDayFights + ")");
        }
        else if (d == BloodFeast)
        {
            a.WorldBloodParty = 0;
            s.Server.Log("blood feast " + id + " won; it leaves the map");
        }
        else if (IsEliteAchieve(stage))
        {
            // The hard challenge's fights of the day (5039 m_ucBuyResEctypeCount) and the stage's achievement flag
            // (5107: 6 bytes a chapter, a bit an index, as WorldMapProp.SetEliteAchFinish).
            CData_EctypeStoryCfg_Element story = ServerTables.Get<CData_EctypeStoryCfg>().GetValue_ByEctypeID(id);
            a.Daily.BuyResEctypeCount++;
            int bit = stage.m_index - 1;
            int at = (story.m_ChapterID - 1) * 6 + bit / 8;
            bool first = at >= 0 && at < a.EliteFlags.Length && (a.EliteFlags[at] & (1 << (bit % 8))) == 0;
            if (first)
            {
                a.EliteFlags[at] |= (byte)(1 << (bit % 8));
                a.AchievePassNum++;
            }
            s.Server.Log("elite achievement " + id + " won" + (first ? " first" : " again") + "; hard challenges today " + a.Daily.BuyResEctypeCount);
            Tasks.SendActivity(s);
        }
        else if (d == NoManLand)
        {
            a.NoManLandFights++;
            NoManLandStage st = Array.Find(a.NoManLand, x => x.Stage == id);
            if (st != null)
            {
                a.NoManLandScore += st.Score;
                s.Server.Log("no-man's-land " + id + " won: score +" + st.Score + " = " + a.NoManLandScore);
                RollNoManLand(a);
            }
        }
    }

    /// <summary>The hunter's exp (5023 type 10); its level follows EctypeHunterExp's m_Exp.</summary>
    static void AddHunterExp(Session s, int exp)
    {
        Account a = s.Account;
        if (exp <= 0) { return; }
        uint old = a.HunterExp;
        a.HunterExp += (uint)exp;
        CData_EctypeHunterExp table = ServerTables.Get<CData_EctypeHunterExp>();
        CData_EctypeHunterExp_Element level = table.GetValue_ByLevel(a.HunterLevel);
        if (!level.GetError() && level.m_Exp < a.HunterExp)
        {
            CData_EctypeHunterExp_Element next = table.GetValue_ByLevel(a.HunterLevel + 1);
            if (!next.GetError() && next.m_Exp < a.HunterExp) { a.HunterLevel++; }
        }
        s.ChangeData(ChangeType.ChangeType_HunterExp, 0, (int)old, exp);
    }
    #endregion
}

/// <summary>The modes' fields of the record.</summary>
public sealed partial class Account
{
    /// <summary>The hunter home: the hunter's level and exp, the hunts done today and the quests on offer.</summary>
    public byte HunterLevel = 1;
    public uint HunterExp;
    public byte HunterHunts;
    public readonly List<HunterQuest> HunterQuests = new List<HunterQuest>();

    /// <summary>The vortex: worlds passed, fights and bought fights today, each world's stages, stars and boxes.</summary>
    public byte VortexWorldsPassed;
    public byte VortexDayFights;
    public byte VortexDayBuys;
    public readonly VortexWorld[] Vortex = VortexWorld.All(Modes.VortexWorlds);

    /// <summary>The no-man's-land: fights, refreshes and bought fights today, the score and the stages on offer.</summary>
    public byte NoManLandFights;
    public uint NoManLandRefreshes;
    public byte NoManLandBuys;
    public uint NoManLandScore;
    public readonly NoManLandStage[] NoManLand = { new NoManLandStage(), new NoManLandStage(), new NoManLandStage() };

    /// <summary>The territory's patrols under way or not yet collected, by territory.</summary>
    public readonly SortedDictionary<byte, Patrol> Patrols = new SortedDictionary<byte, Patrol>();
}

public sealed class HunterQuest
{
    public uint Stage;
    /// <summary>EctypeHunterReward id.</summary>
    public uint Reward;
}

public sealed class VortexWorld
{
    public byte Passed;
    /// <summary>2 bits of stars a stage (StaticMethod.GetTwoBit), stage 1 at bit 0.</summary>
    public readonly byte[] Stars = new byte[3];
    /// <summary>A bit a star box taken.</summary>
    public byte Boxes;

    public static VortexWorld[] All(int n)
    {
        VortexWorld[] all = new VortexWorld[n];
        for (int i = 0; i < n; i++) { all[i] = new VortexWorld(); }
        return all;
    }

    public int GetStars(int index)
    {
        int bit = (index - 1) * 2;
        return bit < 0 || bit / 8 >= Stars.Length ? 0 : (Stars[bit / 8] >> (bit % 8)) & 3;
    }

    public void SetStars(int index, int stars)
    {
        int bit = (index - 1) * 2;
        if (bit < 0 || bit / 8 >= Stars.Length) { return; }
        Stars[bit / 8] = (byte)((Stars[bit / 8] & ~(3 << (bit % 8))) | ((stars & 3) << (bit % 8)));
    }

    /// <summary>The stars of the stages passed (CVortex.GetAllStarNumByWorld).</summary>
    public int StarCount()
    {
        int n = 0;
        for (int i = 1; i <= Passed; i++) { n += GetStars(i); }
        return n;
    }
}

public sealed class NoManLandStage
{
    public uint Stage;
    /// <summary>EctypeNoManLandAddValueCfg id.</summary>
    public byte Bonus;
    public uint Score;
}

public sealed class Patrol
{
    public byte Territory;
    public byte Type;
    public uint Start;
    public int Seconds;
    public readonly List<uint> Heroes = new List<uint>();
    public readonly List<PatrolEvent> Events = new List<PatrolEvent>();
    /// <summary>Item to count, brought at the end.</summary>
    public readonly SortedDictionary<int, int> Rewards = new SortedDictionary<int, int>();

    public bool Over(uint now)
    {
        return now >= Start + (uint)Seconds;
    }
}

public sealed class PatrolEvent
{
    public byte Event;
    public uint Hero;
    public int Item;
    public int Count;
}
