using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgNotifyChestItem : Wrapper
{
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_vecItem = new List<AwardItemInfo>((AwardItemInfo[])PackUtil.Unpack(typeof(AwardItemInfo[]), pack));
    }
}
