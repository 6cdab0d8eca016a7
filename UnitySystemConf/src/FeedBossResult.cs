/// <summary>
/// Result of feeding the guild boss (CCSMsgResFeedGroupBoss.m_ucRes).
/// </summary>
public enum FeedBossResult
{
    SUCC = 0,
}
