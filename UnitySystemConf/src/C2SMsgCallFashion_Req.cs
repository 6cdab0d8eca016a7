/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgCallFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
