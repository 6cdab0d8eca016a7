/// <summary>
/// Types of the BuyPrice table (CTools.GetMoneyByTypeAndBuyCount) for the no man's land.
/// </summary>
public enum ECOST_TYPE
{
    ECOST_NOMANLAND_BUY = 7,
    ECOST_NOMANLAND_REFRESH = 8,
}
