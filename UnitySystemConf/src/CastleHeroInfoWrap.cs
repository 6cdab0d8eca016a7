/// <summary>
/// Packs one hero record into a Packet and reads it back: five single bytes in fixed order, then
/// two int arrays, each written as a 16-bit count followed by that many 32-bit values. UnSerialize
/// reads the fields in exactly the order Serialize writes them, because the stream carries no field
/// markers and one misplaced read shifts every later value. A null array goes out as count 0 and
/// comes back as an empty array, not as null.
/// </summary>
class CastleHeroInfoWrap : Wrapper
{
    public byte m_ucHeroID;
    public byte m_ucHeroLevel;
    public byte m_ucHeroQuality;
    public byte m_ucStage;
    public byte m_ucEquip;

    public int[] m_vecGridLv;

    public int[] m_vecSkillLv;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutByte(m_ucHeroLevel);
        pack.PutByte(m_ucHeroQuality);
        pack.PutByte(m_ucStage);
        pack.PutByte(m_ucEquip);

        if(null == m_vecGridLv)
        {
            pack.PutShort((short)0);
        }
        else
        {
            pack.PutShort((short)m_vecGridLv.Length);
            for (int a = 0; a < m_vecGridLv.Length; ++a)
            {
                pack.PutInt(m_vecGridLv[a]);
            }
        }

        if(null == m_vecSkillLv)
        {
            pack.PutShort((short)0);
        }
        else
        {
            pack.PutShort((short)m_vecSkillLv.Length);
            for (int a = 0; a < m_vecSkillLv.Length; ++a)
            {
                pack.PutInt(m_vecSkillLv[a]);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_ucHeroLevel = pack.GetByte();
        m_ucHeroQuality = pack.GetByte();
        m_ucStage = pack.GetByte();
        m_ucEquip = pack.GetByte();

        short sGridLvCount = pack.GetShort();
        m_vecGridLv = new int[sGridLvCount];
        for (int a = 0; a < sGridLvCount; ++a)
        {
            m_vecGridLv[a] = pack.GetInt();
        }

        short sSkillLvCount = pack.GetShort();
        m_vecSkillLv = new int[sSkillLvCount];
        for (int a = 0; a < sSkillLvCount; ++a)
        {
            m_vecSkillLv[a] = pack.GetInt();
        }
    }
}
