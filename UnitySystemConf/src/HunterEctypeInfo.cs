/// <summary>
/// One hunter home quest as the server sends it: the stage ID and the reward row, each a uint.
/// </summary>
public class HunterEctypeInfo : Wrapper
{
    public uint uiEctypeId;
    public uint uiRewardIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(uiEctypeId);
        pack.PutUInt(uiRewardIndex);
    }

    public override void UnSerialize(Packet pack)
    {
        uiEctypeId = pack.GetUInt();
        uiRewardIndex = pack.GetUInt();
    }
}
