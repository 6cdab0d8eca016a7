using System.Collections.Generic;

/// <summary>
/// The top unions of the union war final, best first.
/// </summary>
public class CSMsgResponseFinalTop : Wrapper
{
    public List<GroupSimpleInfo> m_astFinalTopInfo = new List<GroupSimpleInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_astFinalTopInfo = new List<GroupSimpleInfo>((GroupSimpleInfo[])PackUtil.Unpack(typeof(GroupSimpleInfo[]), pack));
    }
}
