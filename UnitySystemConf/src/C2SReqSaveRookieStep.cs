/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SReqSaveRookieStep : Wrapper
{
    public byte m_ucRookieStep;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRookieStep);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
