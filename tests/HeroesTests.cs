using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// One start for the heroes' jobs: the shipped data, a stand-in server, and a new account that the player logs into the
/// city (TestPlayer.ToCity: a male main hero, the pop-outs closed); then the free hero 3 is called from the hero list, as
/// a player does.
/// </summary>
public sealed class HeroesStart : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly string City;

    public HeroesStart()
    {
        Server = TestPlayer.StartServer(Log);
        TestPlayer.ToCity(Server, "Heroes");
        City = TestPlayer.Continue("click " + HeroesTests.HeroList + "\nwait 100\nclick " + HeroesTests.Card(1) + "\nwait 100\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\nscreen\n");
    }

    public Account Account
    {
        get { return TestPlayer.AccountNamed(Server, "Heroes"); }
    }

    /// <summary>Typed commands on the running game (no new start); what they printed.</summary>
    public string Type(string commands)
    {
        return TestPlayer.Continue(commands);
    }

    /// <summary>The server's log lines from now on, while run runs.</summary>
    public List<string> Logged(Action run)
    {
        int from;
        lock (Log) { from = Log.Count; }
        run();
        lock (Log) { return Log.Skip(from).ToList(); }
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

[Collection("Player")]
public class HeroesTests : IClassFixture<HeroesStart>
{
    public const string HeroList = "uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_HeroList";
    const string Detail = "uiRoot/UI_HeroDetailInfo";
    const string Pages = Detail + "/m_Anchor_RightCenter/ButtonPos/";
    const string Attributes = Detail + "/UI_HeroAttribute/m_uipos/GameObject_HeroAtt/";

    readonly HeroesStart m_start;

    public HeroesTests(HeroesStart start)
    {
        m_start = start;
    }

    /// <summary>The k-th card of the hero list (0 the main hero, 1 hero 3, 2 hero 4); the screen numbers the second and later "#2", "#3".</summary>
    public static string Card(int k)
    {
        return "uiRoot/UI_herolist/View/m_heroList/UI_HerolistInfo" + (k == 0 ? string.Empty : "#" + (k + 1));
    }

    /// <summary>From the city to hero 3's detail screen, the commands, then back to the city; what the commands printed.</summary>
    string OnHero3(string commands)
    {
        string shown = m_start.Type("click " + HeroList + "\nwait 50\nclick " + Card(1) + "\nwait 60\n" + commands);
        m_start.Type("click " + Detail + "/m_TopTitle/m_CloseButton\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n");
        return shown;
    }

    public static string Value(string screen, string path)
    {
        string line = screen.Split('\n').Last(l => l.StartsWith("| " + path + " "));
        return line.Substring(line.IndexOf('"') + 1).TrimEnd('\r', '"');
    }

    HeroRecord Hero3
    {
        get { lock (m_start.Server.Lock) { return m_start.Account.Heroes[3]; } }
    }

    [Fact]
    public void TheHeroListShowsTheMainHeroAndTheCalledHeroAndTheOneStillToCall()
    {
        string list = m_start.Type("click " + HeroList + "\nwait 50\nscreen\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n");

        Assert.Contains(Card(0) + "/m_Pos/UI_HeroHead/m_Hero_HeadIcon sprite=head_hero1", list);
        Assert.Contains(Card(1) + "/m_Pos/UI_HeroHead/m_Label_HeroName \"[feffd2]Lancer[-]\"", list);
        // Hero 4 takes 10 soul stones the bag lacks.
        Assert.Contains(Card(2) + "/m_Pos/m_SoulStone/m_Label_SoulStoneNum \"0/10\"", list);
        Assert.Contains(m_start.Log, l => l.Contains("called hero 3 for 0 of item 103"));
    }

    [Fact]
    public void WearingTheSwordTakesItFromTheBagAndRaisesTheAttack()
    {
        int attackBefore = 0;
        string shown = OnHero3("screen\nclick " + Detail + "/UI_HeroEquips/m_UI_pos/m_Button1\nwait 50\nclick uiRoot/UI_ItemInfo/m_Button0\nwait 60\nscreen\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        attackBefore = int.Parse(Value(screens[1], Attributes + "HeroAT/m_Label_AT"));

        // The sword adds its Equip m_Att (6) to the attack shown.
        Assert.Equal(attackBefore + 6, int.Parse(Value(screens[2], Attributes + "HeroAT/m_Label_AT")));
        Assert.Contains(Detail + "/UI_HeroEquips/m_UI_pos/m_Button1/m_IconEquip1 sprite=icon_sword", screens[2]);
        Assert.Equal(1, Hero3.EquipMask & 1);
        lock (m_start.Server.Lock) { Assert.Equal(0, m_start.Account.ItemCount(3001)); }
    }

    [Fact]
    public void EvolvingPaysTheQualityRowsGoldAndRaisesTheAttributesOnTheDetailScreen()
    {
        int gold;
        lock (m_start.Server.Lock) { gold = m_start.Account.Gold; }
        byte quality = Hero3.Quality;
        string shown = OnHero3("screen\nclick " + Pages + "m_EvolutionButton\nwait 50\n" +
            "click " + Detail + "/UI_HeroEvolutionNew/m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Button_up\nwait 60\n" +
            "click " + Pages + "m_EquipsButton\nwait 50\nscreen\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);

        // HeroQuality 3/1 has 10 more hp and 2 more attack than 3/0.
        Assert.Equal(int.Parse(Value(screens[1], Attributes + "m_HeroHP/m_Label_HP")) + 10, int.Parse(Value(screens[2], Attributes + "m_HeroHP/m_Label_HP")));
        Assert.Equal(int.Parse(Value(screens[1], Attributes + "HeroAT/m_Label_AT")) + 2, int.Parse(Value(screens[2], Attributes + "HeroAT/m_Label_AT")));
        Assert.Equal(quality + 1, Hero3.Quality);
        lock (m_start.Server.Lock) { Assert.Equal(gold - 100, m_start.Account.Gold); }
    }

    [Fact]
    public void ASkillGoesUpAfterThePotionRaisesTheHerosLevelAndNotBefore()
    {
        List<string> refused = m_start.Logged(() => OnHero3("click " + Pages + "m_SkillButton\nwait 50\n" +
            "click " + Detail + "/UI_HeroSkills/m_UI_Pos/m_skill0/m_skillUp0/m_Button_Up0\nwait 60\n"));
        Assert.Contains(refused, l => l.Contains("refused to level skill 201 of hero 3 (1)"));
        Assert.Equal(1, Hero3.SkillLevels[0]);

        string shown = OnHero3("click " + Detail + "/UI_HeroAttribute/m_uipos/m_Button_addexp\nwait 50\nclick uiRoot/UI_heroAddExp/View/m_heroList/3\nwait 60\n" +
            "click uiRoot/UI_heroAddExp/View/m_CloseButton\nwait 30\nclick " + Pages + "m_SkillButton\nwait 50\nclick " + Detail + "/UI_HeroSkills/m_UI_Pos/m_skill0/m_skillUp0/m_Button_Up0\nwait 60\nscreen\n");

        Assert.Contains(Detail + "/UI_HeroSkills/m_UI_Pos/m_SkillIcon/skillIcon0/m_Label_skillLV0 \"Lv.2\"", shown);
        Assert.Equal(2, Hero3.Level);
        Assert.Equal(2, Hero3.SkillLevels[0]);
    }
}

/// <summary>
/// The rules the hero jobs rest on, through the stand-in's handlers on a connection of their own (a record set up by the
/// test, the replies read back as the client gets them) and through the client's own attribute count on the shipped rows.
/// </summary>
[Collection("Player")]
public class HeroRulesTests : IDisposable
{
    readonly GameServer m_server;
    readonly Peer m_peer;
    readonly List<string> m_log = new List<string>();

    public HeroRulesTests()
    {
        m_server = new GameServer(AppContext.BaseDirectory);
        m_server.Log = line => { lock (m_log) { m_log.Add(line); } };
        m_peer = Peer.Direct(m_server, new Account { Key = "1:rules", Name = "Rules", MainHeroId = 1, Gold = 1000 });
        Record.Heroes[3] = Heroes.NewHero(3, 0);
    }

    public void Dispose()
    {
        m_peer.Dispose();
    }

    Account Record { get { return m_peer.Account; } }
    HeroRecord Hero3 { get { return Record.Heroes[3]; } }

    static Packet Reply(List<KeyValuePair<MessageKind, Packet>> replies, MessageKind kind)
    {
        return replies.Single(r => r.Key == kind).Value;
    }

    [Fact]
    public void WearingNeedsTheSlotsItemInTheBagTheHerosLevelAndAnEmptySlot()
    {
        Func<byte, byte, byte> wear = (hero, slot) =>
            Reply(m_peer.Ask(MessageKind.ID_C2S_WEAREQUIP, p => { p.PutByte(hero); p.PutByte(slot); }), MessageKind.ID_S2C_WEAREQUIP).GetByte();

        Assert.Equal(3, wear(3, 0));                        // Ret_NoEquip: 3001 is not in the bag
        Record.AddItem(3001, 1);
        Record.AddItem(3011, 1);
        Assert.Equal(2, wear(4, 0));                        // Ret_NoHero
        Assert.Equal(0, wear(3, 0));                        // Ret_Success
        Assert.Equal(1, wear(3, 0));                        // Ret_HasEquip
        Assert.Equal(0, Record.ItemCount(3001));
        Assert.Equal(1, Hero3.EquipMask);
        Hero3.Stage = 2;                                    // the stage 2 sword (3011) needs level 10
        Hero3.EquipMask = 0;
        Assert.Equal(4, wear(3, 0));                        // Ret_Error
        Assert.Equal(1, Record.ItemCount(3011));
    }

    [Fact]
    public void ASkillLevelCostsTheClientsGoldAndStaysBelowTheHerosLevel()
    {
        CData_Skill_Element skill = ServerTables.Get<CData_Skill>().GetValue_BySkillID(201);
        for (int level = 1; level < 70; level += 17)
        {
            Assert.Equal(StaticMethod.GetSkillNeedGold(skill.m_NeedGold, skill.m_NeedGoldLv, level), Heroes.SkillGold(skill, level));
        }
        Func<byte> up = () => Reply(m_peer.Ask(MessageKind.ID_C2S_UP_SKILL_LEVEL, p => { p.PutByte(3); p.PutUInt(201); p.PutByte(0); }), MessageKind.ID_S2C_UP_SKILL_LEVEL).GetByte();

        Assert.Equal(1, up());                              // Ret_Enough_HeroLv: level 1 at skill level 1
        Hero3.Level = 3;
        Record.Gold = Heroes.SkillGold(skill, 1) - 1;
        Assert.Equal(2, up());                              // Ret_Enough_Money
        Record.Gold = Heroes.SkillGold(skill, 1);
        Assert.Equal(0, up());
        Assert.Equal(0, Record.Gold);
        Assert.Equal(2, Hero3.SkillLevels[0]);
    }

    [Fact]
    public void EvolvingPaysTheCurrentQualitysItemsAndGoldUpToTheLastStep()
    {
        CData_HeroQuality_Element step1 = ServerTables.Get<CData_HeroQuality>().GetValue_ByIDAndQualityLv(3, 1);
        Func<byte> evolve = () => Reply(m_peer.Ask(MessageKind.ID_C2S_UPDATEQUALITY, p => { p.PutByte(3); p.PutByte(0); }), MessageKind.ID_S2C_UPDATEQUALITY).GetByte();

        Assert.Equal(0, evolve());                          // quality 0 -> 1 costs gold only
        Assert.Equal(1000 - 100, Record.Gold);
        Assert.Equal(1, evolve());                          // Ret_Enough_Equip: two soul stones 103
        Record.AddItem(step1.m_CostItemID, step1.m_CostItemNum);
        Record.Gold = step1.m_Money - 1;
        Assert.Equal(5, evolve());                          // Ret_Enough_Money
        Record.Gold = step1.m_Money;
        Assert.Equal(0, evolve());
        Assert.Equal(2, Hero3.Quality);
        Assert.Equal(0, Record.ItemCount(step1.m_CostItemID));
        Hero3.Quality = 10;
        Assert.Equal(3, evolve());                          // Ret_LvFull: no quality 11
    }

    [Fact]
    public void IntensifyingPaysTheLevelsRowAndARefusalIsATip()
    {
        CData_EquipIntensify_Element row = ServerTables.Get<CData_EquipIntensify>().GetValue_ByTypeAndIntenLv(1, 0);
        Record.Gold = row.m_Money - 1;
        List<KeyValuePair<MessageKind, Packet>> refused = m_peer.Ask(MessageKind.ID_C2S_UPGRID_LEVEL, p => { p.PutByte(3); p.PutByte(1); });
        Assert.Equal(20, Reply(refused, MessageKind.ID_S2C_SHOWMSG).GetByte());
        Assert.Equal(0, Hero3.EquipLevels[0]);

        Record.Gold = row.m_Money;
        Packet done = Reply(m_peer.Ask(MessageKind.ID_C2S_UPGRID_LEVEL, p => { p.PutByte(3); p.PutByte(1); }), MessageKind.ID_S2C_UPGRID_LEVEL);
        Assert.Equal(101, done.GetUShort());                // slot 1, level 1
        Assert.Equal(0, done.GetByte());                    // not doubled (m_DoubleRate 0)
        Assert.Equal(1, Hero3.EquipLevels[0]);
        Assert.Equal(0, Record.Gold);
        // Level 1 needs hero level 1 (m_Needlv): refused at level 0.
        Hero3.Level = 0;
        Assert.Equal(15, Reply(m_peer.Ask(MessageKind.ID_C2S_UPGRID_LEVEL, p => { p.PutByte(3); p.PutByte(1); }), MessageKind.ID_S2C_SHOWMSG).GetByte());
    }

    [Fact]
    public void TheStageRisesWithAllFiveSlotsWornForTheStagesGoldAndEmptiesThem()
    {
        CData_HeroEquip_Element stage0 = ServerTables.Get<CData_HeroEquip>().GetValue_ByIDAndLevel(3, 0);
        Func<byte> raise = () => Reply(m_peer.Ask(MessageKind.ID_C2S_UPDATEQUALITY, p => { p.PutByte(3); p.PutByte(1); }), MessageKind.ID_S2C_UPDATEQUALITY).GetByte();

        Hero3.EquipMask = 15;
        Assert.Equal(1, raise());                           // Ret_Enough_Equip: slot 5 empty
        Hero3.EquipMask = 31;
        Record.Gold = stage0.m_Money - 1;
        Assert.Equal(5, raise());                           // Ret_Enough_Money
        Record.Gold = stage0.m_Money;
        Assert.Equal(0, raise());
        Assert.Equal(1, Hero3.Stage);
        Assert.Equal(0, Hero3.EquipMask);
        Assert.Equal(0, Record.Gold);
        // Skill 202 (the second skill level) opens at stage 1, as UIHeroEquips.UnlockSkill has it.
        Assert.Equal(new byte[] { 1, 1, 0, 0 }, Hero3.SkillLevels);
    }

    [Fact]
    public void ASuitIsMadeOfItsPiecesOnceAndOnlyAnOwnedSuitIsWorn()
    {
        Func<byte, MessageKind> make = id => m_peer.Ask(MessageKind.ID_C2S_CALL_FASHION_REQ, p => p.PutByte(id)).Last().Key;
        Func<byte, MessageKind> wear = id => m_peer.Ask(MessageKind.ID_C2S_CHANGE_FASHION_REQ, p => p.PutByte(id)).Single().Key;

        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, wear(1));
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, make(1));  // five pieces 3901 missing
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, make(3));  // the female hero's suit
        Record.AddItem(3901, 5);
        Assert.Equal(MessageKind.ID_S2C_CALL_FASHION_RET, make(1));
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, make(1));  // made already
        Assert.Equal(MessageKind.ID_S2C_CHANGE_FASHION_RET, wear(1));
        Assert.Equal(2u, Record.OwnedFashionMask);
        Assert.Equal(1, Record.FashionId);
        Assert.Equal(0, Record.ItemCount(3901));
    }

    [Fact]
    public void TheCharmRollCostsItsStoneStaysInTheRowsRangeAndIsTakenOnlyWhenUsed()
    {
        CData_SuitCharm_Element row = ServerTables.Get<CData_SuitCharm>().GetValue_ByLv(28);
        Record.Level = 28;
        // Nothing rolled: nothing to take (1).
        Assert.Equal(1, Reply(m_peer.Ask(MessageKind.ID_C2S_REQ_USE_RAND_ATTR, p => { }), MessageKind.ID_S2C_RES_USE_RAND_ATTR).GetByte());
        Assert.Equal(MessageKind.ID_S2C_SHOWMSG, m_peer.Ask(MessageKind.ID_C2S_REQ_RAND_ATTR, p => p.PutByte(1)).Single().Key);
        Record.AddItem(row.m_Item1[0], row.m_Item1[1]);
        Packet roll = Reply(m_peer.Ask(MessageKind.ID_C2S_REQ_RAND_ATTR, p => p.PutByte(1)), MessageKind.ID_S2C_UP_AURE_LEVEL_RET);
        short hp = roll.GetShort();
        short attack = roll.GetShort();
        Assert.InRange(hp, row.m_AddMinHp, row.m_AddMaxHp);
        Assert.InRange(attack, row.m_AddMinAtt, row.m_AddMaxAtt);
        Assert.Equal(0, Record.ItemCount(row.m_Item1[0]));
        Assert.Equal(0, Record.RandAttrs[0]);

        Assert.Equal(0, Reply(m_peer.Ask(MessageKind.ID_C2S_REQ_USE_RAND_ATTR, p => { }), MessageKind.ID_S2C_RES_USE_RAND_ATTR).GetByte());
        Assert.Equal(hp, (short)Record.RandAttrs[0]);
        Assert.Equal(attack, (short)Record.RandAttrs[1]);
        Assert.Equal(0, Record.LastRandAttrs[0]);
    }

    [Fact]
    public void OtherSoulStonesComposeIntoTheHerosStepStoneByTheirValueForGold()
    {
        // ComposeSoul: hero 3's step stone (103) takes 20 of value, a stone of 104 is worth 10, for 50 gold a stone made.
        Action<int, uint> compose = (item, count) => m_peer.Ask(MessageKind.ID_C2S_USE_ITEM, p => { p.PutByte(3); p.PutUInt((uint)item); p.PutUInt(count); });
        Record.AddItem(104, 5);
        Record.Gold = 60;
        compose(104, 3);                                    // not a whole stone's worth
        compose(104, 4);                                    // two stones need 100 gold
        compose(103, 2);                                    // the step stone itself
        Assert.Equal(5, Record.ItemCount(104));
        Assert.Equal(0, Record.ItemCount(103));
        compose(104, 2);
        Assert.Equal(3, Record.ItemCount(104));
        Assert.Equal(1, Record.ItemCount(103));
        Assert.Equal(10, Record.Gold);
    }

    [Fact]
    public void ASoulComposesStepStoneComesFirstAndTheStonesUsedLastAsAUseOnWhichTheClientRefreshesThePanel()
    {
        Record.AddItem(104, 2);
        List<ChangeBagWrap> bags = m_peer.Ask(MessageKind.ID_C2S_USE_ITEM, p => { p.PutByte(3); p.PutUInt(104); p.PutUInt(2); })
            .Where(r => r.Key == MessageKind.ID_S2C_CHANGE_BAG).Select(r => (ChangeBagWrap)PackUtil.Unpack(typeof(ChangeBagWrap), r.Value)).ToList();
        Assert.Equal(2, bags.Count);
        Assert.Equal(0, bags[0].ucReason);
        Assert.Equal(103, bags[0].m_bagMsgs.Single().usItemID);
        Assert.Equal(1, bags[0].m_bagMsgs.Single().iItemNum);
        Assert.Equal((byte)ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Use, bags[1].ucReason);
        Assert.Equal(104, bags[1].m_bagMsgs.Single().usItemID);
        Assert.Equal(-2, bags[1].m_bagMsgs.Single().iItemNum);
    }

    [Fact]
    public void EachHeroOfTheListHasItsStepsFromZeroAndEveryMaterialTheHeroJobsAskForHasASourceInPlay()
    {
        // Sources: a stage's drops, a recipe, a shop's goods, a chest, the tavern, a new player's bag.
        HashSet<int> sources = new HashSet<int>();
        foreach (CData_EctypeCfg_Element stage in ServerTables.Get<CData_EctypeCfg>().GetAll().Values)
        {
            sources.UnionWith(stage.m_ItemAward.Where((id, i) => i % 2 == 0));
            sources.UnionWith(stage.m_RandomAward.Where((id, i) => i % 3 == 0));
        }
        sources.UnionWith(ServerTables.Get<CData_Compose>().GetAll().Keys);
        sources.UnionWith(ServerTables.Get<CData_ShopGoods>().GetAll().Values.SelectMany(shop => shop.Values).Select(g => g.m_ItemID));
        sources.UnionWith(ServerTables.Get<CData_Present>().GetAll().Values.SelectMany(c => new[] { c.m_ItemID1, c.m_ItemID2, c.m_ItemID3, c.m_ItemID4, c.m_ItemID5 }));
        sources.UnionWith(ServerTables.Get<CData_Luckdraw>().GetAll().Values.SelectMany(d => d.m_HeroSoulID));
        sources.UnionWith(ServerTables.Get<CData_ParameterConfig>().GetValue_ByIndex("NewPlayerItems").m_Value.Split(';').Select(pair => int.Parse(pair.Split(':')[0])));

        List<int> needed = new List<int>();
        List<int> heroes = new List<int> { 1, 2 };
        foreach (CData_HeroAdd_Element add in ServerTables.Get<CData_HeroAdd>().GetAll().Values)
        {
            heroes.Add(add.m_ID);
            if (add.m_CostItemNum1 > 0) { needed.Add(add.m_CostItemID1); }
        }
        CData_ComposeSoul souls = ServerTables.Get<CData_ComposeSoul>();
        foreach (int hero in heroes)
        {
            Dictionary<int, CData_HeroQuality_Element> steps = ServerTables.Get<CData_HeroQuality>().GetValue_ByID(hero);
            Assert.Equal(Enumerable.Range(0, steps.Count), steps.Keys.OrderBy(k => k));
            foreach (CData_HeroQuality_Element step in steps.Values.Where(q => q.m_CostItemNum > 0))
            {
                // The main heroes' stones are made of the others' on the evolution screen (ComposeSoul).
                if (hero <= 2) { Assert.Equal(1, souls.GetValue_BySoulID(step.m_CostItemID).m_IsComp); }
                else { needed.Add(step.m_CostItemID); }
            }
            CData_HeroEquip_Element stage0 = ServerTables.Get<CData_HeroEquip>().GetValue_ByIDAndLevel(hero, 0);
            Assert.False(stage0.GetError());
            needed.AddRange(new[] { stage0.m_EquipID1, stage0.m_EquipID2, stage0.m_EquipID3, stage0.m_EquipID4, stage0.m_EquipID5 });
        }
        needed.AddRange(ServerTables.Get<CData_Suit>().GetAll().Values.Where(suit => suit.m_ItemNum > 0).Select(suit => suit.m_SuitUnlockItem));
        needed.AddRange(ServerTables.Get<CData_SuitCharm>().GetAll().Values.SelectMany(c => new[] { c.m_Item1, c.m_Item2, c.m_Item3 }).Where(i => i.Length > 1).Select(i => i[0]));
        Assert.DoesNotContain(needed, id => !sources.Contains(id));
    }

    [Fact]
    public void CallingAHeroTakesItsSoulStonesAndARefusalGivesNoHero()
    {
        Assert.Equal(19, Reply(m_peer.Ask(MessageKind.ID_C2S_CALLHERO, p => p.PutByte(4)), MessageKind.ID_S2C_SHOWMSG).GetByte());
        Assert.False(Record.Heroes.ContainsKey(4));

        Record.AddItem(104, 10);
        Packet added = Reply(m_peer.Ask(MessageKind.ID_C2S_CALLHERO, p => p.PutByte(4)), MessageKind.ID_S2C_ADDHERO);
        Assert.Equal(4, added.GetByte());
        Assert.Equal(0, Record.ItemCount(104));
        Assert.Equal(new byte[] { 1, 0, 0, 0 }, Record.Heroes[4].SkillLevels);
        Assert.Equal(5, Record.Heroes[4].EquipLevels.Count);
    }
}

