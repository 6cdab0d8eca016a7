/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgUpAureLevel_Ret : Wrapper
{
    public byte m_ucAureType;
    public byte m_ucAureLevel;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucAureType = pack.GetByte();
        m_ucAureLevel = pack.GetByte();
    }
}
