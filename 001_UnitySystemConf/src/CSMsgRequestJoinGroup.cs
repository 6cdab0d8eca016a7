/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequestJoinGroup : Wrapper
{
    public ushort m_usID;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