/// <summary>The client's own count of a hero's attributes (Class_HeroProperty) on the shipped rows.</summary>
[Collection("Player")]
public class HeroAttributeTests : IDisposable
{
    static readonly Type[] s_tables = { typeof(CData_Hero), typeof(CData_HeroQuality), typeof(CData_HeroEquip), typeof(CData_Equip), typeof(CData_EquipIntensify),
        typeof(CData_Item), typeof(CData_Skill), typeof(CData_RelationShip), typeof(CData_SuitCharm), typeof(CData_HeroCheats) };
    readonly Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> m_heroes = UnitySystemConf.SystemData.m_heroInfos;

    public HeroAttributeTests()
    {
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        try
        {
            foreach (Type t in s_tables)
            {
                CData_VirBase table = (CData_VirBase)t.GetMethod("GetInstance").Invoke(null, null);
                table.LoadData(File.ReadAllText(Path.Combine(TestPlayer.Repo, "UnitySystemConf/Tables", t.Name.Substring("CData_".Length) + ".txt")));
            }
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    /// <summary>The tables' instances go (the next GetInstance makes an empty one), so no other test sees these rows.</summary>
    public void Dispose()
    {
        foreach (Type t in s_tables)
        {
            foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
            {
                if (f.FieldType == t) { f.SetValue(null, null); }
            }
        }
        UnitySystemConf.SystemData.m_heroInfos = m_heroes;
        Data_HeroProperty.GetData().Clear();
    }

    [Fact]
    public void AHerosAttackAndHpAreTheSumOfItsRowsWithTheLevelsGrowth()
    {
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(3);
        CData_HeroQuality_Element quality = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(3, 1);
        CData_HeroEquip_Element stage = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(3, 0);
        CData_Equip_Element sword = CData_Equip.GetInstance().GetValue_ByEquipID(stage.m_EquipID1);
        CData_EquipIntensify_Element slot1 = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(1, 2);
        UnitySystemConf.SystemData.HeroKeyInfo info = new UnitySystemConf.SystemData.HeroKeyInfo();
        info.Init();
        info.m_heroID = 3;
        info.m_heroLevel = 3;
        info.m_heroQuality = 1;
        info.m_heroEquips = 1;
        info.m_heroEquipIntensify.AddRange(new[] { 2, 0, 0, 0, 0 });
        info.m_heroSkills.AddRange(new[] { 1, 0, 0, 0 });
        info.m_vecCheatSkill.AddRange(new byte[] { 0, 0 });
        UnitySystemConf.SystemData.m_heroInfos = new Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> { { 3, info } };
        Data_HeroProperty.GetData().Clear();

        Class_HeroProperty property = new Class_HeroProperty();
        property.Init(3);

        // The worn sword adds its attack and the slot's intensify percent of it (truncated); the slot's level adds its own.
        float attack = hero.m_Att + quality.m_Att + stage.m_Att + sword.m_Att + (int)(sword.m_Att * slot1.m_Percent / 100f) + slot1.m_Att;
        Assert.Equal((attack + hero.m_AttGrowth * 2) * (1 + (hero.m_AttPer + quality.m_AttPer) / 1000f),
            property.m_heroFinalProperty[(int)CData_Hero_Element.emAttr.EA_Att]);
        Assert.Equal(hero.m_Hp + quality.m_Hp + stage.m_Hp + hero.m_HpGrowth * 2, property.m_heroFinalProperty[(int)CData_Hero_Element.emAttr.EA_Hp]);
    }
}

/// <summary>
/// A start for the intensify page, which the hero detail opens from player level 20 (FunctionOpenLvl PN_IntensifyButton):
/// the stand-in makes new players at level 20 (its --level setting), the main hero at the player's level.
/// </summary>
public sealed class HeroesLevel20Start : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly Account Account;

    public HeroesLevel20Start()
    {
        Server = TestPlayer.StartServer(Log);
        Server.NewPlayerLevel = 20;
        TestPlayer.Ship(Server.HttpPort);
        TestPlayer.Play(TestPlayer.OpeningCommands);
        lock (Server.Lock)
        {
            Account = Server.Accounts.Values.Single();
        }
        Type("click uiRoot/UI_CreatePlayer/m_Button_Male\nclick uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\n" + TestPlayer.OpeningEndCommands + "wait 125\n" + TestPlayer.ClosePopOutsCommands);
    }

    public string Type(string commands)
    {
        return TestPlayer.Continue(commands);
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

[Collection("Player")]
public class HeroIntensifyTests : IClassFixture<HeroesLevel20Start>
{
    readonly HeroesLevel20Start m_start;

    public HeroIntensifyTests(HeroesLevel20Start start)
    {
        m_start = start;
    }

    [Fact]
    public void TheWornSwordsSlotIsIntensifiedForItsRowsGoldAndTheAttackRisesUntilTheGoldIsShort()
    {
        const string Detail = "uiRoot/UI_HeroDetailInfo";
        const string Page = Detail + "/UI_HeroEquipIntensifyInfo/m_UI_Pos/m_RightCenter/";
        const string Attack = Detail + "/UI_HeroAttribute/m_uipos/GameObject_HeroAtt/HeroAT/m_Label_AT";
        int gold = m_start.Account.Gold;
        string worn = m_start.Type("click " + HeroesTests.HeroList + "\nwait 50\nclick " + HeroesTests.Card(0) + "\nwait 60\n" +
            "click " + Detail + "/UI_HeroEquips/m_UI_pos/m_Button1\nwait 50\nclick uiRoot/UI_ItemInfo/m_Button0\nwait 60\nscreen\n" +
            "click " + Detail + "/m_Anchor_RightCenter/ButtonPos/m_IntensifyButton\nwait 50\nscreen\n");
        Assert.Contains(Page + "GameObject_AttlistPos/GameObject_ResourcePos/GameObject_OneTimeNeed/m_Label_OneTimeneedGoldNum \"50\"", worn);

        string raised = m_start.Type("click " + Page + "GameObject_AttlistPos/m_Button_OneTimeup\nwait 60\nscreen\n" +
            "click " + Detail + "/m_Anchor_RightCenter/ButtonPos/m_EquipsButton\nwait 50\nscreen\n");

        // EquipIntensify 1/0 costs 50 gold; level 1 adds 2 attack (and 5% of the sword's 6, truncated to 0).
        Assert.Contains(Page + "GameObject_IntensifyProgress/m_Label_intensifyLv \"1/10\"", raised);
        Assert.Equal(HeroesTests.Value(worn, Attack), (int.Parse(HeroesTests.Value(raised, Attack)) - 2).ToString());
        lock (m_start.Server.Lock)
        {
            Assert.Equal(1, m_start.Account.Heroes[1].EquipLevels[0]);
            Assert.Equal(gold - 50, m_start.Account.Gold);
        }

        // Levels 2-5 (each needing the hero's level, the main hero's being the player's 20) cost 100, 150, 200 and 250;
        // level 6's 300 is more than the 250 left: the page shows it short and the client's own check refuses it,
        // opening where gold comes from; nothing is sent.
        string up = "click " + Page + "GameObject_AttlistPos/m_Button_OneTimeup\nwait 60\n";
        string spent = m_start.Type("click " + Detail + "/m_Anchor_RightCenter/ButtonPos/m_IntensifyButton\nwait 50\n" + up + up + up + up + "screen\n");
        Assert.Contains(Page + "GameObject_IntensifyProgress/m_Label_intensifyLv \"5/10\"", spent);
        Assert.Contains(Page + "GameObject_AttlistPos/GameObject_ResourcePos/GameObject_OneTimeNeed/m_Label_OneTimeneedGoldNum \"[ff0404]300[-]\"", spent);
        string refused = m_start.Type(up + "screen\nclick uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/m_Button_FromBack\nwait 10\n");
        Assert.Contains("| uiRoot/UI_ItemFromInfo/m_uipos/m_Label_ItemName \"Gold\"", refused);
        Assert.Contains(Page + "GameObject_IntensifyProgress/m_Label_intensifyLv \"5/10\"", refused);
        lock (m_start.Server.Lock)
        {
            Assert.Equal(5, m_start.Account.Heroes[1].EquipLevels[0]);
            Assert.Equal(gold - 750, m_start.Account.Gold);
        }
        lock (m_start.Log)
        {
            Assert.DoesNotContain(m_start.Log, line => line.Contains("intensified to 6") || line.Contains("refused to intensify"));
        }
    }
}

/// <summary>
/// A female player's start at level 28, where the charm opens (FunctionOpenLvl PN_CharmButton): the suit and charm pages
/// with nothing gathered; then, the test's own call giving the record what the campaign's job brings (its first map won
/// and the Hill Road, 201, won with three stars), the Hill Road swept ten times from the map as a player does; then the
/// second suit made of its pieces and worn, the charm rolled and taken, hero 4 called from its stones and hero 3 evolved
/// through its first band. What each step printed and the server's log are kept for the tests.
/// </summary>
public sealed class HeroesSuitStart : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly string Pages, Swept, Suit, Heroes;

    public const string Suits = "uiRoot/UI_RoleFrame/UI_Suit/m_GameObject_Suit/";
    public const string Robe = Suits + "m_Anchor_Suit_Right/GameObject_SuitInfo/m_Sprite_SuitBG/DragBox/m_Panel/UI_SuitInfo#2";
    public const string Charm = "uiRoot/UI_RoleFrame/UI_Charm/m_uipos/";
    const string Lead = "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Lead\nwait 30\n";
    const string ToCharm = "click uiRoot/UI_RoleFrame/m_uipos/m_Anchor_Left/ButtonPos/m_CharmButton\nwait 30\n";
    const string Roll = "click " + Charm + "CharmUpType/m_Button_CharmUp\nwait 30\n";
    const string Take = "click " + Charm + "CharmUpType/m_Button_CharmUpConfirm\nwait 30\n";
    const string CloseRole = "click uiRoot/UI_RoleFrame/m_uipos/m_TopBG/m_CloseButton\nwait 30\n";
    const string Evolution = "uiRoot/UI_HeroDetailInfo/UI_HeroEvolutionNew/m_UI_Pos/";

    public HeroesSuitStart()
    {
        Server = TestPlayer.StartServer(Log);
        Server.NewPlayerLevel = 28;
        TestPlayer.ToCity(Server, "Lyra", true);
        Pages = TestPlayer.Continue(Lead + "screen\nclick " + Robe + "\nwait 10\nclick " + Suits + "m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Button_SuitUp\nwait 30\nscreen\n" +
            "click uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/m_Button_FromBack\nwait 10\n" + ToCharm + "screen\n" + Roll + "screen\n" + Take + CloseRole);
        lock (Server.Lock)
        {
            Account a = Account;
            foreach (int stage in new[] { 101, 102, 103, 201 }) { a.StageStars[stage] = 3; }
            a.CurrentMap = 2;
            a.CurrentStage = 0;
        }
        Swept = TestPlayer.Continue(TestPlayer.LogOutAndInCommands + TestPlayer.ClosePopOutsCommands +
            "click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_MissionEnter\nwait 300\n" +
            "click uiRoot/MapFrame/m_GameObject_MapList/m_Button_ShowMapList\nwait 30\nclick uiRoot/MapFrame/m_GameObject_MapList/m_MapButton/m_Button_GoMap(Clone)#2\nwait 300\n" +
            "click uiRoot/MapFrame/m_Three_Root/Flag/MapPoint_normal/3\nwait 100\nclick " + CampaignStart.Pass + "m_GameObject_Sweep/m_sweepTimes\nwait 200\nscreen\n" +
            "click uiRoot/UI_EctypeSweepInfo/m_uipos/m_Button_Close\nwait 30\nclick uiRoot/UI_EctypePass/m_uipos/m_TopTitle/m_Close\nwait 30\nclick uiRoot/MapFrame/m_BackHome\nwait 300\n");
        Suit = TestPlayer.Continue(Lead + "click " + Robe + "\nwait 10\nclick " + Suits + "m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Button_SuitUp\nwait 30\nscreen\n" +
            "click " + Suits + "m_Anchor_Suit_Left/m_Button_SuitGetOn\nwait 30\nscreen\n" + ToCharm + Roll + "screen\n" + Take + "screen\n" + CloseRole);
        string up = "click " + Evolution + "m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Button_up\nwait 40\n";
        Heroes = TestPlayer.Continue("click " + HeroesTests.HeroList + "\nwait 100\nclick " + HeroesTests.Card(1) + "\nwait 100\nclick uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 50\n" +
            "screen\nclick " + HeroesTests.Card(2) + "\nwait 100\nscreen\nclick uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 50\n" +
            "click " + HeroesTests.Card(1) + "\nwait 100\nclick uiRoot/UI_HeroDetailInfo/m_Anchor_RightCenter/ButtonPos/m_EvolutionButton\nwait 50\n" +
            string.Concat(Enumerable.Repeat(up, 9)) + "screen\nclick " + Evolution + "m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Button_Bigup\nwait 60\nscreen\nwait 150\n" +
            "click uiRoot/UI_HeroDetailInfo/UI_HeroEvolutionNew/UI_EvolutionSucceed/m_UI_pos/m_Button_closed\nwait 30\nscreen\n");
    }

    public Account Account
    {
        get { return TestPlayer.AccountNamed(Server, "Lyra"); }
    }

    public bool Logged(string text)
    {
        lock (Log) { return Log.Exists(line => line.Contains(text)); }
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

[Collection("Player")]
public class HeroSuitTests : IClassFixture<HeroesSuitStart>
{
    readonly HeroesSuitStart m_start;

    public HeroSuitTests(HeroesSuitStart start)
    {
        m_start = start;
    }

    /// <summary>The k-th screen a run of commands printed.</summary>
    internal static string Screen(string shown, int k)
    {
        return shown.Split(new[] { "== screen" }, StringSplitOptions.None)[k];
    }

    [Fact]
    public void AFemalePlayerWearsHerFreeSuitAndOpensTheSuitAndCharmPagesWhichRefuseWithoutMaterials()
    {
        // The female hero's free suit (Suit 2) is worn; the Mage Robe takes five pieces, which the source panel says where to find.
        Assert.Contains(HeroesSuitStart.Suits + "m_Anchor_Suit_Left/GameObject_CurSuitDetail/GameObject_CurSuitDetailName/m_Label_CurSuitDetailName \"Travel Dress\"", Screen(m_start.Pages, 1));
        Assert.Contains(HeroesSuitStart.Robe + "/m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum \"0/5\"", Screen(m_start.Pages, 1));
        Assert.Contains("/UI_ItemFromList/m_Label_ItemFromString \"Dropped on the Hill Road\"", Screen(m_start.Pages, 2));
        // The charm's four stats at 0 of the level's caps; a roll without a Charm Stone is refused, and so is taking no roll.
        Assert.Contains(HeroesSuitStart.Charm + "CharmGroup/Charm1/m_Label_CharmProNum1 \"0/500\"", Screen(m_start.Pages, 3));
        Assert.Contains("m_Label_MessageTip \"Not enough items.\"", Screen(m_start.Pages, 4));
        Assert.True(m_start.Logged("refused to roll the charm (type 1)"));
        Assert.True(m_start.Logged("no charm roll to take"));
    }

    [Fact]
    public void TheHillRoadsSweepsGatherThePiecesForTheSecondSuitWhichIsMadeAndWornAndTheCharmStoneForARoll()
    {
        Assert.True(m_start.Logged("drops 2001 x1, 103 x2, 104 x2, 40 x1, 3901 x1, 3902 x1"));
        Assert.True(m_start.Logged("suit 3 made for 5 of item 3902"));
        Assert.True(m_start.Logged("wears suit 3"));
        // Worn: the wear button goes; the charm's roll is added to its stats once taken.
        Assert.Contains(HeroesSuitStart.Suits + "m_Anchor_Suit_Left/m_Button_SuitGetOn [click]", Screen(m_start.Suit, 1));
        Assert.DoesNotContain("m_Button_SuitGetOn", Screen(m_start.Suit, 2));
        Assert.Contains(HeroesSuitStart.Charm + "CharmMetLeft/m_Label_MetLeftNum \"9\"", Screen(m_start.Suit, 3));
        lock (m_start.Server.Lock)
        {
            Account a = m_start.Account;
            Assert.Equal(3, a.FashionId);
            Assert.Equal(1u << 3, a.OwnedFashionMask);
            Assert.Contains(HeroesSuitStart.Charm + "CharmGroup/Charm1/m_Label_CharmProNum1 \"" + a.RandAttrs[0] + "/500\"", Screen(m_start.Suit, 4));
            Assert.InRange(a.RandAttrs[0], 10, 100);
            Assert.Equal(new short[4], a.LastRandAttrs.ToArray());
        }
    }

    [Fact]
    public void AHeroIsCalledFromTheGatheredStonesAndTheFirstBandsLastStepShowsTheEvolutionsSuccessThenTheTopBand()
    {
        Assert.Contains(HeroesTests.Card(2) + "/m_Pos/m_SoulStone/m_Label_SoulStoneNum \"20/10\"", Screen(m_start.Heroes, 1));
        Assert.True(m_start.Logged("called hero 4 for 10 of item 104"));
        Assert.Contains("uiRoot/UI_HeroGet/m_uipos/m_GameObject_Title/m_Label_Title1 \"New hero: Archer\"", Screen(m_start.Heroes, 2));
        // Quality 9's step is the band's last (the big button), and quality 10 opens UIEvolutionSucceed.
        Assert.Contains("m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Button_Bigup [click]", Screen(m_start.Heroes, 3));
        Assert.Contains("/UI_EvolutionSucceed/m_UI_pos/m_Title/m_Label_Evolution1 \"Veteran\"", Screen(m_start.Heroes, 4));
        Assert.True(m_start.Logged("hero 3 evolved to quality 10 for 100 gold"));
        // Closed, the page shows the top band reached (ParameterConfig MaxQualityLevel, the last HeroQuality step).
        Assert.Contains("m_Button10/m_Background_icon10/m_Label_QualityLVTextIcon10 \"Veteran\"", Screen(m_start.Heroes, 5));
        lock (m_start.Server.Lock)
        {
            Assert.Equal(10, m_start.Account.Heroes[3].Quality);
            Assert.Equal(20 - 18, m_start.Account.ItemCount(103));
            Assert.Equal(10, m_start.Account.ItemCount(104));
        }
    }

    [Fact]
    public void ATenDrawsSecondNewHeroIsNotShownAsTurnedIntoSoulStonesOnceTheFirstIsClosed()
    {
        const string Bar = "uiRoot/UI_BarPrefab/m_uipos/";
        const string Name = "uiRoot/UI_HeroGet/m_uipos/m_GameObject_heroinfo/m_Label_heroNameinfo \"";
        lock (m_start.Server.Lock) { m_start.Account.Diamond = 450; }
        TestPlayer.Continue("click uiRoot/UI_HeroDetailInfo/m_TopTitle/m_CloseButton\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n" +
            TestPlayer.LogOutAndInCommands + TestPlayer.ClosePopOutsCommands);
        // Luckdraw 12's ten picks with this seed: Brann (5), then Sela (6), both new, then the two again.
        Items.Random = new Random(3);
        TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\nclick " + Bar + "m_Button_diamandBox\nwait 60\n" +
            "click " + Bar + "m_DiamondBuy/m_Button_DiamondBuy10Time\n");
        Assert.Contains(Name + "Brann\"", TestPlayer.WaitFor(Name + "Brann\""));
        // Closed, the popup shows Sela, queued meanwhile: a new hero, without the tip that she was turned into stones.
        TestPlayer.Continue("click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\n");
        string sela = TestPlayer.WaitFor(Name + "Sela\"");
        Assert.Contains(Name + "Sela\"", sela);
        Assert.DoesNotContain("m_Label_changesoultip", sela);
    }
}

/// <summary>
/// Two players at level 18 (PvpTests' TwoPlayers): Annabel calls hero 3 (Lancer) from the hero list, beats Bertram in the
/// arena with it and turns the card flip's free card, whose Lancer card (DrawTheFlop's first package) is then a second
/// one; on the main hero's evolution screen the hero is raised a step (gold only) and the soul panel opened, where the
/// stones are composed into the main hero's stone twice. What each step printed is kept for the tests.
/// </summary>
public sealed class HeroCardStart : IDisposable
{
    public readonly TwoPlayers Game = new TwoPlayers();
    public readonly string Flipped, Composed;
    const string Evolution = "uiRoot/UI_HeroDetailInfo/UI_HeroEvolutionNew/m_UI_Pos/";

    public HeroCardStart()
    {
        PvpTests.Stronger(Game.Player("A"), Game.Player("B"));
        Game.Start("A", "wait 600\nclick " + HeroesTests.HeroList + "\nwait 100\nclick " + HeroesTests.Card(1) + "\nwait 100\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n" +
            "click " + TwoPlayers.City + "m_Buttonallpos/m_Pvp\nwait 60\n" +
            "click uiRoot/UI_PVPEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel/UI_PVPChoice/m_uipos/m_Button_PVP\nwait 100\n" +
            "click uiRoot/UI_PVPRank/m_uipos/m_RightCenter/m_GameObject_Player/m_GameObject_Player1(Clone)/m_Button_Challenge1\nwait 30\n" +
            "click uiRoot/UI_SelHero/m_AllHero/m_HeroGroup/UI_SelHeroHead#2\nwait 10\nclick uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\n");
        PvpTests.TurnFreeCard(Game);
        Flipped = Game.Type("screen\nclick " + PvpTests.Flip + "m_Button_Close\nwait 300\n");
        Composed = Game.Type("click uiRoot/UI_PVPRank/m_uipos/m_TopTitle/m_Button_Close\nwait 30\nclick " + HeroesTests.HeroList + "\nwait 100\n" +
            "click " + HeroesTests.Card(0) + "\nwait 100\nclick uiRoot/UI_HeroDetailInfo/m_Anchor_RightCenter/ButtonPos/m_EvolutionButton\nwait 50\n" +
            "click " + Evolution + "m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Button_up\nwait 60\n" +
            "click " + Evolution + "m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom\nwait 30\nscreen\n");
        // Each compose's screen once its reply has taken the stones (the last change it sends), which on a busy machine
        // comes later than a fixed number of frames.
        foreach (string left in new[] { "3", "1" })
        {
            Game.Type("click " + Evolution + "m_GameObject_Hcom/m_Button_HconBtn1\n");
            Composed += TestPlayer.WaitFor(Evolution + "m_GameObject_Hcom/m_GameObject_Box/m_GameObject_BagPos/UI_ItemIcon/m_num \"" + left + "\"");
        }
    }

    public int Logged(string text)
    {
        lock (Game.Log) { return Game.Log.Count(line => line.Contains(text)); }
    }

    public void Dispose()
    {
        Game.Dispose();
    }
}

[Collection("Player")]
public class HeroCardTests : IClassFixture<HeroCardStart>
{
    const string Panel = "| uiRoot/UI_HeroDetailInfo/UI_HeroEvolutionNew/m_UI_Pos/";
    readonly HeroCardStart m_start;

    public HeroCardTests(HeroCardStart start)
    {
        m_start = start;
    }

    [Fact]
    public void ASecondLancerCardFromTheCardFlipGivesItsSoulStones()
    {
        Assert.Contains(PvpTests.Flip + "GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0/UI_ItemIcon/m_name \"Lancer\"", m_start.Flipped);
        // Lancer owned: the card is used for HeroAdd's m_Remedy of its stones (103), which the soul panel lists.
        Assert.Equal(1, m_start.Logged("used 1003 x1: item 1003 -1, item 103 +5"));
        Assert.Contains(Panel + "m_GameObject_Hcom/m_GameObject_Box/m_GameObject_BagPos/UI_ItemIcon [click] sprite=head_3", HeroSuitTests.Screen(m_start.Composed, 1));
        Assert.Contains(Panel + "m_GameObject_Hcom/m_GameObject_Box/m_GameObject_BagPos/UI_ItemIcon/m_num \"5\"", HeroSuitTests.Screen(m_start.Composed, 1));
    }

    [Fact]
    public void EachSoulComposeUpdatesThePanelAndTheNextFollowsWithoutReopeningIt()
    {
        // Two of 103 (ComposeSoul: 20 of value, 10 a stone) and 50 gold make one of the main hero's 101, each time.
        Assert.Equal(2, m_start.Logged("composed 2 of soul stone 103 into 1 of 101 for hero 1 and 50 gold"));
        string[] counts = { "0", "1", "2" };
        string[] left = { "5", "3", "1" };
        for (int k = 1; k <= 3; k++)
        {
            string shown = HeroSuitTests.Screen(m_start.Composed, k);
            Assert.Contains(Panel + "m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Label_num \"" + counts[k - 1] + "\"", shown);
            Assert.Contains(Panel + "m_GameObject_Hcom/m_GameObject_Box/m_GameObject_BagPos/UI_ItemIcon/m_num \"" + left[k - 1] + "\"", shown);
            Assert.Contains(Panel + "m_GameObject_Hcom/m_Button_HconBtn1 [click]", shown);
        }
        lock (m_start.Game.Server.Lock)
        {
            Assert.Equal(2, m_start.Game.Player("A").ItemCount(101));
            Assert.Equal(1, m_start.Game.Player("A").ItemCount(103));
        }
    }

    [Fact]
    public void TheMainHerosOwnSoulStoneHasNoStarBadgeInTheBagOrItsInfo()
    {
        const string Icons = "uiRoot/UI_Bag/m_Panel_Bag/knapView/m_ScrollView/UIWrapContent/iconsPos/m_icons/";
        string shown = m_start.Game.Type("click uiRoot/UI_HeroDetailInfo/m_TopTitle/m_CloseButton\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n"
            + "click " + TwoPlayers.City + "m_ConsumePos/m_bag\nwait 30\nscreen\nclick " + Icons + "UI_ItemIcon#4\nwait 10\nscreen\n"
            + "click uiRoot/UI_ItemInfo/m_Button_close\nwait 10\nclick uiRoot/UI_Bag/m_TopTitle/m_Close_Bag\nwait 60\n");
        string bag = HeroSuitTests.Screen(shown, 1), info = HeroSuitTests.Screen(shown, 2);
        // Lancer's stone (103) wears its star badge; the main hero's own stone (101, Aric) none, in the bag and in its info.
        Assert.Contains(Icons + "UI_ItemIcon#3/m_corner sprite=HeroLogoStar", bag);
        Assert.Contains(Icons + "UI_ItemIcon#4 [click] sprite=head_hero1", bag);
        Assert.DoesNotContain(Icons + "UI_ItemIcon#4/m_corner", bag);
        Assert.Contains("uiRoot/UI_ItemInfo/m_ItemIcon sprite=head_hero1", info);
        Assert.DoesNotContain("uiRoot/UI_ItemInfo/m_corner", info);
    }
}
