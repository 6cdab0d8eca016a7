using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResFeedGroupBoss : Wrapper
{
    public byte m_ucRes;
    public byte m_ucLevel;
    public uint m_uiExp;
    public byte m_ucCritLevel;
    public List<GroupBossNews> m_vecFeedNews = new List<GroupBossNews>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_ucLevel = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_ucCritLevel = pack.GetByte();
        m_vecFeedNews = new List<GroupBossNews>((GroupBossNews[])PackUtil.Unpack(typeof(GroupBossNews[]), pack));
    }
}
