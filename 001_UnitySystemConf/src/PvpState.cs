/// <summary>
/// Modes of CPVPEnter.m_nPVPActTyp for the arena: 1 a challenge, 2 setting the defence.
/// </summary>
public enum PvpState
{
    PVPSTATE_ENTER = 1,
    PVPSTATE_SET = 2,
}
