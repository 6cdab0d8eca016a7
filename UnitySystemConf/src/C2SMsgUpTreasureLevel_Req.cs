/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgUpTreasureLevel_Req : Wrapper
{
    public byte m_ucTreasureID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucTreasureID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
