/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgOneKeyEquip_Ret : Wrapper
{
    public byte m_HeroID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_HeroID = pack.GetByte();
    }
}
