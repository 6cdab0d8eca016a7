/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class Send_UpGridLevel : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucGridID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
