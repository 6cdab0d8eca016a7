/// <summary>
/// Sends a single dragon ID byte for feeding; UnSerialize reads nothing.
/// </summary>
internal class C2SMsgFeedDragon_Req : Wrapper
{
    public byte m_ucDragonID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDragonID);
    }

    public override void UnSerialize(Packet pack)
    { }
}
