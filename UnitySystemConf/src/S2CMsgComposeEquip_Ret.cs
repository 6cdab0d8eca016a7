/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgComposeEquip_Ret : Wrapper
{
    public byte m_ucRet;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
    }
}
