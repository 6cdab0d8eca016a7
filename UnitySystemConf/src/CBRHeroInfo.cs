/// <summary>
/// One hero of a battle report, four bytes.
/// </summary>
public class CBRHeroInfo : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucLevel;
    public byte m_ucQuality;
    public byte m_ucStage;

    /// <summary>
    /// Writes the four bytes in field order. UnSerialize reads the same order, so any change must
    /// be made in both.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucLevel);
        pack.PutByte(m_ucQuality);
        pack.PutByte(m_ucStage);
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_ucLevel = pack.GetByte();
        m_ucQuality = pack.GetByte();
        m_ucStage = pack.GetByte();
    }
}
