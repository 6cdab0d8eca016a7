/// <summary>
/// Cross-server chat line.
/// </summary>
public class CCSMsgNotifyKTalk : Wrapper
{
    public ushort m_usResultID;
    public byte m_ucType;
    public uint m_iSrcServerID;
    public uint m_uiSrcAccID;
    public string m_sSrcName;
    public byte m_ucSrcHeadID;
    public byte m_ucSrcFrameID;
    public byte m_ucSrcLevel;
    public byte m_ucSrcVipLevel;
    public ushort m_usContentLen;
    public string m_szContent;

    /// <summary>
    /// Writes nothing; this message is only filled by UnSerialize.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Fields must be read in the sender's exact order. The only difference from the same-server
    /// chat message is the uint server ID read right after m_ucType.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_iSrcServerID = pack.GetUInt();
        m_uiSrcAccID = pack.GetUInt();
        m_sSrcName = pack.GetString();
        m_ucSrcHeadID = pack.GetByte();
        m_ucSrcFrameID = pack.GetByte();
        m_ucSrcLevel = pack.GetByte();
        m_ucSrcVipLevel = pack.GetByte();
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}
