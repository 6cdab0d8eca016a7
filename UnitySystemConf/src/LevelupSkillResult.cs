/// <summary>
/// Result of levelling a guild boss skill (CSMsgResUpGroupBossSkill.m_ucRes).
/// </summary>
public enum LevelupSkillResult
{
    SUCC = 0,
}
