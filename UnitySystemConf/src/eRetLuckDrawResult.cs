/// <summary>
/// Result of a hero draw (S2CMsgResLuckDraw.m_ucResult).
/// </summary>
public enum eRetLuckDrawResult
{
    LD_Res_OK = 0,
}
