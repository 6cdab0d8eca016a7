// Stand-in for the game's server: the bag and items, the shops, summon and the luck draw. Every rule comes
// from the shipped tables: sell prices and chest contents from Item and Present, recipes from Compose, the
// shops' goods from ShopGoods (one row drawn per grid, m_BelongTo) and their refresh prices from ShopBrush,
// the draws' costs, free draws and pools from Luckdraw (the hot draw: rows 21 and 22, ParameterConfig
// HotHeroVIPLimit), a hero drawn twice from HeroAdd, the pets' calls from Pet and their levels from PetExp
// (ParameterConfig PetLevelUpItem1-3 and PetLevelUpItemValue1-3).
using System;
using System.Collections.Generic;

public sealed partial class Account
{
    /// <summary>The goods each shop shows now, by shop id (1112 draws them, 1113 buys a grid).</summary>
    public readonly Dictionary<int, ShopRecord> Shops = new Dictionary<int, ShopRecord>();
    /// <summary>Free gold draws left (Luckdraw 1 m_Freetime to start with); -1 until the first draw info.</summary>
    public int FreeGoldDraws = -1;
    /// <summary>Server times (unix s) from which the next free gold and free diamond draws are allowed.</summary>
    public uint FreeGoldDrawAt;
    public uint FreeDiamondDrawAt;
}

/// <summary>One shop's goods as 5029 carries them.</summary>
public sealed class ShopRecord
{
    public readonly List<ShopGoodsLine> Goods = new List<ShopGoodsLine>();
    /// <summary>Bit i set: grid i is sold (5029's m_uiTime); the mysterious shop's: the count of its buys.</summary>
    public uint Sold;
    public byte RefreshCount;
}

public sealed class ShopGoodsLine
{
    public int GoodsId;
    public int ItemId;
    public int Count;
    public int MoneyId;
    public int Price;
}

/// <summary>Money and item changes of one request: applied to the record, then sent as 5022s and one 5021.</summary>
public sealed class ItemChanges
{
    public readonly List<KeyValuePair<int, int>> Money = new List<KeyValuePair<int, int>>();
    public readonly List<KeyValuePair<int, int>> Bag = new List<KeyValuePair<int, int>>();

    public void AddMoney(int moneyId, int delta) { Money.Add(new KeyValuePair<int, int>(moneyId, delta)); }
    public void AddItem(int itemId, int delta) { Bag.Add(new KeyValuePair<int, int>(itemId, delta)); }

    /// <summary>Applies the changes to the record and, with a session, tells the client (5022 each money with its old value, then 5021).</summary>
    public void Commit(Account a, Session session, byte bagReason, byte moneyReason)
    {
        foreach (KeyValuePair<int, int> m in Money)
        {
            int old = Items.MoneyOf(a, m.Key);
            Items.SetMoney(a, m.Key, old + m.Value);
            if (session != null)
            {
                Items.SendMoney(session, m.Key, old, m.Value, moneyReason);
            }
        }
        foreach (KeyValuePair<int, int> i in Bag)
        {
            a.AddItem(i.Key, i.Value);
        }
        if (session != null && Bag.Count > 0)
        {
            Items.SendBag(session, bagReason, Bag);
        }
    }
}

public static class Items
{
    /// <summary>The draws' and the shops' dice (a test may seed it).</summary>
    public static Random Random = new Random();

    // The reasons 5021 and 5022 carry (ChangeBagWrap, MoneyFromType). The client reads 5021's byte as a gain's reason
    // first, so a use goes as 0, not eIRR_Use (1), which it would take for a card flip's reward panel.
    const byte BagNone = 0;
    const byte BagBox = 2;
    const byte BagSell = 3;
    const byte BagCompose = 4;
    const byte BagLuckDraw = 5;
    const byte BagLuckDrawHot = 7;
    const byte BagBuy = 16;
    const byte BagOpenPet = 17;
    const byte MoneyShopBuy = 3;
    const byte MoneyShopRefresh = 4;
    const byte MoneyPlayerShopBuy = 5;
    const byte MoneyLuckDraw = 22;
    const byte MoneyGift = 24;

    /// <summary>Item type of hero cards (1000 + hero id).</summary>
    const int HeroCardType = 7;

    public static void Register(GameServer server)
    {
        server.On(MessageKind.ID_C2S_USE_ITEM, UseItem);
        server.On(MessageKind.ID_C2S_SELL_ITEM, SellItem);
        server.On(MessageKind.ID_C2S_COMPOSEEQUIP, ComposeItem);
        server.On(MessageKind.ID_C2S_PLAYERSHOPITEM, OpenShop);
        server.On(MessageKind.ID_C2S_BUYPLAYERSHOPITEM, BuyShopItem);
        server.On(MessageKind.ID_C2S_REQ_BUY_MALL_ITEM, BuyMallItem);
        server.On(MessageKind.ID_C2S_REQ_DRAWINFO, DrawInfo);
        server.On(MessageKind.ID_C2S_REQ_LUCKDRAW, LuckDraw);
        server.On(MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT_INFO, HotDrawInfo);
        server.On(MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, HotDraw);
        server.On(MessageKind.ID_C2S_REQ_OPEN_PET, CallPet);
        server.On(MessageKind.ID_C2S_REQ_SET_PET, LeadPet);
    }

    // ---- money and bag ----

