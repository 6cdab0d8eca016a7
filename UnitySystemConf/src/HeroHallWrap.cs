/// <summary>
/// Hero hall record. The level arrays are byte[] here, unlike CastleHeroInfoWrap's int arrays.
/// </summary>
class HeroHallWrap : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucLevel;
    public uint m_uiExp;
    public byte m_ucQuality;
    public byte m_ucStage;
    public byte m_ucEquip;
    public ushort[] m_vecAwakeID;
    public byte[] m_vecGridLv;
    public byte[] m_vecSkillLv;

    /// <summary>
    /// Writes six scalar fields (five bytes and one 4-byte uint), then three arrays, each as a
    /// 2-byte count followed by its elements. UnSerialize reads in exactly this order, so any field
    /// added or moved here must be mirrored there.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucLevel);
        pack.PutUInt(m_uiExp);
        pack.PutByte(m_ucQuality);
        pack.PutByte(m_ucStage);
        pack.PutByte(m_ucEquip);
        // A null array is written as count 0 with no elements, so after a round trip it comes back
        // as an empty array rather than null.
        if (null == m_vecAwakeID)
        {
            pack.PutShort((short)0);
        }
        else
        {
            // Each awake ID takes 2 bytes, so for example IDs {5, 9} write count 2 followed by 4
            // bytes of data.
            pack.PutShort((short)m_vecAwakeID.Length);
            for (int i = 0; i < m_vecAwakeID.Length; i++)
            {
                pack.PutUShort(m_vecAwakeID[i]);
            }
        }

        if (null == m_vecGridLv)
        {
            pack.PutShort((short)0);
        }
        else
        {
            pack.PutShort((short)m_vecGridLv.Length);
            for (int i = 0; i < m_vecGridLv.Length; i++)
            {
                // Writes each byte value as 1 byte, matching UnSerialize, so the two directions
                // round-trip.
                pack.PutByte(m_vecGridLv[i]);
            }
        }

        if (null == m_vecSkillLv)
        {
            pack.PutShort((short)0);
        }
        else
        {
            // Skill levels are written after grid levels, and both use 1 byte per element.
            pack.PutShort((short)m_vecSkillLv.Length);
            for (int i = 0; i < m_vecSkillLv.Length; i++)
            {
                pack.PutByte(m_vecSkillLv[i]);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_ucLevel = pack.GetByte();
        m_uiExp = pack.GetUInt();
        m_ucQuality = pack.GetByte();
        m_ucStage = pack.GetByte();
        m_ucEquip = pack.GetByte();
        // The counts are signed shorts; a negative value makes the array allocation throw.
        short m_usAwakeCount = pack.GetShort();
        // A count of 0 gives an empty array, and the loop below reads nothing.
        m_vecAwakeID = new ushort[m_usAwakeCount];
        for (int i = 0; i < m_vecAwakeID.Length; i++)
        {
            m_vecAwakeID[i] = pack.GetUShort();
        }
        short m_usGridCount = pack.GetShort();
        m_vecGridLv = new byte[m_usGridCount];
        for (int i = 0; i < m_vecGridLv.Length; i++)
        {
            m_vecGridLv[i] = pack.GetByte();
        }
        // The skill count is read last, matching its position in Serialize.
        short m_usSkillCount = pack.GetShort();
        m_vecSkillLv = new byte[m_usSkillCount];
        for (int i = 0; i < m_vecSkillLv.Length; i++)
        {
            m_vecSkillLv[i] = pack.GetByte();
        }
    }
}
