/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgBuyPlayerShopItem : Wrapper
{
    public byte m_ucShopID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucGridID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
