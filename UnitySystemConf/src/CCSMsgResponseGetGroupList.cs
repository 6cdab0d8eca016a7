using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResponseGetGroupList : Wrapper
{
    public byte ucPage;
    public List<GroupSimpleInfo> m_GroupInfo = new List<GroupSimpleInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucPage = pack.GetByte();
        m_GroupInfo = new List<GroupSimpleInfo>((GroupSimpleInfo[])PackUtil.Unpack(typeof(GroupSimpleInfo[]), pack));
    }
}
