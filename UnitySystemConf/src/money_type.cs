/// <summary>
/// Types of the BuyPrice table (CTools.GetMoneyByTypeAndBuyCount) for the PVP arena.
/// </summary>
public enum money_type
{
    money_pvp_damond = 2,
    money_pvp_clearcd = 3,
}
