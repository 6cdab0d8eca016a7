/// <summary>
/// Opens or refreshes a shop: the shop id, then the request type.
/// </summary>
public class C2SMsgOpenPlayerShop_Req : Wrapper
{
    public enum ReqType
    {
        ReqType_Open = 0,
        ReqType_Refresh = 1,
    }

    public byte m_ucShopID;
    public byte m_ucType;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