    /// <summary>The record's amount of a money id (ConstantDefine MoneyID), or -1 for one the record does not keep.</summary>
    public static int MoneyOf(Account a, int moneyId)
    {
        switch (moneyId)
        {
            case 50: return a.Diamond;
            case 51: return a.Gold;
            case 52: return a.Stamina;
            case 53: return a.ArenaGold;
            case 54: return a.CrusadeGold;
            case 55: return a.MedalGold;
            case 56: return a.HunterMoney;
            case 58: return a.KingMedal;
            case 62: return (int)a.UnionMoney;
            case 63: return (int)a.EquipMoney1;
            case 64: return (int)a.EquipMoney2;
            default: return -1;
        }
    }

    public static void SetMoney(Account a, int moneyId, int value)
    {
        switch (moneyId)
        {
            case 50: a.Diamond = value; break;
            case 51: a.Gold = value; break;
            case 52: a.Stamina = value; break;
            case 53: a.ArenaGold = value; break;
            case 54: a.CrusadeGold = value; break;
            case 55: a.MedalGold = value; break;
            case 56: a.HunterMoney = value; break;
            case 58: a.KingMedal = value; break;
            case 62: a.UnionMoney = (uint)value; break;
            case 63: a.EquipMoney1 = (uint)value; break;
            case 64: a.EquipMoney2 = (uint)value; break;
            default: throw new ArgumentException("not a money of the record: " + moneyId);
        }
    }

    /// <summary>What the player holds of a price's currency: a money of the record, else a bag item.</summary>
    public static int Holds(Account a, int id)
    {
        int money = MoneyOf(a, id);
        return money >= 0 ? money : a.ItemCount(id);
    }

    /// <summary>Takes a price: a money of the record, else bag items.</summary>
    static void Pay(ItemChanges c, Account a, int id, int amount)
    {
        if (MoneyOf(a, id) >= 0) { c.AddMoney(id, -amount); } else { c.AddItem(id, -amount); }
    }

    /// <summary>Adds delta (negative takes) to a money of the record and tells the client (5022); false for an id the record does not keep.</summary>
    public static bool ChangeMoney(Session session, int moneyId, int delta, byte reason)
    {
        int old = MoneyOf(session.Account, moneyId);
        if (old < 0) { return false; }
        SetMoney(session.Account, moneyId, old + delta);
        SendMoney(session, moneyId, old, delta, reason);
        return true;
    }

    /// <summary>5022: u8 money id, u32 the amount before, i32 the change, u8 reason.</summary>
    public static void SendMoney(Session session, int moneyId, int old, int change, byte reason)
    {
        Packet p = new Packet();
        p.PutByte((byte)moneyId);
        p.PutUInt((uint)old);
        p.PutInt(change);
        p.PutByte(reason);
        session.Send(MessageKind.ID_S2C_CHANGE_MONEY, p);
        Tasks.Spent(session.Account, moneyId, change);
    }

