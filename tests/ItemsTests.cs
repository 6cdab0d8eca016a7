/*
 * Tests the bag, shop, draw and pet rules in two ways: directly against an Account record, and end
 * to end through a running game driven by typed click and wait commands whose printed screens and
 * server log lines are then checked. The rule tests run each rule on a fresh ItemChanges and
 * commit it only when the rule does not refuse. The end-to-end classes share a started server and
 * city through xUnit class fixtures. Those tests read counts first and then assert only
 * differences, so they hold in any run order. The "Player" collection keeps these classes from
 * running at the same time, because they change process-wide state such as Items.Random,
 * GameServer.Now and the table rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The stand-in's bag, shop, draw and pet rules on an account record, read from the shipped tables
// (Item, Present, Compose, HeroAdd, ShopGoods, ShopBrush, Luckdraw, Pet, PetExp).
[Collection("Player")]
public class ItemsRuleTests
{
    /// <summary>
    /// Each rule test starts from 1000 gold and 100 diamonds, so every worked amount below is
    /// measured from these two values.
    /// </summary>
    static Account NewAccount()
    {
        Account a = new Account();
        a.Gold = 1000;
        a.Diamond = 100;
        return a;
    }

    /// <summary>Runs a rule on fresh changes and applies them to the record when it is not refused; returns the refusal.</summary>
    static string Apply(Account a, Func<ItemChanges, string> rule)
    {
        // Last is replaced before the rule runs, so a test can inspect the changes of the most
        // recent call only, such as Last.Bag after a draw.
        Last = new ItemChanges();
        string refused = rule(Last);
        // A refused rule leaves the account untouched because nothing is committed; the refusal
        // text is what the test asserts on.
        if (refused == null) { Last.Commit(a, null, 0, 0); }
        return refused;
    }

    /// <summary>
    /// Same as the string overload, for rules that report a byte code where 0 means done. The
    /// lambda's return type picks the overload.
    /// </summary>
    static byte Apply(Account a, Func<ItemChanges, byte> rule)
    {
        Last = new ItemChanges();
        byte ret = rule(Last);
        if (ret == 0) { Last.Commit(a, null, 0, 0); }
        return ret;
    }

    /// <summary>
    /// This field is static and shared by every test in the class; the Collection attribute keeps
    /// those tests from running in parallel with each other.
    /// </summary>
    static ItemChanges Last;

    /// <summary>
    /// Worked numbers: selling 2 of the 3 Old Coins pays 2 × 25, so gold goes from 1000 to 1050 and
    /// 1 coin is left. Asking for 2 again fails because only 1 is owned. The later refusals leave
    /// gold at 1050.
    /// </summary>
    [Fact]
    public void SellingPaysTheItemsSellGoldAndRefusesWhatCannotBeSold()
    {
        Account a = NewAccount();
        a.AddItem(4001, 3);
        a.AddItem(4003, 1);
        Assert.Null(Apply(a, c => Items.Sell(a, 4001, 2, c)));
        Assert.Equal(1000 + 2 * 25, a.Gold);
        Assert.Equal(1, a.ItemCount(4001));
        Assert.NotNull(Apply(a, c => Items.Sell(a, 4001, 2, c)));
        // The chest has no sell price; a count of 0 sells nothing.
        Assert.NotNull(Apply(a, c => Items.Sell(a, 4003, 1, c)));
        Assert.NotNull(Apply(a, c => Items.Sell(a, 4001, 0, c)));
        Assert.Equal(1050, a.Gold);
    }

    /// <summary>
    /// The Small Chest gives its content straight to the record: diamonds go from 100 to 110, plus
    /// 2 of 4001 and 3 of 4002, and the chest itself is used up. With no hero card involved, hero
    /// stays 0.
    /// </summary>
    [Fact]
    public void UsingAChestGivesItsContentAndAHeroCardItsHeroThenSoulStones()
    {
        Account a = NewAccount();
        a.AddItem(4003, 1);
        byte hero = 0;
        Assert.Null(Apply(a, c => Items.Use(a, 4003, 1, c, out hero)));
        Assert.Equal(0, hero);
        Assert.Equal(0, a.ItemCount(4003));
        Assert.Equal(110, a.Diamond);
        Assert.Equal(2, a.ItemCount(4001));
        Assert.Equal(3, a.ItemCount(4002));
        Assert.NotNull(Apply(a, c => Items.Use(a, 4003, 1, c, out hero)));

        // Two hero cards are used. The first reports hero 5, which the test adds itself through
        // Items.AddHero, because Use only reports the hero. The second finds the hero owned and
        // reports 0, giving 5 soul stones of 105 instead. The cards are gone after both uses.
        a.AddItem(1005, 2);
        Assert.Null(Apply(a, c => Items.Use(a, 1005, 1, c, out hero)));
        Assert.Equal(5, hero);
        Items.AddHero(a, hero);
        Assert.True(a.Heroes.ContainsKey(5));
        // The same hero again: HeroAdd's m_Remedy soul stones instead.
        Assert.Null(Apply(a, c => Items.Use(a, 1005, 1, c, out hero)));
        Assert.Equal(0, hero);
        Assert.Equal(5, a.ItemCount(105));
        Assert.Equal(0, a.ItemCount(1005));
    }

    /// <summary>
    /// With 2 Iron Shards the recipe for 3002 is refused. With 4 it takes 3 and leaves 1, and it
    /// takes 50 gold (1000 → 950). Composing 4002, which is itself a material, is refused.
    /// </summary>
    [Fact]
    public void ComposingTakesTheRecipesMaterialsAndGold()
    {
        Account a = NewAccount();
        a.AddItem(4002, 2);
        Assert.NotNull(Apply(a, c => Items.Compose(a, 3002, c)));
        a.AddItem(4002, 2);
        Assert.Null(Apply(a, c => Items.Compose(a, 3002, c)));
        Assert.Equal(1, a.ItemCount(4002));
        Assert.Equal(1, a.ItemCount(3002));
        Assert.Equal(950, a.Gold);
        Assert.NotNull(Apply(a, c => Items.Compose(a, 4002, c)));
    }

    /// <summary>
    /// The draw is deterministic because of the seed. With Random(7) the General Store (shop 2)
    /// draws these five item ids and money ids, and the last grid costs 5000.
    /// </summary>
    [Fact]
    public void AShopDrawsOneGoodsRowPerGridSellsEachGridOnceAndRefusesWhatCannotBePaid()
    {
        Items.Random = new Random(7);
        Account a = NewAccount();
        ShopRecord shop = null;
        Assert.Null(Apply(a, c => Items.OpenShop(a, 2, false, c, out shop)));
        Assert.Equal(new[] { 4002, 4001, 4003, 4002, 4004 }, shop.Goods.ConvertAll(g => g.ItemId).ToArray());
        Assert.Equal(new[] { 51, 51, 51, 50, 51 }, shop.Goods.ConvertAll(g => g.MoneyId).ToArray());
        Assert.Equal(5000, shop.Goods[4].Price);

        // Buying grid 0 pays its price and gives its count, and a second buy of the same grid
        // returns 3. The 5000-price grid returns 2 because 1000 gold is not enough. Grid 3 is paid
        // in diamonds, 20 of them: 100 → 80.
        ShopGoodsLine first = shop.Goods[0];
        Assert.Equal(0, Apply(a, c => Items.BuyGrid(a, 2, 0, c)));
        Assert.Equal(1000 - first.Price, a.Gold);
        Assert.Equal(first.Count, a.ItemCount(4002));
        Assert.Equal(3, Apply(a, c => Items.BuyGrid(a, 2, 0, c)));
        // The royal chest costs 5000 gold.
        Assert.Equal(2, Apply(a, c => Items.BuyGrid(a, 2, 4, c)));
        Assert.Equal(0, Apply(a, c => Items.BuyGrid(a, 2, 3, c)));
        Assert.Equal(80, a.Diamond);

        // A refresh costs ShopBrush's 10 diamonds, draws again and clears the sold grids.
        Assert.Null(Apply(a, c => Items.OpenShop(a, 2, true, c, out shop)));
        Assert.Equal(70, a.Diamond);
        Assert.Equal(1, shop.RefreshCount);
        Assert.Equal(0u, shop.Sold);
        a.Diamond = 5;
        Assert.NotNull(Apply(a, c => Items.OpenShop(a, 2, true, c, out shop)));
        Assert.Equal(1, shop.RefreshCount);

        // The equipment and arena shops sell their ShopGoods rows as they are.
        Assert.Equal(0, Apply(a, c => Items.BuyMall(a, 201, 1, 4002, 3, c)));
        Assert.Equal(1000 - first.Price - 120, a.Gold);
        Assert.Equal(2, Apply(a, c => Items.BuyMall(a, 201, 1, 3001, 1, c)));
        Assert.Equal(1, Apply(a, c => Items.BuyMall(a, 202, 1, 4002, 1, c)));

        // The mysterious shop (1, the arena's exchange) sells a grid again and counts its buys.
        a.ArenaGold = 25;
        Assert.Null(Apply(a, c => Items.OpenShop(a, 1, false, c, out shop)));
        Assert.Equal(0, Apply(a, c => Items.BuyGrid(a, 1, 0, c)));
        Assert.Equal(0, Apply(a, c => Items.BuyGrid(a, 1, 0, c)));
        Assert.Equal(2u, shop.Sold);
        Assert.Equal(2, Apply(a, c => Items.BuyGrid(a, 1, 0, c)));
        Assert.Equal(5, a.ArenaGold);
    }

    [Fact]
    public void DrawsPayOrWaitForTheirFreeTimeAndPickFromTheirPool()
    {
        // The clock is pinned to a fixed second, so free-draw waits are controlled by hand. The
        // finally block puts the shared clock back even when an assert fails.
        Items.Random = new Random(3);
        uint now = 1000000;
        GameServer.Now = () => now;
        try
        {
            Account a = NewAccount();
            // The first gold draw is free and lowers FreeGoldDraws to 2, giving one item from the
            // listed pool. A second free draw at the same second is refused. After 600 more
            // seconds it is allowed again.
            Assert.Null(Apply(a, c => Items.Draw(a, 1, true, c)));
            Assert.Equal(2, a.FreeGoldDraws);
            Assert.Single(Last.Bag);
            Assert.Contains(Last.Bag[0].Key, new[] { 1005, 105, 106, 4001, 4002 });
            Assert.NotNull(Apply(a, c => Items.Draw(a, 1, true, c)));
            now += 600;
            Assert.Null(Apply(a, c => Items.Draw(a, 1, true, c)));

            // A paid ten-draw of Luckdraw 2 gives 10 bag entries and costs 1800 gold (2000 → 200).
            a.Gold = 2000;
            Assert.Null(Apply(a, c => Items.Draw(a, 2, false, c)));
            Assert.Equal(10, Last.Bag.Count);
            Assert.Equal(200, a.Gold);

            // A diamond draw always gives a hero card; its free one comes once a day.
            Assert.Null(Apply(a, c => Items.Draw(a, 11, true, c)));
            Assert.Contains(Last.Bag[0].Key, new[] { 1005, 1006 });
            Assert.NotNull(Apply(a, c => Items.Draw(a, 11, true, c)));
            Assert.Null(Apply(a, c => Items.Draw(a, 11, false, c)));
            Assert.Equal(50, a.Diamond);
            Assert.NotNull(Apply(a, c => Items.Draw(a, 21, false, c)));

            // The hot draw: Luckdraw 21 once for 100 diamonds, 22 ten times for 900; without them the diamonds' tip.
            a.Diamond = 150;
            Assert.Equal(0, Apply(a, c => Items.HotDraw(a, 21, c)));
            Assert.Contains(Last.Bag[0].Key, new[] { 1005, 1006, 105, 106 });
            Assert.Equal(50, a.Diamond);
            Assert.Equal(Session.TipNoDiamond, Apply(a, c => Items.HotDraw(a, 22, c)));
            Assert.Equal(50, a.Diamond);
        }
        finally
        {
            GameServer.Now = TestPlayer.Clock;
        }
    }

    [Fact]
    public void TheDiamondChestsRewardListHoldsWhatItsDrawsGive()
    {
        // Box 11 (the list the diamond chest's button opens): (item, count) pairs, each an item the diamond draws give.
        Items.Random = new Random(5);
        Account a = NewAccount();
        a.Diamond = 100000;
        HashSet<KeyValuePair<int, int>> drawn = new HashSet<KeyValuePair<int, int>>();
        for (int i = 0; i < 10; i++)
        {
            foreach (int draw in new[] { 11, 12 })
            {
                Assert.Null(Apply(a, c => Items.Draw(a, draw, false, c)));
                // Each bag entry is an (item, count) pair, so the set collects distinct pairs, and
                // the same item with a different count counts as a different pair.
                drawn.UnionWith(Last.Bag);
            }
        }
        // m_ShowItem is a flat array of alternating item id and count. The loop reads it two at a
        // time, and a trailing odd element is ignored by the i + 1 < Length check.
        int[] shown = ServerTables.Get<CData_Box>().GetValue_ByID(11).m_ShowItem;
        HashSet<KeyValuePair<int, int>> listed = new HashSet<KeyValuePair<int, int>>();
        for (int i = 0; i + 1 < shown.Length; i += 2)
        {
            listed.Add(new KeyValuePair<int, int>(shown[i], shown[i + 1]));
        }
        // Set equality checks both directions: every listed pair was drawn in the 20 draws, and
        // nothing else was drawn.
        Assert.True(listed.SetEquals(drawn));
    }

    [Fact]
    public void APetIsCalledForItsMaterialsAndFedToTheLevelThePlayersLevelAllows()
    {
        // Worked path of CallPet 8: with 5 Iron Shards but no hero 3, it returns
        // Session.TipHeroes. With hero 3 and 4 shards, it returns Heroes.TipNoItem. With 5 shards,
        // it returns 0, takes all 5 and adds a single pet at level 1.
        Account a = NewAccount();
        a.AddItem(4002, 5);
        // The Ember Fox (8) costs five Iron Shards and needs the Lancer.
        Assert.Equal(Session.TipHeroes, Apply(a, c => Items.CallPet(a, 8, c)));
        a.Heroes[3] = Heroes.NewHero(3, 0);
        a.AddItem(4002, -1);
        Assert.Equal(Heroes.TipNoItem, Apply(a, c => Items.CallPet(a, 8, c)));
        a.AddItem(4002, 1);
        Assert.Equal(0, Apply(a, c => Items.CallPet(a, 8, c)));
        Assert.Equal(0, a.ItemCount(4002));
        PetRecord pet = Assert.Single(a.Pets);
        Assert.Equal(1, pet.Level);

        // Small potions (100 each): PetExp level 3 (300) needs account level 10 to go on, so a level-1 player's pet
        // takes three of five and stops there.
        a.AddItem(1, 5);
        Assert.Null(Apply(a, c => Items.FeedPet(a, pet, 1, 5, c)));
        Assert.Equal(300u, pet.Exp);
        Assert.Equal(3, pet.Level);
        Assert.Equal(2, a.ItemCount(1));
        Assert.NotNull(Apply(a, c => Items.FeedPet(a, pet, 1, 1, c)));
        Assert.NotNull(Apply(a, c => Items.FeedPet(a, pet, 40, 1, c)));
    }
}

/// <summary>
/// One start for the bag, shop and draw jobs: the shipped data, the stand-in server (its dice seeded), a new
/// player in the city, who stocks up in the General Store as a player would: the Small Chest, the Old Coins and
/// ten Iron Shards. Each job then types its commands from the city and goes back there.
/// </summary>
public sealed class ItemsCity : IDisposable
{
    /// <summary>
    /// The game's log lines go into this list. Logged and the tests lock it before reading.
    /// </summary>
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly string Start;

    /// <summary>
    /// The General Store's grid widget. A later grid is the same path with "#n" appended.
    /// </summary>
    public const string Store = "uiRoot/UI_Shop/m_UI_pos/GoodsBox/m_GoodsPanel/UI_ShopItemCommon";
    public const string OpenStore =
        "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Shop\nwait 100\n" +
        "click uiRoot/UI_ShopAllList/m_uipos/m_GameObject_ShopList/m_ShopList/UI_ShopAllListInfo/m_uipos/m_Button_Shop\nwait 60\n";
    public const string CloseStore =
        "click uiRoot/UI_Shop/m_TopTitle/m_Button_Closeshop\nwait 30\nclick uiRoot/UI_ShopAllList/m_uipos/m_TopTitle/m_CloseButton\nwait 150\n";

    /// <summary>
    /// Grid 0 is the first widget without a suffix, and grid g is "#(g+1)": grid 1 → "#2", grid 4 →
    /// "#5". Each buy opens the item screen and presses its buy button.
    /// </summary>
    public static string Buy(int grid)
    {
        return "click " + Store + (grid == 0 ? string.Empty : "#" + (grid + 1)) + "/m_uipos/m_Button_choose\nwait 20\nclick uiRoot/UI_ItemInfo/m_ShopGroup/m_Buttonbuy\nwait 30\n";
    }

    public ItemsCity()
    {
        // The General Store's first grid is then Iron Shard x3 for 90 gold.
        Items.Random = new Random(1);
        Server = TestPlayer.StartServer(Log);
        // Start holds everything printed while reaching the city and buying grids 1 to 3,
        // including the screen shown after the purchases. Later tests check this screen for sold
        // grids.
        Start = TestPlayer.ToCity(Server, "Trader") + TestPlayer.Continue(OpenStore + Buy(1) + Buy(2) + Buy(3) + "screen\n" + CloseStore + "screen\n");
    }

    public Account Account
    {
        // Takes the server lock while copying the accounts, so the game is not changing the
        // dictionary during the copy. This relies on the fixture having made exactly one player.
        get { lock (Server.Lock) { return new List<Account>(Server.Accounts.Values)[0]; } }
    }

    /// <summary>Types the commands into the running game; returns what they printed.</summary>
    public string Type(string commands)
    {
        return TestPlayer.Continue(commands);
    }

    public bool Logged(string line)
    {
        lock (Log) { return Log.Contains(line); }
    }

    /// <summary>
    /// Stops the server before TestPlayer.Reset, so the next fixture starts from a reset player.
    /// </summary>
    public void Dispose()
    {
        Server.Dispose();
        TestPlayer.Reset();
    }
}

[Collection("Player")]
public class ItemsJobTests : IClassFixture<ItemsCity>
{
    readonly ItemsCity city;

    /// <summary>
    /// xUnit builds one ItemsCity for the whole class, so every test here shares the same player,
    /// bag and store.
    /// </summary>
    public ItemsJobTests(ItemsCity city)
    {
        this.city = city;
    }

    /// <summary>
    /// Opens the bag from the city. CloseBag returns to the city, which each test is expected to
    /// end in.
    /// </summary>
    const string Bag = "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_bag\nwait 30\n";
    const string CloseBag = "click uiRoot/UI_Bag/m_TopTitle/m_Close_Bag\nwait 60\n";

    /// <summary>
    /// The first log check pins the seeded store list. Grid 4 costs 5000 gold and is refused. Grid
    /// 0 then sells Iron Shard x3 for 90. The paid refresh is confirmed after the Refresh button
    /// opens its dialog.
    /// </summary>
    [Fact]
    public void TheStoreSellsItsDrawnGoodsRefusesTheRoyalChestWithoutTheGoldAndRedrawsForDiamonds()
    {
        Assert.Contains("UI_CityMain", city.Start);
        Assert.True(city.Logged("shop 2 open: 4002 x3 for 90 of 51, 4001 x2 for 100 of 51, 4003 x1 for 600 of 51, 4002 x10 for 20 of 50, 4004 x1 for 5000 of 51"));
        int gold = city.Account.Gold;
        int shards = city.Account.ItemCount(4002);
        int diamonds = city.Account.Diamond;
        const string Refresh = "uiRoot/UI_Shop/GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/";
        string shown = city.Type(ItemsCity.OpenStore + ItemsCity.Buy(4) + "screen\nclick uiRoot/UI_MessageConfirm/m_uipos/m_Button_BuyCancel\n" +
            "click uiRoot/UI_ItemInfo/m_Button_close\nwait 10\n" + ItemsCity.Buy(0) + "screen\n" +
            "click uiRoot/UI_Shop/m_UI_pos/m_GameObject_ShopBanner/m_Button_Refresh\nwait 10\nscreen\nclick " + Refresh + "m_Button_BuyConfirm\nwait 100\nscreen\n" +
            ItemsCity.CloseStore);
        // The refusal shows both as the top-up prompt on screen and as the server's refused log
        // line. The cancel click closes that prompt before grid 0 is bought.
        Assert.Contains("m_Label_MessageConfirmText \"Not enough money for this. Top up?\"", shown);
        Assert.True(city.Logged("shop 2 grid 4 refused (not enough money)"));
        // "n0" formats with group separators, as the money label shows them.
        Assert.Contains("m_Label_Money \"" + (gold - 90).ToString("n0") + "\"", shown);
        Assert.Equal(gold - 90, city.Account.Gold);
        Assert.Equal(shards + 3, city.Account.ItemCount(4002));

        // The paid refresh: ShopBrush's 10 diamonds for refresh 0, then the grids drawn again, none sold.
        Assert.Contains(Refresh + "m_Label_BuyConfirmText \"Refresh the goods for 10Diamond?\"", shown);
        // The log is read under its lock because the server may still be appending to it.
        lock (city.Log) { Assert.Contains(city.Log, line => line.StartsWith("shop 2 refresh #1 money 50 -10: ")); }
        Assert.Contains("m_Label_Diamond \"" + (diamonds - 10) + "\"", shown);
        Assert.Equal(diamonds - 10, city.Account.Diamond);
        Assert.Equal(0u, city.Account.Shops[2].Sold);
    }

    [Fact]
    public void UsingTheSmallChestFromTheBagGivesItsContent()
    {
        // The chest's place in the bag depends on what other tests left there. The loop clicks
        // icons 1 to 5 ("UI_ItemIcon", then "#2" and so on) until the item screen names the Small
        // Chest.
        int diamonds = city.Account.Diamond;
        int coins = city.Account.ItemCount(4001);
        // The bag's other items: the chest is the one whose info says so.
        string shown = city.Type(Bag + "click uiRoot/UI_Bag/m_Panel_Bag/m_buttons_Bag/Button_Bag4\nwait 10\nscreen\n");
        for (int k = 1; k < 6 && !shown.Contains("uiRoot/UI_ItemInfo/m_itemName \"Small Chest\""); k++)
        {
            shown = city.Type("click uiRoot/UI_Bag/m_Panel_Bag/knapView/m_ScrollView/UIWrapContent/iconsPos/m_icons/UI_ItemIcon" + (k == 1 ? string.Empty : "#" + k) + "\nwait 10\nscreen\n");
        }
        // Use opens the package view listing what was gained. Confirm closes it before the bag is
        // left.
        shown = city.Type("click uiRoot/UI_ItemInfo/m_BagGroup/m_ButtonUse\nwait 20\nscreen\nclick uiRoot/UI_PackageView/m_uipos/m_Button_Confirm\nwait 30\nscreen\n" + CloseBag);
        Assert.Contains("UI_PackageView/m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos/UI_ItemIcon", shown);
        Assert.Contains("/m_name \"Old Coin\"", shown);
        Assert.True(city.Logged("used 4003 x1: money 50 +10, item 4003 -1, item 4001 +2, item 4002 +3"));
        Assert.Equal(diamonds + 10, city.Account.Diamond);
        Assert.Equal(coins + 2, city.Account.ItemCount(4001));
        Assert.Equal(0, city.Account.ItemCount(4003));
    }

    [Fact]
    public void AnIronShardSellsFromTheBagAndTheOldCoinsAllAtOnceInTheStore()
    {
        // In the bag's sell dialog, the add button raises the count from 1 to 2, so 2 Iron Shards
        // sell for 10 gold. The store's sell-all then sells every Old Coin at 25 each, so the gold
        // gain is 10 + coins × 25 and no coins remain.
        int gold = city.Account.Gold;
        int shards = city.Account.ItemCount(4002);
        int coins = city.Account.ItemCount(4001);
        string shown = city.Type(Bag + "click uiRoot/UI_Bag/m_Panel_Bag/m_buttons_Bag/Button_Bag2\nwait 10\n" +
            "click uiRoot/UI_ItemInfo/m_BagGroup/m_ButtonDecompose\nwait 20\nscreen\n" +
            "click uiRoot/UI_ItemSellInfo/m_uipos/GameObject_changenum/m_Button_add\nclick uiRoot/UI_ItemSellInfo/m_uipos/m_Button_confirm\nwait 30\n" +
            CloseBag + ItemsCity.OpenStore + "screen\nclick uiRoot/UI_ShopSells/m_UI_pos/m_Button_SellConfirm\nwait 30\n" + ItemsCity.CloseStore);
        Assert.Contains("UI_ItemSellInfo/m_uipos/m_Label_HaveNum \"Owned: " + shards + "\"", shown);
        Assert.True(city.Logged("sold: money 51 +10, item 4002 -2"));
        Assert.Contains("m_Labell_SellGolds \"" + coins * 25 + "\"", shown);
        Assert.True(city.Logged("sold: money 51 +" + coins * 25 + ", item 4001 -" + coins));
        Assert.Equal(gold + 10 + coins * 25, city.Account.Gold);
        Assert.Equal(shards - 2, city.Account.ItemCount(4002));
        Assert.Equal(0, city.Account.ItemCount(4001));
    }

    [Fact]
    public void TheIronShardsSourceLeadsToTheEquipmentShopWhichSellsThem()
    {
        // The Iron Shard's source link opens the equipment shop. Two presses of add take the count
        // from 1 to 3, and 3 shards cost 120 gold.
        int gold = city.Account.Gold;
        int shards = city.Account.ItemCount(4002);
        string shown = city.Type(Bag + "click uiRoot/UI_Bag/m_Panel_Bag/m_buttons_Bag/Button_Bag2\nwait 10\n" +
            "click uiRoot/UI_ItemInfo/m_BagGroup/m_ButtonQuarry\nwait 30\nscreen\n" +
            "click uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/GameObject_ItemFromPanel/m_panel_ItemFrom/UI_ItemFromList/m_uipos/m_Button_GoingBT\nwait 30\n" +
            "click uiRoot/UI_ShopNew/m_uipos/m_GameObject_ItemList/m_ItemList/UI_ShopItemCommonNew/m_uipos/m_Button_choose\nwait 20\n" +
            "click uiRoot/UI_ItemBuyInfo/m_uipos/m_GameObject_ChangeNum/m_Button_add\nclick uiRoot/UI_ItemBuyInfo/m_uipos/m_GameObject_ChangeNum/m_Button_add\n" +
            "screen\nclick uiRoot/UI_ItemBuyInfo/m_uipos/m_Button_confirm\nwait 30\nscreen\n" +
            "click uiRoot/UI_ShopNew/m_uipos/m_TopTitle/m_CloseButton\nwait 30\n" + CloseBag);
        Assert.Contains("UI_ItemFromList/m_uipos/m_Label_FubenTitle \"Equipment Shop\"", shown);
        Assert.Contains("UI_ItemBuyInfo/m_uipos/m_GameObject_ChangeNum/m_Label_BuyNum \"3\"", shown);
        Assert.True(city.Logged("shop 201 goods 1 x3 bought: money 51 -120, item 4002 +3"));
        Assert.Contains("UI_ItemBuyInfo/m_uipos/m_GameObject_Price1/m_Label_BuyPrice1 \"120\"", shown);
        Assert.Equal(gold - 120, city.Account.Gold);
        Assert.Equal(shards + 3, city.Account.ItemCount(4002));
    }

    [Fact]
    public void TheMainHerosShieldIsCompoundedFromThreeIronShardsAndGold()
    {
        int gold = city.Account.Gold;
        int shards = city.Account.ItemCount(4002);
        const string Equips = "uiRoot/UI_HeroDetailInfo/UI_HeroEquips/m_UI_pos/";
        const string Compound = "uiRoot/UI_ItemInfo/m_compoundPos/UI_ItemCompound/";
        // This path opens the hero list, the first hero's detail, the second equipment slot and
        // its compose view, then presses Compound and closes everything back to the city.
        string shown = city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_HeroList\nwait 50\n" +
            "click uiRoot/UI_herolist/View/m_heroList/UI_HerolistInfo\nwait 60\nscreen\nclick " + Equips + "m_Button2\nwait 50\n" +
            "click uiRoot/UI_ItemInfo/m_Button1\nwait 30\nscreen\nclick " + Compound + "Button_Compound\nwait 60\nscreen\n" +
            "click uiRoot/UI_ItemInfo/m_Button_close\nwait 10\nclick uiRoot/UI_HeroDetailInfo/m_TopTitle/m_CloseButton\nwait 50\n" +
            "click uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n");
        // Splitting on the screen marker leaves the text before the first screen at index 0, so
        // screens[1] is the first printed screen. The same reading applies to the other splits
        // below.
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        // The main hero's second slot at stage 0, the Training Shield, has a recipe: Compose 3002.
        Assert.Contains(Equips + "m_Button2/m_Sprite_EquipState2/m_Label_EquipState2 \"Can make\"", screens[1]);
        Assert.Contains(Compound + "Label_ItemName \"Training Shield\"", screens[2]);
        // The material label shows owned/needed. After composing, the owned count has dropped by
        // the recipe's 3.
        Assert.Contains(Compound + "ItemPicPos2/PicPos1 \"" + shards + "/3[-]\"", screens[2]);
        Assert.Contains(Compound + "Label_GoldNum \"50\"", screens[2]);
        Assert.True(city.Logged("composed 3002: money 51 -50, item 4002 -3, item 3002 +1"));
        Assert.Contains(Compound + "ItemPicPos2/PicPos1 \"" + (shards - 3) + "/3[-]\"", screens[3]);
        // Made: the item screen now offers to wear it.
        Assert.Contains("uiRoot/UI_ItemInfo/m_Button0 [click]", screens[3]);
        Assert.Equal(gold - 50, city.Account.Gold);
        Assert.Equal(shards - 3, city.Account.ItemCount(4002));
        Assert.Equal(1, city.Account.ItemCount(3002));
    }

    [Fact]
    public void TheGridsBoughtInTheStoreShowSoldAndASaleOfNoneIsRefusedWithAReply()
    {
        // The start bought grids 1-3: the server's 5029 after each buy gives them a count of 0, which the store
        // shows without the count (and takes no click on); grid 0 is still for sale.
        Assert.Contains(ItemsCity.Store + "/m_uipos/m_Label_ItemName \"Iron Shard×3\"", city.Start);
        Assert.Contains(ItemsCity.Store + "#2/m_uipos/m_Label_ItemName \"Old Coin\"", city.Start);
        Assert.Contains(ItemsCity.Store + "#4/m_uipos/m_Label_ItemName \"Iron Shard\"", city.Start);
        Assert.DoesNotContain(ItemsCity.Store + "#2/m_uipos/m_ItemIconPos/UI_ItemIcon/m_num", city.Start);

        // The sell dialog's reduce button takes the count to 0. Only the log lines written after
        // this point are searched, and the refusal must be followed directly by the 5021 reply.
        int gold = city.Account.Gold;
        int before;
        lock (city.Log) { before = city.Log.Count; }
        string shown = city.Type(Bag + "click uiRoot/UI_Bag/m_Panel_Bag/m_buttons_Bag/Button_Bag2\nwait 10\n" +
            "click uiRoot/UI_ItemInfo/m_BagGroup/m_ButtonDecompose\nwait 20\nclick uiRoot/UI_ItemSellInfo/m_uipos/GameObject_changenum/m_Button_reduce\n" +
            "click uiRoot/UI_ItemSellInfo/m_uipos/m_Button_confirm\nwait 30\nscreen\nclick uiRoot/UI_ItemSellInfo/m_uipos/m_Button_close\nwait 10\n" + CloseBag);
        Assert.Contains("UI_ItemSellInfo/m_uipos/GameObject_changenum/m_Label_sellnum \"0\"", shown);
        List<string> log;
        lock (city.Log) { log = city.Log.GetRange(before, city.Log.Count - before); }
        int refused = log.FindIndex(l => l.StartsWith("sold: nothing; refused: a count of 0 of "));
        Assert.True(refused >= 0);
        Assert.StartsWith("-> 5021 ", log[refused + 1]);
        Assert.Equal(gold, city.Account.Gold);
    }

    [Fact]
    public void APetIsCalledAfterARefusalLedFedAndItsHaloRisesWithTheLancersQuality()
    {
        // The Lancer (free to call) one step short of quality 10, with that step's cost; no Iron Shards: the call's price.
        CData_HeroQuality_Element step = ServerTables.Get<CData_HeroQuality>().GetValue_ByIDAndQualityLv(3, 9);
        int shards = city.Account.ItemCount(4002);
        lock (city.Server.Lock)
        {
            Account a = city.Account;
            a.Heroes[3] = Heroes.NewHero(3, 9);
            // With no Iron Shards the first call must fail, and with the cost item removed and
            // then added back, its count is exactly the step's cost.
            a.Bag.Remove(4002);
            a.Bag.Remove(step.m_CostItemID);
            a.AddItem(step.m_CostItemID, step.m_CostItemNum);
            a.Gold = 1000 + step.m_Money;
        }
        const string Summon = "uiRoot/UI_Summon/m_uipos/";
        const string Call = "click " + Summon + "m_Anchor_Right/m_GameObject_SummonLock/m_Button_Summon\nwait 60\n";
        const string Feed = "uiRoot/UI_SummonLevelup/m_uipos/GameObject_Levelup/m_Button_LevelItem0";
        // Logging out and back in makes the client load the edited record. The four add presses
        // take the buy count from 1 to 5, the five shards the call costs. Feeding is a press and
        // release on the first potion button.
        string shown = city.Type(TestPlayer.LogOutAndInCommands + "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Summon\nwait 60\n" +
            "click " + Summon + "m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1\nwait 60\n" + Call + "screen\n" +
            "click " + Summon + "m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem/m_Sprite_ItemIconPos/UI_ItemIcon\nwait 30\n" +
            "click uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/GameObject_ItemFromPanel/m_panel_ItemFrom/UI_ItemFromList/m_uipos/m_Button_GoingBT\nwait 30\n" +
            "click uiRoot/UI_ShopNew/m_uipos/m_GameObject_ItemList/m_ItemList/UI_ShopItemCommonNew/m_uipos/m_Button_choose\nwait 20\n" +
            string.Concat(Enumerable.Repeat("click uiRoot/UI_ItemBuyInfo/m_uipos/m_GameObject_ChangeNum/m_Button_add\n", 4)) +
            "click uiRoot/UI_ItemBuyInfo/m_uipos/m_Button_confirm\nwait 30\nclick uiRoot/UI_ShopNew/m_uipos/m_TopTitle/m_CloseButton\nwait 30\n" + Call +
            "wait 40\nscreen\nclick " + Summon + "m_Anchor_BottomLeft/m_Button_SummonLevelup\nwait 30\n" +
            "press " + Feed + "\nwait 8\nrelease " + Feed + "\nwait 40\nscreen\n" +
            "click uiRoot/UI_SummonLevelup/m_uipos/m_Button_Close\nwait 20\nclick " + Summon + "m_TopTitle/m_GameObject_TopTitle2/m_Button_Close2\nwait 20\n" +
            "click " + Summon + "m_TopTitle/m_GameObject_TopTitle1/m_Button_Close\nwait 60\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        // screens[3] is the third printed screen, where the first call's refusal tip shows.
        Assert.Contains("uiRoot/UI_MessageTip/GameObject_pos/m_Label_MessageTip \"Not enough items.\"", screens[3]);
        Assert.True(city.Logged("pet 8 call refused (tip 19)"));
        Assert.True(city.Logged("pet 8 called: item 4002 -5"));
        Assert.True(city.Logged("pet 8 leads"));
        Assert.Contains(Summon + "m_Anchor_Left/m_Label_SummonLevel/m_Label_SummonLevelNum \"1\"", screens[4]);
        Assert.Contains(Summon + "m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNumNow \"(1/10)\"", screens[4]);
        Assert.Contains("uiRoot/UI_SummonLevelup/m_uipos/m_GameObject_SummonExp/m_Label_SummonLevelNum \"2\"", screens[5]);
        PetRecord pet = city.Account.Pets.Find(p => p.Id == 8);
        Assert.Equal(8, city.Account.PetInUse);
        Assert.True(pet.Level >= 2);

        // The halo: the Lancer's step to quality 10 makes the needed heroes' quality / 10 reach Pet 8/2's m_HeroQualityValue.
        string list = city.Type("click " + HeroesTests.HeroList + "\nwait 50\nscreen\n");
        // Finds the Lancer's card in the printed hero list. Substring drops the first two
        // characters of that line and keeps the path up to "/m_Pos/", which is the widget to
        // click.
        string card = list.Split('\n').First(l => l.Contains("/m_Pos/UI_HeroHead/m_Label_HeroName \"[feffd2]Lancer[-]\""));
        card = card.Substring(2, card.IndexOf("/m_Pos/") - 2);
        string halo = city.Type("click " + card + "\nwait 60\n" +
            "click uiRoot/UI_HeroDetailInfo/m_Anchor_RightCenter/ButtonPos/m_EvolutionButton\nwait 50\n" +
            "click uiRoot/UI_HeroDetailInfo/UI_HeroEvolutionNew/m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Button_Bigup\n") +
            TestPlayer.WaitFor("Halo up to level", 600);
        Assert.Contains("uiRoot/UI_SummonHaloLvUp/m_uipos/m_Label_SummonInfo \"Halo up to level 2\"", halo);
        Assert.Equal(10, city.Account.Heroes[3].Quality);
        string summon = city.Type("wait 300\nclick uiRoot/UI_HeroDetailInfo/UI_HeroEvolutionNew/UI_EvolutionSucceed/m_UI_pos/m_Button_closed\nwait 30\n" +
            "click uiRoot/UI_HeroDetailInfo/m_TopTitle/m_CloseButton\nwait 50\nclick uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n" +
            "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Summon\nwait 60\n" +
            "click " + Summon + "m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1\nwait 60\nscreen\n" +
            "click " + Summon + "m_TopTitle/m_GameObject_TopTitle2/m_Button_Close2\nwait 20\nclick " + Summon + "m_TopTitle/m_GameObject_TopTitle1/m_Button_Close\nwait 60\n");
        Assert.Contains(Summon + "m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNumNow \"(2/10)\"", summon);
        Assert.Contains(Summon + "m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/Label_SummonBuffLevel/m_Label_SummonBuffLevelNum \"1\"", summon);

        // The other jobs' Iron Shards back.
        lock (city.Server.Lock) { city.Account.AddItem(4002, shards); }
        city.Type(TestPlayer.LogOutAndInCommands);
    }

    [Fact]
    public void TheArenaShopListsItsGoodsAndSellsOneForArenaCoins()
    {
        // The arena opens at level 10; the coins a won fight pays (PvpTests) are put in the record.
        lock (city.Server.Lock)
        {
            // Level and coins are set under the server lock; the relog in the command list makes
            // the client see them.
            city.Account.Level = 10;
            city.Account.ArenaGold = 30;
        }
        int shards = city.Account.ItemCount(4002);
        const string Arena = "uiRoot/UI_PVPRank/m_uipos/";
        const string Shop = "uiRoot/UI_PVPShopNew/m_uipos/";
        const string Goods = Shop + "m_GameObject_ItemList/m_ItemListPos/UI_ShopItemCommonNew/m_uipos/";
        string shown = city.Type(TestPlayer.LogOutAndInCommands + "click uiRoot/UI_CityMain/uipos_CityMain/m_Buttonallpos/m_Pvp\nwait 60\n" +
            "click uiRoot/UI_PVPEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel/UI_PVPChoice/m_uipos/m_Button_PVP\nwait 100\n" +
            "click " + Arena + "m_LeftCenter/m_Button_GetReward\nwait 20\nscreen\nclick " + Arena + "m_RightCenter/m_GameObject_ChoseShop/m_Button_PvpShop2\nwait 60\nscreen\n" +
            "click " + Goods + "m_Button_choose\nwait 20\nclick uiRoot/UI_ItemBuyInfo/m_uipos/m_Button_confirm\nwait 30\nscreen\n" +
            "click " + Shop + "m_TopTitle/m_CloseButton\nwait 60\nclick " + Arena + "m_TopTitle/m_Button_Close\nwait 60\n" +
            "click uiRoot/UI_PVPEnter/m_uipos/m_TopTitle/m_Button_close\nwait 60\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        // The arena's shop choice: ShopBrush 1's and 5's titles.
        Assert.Contains(Arena + "m_RightCenter/m_GameObject_ChoseShop/m_Button_PvpShop1/m_Label_PvpPvpShop1Name \"Arena Exchange\"", screens[3]);
        Assert.Contains(Arena + "m_RightCenter/m_GameObject_ChoseShop/m_Button_PvpShop2/m_Label_PvpPvpShop2Name \"Arena Shop\"", screens[3]);
        // ShopGoods 202/1 on the page CPVPShopNew lists: two Iron Shards for 20 arena coins.
        Assert.Contains(Goods + "m_Label_ItemName \"Iron Shard\"", screens[4]);
        Assert.Contains(Goods + "m_Price1/m_Label_Buy1 \"20\"", screens[4]);
        Assert.Contains(Shop + "m_GameObject_IconPos/m_Item(Clone)/m_Label_Gold \"30\"", screens[4]);
        // One buy of two Iron Shards costs 20 arena coins, so the shop's coin label goes from 30
        // to 10.
        Assert.True(city.Logged("shop 202 goods 1 x1 bought: money 53 -20, item 4002 +2"));
        Assert.Contains(Shop + "m_GameObject_IconPos/m_Item(Clone)/m_Label_Gold \"10\"", screens[5]);
        Assert.Equal(10, city.Account.ArenaGold);
        Assert.Equal(shards + 2, city.Account.ItemCount(4002));
    }

    [Fact]
    public void TheHotDrawShowsItsHeroesAndPricesAndItsTenDrawWantsTheDiamonds()
    {
        const string Bar = "uiRoot/UI_BarPrefab/m_uipos/";
        int diamonds = city.Account.Diamond;
        string shown = city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\n" +
            "click " + Bar + "m_Button_vipBox\nwait 60\nscreen\nclick " + Bar + "m_UltimateBuy/m_Button_UltimateBuy10Time\nwait 30\nscreen\n" +
            "click uiRoot/UI_RechargeVip/m_TopTitle/m_Close_Recharge\nwait 30\nclick " + Bar + "m_TopBG/m_Close\nwait 150\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        // 1271's answer from Luckdraw 21 and 22: the prices and the soul stones, one a pick.
        Assert.Contains(Bar + "m_UltimateBuy/m_Button_UltimateBuy1Time/m_UltimateBuy1TimeCost/m_Label_UltimateBuy1TimeCost \"", screens[1]);
        Assert.Contains(Bar + "m_UltimateBuy/m_Button_UltimateBuy10Time/UltimateBuy10TimeCost/m_Label_UltimateBuy10TimeCost \"900\"", screens[1]);
        Assert.Contains(Bar + "m_HotSoulpos/UI_ItemIcon [click] sprite=icon_soul105", screens[1]);
        Assert.Contains(Bar + "m_HotSoulpos_2/UI_ItemIcon [click] sprite=icon_soul106", screens[1]);
        // Fewer diamonds than the ten draw's 900: the client sends nothing and opens the recharge screen.
        Assert.True(diamonds < 900);
        Assert.Contains("uiRoot/UI_RechargeVip/m_TopTitle/m_Close_Recharge [click]", screens[2]);
        // No request was sent: no log line starts with the client's 1272 message.
        lock (city.Log) { Assert.DoesNotContain(city.Log, l => l.StartsWith("<- 1272 ")); }
    }

    [Fact]
    public void TheDiamondChestsRewardListShowsItsHeroCards()
    {
        const string Bar = "uiRoot/UI_BarPrefab/m_uipos/";
        const string Grid = "uiRoot/CLuckyDrawIns/Pos/m_Panel/m_UIGrid/";
        // Pressing the second reward icon shows its item tip. Releasing it hides the tip again
        // before the list is closed.
        string shown = city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\n" +
            "click " + Bar + "m_Button_diamandBox\nwait 60\nclick " + Bar + "m_Button_RewardShow\nwait 30\nscreen\n" +
            "press " + Grid + "UI_ItemIcon#2\nwait 10\nscreen\nrelease " + Grid + "UI_ItemIcon#2\n" +
            "click uiRoot/CLuckyDrawIns/Pos/m_Button_Close\nwait 10\nclick " + Bar + "m_TopBG/m_Close\nwait 150\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        // Box 11: Brann's and Sela's cards, one each; pressed, an icon shows its item.
        Assert.Contains(Grid + "UI_ItemIcon [click] sprite=icon_hero5", screens[1]);
        Assert.Contains(Grid + "UI_ItemIcon/m_num \"1\"", screens[1]);
        Assert.Contains(Grid + "UI_ItemIcon#2 [click] sprite=icon_hero6", screens[1]);
        // A missing third icon means the list holds exactly the two hero cards.
        Assert.DoesNotContain(Grid + "UI_ItemIcon#3", screens[1]);
        Assert.Contains("uiRoot/UI_ItemMonSampleTip/Lab_ItemName \"Sela\"", screens[2]);
    }

    [Fact]
    public void TheTavernsFreeDiamondDrawGivesAHeroAndWaitsADayForTheNext()
    {
        string shown = city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\nscreen\n" +
            "click uiRoot/UI_BarPrefab/m_uipos/m_Button_diamandBox\nwait 60\n" +
            "click uiRoot/UI_BarPrefab/m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time\nwait 100\nscreen\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 30\nclick uiRoot/UI_BarPrefab/m_uipos/m_TopBG/m_Close\nwait 150\n");
        Assert.Contains("m_Label_diamandBuy1TimeFree_Out \"Free 1/1\"", shown);
        Account a = city.Account;
        // The free draw picks hero 5 or 6 at random. The hero the account now has decides which
        // name, card id (1000 + hero) and log lines to expect.
        byte hero = a.Heroes.ContainsKey(5) ? (byte)5 : (byte)6;
        string name = hero == 5 ? "Brann" : "Sela";
        Assert.True(a.Heroes.ContainsKey(hero));
        Assert.True(city.Logged("draw 11 (free): item " + (1000 + hero) + " +1"));
        Assert.True(city.Logged("hero card " + (1000 + hero) + " used: hero " + hero + " joins"));
        Assert.Contains("UI_HeroGet/m_uipos/m_GameObject_heroinfo/m_Label_heroNameinfo \"" + name + "\"", shown);
        // The countdown to the next free draw starts just under a full day. FreeDiamondDrawAt must
        // lie after the current time.
        Assert.Contains("m_Label_DiamondBuy1TimeFreeLeft \"23:59:", shown);
        Assert.Equal(0, a.ItemCount(1000 + hero));
        Assert.True(a.FreeDiamondDrawAt > GameServer.Now());
    }
}

/// <summary>
/// A tavern draw of a hero the player already owns shows its HeroAdd replacement (5 soul stones), not the hero
/// card (UI_HeroLuckDraw.PlayItemEffect: the icon is placed after the duplicate's conversion).
/// </summary>
[Collection("Player")]
public class ItemsDrawTests : IClassFixture<ItemsCity>
{
    /// <summary>
    /// This is its own class fixture, so it gets a separate ItemsCity and its draw does not depend
    /// on the heroes owned in ItemsJobTests.
    /// </summary>
    readonly ItemsCity city;

    public ItemsDrawTests(ItemsCity city)
    {
        this.city = city;
    }

    [Fact]
    public void ADrawnHeroAlreadyOwnedShowsItsSoulStonesAndTheirCount()
    {
        const string Bar = "uiRoot/UI_BarPrefab/m_uipos/";
        const string Icon = Bar + "m_GetItemBG/m_GetItem1/m_ItemPos/UI_ItemIcon";
        // Box 11 draws only Brann's or Sela's card (Luckdraw 11); both are owned.
        lock (city.Server.Lock)
        {
            // Both heroes are owned, so whichever card draw 11 gives turns into soul stones. The
            // 500 diamonds cover the paid draw after the free one was used at start, if it was.
            Items.AddHero(city.Account, 5);
            Items.AddHero(city.Account, 6);
            city.Account.Diamond = 500;
        }
        string shown = city.Type(TestPlayer.LogOutAndInCommands +
            "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\n" +
            "click " + Bar + "m_Button_diamandBox\nwait 60\n" +
            "click " + Bar + "m_DiamondBuy/m_Button_DiamondBuy1Time\nwait 100\nscreen\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 60\nclick " + Bar + "m_Button_Confirm\nwait 60\n" +
            "click " + Bar + "m_TopBG/m_Close\nwait 150\n");
        // Only the last printed screen is checked. The icon must show a soul stone with a count of
        // 5 and no hero card sprite.
        string screen = shown.Substring(shown.LastIndexOf("== screen"));
        Assert.Contains("uiRoot/UI_HeroGet/m_uipos/m_Label_changesoultip \"Already owned: turned into 5 ", screen);
        Assert.Contains(Icon + " [click] sprite=icon_soul10", screen);
        Assert.Contains(Icon + "/m_num \"5\"", screen);
        Assert.DoesNotContain(Icon + " [click] sprite=icon_hero", screen);
    }
}

/// <summary>
/// The General Store as a shop of two refresh hours, 5 and 21, whose paid refresh costs gold (its ShopBrush row so
/// edited for the client and the stand-in), opened at 03:00 UTC, before the day's first hour, by a new player "Dawn".
/// </summary>
public sealed class ShopHoursCity : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    /// <summary>
    /// This is the server's in-memory row for shop 2. Setting its m_MoneyID changes the price
    /// currency without rebuilding, and Dispose sets it back to diamonds.
    /// </summary>
    readonly CData_ShopBrush_Element brush = ServerTables.Get<CData_ShopBrush>().GetValue_ByShopType(2);

    public ShopHoursCity()
    {
        Server = TestPlayer.StartServer(Log);
        // Starts the clock 9 hours before TestPlayer.Noon and lets it run with Unity's real time,
        // so the store opens before its first refresh hour, as the class summary describes.
        GameServer.Now = () => TestPlayer.Noon - 9 * 3600 + (uint)UnityEngine.Time.realtimeSinceStartup;
        brush.m_MoneyID = (int)MoneyID.Money_ID_Gold;
        TestPlayer.Ship(Server.HttpPort);
        string tables = System.IO.Path.Combine(TestPlayer.Root, "tables");
        string file = System.IO.Path.Combine(tables, "ShopBrush.txt");
        // Rewrites the shop 2 row in the text tables the client reads. If the searched text is not
        // there, Replace changes nothing and the client keeps the old row.
        System.IO.File.WriteAllText(file, System.IO.File.ReadAllText(file).Replace("\t0\t50\t0;9;10;", "\t5;21\t51\t0;9;10;"));
        // Build returns a list of errors, which must be empty before the new player is made. The
        // player then opens the store once from the city.
        Assert.Empty(BuildTables.Build(tables, System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "Document/android")));
        TestPlayer.Play(TestPlayer.NewPlayerCommands("Dawn") + ItemsCity.OpenStore);
    }

    public int Count(string start)
    {
        // Counts log lines with the given start under the log's lock; the tests compare the counts
        // from before and after an action.
        lock (Log) { return Log.Count(line => line.StartsWith(start)); }
    }

    public void Dispose()
    {
        // Undoes the currency edit and the clock before the server stops, so classes that run
        // later see the shipped row and the shared test clock.
        brush.m_MoneyID = (int)MoneyID.Money_ID_Diamond;
        GameServer.Now = TestPlayer.Clock;
        Server.Dispose();
        TestPlayer.Reset();
    }
}

[Collection("Player")]
public class ShopHoursTests : IClassFixture<ShopHoursCity>
{
    readonly ShopHoursCity city;

    public ShopHoursTests(ShopHoursCity city)
    {
        this.city = city;
    }

    [Fact]
    public void BeforeTheFirstRefreshHourTheOpenStoreAsksForNoNewGoods()
    {
        // Takes the count of store openings, waits 150, and checks that no new "open" request was
        // logged. Before the first refresh hour the open store does not ask for new goods.
        int opened = city.Count("shop 2 open: ");
        TestPlayer.Continue("wait 150\n");
        Assert.True(opened > 0);
        Assert.Equal(opened, city.Count("shop 2 open: "));
    }

    [Fact]
    public void APaidRefreshInGoldIsSentWhenThePlayerHasTheGold()
    {
        const string Refresh = "uiRoot/UI_Shop/GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/";
        // With the edited row the refresh dialog asks for 10 gold. The new player has the gold, so
        // exactly one refresh line with money 51 -10 is logged.
        string shown = TestPlayer.Continue("click uiRoot/UI_Shop/m_UI_pos/m_GameObject_ShopBanner/m_Button_Refresh\nwait 10\nscreen\nclick " + Refresh + "m_Button_BuyConfirm\nwait 100\nscreen\n");
        Assert.Contains(Refresh + "m_Label_BuyConfirmText \"Refresh the goods for 10Gold?\"", shown);
        Assert.DoesNotContain("Not enough money", shown);
        Assert.Equal(1, city.Count("shop 2 refresh #1 money 51 -10: "));
    }
}
