/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class Receive_UpGridLevel : Wrapper
{
    public ushort m_usBaseNum;
    public byte m_ucIsDouble;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usBaseNum = pack.GetUShort();
        m_ucIsDouble = pack.GetByte();
    }
}
