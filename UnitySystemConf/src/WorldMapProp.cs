/*
 * Keeps the world-map selection (pass, grid, map, pass type) and answers stage questions from two
 * sources. Config tables feed m_MapData, a nested index built once by Init/InitMapData. Server
 * CCSMsgResponseWorld replies feed m_worldMapData, whose packed byte arrays and bitmasks hold
 * stars, elite entry counts, buy counts and star awards; the setters patch those arrays in place.
 * Progress checks encode positions as mapID*1000+index and compare them with
 * UnitySystemConf.SystemData. Members that index m_MapData without ContainsKey checks throw
 * KeyNotFoundException unless InitMapData has indexed the key first.
 */
using System.Collections.Generic;
using UnityEngine;

class WorldMapProp 
{
    private int m_gridID;
    private int m_mapID = 1;
    /// <summary>
    /// Starts at -1 until SetPassID runs. Config, PassIndex, Difficulty and Achieve all look up the
    /// tables by this value on every read.
    /// </summary>
    public int m_passID = -1;

    public int PassID
    {
        get
        {
            return m_passID;
        }
    }

    public int GridID
    {
        get
        {
            return m_gridID;
        }
    }

    public int MapID
    {
        get
        {
            return m_mapID;
        }
    }

    /// <summary>
    /// Re-reads the table row for m_passID on each access rather than caching the index.
    /// </summary>
    public int PassIndex
    {
        get
        {
            return Config.m_index;
        }
    }

