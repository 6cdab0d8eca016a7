/// <summary>
/// Hero quality levels (HeroKeyInfo.m_heroQuality); the tenth is the colour, 4 orange.
/// </summary>
public enum HEROQUALITY
{
    ORANGE = 40,
}
