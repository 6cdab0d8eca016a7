/// <summary>
/// Searches unions by name, sent as a fixed-size byte block.
/// </summary>
public class CSMsgRequestSearchGroup : Wrapper
{
    public byte[] m_szName;

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szName);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
