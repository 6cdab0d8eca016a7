/// <summary>
/// A voice clip: byte count, then exactly that many bytes.
/// </summary>
public class CCSMsgResponseDownloadFameVoice : Wrapper
{
    public uint m_uiVoiceSize;
    public byte[] m_szVoiceData;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiVoiceSize = pack.GetUInt();
        m_szVoiceData = pack.GetBytes(new byte[m_uiVoiceSize]);
    }
}