    /// <summary>5021 of one item.</summary>
    public static void SendBag(Session session, byte reason, int itemId, int change)
    {
        SendBag(session, reason, new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(itemId, change) });
    }

    /// <summary>5021: u8 reason, i16 count, count × {u16 item, i32 change}.</summary>
    public static void SendBag(Session session, byte reason, List<KeyValuePair<int, int>> changes)
    {
        Packet p = new Packet();
        p.PutByte(reason);
        p.PutShort((short)changes.Count);
        foreach (KeyValuePair<int, int> c in changes)
        {
            p.PutUShort((ushort)c.Key);
            p.PutInt(c.Value);
        }
        session.Send(MessageKind.ID_S2C_CHANGE_BAG, p);
    }

    // ---- use (1115) ----

    /// <summary>
    /// Uses count of an item: a hero card (type 7) gives its hero, or HeroAdd's m_Remedy soul stones when the hero is
    /// owned already; a chest (a Present row) gives its diamonds and items. Returns null or why it is refused;
    /// newHero is the hero added (0 if none).
    /// </summary>
    public static string Use(Account a, int itemId, int count, ItemChanges c, out byte newHero)
    {
        newHero = 0;
        if (count <= 0 || a.ItemCount(itemId) < count)
        {
            return "has " + a.ItemCount(itemId) + " of " + itemId;
        }
        CData_Item_Element item = ServerTables.Get<CData_Item>().GetValue_ByItemID(itemId);
        if (!item.GetError() && item.m_Type == HeroCardType)
        {
            int heroId = itemId - 1000;
            c.AddItem(itemId, -1);
            if (!a.Heroes.ContainsKey((byte)heroId))
            {
                newHero = (byte)heroId;
                return null;
            }
            CData_HeroAdd_Element add = ServerTables.Get<CData_HeroAdd>().GetValue_ByID(heroId);
            if (add.GetError())
            {
                return "no HeroAdd row for hero " + heroId;
            }
            c.AddItem(add.m_CostItemID1, add.m_Remedy);
            return null;
        }
        CData_Present_Element chest = ServerTables.Get<CData_Present>().GetValue_ByItemId(itemId);
        if (chest.GetError())
        {
            return "item " + itemId + " has no use";
        }
        c.AddItem(itemId, -count);
        if (chest.m_DiamodNum > 0)
        {
            c.AddMoney(50, chest.m_DiamodNum * count);
        }
        int[,] content =
        {
            { chest.m_ItemID1, chest.m_ItemNums1 }, { chest.m_ItemID2, chest.m_ItemNums2 }, { chest.m_ItemID3, chest.m_ItemNums3 },
            { chest.m_ItemID4, chest.m_ItemNums4 }, { chest.m_ItemID5, chest.m_ItemNums5 },
        };
        for (int i = 0; i < content.GetLength(0); i++)
        {
            if (content[i, 0] != 0 && content[i, 1] > 0)
            {
                c.AddItem(content[i, 0], content[i, 1] * count);
            }
        }
        return null;
    }

    /// <summary>Adds a hero (Heroes.NewHero, as the client's 5030 handler makes it) at HeroAdd's quality.</summary>
    public static HeroRecord AddHero(Account a, byte heroId)
    {
        CData_HeroAdd_Element add = ServerTables.Get<CData_HeroAdd>().GetValue_ByID(heroId);
        HeroRecord hero = Heroes.NewHero(heroId, (byte)(add.GetError() ? 1 : add.m_QualityLv));
        a.Heroes[heroId] = hero;
        return hero;
    }

    /// <summary>1115 u8 hero, u32 item, u32 count: a hero card or a chest (Use), else an experience potion on a hero
    /// (Heroes.UseExpItem) or soul stones composed for one (Heroes.ComposeSoul); the wait window closes on 5021.</summary>
    static void UseItem(Session session, Packet body)
    {
        byte heroId = body.GetByte();
        int itemId = (int)body.GetUInt();
        int count = (int)body.GetUInt();
        Account a = session.Account;
        ItemChanges c = new ItemChanges();
        byte newHero;
        string refused = Use(a, itemId, count, c, out newHero);
        if (refused != null && (Heroes.UseExpItem(session, heroId, itemId, count) || Heroes.ComposeSoul(session, heroId, itemId, count)))
        {
            return;
        }
        // UISummonLvUp sends a pet's id in the hero's place (the pets' ids are no heroes').
        PetRecord pet = a.Pets.Find(x => x.Id == heroId);
        if (refused != null && pet != null)
        {
            uint before = pet.Exp;
            refused = FeedPet(a, pet, itemId, count, c);
            if (refused == null)
            {
                session.ChangeData(ChangeType.ChangeType_PetExp, pet.Id, (int)before, (int)(pet.Exp - before));
                c.Commit(a, session, BagNone, MoneyGift);
                session.Server.Log("pet " + pet.Id + " fed " + Describe(c) + ": exp " + before + " -> " + pet.Exp + ", level " + pet.Level);
                return;
            }
        }
        if (refused != null)
        {
            session.Server.Log("use " + itemId + " x" + count + " refused: " + refused);
            // The wait window closes on 5021; a change of 0 leaves the client's bag as it is.
            c = new ItemChanges();
            c.AddItem(itemId, 0);
            SendBag(session, BagNone, c.Bag);
            return;
        }
        if (newHero != 0)
        {
            HeroRecord hero = AddHero(a, newHero);
            Packet p = new Packet();
            p.PutByte(hero.Id);
            p.PutByte(hero.Quality);
            session.Send(MessageKind.ID_S2C_ADDHERO, p);
            session.Server.Log("hero card " + itemId + " used: hero " + hero.Id + " joins");
        }
        bool chest = !ServerTables.Get<CData_Present>().GetValue_ByItemId(itemId).GetError();
        c.Commit(a, session, chest ? BagBox : BagNone, MoneyGift);
        session.Server.Log("used " + itemId + " x" + count + ": " + Describe(c));
    }

    // ---- sell (1138) ----

    /// <summary>Sells count of an item for Item's m_SellGold each. Returns null or why it is refused.</summary>
    public static string Sell(Account a, int itemId, int count, ItemChanges c)
    {
        CData_Item_Element item = ServerTables.Get<CData_Item>().GetValue_ByItemID(itemId);
        if (item.GetError() || item.m_SellGold <= 0)
        {
            return "item " + itemId + " does not sell";
        }
        if (count <= 0)
        {
            return "a count of " + count + " of " + itemId;
        }
        if (a.ItemCount(itemId) < count)
        {
            return "has " + a.ItemCount(itemId) + " of " + itemId;
        }
        c.AddItem(itemId, -count);
        c.AddMoney(51, item.m_SellGold * count);
        return null;
    }

    /// <summary>1138 in two forms: one item (u32 id, u16 count: 6 bytes) or several (10 × u32 id, each sold whole).
    /// Nothing sold (a count of 0, an item that does not sell) is answered as a refused use: a 5021 of 0.</summary>
    static void SellItem(Session session, Packet body)
    {
        Account a = session.Account;
        ItemChanges c = new ItemChanges();
        List<string> refused = new List<string>();
        int first = 0;
        if (body.Size == 6)
        {
            first = (int)body.GetUInt();
            int count = body.GetUShort();
            string why = Sell(a, first, count, c);
            if (why != null) { refused.Add(why); }
        }
        else
        {
            for (int i = 0; i < 10; i++)
            {
                int itemId = (int)body.GetUInt();
                if (itemId == 0) { continue; }
                if (first == 0) { first = itemId; }
                string why = Sell(a, itemId, a.ItemCount(itemId), c);
                if (why != null) { refused.Add(why); }
            }
        }
        session.Server.Log("sold: " + Describe(c) + (refused.Count > 0 ? "; refused: " + string.Join(", ", refused) : string.Empty));
        if (c.Bag.Count == 0)
        {
            SendBag(session, BagNone, first, 0);
            return;
        }
        c.Commit(a, session, BagSell, MoneyShopBuy);
    }

    // ---- compose (1109) ----

    /// <summary>Composes an item from its Compose row: the materials and m_ComposePrice gold. Returns null or why it is refused.</summary>
    public static string Compose(Account a, int itemId, ItemChanges c)
    {
        CData_Compose_Element recipe = ServerTables.Get<CData_Compose>().GetValue_ByID(itemId);
        if (recipe.GetError())
        {
            return "no recipe for " + itemId;
        }
        for (int i = 0; i < recipe.m_MaterialEquipID.Length; i++)
        {
            int need = i < recipe.m_MaterialNum.Length ? recipe.m_MaterialNum[i] : 1;
            if (a.ItemCount(recipe.m_MaterialEquipID[i]) < need)
            {
                return "needs " + need + " of " + recipe.m_MaterialEquipID[i] + ", has " + a.ItemCount(recipe.m_MaterialEquipID[i]);
            }
        }
        if (a.Gold < recipe.m_ComposePrice)
        {
            return "needs " + recipe.m_ComposePrice + " gold, has " + a.Gold;
        }
        for (int i = 0; i < recipe.m_MaterialEquipID.Length; i++)
        {
            c.AddItem(recipe.m_MaterialEquipID[i], -(i < recipe.m_MaterialNum.Length ? recipe.m_MaterialNum[i] : 1));
        }
        if (recipe.m_ComposePrice > 0)
        {
            c.AddMoney(51, -recipe.m_ComposePrice);
        }
        c.AddItem(itemId, 1);
        return null;
    }

    /// <summary>1109 → the changes, then 5026 u8 result (0 done).</summary>
    static void ComposeItem(Session session, Packet body)
    {
        int itemId = (int)body.GetUInt();
        ItemChanges c = new ItemChanges();
        string refused = Compose(session.Account, itemId, c);
        if (refused == null)
        {
            c.Commit(session.Account, session, BagCompose, MoneyShopBuy);
            session.Server.Log("composed " + itemId + ": " + Describe(c));
        }
        else
        {
            session.Server.Log("compose " + itemId + " refused: " + refused);
        }
        Packet p = new Packet();
        p.PutByte((byte)(refused == null ? 0 : 1));
        session.Send(MessageKind.ID_S2C_COMPOSEEQUIP, p);
    }

    // ---- shops (1112, 1113) ----

    /// <summary>
    /// Draws a shop's goods: for each grid (ShopGoods m_BelongTo of the shop, in order) one of its rows open at the
    /// player's level, at random; the price is m_NeedItem1 × m_NeedNum1, else m_NeedDiamond diamonds.
    /// </summary>
    public static ShopRecord DrawShop(Account a, int shopId, ShopRecord shop)
    {
        SortedDictionary<int, List<CData_ShopGoods_Element>> grids = new SortedDictionary<int, List<CData_ShopGoods_Element>>();
        foreach (CData_ShopGoods_Element row in ServerTables.Get<CData_ShopGoods>().GetValue_ByShopType(shopId).Values)
        {
            if (row.m_LevLimit > a.Level) { continue; }
            if (!grids.ContainsKey(row.m_BelongTo)) { grids[row.m_BelongTo] = new List<CData_ShopGoods_Element>(); }
            grids[row.m_BelongTo].Add(row);
        }
        shop.Goods.Clear();
        shop.Sold = 0;
        foreach (List<CData_ShopGoods_Element> rows in grids.Values)
        {
            rows.Sort((x, y) => x.m_GoodsID.CompareTo(y.m_GoodsID));
            CData_ShopGoods_Element row = rows[Random.Next(rows.Count)];
            ShopGoodsLine line = new ShopGoodsLine();
            line.GoodsId = row.m_GoodsID;
            line.ItemId = row.m_ItemID;
            line.Count = row.m_ItemNum;
            line.MoneyId = row.m_NeedItem1 != 0 ? row.m_NeedItem1 : 50;
            line.Price = row.m_NeedItem1 != 0 ? row.m_NeedNum1 : row.m_NeedDiamond;
            shop.Goods.Add(line);
        }
        return shop;
    }

    /// <summary>The paid refresh's price: ShopBrush m_Money triples (from, to, price) by refresh count, in m_MoneyID.</summary>
    public static int RefreshPrice(int shopId, int refreshCount, out int moneyId)
    {
        CData_ShopBrush_Element brush = ServerTables.Get<CData_ShopBrush>().GetValue_ByShopType(shopId);
        moneyId = brush.m_MoneyID;
        int price = 0;
        for (int i = 0; i + 2 < brush.m_Money.Length; i += 3)
        {
            if (refreshCount >= brush.m_Money[i] && refreshCount <= brush.m_Money[i + 1])
            {
                price = brush.m_Money[i + 2];
            }
        }
        return price;
    }

    /// <summary>Opens a shop (its goods, drawn the first time) or refreshes it for its price. Returns null or why the refresh is refused.</summary>
    public static string OpenShop(Account a, int shopId, bool refresh, ItemChanges c, out ShopRecord shop)
    {
        if (!a.Shops.TryGetValue(shopId, out shop))
        {
            shop = DrawShop(a, shopId, new ShopRecord());
            a.Shops[shopId] = shop;
            if (!refresh) { return null; }
        }
        if (!refresh)
        {
            return null;
        }
        int moneyId;
        int price = RefreshPrice(shopId, shop.RefreshCount, out moneyId);
        if (price > 0 && Holds(a, moneyId) < price)
        {
            return "refresh costs " + price + " of " + moneyId + ", has " + Holds(a, moneyId);
        }
        if (price > 0)
        {
            Pay(c, a, moneyId, price);
        }
        shop.RefreshCount++;
        DrawShop(a, shopId, shop);
        return null;
    }

    /// <summary>1112 u8 shop, u8 type (0 open, 1 paid refresh) → 5029 u32 sold bits, u8 shop, u8 refresh count, u16 n × {u32 item, u16 count, u8 money, u32 price}.</summary>
    static void OpenShop(Session session, Packet body)
    {
        int shopId = body.GetByte();
        bool refresh = body.GetByte() == 1;
        ItemChanges c = new ItemChanges();
        ShopRecord shop;
        string refused = OpenShop(session.Account, shopId, refresh, c, out shop);
        c.Commit(session.Account, session, BagNone, MoneyShopRefresh);
        SendShop(session, shopId, shop);
        List<string> goods = shop.Goods.ConvertAll(g => g.ItemId + " x" + g.Count + " for " + g.Price + " of " + g.MoneyId);
        session.Server.Log("shop " + shopId + (refresh ? " refresh" + (refused != null ? " refused: " + refused : " #" + shop.RefreshCount + " " + Describe(c)) : " open") + ": " + string.Join(", ", goods));
    }

    /// <summary>
    /// 5029: u32 the sold grids' bits (the mysterious shop: its buys), u8 shop, u8 refresh count, u16 n × {u32 item,
    /// u16 count, u8 money, u32 price}; a sold grid's count is 0, which the client reads as sold (UIShop: no count,
    /// no click, all sold shows the sold-out effect).
    /// </summary>
    static void SendShop(Session session, int shopId, ShopRecord shop)
    {
        Packet p = new Packet();
        p.PutUInt(shop.Sold);
        p.PutByte((byte)shopId);
        p.PutByte(shop.RefreshCount);
        p.PutUShort((ushort)shop.Goods.Count);
        for (int grid = 0; grid < shop.Goods.Count; grid++)
        {
            ShopGoodsLine line = shop.Goods[grid];
            p.PutUInt((uint)line.ItemId);
            p.PutUShort((ushort)(IsSold(shopId, shop, grid) ? 0 : line.Count));
            p.PutByte((byte)line.MoneyId);
            p.PutUInt((uint)line.Price);
        }
        session.Send(MessageKind.ID_S2C_PLAYERSHOPITEM, p);
    }

    /// <summary>The mysterious shop (1) sells each grid again and again: UIShop and UIItemInfo count its buys in 5029's m_uiTime.</summary>
    const int MysteryShop = 1;

    static bool IsSold(int shopId, ShopRecord shop, int grid)
    {
        return shopId != MysteryShop && (shop.Sold & (1u << grid)) != 0;
    }

    /// <summary>Buys a shop grid: S2CMsgBuyPlayerShopItemRet's codes (0 done, 2 not enough money, 3 sold or no such grid).</summary>
    public static byte BuyGrid(Account a, int shopId, int grid, ItemChanges c)
    {
        ShopRecord shop;
        if (!a.Shops.TryGetValue(shopId, out shop) || grid < 0 || grid >= shop.Goods.Count || IsSold(shopId, shop, grid))
        {
            return 3;
        }
        ShopGoodsLine line = shop.Goods[grid];
        if (Holds(a, line.MoneyId) < line.Price)
        {
            return 2;
        }
        Pay(c, a, line.MoneyId, line.Price);
        c.AddItem(line.ItemId, line.Count);
        if (shopId == MysteryShop) { shop.Sold++; } else { shop.Sold |= 1u << grid; }
        return 0;
    }

    /// <summary>1113 u8 shop, u8 grid → the changes, then 5038 u32 result, u8 shop, u8 grid, and after a buy the shop's 5029.</summary>
    static void BuyShopItem(Session session, Packet body)
    {
        int shopId = body.GetByte();
        int grid = body.GetByte();
        ItemChanges c = new ItemChanges();
        byte ret = BuyGrid(session.Account, shopId, grid, c);
        c.Commit(session.Account, session, BagBuy, MoneyPlayerShopBuy);
        Packet p = new Packet();
        p.PutUInt(ret);
        p.PutByte((byte)shopId);
        p.PutByte((byte)grid);
        session.Send(MessageKind.ID_S2C_BUYPLAYERSHOPITEMRET, p);
        session.Server.Log("shop " + shopId + " grid " + grid + (ret == 0 ? " bought: " + Describe(c) : " refused (" + (ret == 2 ? "not enough money" : "sold or no such grid") + ")"));
        if (ret == 0)
        {
            // The shop as it is now: the grid just bought shows sold.
            SendShop(session, shopId, session.Account.Shops[shopId]);
        }
    }

    /// <summary>Buys num of a ShopGoods row (the equipment and PvP shops): 0 done, 1 not enough to pay, 2 no such goods.</summary>
    public static byte BuyMall(Account a, int shopType, int goodsId, int itemId, int num, ItemChanges c)
    {
        CData_ShopGoods_Element row = ServerTables.Get<CData_ShopGoods>().GetValue_ByShopTypeAndGoodsID(shopType, goodsId);
        if (row.GetError() || row.m_ItemID != itemId || num <= 0 || row.m_LevLimit > a.Level)
        {
            return 2;
        }
        List<KeyValuePair<int, int>> prices = new List<KeyValuePair<int, int>>();
        if (row.m_NeedItem1 != 0) { prices.Add(new KeyValuePair<int, int>(row.m_NeedItem1, row.m_NeedNum1 * num)); }
        if (row.m_NeedItem2 != 0) { prices.Add(new KeyValuePair<int, int>(row.m_NeedItem2, row.m_NeedNum2 * num)); }
        if (row.m_NeedDiamond != 0) { prices.Add(new KeyValuePair<int, int>(50, row.m_NeedDiamond * num)); }
        foreach (KeyValuePair<int, int> price in prices)
        {
            if (Holds(a, price.Key) < price.Value) { return 1; }
        }
        foreach (KeyValuePair<int, int> price in prices)
        {
            Pay(c, a, price.Key, price.Value);
        }
        c.AddItem(row.m_ItemID, row.m_ItemNum * num);
        return 0;
    }

    /// <summary>1262 u8 shop type, u32 goods, u32 item, u32 count → the changes, then 5180 u8 result.</summary>
    static void BuyMallItem(Session session, Packet body)
    {
        int shopType = body.GetByte();
        int goodsId = (int)body.GetUInt();
        int itemId = (int)body.GetUInt();
        int num = (int)body.GetUInt();
        ItemChanges c = new ItemChanges();
        byte ret = BuyMall(session.Account, shopType, goodsId, itemId, num, c);
        c.Commit(session.Account, session, BagBuy, MoneyShopBuy);
        Packet p = new Packet();
        p.PutByte(ret);
        session.Send(MessageKind.ID_S2C_RES_BUY_MALL_ITEM, p);
        session.Server.Log("shop " + shopType + " goods " + goodsId + " x" + num + (ret == 0 ? " bought: " + Describe(c) : " refused (" + (ret == 1 ? "not enough to pay" : "no such goods") + ")"));
    }

    // ---- luck draw (1176, 1177) ----

    static CData_Luckdraw_Element DrawRow(int drawId)
    {
        return ServerTables.Get<CData_Luckdraw>().GetValue_ByLuckdrawType(drawId);
    }

    /// <summary>Free gold draws start at Luckdraw 1's m_Freetime.</summary>
    static void InitDraws(Account a)
    {
        if (a.FreeGoldDraws < 0)
        {
            CData_Luckdraw_Element gold = DrawRow(1);
            a.FreeGoldDraws = gold.GetError() ? 0 : gold.m_Freetime;
        }
    }

    /// <summary>
    /// One draw of a Luckdraw row (1, 2 gold; 11, 12 diamond; 21 VIP): m_TimeType picks, each one of the row's heroes
    /// (their card, 1000 + id) or soul stones (m_HeroSoulID) at random. A free draw (gold: while free draws are left,
    /// diamond: one) waits m_FreetimeInterval seconds for the next; else m_NeedMoney of m_MoneyType is paid. Returns
    /// null or why it is refused.
    /// </summary>
    public static string Draw(Account a, int drawId, bool free, ItemChanges c)
    {
        InitDraws(a);
        CData_Luckdraw_Element row = DrawRow(drawId);
        if (row.GetError())
        {
            return "no draw " + drawId;
        }
        if (a.VipLevel < row.m_UseNeedVIP)
        {
            return "needs VIP " + row.m_UseNeedVIP;
        }
        uint now = GameServer.Now();
        if (free)
        {
            if (drawId == 1 && a.FreeGoldDraws > 0 && now >= a.FreeGoldDrawAt)
            {
                a.FreeGoldDraws--;
                a.FreeGoldDrawAt = now + (uint)row.m_FreetimeInterval;
            }
            else if (drawId == 11 && now >= a.FreeDiamondDrawAt)
            {
                a.FreeDiamondDrawAt = now + (uint)row.m_FreetimeInterval;
            }
            else
            {
                return "no free draw now";
            }
        }
        else
        {
            if (Holds(a, row.m_MoneyType) < row.m_NeedMoney)
            {
                return "costs " + row.m_NeedMoney + " of " + row.m_MoneyType + ", has " + Holds(a, row.m_MoneyType);
            }
            Pay(c, a, row.m_MoneyType, row.m_NeedMoney);
        }
        Pick(row, c);
        return null;
    }

    /// <summary>A draw's picks: m_TimeType times one of the row's hero cards (1000 + m_HeroID) or soul stones (m_HeroSoulID), at random.</summary>
    static void Pick(CData_Luckdraw_Element row, ItemChanges c)
    {
        List<int> pool = new List<int>();
        foreach (int hero in row.m_HeroID) { pool.Add(1000 + hero); }
        pool.AddRange(row.m_HeroSoulID);
        for (int i = 0; i < row.m_TimeType && pool.Count > 0; i++)
        {
            c.AddItem(pool[Random.Next(pool.Count)], 1);
        }
    }

    /// <summary>5090: u8 free gold draws left, u32 seconds to the next free gold draw, u32 seconds to the free diamond draw, u8 lucky count.</summary>
    static void DrawInfo(Session session, Packet body)
    {
        Account a = session.Account;
        InitDraws(a);
        uint now = GameServer.Now();
        Packet p = new Packet();
        p.PutByte((byte)a.FreeGoldDraws);
        p.PutUInt(a.FreeGoldDrawAt > now ? a.FreeGoldDrawAt - now : 0);
        p.PutUInt(a.FreeDiamondDrawAt > now ? a.FreeDiamondDrawAt - now : 0);
        p.PutByte(0);
        session.Send(MessageKind.ID_S2C_RES_DRAWINFO, p);
    }

    /// <summary>1177 u8 draw, bool free → 5022 the price, 5021 (reason 5) what was drawn, then 5091 u8 result (0 done).</summary>
    static void LuckDraw(Session session, Packet body)
    {
        int drawId = body.GetByte();
        bool free = body.GetBool();
        ItemChanges c = new ItemChanges();
        string refused = Draw(session.Account, drawId, free, c);
        if (refused == null)
        {
            c.Commit(session.Account, session, BagLuckDraw, MoneyLuckDraw);
            session.Server.Log("draw " + drawId + (free ? " (free)" : string.Empty) + ": " + Describe(c));
        }
        else
        {
            session.Server.Log("draw " + drawId + " refused: " + refused);
        }
        Packet p = new Packet();
        p.PutByte((byte)(refused == null ? 0 : 1));
        session.Send(MessageKind.ID_S2C_RES_LUCKDRAW, p);
    }

    // ---- the hot draw (1271, 1272) ----

    /// <summary>The hot draw is the client's function 4 (5188's list: the city's hot-hero dot, the tavern's VIP chest and
    /// its 1271): open while Luckdraw holds its row 21, put on the list as 1270 asks for it (Login.OpenFunctionInfo).</summary>
    const ushort HotDrawFunction = 4;
    const int HotDrawOne = 21, HotDrawTen = 22;

    public static void OpenHotDraw(Account a)
    {
        if (!DrawRow(HotDrawOne).GetError() && !a.OpenFunctions.Contains(HotDrawFunction))
        {
            a.OpenFunctions.Add(HotDrawFunction);
        }
    }

    /// <summary>
    /// 1271 → 5189: u16 n × u32 the hot heroes' cards (1000 + Luckdraw 21's m_HeroID), u16 n × u32 its soul stones
    /// (m_HeroSoulID), u16 the stones a pick gives (one, as every draw's pick), then the one and the ten draws' money
    /// and price (rows 21 and 22).
    /// </summary>
    static void HotDrawInfo(Session session, Packet body)
    {
        CData_Luckdraw_Element one = DrawRow(HotDrawOne);
        CData_Luckdraw_Element ten = DrawRow(HotDrawTen);
        Packet p = new Packet();
        p.PutUShort((ushort)one.m_HeroID.Length);
        foreach (int hero in one.m_HeroID) { p.PutUInt((uint)(1000 + hero)); }
        p.PutUShort((ushort)one.m_HeroSoulID.Length);
        foreach (int soul in one.m_HeroSoulID) { p.PutUInt((uint)soul); }
        p.PutUShort(1);
        p.PutUInt((uint)one.m_MoneyType);
        p.PutUInt((uint)one.m_NeedMoney);
        p.PutUInt((uint)ten.m_MoneyType);
        p.PutUInt((uint)ten.m_NeedMoney);
        session.Send(MessageKind.ID_S2C_RES_LUCK_DRAW_HOT_INFO, p);
    }

    /// <summary>
    /// A hot draw (21 once, 22 ten times): refused below ParameterConfig HotHeroVIPLimit's VIP level (ShowMessage 64) or
    /// without its price (the tip of that money); else paid and picked as a draw of its row. Returns 0 or the refusal's tip.
    /// </summary>
    public static byte HotDraw(Account a, int drawType, ItemChanges c)
    {
        CData_Luckdraw_Element row = DrawRow(drawType);
        if ((drawType != HotDrawOne && drawType != HotDrawTen) || row.GetError())
        {
            return Heroes.TipNoItem;
        }
        if (a.VipLevel < Heroes.Parameter("HotHeroVIPLimit"))
        {
            return Heroes.TipVip;
        }
        if (Holds(a, row.m_MoneyType) < row.m_NeedMoney)
        {
            return Heroes.TipCost(row.m_MoneyType);
        }
        Pay(c, a, row.m_MoneyType, row.m_NeedMoney);
        Pick(row, c);
        return 0;
    }

    /// <summary>1272 u8 draw type → 5022 the price, 5021 (reason 7, the hot draw's) what was drawn, then 5190 u8 result (0 done, 1 refused, with its tip).</summary>
    static void HotDraw(Session session, Packet body)
    {
        int drawType = body.GetByte();
        ItemChanges c = new ItemChanges();
        byte tip = HotDraw(session.Account, drawType, c);
        if (tip == 0)
        {
            c.Commit(session.Account, session, BagLuckDrawHot, MoneyLuckDraw);
            session.Server.Log("hot draw " + drawType + ": " + Describe(c));
        }
        else
        {
            session.Server.Log("hot draw " + drawType + " refused (tip " + tip + ")");
        }
        Packet p = new Packet();
        p.PutByte((byte)(tip == 0 ? 0 : 1));
        session.Send(MessageKind.ID_S2C_RES_LUCK_DRAW_HOT, p);
        if (tip != 0)
        {
            session.Tip(tip);
        }
    }

    // ---- pets (1182, 1183, and 1115 on a pet) ----

    /// <summary>
    /// Calls a pet: its Pet row of halo level 1, not yet owned, at the player's level (m_Lvlimite), with the heroes it
    /// needs (m_NeedHero) and its price paid (m_Material: item, count pairs). Returns 0 or the refusal's tip.
    /// </summary>
    public static byte CallPet(Account a, int petId, ItemChanges c)
    {
        CData_Pet_Element row = ServerTables.Get<CData_Pet>().GetValue_ByPetIDAndAttLv(petId, 1);
        if (row.GetError() || a.Pets.Exists(x => x.Id == petId))
        {
            return Heroes.TipNoItem;
        }
        if (a.Level < row.m_Lvlimite)
        {
            return Session.TipLevel;
        }
        foreach (int hero in row.m_NeedHero)
        {
            if (!a.Heroes.ContainsKey((byte)hero)) { return Session.TipHeroes; }
        }
        for (int i = 0; i + 1 < row.m_Material.Length; i += 2)
        {
            if (Holds(a, row.m_Material[i]) < row.m_Material[i + 1]) { return Heroes.TipNoItem; }
        }
        for (int i = 0; i + 1 < row.m_Material.Length; i += 2)
        {
            Pay(c, a, row.m_Material[i], row.m_Material[i + 1]);
        }
        PetRecord pet = new PetRecord();
        pet.Id = (byte)petId;
        pet.Level = 1;
        a.Pets.Add(pet);
        return 0;
    }

    /// <summary>1182 u8 pet → its price (5021, reason 17: eIRR_OpenPet), then 5099 (one byte: the client takes the pet it shows); a refusal is its tip.</summary>
    static void CallPet(Session session, Packet body)
    {
        int petId = body.GetByte();
        ItemChanges c = new ItemChanges();
        byte tip = CallPet(session.Account, petId, c);
        if (tip != 0)
        {
            session.Server.Log("pet " + petId + " call refused (tip " + tip + ")");
            session.Tip(tip);
            return;
        }
        c.Commit(session.Account, session, BagOpenPet, MoneyGift);
        Packet p = new Packet();
        p.PutByte((byte)petId);
        session.Send(MessageKind.ID_S2C_RES_OPEN_PET, p);
        session.Server.Log("pet " + petId + " called: " + Describe(c));
    }

    /// <summary>1183 u8 pet → 9011 u8 pet, u8 its level: the pet owned goes with the main hero (5108's pet in use).</summary>
    static void LeadPet(Session session, Packet body)
    {
        int petId = body.GetByte();
        Account a = session.Account;
        PetRecord pet = a.Pets.Find(x => x.Id == petId);
        if (pet == null)
        {
            session.Server.Log("pet " + petId + " not owned: not led");
            return;
        }
        a.PetInUse = pet.Id;
        Packet p = new Packet();
        p.PutByte(pet.Id);
        p.PutByte(pet.Level);
        session.Send(MessageKind.ID_S2C_NOTIFY_PET_INFO, p);
        session.Server.Log("pet " + petId + " leads");
    }

    /// <summary>
    /// Feeds count of a pet food (ParameterConfig PetLevelUpItemN, worth PetLevelUpItemValueN experience each) to a pet.
    /// Its experience stops at the first PetExp level whose m_AccountLvLimit is above the player's level, or at the last
    /// level; only the food that level takes is used. Its level is the last whose m_PetExp it reached. Returns null or
    /// why it is refused.
    /// </summary>
    public static string FeedPet(Account a, PetRecord pet, int itemId, int count, ItemChanges c)
    {
        int value = 0;
        for (int i = 1; i <= 3; i++)
        {
            if (Heroes.Parameter("PetLevelUpItem" + i) == itemId) { value = Heroes.Parameter("PetLevelUpItemValue" + i); }
        }
        if (value <= 0)
        {
            return "item " + itemId + " is no pet food";
        }
        if (count <= 0 || a.ItemCount(itemId) < count)
        {
            return "has " + a.ItemCount(itemId) + " of " + itemId;
        }
        CData_PetExp table = ServerTables.Get<CData_PetExp>();
        int top = pet.Level;
        while (table.GetValue_ByPetLv(top).m_AccountLvLimit <= a.Level && !table.GetValue_ByPetLv(top + 1).GetError())
        {
            top++;
        }
        long cap = table.GetValue_ByPetLv(top).m_PetExp;
        if (pet.Exp >= cap)
        {
            return "pet " + pet.Id + " is at the top level it may reach now (" + pet.Level + ")";
        }
        int used = (int)Math.Min(count, (cap - pet.Exp + value - 1) / value);
        pet.Exp = (uint)Math.Min(cap, pet.Exp + (long)value * used);
        while (!table.GetValue_ByPetLv(pet.Level + 1).GetError() && pet.Exp >= table.GetValue_ByPetLv(pet.Level + 1).m_PetExp)
        {
            pet.Level++;
        }
        c.AddItem(itemId, -used);
        return null;
    }

    /// <summary>"item x+n, money -m" for the log.</summary>
    public static string Describe(ItemChanges c)
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<int, int> m in c.Money) { parts.Add("money " + m.Key + " " + (m.Value >= 0 ? "+" : string.Empty) + m.Value); }
        foreach (KeyValuePair<int, int> i in c.Bag) { parts.Add("item " + i.Key + " " + (i.Value >= 0 ? "+" : string.Empty) + i.Value); }
        return parts.Count > 0 ? string.Join(", ", parts) : "nothing";
    }
}
