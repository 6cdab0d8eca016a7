/// <summary>
/// Carries four one-byte dragon fields, and both methods use the same order, so each record takes
/// exactly four bytes and a reader matches the fields by position alone.
/// </summary>
class DragonInfoWrap:Wrapper
{
    public byte m_ucDragonID;

    public byte m_ucDragonLevel;

    public byte m_ucDragonSkillLevel;

    public byte m_ucIsSelect;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDragonID);
        pack.PutByte(m_ucDragonLevel);
        pack.PutByte(m_ucDragonSkillLevel);
        pack.PutByte(m_ucIsSelect);
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucDragonID = pack.GetByte();
        m_ucDragonLevel = pack.GetByte();
        m_ucDragonSkillLevel = pack.GetByte();
        m_ucIsSelect = pack.GetByte();
    }
}
