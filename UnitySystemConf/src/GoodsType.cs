/// <summary>
/// Goods types of the achievement shop table (CData_ShopAchevement).
/// </summary>
public enum GoodsType
{
    Achievement = 1,
}
