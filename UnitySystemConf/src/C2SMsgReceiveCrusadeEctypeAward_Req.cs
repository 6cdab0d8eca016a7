/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgReceiveCrusadeEctypeAward_Req : Wrapper
{
    public byte m_ucProgressID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucProgressID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
