/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgReqBuyMallItem : Wrapper
{
    public byte m_ucShopType;
    public uint m_uiGoodsID;
    public uint m_uiItemID;
    public uint m_uiNum;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopType);
        pack.PutUInt(m_uiGoodsID);
        pack.PutUInt(m_uiItemID);
        pack.PutUInt(m_uiNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
