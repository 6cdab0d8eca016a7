/// <summary>
/// Activity types of C2SMsgActivity.m_usType; the forever activity is the first charge reward
/// (S2CMsgActivity.ActType.AT_firstcash).
/// </summary>
public enum ACTIVITY_TYPE
{
    ACTIVITY_FORVER = (int)S2CMsgActivity.ActType.AT_firstcash,
}
