/// <summary>
/// The ends of the hero quality levels, which UIHeroListInfo maps to frames 0 and 5.
/// </summary>
public enum Pro_Hero_Quality
{
    PRO_HERO_QUALITY_NORMAL = 0,
    PRO_HERO_QUALITY_MAX = 50,
}
