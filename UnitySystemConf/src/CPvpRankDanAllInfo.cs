/*
 * Two NGUI panels for the PvP screens. CPvPMoreHeroCheckList takes a competitor slot index as its
 * activation argument. It reads that competitor's simplified data from CPVPEnter and lays out hero
 * head icons: up to five go in the first-team group, ordered by their config sort value, and the
 * rest go on a bench grid. CPvpRankDanAllInfo fills labels from UnitySystemConf.SystemData with
 * the player's rank and dan, and shows reward item icons for the current rank and dan. It also
 * lists the pack-type 4 dans in groups of three, and on request builds a scrolling list of
 * pack-type 3 top rewards. Every icon it creates is tracked in a list so it can be destroyed when
 * the panel closes or the list is rebuilt.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//更多英雄列表



//窗口逻辑控制部分用CSharp代码完成
class CPvPMoreHeroCheckList : UIBasePanel
{
    /// <summary>
    /// Every head icon created by AddHeroDefList_Simple, kept so Close can destroy them all.
    /// </summary>
    public List<GameObject> m_HeroHead = new List<GameObject>();
    /// <summary>
    /// Set by the constructor, so it points at the most recently constructed instance.
    /// </summary>
    public static CPvPMoreHeroCheckList playerInfo;
    /// <summary>
    /// Running count of placed heads; AddHeroDefList_Simple derives each head's grid cell from it,
    /// and AddTeam resets it to 0.
    /// </summary>
    int m_nHeroHeadNum = 0;
    public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();

    public int m_nRank;

    public bool m_bbRankList = true;
    public CPvPMoreHeroCheckList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        playerInfo = this;
    }

    public override void Active(object arg)
    {

        // Stored before base.Active so ActiveComplete can use it as the key into
        // m_CompetitorInfos_Simple_MoerHero. The unboxing cast throws if arg is null or is not a
        // boxed int.
        m_nRank = (int)arg;
        base.Active(arg);
    }

    public void Creat()
    {
        // Button wiring and the UI component lookup happen only while BeCreate is false, so
        // repeated activations do not stack Close handlers.
        if (!BeCreate)
        {
            mUI_GetPVPPlayer = FrameObj;
            m_GetPVPPlayerInfo = mUI_GetPVPPlayer.GetComponent<UI_PvPMoreHeroCheckListUI>();
            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Close).onClick = Close;

        }
    }

    protected override void ActiveComplete()
    {
        // The data must be loaded before ShowUI runs, and Creat must run first because ShowUI
        // writes to m_GetPVPPlayerInfo.
        m_PlayerInfo_Simple = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[m_nRank];
        Creat();
        base.ActiveComplete();
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    //- 主界面逻辑部分
    private GameObject HeroHead;
    private UI_PvPMoreHeroCheckListUI m_GetPVPPlayerInfo;
    public GameObject mUI_GetPVPPlayer;

    public void ShowUI()
    {
        m_GetPVPPlayerInfo.m_Label_PlayerName.text = m_PlayerInfo_Simple.m_szSrcName;
        m_GetPVPPlayerInfo.m_Label_AllPowerValue.text = m_PlayerInfo_Simple.m_uiPower.ToString();

        AddTeam();

    }

    /// <summary>
    /// 增加英雄卡片
    /// </summary>
    void AddTeam()
    {
        // Keyed by each hero's config m_Sort. Dictionary.Add throws if two of the first five
        // heroes share a sort value. Heroes whose config lookup reports an error are left out.
        Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple> dicHero_Sort = new Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple>();
        int i = 0;

        m_nHeroHeadNum = 0;
        //将前五个排序
        foreach (var v in m_PlayerInfo_Simple.m_heroInfos)
        {
            // Only the first five entries in enumeration order are considered for the first team.
            if (i > 4)
                break;
            CData_Hero_Element _data = CData_Hero.GetInstance().GetValue_ByID(v.Key);
            if (!_data.GetError())
                dicHero_Sort.Add(_data.m_Sort, v.Value);
            i += 1;
        }
        //将list排序过来
        List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>> list = new List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>>(dicHero_Sort);
        // Orders by sort value, highest first.
        list.Sort((s1, s2) => { return s2.Key.CompareTo(s1.Key); });
        //遍历list  根据Value取出英雄ID  加入英雄头像
        //第一队的五个，先增加
        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> v in list)
        {
            // The hero is found again in AddHeroDefList_Simple with m_heroID used as the
            // m_heroInfos key.
            AddHeroDefList_Simple(v.Value.m_heroID, true);
        }
        //后面的增加，其余的
        i = 0;
        foreach (int nKey in m_PlayerInfo_Simple.m_heroInfos.Keys)
        {
            i += 1;
            // Skips the first five entries, which were already handled above, whether or not they
            // were placed. The remaining entries go to the bench unsorted.
            if (i <= 5)
                continue;
            AddHeroDefList_Simple(nKey, false);
        }

    }

    public void AddHeroDefList_Simple(int nHeroID, bool bIsFristTeam)
    {
        UnitySystemConf.SystemData.HeroInfo_Simple _heroInfo = m_PlayerInfo_Simple.m_heroInfos[nHeroID];
        float fScal = 0.8f;
        // Cell size is 120 × 0.8 = 96 units, matching the 0.8 icon scale.
        float fHeadSize = 120 * fScal;
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        HeroHead.transform.parent = bIsFristTeam ? m_GetPVPPlayerInfo.m_FristTeamGroupPos.transform : m_GetPVPPlayerInfo.m_BenchTeamGroupPos.transform;
        int _x = m_nHeroHeadNum;
        if (m_nHeroHeadNum >= 5)
            _x = m_nHeroHeadNum - (m_nHeroHeadNum + 1) / 6 * 5 - (m_nHeroHeadNum + 1) / 6 + 1;
        int _y = 0;
        if (m_nHeroHeadNum >= 5)
            _y = (m_nHeroHeadNum - 5) / 6;
        HeroHead.transform.localPosition = new Vector3(fHeadSize * _x, -fHeadSize * _y, 0);
        HeroHead.transform.localScale = new Vector3(fScal, fScal, fScal);
        HeroHead.SetActive(true);
        m_HeroHead.Add(HeroHead);
        // Incremented before the component is attached, so the next call gets the next grid cell
        // even if the code after this point throws.
        ++m_nHeroHeadNum;
        UIherohead _heroheadObj = HeroHead.AddComponent<UIherohead>();
        _heroheadObj.SetHeroHeadEx_Simple(_heroInfo);
        StaticMethod.PressHeroIcon(HeroHead, _heroInfo.m_heroID);
    }

    public void Close(GameObject go)
    {
        // Heads are destroyed rather than returned to UIPrefabPool; the list is then emptied so a
        // later ShowUI starts with no stale heads.
        foreach (GameObject v in m_HeroHead)
        {
            Destroy(v);
        }
        m_HeroHead.Clear();
        DeActive();
    }

}

class CPvpRankDanAllInfo : UIBasePanel
{
    public UI_PvpRankDanAllInfoUI m_UIInfo;

    /// <summary>
    /// The five anchors that dan groups are instantiated under. AddPvpRankDanInfo shows no more
    /// groups than this.
    /// </summary>
    private GameObject[] pos;

    /// <summary>
    /// Item icons from both AddReward and AddPvpRankTopRewardInfo; Clear destroys them.
    /// </summary>
    private List<GameObject> RewardList = new List<GameObject>();
    /// <summary>
    /// Row objects of the top-reward list, destroyed and rebuilt each time that list is opened.
    /// </summary>
    private List<GameObject> TopRewardUIList = new List<GameObject>();
    /// <summary>
    /// Row counter for the top-reward list; it sets each row's vertical offset.
    /// </summary>
    private int m_nListNum;

    public CPvpRankDanAllInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowMyInfo();
        // Rank reward (type 1) first, then the dan reward. The dan reward uses type 3 when
        // m_ucRankMatch is positive and type 4 otherwise.
        AddReward(1);

        int _danType = UnitySystemConf.SystemData.m_ucRankMatch > 0 ? 3 : 4;
        AddReward(_danType);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Clear()
    {
        // Only RewardList is cleared here; the top-reward rows in TopRewardUIList are cleaned up
        // by OpenTopReward.
        foreach (GameObject v in RewardList)
        {
            Destroy(v);
        }
        RewardList.Clear();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PvpRankDanAllInfoUI>();
        UIEventListener.Get(m_UIInfo.m_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_TopReward).onClick = OpenTopReward;
        UIEventListener.Get(m_UIInfo.m_CloseTopReward).onClick = CloseTopReward;
        UIEventListener.Get(m_UIInfo.m_Sprite_TopRewardBGBlack.gameObject).onClick = CloseTopReward;
        pos = new GameObject[] { m_UIInfo.m_GameObject_DanPos1, m_UIInfo.m_GameObject_DanPos2, m_UIInfo.m_GameObject_DanPos3,m_UIInfo.m_GameObject_DanPos4,m_UIInfo.m_GameObject_DanPos5 };
 
        // The helper component is attached to the template once, so each clone made by Instantiate
        // in AddPvpRankDanInfo carries it and can be read with GetComponent.
        UIPvpRankDanAllInfo uiDanInfo = m_UIInfo.m_GameObject_DanGroupxx.AddComponent<UIPvpRankDanAllInfo>();
        uiDanInfo.m_Label_Dan1 = m_UIInfo.m_Label_Dan1;
        uiDanInfo.m_Sprite_DanPic = m_UIInfo.m_Sprite_DanPic;
        uiDanInfo.m_GameObject_LvGroup1 = m_UIInfo.m_GameObject_LvGroup1;
        uiDanInfo.m_Label_DanLv1 = m_UIInfo.m_Label_DanLv1;
        uiDanInfo.m_Label_DanNum1 = m_UIInfo.m_Label_DanNum1;
        uiDanInfo.m_GameObject_LvGroup2 = m_UIInfo.m_GameObject_LvGroup2;
        uiDanInfo.m_Label_DanLv2 = m_UIInfo.m_Label_DanLv2;
        uiDanInfo.m_Label_DanNum2 = m_UIInfo.m_Label_DanNum2;
        uiDanInfo.m_GameObject_LvGroup3 = m_UIInfo.m_GameObject_LvGroup3;
        uiDanInfo.m_Label_DanLv3 = m_UIInfo.m_Label_DanLv3;
        uiDanInfo.m_Label_DanNum3 = m_UIInfo.m_Label_DanNum3;

        // The template itself stays hidden; only its clones are shown.
        if (uiDanInfo.gameObject.activeSelf)
            uiDanInfo.gameObject.SetActive(false);

        // Same template setup as above, for the rows cloned in AddPvpRankTopRewardInfo.
        UIPvpRankDanTopRewardInfo uiReward = m_UIInfo.m_GameObject_TopRewardRewardxx.AddComponent<UIPvpRankDanTopRewardInfo>();
        uiReward.m_GameObject_TopRewardItemPos1 = m_UIInfo.m_GameObject_TopRewardItemPos1;
        uiReward.m_Label_TopRewardNum = m_UIInfo.m_Label_TopRewardNum;

        if (uiReward.gameObject.activeSelf)
            uiReward.gameObject.SetActive(false);

        m_UIInfo.m_GameObject_TopRewardGroup.SetActive(false);



        // Needs pos and the templates prepared above, so it must stay last.
        AddPvpRankDanInfo();
    }

    private void OpenTopReward(GameObject go)
    {
        foreach (GameObject v in TopRewardUIList)
        {
            Destroy(v);
        }
        TopRewardUIList.Clear();
        // Reset so the rebuilt rows start again at offset 0 instead of below the destroyed ones.
        m_nListNum = 0;
        m_UIInfo.m_GameObject_TopRewardGroup.SetActive(true);
        AddPvpRankTopRewardInfo();
    }

    private void CloseTopReward(GameObject go)
    {
        m_UIInfo.m_GameObject_TopRewardGroup.SetActive(false);

    }

    private void AddPvpRankTopRewardInfo()
    {
        // Pack type 3 holds the top-reward tiers; each tier becomes one row.
        Dictionary<int, CData_PvpRankReward_Element> _dicReward = CData_PvpRankReward.GetInstance().GetValue_ByPackType(3);
        foreach (var _reward in _dicReward.Values)
        {
            GameObject _go = (GameObject)Instantiate(m_UIInfo.m_GameObject_TopRewardRewardxx);
            _go.transform.parent = m_UIInfo.m_GameObject_TopRewardPos.transform;
            _go.transform.localScale = Vector3.one;
            // Rows stack downward 85 units apart.
            _go.transform.localPosition = new Vector3(0, -85 * m_nListNum, 0);
            _go.SetActive(true);
            UIPvpRankDanTopRewardInfo uiTopRewardInfo = _go.GetComponent<UIPvpRankDanTopRewardInfo>();
            ++m_nListNum;
            TopRewardUIList.Add(_go);
            string _text = string.Empty;
            CData_AttributeName_Element _attName = DataHelper.GetValue_ByIndex_AttributeName("UnionText126");
            
            // PackId values from 11 to 99 show as a ten-wide range ending at PackId; for example,
            // 20 gives "11-20". Other ids show as the single number.
            if (_reward.m_PackId > 10 && _reward.m_PackId < 100)
            {
                string _text1 = (_reward.m_PackId - 9).ToString() + "-" + _reward.m_PackId.ToString() ;
                string _text2 = SystemTextManager.ModifyString(_attName.m_Name, "%d", _text1);
                _text = _text2;
            }
            else
                _text = SystemTextManager.ModifyString(_attName.m_Name, "%d", _reward.m_PackId);


            uiTopRewardInfo.m_Label_TopRewardNum.text = _text;
            Dictionary<int, int> _dicItemID = new Dictionary<int, int>();
            // Fixed keys 50, 51 and 53 carry diamond, coin and battle rewards. Diamond is added
            // only when positive, but coin and battle are always added; zero amounts are dropped
            // by the filter in the loop.
            if (_reward.m_DiamondReward > 0)
                _dicItemID.Add(50, (int)_reward.m_DiamondReward);
            _dicItemID.Add(51, (int)_reward.m_CoinReward);
            _dicItemID.Add(53, (int)_reward.m_BattleReward);
            // Extra items are skipped when their id is 0 or already used as a key, so
            // Dictionary.Add never meets a duplicate.
            if (_reward.m_ItemID1 > 0 && !_dicItemID.ContainsKey(_reward.m_ItemID1))
                _dicItemID.Add(_reward.m_ItemID1, (int)_reward.m_ItemNums1);

            if (_reward.m_ItemID2 > 0 && !_dicItemID.ContainsKey(_reward.m_ItemID2))
                _dicItemID.Add(_reward.m_ItemID2, (int)_reward.m_ItemNums2);

            if (_reward.m_ItemID3 > 0 && !_dicItemID.ContainsKey(_reward.m_ItemID3))
                _dicItemID.Add(_reward.m_ItemID3, (int)_reward.m_ItemNums3);

            int i = 0;
            foreach (var _item in _dicItemID)
            {
                if (_item.Key == 0 || _item.Value == 0)
                    continue;
                GameObject _pItemIconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                _pItemIconObj.transform.parent = uiTopRewardInfo.m_GameObject_TopRewardItemPos1.transform;
                // Tracked in RewardList as well, so Clear also destroys these icons.
                RewardList.Add(_pItemIconObj);

                float _fScale = 0.9f;
                _pItemIconObj.transform.localScale = new Vector3(_fScale, _fScale, _fScale);
                // Icons sit 100 units apart, left to right in the dictionary's enumeration order.
                _pItemIconObj.transform.localPosition = new Vector3(100 * i, 0, 0);
                _pItemIconObj.SetActive(true);

                UIEquipPro _pUIItemIcon = _pItemIconObj.AddComponent<UIEquipPro>();
                _pUIItemIcon.SetItemPro(_item.Key);

                _pUIItemIcon.ShowNum(_item.Value, true);

                UIEventListener.Get(_pItemIconObj).onPress = IconPress;
                ++i;
            }
        }


    }

    private void AddPvpRankDanInfo()
    {
        // Maps a group number (_i / 3) to up to three consecutive pack-type 4 entries.
        Dictionary<int, List<CData_PvpRankReward_Element>> _dic = new Dictionary<int, List<CData_PvpRankReward_Element>>();
        Dictionary<int, CData_PvpRankReward_Element> _dicReward = CData_PvpRankReward.GetInstance().GetValue_ByPackType(4);
        int _nNum = _dicReward.Count;
        int _i = 0;
        foreach (var _reward in _dicReward)
        {
            // The last entry is not grouped; it only supplies the end label, and the loop stops
            // there. With 10 entries, entries 0–8 form groups 0–2 and entry 9 is the end label.
            if (_i == _nNum - 1)
            {
                m_UIInfo.m_Label_DanEnd.text = _reward.Value.m_ShowName;
                break;
            }
            {
                if (_i == 0)
                    m_UIInfo.m_Label_DanStart.text = _reward.Value.m_ShowName;
                // The second-to-last entry's PackId labels the end of the numbered range.
                if (_i == _nNum - 2)
                    m_UIInfo.m_Label_DanNumEnd.text = _reward.Value.m_PackId.ToString();
            }

            if (_i % 3 == 0)
            {
                List<CData_PvpRankReward_Element> _list = new List<CData_PvpRankReward_Element>();
                _dic.Add(_i / 3, _list);
            }
            _dic[_i / 3].Add(_reward.Value);
            ++_i;
        }

        int _n = 0;
        foreach (var _uiobj in _dic)
        {
            if (_n >= pos.Length)
                break;
            GameObject _pItemIconObj = (GameObject)Instantiate(m_UIInfo.m_GameObject_DanGroupxx);
            _pItemIconObj.transform.parent = pos[_n].transform;
            _pItemIconObj.transform.localScale = Vector3.one;
            _pItemIconObj.transform.localPosition = Vector3.zero;

            _pItemIconObj.SetActive(true);
            UIPvpRankDanAllInfo uiDan = _pItemIconObj.GetComponent<UIPvpRankDanAllInfo>();

            // The group's icon and name come from its middle (second) entry.
            uiDan.m_Sprite_DanPic.spriteName = _uiobj.Value[1].m_icon;
            uiDan.m_Label_Dan1.text = DanName(_uiobj.Value[1].m_ShowName);

            // The three numbers are written in reverse: Num1 gets the third entry's PackId and
            // Num3 gets the first's.
            if (_uiobj.Value.Count >= 3)
            {
                uiDan.m_Label_DanNum1.text = _uiobj.Value[2].m_PackId.ToString();
                uiDan.m_Label_DanNum2.text = _uiobj.Value[1].m_PackId.ToString();
                uiDan.m_Label_DanNum3.text = _uiobj.Value[0].m_PackId.ToString();
            }
            ++_n;
        }
    }

    /// <summary>
    /// Returns the text before the first '+', so "A+B" gives "A". Text with no '+' gives an empty
    /// string.
    /// </summary>
    private string DanName(string strText)
    {
        string _text = string.Empty;
        string[] _strText = strText.Split('+');

        if (_strText.Length >= 2)
        {
            _text = _strText[0];
        }
        return _text;
    }
   
    private void OnBtnClose(GameObject go)
    {
        DeActive();
        // Only RewardList is destroyed; the top-reward rows stay until the next OpenTopReward.
        Clear();
    }

    #region 
    /// <summary>
    /// 显示个人排名和段位信息
    /// </summary>
    void ShowMyInfo()
    {
        // The shown best rank is the stored history maximum, replaced by the current nMyRank when
        // that is nonzero and smaller (a better rank). For example, history 50 and current 30 show
        // 30. Zero means no rank and falls back to the PVPRankIntroduction0 text.
        int _HistoryRank = 0;
        if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > 0)
            _HistoryRank = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
        if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > CPVPRankAct.Instance().nMyRank && CPVPRankAct.Instance().nMyRank != 0)
            _HistoryRank = CPVPRankAct.Instance().nMyRank;
        CData_AttributeName_Element _attText = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
        // All of the label updates in this block are skipped if the PVPRankIntroduction0 text is
        // missing; the current-dan lookup after the block still runs.
        if (!_attText.GetError())
        {
            string _text = _attText.m_Name;
            if (_HistoryRank != 0)
                _text = _HistoryRank.ToString();
            m_UIInfo.m_Label_RankNumHistory.text = _text.ToString();
            _text = _attText.m_Name;
            if (UnitySystemConf.SystemData.m_PVPInfo.usRank != 0)
                _text = UnitySystemConf.SystemData.m_PVPInfo.usRank.ToString();
            m_UIInfo.m_Label_RankNum.text = _text.ToString();

            _text = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowRewardInfo").m_Name;
            // An unranked player (usRank 0) gets the out-of-rank reward text instead.
            if (UnitySystemConf.SystemData.m_PVPInfo.usRank == 0)
                _text = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowRewardInfoOutRank").m_Name;
            m_UIInfo.m_Label_PVPRankRewardInfo.text = _text;

            //玩家当前段位积分
            int _nDanScoreNum = UnitySystemConf.SystemData.m_ucRankMatch;
            
            _text = _attText.m_Name;
            if (_nDanScoreNum != 0)
                _text = _nDanScoreNum.ToString();
            m_UIInfo.m_Label_NowDanScoreNum.text = _text;

            //达到积分上限才显示段位积分

            string _sPvpMaxScore = "0";

            CData_ParameterConfig_Element _dataPvpMaxScore = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpPoints");
            if (!_dataPvpMaxScore.GetError())
            {
                _sPvpMaxScore = _dataPvpMaxScore.m_Value;
            }

            // The label is shown only once uiPvpPoint reaches the PvpPoints config value. If that
            // config is missing, the threshold is 0 and the label is always shown. int.Parse
            // throws if the config value is not an integer.
            m_UIInfo.m_Label_NowDanScoreNum.gameObject.SetActive(UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint >= int.Parse(_sPvpMaxScore));
            
            _attText = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowDanRewardOutTop");
            if (!_attText.GetError())
            {
                _text = _attText.m_Name;
                // A nonzero m_ucRankMatch switches to the in-top dan reward text.
                if (_nDanScoreNum != 0)
                    _text = DataHelper.GetValue_ByIndex_AttributeName("Pvp5v5ShowDanRewardInTop").m_Name;
                m_UIInfo.m_Label_PVPDanRewardOutInDanInfo.text = _text;
            }



        }

        // The current dan's pack-type 4 id comes from the introduction panel's lookup using the
        // player's points. If no matching entry exists, the label keeps its previous text.
        int _Index = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(0, 4, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
        CData_PvpRankReward_Element nowDanReward = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(4,_Index);
        if (!nowDanReward.GetError())
        {
            m_UIInfo.m_Label_NowDan.text = nowDanReward.m_ShowName;
        }
        
    }

    private void AddReward(int type)
    {
        int _Index = 0;
        if (type == 1)
        {
            // For the rank reward, an unranked player (rank 0) is looked up as rank 10000, and an
            // index of 0 is likewise turned into 10000 before the table lookup.
            int _nRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
            if (_nRank == 0)
                _nRank = 10000;
            _Index = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(_nRank, type, 0);
            if (_Index == 0)
                _Index = 10000;
        }
        else
            _Index = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(UnitySystemConf.SystemData.m_ucRankMatch, type, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);

        // If no entry matches the type and index, no icons are added.
        CData_PvpRankReward_Element _reward = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(type, _Index);
        if (!_reward.GetError())
        {
            Dictionary<int, int> _dicItemID = new Dictionary<int, int>();
            if (_reward.m_DiamondReward > 0)
                _dicItemID.Add(50, (int)_reward.m_DiamondReward);
            _dicItemID.Add(51, (int)_reward.m_CoinReward);
            _dicItemID.Add(53, (int)_reward.m_BattleReward);
            if (_reward.m_ItemID1 > 0 && !_dicItemID.ContainsKey(_reward.m_ItemID1))
                _dicItemID.Add(_reward.m_ItemID1, (int)_reward.m_ItemNums1);
            if (_reward.m_ItemID2 > 0 && !_dicItemID.ContainsKey(_reward.m_ItemID2))
                _dicItemID.Add(_reward.m_ItemID2, (int)_reward.m_ItemNums2);
            if (_reward.m_ItemID3 > 0 && !_dicItemID.ContainsKey(_reward.m_ItemID3))
                _dicItemID.Add(_reward.m_ItemID3, (int)_reward.m_ItemNums3);

            // Rank reward icons go under the rank anchor; both dan reward types share the dan
            // anchor.
            Transform Tran = type == 1
                ? m_UIInfo.m_GameObject_PVPRankRewardPos1.transform
                : m_UIInfo.m_GameObject_PVPDanRewardPos1.transform;
            int i = 0;
            foreach (var _item in _dicItemID)
            {
                if (_item.Key == 0 || _item.Value == 0)
                    continue;
                GameObject _pItemIconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                _pItemIconObj.transform.parent = Tran;
                RewardList.Add(_pItemIconObj);

                float _fScale = 0.9f;
                _pItemIconObj.transform.localScale = new Vector3(_fScale, _fScale, _fScale);
                _pItemIconObj.transform.localPosition = new Vector3(100 * i, 0, 0);
                _pItemIconObj.SetActive(true);

                UIEquipPro _pUIItemIcon = _pItemIconObj.AddComponent<UIEquipPro>();
                _pUIItemIcon.SetItemPro(_item.Key);

                _pUIItemIcon.ShowNum(_item.Value, true);

                UIEventListener.Get(_pItemIconObj).onPress = IconPress;
                ++i;
            }
        }
    }

    /// <summary>
    /// Pressing an icon opens the item tip for that icon's item; releasing closes it. This relies
    /// on the UIEquipPro component added when the icon was built.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }


    /// <summary>
    /// Holds label and sprite references copied from UI_PvpRankDanAllInfoUI in InitView, so each
    /// cloned dan group can be filled through GetComponent.
    /// </summary>
    public class UIPvpRankDanAllInfo : MonoBehaviour
    {
        public UILabel m_Label_Dan1;
        public UISprite m_Sprite_DanPic;

        public GameObject m_GameObject_LvGroup1;
        public UILabel m_Label_DanLv1;
        public UILabel m_Label_DanNum1;

        public GameObject m_GameObject_LvGroup2;
        public UILabel m_Label_DanLv2;
        public UILabel m_Label_DanNum2;

        public GameObject m_GameObject_LvGroup3;
        public UILabel m_Label_DanLv3;
        public UILabel m_Label_DanNum3;
    }
    /// <summary>
    /// Reference holder for one top-reward row: the item icon anchor and the rank-range label.
    /// </summary>
    public class UIPvpRankDanTopRewardInfo : MonoBehaviour
    {
        public GameObject m_GameObject_TopRewardItemPos1;
        public UILabel m_Label_TopRewardNum;
    }
    #endregion
}
