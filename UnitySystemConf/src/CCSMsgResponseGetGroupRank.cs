using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResponseGetGroupRank : Wrapper
{
    public byte m_ucType;
    public uint m_uiSelfVal;
    public List<GroupSimpleInfo> m_vecGroupSimpleInfos = new List<GroupSimpleInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_uiSelfVal = pack.GetUInt();
        m_vecGroupSimpleInfos = new List<GroupSimpleInfo>((GroupSimpleInfo[])PackUtil.Unpack(typeof(GroupSimpleInfo[]), pack));
    }
}
