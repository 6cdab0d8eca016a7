/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgNotifyShowMsg : Wrapper
{
    public ushort m_usResultID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
}
