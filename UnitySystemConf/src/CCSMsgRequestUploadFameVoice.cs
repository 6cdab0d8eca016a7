/// <summary>
/// Uploads a voice clip: rank type, byte count, then exactly that many bytes.
/// </summary>
public class CCSMsgRequestUploadFameVoice : Wrapper
{
    public byte m_ucRankType;
    public uint m_uiVoiceSize;
    public byte[] m_szVoiceData;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRankType);
        pack.PutUInt(m_uiVoiceSize);
        pack.PutBytes(m_szVoiceData);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
