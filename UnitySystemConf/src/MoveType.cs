/// <summary>
/// Displacement kind of a move effect (m_Value0 of an OT_MOVE effect).
/// </summary>
public enum MoveType
{
    FAR_DIS = 1,      // 被影响者远离施法者
    CLOSE_DIS = 2,    // 被影响者靠近施法者
    FAR_TARGET = 3,   // 施法者远离
    CLOSE_TARGET = 4, // 施法者靠近
}
