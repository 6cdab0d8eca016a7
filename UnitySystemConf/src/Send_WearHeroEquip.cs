/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class Send_WearHeroEquip : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
