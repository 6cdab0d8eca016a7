/// <summary>
/// A guild member (or applicant) as the member lists show it.
/// </summary>
public class CGroupPlayerDBData : Wrapper
{
    public uint m_uiAccountID;
    /// <summary>
    /// Starts as an empty string, not null, so a new record has a name to write.
    /// </summary>
    public string m_szName = string.Empty;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucLvl;
    public byte m_ucQuality;
    public byte m_ucJob;
    public uint m_uiContribution;
    public uint m_uiPower;

    /// <summary>
    /// Writes the account, the name, five bytes and then two uints. UnSerialize reads in the same
    /// order, so a change to one must be mirrored in the other.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
        pack.PutString(m_szName);
        pack.PutByte(m_ucHeadID);
        pack.PutByte(m_ucFrameID);
        pack.PutByte(m_ucLvl);
        pack.PutByte(m_ucQuality);
        pack.PutByte(m_ucJob);
        pack.PutUInt(m_uiContribution);
        pack.PutUInt(m_uiPower);
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szName = pack.GetString();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucLvl = pack.GetByte();
        m_ucQuality = pack.GetByte();
        m_ucJob = pack.GetByte();
        m_uiContribution = pack.GetUInt();
        m_uiPower = pack.GetUInt();
    }
}
