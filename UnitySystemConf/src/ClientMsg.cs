/*
 * Defines the client-side messages for the lucky draw, multi-player PVP, ranked PVP lists and
 * battles, defence lineups, name registration, the charge total, the seven-day result and fashion
 * random attributes. Each class overrides Serialize to write a request body into a Packet and
 * UnSerialize to read a server reply from it, and most leave the unused direction empty. Readers
 * consume fields strictly in wire order through GetByte, GetUShort, GetUInt and GetString, so
 * reading one field too many, too few or out of order shifts every field after it. Several readers
 * also write directly into static UnitySystemConf.SystemData state as a side effect of decoding,
 * such as the remaining PVP count, the battle report flag, the temporary rank and the fashion
 * attributes. Player records are stored in dictionaries keyed by list position or rank, and heroes
 * by hero ID, with later duplicates dropped.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;
/// <summary>
/// Has no fields, and both Serialize and UnSerialize are empty, so this message carries no body of
/// its own in either direction.
/// </summary>
class CSMsgReqLuckDrawHotInfo : Wrapper
{
    public CSMsgReqLuckDrawHotInfo() : base() { }

    override public void Serialize(Packet pack)
    {

    }
    override public void UnSerialize(Packet pack)
    {
    }
}
/// <summary>
/// Request body is exactly one byte, the draw type, and nothing is read back into this object.
/// </summary>
class CSMsgReqLuckDrawHot : Wrapper
{
    public byte m_ucDrawType;
    public CSMsgReqLuckDrawHot()
        : base()
    {
    }

    override public void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDrawType);
    }
    override public void UnSerialize(Packet pack)
    {

    }
}

/// <summary>
/// Reply body is a single byte, read into m_ucRes; Serialize writes nothing.
/// </summary>
class CSMsgResLuckDrawHot : Wrapper
{
    public byte m_ucRes;//0成功 1数量不足
    public CSMsgResLuckDrawHot()
        : base()
    {
    }

    override public void Serialize(Packet pack)
    {
    }
    override public void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
    }
}

/// <summary>
/// Carries no body in either direction.
/// </summary>
class CSMsgRequestMultiPvpOpponent : Wrapper
{
    public CSMsgRequestMultiPvpOpponent() : base() { }

    override public void Serialize(Packet pack) { }

    override public void UnSerialize(Packet pack) { }
}

class CSMsgResponseMultiPvpOpponent : Wrapper
{
    public CSMsgResponseMultiPvpOpponent() : base() { }

    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Opponents are keyed by their position in the reply, 0 to count minus 1, not by account ID or
    /// rank.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();
    override public void UnSerialize(Packet pack)
    {
        // The count is an unsigned 16-bit value, so a reply can describe up to 65535 records; a
        // count of zero skips the loop and goes straight to the two trailing bytes read after it.
        int usCount = pack.GetUShort();

        for (int i = 0; i < usCount; i++)
        {
            // Record layout: account ID (uint), name (string), head, frame, level and command
            // level (bytes), power (uint), pet ID, pet level, VIP level, gun ID and gun level
            // (bytes), the hero list, then one fight-flag byte.
            PoolHeroDataDB_Simple tempPoolHeroDataDB_Simple = new PoolHeroDataDB_Simple();
            tempPoolHeroDataDB_Simple.m_uiAccountID = pack.GetUInt();
            tempPoolHeroDataDB_Simple.m_szSrcName = pack.GetString();//m_szName
            tempPoolHeroDataDB_Simple.m_ucHeadID = pack.GetByte();//m_ucHead
            tempPoolHeroDataDB_Simple.m_ucFrameID = pack.GetByte();

            tempPoolHeroDataDB_Simple.m_ucLevel = pack.GetByte();//m_uiLevel

            tempPoolHeroDataDB_Simple.m_ucCommandLv = pack.GetByte();//m_ucCommandLv
            tempPoolHeroDataDB_Simple.m_uiPower = pack.GetUInt();

            tempPoolHeroDataDB_Simple.m_ucPetID = pack.GetByte();
            tempPoolHeroDataDB_Simple.m_ucPetLv = pack.GetByte();
            tempPoolHeroDataDB_Simple.m_ucVIPLv = pack.GetByte();
            tempPoolHeroDataDB_Simple.m_ucGunID = pack.GetByte();
            tempPoolHeroDataDB_Simple.m_ucGunLv = pack.GetByte();//m_ucGunLv

            // The hero count is one byte, so at most 255 heroes, and each hero entry is exactly
            // four bytes; an entry whose hero ID was already seen is still read, keeping the
            // stream aligned, but only the first entry for that ID is kept.
            byte ucHeroNum = pack.GetByte();
            for (int j = 0; j < ucHeroNum; j++)
            {
                UnitySystemConf.SystemData.HeroInfo_Simple tempHeroInfo_Simple = new UnitySystemConf.SystemData.HeroInfo_Simple();
                tempHeroInfo_Simple.m_heroID = pack.GetByte();
                tempHeroInfo_Simple.m_heroLevel = pack.GetByte();
                tempHeroInfo_Simple.m_heroQuality = pack.GetByte();
                tempHeroInfo_Simple.m_heroStage = pack.GetByte();

                if (!tempPoolHeroDataDB_Simple.m_heroInfos.ContainsKey(tempHeroInfo_Simple.m_heroID))
                {
                    tempPoolHeroDataDB_Simple.m_heroInfos.Add(tempHeroInfo_Simple.m_heroID, tempHeroInfo_Simple);
                }
            }

            // On a fresh instance each index is new, so every record is stored; if UnSerialize
            // runs again on the same instance, earlier records keep their indexes and the new ones
            // with the same index are dropped.
            if (!m_PlayerInfosB_Simple.ContainsKey(i))
            {
                m_PlayerInfosB_Simple.Add(i, tempPoolHeroDataDB_Simple);
            }

            // Only a byte value of exactly 1 counts as having fought; 0 or any other value gives
            // false.
            bool bHasFight = pack.GetByte() == 1 ? true : false;

  
            tempPoolHeroDataDB_Simple.m_bHasFight = bHasFight;
        }

        // After all records come two trailing bytes that go to static SystemData, the remaining
        // attempt count and the reward record; the remaining count is then copied into
        // m_PVPInfo.ucRestNum so both places hold the same value.
        UnitySystemConf.SystemData.m_ucRestNum = pack.GetByte();
        UnitySystemConf.SystemData.m_ucGetRewardRecord = pack.GetByte();//最高奖励记录
        UnitySystemConf.SystemData.m_PVPInfo.ucRestNum = UnitySystemConf.SystemData.m_ucRestNum;

    }
}

class CSMsgRequestMultiPvpStart : Wrapper
{
    public byte m_ucIndex;
    public byte m_ucHeroNum;
    /// <summary>
    /// Must hold at least m_ucHeroNum entries: Serialize indexes it up to m_ucHeroNum minus 1, so a
    /// shorter array throws IndexOutOfRangeException, and entries beyond that count are not sent.
    /// </summary>
    public byte[] m_arrHeros;

    public CSMsgRequestMultiPvpStart() : base() { }

    /// <summary>
    /// Wire layout is index byte, hero count byte, then one byte per hero; for example index 2 with
    /// count 3 and heroes 5, 7, 9 writes the five bytes 2, 3, 5, 7, 9.
    /// </summary>
    override public void Serialize(Packet pack)
    {
        pack.PutByte(m_ucIndex);
        pack.PutByte(m_ucHeroNum);
        for (int i = 0; i < m_ucHeroNum; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }        
    }

    override public void UnSerialize(Packet pack) { }
}

class CSMsgResponseMultiPvpStart : Wrapper
{
    /// <summary>
    /// These counts fix how many bytes each hero entry in the reply takes, so they must match the
    /// sender exactly.
    /// </summary>
    public static int MAX_RELATION_COUNT = 3; //羁绊的数量
    public static int MAX_AURA_NUM = 4;//强化灵气的数量
    public static int MAX_GRID_NUM = 5;//装备槽的数量
    public static int MAX_SKILL_NUM = 4;//技能数量
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;
    /// <summary>
    /// This count is 20 here but 18 in SCMsgGetPVP and S2CMsgEnterPVP, so a hero entry read by this
    /// class is two bytes longer than one read by those.
    /// </summary>
    public static byte Hero_CHEATSNUM = 20;

    /// <summary>
    /// Holds the single opponent decoded by UnSerialize; unlike the list messages, this reply
    /// carries no rank key.
    /// </summary>
    public PoolHeroDataDB Competitor = new PoolHeroDataDB();

    public CSMsgResponseMultiPvpStart() : base() { }

    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Layout: account ID, name, head, frame, level, command level, pet ID, pet level and pet aura
    /// level, gun ID, gun level and gun master level, then the hero list, the treasure list and the
    /// fashion block; unlike the simple records, there is no power or VIP field.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        Competitor.m_uiAccountID = pack.GetUInt();
        Competitor.m_szSrcName = pack.GetString();		//m_szName
        Competitor.m_ucHeadID = pack.GetByte();		    //m_ucHead
        Competitor.m_ucFrameID = pack.GetByte();

        Competitor.m_ucLevel = pack.GetByte();		    //m_uiLevel
        Competitor.m_ucCommandLv = pack.GetByte();	    //m_ucCommandLv

        //宠物
        Competitor.m_ucPetID = pack.GetByte();
        Competitor.m_ucPetLv = pack.GetByte();
        Competitor.m_ucPetAuraLv = pack.GetByte();
        
        //枪械
        Competitor.m_ucGunID = pack.GetByte();          //m_ucGunID
        Competitor.m_ucGunLv = pack.GetByte();          //m_ucGunLv
        Competitor.m_ucGunMasterLv = pack.GetByte();    //m_ucGunMasterLv

        //英雄数量
        byte ucHeroNum = pack.GetByte();
        // Each hero entry has a fixed size: ID, level (1+1), exp (4), quality, stage, equips
        // (1+1+1), five intensify bytes, four skill bytes, three relation bytes, twenty cheat
        // bytes and one order byte, which is 42 bytes in total.
        for (int i = 0; i < ucHeroNum; i++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo tempHeroKeyInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            // m_ucRelationLevel is written by index and m_vecCheatSkill is appended to without
            // either being created here, so both must already exist after construction and Init,
            // and the relation array needs at least MAX_RELATION_COUNT slots.
            tempHeroKeyInfo.Init();
            tempHeroKeyInfo.m_heroID = pack.GetByte();
            tempHeroKeyInfo.m_heroLevel = pack.GetByte();
            // Exp arrives as an unsigned 32-bit value and is cast to int; in the default unchecked
            // context, values above int.MaxValue wrap to negative numbers.
            tempHeroKeyInfo.m_heroExp = (int)pack.GetUInt();
            tempHeroKeyInfo.m_heroQuality = pack.GetByte();
            tempHeroKeyInfo.m_heroStage = pack.GetByte();
            tempHeroKeyInfo.m_heroEquips = pack.GetByte();
            int totalGridNum = MAX_GRID_NUM;

            // A new list is created for each hero, so it always holds exactly MAX_GRID_NUM
            // entries, one byte each.
            tempHeroKeyInfo.m_heroEquipIntensify = new List<int>();
            for (int jj = 0; jj < totalGridNum; jj++)
            {
                int tempIntensify = pack.GetByte();
                tempHeroKeyInfo.m_heroEquipIntensify.Add(tempIntensify);
            }

            int totalSkillNum = MAX_SKILL_NUM;

            // Likewise rebuilt per hero with exactly MAX_SKILL_NUM one-byte entries.
            tempHeroKeyInfo.m_heroSkills = new List<int>();
            for (int jj = 0; jj < totalSkillNum; jj++)
            {
                int index = pack.GetByte();
                tempHeroKeyInfo.m_heroSkills.Add(index);
            }
            // 羁绊系统 计算羁绊等级因子
            for (int k = 0; k < MAX_RELATION_COUNT; k++)
            {
                tempHeroKeyInfo.m_ucRelationLevel[k] = pack.GetByte();
            }

            // Cheat bytes are appended, not assigned by index, so the list grows by Hero_CHEATSNUM
            // on top of anything Init left in it.
            for (int cheat = 0; cheat < Hero_CHEATSNUM; cheat++)
            {
                byte ucCheat = pack.GetByte();
                tempHeroKeyInfo.m_vecCheatSkill.Add(ucCheat);
            }

            tempHeroKeyInfo.m_ucCheatOrder = pack.GetByte();

            // A repeated hero ID is fully read, keeping the stream aligned, but only the first
            // entry for that ID is kept.
            if (!Competitor.m_heroInfos.ContainsKey(tempHeroKeyInfo.m_heroID))
            {
                Competitor.m_heroInfos.Add(tempHeroKeyInfo.m_heroID, tempHeroKeyInfo);
            }
        }

        // Treasure list: one count byte, then that many one-byte IDs, so a count of 3 consumes
        // four bytes in all.
        byte ucTreasureNum = pack.GetByte();
        for(int i=0;i<ucTreasureNum;i++)
        {
            Competitor.m_vecTreasure.Add(pack.GetByte());
        }

        // Fashion block: ID byte, owned-fashion uint, then four 16-bit attributes stored in a
        // fresh four-slot array, 13 bytes in total.
        Competitor.m_stFashion.m_ucFashionID = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        Competitor.m_stFashion.m_vecRandAttr = new ushort[4];
        for (int i = 0; i < 4; ++i)
        {
            Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
        }
    }
}

class CSMsgResponseMultiPvpEnd : Wrapper
{
    public byte m_ucIndex;
    public byte m_ucWin;

    public enum emMultiPVPEnd
    {
        MPE_Win = 1,		        // 胜利
        MPE_Failed = 2,	            // 失败
        MPE_TimeOut = 3,	        // 超时
        MPE_NoHero = 4,             //英雄数量错误或位置错误(800)
        MPE_WrongTarget = 5,        //没有这个移动端玩家
    };

    public CSMsgResponseMultiPvpEnd() : base() { }

    override public void Serialize(Packet pack) { }
    /// <summary>
    /// Reads exactly two bytes, index then win, and stores them raw; the enum values are not
    /// applied here.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_ucIndex = pack.GetByte();
        m_ucWin = pack.GetByte();
    }
}

class CSMsgResponseEditMultiPvpHero : Wrapper
{
    public byte m_ucResult;

    public CSMsgResponseEditMultiPvpHero() : base() { }

    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Reply body is one result byte.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();  
    }

}

class SCMsgGetPVP : Wrapper
{
    /// <summary>
    /// The first byte of the reply is one of these values; types 9 to 13 are consecutive, which the
    /// range check on the local account's row relies on.
    /// </summary>
    public  enum PVPType
    {
        eGPT_Self = 1,
        eGPT_PlayerInRank = 2,
        eGPT_CanAttack = 3,
        eGPT_TopTen0 = 4,
        eGPT_TopTen1 = 5,
        eGPT_TopTen2 = 6,
        eGPT_TopTen3 = 7,
        eGPT_TopTen4 = 8,
        eGPT_PointTopTen0 = 9,
        eGPT_PointTopTen1 = 10,
        eGPT_PointTopTen2 = 11,
        eGPT_PointTopTen3 = 12,
        eGPT_PointTopTen4 = 13,
    }
    public static int MAX_RELATION_COUNT = 3; //羁绊的数
    public static int MAX_AURA_NUM = 4;//强化灵气的数量
    public static int MAX_GRID_NUM = 5;//装备槽的数量
    public static int MAX_SKILL_NUM = 4;//技能数量
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;
    public static byte Hero_CHEATSNUM = 18;

    public SCMsgGetPVP() : base() { }
    /// <summary>
    /// Only read for eGPT_CanAttack replies, after all of the records.
    /// </summary>
    public byte m_ucBattleReportFlag;

    public byte m_ucType;
    public Dictionary<int, PoolHeroDataDB> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB>();

    /// <summary>
    /// Filled by UnSerialize with simple records keyed by the rank each record carries, not by
    /// position.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfosB_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();
    override public void Serialize(Packet pack) { }
    override public void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        // The temporary rank is reset by the first points page, so that it keeps the rank of the
        // local account's row in whichever points page holds it until the list opens after the last.
        if (m_ucType == (int)PVPType.eGPT_PointTopTen0)
        {
            UnitySystemConf.SystemData.m_iRankTempNO = 0;
        }

        bool bUseSimple = true;
        // Count 1 stays as the default for self, player-in-rank and any type outside the switch.
        int nCount = 1;

        switch ((PVPType)m_ucType)
        {
            case PVPType.eGPT_Self:
            case PVPType.eGPT_PlayerInRank:
                nCount = 1;
                break;
            case PVPType.eGPT_CanAttack:
                nCount = 4;
                break;
            case PVPType.eGPT_TopTen0:
            case PVPType.eGPT_TopTen1:
            case PVPType.eGPT_TopTen2:
            case PVPType.eGPT_TopTen3:
            case PVPType.eGPT_TopTen4:
            case PVPType.eGPT_PointTopTen0:
            case PVPType.eGPT_PointTopTen1:
            case PVPType.eGPT_PointTopTen2:
            case PVPType.eGPT_PointTopTen3:
            case PVPType.eGPT_PointTopTen4:
                // List pages carry their own 16-bit count; for example a count of 10 allows up to
                // ten records, fewer if a zero rank ends the loop early.
                nCount = pack.GetUShort();
                break;
            default:
                break;
        }

        // 全部获得简易信息
        if (bUseSimple)
        {
            for (int i = 0; i < nCount; ++i)
            {
                // A rank of 0 ends decoding at once: later records are not read, and for
                // eGPT_CanAttack the trailing battle report byte is skipped too, so
                // SystemData.m_BattleReportFlag keeps its old value; for example count 4 with
                // ranks 12, 15, 0 stores two records and returns.
                int temp_Rank0 = pack.GetUShort();
                if (temp_Rank0 == 0)
                {
                    return;
                }
                // Simple record layout: account ID, name, head, frame, level, command level, power
                // (uint), pet ID, pet level, VIP level, gun ID, gun level, the hero list, then
                // group name (string), hero ID, fashion ID and kudo count (uint).
                PoolHeroDataDB_Simple tempPoolHeroDataDB = new PoolHeroDataDB_Simple();
                tempPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
                tempPoolHeroDataDB.m_szSrcName = pack.GetString();		//m_szName
                tempPoolHeroDataDB.m_ucHeadID = pack.GetByte();		    //m_ucHead
                tempPoolHeroDataDB.m_ucFrameID = pack.GetByte();		//m_ucFrameID

                tempPoolHeroDataDB.m_ucLevel = pack.GetByte();		    //m_uiLevel

                tempPoolHeroDataDB.m_ucCommandLv = pack.GetByte();	    //m_ucCommandLv
                tempPoolHeroDataDB.m_uiPower = pack.GetUInt();	        //m_uiPower
                // The local player's rank and points (a points page's power field) are only
                // recorded from points top-ten pages (types 9 to 13), for the list's own panel
                // (CCommonRankList.ShowMyInfo). Ordinary top-ten pages do not update them.
                if (   UnitySystemConf.SystemData.uID == tempPoolHeroDataDB.m_uiAccountID
                    && m_ucType >= (int)PVPType.eGPT_PointTopTen0 && m_ucType <= (int)PVPType.eGPT_PointTopTen4)
                {
                    // For example, if the local account arrives at rank 7 on type 10 with power
                    // 3500, m_iRankTempNO becomes 7 and m_uiRankTempValue becomes 3500; power is
                    // already read at this point, so the check can run before the remaining
                    // fields.
                    UnitySystemConf.SystemData.m_iRankTempNO = temp_Rank0;
                    UnitySystemConf.SystemData.m_uiRankTempValue = tempPoolHeroDataDB.m_uiPower;
                }

                tempPoolHeroDataDB.m_ucPetID = pack.GetByte();	        //m_ucPetID
                tempPoolHeroDataDB.m_ucPetLv = pack.GetByte();
                tempPoolHeroDataDB.m_ucVIPLv = pack.GetByte();

                tempPoolHeroDataDB.m_ucGunID = pack.GetByte();	//m_ucGunID
                tempPoolHeroDataDB.m_ucGunLv = pack.GetByte();	//m_ucGunLv

                // One count byte, then four bytes per hero; a repeated hero ID keeps only its
                // first entry.
                byte ucHeroNum = pack.GetByte();
                for (int j = 0; j < ucHeroNum; j++)
                {
                    UnitySystemConf.SystemData.HeroInfo_Simple tempHeroInfo_Simple = new UnitySystemConf.SystemData.HeroInfo_Simple();
                    tempHeroInfo_Simple.m_heroID = pack.GetByte();
                    tempHeroInfo_Simple.m_heroLevel = pack.GetByte();
                    tempHeroInfo_Simple.m_heroQuality = pack.GetByte();
                    tempHeroInfo_Simple.m_heroStage = pack.GetByte();

                    if (!tempPoolHeroDataDB.m_heroInfos.ContainsKey(tempHeroInfo_Simple.m_heroID))
                    {
                        tempPoolHeroDataDB.m_heroInfos.Add(tempHeroInfo_Simple.m_heroID, tempHeroInfo_Simple);
                    }
                }
                // These four trailing fields come after the hero list and must be read even when
                // the record is later dropped as a duplicate rank.
                tempPoolHeroDataDB.m_strGroupName = pack.GetString();
                tempPoolHeroDataDB.m_ucHeroID = pack.GetByte();
                tempPoolHeroDataDB.m_ucFashionID = pack.GetByte();
                tempPoolHeroDataDB.m_uiKudoCnt = pack.GetUInt();
                // A rank that is already present keeps its first record, and the later one is
                // discarded after being fully read.
                if (!m_PlayerInfosB_Simple.ContainsKey(temp_Rank0))
                {
                    m_PlayerInfosB_Simple.Add(temp_Rank0, tempPoolHeroDataDB);
                }
            }
            // 战报ID
            if (m_ucType == (int)PVPType.eGPT_CanAttack)
            {
                // Read once after the record loop and mirrored into static
                // SystemData.m_BattleReportFlag, so later code can read it without this message.
                m_ucBattleReportFlag = pack.GetByte();

                UnitySystemConf.SystemData.m_BattleReportFlag = m_ucBattleReportFlag;
            }
        }
        else
        {
            for (int i = 0; i < nCount; ++i )
            {
                int temp_Rank = pack.GetUShort();
                if (temp_Rank == 0)
                {
                    return;
                }
                PoolHeroDataDB tempPoolHeroDataDB = new PoolHeroDataDB();
                tempPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
                tempPoolHeroDataDB.m_szSrcName = pack.GetString();		//m_szName
                tempPoolHeroDataDB.m_ucHeadID = pack.GetByte();		//m_ucHead
                tempPoolHeroDataDB.m_ucFrameID = pack.GetByte();

                tempPoolHeroDataDB.m_ucLevel = pack.GetByte();		//m_uiLevel
                tempPoolHeroDataDB.m_ucCommandLv = pack.GetByte();	//m_ucCommandLv

                //宠物
                tempPoolHeroDataDB.m_ucPetID = pack.GetByte();
                tempPoolHeroDataDB.m_ucPetLv = pack.GetByte();
                tempPoolHeroDataDB.m_ucPetAuraLv = pack.GetByte();

                //枪械
                tempPoolHeroDataDB.m_ucGunID = pack.GetByte();	//m_ucGunID
                tempPoolHeroDataDB.m_ucGunLv = pack.GetByte();	//m_ucGunLv
                tempPoolHeroDataDB.m_ucGunMasterLv = pack.GetByte();//枪械大师等级

                //英雄数量
                byte ucHeroNum = pack.GetByte();
                for (int j = 0; j < ucHeroNum; j++)
                {
                    UnitySystemConf.SystemData.HeroKeyInfo tempHeroKeyInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
                    tempHeroKeyInfo.Init();
                    tempHeroKeyInfo.m_heroID = pack.GetByte();
                    tempHeroKeyInfo.m_heroLevel = pack.GetByte();
                    tempHeroKeyInfo.m_heroExp = (int)pack.GetUInt();
                    tempHeroKeyInfo.m_heroQuality = pack.GetByte();
                    tempHeroKeyInfo.m_heroStage = pack.GetByte();
                    tempHeroKeyInfo.m_heroEquips = pack.GetByte();
                    int totalGridNum = MAX_GRID_NUM;

                    tempHeroKeyInfo.m_heroEquipIntensify = new List<int>();
                    for (int jj = 0; jj < totalGridNum; jj++)
                    {
                        int tempIntensify = pack.GetByte();
                        tempHeroKeyInfo.m_heroEquipIntensify.Add(tempIntensify);
                    }

                    int totalSkillNum = MAX_SKILL_NUM;

                    tempHeroKeyInfo.m_heroSkills = new List<int>();
                    for (int jj = 0; jj < totalSkillNum; jj++)
                    {
                        int index = pack.GetByte();
                        tempHeroKeyInfo.m_heroSkills.Add(index);
                    }

                    // 羁绊系统 计算羁绊等级因子
                    for (int k = 0; k < MAX_RELATION_COUNT; k++)
                    {
                        tempHeroKeyInfo.m_ucRelationLevel[k] = pack.GetByte();
                    }

                    for (int cheat = 0; cheat < Hero_CHEATSNUM; cheat++)
                    {
                        byte ucCheat = pack.GetByte();
                        tempHeroKeyInfo.m_vecCheatSkill.Add(ucCheat);
                    }

                    tempHeroKeyInfo.m_ucCheatOrder = pack.GetByte();

                    if (!tempPoolHeroDataDB.m_heroInfos.ContainsKey(tempHeroKeyInfo.m_heroID))
                    {
                        tempPoolHeroDataDB.m_heroInfos.Add(tempHeroKeyInfo.m_heroID, tempHeroKeyInfo);
                    }
                }

                // 豆子
                uint uiBeanLen = pack.GetUInt();
                if (uiBeanLen > 0)
                {
                    pack.GetByte();
                    byte ucBeanNum = pack.GetByte();
                    for (int i1 = 0; i1 < ucBeanNum; i1++)
                    {
                        tempPoolHeroDataDB.m_vecTreasure.Add(pack.GetByte());
                    }
                }

                // 时装
                uint uiFasLen = pack.GetUInt();
                if (uiFasLen > 0)
                {
                    pack.GetByte();
                    tempPoolHeroDataDB.m_stFashion.m_ucFashionID = pack.GetByte();
                    tempPoolHeroDataDB.m_stFashion.m_uiHaveFashion = pack.GetUInt();
                    for (int i1 = 0; i1 < 4; ++i1)
                    {
                        tempPoolHeroDataDB.m_stFashion.m_vecRandAttr[i1] = pack.GetByte();
                    } 
                }

                if (!m_PlayerInfos.ContainsKey(temp_Rank))
                {
                    m_PlayerInfos.Add(temp_Rank, tempPoolHeroDataDB);
                }
            }
        }
    }
}
/// <summary>
/// Carries no body in either direction.
/// </summary>
public class CSMsgRequestBuyPvpCD : Wrapper
{

    public CSMsgRequestBuyPvpCD() : base() { }


    override public void Serialize(Packet pack) { }
    override public void UnSerialize(Packet pack)
    {
    }
}
/// <summary>
/// Reply body is one return byte.
/// </summary>
public class CSMsgResponseBuyPvpCD : Wrapper
{
    public byte m_ucRet;
    public CSMsgResponseBuyPvpCD()
        : base()
    {
    }
    override public void Serialize(Packet pack) { }
    override public void UnSerialize(Packet pack)
    {

        m_ucRet = pack.GetByte();

    }
}
class S2CMsgEnterPVP : Wrapper
{
    /// <summary>
    /// Same hero-entry sizes as SCMsgGetPVP, with 18 cheat bytes, so each hero entry here is 40
    /// bytes.
    /// </summary>
    public static int MAX_RELATION_COUNT = 3; //羁绊的数
    public static int MAX_AURA_NUM = 4;//强化灵气的数量
    public static int MAX_GRID_NUM = 5;//装备槽的数量
    public static int MAX_SKILL_NUM = 4;//技能数量
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;
    public static byte Hero_CHEATSNUM = 18;
    /// <summary>
    /// UnSerialize only checks for EP_Success; any other code, known or not, leaves m_PlayerInfos
    /// empty and reads nothing after the rank.
    /// </summary>
    public enum emEnterPVPRet
    {
        EP_Success = 0,    //成功
        EP_Failed = 1,    //未知错误
        EP_NoCount = 2,    //次数用完
        EP_RankChange = 3,    //项目排名发生变化
        EP_InCD = 4,       //请求间隙没有超过9秒	    	
        EP_BeAttacking = 5 //该玩家正在被攻击，请重新请求对手
    };

    public S2CMsgEnterPVP() : base() { }
    public byte m_ucRet;
    public ushort m_usRank;
    public Dictionary<int, PoolHeroDataDB> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB>();
    override public void Serialize(Packet pack) { }
    override public void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        // The rank is read before the result is checked, so it is present on every reply,
        // including failures.
        m_usRank = pack.GetUShort();
        if (m_ucRet == (byte)emEnterPVPRet.EP_Success)
        {
            // The record layout matches the competitor in CSMsgResponseMultiPvpStart except that
            // each hero entry carries 18 cheat bytes rather than 20.
            PoolHeroDataDB tempPoolHeroDataDB = new PoolHeroDataDB();
            tempPoolHeroDataDB.m_uiAccountID = pack.GetUInt();
            tempPoolHeroDataDB.m_szSrcName = pack.GetString();		//m_szName
            tempPoolHeroDataDB.m_ucHeadID = pack.GetByte();		//m_ucHead
            tempPoolHeroDataDB.m_ucFrameID = pack.GetByte();		//m_ucFrameID

            tempPoolHeroDataDB.m_ucLevel = pack.GetByte();		//m_uiLevel

            tempPoolHeroDataDB.m_ucCommandLv = pack.GetByte();	//m_ucCommandLv

            //宠物
            tempPoolHeroDataDB.m_ucPetID = pack.GetByte();
            tempPoolHeroDataDB.m_ucPetLv = pack.GetByte();
            tempPoolHeroDataDB.m_ucPetAuraLv = pack.GetByte();

            //枪械
            tempPoolHeroDataDB.m_ucGunID = pack.GetByte();	//m_ucGunID
            tempPoolHeroDataDB.m_ucGunLv = pack.GetByte();	//m_ucGunLv
            tempPoolHeroDataDB.m_ucGunMasterLv = pack.GetByte();//枪械大师等级

            //英雄数量
            byte ucHeroNum = pack.GetByte();
            for (int i = 0; i < ucHeroNum; i++)
            {
                UnitySystemConf.SystemData.HeroKeyInfo tempHeroKeyInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
                tempHeroKeyInfo.Init();
                tempHeroKeyInfo.m_heroID = pack.GetByte();
                tempHeroKeyInfo.m_heroLevel = pack.GetByte();
                tempHeroKeyInfo.m_heroExp = (int)pack.GetUInt();
                tempHeroKeyInfo.m_heroQuality = pack.GetByte();
                tempHeroKeyInfo.m_heroStage = pack.GetByte();
                tempHeroKeyInfo.m_heroEquips = pack.GetByte();
                int totalGridNum = MAX_GRID_NUM;

                tempHeroKeyInfo.m_heroEquipIntensify = new List<int>();
                for (int jj = 0; jj < totalGridNum; jj++)
                {
                    int tempIntensify = pack.GetByte();
                    tempHeroKeyInfo.m_heroEquipIntensify.Add(tempIntensify);
                }

                int totalSkillNum = MAX_SKILL_NUM;

                tempHeroKeyInfo.m_heroSkills = new List<int>();
                for (int jj = 0; jj < totalSkillNum; jj++)
                {
                    int index = pack.GetByte();
                    tempHeroKeyInfo.m_heroSkills.Add(index);
                }

                // 羁绊系统 计算羁绊等级因子
                for (int k = 0; k < MAX_RELATION_COUNT; k++)
                {
                    tempHeroKeyInfo.m_ucRelationLevel[k] = pack.GetByte();
                }

                for (int cheat = 0; cheat < Hero_CHEATSNUM; cheat++)
                {
                    byte ucCheat = pack.GetByte();
                    tempHeroKeyInfo.m_vecCheatSkill.Add(ucCheat);
                }

                tempHeroKeyInfo.m_ucCheatOrder = pack.GetByte();

                if (!tempPoolHeroDataDB.m_heroInfos.ContainsKey(tempHeroKeyInfo.m_heroID))
                {
                    tempPoolHeroDataDB.m_heroInfos.Add(tempHeroKeyInfo.m_heroID, tempHeroKeyInfo);
                }
            }

            // 豆子信息
            byte ucTreasureNum = pack.GetByte();
            for (int i = 0; i < ucTreasureNum; i++)
            {
                tempPoolHeroDataDB.m_vecTreasure.Add(pack.GetByte());
            }

            // 时装
            tempPoolHeroDataDB.m_stFashion.m_ucFashionID = pack.GetByte();
            tempPoolHeroDataDB.m_stFashion.m_uiHaveFashion = pack.GetUInt();
            tempPoolHeroDataDB.m_stFashion.m_vecRandAttr = new ushort[4];
            for (int i = 0; i < 4; ++i)
            {
                tempPoolHeroDataDB.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
            }

            // At most one record per reply, keyed by the rank read at the start of the message.
            if (!m_PlayerInfos.ContainsKey(m_usRank))
            {
                m_PlayerInfos.Add(m_usRank, tempPoolHeroDataDB);
            }
        }
    }
}
class S2CMsgPVPEnd : Wrapper
{
    public enum emPVPEnd
    {
        PE_Success = 0,
        PE_Failed = 1,    //未知错误	
        PE_TimeOut = 2,    //超时（现实时间一分钟|| 游戏时间两分钟）	    	
        PE_NoHero = 3,    //英雄数量错误或位置错误(800)	
        PE_WrongTarget = 4,    //战斗目标Account错误 
        PE_Win = 101,
        PE_Lost = 102,
    };
    public S2CMsgPVPEnd() : base() { }
    public byte m_ucRet;
    public byte m_ucWin;
    public ushort m_usRank;
    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Reads exactly four bytes: result byte, win byte, then a 16-bit rank; the enum is not applied
    /// to either byte here.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucWin = pack.GetByte();
        m_usRank = pack.GetUShort();
    }
}
class S2CMsgChangePVPDefence : Wrapper
{
    public byte m_ucResult;
    public byte m_ucGunID;
    public byte m_ucPetID;
    public byte[] m_ucHeros = new byte[5];
    public S2CMsgChangePVPDefence() : base() { }
    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Wire order is result, five hero bytes, then gun ID and pet ID, which is not the order the
    /// fields are declared in; heroes fill the preallocated five-slot array.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        for (int i = 0; i < 5; i++)
        {
            m_ucHeros[i] = pack.GetByte();
        }
        m_ucGunID = pack.GetByte();
        m_ucPetID = pack.GetByte();
    }
}
class C2SMsgChangeGradeDefence : Wrapper
{
    public byte[] m_ucHeros = new byte[5];
    public C2SMsgChangeGradeDefence() : base() { }
    /// <summary>
    /// Writes exactly five bytes; the array must keep at least five entries, and replacing it with
    /// a shorter one makes this throw IndexOutOfRangeException.
    /// </summary>
    override public void Serialize(Packet pack)
    {
        for (int i = 0; i < 5; i++)
        {
            pack.PutByte(m_ucHeros[i]);
        }
    }

    override public void UnSerialize(Packet pack) { }
}
class S2CMsgChangeGradeDefence : Wrapper
{
    public byte m_ucResult;
    public byte[] m_ucHeros = new byte[5];
    public S2CMsgChangeGradeDefence() : base() { }
    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Reads exactly five hero bytes into the preallocated array.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {

        for (int i = 0; i < 5; i++)
        {
            m_ucHeros[i] = pack.GetByte();
        }

    }
}

public class S2CMsgRegisterName : Wrapper
{
    public ushort m_usResultID;
    public byte[] m_Username = new byte[ClientComm.m_MAXNAMELENGTH];

    public S2CMsgRegisterName()
        : base()
    { }

    override public void Serialize(Packet pack)
    { }

    /// <summary>
    /// The name comes before the result code on the wire; the buffer sized by
    /// ClientComm.m_MAXNAMELENGTH is passed to GetBytes, and the field is replaced by what GetBytes
    /// returns.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_Username = pack.GetBytes(m_Username);
        m_usResultID = pack.GetUShort();
    }
}

/// <summary>
/// Carries no body in either direction.
/// </summary>
public class CSMsgRequestAllChargeNum : Wrapper
{
    public CSMsgRequestAllChargeNum() : base() { }
    override public void Serialize(Packet pack) { }
    override public void UnSerialize(Packet pack)
    {

    }
}
public class CSMsgResponseAllChargeNum : Wrapper
{
    public uint m_uiAllChargeNum;
    public CSMsgResponseAllChargeNum()
        : base()
    {
    }

    override public void Serialize(Packet pack) { }

    /// <summary>
    /// Reply body is one unsigned 32-bit total.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_uiAllChargeNum = pack.GetUInt();

    }
}

public class S2CMsgResSevenDay : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0, //成功
    };

    public byte m_ucResult = 0;
    public S2CMsgResSevenDay()
    { }

    override public void Serialize(Packet pack)
    { }

    /// <summary>
    /// Reply body is one result byte; Ret_Success, 0, is the only code named in the enum.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

public class CSMsgRequestRandAttr : Wrapper
{
    public byte m_ucUseType;
    // 保持一致，1刷新2使用
    public CSMsgRequestRandAttr() : base() { }
    /// <summary>
    /// Writes only the use-type byte.
    /// </summary>
    override public void Serialize(Packet pack)
    {
        pack.PutByte(m_ucUseType);
    }
    override public void UnSerialize(Packet pack)
    {

    }
}

public class CSMsgResponseRandAttr : Wrapper
{
    public CSMsgResponseRandAttr() : base() { }
    override public void Serialize(Packet pack) { }
    /// <summary>
    /// Reads four signed 16-bit values straight into static
    /// SystemData.m_stFashion.m_vecLastRandAttr, which must already have at least four slots;
    /// nothing is stored on the message itself, and raw values above 32767 come back negative.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 4; ++i)
        {
            SystemData.m_stFashion.m_vecLastRandAttr[i] = pack.GetShort();
        }
    }
}
/// <summary>
/// Both methods are empty, so this message carries no body.
/// </summary>
public class CSMsgRequestUseRandAttr : Wrapper
{
    public CSMsgRequestUseRandAttr() : base() { }
    override public void Serialize(Packet pack)
    {

    }
    override public void UnSerialize(Packet pack)
    {

    }
}
public class CSMsgResponseUseRandAttr : Wrapper
{
    public byte m_ucResult;
    public CSMsgResponseUseRandAttr() : base() { }
    override public void Serialize(Packet pack) { }
    /// <summary>
    /// Reply body is one result byte.
    /// </summary>
    override public void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}
