using System.Collections.Generic;

/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseHunterInfo : Wrapper
{
    public byte ucHunterLevel;
    public uint uiHunterExp;
    public byte ucRefreshTimes;
    public List<HunterEctypeInfo> hunterEctypeInfo = new List<HunterEctypeInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucHunterLevel = pack.GetByte();
        uiHunterExp = pack.GetUInt();
        ucRefreshTimes = pack.GetByte();
        hunterEctypeInfo = new List<HunterEctypeInfo>((HunterEctypeInfo[])PackUtil.Unpack(typeof(HunterEctypeInfo[]), pack));
    }
}
