/// <summary>
/// Guild jobs (SystemData.m_UnionInfo.m_ucJob): 10 is the leader, 5 the deputy.
/// </summary>
public enum EUnionIdentity
{
    IDENTITY_LEADER = 10,
}
