/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgOneKeyEquip_Req : Wrapper
{
    public byte m_HeroID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_HeroID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
