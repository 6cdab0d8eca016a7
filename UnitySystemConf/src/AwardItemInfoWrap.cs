/// <summary>
/// One awarded item of a battle or sweep: its ID and count, each a uint, 8 bytes.
/// </summary>
public class AwardItemInfoWrap : Wrapper
{
    public uint m_uiItemID;
    public uint m_uiItemNum;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiItemID);
        pack.PutUInt(m_uiItemNum);
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiItemID = pack.GetUInt();
        m_uiItemNum = pack.GetUInt();
    }
}
