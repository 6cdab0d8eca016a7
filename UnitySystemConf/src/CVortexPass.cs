/*
 * Shows the detail popup for one Vortex pass: its title, the stars earned, its challenge
 * conditions, its monster line-up and its rewards. From here the player can enter battle or sweep
 * the pass. Active stores the pass id given as the argument, and ActiveComplete then calls
 * RefreshShow, whose helpers each look the pass up again in CData_EctypeCfg by that id. Star
 * counts and the remaining battle count come from the CVortex panel fetched through Mgr.UI, so
 * that panel must exist while this popup refreshes or sweeps. Spawned monster heads and reward
 * icons are held in three lists that DeActive destroys and empties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CVortexPass : UIBasePanel
{
    public UI_VortexBattleInfoUI m_UIInfo;
    public int m_curPassId;
    /// <summary>
    /// Reward icons returned by BaseGenerate.LoadGoods in RefreshReward; destroyed in DeActive.
    /// </summary>
    private List<GameObject> _itemList = new List<GameObject>();
    /// <summary>
    /// Heads for the main monster group (this list) and the backup group (_monsterList2).
    /// RefreshMonsterHead reads entry i for the i-th monster id, so it relies on LoadGoods
    /// returning one entry per array slot.
    /// </summary>
    private List<GameObject> _monsterList = new List<GameObject>();
    private List<GameObject> _monsterList2 = new List<GameObject>();
    
    public CVortexPass(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Popup settings read by the base panel: no history entry and not full screen.
        bHistory = false;
        bFullScreenUI = false;
    }
    
    public override void Active(object arg)
    {
        // A null argument keeps the previously stored pass id, so reopening without an argument
        // shows the same pass again.
        if (arg != null)
        {
            m_curPassId = (int)arg;
        }
        base.Active(arg);
    }
    
    public override void DeActive()
    {
        base.DeActive();
        // Destroying the spawned objects here keeps the next activation from stacking new icons on
        // top of old ones.
        foreach (GameObject obj in _itemList)
        {
            UnityEngine.Object.Destroy(obj);
        }
        _itemList.Clear();
        foreach (GameObject obj in _monsterList)
        {
            UnityEngine.Object.Destroy(obj);
        }
        _monsterList.Clear();
        foreach (GameObject obj in _monsterList2)
        {
            UnityEngine.Object.Destroy(obj);
        }
        _monsterList2.Clear();
    }
    
    protected override void InitView()
    {
        base.InitView();
        // Every Refresh method reads m_UIInfo, so this lookup must run before any of them.
        m_UIInfo = FrameObj.GetComponent<UI_VortexBattleInfoUI>();
        
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClickClosed;
        UIEventListener.Get(m_UIInfo.m_Button_Enter).onClick = OnBtnClickSelHero;
        
        UIEventListener.Get(m_UIInfo.m_Button_sweep1time).onClick = OnBtnClickSweepOne;
        UIEventListener.Get(m_UIInfo.m_Button_sweep10time).onClick = OnBtnClickSweepTen;
        
        SetScreenAdapt();
    }
    
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshShow();
    }
    
    public override void RefreshView()
    {
        base.RefreshView();
    }
    
    private void OnBtnClickClosed(GameObject go)
    {
        DeActive();
    }
    
    private void OnBtnClickSelHero(GameObject go)
    {
        if (!BeCanBattle())
        {
            return;
        }
        // Closes this popup first, then stores the pass id on the world map state and sets the PVP
        // activity type to -1 before opening the hero-selection frame.
        DeActive();
        //prop
        Mgr.Prop.WorldMap.SetPassID(m_curPassId);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        // frame
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
    }
    
    private bool BeCanBattle()
    {
        return true;
    }
    
    private void RefreshShow()
    {
        // The order does not matter: each step reads the pass config independently and writes its
        // own widgets.
        RefreshTitle();
        RefreshStar();
        RefreshEctypeCondition();
        RefreshMonsterHead();
        RefreshReward();
    }
    
    /// <summary>
    /// Finds the Vortex-difficulty pass with index 1 in the same world as passId and returns the
    /// world config for that pass's key. Returns a new empty element when no pass matches.
    /// </summary>
    private CData_EctypeWorldCfg_Element GetWorldCfgByPassId(int passId)
    {
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        var duPassData = CData_EctypeCfg.GetInstance().GetAll();
        foreach (var data in duPassData)
        {
            if (data.Value.m_EctypeDifficulty != (int)EctypeType.Vortex)
            {
                continue;
            }
            if (data.Value.m_EctypeWorldCfgID == passData.m_EctypeWorldCfgID && data.Value.m_index == 1)
            {
                return CData_EctypeWorldCfg.GetInstance().GetValue_ByID(data.Key);
            }
        }
        return new CData_EctypeWorldCfg_Element();
    }
    
    private void RefreshTitle()
    {
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        // The title reads world config id, a dash, then the pass index within that world, for
        // example 3-2.
        m_UIInfo.m_Label_LevelTitle1.text = passData.m_EctypeWorldCfgID + "-" + passData.m_index;
        m_UIInfo.m_Label_LevelTitle2.text = passData.m_EctypName;
    }
    
    public void RefreshStar()
    {
        CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        int starNum = vortex.GetStarNumByIndex(passData.m_EctypeWorldCfgID, passData.m_index);
        UISprite[] stars = new UISprite[] { m_UIInfo.m_Sprite_star1, m_UIInfo.m_Sprite_star2, m_UIInfo.m_Sprite_star3 };
        for (int i = 0; i < stars.Length; i++)
        {
            // Star i shows when starNum is greater than i. With starNum 2, stars 0 and 1 show and
            // star 2 hides. The activeSelf checks skip redundant SetActive calls.
            bool isActive = starNum > i;
            if (stars[i].gameObject.activeSelf != isActive)
            {
                stars[i].gameObject.SetActive(isActive);
            }
        }
        
        // The sweep group is offered only at three or more stars.
        bool isFullStar = starNum >= 3;
        if (m_UIInfo.m_GameObject_Sweep.activeSelf != isFullStar)
        {
            m_UIInfo.m_GameObject_Sweep.SetActive(isFullStar);
        }
        
        if (isFullStar)
        {
            int leftBattle = vortex.GetCanBattleCount();
            string sweepText = string.Empty;
            CData_AttributeName_Element txt = CData_AttributeName.GetInstance().GetValue_ByIndex("VortexSweep10time");
            // If the VortexSweep10time text is missing, the label is set to empty. With battles
            // left, %d is replaced by the count, so 4 left puts 4 into the text. With none left,
            // the UnionText57 text is shown instead.
            if (!txt.GetError())
            {
                if (leftBattle > 0)
                {
                    sweepText = txt.m_Name.Replace("%d", leftBattle.ToString());
                }
                else
                {
                    CData_AttributeName_Element unable = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionText57");
                    sweepText = unable.m_Name;
                }
            }
            m_UIInfo.m_Label_sweep10time.text = sweepText;
        }
    }
    
    private void OnBtnClickSweepOne(GameObject go)
    {
        VortexSweep(true);
    }
    
    private void OnBtnClickSweepTen(GameObject go)
    {
        VortexSweep(false);
    }
    
    private void VortexSweep(bool beOne)
    {
        CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        int leftBattle = vortex.GetCanBattleCount();
        // With no battles left, this opens the CVortex buy-count dialog and closes this popup
        // instead of sweeping.
        if (leftBattle <= 0)
        {
            vortex.OnBtnClickOpenBuyBattleCount(null);
            DeActive();
        }
        else
        {
            int sweepCount = 1;
            if (!beOne)
            {
                // The multi-sweep count is the battles left, capped by the VortexNum parameter,
                // and unlimited when that entry is missing. For example, 7 left with VortexNum 5
                // gives 5, and 3 left gives 3. int.Parse throws if the parameter value is not an
                // integer.
                int maxSweepNum = int.MaxValue;
                CData_ParameterConfig_Element data = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
                if (!data.GetError())
                {
                    maxSweepNum = int.Parse(data.m_Value);
                }
                sweepCount = Mathf.Clamp(leftBattle, 0, maxSweepNum);
            }
            VortexSweep(sweepCount);
        }
    }
    
    /// <summary>
    /// Stores the count and pass id on the world map state and sends reqSweep with the same values.
    /// If the sweep info panel exists, it also sets that panel's GetItemFlag.
    /// </summary>
    private void VortexSweep(int num)
    {
        Mgr.Prop.WorldMap.SweepCount = num;
        Mgr.Prop.WorldMap.SetPassID(m_curPassId);
        Mgr.RPC.Remote.reqSweep(num, m_curPassId);
        SweepInfo sweep = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (sweep != null)
        {
            sweep.GetItemFlag = true;
        }
    }
    
    /// <summary>
    /// Shows up to three condition rows. A zero condition id hides its row, and a nonzero one shows
    /// the description from CData_EctypeCondition. For example, conditions {101, 0} show row 0 and
    /// hide row 1, and the second loop hides row 2. m_Condition must have at most three entries, or
    /// indexing the arrays throws.
    /// </summary>
    private void RefreshEctypeCondition()
    {
        GameObject[] conObjArr = new GameObject[]
        {
            m_UIInfo.m_GameObject_ChallengeDec1,
			m_UIInfo.m_GameObject_ChallengeDec2,
			m_UIInfo.m_GameObject_ChallengeDec3
        };
        
        UILabel[] conDecArr = new UILabel[]
        {
            m_UIInfo.m_Label_ChallengeDec1,
			m_UIInfo.m_Label_ChallengeDec2,
			m_UIInfo.m_Label_ChallengeDec3
        };
        
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        for (int i = 0; i < passData.m_Condition.Length; i++)
        {
            bool bShow = passData.m_Condition[i] != 0;
            if (bShow)
            {
                CData_EctypeCondition_Element conData = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(passData.m_Condition[i]);
                conDecArr[i].text = conData.m_ConditionDescript;
            }
            if (conObjArr[i].activeSelf != bShow)
            {
                conObjArr[i].SetActive(bShow);
            }
        }
        
        for (int i = passData.m_Condition.Length; i < conObjArr.Length; i++)
        {
            if (conObjArr[i].activeSelf)
            {
                conObjArr[i].SetActive(false);
            }
        }
    }
    
    private void RefreshMonsterHead()
    {
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        // A UI_MonsterHead object with a UIMonsterhead component is passed to both LoadGoods calls
        // and destroyed at the end of this method.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, null);
        go.AddComponent<UIMonsterhead>();
        // m_MonsterCfg must be non-empty. Its last entry picks the CData_EctypeMonster row.
        int monster_index = passData.m_MonsterCfg[passData.m_MonsterCfg.Length - 1];
        
        CData_EctypeMonster_Element eMonster = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monster_index);
        if (eMonster.GetError())
        {
            return;
        }
        _monsterList = BaseGenerate.LoadGoods(eMonster.m_EnumAttr, null, 120, m_UIInfo.m_MonsterMainPos.transform, go, DescTipType.Monster);
        _monsterList2 = BaseGenerate.LoadGoods(eMonster.m_BackUp, null, 120, m_UIInfo.m_MonsterAlternatePos.transform, go, DescTipType.Monster);
        
        List<int[]> tempList = new List<int[]>();
        tempList.Add(eMonster.m_EnumAttr);
        tempList.Add(eMonster.m_BackUp);
        List<int[]> allArray = tempList;
        // Pass j 0 walks the main group and j 1 the backup group. A zero id is an empty slot and
        // is skipped. The boss mark shows only when the monster's model row exists and its
        // m_IsShowBlood is 1.
        for (int j = 0; j < allArray.Count; j++)
        {
            int[] temp = allArray[j];
            List<GameObject> objList = _monsterList;
            if (j > 0)
            {
                objList = _monsterList2;
            }
            for (int i = 0; i < temp.Length; i++)
            {
                int monsterId = temp[i];
                if (monsterId == 0)
                {
                    continue;
                }
                CData_Monster_Element mData = CData_Monster.GetInstance().GetValue_ByID(monsterId);
                CData_MonsterModle_Element modleData = CData_MonsterModle.GetInstance().GetValue_ByModleID(mData.m_ModleID);
                bool bShow = !modleData.GetError() && modleData.m_IsShowBlood == 1;
                GameObject mark = objList[i].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject;
                if (mark.activeSelf != bShow)
                {
                    mark.SetActive(bShow);
                }
            }
        }
        UnityEngine.Object.Destroy(go);
    }
    
    private void RefreshReward()
    {
        // Collects the exp, coin and rank rewards that are above zero into a map of item type to
        // amount. LoadGoods receives this map alongside the m_EctypeAward list.
        Dictionary<int, int> vitemDIc = new Dictionary<int, int>();
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        if (passData.m_ExpAward > 0 && !vitemDIc.ContainsKey((int)Enum_ItemType.BroadgeLv))
        {
            vitemDIc.Add((int)Enum_ItemType.BroadgeLv, passData.m_ExpAward);
        }
        if (passData.m_CoinReward > 0 && !vitemDIc.ContainsKey((int)Enum_ItemType.Gold))
        {
            vitemDIc.Add((int)Enum_ItemType.Gold, passData.m_CoinReward);
        }
        if (passData.m_BrandReward > 0 && !vitemDIc.ContainsKey((int)Enum_ItemType.MlitaryRank))
        {
            vitemDIc.Add((int)Enum_ItemType.MlitaryRank, passData.m_BrandReward);
        }
        
        
        // The item icon object with UIEquipPro goes to LoadGoods and is destroyed once the icons
        // have been built.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        go.AddComponent<UIEquipPro>();
        _itemList = BaseGenerate.LoadGoods(passData.m_EctypeAward, vitemDIc, 100, m_UIInfo.m_PassItemGroup.transform, go, DescTipType.Item);
        UnityEngine.Object.Destroy(go);
    }
}
