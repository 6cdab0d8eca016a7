/// <summary>
/// Item IDs of the currencies shown as rewards (as in MoneyType and BagMgr.AddMoney), and IT_MONEY,
/// the item table's type of a currency.
/// </summary>
public enum Enum_ItemType
{
    IT_MONEY = 6,
    Diamond = 50,
    Gold = 51,
    MlitaryRank = 55,
    BroadgeLv = 57,
}
