/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgReceiveTaskActivityAward_Req : Wrapper
{
    public byte m_ucAwardID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucAwardID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
