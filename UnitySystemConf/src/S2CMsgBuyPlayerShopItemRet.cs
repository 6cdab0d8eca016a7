/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgBuyPlayerShopItemRet : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Bag_Full = 1,
        Ret_Enough_Money = 2,
        Ret_Empty = 3,
        Ret_Error = 4,
    }

    public uint m_uiRet;
    public byte m_ucShopID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiRet = pack.GetUInt();
        m_ucShopID = pack.GetByte();
        m_ucGridID = pack.GetByte();
    }
}
