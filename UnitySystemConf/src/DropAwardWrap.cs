/// <summary>
/// Holds an ID and a count, sent as two unsigned 32-bit values with the ID first.
/// </summary>
class DropAwardWrap : Wrapper
{
    public uint uiID;
    public uint uiNum;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(uiID);
        pack.PutUInt(uiNum);
    }

    public override void UnSerialize(Packet pack)
    {
        uiID = pack.GetUInt();
        uiNum = pack.GetUInt();
    }
}
