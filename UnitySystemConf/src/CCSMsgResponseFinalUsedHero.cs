/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResponseFinalUsedHero : Wrapper
{
    public byte[] m_auHeroID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_auHeroID = (byte[])PackUtil.Unpack(typeof(byte[]), pack);
    }
}
