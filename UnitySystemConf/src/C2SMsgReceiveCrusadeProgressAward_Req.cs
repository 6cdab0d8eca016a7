/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgReceiveCrusadeProgressAward_Req : Wrapper
{
    public byte m_ucAwardIndex;
    public byte m_ucAwardType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAwardIndex);
        pack.PutByte(m_ucAwardType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
