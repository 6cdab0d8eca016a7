/// <summary>
/// Bit positions in ActivityWrap.m_ucForever (the grow fund uses bit 16 on).
/// </summary>
public enum ACTIVITY_FOREVER
{
    ACTIVITY_FOREVER_FIRST_CHARGE = 0,
}
