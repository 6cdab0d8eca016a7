/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequestAppointGroupJob : Wrapper
{
    public uint uiAccountID;
    public byte m_ucJob;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(uiAccountID);
        pack.PutByte(m_ucJob);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
