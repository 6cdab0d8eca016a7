/// <summary>
/// Diamond prices of the hunter home's purchases.
/// </summary>
public enum HunterBuyType
{
    Normal = 20,
}
