/// <summary>
/// One item a guild boss feed rewarded: its ID and count, each a uint.
/// </summary>
public class ItemAward : Wrapper
{
    public uint m_uiItemID;
    public uint m_uiNum;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiItemID);
        pack.PutUInt(m_uiNum);
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiItemID = pack.GetUInt();
        m_uiNum = pack.GetUInt();
    }
}
