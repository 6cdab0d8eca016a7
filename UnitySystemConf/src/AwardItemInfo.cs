/// <summary>
/// One awarded item: its ID and count, each a uint, 8 bytes.
/// </summary>
public class AwardItemInfo : Wrapper
{
    public uint uiItemID;
    public uint uiItemNum;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(uiItemID);
        pack.PutUInt(uiItemNum);
    }

    public override void UnSerialize(Packet pack)
    {
        uiItemID = pack.GetUInt();
        uiItemNum = pack.GetUInt();
    }
}
