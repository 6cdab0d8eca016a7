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
        Assert.NotNull(Apply(a, c => Items.Compose(a, 3001, c)));
        a.AddItem(4002, 2);
        Assert.Null(Apply(a, c => Items.Compose(a, 3001, c)));
        Assert.Equal(1, a.ItemCount(4002));
        Assert.Equal(1, a.ItemCount(3001));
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
        Assert.Equal(new[] { 4002, 4001, 4003, 4002 }, shop.Goods.ConvertAll(g => g.ItemId).ToArray());
        Assert.Equal(new[] { 51, 51, 51, 50 }, shop.Goods.ConvertAll(g => g.MoneyId).ToArray());
        Assert.Equal(1500, shop.Goods[2].Price);

        ShopGoodsLine first = shop.Goods[0];
        Assert.Equal(0, Apply(a, c => Items.BuyGrid(a, 2, 0, c)));
        Assert.Equal(1000 - first.Price, a.Gold);
        Assert.Equal(first.Count, a.ItemCount(4002));
        Assert.Equal(3, Apply(a, c => Items.BuyGrid(a, 2, 0, c)));
        // The chest costs 1500 gold.
        Assert.Equal(2, Apply(a, c => Items.BuyGrid(a, 2, 2, c)));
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
