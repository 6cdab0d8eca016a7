/// <summary>
/// Types of the BuyPrice table (CTools.GetMoneyByTypeAndBuyCount): 0 is stamina.
/// </summary>
public enum Enum_Buy
{
    Buy_Fatigue = 0,
    Buy_EliteCount = 1,
}
