/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgUseHandGoldReq : Wrapper
{
    public byte m_ucUseTyp;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucUseTyp);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
