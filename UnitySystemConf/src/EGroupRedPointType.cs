/// <summary>
/// Bit positions of the guild red point flags (CSMsgResGetGroupTip.m_uiTipFlag); bits 2 and 3 are
/// the lobby's.
/// </summary>
public enum EGroupRedPointType
{
    JOB = 0,
    PRAY = 1,
    MAX_NUM = 4,
}
