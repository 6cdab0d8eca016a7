/// <summary>
/// Modes of CPVPEnter.m_nPVPActTyp for the arena, in SelHeroFrame's PVPActType values: 2 a challenge
/// (PVPRankAtt), 1 setting the defence (PVPRankDef).
/// </summary>
public enum PvpState
{
    PVPSTATE_ENTER = 2,
    PVPSTATE_SET = 1,
}
