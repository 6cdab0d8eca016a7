using System;
using System.Collections.Generic;
using Xunit;

// The stand-in's bag, shop and draw rules on an account record, read from the shipped tables
// (Item, Present, Compose, HeroAdd, ShopGoods, ShopBrush, Luckdraw).
[Collection("Player")]
public class ItemsRuleTests
{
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
        Last = new ItemChanges();
        string refused = rule(Last);
        if (refused == null) { Last.Commit(a, null, 0, 0); }
        return refused;
    }

    static byte Apply(Account a, Func<ItemChanges, byte> rule)
    {
        Last = new ItemChanges();
        byte ret = rule(Last);
        if (ret == 0) { Last.Commit(a, null, 0, 0); }
        return ret;
    }

    static ItemChanges Last;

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
        // The chest has no sell price.
        Assert.NotNull(Apply(a, c => Items.Sell(a, 4003, 1, c)));
        Assert.Equal(1050, a.Gold);
    }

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
    }

    [Fact]
    public void DrawsPayOrWaitForTheirFreeTimeAndPickFromTheirPool()
    {
        Items.Random = new Random(3);
        uint now = 1000000;
        Items.Now = () => now;
        try
        {
            Account a = NewAccount();
            Assert.Null(Apply(a, c => Items.Draw(a, 1, true, c)));
            Assert.Equal(2, a.FreeGoldDraws);
            Assert.Single(Last.Bag);
            Assert.Contains(Last.Bag[0].Key, new[] { 1005, 105, 106, 4001, 4002 });
            Assert.NotNull(Apply(a, c => Items.Draw(a, 1, true, c)));
            now += 600;
            Assert.Null(Apply(a, c => Items.Draw(a, 1, true, c)));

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
        }
        finally
        {
            Items.Now = () => (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}

/// <summary>
/// One start for the bag, shop and draw jobs: the shipped data, the stand-in server (its dice seeded), a new
/// player in the city, who stocks up in the General Store as a player would: the Small Chest, the Old Coins and
/// ten Iron Shards. Each job then types its commands from the city and goes back there.
/// </summary>
public sealed class ItemsCity : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly string Start;

    public const string Store = "uiRoot/UI_Shop/m_UI_pos/GoodsBox/m_GoodsPanel/UI_ShopItemCommon";
    public const string OpenStore =
        "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Shop\nwait 100\n" +
        "click uiRoot/UI_ShopAllList/m_uipos/m_GameObject_ShopList/m_ShopList/UI_ShopAllListInfo/m_uipos/m_Button_Shop\nwait 60\n";
    public const string CloseStore =
        "click uiRoot/UI_Shop/m_TopTitle/m_Button_Closeshop\nwait 30\nclick uiRoot/UI_ShopAllList/m_uipos/m_TopTitle/m_CloseButton\nwait 150\n";

    public static string Buy(int grid)
    {
        return "click " + Store + (grid == 0 ? string.Empty : "#" + (grid + 1)) + "/m_uipos/m_Button_choose\nwait 20\nclick uiRoot/UI_ItemInfo/m_ShopGroup/m_Buttonbuy\nwait 30\n";
    }

    public ItemsCity()
    {
        // The General Store's first grid is then Iron Shard x3 for 90 gold.
        Items.Random = new Random(1);
        Server = TestPlayer.StartServer(Log);
        Start = TestPlayer.ToCity(Server, "Trader") + TestPlayer.Continue(OpenStore + Buy(1) + Buy(2) + Buy(3) + CloseStore + "screen\n");
    }

    public Account Account
    {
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

    public ItemsJobTests(ItemsCity city)
    {
        this.city = city;
    }

    const string Bag = "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_bag\nwait 30\n";
    const string CloseBag = "click uiRoot/UI_Bag/m_TopTitle/m_Close_Bag\nwait 60\n";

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
        Assert.Contains("m_Label_MessageConfirmText \"Not enough money for this. Top up?\"", shown);
        Assert.True(city.Logged("shop 2 grid 4 refused (not enough money)"));
        Assert.Contains("m_Label_Money \"" + (gold - 90).ToString("n0") + "\"", shown);
        Assert.Equal(gold - 90, city.Account.Gold);
        Assert.Equal(shards + 3, city.Account.ItemCount(4002));

        // The paid refresh: ShopBrush's 10 diamonds for refresh 0, then the grids drawn again, none sold.
        Assert.Contains(Refresh + "m_Label_BuyConfirmText \"Refresh the goods for 10Diamond?\"", shown);
        lock (city.Log) { Assert.Contains(city.Log, line => line.StartsWith("shop 2 refresh #1 money 50 -10: ")); }
        Assert.Contains("m_Label_Diamond \"" + (diamonds - 10) + "\"", shown);
        Assert.Equal(diamonds - 10, city.Account.Diamond);
        Assert.Equal(0u, city.Account.Shops[2].Sold);
    }

    [Fact]
    public void UsingTheSmallChestFromTheBagGivesItsContent()
    {
        int diamonds = city.Account.Diamond;
        int coins = city.Account.ItemCount(4001);
        // The bag's other items: the chest is the one whose info says so.
        string shown = city.Type(Bag + "click uiRoot/UI_Bag/m_Panel_Bag/m_buttons_Bag/Button_Bag4\nwait 10\nscreen\n");
        for (int k = 1; k < 6 && !shown.Contains("uiRoot/UI_ItemInfo/m_itemName \"Small Chest\""); k++)
        {
            shown = city.Type("click uiRoot/UI_Bag/m_Panel_Bag/knapView/m_ScrollView/UIWrapContent/iconsPos/m_icons/UI_ItemIcon" + (k == 1 ? string.Empty : "#" + k) + "\nwait 10\nscreen\n");
        }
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
        string shown = city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_HeroList\nwait 50\n" +
            "click uiRoot/UI_herolist/View/m_heroList/UI_HerolistInfo\nwait 60\nscreen\nclick " + Equips + "m_Button2\nwait 50\n" +
            "click uiRoot/UI_ItemInfo/m_Button1\nwait 30\nscreen\nclick " + Compound + "Button_Compound\nwait 60\nscreen\n" +
            "click uiRoot/UI_ItemInfo/m_Button_close\nwait 10\nclick uiRoot/UI_HeroDetailInfo/m_TopTitle/m_CloseButton\nwait 50\n" +
            "click uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton\nwait 50\n");
        string[] screens = shown.Split(new[] { "== screen" }, StringSplitOptions.None);
        // The main hero's second slot at stage 0, the Training Shield, has a recipe: Compose 3002.
        Assert.Contains(Equips + "m_Button2/m_Sprite_EquipState2/m_Label_EquipState2 \"Can make\"", screens[1]);
        Assert.Contains(Compound + "Label_ItemName \"Training Shield\"", screens[2]);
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
    public void TheTavernsFreeDiamondDrawGivesAHeroAndWaitsADayForTheNext()
    {
        string shown = city.Type("click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_Button_Bar\nwait 100\nscreen\n" +
            "click uiRoot/UI_BarPrefab/m_uipos/m_Button_diamandBox\nwait 60\n" +
            "click uiRoot/UI_BarPrefab/m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time\nwait 100\nscreen\n" +
            "click uiRoot/UI_HeroGet/m_uipos/m_Button_Close\nwait 30\nclick uiRoot/UI_BarPrefab/m_uipos/m_TopBG/m_Close\nwait 150\n");
        Assert.Contains("m_Label_diamandBuy1TimeFree_Out \"Free 1/1\"", shown);
        Account a = city.Account;
        byte hero = a.Heroes.ContainsKey(5) ? (byte)5 : (byte)6;
        string name = hero == 5 ? "Brann" : "Sela";
        Assert.True(a.Heroes.ContainsKey(hero));
        Assert.True(city.Logged("draw 11 (free): item " + (1000 + hero) + " +1"));
        Assert.True(city.Logged("hero card " + (1000 + hero) + " used: hero " + hero + " joins"));
        Assert.Contains("UI_HeroGet/m_uipos/m_GameObject_heroinfo/m_Label_heroNameinfo \"" + name + "\"", shown);
        Assert.Contains("m_Label_DiamondBuy1TimeFreeLeft \"23:59:", shown);
        Assert.Equal(0, a.ItemCount(1000 + hero));
        Assert.True(a.FreeDiamondDrawAt > Items.Now());
    }
}
