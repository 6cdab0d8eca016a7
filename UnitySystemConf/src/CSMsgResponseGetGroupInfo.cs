/// <summary>
/// The player's own union; the texts travel as fixed-size byte blocks.
/// </summary>
public class CSMsgResponseGetGroupInfo : Wrapper
{
    /// <summary>
    /// Fields are filled only by UnSerialize; Serialize writes nothing, so this type is only read.
    /// </summary>
    public uint m_usID;
    /// <summary>
    /// The four text fields stay raw fixed-length byte blocks, with sizes taken from
    /// m_MAXNAMELENGTH and the CUnionCreate limits.
    /// </summary>
    public byte[] m_szName;
    public byte[] m_szDeclare;
    public byte[] m_szNotice;
    public byte[] m_szCmderName;
    public byte m_ucIcon;
    public byte m_ucJob;
    public byte m_ucLevel;
    public uint m_uiExp;
    public uint m_uiContribution;
    public ushort m_usMemNum;
    public ushort m_usMaxMemNum;
    public ushort m_usProgress;
    public uint m_uiBitFlag;
    public uint m_uiBattlePoint;
    public ushort m_usRank;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Each Get call consumes the next value from pack, so this order must match the sender's
        // layout. Moving or dropping one read shifts every field after it.
        m_usID = pack.GetUInt();
        m_szName = pack.GetBytes(new byte[ClientComm.m_MAXNAMELENGTH]);
        m_szDeclare = pack.GetBytes(new byte[CUnionCreate.MAX_GROUP_DECLARE_LENGTH]);
        m_szNotice = pack.GetBytes(new byte[CUnionCreate.MAX_GROUP_NOTICE_LENGTH]);
        m_szCmderName = pack.GetBytes(new byte[ClientComm.m_MAXNAMELENGTH]);
        m_ucIcon = pack.GetByte();
        m_ucJob = pack.GetByte();
        m_ucLevel = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_uiContribution = pack.GetUInt();
        m_usMemNum = pack.GetUShort();
        m_usMaxMemNum = pack.GetUShort();
        m_usProgress = pack.GetUShort();
        m_uiBitFlag = pack.GetUInt();
        m_uiBattlePoint = pack.GetUInt();
        m_usRank = pack.GetUShort();
    }
}