    /// <summary>
    /// Gives 1 when the story row for the current pass has m_EctypeAbility 3 and 0 for any other
    /// ability.
    /// </summary>
    public int Achieve
    {
        get
        {
            return (CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_passID).m_EctypeAbility==3?1:0);
        }
    }

    public CData_EctypeCfg_Element Config
    {
        get
        {
            return GetConfig(m_passID);
        }
    }

    private SweepWrap m_sweep;
    public SweepWrap Sweep
    {
        get { return m_sweep; }
        set { m_sweep = value; }
    }

    private int m_sweepCount;
    public int SweepCount
    {
        get { return m_sweepCount; }
        set { m_sweepCount = value; }
    }

    private int m_selHeroID;
	public int SelHeroID
	{
		get { return m_selHeroID; }
		set { m_selHeroID = value; }
	}

    /// <summary>
    /// Casts the row's numeric difficulty straight to the enum, so the table values must line up
    /// with EctypeType's members.
    /// </summary>
    public EctypeType Difficulty
    {
        get
        {
            return (EctypeType)Config.m_EctypeDifficulty;
        }
    }

    private PassTypeEnmu m_passType = PassTypeEnmu.General;
    public PassTypeEnmu PassType
    {
        get { return m_passType; }
        set { m_passType = value; }
    }
    public bool IsRepeat{ get; set;}
    
    // 限时副本场景随机
    public int m_RandomSceneID;
    /// <summary>
    /// Only GetSceneID reads this value, and only when SystemGlobal.isMorePVP() is true. Until it
    /// is set, the field holds 0.
    /// </summary>
    public void SetSceneID(int SceneID)
    {
        m_RandomSceneID = SceneID;
    }
    /// <summary>
    /// Reads from the shared Mgr.Prop.WorldMap instance, not from this object's own fields, and
    /// then overrides the result with the stored random scene in the isMorePVP mode.
    /// </summary>
    public int GetSceneID()
    {
        int SceneID = Mgr.Prop.WorldMap.Config.m_SceneID;
        if (SystemGlobal.isMorePVP())
        {
            SceneID = m_RandomSceneID;
        }

        return SceneID;
    }
    /// <summary>
    /// Returns an empty string when the scene table reports an error for SceneID, so callers must
    /// treat "" as "not found".
    /// </summary>
    public string GetSceneName(int SceneID)
    {
        string sceneName = string.Empty;
        CData_EctypeScene_Element config = CData_EctypeScene.GetInstance().GetValue_ByID(SceneID);
        if (!config.GetError())
        {
            sceneName = config.m_SceneName;
        }
        return sceneName;
    }

    public MapSource BeEnterMap;

    /// <summary>
    /// Builds m_MapData as ability → chapter → group (m_EctypeGID) → ectype ID → config row. The
    /// Count==0 guard makes it run only once, but if no row qualifies the index stays empty and is
    /// rebuilt on the next call.
    /// </summary>
    public void InitMapData()
    {
		if (m_MapData.Count == 0)
		{
			Dictionary<int, CData_EctypeCfg_Element> dictEcypeCfg = CData_EctypeCfg.GetInstance().GetAll();
			foreach ( CData_EctypeCfg_Element ectypeCfg in dictEcypeCfg.Values ) 
			{
				// Only rows with m_EctypeDifficulty 1 are indexed. The outer key still comes from
				// the story row's m_EctypeAbility, so abilities 1, 2 and 3 can all appear.
				if (ectypeCfg.m_EctypeDifficulty != 1) //这里只把普通关卡加入，精英关卡过滤
					continue;

				// A row with no story entry cannot be placed in the hierarchy and is skipped
				// silently.
				CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance ().GetValue_ByEctypeID(ectypeCfg.m_EctypeID);
				if(ectypeStoryCfg.GetError())
					continue;

				if(!m_MapData.ContainsKey(ectypeStoryCfg.m_EctypeAbility))
				{
					m_MapData.Add(ectypeStoryCfg.m_EctypeAbility,new Dictionary<int, Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>>()); // <ability, <chapterID, <gid, <ectypeid, ectypestorycfg>>>>
				}
								
				if ( !m_MapData[ectypeStoryCfg.m_EctypeAbility].ContainsKey(ectypeStoryCfg.m_ChapterID))
				{
					m_MapData[ectypeStoryCfg.m_EctypeAbility].Add(ectypeStoryCfg.m_ChapterID,new Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>());
				}

				if ( !m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID].ContainsKey(ectypeStoryCfg.m_EctypeGID))
				{
					m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID].Add(ectypeStoryCfg.m_EctypeGID,new Dictionary<int, CData_EctypeCfg_Element>());
				}

				if ( !m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID].ContainsKey(ectypeCfg.m_EctypeID))
				{
					m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID].Add(ectypeCfg.m_EctypeID, ectypeCfg);
				}

				m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID][ectypeCfg.m_EctypeID] = ectypeCfg;
			}
	    }
    }
    
    //获得某个passid下的所有关卡的dict<ectypeid, CData_EctypeCfg_Element>
    public Dictionary<int, CData_EctypeCfg_Element> GetFlagDictById(int passId)
    {
    	//从csv里获取具体关卡
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (ectypeStoryCfg.GetError())
        {
            ILog.WarnFormat("EctypeCfg.csv error,{0} pass miss",passId);    
            return null;
        }

        if ( !m_MapData.ContainsKey(ectypeStoryCfg.m_EctypeAbility)||
             !m_MapData[ectypeStoryCfg.m_EctypeAbility].ContainsKey(ectypeStoryCfg.m_ChapterID) ||
             !m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID].ContainsKey(ectypeStoryCfg.m_EctypeGID) )
        {
            ILog.WarnFormat("passId={0}, pass miss",passId);
            return null;
        }

		// Returns the live inner dictionary of m_MapData, so any change a caller makes to it
		// changes the shared index.
		return m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID];
    }

    // 根据ID获取此章里所有的关卡
    public Dictionary<int, List<CData_EctypeCfg_Element>> m_dictChapterIDList = new Dictionary<int, List<CData_EctypeCfg_Element>>();
    /// <summary>
    /// Builds a lazy cache on the first call. It groups every story row by chapter, without the
    /// difficulty filter InitMapData uses, and keeps the table's enumeration order. Once something
    /// is cached, later table changes are not picked up.
    /// </summary>
    public List<CData_EctypeCfg_Element> GetDictChaperIDListByID(int nChaperID)
    {
        if (m_dictChapterIDList.Count == 0)
        {
            Dictionary<int, CData_EctypeStoryCfg_Element> dictEcypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetAll();
            foreach (CData_EctypeStoryCfg_Element ectypeStoryCfg in dictEcypeStoryCfg.Values)
            {
                if (!m_dictChapterIDList.ContainsKey(ectypeStoryCfg.m_ChapterID))
                {
                    m_dictChapterIDList[ectypeStoryCfg.m_ChapterID] = new List<CData_EctypeCfg_Element>();
                }

                CData_EctypeCfg_Element ectypeCfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeStoryCfg.m_EctypeID);
                m_dictChapterIDList[ectypeStoryCfg.m_ChapterID].Add(ectypeCfgElement);
            }
        }

        if (m_dictChapterIDList.ContainsKey(nChaperID))
        {
            return m_dictChapterIDList[nChaperID];
        }
        else
        {
            // Each miss returns a new empty list that is not stored, so a caller can add to it
            // without touching the cache.
            return new List<CData_EctypeCfg_Element>();
        }
    }

    // 根据难度和章节获取关卡信息
    public Dictionary<int, List<CData_EctypeCfg_Element>> m_dictEctypeAbilityList = new Dictionary<int, List<CData_EctypeCfg_Element>>();
    /// <summary>
    /// The index InitMapData fills. The leaf dictionaries also serve as the "flag" groups that
    /// GetFlagDictById, GetFlagStarCount and similar methods read.
    /// </summary>
    public Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>>> m_MapData = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>>>();

    #region 等待武将设定完成，再开放进入战斗（副本进入时选择武将）

    public int MustSelHeroID { get; set; }
    /// <summary>
    /// Returns 1 for a null array and 0 for any other array, whatever its length or content.
    /// </summary>
    public byte IsMustSelCountOk(int[] heros)
    {
        if (heros == null)
            return 1;
        return 0;
    }

    #endregion

    #region 计算指定某区域（普通/精英）中的总副本个数
    
    /// <summary>
    /// 计算指定某区域（普通/精英）中的总副本个数
    /// </summary>
    public int PassCount
    {
        // Counts the stages across all groups of the current pass type and m_mapID. For example,
        // groups of 4, 4 and 2 give 10. It throws when either key is missing from m_MapData.
        get
        {
            int count = 0;
            foreach (var item in m_MapData[PassType2Num][m_mapID])
            {
                count += item.Value.Count;
            }
            return count;
        }
    }

    /// <summary>
    /// The enum's integer value is used directly as the ability key into m_MapData, so PassTypeEnmu
    /// values must equal the ability numbers in the tables.
    /// </summary>
    public int PassType2Num
    {
        get
        {
            return (int)m_passType;
        }
    }

    public int MaxStarCount
    {
        get
        {
            // Allows three stars per stage, so 10 stages give 30.
            return this.PassCount * 3;
        }
    }
    #endregion

    
    /// <summary>
    /// Must run before PassCount, GetPassID, GetShowPass and the flag helpers, which index
    /// m_MapData directly.
    /// </summary>
    public void Init()
    {

        InitMapData();
    }

    public void SetPassID(int passID)
    {
        m_passID = passID;
    }

    public void SetGridID(int gridID)
    {
        m_gridID = gridID;
    }

    public int GetGridID()
    {
        return m_gridID;
    }

    public void SetMapID(int mapID)
    {
        m_mapID = mapID;
    }

    public CData_EctypeCfg_Element GetConfig(int nEctypeID)
    {
        return CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
    }

    /// <summary>
    /// On the player's current progress map for this pass type, returns the saved progress index.
    /// For any other map, whether earlier or later, and for other pass types, it returns PassCount
    /// as if the whole map were done.
    /// </summary>
    public int GetPassSchedule()
    {
        if ( m_passType == PassTypeEnmu.General ) 
        {
            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == this.MapID)
            {
                return UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex; //获取大关卡的进度
            }
        }
        else if ( m_passType == PassTypeEnmu.Elite ) 
        {
            if (UnitySystemConf.SystemData.m_ucNowEliteMapID == this.MapID)
            {
                return UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex;
            }
        }

        // This fallback covers General or Elite on a map that is not the progress map, and also
        // every other pass type.
        return PassCount;
    }
    /// <summary>
    /// Same branches as GetPassSchedule, plus one on the progress map. For example, a saved index
    /// of 4 gives 5.
    /// </summary>
    public int GetNextPassSchedule()
    {
        if (m_passType == PassTypeEnmu.General)
        {
            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == this.MapID)
            {
                return UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1; //获取大关卡的进度
            }
        }
        else if (m_passType == PassTypeEnmu.Elite)
        {
            if (UnitySystemConf.SystemData.m_ucNowEliteMapID == this.MapID)
            {
                return UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
            }
        }

        return this.PassCount;
    }


    // 更改关卡信息
    public void AddOrUpdatePassSchedule(int count)
    {
        // Writes the star value for the current PassID, not for an arbitrary pass. It changes
        // nothing unless a world response exists under that pass's chapter.
        SetEctypeStarCount(PassID, count);

    }
    /// <summary>
    /// Does a linear search through every group of the current map for the first stage whose
    /// m_index matches. It returns -1 when none matches and throws if the map is not indexed.
    /// </summary>
    public int GetPassID(int passIndex)
    {
        foreach (Dictionary<int, CData_EctypeCfg_Element> passCfgDict in m_MapData[PassType2Num][m_mapID].Values)
        {
            foreach (CData_EctypeCfg_Element ectypeCfg in passCfgDict.Values)
            {
                if (ectypeCfg.m_index == passIndex)
                    return ectypeCfg.m_EctypeID;
            }
        }

        return -1;   
    }

    /// <summary>
    /// mapType 1 reads ordinary progress. Any other value is treated as elite and reads ability 2.
    /// curMapIndex is the stage after the saved progress index: with a saved index of 4 it looks
    /// for m_index 5.
    /// </summary>
    public CData_EctypeCfg_Element GetShowPass(int mapId, int mapType)
    {
        CData_EctypeCfg_Element ret = new CData_EctypeCfg_Element();
        Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> passDic;
        int curMapId = 0;
        int curMapIndex = 0;
        if (mapType == 1)
        {
           passDic = m_MapData[mapType][mapId];
           curMapId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
           curMapIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        }
        else
        {
            passDic = m_MapData[2][mapId];
            curMapId = UnitySystemConf.SystemData.m_ucNowEliteMapID;
            curMapIndex = UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }

        //判断里程碑的mapId.  
        if (mapId == curMapId)
        {
            // tempRet follows the last stage visited. The break below leaves only the inner loop,
            // so the outer loop still walks the remaining groups.
            CData_EctypeCfg_Element tempRet = new CData_EctypeCfg_Element();
            foreach (KeyValuePair<int, Dictionary<int, CData_EctypeCfg_Element>> items in passDic)
            {
                foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in items.Value)
                {
                    tempRet = item.Value;
                    if (curMapIndex == item.Value.m_index)
                    {
                        ret = item.Value;
                        break;
                    }
                }
            }
            // When ret still reports an error after the walk, no stage had the wanted index, and
            // the last stage seen is shown instead.
            if (ret.GetError())
            {
                ret = tempRet;
            }
        }
        else if (mapId < curMapId)
        {
            // For a map before the progress map, the result is the last stage in enumeration
            // order.
            foreach (KeyValuePair<int, Dictionary<int, CData_EctypeCfg_Element>> items in passDic)
            {
                foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in items.Value)
                {
                    ret = item.Value;
                }        
            }
        }
        else
        {
            // For a map after the progress map, the result is the first stage of the first group.
            // Both breaks stop after one item.
            foreach (KeyValuePair<int, Dictionary<int, CData_EctypeCfg_Element>> items in passDic)
            {
                //取第一个关卡 
                foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in items.Value)
                {
                    ret = item.Value;
                    break;
                }
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Works on the group that holds passId, using its chapter as the map. On an error row or an
    /// unindexed group, it returns a freshly built element.
    /// </summary>
    public CData_EctypeCfg_Element GetShowFlagPass(int passId)
    {

        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeCfg_Element ret = new CData_EctypeCfg_Element();
        if (ectypeStoryCfg.GetError())
        {
            return ret;
        }

        if (!m_MapData.ContainsKey(ectypeStoryCfg.m_EctypeAbility) ||
             !m_MapData[ectypeStoryCfg.m_EctypeAbility].ContainsKey(ectypeStoryCfg.m_ChapterID) ||
             !m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID].ContainsKey(ectypeStoryCfg.m_EctypeGID))
        {
            return  ret;
        }

        Dictionary<int, CData_EctypeCfg_Element> passDic = m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID];
        int curMapId = ectypeStoryCfg.m_ChapterID;
        int curSeleMaoId = 0;
        int curSeleMapIndex = 0; 
        if (ectypeStoryCfg.m_EctypeAbility == 1)
        {
            curSeleMaoId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
            curSeleMapIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex+1;
        }
        else
        {
            curSeleMaoId = UnitySystemConf.SystemData.m_ucNowEliteMapID;
            curSeleMapIndex = UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex+1;
        }

        // On the progress chapter it walks the group until it reaches m_index progress+1. If no
        // stage matches, ret ends on the last stage because it is assigned before each test.
        if (curMapId == curSeleMaoId)
        {

            foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in passDic)
            {                  
                ret = item.Value;

                if (curSeleMapIndex == item.Value.m_index)
                {
                    break;
                }
            }
        }
        else
        {
            // On any other chapter, earlier or later, it returns the group's last stage.
            foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in passDic)
            {
                ret = item.Value;
            }
        }

        return ret;
    }

    /// <summary>
    /// Returns a story row rather than a config row. Unlike GetShowFlagPass it does not check keys,
    /// so an unknown passType, mapId or flagId throws.
    /// </summary>
    public CData_EctypeStoryCfg_Element GetShowFlagPassByFlagId(int passType, int mapId, int flagId)
    {
        CData_EctypeStoryCfg_Element ret = new CData_EctypeStoryCfg_Element();
        // passType 1 selects ordinary progress. Any other value selects elite progress, although
        // the dictionary is still indexed by passType itself.
        Dictionary<int, CData_EctypeCfg_Element> passDic = m_MapData[passType][mapId][flagId];
        int curMapId = 0;
        int curMapIndex = 0;
        if (passType == 1)
        {
            curMapId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
            curMapIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        }
        else
        {
            curMapId = UnitySystemConf.SystemData.m_ucNowEliteMapID;
            curMapIndex = UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }

        // For each stage it fetches both the story and the config rows, stopping at m_index
        // progress+1. Without a match, ret is the story row of the last stage.
        if (mapId == curMapId)
        {
            foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in passDic)
            {
                ret = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.Key);
                CData_EctypeCfg_Element tempCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ret.m_EctypeID);
                if (curMapIndex == tempCfg.m_index)
                {
                    break;
                }
            }
        }
        else
        {
            // An empty group leaves this at 0, so the lookup below asks the table for ectype ID 0.
            int lastEctypeId = 0;

            foreach (KeyValuePair<int, CData_EctypeCfg_Element> item in passDic)
            {
                lastEctypeId = item.Key;
            }

            ret = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(lastEctypeId);

        }
        return ret;
    }
    //动态解锁
    public bool GetEctypeBeUnlock(int passId)
    {
        // Returns false when the story row is missing. It also stays false for abilities other
        // than 1 to 3, unless chapterID*1000+m_index is 0 or less.
        bool beUnlock = false;

        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (ectypeStoryCfg.GetError())
        {
            return beUnlock;
        }

        int curUnLockCount = 0;

        if (ectypeStoryCfg.m_EctypeAbility == 1)
        {
            // Example: ordinary progress map 2, index 5 gives 2005. A pass in chapter 2 with
            // m_index 5 gives 2005 and unlocks, while m_index 6 gives 2006 and stays locked.
            // Indices must stay below 1000 or positions in different chapters overlap.
            curUnLockCount = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
        }
        else if (ectypeStoryCfg.m_EctypeAbility == 2)
        {
            curUnLockCount = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex;
        }
        else if(ectypeStoryCfg.m_EctypeAbility == 3)
        {
            // Ability 3 does not use the numeric comparison. It needs a world response stored
            // under its chapter, and then the achievement flag bit decides.
            if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
            {
                return GetEliteAchFinish(passId);
            }
            else
            {
                return beUnlock;
            }
        } 

        CData_EctypeCfg_Element tempCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        int curPassNum = ectypeStoryCfg.m_ChapterID * 1000 + tempCfg.m_index;

        if ( curUnLockCount >= curPassNum)
        {
            beUnlock = true;
        }
        else
        {
            beUnlock = false;
        }

        return beUnlock;

    }

    /// <summary>
    /// Stores the reply under its m_ucType and replaces any earlier reply with the same key. The
    /// per-pass getters later look up this dictionary by chapter ID.
    /// </summary>
    public void SetWorldMapWrap(CCSMsgResponseWorld data)
    {
        int mapType = data.m_ucType;

        if ( !m_worldMapData.ContainsKey(mapType))
        {
            m_worldMapData.Add(mapType, data);
        }
        else
        {
            m_worldMapData[mapType] = data;
        }
    }

    /// <summary>
    /// The getters and setters below read and write the byte arrays and award fields of these
    /// stored replies in place.
    /// </summary>
    public Dictionary<int, CCSMsgResponseWorld> m_worldMapData = new Dictionary<int, CCSMsgResponseWorld>();

    /// <summary>
    /// Returns 0 when no reply is stored under the pass's chapter or the ability is neither 1 nor
    /// 2. Otherwise it decodes the stage's slot at m_index from the packed normal or elite array
    /// through StaticMethod.GetTwoBit.
    /// </summary>
    public int GetEctypeStarCount(int passId)
    {
        int starCount = 0;

        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
        {
            if (ectypeStoryCfg.m_EctypeAbility == 1)
            {
                starCount = StaticMethod.GetTwoBit(m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucNormalPass, tempPassCfg.m_index);
            }
            else if (ectypeStoryCfg.m_EctypeAbility == 2)
            {
                starCount = StaticMethod.GetTwoBit(m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucElitePass, tempPassCfg.m_index);
            }
        }

        return starCount;
    }

    public void SetEctypeStarCount(int passId, int count)
    {

        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
        {

            if (ectypeStoryCfg.m_EctypeAbility == 1)
            {
                // Writes into the array owned by the stored reply, so a later GetEctypeStarCount
                // sees the new value without a new server reply.
                byte[] bytes = m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucNormalPass;
                StaticMethod.SetTwoBit(bytes, tempPassCfg.m_index, count);
            }
            else if (ectypeStoryCfg.m_EctypeAbility == 2)
            {           
                byte[] bytes = m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucElitePass;
                StaticMethod.SetTwoBit(bytes, tempPassCfg.m_index, count);
            }
        }
    }

    //获取某个title关卡组下的所有关卡星星数
    public int GetFlagStarCount(int passId)
    {
        // Adds GetEctypeStarCount for every stage in the group that holds passId. It throws if
        // that group is not indexed.
        int starCount = 0;

        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);

        Dictionary<int, CData_EctypeCfg_Element> tempDictFlag = m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID];
        foreach (CData_EctypeCfg_Element passCfg in tempDictFlag.Values)
        {
            starCount += GetEctypeStarCount(passCfg.m_EctypeID);
        }

        return starCount;
    }

    /// <summary>
    /// 根据flagID，获取每个flag的星星
    /// </summary>
    /// <param name="flagId"></param>
    /// <returns></returns>
    public int GetFlagStarCountByFlag(int flagId)
    {
        int starCount = 0;

        // Scans every story row, not just the indexed ones, so stages with any difficulty or
        // ability that share this group ID all count.
        Dictionary<int, CData_EctypeStoryCfg_Element> dictString = CData_EctypeStoryCfg.GetInstance().GetAll();

        foreach (CData_EctypeStoryCfg_Element value in dictString.Values)
        {
            if (value.m_EctypeGID == flagId)
            {
                starCount += GetEctypeStarCount(value.m_EctypeID);
            }
        }

        return starCount;
    }

    public int GetFlagTotalStarCount(int passId)
    {
        int totalStarcount = 0;

        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);

        Dictionary<int, CData_EctypeCfg_Element> tempDictFlag = m_MapData[ectypeStoryCfg.m_EctypeAbility][ectypeStoryCfg.m_ChapterID][ectypeStoryCfg.m_EctypeGID];

        // Allows three stars per stage in the group: a group of 4 gives 12. It throws when the
        // group is not indexed.
        totalStarcount = tempDictFlag.Count * 3;

        return totalStarcount;
    }

    // 获取某个地图关卡中某章的星星数
    public int GetMapStarCount(int mapId, int mapType) //普通模式
    {
        int mapStarCount = 0;

        // Returns 0 for an unindexed type or map. Types other than 1 and 2 also give 0, because
        // neither branch below runs.
        if (!m_MapData.ContainsKey(mapType) || !m_MapData[mapType].ContainsKey(mapId))
        {
            return mapStarCount;
        }

        Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> tempDictMap = m_MapData[mapType][mapId];
        foreach (var tempDictChapter in tempDictMap.Values)
        {

            foreach (CData_EctypeCfg_Element passCfg in tempDictChapter.Values)
            {
                if (mapType == 1) //普通 
                {
                    // A stage counts when mapId*1000+m_index-1 is no greater than the progress
                    // position. Example: progress map 2, index 3 is 2003. Stage m_index 4 on map 2
                    // gives 2003 and counts, m_index 5 gives 2004 and does not, and every stage on
                    // map 1 counts.
                    if (mapId * 1000 + passCfg.m_index - 1 <= UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex)
                    {
                        mapStarCount += GetEctypeStarCount(passCfg.m_EctypeID);
                    }
                }
                else if (mapType == 2) //精英
                {
                    if (mapId * 1000 + passCfg.m_index - 1 <= UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex)
                    {
                        mapStarCount += GetEctypeStarCount(passCfg.m_EctypeID);
                    }
                }
            }
        }

        return mapStarCount;
    }

    /// <summary>
    /// Returns the configured entry limit for the stage, not how many times it has been entered.
    /// </summary>
    public int GetEctypeEnterNum(int passId)
    {
        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        return tempPassCfg.m_EnterNum;
    }

    /// <summary>
    /// Only elite (ability 2) stages have a stored entry count. Any other case gives 0.
    /// </summary>
    public int GetEctypeEnterCount(int passId)
    {
        int enterCount = 0;

        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
        {
            if (ectypeStoryCfg.m_EctypeAbility == 2)
            { 
                byte[] bytes = m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucEliteCount;
                enterCount = StaticMethod.GetTwoBit(bytes, tempPassCfg.m_index);
            }
        }

        return enterCount;
    }

    /// <summary>
    /// Like the star setter, it patches m_ucEliteCount in place and ignores non-elite passes and
    /// chapters with no stored reply.
    /// </summary>
    public void SetEctypeEnterCount(int passId, int count)
    {
        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
        {
            if (ectypeStoryCfg.m_EctypeAbility == 2)
            {
                byte[] bytes = m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucEliteCount;
                StaticMethod.SetTwoBit(bytes, tempPassCfg.m_index, count);
            }
        }
    }

    /// <summary>
    /// The buy array holds one whole byte per stage at m_index-1, unlike the packed star and entry
    /// arrays. Stage m_index 1 is byte 0.
    /// </summary>
    public int GetEliteBuyCount(int passId)
    {
        int buyCount = 0;

        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
        {
            if (ectypeStoryCfg.m_EctypeAbility == 2)
            {         
                byte[] bytes = m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucEliteBuy;
                buyCount = bytes[tempPassCfg.m_index-1];
            }
        }

        return buyCount;
    }

    /// <summary>
    /// The (byte) cast keeps only the low eight bits, so a count of 256 is stored as 0.
    /// </summary>
    public void SetEctypeBuyCount(int passId, int count)
    {
        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(ectypeStoryCfg.m_ChapterID))
        {
            if (ectypeStoryCfg.m_EctypeAbility == 2)
            {
                byte[] bytes = m_worldMapData[ectypeStoryCfg.m_ChapterID].m_ucEliteBuy;
                bytes[tempPassCfg.m_index-1] = (byte)count;
            }
        }
    }

    //成就传奇奖励
    public void Send_EctypeEliteAchData()
    {
        // Sends a freshly constructed request, wrapped as the only element of
        // AppInvoker.CallServer's parameter array.
        CSMsgRequestEliteFlag tempMsg = new CSMsgRequestEliteFlag();
        object[] param = { tempMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ELITE_FLAG, param);
    }

    /// <summary>
    /// Holds one byte array per chapter. Chapter N uses row N-1, and within it stage m_index k uses
    /// flag k-1.
    /// </summary>
    public CSMsgResponseEliteFlag m_EliteAchFlag = new CSMsgResponseEliteFlag();
    public bool GetEliteAchFinish(int passId)
    {
        bool ret = false;

        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        // The bounds check keeps the chapter in 1..row count. It returns false for chapters
        // outside that range and for abilities other than 3. Example: chapter 2, m_index 3 reads
        // row 1, flag 2.
        if (ectypeStoryCfg.m_ChapterID > 0 && ectypeStoryCfg.m_ChapterID <= m_EliteAchFlag.m_ucEliteFlag.Length &&
            ectypeStoryCfg.m_EctypeAbility == 3)
        {
            byte[] bytes = m_EliteAchFlag.m_ucEliteFlag[ectypeStoryCfg.m_ChapterID - 1];
            ret = CTools.Instance().GetFlagStateForByteArray(bytes, (ulong)(tempPassCfg.m_index - 1));
        }

        return ret;
    }

    /// <summary>
    /// Sets the same flag GetEliteAchFinish reads, using the same bounds check, and never clears
    /// it.
    /// </summary>
    public void SetEliteAchFinish(int passId)
    {
        CData_EctypeCfg_Element tempPassCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (ectypeStoryCfg.m_ChapterID > 0 && ectypeStoryCfg.m_ChapterID <= m_EliteAchFlag.m_ucEliteFlag.Length &&
            ectypeStoryCfg.m_EctypeAbility == 3)
        {
            byte[] bytes = m_EliteAchFlag.m_ucEliteFlag[ectypeStoryCfg.m_ChapterID - 1];
            CTools.Instance().SetFlagStateForByteArray(bytes, (ulong)(tempPassCfg.m_index - 1));
        }
    }

    public uint GetBloodParty(int mapId)
    {
        uint bloodCount = 0;
        if (m_worldMapData.ContainsKey(mapId))
        {
        }

        return bloodCount;
    }

    public void RemoveBloodParty(int mapId)
    {
        if (m_worldMapData.ContainsKey(mapId))
        {
        }
    }

    public uint[] GetBoxID(int mapId)
    {
        uint[] boxIdArray = new uint[2];
        if (m_worldMapData.ContainsKey(mapId))
        {
        }

        return boxIdArray;
    }

    public void RemoveBox(int mapId, uint boxId)
    {
        if (m_worldMapData.ContainsKey(mapId))
        {
        }
    }


    /// <summary>
    /// Returns the whole award bitmask for type 1 or 2, or 0 when no reply is stored under mapId or
    /// the type is something else.
    /// </summary>
    public uint GetStarAward(int mapId, int mapType)
    {
        uint ret = 0;
        if (m_worldMapData.ContainsKey(mapId))
        {
            if (mapType == 1)
            {
                ret = m_worldMapData[mapId].m_uiNormalAward;
            }
            else if (mapType == 2)
            {
                ret = m_worldMapData[mapId].m_uiEliteAward;
            }
        }

        return ret;
    }

    public bool GetStarAwardByIndex(int mapId, int mapType, int index)
    {
        bool ret = false;
        if (m_worldMapData.ContainsKey(mapId))
        {
            if (mapType == 1)
            {
                // Tests one bit: index 2 checks mask 4. C# masks an int shift count to its low
                // five bits, so index must be 0..31, and 32 would test bit 0.
                ret = ((m_worldMapData[mapId].m_uiNormalAward & (1 << index)) != 0);
            }
            else if (mapType == 2)
            {
                ret = ((m_worldMapData[mapId].m_uiEliteAward & (1 << index)) != 0);
            }
        }

        return ret;
    }

    /// <summary>
    /// ORs the bit into the stored mask, so an award can be marked but never cleared here.
    /// </summary>
    public void SetStarAward(int mapId, int mapType, int index)
    {
        if (m_worldMapData.ContainsKey(mapId))
        {
            if (mapType == 1)
            {
                m_worldMapData[mapId].m_uiNormalAward |= (uint)(1 << index);
            }
            else if (mapType == 2)
            {
                m_worldMapData[mapId].m_uiEliteAward |= (uint)(1 << index);
            }
        }
    }

    //用于切换地图时，服务器返回数据无效的情况，
    public void InitEctypeCount()
    {
        // Gives every stored reply a new zeroed 12-byte array, so every elite entry count reads 0
        // until a new reply replaces it.
        foreach (KeyValuePair<int, CCSMsgResponseWorld > tempItem in m_worldMapData)
        {
            tempItem.Value.m_ucEliteCount = new byte[4 * 3];
        }
    }

    /// <summary>
    /// 副本游戏数据
    /// </summary>
    public class EnterPassCount
    {
        //key: PassId, value:EnterCount
        public Dictionary<int, int> m_countDic = new Dictionary<int, int>();
    }
}
