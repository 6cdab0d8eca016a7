using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResponseGetGroupJoinList : Wrapper
{
    public List<CGroupPlayerDBData> m_GroupJoinListInfo = new List<CGroupPlayerDBData>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_GroupJoinListInfo = new List<CGroupPlayerDBData>((CGroupPlayerDBData[])PackUtil.Unpack(typeof(CGroupPlayerDBData[]), pack));
    }
}
