using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseHunterRefresh : Wrapper
{
    public List<HunterEctypeInfo> hunterEctypeInfo = new List<HunterEctypeInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        hunterEctypeInfo = new List<HunterEctypeInfo>((HunterEctypeInfo[])PackUtil.Unpack(typeof(HunterEctypeInfo[]), pack));
    }
}
