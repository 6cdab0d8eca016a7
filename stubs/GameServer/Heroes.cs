// Stand-in for the game's server: heroes: level, skills, equipment, evolution, cheats, relations, suits.
// Each change is checked against the account's record and the tables the client ships (Hero, HeroAdd,
// HeroQuality, HeroEquip, EquipIntensify, Skill, HeroCheats, HeroCheatsOder, Compose, ComposeSoul, Suit, SuitCharm,
// ParameterConfig), applied, and answered with the reply the client reads; the bag and money changes go
// as 5021 and 5022 before the reply.
using System;
using System.Collections.Generic;

public static class Heroes
{
    // Result codes of the replies (the client's RetType enums).
    const byte WearOk = 0, WearHasEquip = 1, WearNoHero = 2, WearNoEquip = 3, WearError = 4;
    const byte QualityOk = 0, QualityNoEquip = 1, QualityNoHero = 2, QualityFull = 3, QualityError = 4, QualityNoMoney = 5;
    const byte SkillOk = 0, SkillHeroLevel = 1, SkillNoMoney = 2, SkillNoItem = 3, SkillStage = 4, SkillNoId = 5, SkillError = 7;
    const byte CheatOk = 0, CheatRefused = 1;
    // Why the bag or a money changed (ChangeBagWrap.eItemOrMoneyRemoveReason). The client reads 5021's reason as a gain's
    // (eItemAddReason) as well, and 1 (for a gain), 5, 6 and 7 open a reward panel there, so a loss for quality (6) and
    // intensify (7) goes as 0, unknown; on a use (1) the client refreshes the evolution screen's soul panel.
    const byte RemoveUse = 1, RemoveEquip = 2, RemoveCompose = 4, RemoveQuality = 0, RemoveGrid = 0, RemoveSkill = 9, RemoveCallHero = 10,
        RemoveGun = 18, RemoveRandAttr = 19, RemoveCheat = 23, RemoveFashion = 0;
    // Tip ids of the ShowMessage table (5028), as the client's own checks show them.
    public const byte TipHeroLevel = 15, TipStage = 18, TipNoItem = 19, TipNoMoney = 20, TipVip = 64;

    /// <summary>The tip of a price not met: diamonds, gold, else items.</summary>
    public static byte TipCost(int moneyId)
    {
        return moneyId == Diamond ? Session.TipNoDiamond : moneyId == Gold ? TipNoMoney : TipNoItem;
    }

