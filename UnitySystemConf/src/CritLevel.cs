/// <summary>
/// Crit level of a union boss feed; above DEFULT the feed was a crit.
/// </summary>
public enum CritLevel
{
    DEFULT = 0,
}
