//出售商品
class C2SMsgSellItem : Wrapper
{
    public uint m_uiItemID;
    public ushort m_usItemNum;

    public override void Serialize(Packet pack)
    {
        // Wire order is the item ID as a uint, then the count as a ushort; nothing is read back.
        pack.PutUInt(m_uiItemID);
        pack.PutUShort(m_usItemNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
