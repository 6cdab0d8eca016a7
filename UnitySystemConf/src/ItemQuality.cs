/// <summary>
/// Item qualities (CData_Item_Element.m_Quality); the number ends the colour key
/// ("ItemQualitycolor_" + n).
/// </summary>
public enum ItemQuality
{
    QUALITY_WHITE = 0,
    QUALITY_GREEN = 1,
    QUALITY_BLUE = 2,
    QUALITY_PURPLE = 3,
    QUALITY_ORANGE = 4,
    QUALITY_GOLD = 5,
}
