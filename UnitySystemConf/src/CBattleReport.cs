using System.Collections.Generic;

/// <summary>
/// One arena battle report: the opponent, when it was fought, the rank before and after, and the
/// heroes that fought. Read in field order: the account, create time, power, union name, old and
/// new rank, then a short count of heroes.
/// </summary>
public class CBattleReport : Wrapper
{
    /// <summary>
    /// The opponent's account as a report shows it.
    /// </summary>
    public class AccountInfo
    {
        public string m_szName = string.Empty;
        public byte m_ucHeadID;
        public byte m_ucLevel;
        public byte m_ucQualityLvl;
        public byte m_ucGunID;
        public byte m_ucGunLv;
        public byte m_ucPetID;
        public byte m_ucPetLv;
    }

    public AccountInfo m_stAccountInfo = new AccountInfo();
    /// <summary>
    /// Seconds since 1970 UTC.
    /// </summary>
    public uint m_uiCreateTime;
    public uint m_uiPower;
    public string m_unionName = string.Empty;
    public ushort m_usOldRank;
    public ushort m_usNewRank;
    public List<CBRHeroInfo> m_vecHeroInfo = new List<CBRHeroInfo>();

    public override void Serialize(Packet pack)
    {
        pack.PutString(m_stAccountInfo.m_szName);
        pack.PutByte(m_stAccountInfo.m_ucHeadID);
        pack.PutByte(m_stAccountInfo.m_ucLevel);
        pack.PutByte(m_stAccountInfo.m_ucQualityLvl);
        pack.PutByte(m_stAccountInfo.m_ucGunID);
        pack.PutByte(m_stAccountInfo.m_ucGunLv);
        pack.PutByte(m_stAccountInfo.m_ucPetID);
        pack.PutByte(m_stAccountInfo.m_ucPetLv);
        pack.PutUInt(m_uiCreateTime);
        pack.PutUInt(m_uiPower);
        pack.PutString(m_unionName);
        pack.PutUShort(m_usOldRank);
        pack.PutUShort(m_usNewRank);
        pack.PutShort((short)m_vecHeroInfo.Count);
        for (int i = 0; i < m_vecHeroInfo.Count; i++)
        {
            m_vecHeroInfo[i].Serialize(pack);
        }
    }

    public override void UnSerialize(Packet pack)
    {
        m_stAccountInfo = new AccountInfo();
        m_stAccountInfo.m_szName = pack.GetString();
        m_stAccountInfo.m_ucHeadID = pack.GetByte();
        m_stAccountInfo.m_ucLevel = pack.GetByte();
        m_stAccountInfo.m_ucQualityLvl = pack.GetByte();
        m_stAccountInfo.m_ucGunID = pack.GetByte();
        m_stAccountInfo.m_ucGunLv = pack.GetByte();
        m_stAccountInfo.m_ucPetID = pack.GetByte();
        m_stAccountInfo.m_ucPetLv = pack.GetByte();
        m_uiCreateTime = pack.GetUInt();
        m_uiPower = pack.GetUInt();
        m_unionName = pack.GetString();
        m_usOldRank = pack.GetUShort();
        m_usNewRank = pack.GetUShort();
        short num = pack.GetShort();
        m_vecHeroInfo = new List<CBRHeroInfo>(num > 0 ? num : 0);
        for (int i = 0; i < num; i++)
        {
            CBRHeroInfo hero = new CBRHeroInfo();
            hero.UnSerialize(pack);
            m_vecHeroInfo.Add(hero);
        }
    }
}
