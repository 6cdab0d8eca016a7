/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgAddLordExp_Req : Wrapper
{
    public byte m_ucUseCount;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucUseCount);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
