/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgReqTurnCard : Wrapper
{
    public byte m_ucNum;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
