/*
 * Reads a shop listing: refresh time, shop ID and refresh count, then a ushort item count and that
 * many items, each read by ShopItem.UnSerialize; Serialize writes nothing.
 */
using System;

public class ShopReceiveWrap : Wrapper
{

    public class ShopItem : Wrapper
    {
        
        public UInt32 uiItemID;
        public ushort usItemNum;
        public byte ucMoneyID;
        public uint uiMoneyNum;
        
        public override void Serialize(Packet pack)
        {            
        }

        public override void UnSerialize(Packet pack)
        {            
            // Item ID, amount, currency ID and price, read in this order for each item.
            uiItemID = pack.GetUInt();
            usItemNum = pack.GetUShort();
            ucMoneyID = pack.GetByte();
            uiMoneyNum = pack.GetUInt();
        }

        public ShopItem()
        { }
    }

    public UInt32 m_uiTime;
    public byte m_ucShopID;
    public byte m_ucRefreshCount;
    public ShopItem[] m_vecShopItem;

    #region Wrapper 

    public override void Serialize(Packet pack)
    {           
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiTime = pack.GetUInt();
        m_ucShopID = pack.GetByte();
        m_ucRefreshCount = pack.GetByte();
        ushort vecCount = pack.GetUShort();
        // The array is sized from the count before reading, so a count of 0 gives an empty array,
        // not null.
        m_vecShopItem = new ShopItem[vecCount];
        for (int i = 0; i < m_vecShopItem.Length; i++)
        {
            m_vecShopItem[i] = new ShopItem();
            m_vecShopItem[i].UnSerialize(pack);
        }
    }

    #endregion
}
