/// <summary>
/// Asks for a hall-of-fame voice clip (a request, despite its name).
/// </summary>
public class CSMsgResDownloadFameVoice : Wrapper
{
    public byte m_ucRankType;
    public short m_usRank;
    public uint m_uiAccountID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
        pack.PutShort(m_usRank);
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