    public const int Gold = 51;
    public const int Diamond = 50;

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_WEAREQUIP, WearEquip);
        server.On(MessageKind.ID_C2S_UPDATEQUALITY, UpdateQuality);
        server.On(MessageKind.ID_C2S_UPGRID_LEVEL, UpGridLevel);
        server.On(MessageKind.ID_C2S_UP_SKILL_LEVEL, UpSkillLevel);
        server.On(MessageKind.ID_C2S_CALLHERO, CallHero);
        server.On(MessageKind.ID_C2S_ONE_KEY_EQUIP_REQ, OneKeyEquip);
        server.On(MessageKind.ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ, OneKeyCompose);
        server.On(MessageKind.ID_C2S_REQ_UP_HERO_CHEAT, UpHeroCheat);
        server.On(MessageKind.ID_C2S_REQ_CANCEL_HERO_CHEAT, CancelHeroCheat);
        server.On(MessageKind.ID_C2S_CALL_FASHION_REQ, CallFashion);
        server.On(MessageKind.ID_C2S_CHANGE_FASHION_REQ, ChangeFashion);
        server.On(MessageKind.ID_C2S_REQ_RAND_ATTR, RandAttr);
        server.On(MessageKind.ID_C2S_REQ_USE_RAND_ATTR, UseRandAttr);
    }

    // ---- the record ----

    /// <summary>
    /// A hero as the client makes one on 5030 (GameAllEx.DataAndPvp.cs AddHero_ReceiveEvent): level 1, stage 0, its
    /// first skill at level 1 and the other three locked, five equipment slots at intensify level 0, its
    /// power skill the second born skill, and a cheat level for each of its HeroCheats rows.
    /// </summary>
    public static HeroRecord NewHero(byte heroId, byte quality)
    {
        HeroRecord hero = new HeroRecord();
        hero.Id = heroId;
        hero.Level = 1;
        hero.Quality = quality;
        hero.Stage = 0;
        hero.SkillLevels.AddRange(new byte[] { 1, 0, 0, 0 });
        hero.EquipLevels.AddRange(new byte[Login.EquipSlots]);
        hero.Awakes.AddRange(new ushort[2]);
        int[] born = ServerTables.Get<CData_Hero>().GetValue_ByID(heroId).m_BornSkill;
        hero.SkillId = born.Length > 1 ? (uint)born[1] : 0u;
        hero.CheatSkills.AddRange(new byte[ServerTables.Get<CData_HeroCheats>().GetValue_ByHeroId(heroId).Count]);
        return hero;
    }

    /// <summary>True when the record holds count of the item or money (a money id is 50-64); nothing is needed for id 0 or count 0.</summary>
    public static bool Has(Account a, int id, int count)
    {
        if (id == 0 || count <= 0) { return true; }
        return Items.Holds(a, id) >= count;
    }

    /// <summary>Takes count of an item or money and tells the client (5021 or 5022).</summary>
    public static void Take(Session s, int id, int count, byte reason)
    {
        if (count > 0) { Change(s, id, -count, reason); }
    }

    /// <summary>Gives count of an item or money and tells the client (5021 or 5022).</summary>
    public static void Give(Session s, int id, int count, byte reason)
    {
        if (count > 0) { Change(s, id, count, reason); }
    }

    static void Change(Session s, int id, int delta, byte reason)
    {
        if (id != 0 && !Items.ChangeMoney(s, id, delta, reason))
        {
            s.Account.AddItem(id, delta);
            Items.SendBag(s, reason, id, delta);
        }
    }

    static HeroRecord Hero(Session s, byte heroId)
    {
        HeroRecord hero;
        return s.Account != null && s.Account.Heroes.TryGetValue(heroId, out hero) ? hero : null;
    }

    static void Log(Session s, string line)
    {
        s.Server.Log("   heroes: " + s.Name + ": " + line);
    }

    /// <summary>The item of an equipment slot (0-4) at the hero's stage: HeroEquip's m_EquipID1-5.</summary>
    public static int SlotItem(HeroRecord hero, int slot)
    {
        CData_HeroEquip_Element row = ServerTables.Get<CData_HeroEquip>().GetValue_ByIDAndLevel(hero.Id, hero.Stage);
        int[] items = { row.m_EquipID1, row.m_EquipID2, row.m_EquipID3, row.m_EquipID4, row.m_EquipID5 };
        return slot >= 0 && slot < items.Length ? items[slot] : 0;
    }

    // ---- equipment ----

    /// <summary>Why the slot can't be worn now, or WearOk: the item of the slot in the bag and the hero at its level.</summary>
    static byte CanWear(Account a, HeroRecord hero, int slot)
    {
        if (slot < 0 || slot >= Login.EquipSlots) { return WearError; }
        if ((hero.EquipMask & (1 << slot)) != 0) { return WearHasEquip; }
        int itemId = SlotItem(hero, slot);
        if (itemId == 0 || a.ItemCount(itemId) < 1) { return WearNoEquip; }
        if (hero.Level < ServerTables.Get<CData_Item>().GetValue_ByItemID(itemId).m_ItemLevel) { return WearError; }
        return WearOk;
    }

    static void Wear(Session s, HeroRecord hero, int slot)
    {
        int itemId = SlotItem(hero, slot);
        Take(s, itemId, 1, RemoveEquip);
        hero.EquipMask |= (byte)(1 << slot);
        Log(s, "hero " + hero.Id + " wears " + itemId + " in slot " + slot);
    }

    // 1101 -> 5015: u8 result, u8 hero, u8 slot.
    static void WearEquip(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        byte slot = body.GetByte();
        HeroRecord hero = Hero(s, heroId);
        byte ret = hero == null ? WearNoHero : CanWear(s.Account, hero, slot);
        if (ret == WearOk)
        {
            Wear(s, hero, slot);
        }
        else
        {
            Log(s, "refused to wear slot " + slot + " on hero " + heroId + " (" + ret + ")");
        }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutByte(heroId);
        p.PutByte(slot);
        s.Send(MessageKind.ID_S2C_WEAREQUIP, p);
    }

    // 1158 -> 5072: u8 hero. Wears every slot whose item is in the bag, as the client's one-key panel counts them.
    static void OneKeyEquip(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        HeroRecord hero = Hero(s, heroId);
        if (hero != null)
        {
            for (int slot = 0; slot < Login.EquipSlots; slot++)
            {
                if (CanWear(s.Account, hero, slot) == WearOk) { Wear(s, hero, slot); }
            }
        }
        Packet p = new Packet();
        p.PutByte(hero == null ? (byte)0 : heroId);
        s.Send(MessageKind.ID_S2C_ONE_KEY_EQUIP_RET, p);
    }

    /// <summary>Makes one item by its Compose row (gold and materials); false, with nothing taken, when the record lacks them.</summary>
    public static bool Compose(Session s, int itemId)
    {
        CData_Compose_Element row = ServerTables.Get<CData_Compose>().GetValue_ByID(itemId);
        if (row.GetError() || !Has(s.Account, Gold, row.m_ComposePrice)) { return false; }
        for (int i = 0; i < row.m_MaterialEquipID.Length && i < row.m_MaterialNum.Length; i++)
        {
            if (!Has(s.Account, row.m_MaterialEquipID[i], row.m_MaterialNum[i])) { return false; }
        }
        Take(s, Gold, row.m_ComposePrice, RemoveCompose);
        for (int i = 0; i < row.m_MaterialEquipID.Length && i < row.m_MaterialNum.Length; i++)
        {
            Take(s, row.m_MaterialEquipID[i], row.m_MaterialNum[i], RemoveCompose);
        }
        Give(s, itemId, 1, 0);
        Log(s, "composed " + itemId + " for " + row.m_ComposePrice + " gold");
        return true;
    }

    // 1159 -> 5073 (read as nothing): the items to make, in order (i16 count, u16 each).
    static void OneKeyCompose(Session s, Packet body)
    {
        short count = body.GetShort();
        for (int i = 0; i < count; i++)
        {
            ushort itemId = body.GetUShort();
            if (!Compose(s, itemId)) { Log(s, "can't compose " + itemId); break; }
        }
        s.Send(MessageKind.ID_S2C_ONE_KEY_COMPOSEEQUIP_RET, null);
    }

    // 1103 -> 5017: u16 slot*100+level, u8 doubled; a refusal is a tip (5028), as the reply has no result.
    static void UpGridLevel(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        byte grid = body.GetByte();
        HeroRecord hero = Hero(s, heroId);
        if (hero == null || grid < 1 || grid > hero.EquipLevels.Count)
        {
            s.Tip(TipNoItem);
            return;
        }
        CData_EquipIntensify table = ServerTables.Get<CData_EquipIntensify>();
        int level = hero.EquipLevels[grid - 1];
        CData_EquipIntensify_Element row = table.GetValue_ByTypeAndIntenLv(grid, level);
        byte refusal = 0;
        if (row.GetError() || table.GetValue_ByTypeAndIntenLv(grid, level + 1).GetError()) { refusal = TipStage; }
        else if (hero.Stage < row.m_Needstage) { refusal = TipStage; }
        else if (hero.Level < row.m_Needlv) { refusal = TipHeroLevel; }
        else if (!Has(s.Account, row.m_MoneyID == 0 ? Gold : row.m_MoneyID, row.m_Money)) { refusal = TipNoMoney; }
        else if (!Has(s.Account, row.m_CostItemID1, row.m_CostItemNum1)) { refusal = TipNoItem; }
        if (refusal != 0)
        {
            Log(s, "refused to intensify slot " + grid + " of hero " + heroId + " at level " + level + " (tip " + refusal + ")");
            s.Tip(refusal);
            return;
        }
        Take(s, row.m_MoneyID == 0 ? Gold : row.m_MoneyID, row.m_Money, RemoveGrid);
        Take(s, row.m_CostItemID1, row.m_CostItemNum1, RemoveGrid);
        // m_DoubleRate in percent: the step doubles when the level after next is in the table.
        bool doubled = row.m_DoubleRate > 0 && Random.Shared.Next(100) < row.m_DoubleRate && !table.GetValue_ByTypeAndIntenLv(grid, level + 2).GetError();
        int next = level + (doubled ? 2 : 1);
        hero.EquipLevels[grid - 1] = (byte)next;
        Log(s, "hero " + heroId + " slot " + grid + " intensified to " + next + " for " + row.m_Money + " gold");
        Packet p = new Packet();
        p.PutUShort((ushort)(grid * 100 + next));
        p.PutByte(doubled ? (byte)1 : (byte)0);
        s.Send(MessageKind.ID_S2C_UPGRID_LEVEL, p);
    }

    // ---- quality (evolution) and stage ----

    // 1102 -> 5016: u8 result, u8 type, u8 hero, u8 new quality (type 0) or new stage (type 1).
    static void UpdateQuality(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        byte type = body.GetByte();
        HeroRecord hero = Hero(s, heroId);
        byte ret;
        byte value = 0;
        if (hero == null) { ret = QualityNoHero; }
        else if (type == 0) { ret = Evolve(s, hero); value = hero.Quality; }
        else if (type == 1) { ret = StageUp(s, hero); value = hero.Stage; }
        else { ret = QualityError; }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutByte(type);
        p.PutByte(heroId);
        p.PutByte(value);
        s.Send(MessageKind.ID_S2C_UPDATEQUALITY, p);
    }

    /// <summary>The next quality for the cost of the current one's HeroQuality row (item, material, money).</summary>
    static byte Evolve(Session s, HeroRecord hero)
    {
        CData_HeroQuality table = ServerTables.Get<CData_HeroQuality>();
        CData_HeroQuality_Element row = table.GetValue_ByIDAndQualityLv(hero.Id, hero.Quality);
        int moneyId = row.m_MoneyID == 0 ? Gold : row.m_MoneyID;
        byte ret = QualityOk;
        if (row.GetError() || table.GetValue_ByIDAndQualityLv(hero.Id, hero.Quality + 1).GetError()) { ret = QualityFull; }
        else if (!Has(s.Account, row.m_CostItemID, row.m_CostItemNum) || !Has(s.Account, row.m_MaterialItemID, row.m_MaterialItemNum)) { ret = QualityNoEquip; }
        else if (!Has(s.Account, moneyId, row.m_Money)) { ret = QualityNoMoney; }
        if (ret != QualityOk)
        {
            Log(s, "refused to evolve hero " + hero.Id + " at quality " + hero.Quality + " (" + ret + ")");
            return ret;
        }
        Take(s, row.m_CostItemID, row.m_CostItemNum, RemoveQuality);
        Take(s, row.m_MaterialItemID, row.m_MaterialItemNum, RemoveQuality);
        Take(s, moneyId, row.m_Money, RemoveQuality);
        // The power skill the quality unlocks (the client does the same in Class_HeroProperty.RefreshData).
        if (row.m_UnlockPowerSkillRate != 0) { hero.SkillId = (uint)row.m_PowerSkillId; }
        hero.Quality++;
        Log(s, "hero " + hero.Id + " evolved to quality " + hero.Quality + " for " + row.m_Money + " gold");
        return QualityOk;
    }

    /// <summary>The next stage when all five slots are worn, for the money of the stage's HeroEquip row; the slots empty and the skills of the new stage unlock.</summary>
    static byte StageUp(Session s, HeroRecord hero)
    {
        CData_HeroEquip table = ServerTables.Get<CData_HeroEquip>();
        CData_HeroEquip_Element row = table.GetValue_ByIDAndLevel(hero.Id, hero.Stage);
        int moneyId = row.m_MoneyID == 0 ? Gold : row.m_MoneyID;
        byte ret = QualityOk;
        if (row.GetError() || table.GetValue_ByIDAndLevel(hero.Id, hero.Stage + 1).GetError()) { ret = QualityFull; }
        else if ((hero.EquipMask & 31) != 31) { ret = QualityNoEquip; }
        else if (!Has(s.Account, moneyId, row.m_Money)) { ret = QualityNoMoney; }
        if (ret != QualityOk)
        {
            Log(s, "refused to raise the stage of hero " + hero.Id + " at " + hero.Stage + " (" + ret + ")");
            return ret;
        }
        Take(s, moneyId, row.m_Money, RemoveQuality);
        hero.Stage++;
        hero.EquipMask = 0;
        // As UIHeroEquips.UnlockSkill: a locked skill whose m_NeedEquipLv is the new stage starts at level 1.
        uint[] skills = HeroSkills(hero);
        for (int i = 0; i < hero.SkillLevels.Count && i < skills.Length; i++)
        {
            if (hero.SkillLevels[i] == 0 && ServerTables.Get<CData_Skill>().GetValue_BySkillID((int)skills[i]).m_NeedEquipLv == hero.Stage)
            {
                hero.SkillLevels[i] = 1;
            }
        }
        Log(s, "hero " + hero.Id + " raised to stage " + hero.Stage + " for " + row.m_Money + " gold");
        return QualityOk;
    }

    // ---- skills ----

    /// <summary>The skill of each skill level: the born skills after the first, the second being the hero's power skill (UIHeroSkills.SetData).</summary>
    public static uint[] HeroSkills(HeroRecord hero)
    {
        int[] born = ServerTables.Get<CData_Hero>().GetValue_ByID(hero.Id).m_BornSkill;
        uint[] skills = new uint[hero.SkillLevels.Count];
        for (int i = 0; i < skills.Length && i + 1 < born.Length; i++)
        {
            skills[i] = i == 0 ? hero.SkillId : (uint)born[i + 1];
        }
        return skills;
    }

    /// <summary>The gold for the next level (StaticMethod.GetSkillNeedGold).</summary>
    public static int SkillGold(CData_Skill_Element skill, int level)
    {
        return skill.m_NeedGold + (level / 30 + 1) * skill.m_NeedGoldLv * level;
    }

    /// <summary>Why skill index can't go up a level now, or SkillOk.</summary>
    static byte CanLevelSkill(Account a, HeroRecord hero, int index, CData_Skill_Element skill)
    {
        int level = hero.SkillLevels[index];
        if (level == 0 || skill.m_NeedEquipLv > hero.Stage) { return SkillStage; }
        // As UIHeroSkills.CanLvUp: the hero's level stays more than m_MaxLvLimit above the skill's.
        if (hero.Level - level <= skill.m_MaxLvLimit) { return SkillHeroLevel; }
        if (!Has(a, Gold, SkillGold(skill, level))) { return SkillNoMoney; }
        if (!Has(a, skill.m_NeedItem, skill.m_NeedItemNum)) { return SkillNoItem; }
        return SkillOk;
    }

    // 1106 -> 5020: u8 result, u8 hero, u32 skill, u8 new level. "To max" levels up while the cost is there.
    static void UpSkillLevel(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        uint skillId = body.GetUInt();
        bool toMax = body.GetByte() != 0;
        HeroRecord hero = Hero(s, heroId);
        byte ret = hero == null ? SkillError : SkillNoId;
        int index = hero == null ? -1 : Array.IndexOf(HeroSkills(hero), skillId);
        byte level = 0;
        if (index >= 0)
        {
            CData_Skill_Element skill = ServerTables.Get<CData_Skill>().GetValue_BySkillID((int)skillId);
            ret = CanLevelSkill(s.Account, hero, index, skill);
            int gold = 0;
            for (int n = 0; ret == SkillOk && (n == 0 || (toMax && CanLevelSkill(s.Account, hero, index, skill) == SkillOk)); n++)
            {
                gold += SkillGold(skill, hero.SkillLevels[index]);
                Take(s, Gold, SkillGold(skill, hero.SkillLevels[index]), RemoveSkill);
                Take(s, skill.m_NeedItem, skill.m_NeedItemNum, RemoveSkill);
                hero.SkillLevels[index]++;
            }
            level = hero.SkillLevels[index];
            Log(s, ret == SkillOk ? "hero " + heroId + " skill " + skillId + " up to level " + level + " for " + gold + " gold"
                : "refused to level skill " + skillId + " of hero " + heroId + " (" + ret + ")");
        }
        Packet p = new Packet();
        p.PutByte(ret);
        p.PutByte(heroId);
        p.PutUInt(skillId);
        p.PutByte(level);
        s.Send(MessageKind.ID_S2C_UP_SKILL_LEVEL, p);
    }

    // ---- level ----

    /// <summary>
    /// The hero's level for its experience: the last level whose Exp (type 2) m_NeedExp it has reached, as the client
    /// counts it (GameAllEx.DataAndPvp.cs ChangeData_ReceiveEvent).
    /// </summary>
    public static byte HeroLevelFor(int exp)
    {
        CData_Exp table = ServerTables.Get<CData_Exp>();
        int level = 1;
        while (!table.GetValue_BytypeAndLevel(2, level + 1).GetError() && exp >= table.GetValue_BytypeAndLevel(2, level + 1).m_NeedExp)
        {
            level++;
        }
        return (byte)level;
    }

    /// <summary>
    /// The most experience a hero may have: one short of the level after the cap that the player's level sets (Exp type 1
    /// m_MaxHeroLv), as ShowHeroExpList caps it.
    /// </summary>
    public static int HeroExpCap(Account a)
    {
        CData_Exp table = ServerTables.Get<CData_Exp>();
        CData_Exp_Element next = table.GetValue_BytypeAndLevel(2, table.GetValue_BytypeAndLevel(1, a.Level).m_MaxHeroLv + 1);
        return next.GetError() ? int.MaxValue : next.m_NeedExp - 1;
    }

    /// <summary>
    /// count experience potions (an item whose m_Value is the experience it gives) used on a hero other than the main
    /// one: the bag change (5021) and the hero's experience (5023); false, with nothing changed, when it can't be used.
    /// </summary>
    public static bool UseExpItem(Session s, byte heroId, int itemId, int count)
    {
        HeroRecord hero = Hero(s, heroId);
        CData_Item_Element item = ServerTables.Get<CData_Item>().GetValue_ByItemID(itemId);
        int cap = s.Account == null ? 0 : HeroExpCap(s.Account);
        if (hero == null || heroId == s.Account.MainHeroId || item.GetError() || item.m_Value <= 0 || count <= 0 || s.Account.ItemCount(itemId) < count || hero.Exp >= cap)
        {
            return false;
        }
        int before = hero.Exp;
        hero.Exp = (int)Math.Min((long)cap, (long)before + (long)item.m_Value * count);
        hero.Level = HeroLevelFor(hero.Exp);
        s.ChangeData(ChangeType.ChangeType_HeroExp, heroId, before, hero.Exp - before);
        Take(s, itemId, count, RemoveUse);
        Log(s, "hero " + heroId + " ate " + count + " of item " + itemId + ": exp " + before + " -> " + hero.Exp + ", level " + hero.Level);
        return true;
    }

    // ---- a new hero ----

    // 1114 -> 5030 (u8 hero, u8 quality) after the soul stones and money of its HeroAdd row are taken; a refusal is a tip.
    static void CallHero(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        CData_HeroAdd_Element row = ServerTables.Get<CData_HeroAdd>().GetValue_ByID(heroId);
        int moneyId = row.m_MoneyID == 0 ? Gold : row.m_MoneyID;
        byte refusal = 0;
        if (row.GetError() || s.Account == null || s.Account.Heroes.ContainsKey(heroId)) { refusal = TipNoItem; }
        else if (!Has(s.Account, row.m_CostItemID1, row.m_CostItemNum1)) { refusal = TipNoItem; }
        else if (!Has(s.Account, moneyId, row.m_Money)) { refusal = TipNoMoney; }
        if (refusal != 0)
        {
            Log(s, "refused to call hero " + heroId);
            s.Tip(refusal);
            return;
        }
        Take(s, row.m_CostItemID1, row.m_CostItemNum1, RemoveCallHero);
        Take(s, moneyId, row.m_Money, RemoveCallHero);
        HeroRecord hero = NewHero(heroId, (byte)row.m_QualityLv);
        s.Account.Heroes[heroId] = hero;
        Log(s, "called hero " + heroId + " for " + row.m_CostItemNum1 + " of item " + row.m_CostItemID1);
        Packet p = new Packet();
        p.PutByte(heroId);
        p.PutByte(hero.Quality);
        s.Send(MessageKind.ID_S2C_ADDHERO, p);
    }

    /// <summary>
    /// Soul stones composed on the evolution screen's soul panel (1115: the hero, 1 for the main hero, another soul stone
    /// and how many of it): they make the stone of the hero's quality step (HeroQuality m_CostItemID) by ComposeSoul,
    /// one for each m_CompNeedValue of the stones' m_SoulValue (rounded up, as the panel counts them) and m_CompNeedMoney
    /// gold; false, with nothing changed, when the rows or the record refuse it.
    /// </summary>
    public static bool ComposeSoul(Session s, byte heroId, int itemId, int count)
    {
        Account a = s.Account;
        HeroRecord hero = a == null ? null : Hero(s, heroId == 1 ? a.MainHeroId : heroId);
        if (hero == null) { return false; }
        int target = ServerTables.Get<CData_HeroQuality>().GetValue_ByIDAndQualityLv(hero.Id, hero.Quality).m_CostItemID;
        CData_ComposeSoul_Element made = ServerTables.Get<CData_ComposeSoul>().GetValue_BySoulID(target);
        CData_ComposeSoul_Element used = ServerTables.Get<CData_ComposeSoul>().GetValue_BySoulID(itemId);
        if (made.GetError() || made.m_IsComp == 0 || used.GetError() || used.m_SoulValue <= 0 || itemId == target) { return false; }
        int need = Math.Max(1, (made.m_CompNeedValue + used.m_SoulValue - 1) / used.m_SoulValue);
        int stones = count / need;
        int gold = stones * made.m_CompNeedMoney;
        if (stones < 1 || stones * need != count || !Has(a, itemId, count) || !Has(a, Gold, gold)) { return false; }
        Take(s, Gold, gold, RemoveUse);
        Give(s, target, stones, 0);
        Take(s, itemId, count, RemoveUse);
        Log(s, "composed " + count + " of soul stone " + itemId + " into " + stones + " of " + target + " for hero " + hero.Id + " and " + gold + " gold");
        return true;
    }

    // ---- cheats ----

    /// <summary>The cost of a step to level (CHeroCheats: the base, and the step for each full ten levels).</summary>
    public static int CheatCost(int level, int baseValue, int addValue)
    {
        return baseValue + (level / 10) * addValue;
    }

    // 1273 -> 5191: u8 result, u8 is-skill (the up type), u8 hero, u8 skill, u8 new level.
    static void UpHeroCheat(Session s, Packet body)
    {
        byte upType = body.GetByte();
        byte heroId = body.GetByte();
        byte skillType = body.GetByte();
        HeroRecord hero = Hero(s, heroId);
        byte level = 0;
        bool ok = hero != null && (upType == 0 ? UpCheatSkill(s, hero, skillType, out level) : upType == 1 && UpCheatOrder(s, hero, out level));
        if (!ok) { Log(s, "refused to raise cheat " + upType + "/" + skillType + " of hero " + heroId); }
        Packet p = new Packet();
        p.PutByte(ok ? CheatOk : CheatRefused);
        p.PutByte(upType);
        p.PutByte(heroId);
        p.PutByte(skillType);
        p.PutByte(level);
        s.Send(MessageKind.ID_S2C_RES_UP_HERO_CHEAT, p);
    }

    /// <summary>A cheat skill's next level: open at the hero's order level and after its skill before, for gold and two items.</summary>
    static bool UpCheatSkill(Session s, HeroRecord hero, int skillType, out byte level)
    {
        level = 0;
        CData_HeroCheats_Element row = ServerTables.Get<CData_HeroCheats>().GetValue_ByHeroIdAndSkillType(hero.Id, skillType);
        if (row.GetError() || skillType < 1 || skillType > hero.CheatSkills.Count) { return false; }
        int now = hero.CheatSkills[skillType - 1];
        level = (byte)now;
        if (!CheatsOpen(hero) || now >= row.m_SkillLvLimited || hero.CheatOrder < row.m_CheatsOderLv) { return false; }
        if (row.m_BeforeSkill > 0 && (row.m_BeforeSkill > hero.CheatSkills.Count || hero.CheatSkills[row.m_BeforeSkill - 1] < row.m_BeforeSkilllv)) { return false; }
        int next = now + 1;
        int gold = CheatCost(next, row.m_Money, row.m_MoneyAdd);
        int item1 = CheatCost(next, row.m_SkillItemNum, row.m_SkillItemNumAdd);
        int item2 = CheatCost(next, row.m_SkillItemNum2, row.m_SkillItemNumAdd2);
        if (!Has(s.Account, Gold, gold) || !Has(s.Account, row.m_SkillItemID, item1) || !Has(s.Account, row.m_SkillItemID2, item2)) { return false; }
        Take(s, Gold, gold, RemoveCheat);
        Take(s, row.m_SkillItemID, item1, RemoveCheat);
        Take(s, row.m_SkillItemID2, item2, RemoveCheat);
        hero.CheatSkills[skillType - 1] = (byte)next;
        level = (byte)next;
        Log(s, "hero " + hero.Id + " cheat skill " + skillType + " up to " + next + " for " + gold + " gold");
        return true;
    }

    /// <summary>The cheat order's next level (HeroCheatsOder): the hero's level, two items and gold.</summary>
    static bool UpCheatOrder(Session s, HeroRecord hero, out byte level)
    {
        level = hero.CheatOrder;
        CData_HeroCheatsOder_Element row = ServerTables.Get<CData_HeroCheatsOder>().GetValue_ByHeroIdAndCheatsOderLv(hero.Id, hero.CheatOrder + 1);
        if (row.GetError() || !CheatsOpen(hero) || hero.Level < row.m_NeedLv) { return false; }
        if (!Has(s.Account, Gold, row.m_Money) || !Has(s.Account, row.m_OderItemID, row.m_OderItemNum) || !Has(s.Account, row.m_OderItemID2, row.m_OderItemNum2)) { return false; }
        Take(s, Gold, row.m_Money, RemoveCheat);
        Take(s, row.m_OderItemID, row.m_OderItemNum, RemoveCheat);
        Take(s, row.m_OderItemID2, row.m_OderItemNum2, RemoveCheat);
        hero.CheatOrder++;
        level = hero.CheatOrder;
        Log(s, "hero " + hero.Id + " cheat order up to " + level + " for " + row.m_Money + " gold");
        return true;
    }

    /// <summary>Cheats open at the hero level HeroCheatsLv and the quality HeroCheatsOpen (ParameterConfig).</summary>
    static bool CheatsOpen(HeroRecord hero)
    {
        return hero.Level >= Parameter("HeroCheatsLv") && hero.Quality >= Parameter("HeroCheatsOpen");
    }

    public static int Parameter(string key)
    {
        int value;
        int.TryParse(ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex(key).m_Value, out value);
        return value;
    }

    /// <summary>The skills a reset takes back: the skill and, in turn, every learnt skill whose skill before is one of them (CHeroCheats.InitCancelSkill).</summary>
    public static List<int> CheatChain(HeroRecord hero, int skillType)
    {
        List<int> chain = new List<int> { skillType };
        Dictionary<int, CData_HeroCheats_Element> rows = ServerTables.Get<CData_HeroCheats>().GetValue_ByHeroId(hero.Id);
        for (int i = 0; i < chain.Count; i++)
        {
            foreach (CData_HeroCheats_Element row in rows.Values)
            {
                if (row.m_BeforeSkill == chain[i] && !chain.Contains(row.m_SkillType) && row.m_SkillType - 1 < hero.CheatSkills.Count && hero.CheatSkills[row.m_SkillType - 1] > 0)
                {
                    chain.Add(row.m_SkillType);
                }
            }
        }
        return chain;
    }

    // 1274 -> 5192: u8 result, u8 hero, u8 skill. The chain goes back to level 0 for HeroCheatsResetCost
    // diamonds a skill; the gold and items it cost come back.
    static void CancelHeroCheat(Session s, Packet body)
    {
        byte heroId = body.GetByte();
        byte skillType = body.GetByte();
        HeroRecord hero = Hero(s, heroId);
        bool ok = hero != null && skillType >= 1 && skillType <= hero.CheatSkills.Count && hero.CheatSkills[skillType - 1] > 0;
        List<int> chain = ok ? CheatChain(hero, skillType) : new List<int>();
        int cost = Parameter("HeroCheatsResetCost") * chain.Count;
        ok = ok && Has(s.Account, Diamond, cost);
        if (ok)
        {
            Take(s, Diamond, cost, RemoveCheat);
            Dictionary<int, int> back = new Dictionary<int, int>();
            foreach (int type in chain)
            {
                CData_HeroCheats_Element row = ServerTables.Get<CData_HeroCheats>().GetValue_ByHeroIdAndSkillType(hero.Id, type);
                for (int lv = 1; lv <= hero.CheatSkills[type - 1]; lv++)
                {
                    AddTo(back, Gold, CheatCost(lv, row.m_Money, row.m_MoneyAdd));
                    AddTo(back, row.m_SkillItemID, CheatCost(lv, row.m_SkillItemNum, row.m_SkillItemNumAdd));
                    AddTo(back, row.m_SkillItemID2, CheatCost(lv, row.m_SkillItemNum2, row.m_SkillItemNumAdd2));
                }
                hero.CheatSkills[type - 1] = 0;
            }
            foreach (KeyValuePair<int, int> kv in back) { Give(s, kv.Key, kv.Value, (byte)MoneyFromType.eGCR_CancelHeroCheats); }
            Log(s, "hero " + heroId + " cheat skills " + string.Join(",", chain) + " reset for " + cost + " diamonds");
        }
        else
        {
            Log(s, "refused to reset cheat skill " + skillType + " of hero " + heroId);
        }
        Packet p = new Packet();
        p.PutByte(ok ? CheatOk : CheatRefused);
        p.PutByte(heroId);
        p.PutByte(skillType);
        s.Send(MessageKind.ID_S2C_RES_CANCEL_HERO_CHEAT, p);
    }

    static void AddTo(Dictionary<int, int> sums, int id, int count)
    {
        if (id == 0 || count <= 0) { return; }
        int have;
        sums.TryGetValue(id, out have);
        sums[id] = have + count;
    }
    // ---- suits ----

    /// <summary>The suit a new player wears: its main hero's Suit row that takes no item (0 if it has none).</summary>
    public static byte FreeSuit(byte heroId)
    {
        foreach (CData_Suit_Element row in ServerTables.Get<CData_Suit>().GetAll().Values)
        {
            if (row.m_HeroID == heroId && row.m_SuitUnlockItem == 0) { return (byte)row.m_SuitID; }
        }
        return 0;
    }

    // 1162 -> 5076: u8 suit, u32 the suits owned (a bit a suit id). The main hero's suit is made of its Suit row's item.
    static void CallFashion(Session s, Packet body)
    {
        byte suitId = body.GetByte();
        CData_Suit_Element row = ServerTables.Get<CData_Suit>().GetValue_BySuitID(suitId);
        Account a = s.Account;
        if (a == null || row.GetError() || suitId > 31 || row.m_HeroID != a.MainHeroId || (a.OwnedFashionMask & (1u << suitId)) != 0 || !Has(a, row.m_SuitUnlockItem, row.m_ItemNum))
        {
            Log(s, "refused to make suit " + suitId);
            s.Tip(TipNoItem);
            return;
        }
        Take(s, row.m_SuitUnlockItem, row.m_ItemNum, RemoveFashion);
        a.OwnedFashionMask |= 1u << suitId;
        Log(s, "suit " + suitId + " made for " + row.m_ItemNum + " of item " + row.m_SuitUnlockItem);
        Packet p = new Packet();
        p.PutByte(suitId);
        p.PutUInt(a.OwnedFashionMask);
        s.Send(MessageKind.ID_S2C_CALL_FASHION_RET, p);
    }

    // 1165 -> 5079: u8 suit, now worn; only a suit owned.
    static void ChangeFashion(Session s, Packet body)
    {
        byte suitId = body.GetByte();
        Account a = s.Account;
        if (a == null || suitId > 31 || (a.OwnedFashionMask & (1u << suitId)) == 0)
        {
            Log(s, "refused to wear suit " + suitId);
            s.Tip(TipNoItem);
            return;
        }
        a.FashionId = suitId;
        Log(s, "wears suit " + suitId);
        Packet p = new Packet();
        p.PutByte(suitId);
        s.Send(MessageKind.ID_S2C_CHANGE_FASHION_RET, p);
    }
    // ---- the suits' charm ----

    // 1163 -> 5077: i16 x4, the roll. The SuitCharm row of the player's level: type 1 costs m_Item1, type 2 m_Item2 and
    // gold m_money2, type 3 m_Item3 and diamonds m_diamond3 (each item "id;count"); each stat moves within its
    // m_AddMin..m_AddMax, never below 0 nor past the row's cap.
    static void RandAttr(Session s, Packet body)
    {
        byte useType = body.GetByte();
        Account a = s.Account;
        CData_SuitCharm_Element row = ServerTables.Get<CData_SuitCharm>().GetValue_ByLv(a == null ? 0 : a.Level);
        int[] item = useType == 1 ? row.m_Item1 : useType == 2 ? row.m_Item2 : useType == 3 ? row.m_Item3 : null;
        int moneyId = useType == 2 ? Gold : Diamond;
        int money = useType == 2 ? row.m_money2 : useType == 3 ? row.m_diamond3 : 0;
        if (a == null || row.GetError() || item == null || item.Length < 2 || !Has(a, item[0], item[1]) || !Has(a, moneyId, money))
        {
            Log(s, "refused to roll the charm (type " + useType + ")");
            s.Tip(TipNoItem);
            return;
        }
        Take(s, item[0], item[1], RemoveRandAttr);
        Take(s, moneyId, money, RemoveRandAttr);
        int[] caps = { row.m_Hp, row.m_Att, row.m_LightDef, row.m_DarkDef };
        int[,] range = { { row.m_AddMinHp, row.m_AddMaxHp }, { row.m_AddMinAtt, row.m_AddMaxAtt }, { row.m_AddMinLightDef, row.m_AddMaxLightDef }, { row.m_AddMinDarkDef, row.m_AddMaxDarkDef } };
        Packet p = new Packet();
        for (int i = 0; i < 4; i++)
        {
            int roll = Random.Shared.Next(Math.Min(range[i, 0], range[i, 1]), Math.Max(range[i, 0], range[i, 1]) + 1);
            roll = Math.Max(-a.RandAttrs[i], Math.Min(roll, caps[i] - a.RandAttrs[i]));
            a.LastRandAttrs[i] = (short)roll;
            p.PutShort((short)roll);
        }
        Log(s, "charm rolled " + string.Join(",", a.LastRandAttrs) + " (type " + useType + ")");
        s.Send(MessageKind.ID_S2C_UP_AURE_LEVEL_RET, p);
    }

    // 1195 -> 5110: u8 result, 0 when a roll was there to take (it is added to the stats), else 1.
    static void UseRandAttr(Session s, Packet body)
    {
        Account a = s.Account;
        byte result = 1;
        if (a != null && a.LastRandAttrs.Exists(roll => roll != 0))
        {
            for (int i = 0; i < 4; i++)
            {
                a.RandAttrs[i] = (ushort)(a.RandAttrs[i] + a.LastRandAttrs[i]);
                a.LastRandAttrs[i] = 0;
            }
            result = 0;
            Log(s, "charm stats now " + string.Join(",", a.RandAttrs));
        }
        else
        {
            Log(s, "no charm roll to take");
        }
        Packet p = new Packet();
        p.PutByte(result);
        s.Send(MessageKind.ID_S2C_RES_USE_RAND_ATTR, p);
    }
}
