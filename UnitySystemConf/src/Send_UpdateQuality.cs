/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class Send_UpdateQuality : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
