/*
 * Holds the client-side state of a group-versus-group final, reached through a lazily created
 * shared instance. It keeps decoded member lineups and the per-area defensive position tables for
 * both groups. Nested Serialize methods read packets field by field, so their order must match the
 * sender exactly. Placement edits go through CGroupFinalPos.ChangeTeamHero, which first updates
 * the lineup in m_myPVPTeamList and then the position slot, whose ChangeDefTeamInfo reads that
 * same list back through Instance(). ReceiveNotifyFinalPosStatus writes live status changes into a
 * slot and refreshes any open panels, and the GetPosNum and BeNeedAttack helpers summarize one
 * area.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CUnionPvpFinalData
{
    private const int MAX_FINAL_GROUP_NUM = 4;
    /// <summary>
    /// The same limit of 3 bounds both the lineups per member (m_astTeamHero) and the number of
    /// areas per group (m_astPosInfo, enumGroupAreaType before eGAT_Max).
    /// </summary>
    private const int MAX_TEAM_NUM_PER = 3;
    /// <summary>
    /// Size of each area's slot table; slot indices of 50 or more from packets or callers are
    /// dropped or rejected.
    /// </summary>
    private const int MAX_GROUP_POS_NUM = 50;
    /// <summary>
    /// The wire format always carries exactly this many treasure level bytes per team base.
    /// </summary>
    private const int MAX_TREASURE_NUM = 16;
    public const int MAX_MULTIPVP_HERO_COUNT = 18;

    /// <summary>
    /// ChangeDefTeamInfo and ChangeTeamHero read m_myPVPTeamList through this instance, so that
    /// list must be filled before placements are changed.
    /// </summary>
    static CUnionPvpFinalData _Instance;

    public class CTeamBase
    {
        public string m_strName = string.Empty;
        public uint m_uiAccountID;
        public byte m_ucHeadID;
        public byte m_ucFrameID;
        public byte m_ucLevel;
        public byte m_ucCommandLv;
        public byte m_ucVipLv;
        public byte m_ucGunMasterLv;
        public byte[] m_ucTreasureLv = new byte[MAX_TREASURE_NUM];
        public UnitySystemConf.SystemData.FashionInfo m_stFashion = new UnitySystemConf.SystemData.FashionInfo();

        public CTeamBase()
        {
        }

        /// <summary>
        /// Reads in fixed order: account ID, name, six single bytes, 16 treasure bytes, then
        /// fashion; moving any read shifts every later field of the packet.
        /// </summary>
        public void SerializeTeamBase(Packet pack)
        {
            m_uiAccountID = pack.GetUInt();
            m_strName = pack.GetString();

            m_ucHeadID = pack.GetByte();
            m_ucFrameID = pack.GetByte();
            m_ucLevel = pack.GetByte();
            m_ucCommandLv = pack.GetByte();
            m_ucVipLv = pack.GetByte();
            m_ucGunMasterLv = pack.GetByte();
            for (int i = 0; i < MAX_TREASURE_NUM; i++)
            {
                m_ucTreasureLv[i] = pack.GetByte();
            }
            m_stFashion.Serialize(pack);
        }
    }

    public class CTeamHero
    {
        public byte m_ucTeamID;		//阵容id
        public byte m_ucClientTeamID;	// 阵容 1，2，3
        public byte m_ucAreaIndex;
        public byte m_ucPosIndex;
        public byte m_ucPetID;
        public byte m_ucPetLv;
        public byte m_ucGunID;
        public byte m_ucGunLv;
        public byte m_ucPetAuraLv;
        public uint m_uiPower;
        public byte m_ucHeroNum;
        /// <summary>
        /// Pre-sized to 18, but SerializeSimpleTeamHero replaces it with an array exactly
        /// m_ucHeroNum long, so after reading, Length equals the hero count (zero heroes gives an
        /// empty array).
        /// </summary>
        public UnitySystemConf.SystemData.HeroInfo_Simple[] m_astHero = new UnitySystemConf.SystemData.HeroInfo_Simple[MAX_MULTIPVP_HERO_COUNT];
        public UnitySystemConf.SystemData.HeroKeyInfo[] m_heroInfo = new UnitySystemConf.SystemData.HeroKeyInfo[MAX_MULTIPVP_HERO_COUNT];
                       
        public CTeamHero()
        {
         
        }

        /// <summary>
        /// Both values are stored as single bytes; ChangeTeamHero passes (0, eGAT_Max) to mark a
        /// lineup as unplaced, and position 0 is what GetDesignatedTeamNum treats as not placed.
        /// </summary>
        public void SetPosIndexAndAreaType(int index, int areaType)
        {
            m_ucPosIndex = (byte)index;
            m_ucAreaIndex = (byte)areaType;
        }

        public void SerializeSimpleTeamHero(Packet pack)
        {
            m_ucTeamID = pack.GetByte();
            m_ucClientTeamID = pack.GetByte();
            m_ucAreaIndex = pack.GetByte();
            m_ucPosIndex = pack.GetByte();
            m_ucPetID = pack.GetByte();
            m_ucPetLv = pack.GetByte();
            m_ucGunID = pack.GetByte();
            m_ucGunLv = pack.GetByte();
            m_ucPetAuraLv = pack.GetByte();
            m_uiPower = pack.GetUInt();
            m_ucHeroNum = pack.GetByte();
            m_astHero = new UnitySystemConf.SystemData.HeroInfo_Simple[m_ucHeroNum];
            for (int i = 0; i < m_ucHeroNum; i++ )
            {
                m_astHero[i] = new UnitySystemConf.SystemData.HeroInfo_Simple();
                m_astHero[i].SerializeSimple(pack);
            }
        }

        /// <summary>
        /// Writes a shorter form than it reads: team IDs, pet, gun, count and one byte per hero;
        /// area, position, levels and power are not sent. Example: 3 heroes gives 5 + 3 = 8 bytes.
        /// </summary>
        public void SerializeHeroClient(Packet pack)
        {
            pack.PutByte(m_ucTeamID);
            pack.PutByte(m_ucClientTeamID);
            pack.PutByte(m_ucPetID);
            pack.PutByte(m_ucGunID);
            pack.PutByte(m_ucHeroNum);
            for (int i = 0; i < m_ucHeroNum; i++)
            {
                // Needs at least m_ucHeroNum entries in m_astHero, which holds after
                // SerializeSimpleTeamHero.
                pack.PutByte((byte)m_astHero[i].m_heroID);
            }
            
        }
    }

    public class CFinalTeamData
    {
        public byte m_ucTeamNum;
        public CTeamBase m_stTeamBase = new CTeamBase();
        public CTeamHero[] m_astTeamHero = new CTeamHero[MAX_TEAM_NUM_PER];
        public CFinalTeamData()
        {
        
        }

        /// <summary>
        /// Counts teams already placed, taking position index 0 to mean not placed; empty slots in
        /// m_astTeamHero are skipped.
        /// </summary>
        public int GetDesignatedTeamNum()
        {
            int teamCount = 0;
            foreach (CTeamHero hero in m_astTeamHero)
            {
                if (hero != null && hero.m_ucPosIndex != 0)
                {
                    teamCount++;
                }
            }
            return teamCount;
        }

        public void SerializeSimpleTeam(Packet pack)
        {
            m_stTeamBase.SerializeTeamBase(pack);
            byte ucTeamNum = pack.GetByte();
            // The count is clamped to 3 for storage, but the loop still runs over the full sent
            // count so every lineup is consumed and later packet fields stay aligned. Example: 5
            // sent gives m_ucTeamNum 3, slots 0 to 2 filled, lineups 3 and 4 read and discarded.
            m_ucTeamNum = (byte)Mathf.Min(ucTeamNum, MAX_TEAM_NUM_PER);
            for (int i = 0; i < ucTeamNum; i++)
            {
                CTeamHero stHero = new CTeamHero();
                stHero.SerializeSimpleTeamHero(pack);
                if (i < MAX_TEAM_NUM_PER)
                {
                    m_astTeamHero[i] = stHero;
                }
            }
        }

        public void SerializeTeamClient(Packet pack)
        {
            pack.PutByte(m_ucTeamNum);
            // Uses the clamped count, so at most three lineups are written, and slots below it
            // were filled by SerializeSimpleTeam.
            for (int i = 0; i < m_ucTeamNum; i++)
            {
                m_astTeamHero[i].SerializeHeroClient(pack);
            }
            
        }
    }

    public class CGroupFinalTeam
    {
        public uint m_uiGroupID;
        /// <summary>
        /// Keyed by account ID; ChangeTeamHero indexes it directly, so the account must be present
        /// there.
        /// </summary>
        public Dictionary<uint, CFinalTeamData> m_mapTeamData = new Dictionary<uint, CFinalTeamData>();

        public CGroupFinalTeam()
        {

        }

        public CFinalTeamData GetTeamData(uint accountID)
        {
            if (m_mapTeamData.ContainsKey(accountID))
            {
                return m_mapTeamData[accountID];
            }
            return null;
        }
        

        public void SerializeGroupTeam(Packet pack)
        {
            m_uiGroupID = pack.GetUInt();
            byte ucMemNum = pack.GetByte();

            // A later entry with the same account ID replaces the earlier one; the map is not
            // cleared first, so accounts from earlier packets stay.
            for (uint iMem = 0; iMem < ucMemNum; iMem++)
            {
                CFinalTeamData stTeam = new CFinalTeamData();
                stTeam.SerializeSimpleTeam(pack);
                uint accountID = stTeam.m_stTeamBase.m_uiAccountID;
                if (!m_mapTeamData.ContainsKey(accountID))
                {
                    m_mapTeamData.Add(accountID, stTeam);                    
                }
                else
                {
                    m_mapTeamData[accountID] = stTeam;
                }
            }
        }

    }

    public class CFinalPosData
    {
        public byte m_ucPosIndex;
        public uint m_uiDefGroupID;
        public CTeamBase m_stDefTeamBase = new CTeamBase();
        public CTeamHero m_stDefTeamHero = new CTeamHero();
        public byte m_ucStatus;
        /// <summary>
        /// BeNeedAttack compares this to the local user ID to find slots this player should attack.
        /// </summary>
        public uint m_uiAttAccountIDLimit;
        public uint m_uiAttGroupID;
        public CTeamBase m_stAttTeamBase = new CTeamBase();
        public CTeamHero m_stAttTeamHero = new CTeamHero();
        public CFinalPosData()
        {
 
        }

        public void SerializePosData(Packet pack)
        {
            m_ucPosIndex = pack.GetByte();
            m_uiDefGroupID = pack.GetUInt();
            m_stDefTeamBase.SerializeTeamBase(pack);
            m_stDefTeamHero.SerializeSimpleTeamHero(pack);
            m_ucStatus = pack.GetByte();
            m_uiAttAccountIDLimit = pack.GetUInt();
            m_uiAttGroupID = pack.GetUInt();
            m_stAttTeamBase.SerializeTeamBase(pack);
            m_stAttTeamHero.SerializeSimpleTeamHero(pack);
        }

        /// <summary>
        /// Add assigns the team base and lineup objects from my team list rather than copies, so
        /// the position offered by SetPosIndexAndAreaType in ChangeTeamHero is seen through the
        /// slot too. It returns unchanged for an unknown account or a team ID of 3 or more. Cancel
        /// swaps in fresh empty objects, so account ID and team ID then read 0.
        /// </summary>
        public void ChangeDefTeamInfo(uint accountID,int teamID,enumChangeTeamType changeTeamType)
        {
            switch (changeTeamType)
            {
                case enumChangeTeamType.eChangeTeam_Add:
                    CFinalTeamData data = CUnionPvpFinalData.Instance().m_myPVPTeamList.GetTeamData(accountID);
                    if (data == null || teamID >= MAX_TEAM_NUM_PER)
                    {
                        return;
                    }                  
                   
                    m_stDefTeamBase = data.m_stTeamBase;
                    m_stDefTeamHero = data.m_astTeamHero[teamID];

                    
                    break;
                case enumChangeTeamType.eChangeTeam_Cancel:

                    m_stDefTeamBase = new CTeamBase();
                    m_stDefTeamHero = new CTeamHero();
                    
                    break;
            }
        }

        public int GetDefTeamID()
        {    
            return m_stDefTeamHero.m_ucTeamID;           
        }
        public uint GetDefAccountID()
        {
            return m_stDefTeamBase.m_uiAccountID;
        }
    }

    public class STGroupFinalPosInfo
    {
        public byte m_ucAreaIndex;
        public uint m_uiPowerLimit;
        public byte m_ucPosNum;
        public CFinalPosData[] m_astPosData = new CFinalPosData[MAX_GROUP_POS_NUM];

        public STGroupFinalPosInfo()
        {
        
        }

        /// <summary>
        /// Add replaces whatever the slot held with a new entry built from my team list and stamps
        /// the slot index on it; Cancel sets the slot to null.
        /// </summary>
        public void ChangeFinalPosData(int pos, uint accountID,int teamID,enumChangeTeamType changeTeamType)
        {
            if (pos >= MAX_GROUP_POS_NUM)
            {
                return;
            }
            switch (changeTeamType)
            {
                case enumChangeTeamType.eChangeTeam_Add:
                    m_astPosData[pos] = new CFinalPosData();
                    m_astPosData[pos].ChangeDefTeamInfo(accountID,teamID,changeTeamType);
                    m_astPosData[pos].m_ucPosIndex = (byte)pos;
                    break;
                case enumChangeTeamType.eChangeTeam_Cancel:
                    m_astPosData[pos] = null;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns -1 for an index of 50 or more; otherwise the slot must hold an entry.
        /// </summary>
        public int GetDefTeamID(int pos)
        {
            if (pos >= MAX_GROUP_POS_NUM)
            {
                return -1;
            }
            return m_astPosData[pos].GetDefTeamID();
        }
        
        /// <summary>
        /// Returns 0 for an index of 50 or more; otherwise the slot must hold an entry.
        /// </summary>
        public uint GetDefAccountID(int pos)
        {
            if (pos >= MAX_GROUP_POS_NUM)
            {
                return 0;
            }
            return m_astPosData[pos].GetDefAccountID();
        }
    }

    public class CGroupFinalPos
    {
        public uint m_uiGroupID;
        public STGroupFinalPosInfo[] m_astPosInfo = new STGroupFinalPosInfo[MAX_TEAM_NUM_PER];

        public CGroupFinalPos()
        {

        }

        /// <summary>
        /// Order matters: the lineup's recorded area and position in my team list are set first,
        /// then the area slot is changed. On Add the account and team ID must exist in
        /// m_myPVPTeamList or the lookup throws. On Cancel the lineup is reset to position 0 and
        /// area eGAT_Max (3), but only when the list is non-empty.
        /// </summary>
        public void ChangeTeamHero(int areaType, int posIndex, uint accountID, int teamID, enumChangeTeamType changeTeamType)
        {
            if (areaType >= MAX_TEAM_NUM_PER)
            {
                return;
            }
            switch (changeTeamType)
            {
                case enumChangeTeamType.eChangeTeam_Add:
                    CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData[accountID].m_astTeamHero[teamID].SetPosIndexAndAreaType(posIndex, areaType);
                    break;
                case enumChangeTeamType.eChangeTeam_Cancel:
                    if (CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData.Count != 0)
                    {
                        CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData[accountID].m_astTeamHero[teamID].SetPosIndexAndAreaType(0, (int)enumGroupAreaType.eGAT_Max);
                    }
                    break;
                default:
                    break;
            }
            // Needs m_astPosInfo[areaType] already built by SerializeGroupPos.
            m_astPosInfo[areaType].ChangeFinalPosData(posIndex, accountID, teamID, changeTeamType);
        }

        /// <summary>
        /// -1 comes back both for a bad area and for a bad slot index.
        /// </summary>
        public int GetDefTeamID(int areaType,int pos)
        {
            int defTeamID = -1;
            if (areaType >= MAX_TEAM_NUM_PER)
            {
                return defTeamID;
            }
            return m_astPosInfo[areaType].GetDefTeamID(pos);
        }
        
        public uint GetDefAccountID(int areaType,int pos)
        {
            if (areaType >= MAX_TEAM_NUM_PER)
            {
                return 0;
            }
            return m_astPosInfo[areaType].GetDefAccountID(pos);
        }

        /// <summary>
        /// Rebuilds all three areas on each call, so slots not listed in the packet end up null.
        /// The area index read from the packet replaces the loop value, and each entry is stored by
        /// its own slot index, not by read order; entries with index 50 or more are read and
        /// dropped.
        /// </summary>
        public void SerializeGroupPos(Packet pack)
        {
            m_uiGroupID = pack.GetUInt();
            for (int iArea = 0; iArea < MAX_TEAM_NUM_PER; iArea++)
            {
                m_astPosInfo[iArea] = new STGroupFinalPosInfo();
                m_astPosInfo[iArea].m_ucAreaIndex = (byte)iArea;
                m_astPosInfo[iArea].m_ucAreaIndex = pack.GetByte();
                m_astPosInfo[iArea].m_uiPowerLimit = pack.GetUInt();
                m_astPosInfo[iArea].m_ucPosNum = pack.GetByte();
                for (int iMem = 0; iMem < m_astPosInfo[iArea].m_ucPosNum; iMem++)
                {
                    CFinalPosData cPos = new CFinalPosData();
                    cPos.SerializePosData(pack);
                    if (cPos.m_ucPosIndex < MAX_GROUP_POS_NUM)
                    {
                        m_astPosInfo[iArea].m_astPosData[cPos.m_ucPosIndex] = cPos;
                    }
                }                
            }
        }
    }


    public enum enumChangeTeamType
    {
        eChangeTeam_Add,
        eChangeTeam_Cancel,
    }
    /// <summary>
    /// eGAT_Max (3) equals the area count and is used to mean no area.
    /// </summary>
    public enum enumGroupAreaType
    {
        eGAT_High,
        eGAT_Middle,
        eGAT_Low,
        eGAT_Max
    }
    /// <summary>
    /// Compared as bytes against m_ucStatus: Init 0, Fighting 1, Win 2, Lost 3.
    /// </summary>
    public enum enumFinalPosStatus
    {
        eFPS_Init,                              //初始化
        eFPS_Fighting,                          //战斗中
        eFPS_Win,                               //赢了
        eFPS_Lost                               //输了
    }
    
    /// <summary>
    /// ReceiveNotifyFinalPosStatus chooses between these two tables by comparing group IDs.
    /// </summary>
    public CGroupFinalPos m_myUnionPvpFinalPos = new CGroupFinalPos();                   //自己阵营
    public CGroupFinalPos m_enemyUnionPvpFinalPos = new CGroupFinalPos();               //敌对阵营
    public enum enumTeamId
    {
        none,
        team1 = 1,
        team2,
        team3,
    }

    public CGroupFinalTeam m_myPVPTeamList = new CGroupFinalTeam();
    /// <summary>
    /// GetHeroTeam searches this set of lineups, not m_myPVPTeamList.
    /// </summary>
    public CFinalTeamData m_myTeamData = new CFinalTeamData();

    public CSMsgResFinalOppoGroup m_FinalOppoGroup = new CSMsgResFinalOppoGroup();


    public CUnionPvpFinalData()
    {
        
    }	

    /// <summary>
    /// Created on first call and kept until Init replaces it.
    /// </summary>
    public static CUnionPvpFinalData Instance()
    {
        if (_Instance == null)
        {
            _Instance = new CUnionPvpFinalData();
        }
        return _Instance;
    }

    /// <summary>
    /// Replaces the shared instance with an empty one whichever instance it is called on;
    /// references taken earlier still point at the old data.
    /// </summary>
    public void Init()
    {
        _Instance = new CUnionPvpFinalData();
    }

    /// <summary>
    /// Rejects area 3 or more and slot 50 or more. The matching group records the point value: a
    /// match on my group sets m_uiOppoPoint, a match on the enemy group sets m_uiPoint. The slot's
    /// status is then written and active panels are refreshed.
    /// </summary>
    public void ReceiveNotifyFinalPosStatus(CSMsgNotifyFinalPosStatus notifyFinalPosStatus)
    {
        if (notifyFinalPosStatus.m_ucAreaIndex >= MAX_TEAM_NUM_PER || notifyFinalPosStatus.m_ucPosIndex >= MAX_GROUP_POS_NUM)
        {
            return;
        }

        // If neither group ID matches, or the area table is not filled yet, the update is ignored.
        CFinalPosData data = new CFinalPosData();

        //Pos，指Pos表中的数据
        if (m_myUnionPvpFinalPos.m_uiGroupID == notifyFinalPosStatus.m_uiGroupID)
        {
            if (null == m_myUnionPvpFinalPos.m_astPosInfo[notifyFinalPosStatus.m_ucAreaIndex])
            {
                return;
            }
            // The slot can be null here, which the steps below handle by creating an entry.
            data = m_myUnionPvpFinalPos.m_astPosInfo[notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[notifyFinalPosStatus.m_ucPosIndex];
            m_FinalOppoGroup.m_uiOppoPoint = notifyFinalPosStatus.m_uiPoint;
        }
        else if (m_enemyUnionPvpFinalPos.m_uiGroupID == notifyFinalPosStatus.m_uiGroupID)
        {
            if (null == m_enemyUnionPvpFinalPos.m_astPosInfo[notifyFinalPosStatus.m_ucAreaIndex])
            {
                return;
            }
            data = m_enemyUnionPvpFinalPos.m_astPosInfo[notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[notifyFinalPosStatus.m_ucPosIndex];
            m_FinalOppoGroup.m_uiPoint = notifyFinalPosStatus.m_uiPoint;
        }
        else
        {
            return;
        }

        if (null != data && null == data.m_stDefTeamBase)   //在pos表中却没有数据，有问题，不刷新
        {
            return;
        }

        //不在pos表中,新生成一个
        if (null == data)
        {
            // Gives the new entry a nonzero account ID, which GetPosNumByDispTeam counts as an
            // occupied slot even though no defender data came with it.
            data = new CFinalPosData();
            data.m_stDefTeamBase.m_uiAccountID = 1;
            data.m_ucPosIndex = notifyFinalPosStatus.m_ucPosIndex;
        }

        data.m_ucStatus = notifyFinalPosStatus.m_ucStatus;

        // The group ID is compared again to pick the table to write back; if both groups share an
        // ID, my table wins in both places.
        if (m_myUnionPvpFinalPos.m_uiGroupID == notifyFinalPosStatus.m_uiGroupID)
        {
            m_myUnionPvpFinalPos.m_astPosInfo[notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[notifyFinalPosStatus.m_ucPosIndex] = data;
        }
        else
        {
            m_enemyUnionPvpFinalPos.m_astPosInfo[notifyFinalPosStatus.m_ucAreaIndex].m_astPosData[notifyFinalPosStatus.m_ucPosIndex] = data;
        }

        //刷新队伍界面
        if (Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).Actived)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshUnionTeam();  
        }

        //刷新地图界面
        if (Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).Actived)
        {
            CUnionPvpFinal cpanel = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
            cpanel.RefreshPosInfo();       
            cpanel.RefreshFinalOppoGroupView();                     
        }
    }

    /// <summary>
    /// Returns m_ucClientTeamID + 1 for the first lineup holding the hero, else 0. Example: hero
    /// found in a lineup with client team ID 0 gives 1.
    /// </summary>
    public int GetHeroTeam(int heroId)
    {
        CTeamHero[] astTeamHero = m_myTeamData.m_astTeamHero;
        for (int index = 0; index < astTeamHero.Length; index++)
        {
            if (null != astTeamHero[index])
            {
                foreach (UnitySystemConf.SystemData.HeroInfo_Simple cHero in astTeamHero[index].m_astHero)
                {
                    if (cHero.m_heroID == heroId)
                    {
                        return astTeamHero[index].m_ucClientTeamID + 1;
                    }
                }
            }
        }
        return 0;
    }



    //显示人数
    public int GetPosNumByDispTeam(CGroupFinalPos data, enumGroupAreaType area)
    {
        int num = 0;
        if (null == data.m_astPosInfo)
        {
            return num;
        }

        // Rejects negatives and anything at or past the table length of 3, so eGAT_Max returns 0.
        if (area < 0 || area >= (enumGroupAreaType)data.m_astPosInfo.Length)
        {
            return num;
        }

        if (null == data.m_astPosInfo[(int)area] || null == data.m_astPosInfo[(int)area].m_astPosData)
        {
            return num;
        }
        foreach (CFinalPosData pos in data.m_astPosInfo[(int)area].m_astPosData)
        {            
            if (null == pos)
            {
                continue;
            }
            if (pos.m_stDefTeamBase.m_uiAccountID != 0)
            {
                num++;
            }            
        }
        return num;
    }

    //战斗胜利人数
    public int GetPosNumByBattleWin(CGroupFinalPos data, enumGroupAreaType area)
    {
        int num = 0;
        if (null == data.m_astPosInfo)
        {
            return num;
        }

        if (area < 0 || area >= (enumGroupAreaType)data.m_astPosInfo.Length)
        {
            return num;
        }

        if (null == data.m_astPosInfo[(int)area] || null == data.m_astPosInfo[(int)area].m_astPosData)
        {
            return num;
        }
        foreach (CFinalPosData pos in data.m_astPosInfo[(int)area].m_astPosData)
        {
            if (null == pos)
            {
                continue;
            }
            if (pos.m_ucStatus == (byte)enumFinalPosStatus.eFPS_Win)
            {
                num++;
            }
        }
        return num;
    }

    //战斗失败人数
    public int GetPosNumByBattleLose(CGroupFinalPos data, enumGroupAreaType area)
    {
        int num = 0;
        if (null == data.m_astPosInfo)
        {
            return num;
        }

        if (area < 0 || area >= (enumGroupAreaType)data.m_astPosInfo.Length)
        {
            return num;
        }

        if (null == data.m_astPosInfo[(int)area] || null == data.m_astPosInfo[(int)area].m_astPosData)
        {
            return num;
        }
        foreach (CFinalPosData pos in data.m_astPosInfo[(int)area].m_astPosData)
        {
            if (null == pos)
            {
                continue;
            }
            if (pos.m_ucStatus == (byte)enumFinalPosStatus.eFPS_Lost)
            {
                num++;
            }
        }
        return num;
    }

    //是否有需要自己攻击的位置
    public bool BeNeedAttack(CGroupFinalPos data, enumGroupAreaType area)
    {
        bool bNeedAttack = false;

        if (null == data.m_astPosInfo)
        {
            return bNeedAttack;
        }

        if (area < 0 || area >= (enumGroupAreaType)data.m_astPosInfo.Length)
        {
            return bNeedAttack;
        }

        if (null == data.m_astPosInfo[(int)area] || null == data.m_astPosInfo[(int)area].m_astPosData)
        {
            return bNeedAttack;
        }
        foreach (CFinalPosData pos in data.m_astPosInfo[(int)area].m_astPosData)
        {           
            if (null == pos)
            {
                continue;
            }
            //可以攻击的
            if (pos.m_uiAttAccountIDLimit == UnitySystemConf.SystemData.uID && pos.m_ucStatus == (byte)enumFinalPosStatus.eFPS_Init)
            {
                bNeedAttack = true;
                return bNeedAttack;
            }
        }
        return bNeedAttack;
    }
}
