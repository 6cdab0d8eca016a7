/*
 * Lets the player build three teams for the final from owned heroes, each with up to five main
 * heroes, up to five helper heroes, a weapon and a summon. RefreshView loads the team lists from
 * CUnionPvpFinalData, or from a PlayerPrefs string when that data holds no team, then builds one
 * list head per hero and draws the selected team. Clicking a list head (SelHero) or a team head
 * (CancelHero) goes through SelOrCancelHero, which edits the per-team lists, and then
 * RefreshTeamHero redraws. SendMsgSetMyTeam submits only the full teams; ReceiveMsgSetMyTeam saves
 * locally and closes, and DeActive destroys every head and resets the arrays.
 */
using System;
using System.Collections.Generic;
using UnitySystemConf;
using UnityEngine;

/// <summary>
/// 决赛编辑队伍
/// </summary>

class CUnionPvpFinalEditTeam : UIBasePanel
{
    /// <summary>
    /// Capacity of a main list. AddHero uses it to choose main or helper, the submit checks compare
    /// against it, and SendMsgSetMyTeam and GetTeamHeroByLocal use it to split a combined hero
    /// array: indices below 5 are main heroes and the rest are helpers.
    /// </summary>
    const int _mainHeroCount = 5;//每个队伍主英雄数目
    /// <summary>
    /// Sizes every per-team array. Teams are indexed 0..2 internally, while team ids on buttons and
    /// hero markers are 1..3, where 0 means "in no team".
    /// </summary>
    const int _teamCount = 3;//队伍数目

    public UI_UnionPvPFinalEditTeamUI m_UIInfo;//面板对象

    /// <summary>
    /// The array order gives _curHeroPosFlag: 0 shows all heroes, and 1..3 are compared against a
    /// hero's m_Pose in SortHeroHead.
    /// </summary>
    public GameObject[] m_buttonHero;//英雄分类按钮
    public GameObject[] m_buttonTeam;//队伍选择按钮
    /// <summary>
    /// Active while the team's main count is not 5 (see RefreshTeamButton).
    /// </summary>
    public GameObject[] m_teamRed;//队伍满时的标志
    public GameObject[] m_teamSelOn;//选中队伍时的标志
    public UILabel[] m_teamMainNum;//队伍的主英雄数目
    public UILabel[] m_teamHelpNum;//队伍助战数目
    /// <summary>
    /// Filled in InitView in reverse sprite order (Hero5 down to Hero1), so the first main hero is
    /// parented under Hero5.
    /// </summary>
    public Transform[] m_mainHeroPos;//主英雄头像位置
    /// <summary>
    /// Same reversed order as the main slots, from Hero10 down to Hero6.
    /// </summary>
    public Transform[] m_helpHeroPos;//助战英雄位置

    /// <summary>
    /// Index 0..2 into all per-team arrays; SetSummon, SetGun and every head edit apply to this
    /// team only.
    /// </summary>
    int _curTeamPage;//当前的队伍页面
    /// <summary>
    /// Index into m_buttonHero, kept between refreshes so a reopened list keeps its filter.
    /// </summary>
    int _curHeroPosFlag;//当前的英雄显示页面

    /// <summary>
    /// Set on the first adaptation that moves the anchors, so m_TopVec3 and m_BottomVec3 hold the
    /// original positions and later calls add deltas to them instead of compounding.
    /// </summary>
    bool bInitScreenAdapt;
    Vector3 m_TopVec3;
    Vector3 m_BottomVec3;

    /// <summary>
    /// Keyed by hero id, one head for each hero in the sorted hero list except the main hero. Heads
    /// persist across RefreshView calls and are destroyed only in DeActive.
    /// </summary>
    Dictionary<int, UI_SelHeroHeadUI> _heroHeadObj = new Dictionary<int, UI_SelHeroHeadUI>();//英雄列表头像对象
    int[] _teamPet = new int[_teamCount];//队伍召唤兽
    int[] _teamGun = new int[_teamCount];//队伍武器
    /// <summary>
    /// Each team's main list is kept ordered by AddHero. The slots are null until InitTeamData
    /// fills them.
    /// </summary>
    List<int>[] _teamMainHeroId = new List<int>[_teamCount];//队伍主将
    List<int>[] _teamHelpHeroId = new List<int>[_teamCount];//队伍助战英雄
    /// <summary>
    /// Keyed by hero id and rebuilt on every RefreshTeamHero, so it holds only the current team's
    /// heads. SelHero uses membership to tell whether a hero is already on this team, and
    /// CancelHero maps a clicked object back to its id.
    /// </summary>
    Dictionary<int, GameObject> _teamMainHeroHeadObj = new Dictionary<int, GameObject>();//队伍主将英雄列表头像
    Dictionary<int, GameObject> _teamHelpHeroHeadObj = new Dictionary<int, GameObject>();//队伍助战英雄列表头像

    /// <summary>
    /// 保存队伍信息的容器
    /// </summary>
    public CSMsgReqFinalCommitMyTeam _tempMsg = new CSMsgReqFinalCommitMyTeam();

    /// <summary>
    /// Set by InitTeamData: true only when the stored team data has no entry, in which case
    /// InitHero takes team markers from the lists loaded out of PlayerPrefs.
    /// </summary>
    bool _beDataByLocal;//是否使用本地字符串作为数据，第一次进入使用

    public CUnionPvpFinalEditTeam(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    { }


    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        
        // Destroying and clearing the heads makes CreateHeroHead build fresh ones on the next
        // open.
        foreach (KeyValuePair<int, UI_SelHeroHeadUI> item in _heroHeadObj)
        {
            UnityEngine.Object.Destroy(item.Value.gameObject);
        }
        _heroHeadObj.Clear();

        ClearTeamHead();

        // InitData leaves the list arrays with null slots, so InitTeamData (through RefreshView)
        // must run before anything reads the team lists again.
        InitData();
    }

    void InitData()
    {
        // Replacing the arrays discards every unsubmitted weapon, summon and hero choice.
        _teamPet = new int[_teamCount];
        _teamGun = new int[_teamCount];
        _teamMainHeroId = new List<int>[_teamCount];
        _teamHelpHeroId = new List<int>[_teamCount];
    }


    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        // Every widget reference below comes from this component, so it must be read before any
        // listener is wired.
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalEditTeamUI>();

        UIEventListener.Get(m_UIInfo.m_Back.gameObject).onClick = OnBtnClickClosed;
        // The array index becomes _curHeroPosFlag, so this order must match the m_Pose values
        // 1..3, with the "all" button first at index 0.
        m_buttonHero = new GameObject[] { m_UIInfo.m_Button_all, m_UIInfo.m_Button_near, m_UIInfo.m_Button_Middle, m_UIInfo.m_Button_far };
        foreach (GameObject item in m_buttonHero)
        {
            UIEventListener.Get(item).onClick = OnBtnClickHeroPage;
        }

        // These five arrays are parallel by team index 0..2; RefreshTeamButton indexes all of them
        // with the same value.
        m_buttonTeam = new GameObject[] { m_UIInfo.m_Button_Team0, m_UIInfo.m_Button_Team1, m_UIInfo.m_Button_Team2 };
        m_teamRed = new GameObject[] { m_UIInfo.m_Sprite_TeamRed0.gameObject, m_UIInfo.m_Sprite_TeamRed1.gameObject, m_UIInfo.m_Sprite_TeamRed2.gameObject };
        m_teamSelOn = new GameObject[] { m_UIInfo.m_Sprite_TeamSelOn0.gameObject, m_UIInfo.m_Sprite_TeamSelOn1.gameObject, m_UIInfo.m_Sprite_TeamSelOn2.gameObject };
        m_teamMainNum = new UILabel[] { m_UIInfo.m_Label_MainTeamNum0, m_UIInfo.m_Label_MainTeamNum1, m_UIInfo.m_Label_MainTeamNum2 };
        m_teamHelpNum = new UILabel[] { m_UIInfo.m_Label_HelpTeamNum0, m_UIInfo.m_Label_HelpTeamNum1, m_UIInfo.m_Label_HelpTeamNum2 };
        foreach (GameObject item in m_buttonTeam)
        {
            UIEventListener.Get(item).onClick = OnBtnClickTeamPage;
        }

        UIEventListener.Get(m_UIInfo.m_Button_SelGun).onClick = OnBtnClickGun;
        UIEventListener.Get(m_UIInfo.m_Button_SelSummon).onClick = OnBtnClickSummon;
        UIEventListener.Get(m_UIInfo.m_Enter).onClick = OnBtnClickEnter;
        // Reversed on purpose relative to the sprite numbers; RefreshTeamHero fills slots from
        // index 0.
        m_mainHeroPos = new Transform[]{m_UIInfo.m_Sprite_Hero5.transform,
                                        m_UIInfo.m_Sprite_Hero4.transform,
                                        m_UIInfo.m_Sprite_Hero3.transform,
                                        m_UIInfo.m_Sprite_Hero2.transform,
                                        m_UIInfo.m_Sprite_Hero1.transform};
        m_helpHeroPos = new Transform[]{m_UIInfo.m_Sprite_Hero10.transform,
                                        m_UIInfo.m_Sprite_Hero9.transform,
                                        m_UIInfo.m_Sprite_Hero8.transform,
                                        m_UIInfo.m_Sprite_Hero7.transform,
                                        m_UIInfo.m_Sprite_Hero6.transform};

        // In the tip popup, confirm submits anyway (SendMsgSetMyTeam drops teams that are not
        // full), while cancel and the all-error confirm only hide it.
        UIEventListener.Get(m_UIInfo.m_Button_TeamUpdateInfoConfirm).onClick = OnBtnClickConfirmTeam;
        UIEventListener.Get(m_UIInfo.m_Button_TeamUpdateInfoCanel).onClick = OnBtnClickCanelTeam;
        UIEventListener.Get(m_UIInfo.m_Button_TeamUpdateAllErrorConfirm).onClick = OnBtnClickAllTeamError;

        SetScreenAdapt();
    }

    /// <summary>
    /// 设置屏幕适配,屏幕适配在Base中会自动设置，此处重写纯为了添加背景两侧的坐标适配
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // Without the panel object there are no anchors to move, so only the base adaptation runs.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Anchors are moved in every case except a non-full-screen layout that uses the camera
        // FOV.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // Capture the original positions once, so repeated adaptation always starts from them.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_BottomCenter.transform.localPosition;
        }
        // The top anchor is shifted by both deltas, the bottom anchor only vertically and the
        // other way. For example, a Y delta of 20 raises the top anchor by 20 and lowers the
        // bottom anchor by 20.
        float x = m_TopVec3.x + screenAdapt.m_fAdaptDeltaX;
        float y = m_TopVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = m_TopVec3.z;
        m_UIInfo.m_Anchor_Top.transform.localPosition = new Vector3(x, y, z);
        x = m_BottomVec3.x;
        y = m_BottomVec3.y - screenAdapt.m_fAdaptDeltaY;
        z = m_BottomVec3.z;
        m_UIInfo.m_Anchor_BottomCenter.transform.localPosition = new Vector3(x, y, z);
    }

    void OnBtnClickConfirmTeam(GameObject go)
    {
        // Only teams with exactly five main heroes end up in the message, so confirming here
        // submits the complete teams and drops the rest.
        SendMsgSetMyTeam();
    }

    void OnBtnClickCanelTeam(GameObject go)
    {
        ShowTeamTip(false);
    }

    void OnBtnClickAllTeamError(GameObject go)
    {
        ShowTeamTip(false);
    }

    /// <summary>
    /// 显示队伍信息错误提示
    /// </summary>
    /// <param name="beShow"></param>
    void ShowTeamTip(bool beShow)
    {
        if (m_UIInfo.m_GameObject_TeamUpdateInfo.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_TeamUpdateInfo.SetActive(beShow);
        }
    }

    void RefreshTeamTip()
    {
        
        // Stores team numbers 1..3 so they can be appended directly to the text-table key.
        List<int> teamError = new List<int>();//存储错误队伍，从1开始作为index
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            //英雄为空、缺少主角或队伍英雄数目不足都视为错误
            int count = _teamMainHeroId[i].Count;
            // A team is flagged when it is empty, when it holds only MainHeroID, or when it has 2
            // to 4 heroes. A single hero other than MainHeroID is not flagged. Example: counts 5,
            // 1 (MainHeroID), 3 give teamError {2, 3}.
            if (_teamMainHeroId[i].Count == 0 ||
                (_teamMainHeroId[i].Count == 1 && _teamMainHeroId[i][0] == Data_HeroProperty.MainHeroID) ||
                (count > 1 && count < _mainHeroCount))
            {
                teamError.Add(i + 1);
            }
        }
   
        //是否3个队伍都错误
        bool beAllTeamError = teamError.Count == 3;

        //三个都错误，则显示整体错误界面，否则单独显示错误队伍
        if (m_UIInfo.m_Button_TeamUpdateAllErrorConfirm.activeSelf != beAllTeamError)
        {
            m_UIInfo.m_Button_TeamUpdateAllErrorConfirm.SetActive(beAllTeamError);
        }

        if (m_UIInfo.m_TeamUpdateInfoType1.activeSelf== beAllTeamError)
        {
             m_UIInfo.m_TeamUpdateInfoType1.SetActive(!beAllTeamError);
        }

        string errorInfo = string.Empty;
        // Keys are built by concatenation: "UnionTeamUpErrorInfoAll" when all three fail, else
        // "UnionTeamUpErrorInfo1".."3" per failing team. Example: teamError {2, 3} yields the
        // texts for keys ending 2 and 3, each followed by a newline.
        string tableInfo = "UnionTeamUpErrorInfo";
        CData_AttributeName_Element atrrNameItem = new CData_AttributeName_Element();
        if (beAllTeamError)
        {
            atrrNameItem = CData_AttributeName.GetInstance().GetValue_ByIndex(tableInfo + "All");
            errorInfo = atrrNameItem.m_Name;
        }
        else 
        {
            foreach (int teamIndex in teamError)
            {
                //设置是第几组队伍信息有错误
                atrrNameItem = CData_AttributeName.GetInstance().GetValue_ByIndex(tableInfo + teamIndex);
                errorInfo = errorInfo + atrrNameItem.m_Name + "\n";
            }
        }

        m_UIInfo.m_Label_TeamUpdateInfo.text = errorInfo;
    }



    /// <summary>
    /// 点击编辑世界
    /// </summary>
    /// <param name="go"></param>

    void OnBtnClickEnter(GameObject go)
    {
                
         // Any team without exactly five main heroes opens the tip instead of submitting. The loop
         // breaks at the first such team because RefreshTeamTip re-checks all three itself.
         bool bContinue = true;

        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            //根据主英雄数目判断
            if (_teamMainHeroId[i].Count != _mainHeroCount)
            {
                bContinue = false;
                ShowTeamTip(true);
                RefreshTeamTip();
                break;
            }
        }
        if (bContinue)
        {
            SendMsgSetMyTeam();
        }
    }

    void OnBtnClickSummon(GameObject go)
    {
        SelSummon summon = Mgr.UI.Active(FrameID.FRAME_SUMMONLIST, null, true, eUIPrioType.Prio_Default) as SelSummon;
        summon.m_beSendMsgChangePet = false;
    }

    public override void RefreshView()
    {
        // Order matters: InitTeamPage creates and fills the team lists and sets _beDataByLocal,
        // both of which InitHero reads, and RefreshCurTeamSet then draws the current team from
        // those lists.
        base.RefreshView();
        InitShow();
        InitTeamPage();
        InitHero();
        RefreshCurTeamSet();
    }

    /// <summary>
    /// 显示知识初始化
    /// </summary>
    void InitShow()
    {
        ShowTeamTip(false);
    }

    /// <summary>
    /// 设置召唤兽
    /// </summary>
    /// <param name="petId"></param>
    public void SetSummon(int petId)
    {
        // Zero is the "no summon" value (RefreshSummonButton shows the lock for it), so a zero id
        // leaves the current choice unchanged.
        if (petId == 0)
        {
            return;
        }

        // Written to the team on the current page only; the other teams keep their summons.
        _teamPet[_curTeamPage] = petId;
        RefreshSummonButton();
    }

    /// <summary>
    /// 设置武器
    /// </summary>
    /// <param name="gunId"></param>
    public void SetGun(int gunId)
    {
        // Zero is the "no weapon" value, so a zero id leaves the current choice unchanged.
        if (gunId == 0)
        {
            return;
        }

        // Written to the team on the current page only.
        _teamGun[_curTeamPage] = gunId;
        RefreshGunButton();
    }

    void OnBtnClickGun(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SELGUN, null, true, eUIPrioType.Prio_Default);
    }

    void OnBtnClickTeamPage(GameObject go)
    {
        // Matches the clicked object to a team button. With no match the page stays the same, and
        // RefreshCurTeamSet redraws heads, counts, weapon and summon for the page.
        for (int i = 0; i < _teamCount; i++)
        {
            if (m_buttonTeam[i] == go)
            {
                _curTeamPage = i;
            }
        }
        RefreshCurTeamSet();
    }

    void OnBtnClickHeroPage(GameObject go)
    {
        
        // Matches the clicked object to a filter button; with no match the previous filter is
        // re-applied.
        for (int i = 0; i < m_buttonHero.Length; i++)
        {
            if (m_buttonHero[i] == go)
            {
                _curHeroPosFlag = i;
            }
        }
        SortHeroHead(_curHeroPosFlag);
    }

    void OnBtnClickClosed(GameObject go)
    {
        // Closing goes through DeActive, which discards every unsubmitted edit; the next
        // RefreshView reloads from the stored team data or PlayerPrefs.
        DeActive();
    }

    /// <summary>
    /// 刷新队伍附加页面
    /// </summary>
    void RefreshTeamPage()
    {
        for (int i = 0; i < _teamCount; i++)
        {
            // RefreshTeamButton takes 1-based team ids.
            int teamId = i + 1;
            RefreshTeamButton(teamId);
        }
    }

    /// <summary>
    /// 初始化队伍页面
    /// </summary>
    void InitTeamPage()
    {
        // The lists must exist before RefreshTeamPage reads their counts.
        InitTeamData();
        RefreshTeamPage();
    }

    /// <summary>
    /// 初始化队伍字典
    /// </summary>
    void InitTeamData()
    {
        // New lists on every call, so reopening never appends to old contents.
        for (int i = 0; i < _teamHelpHeroId.Length; i++)
        {
            _teamHelpHeroId[i] = new List<int>();
            _teamMainHeroId[i] = new List<int>();
        }

        // Stored teams; null entries are unused slots and are skipped.
        CUnionPvpFinalData.CTeamHero[] teamHeros = CUnionPvpFinalData.Instance().m_myTeamData.m_astTeamHero;

        // Assume there is no stored team until a non-null entry is found.
        _beDataByLocal = true;
        for (int i = 0; i < teamHeros.Length; i++)
        {
            if (teamHeros[i] == null)
            {
                continue;
            }

            _beDataByLocal = false;

            // m_ucClientTeamID is the local page index 0..2, the same value SendMsgSetMyTeam
            // writes from its loop index; the entry's position in the array is not used.
            int teamId = teamHeros[i].m_ucClientTeamID;
            _teamGun[teamId] = teamHeros[i].m_ucGunID;
            _teamPet[teamId] = teamHeros[i].m_ucPetID;

            // The first five heroes of an entry are main heroes and the rest helpers, the same
            // layout SendMsgSetMyTeam produces. Example: 7 heroes give 5 main and 2 helpers.
            int heroIndex = 0;
            foreach (SystemData.HeroInfo_Simple item in teamHeros[i].m_astHero)
            {
                if (heroIndex < 5)
                {
                    _teamMainHeroId[teamId].Add(item.m_heroID);
                }
                else
                {
                    _teamHelpHeroId[teamId].Add(item.m_heroID);
                }
                heroIndex++;
            }
        }

        // Used only when every entry was null; in that case weapon and summon stay 0, because
        // GetTeamHeroByLocal restores heroes only.
        if (_beDataByLocal)
        {
            GetTeamHeroByLocal();
        }
    }

    /// <summary>
    /// 刷新队伍按钮
    /// </summary>
    void RefreshTeamButton(int teamId)
    {
        // Converts the 1-based id to an array index; ids outside 1..3 are ignored.
        int index = teamId - 1;
        //保护
        if (index < 0 || index >= _teamCount)
        {
            return;
        }

        // Shows "count/5", for example "3/5".
        m_teamMainNum[index].text = _teamMainHeroId[index].Count + "/" + 5;
        m_teamHelpNum[index].text = _teamHelpHeroId[index].Count + "/" + 5;

        bool beSelOn = _curTeamPage == index;
        if (m_teamSelOn[index].activeSelf != beSelOn)
        {
            m_teamSelOn[index].SetActive(beSelOn);
        }

        // The marker is active while the main count differs from 5: 4 heroes shows it, 5 hides it.
        bool beRed = _teamMainHeroId[index].Count == _mainHeroCount;
        if (m_teamRed[index].activeSelf == beRed)
        {
            m_teamRed[index].SetActive(!beRed);
        }
    }

    /// <summary>
    /// 初始化英雄列表
    /// </summary>
    void InitHero()
    {
        // Creates missing heads, then sets each hero's team marker. 0 from either source means "no
        // team" and hides every marker.
        CreateHeroHead();
        foreach (var item in _heroHeadObj)
        {
            int teamId = 0;
            if (_beDataByLocal)
            {
                teamId = GetHeroTeamByLocal(item.Key);
            }
            else
            {
                teamId = CUnionPvpFinalData.Instance().GetHeroTeam(item.Key);
            }
            RefreshHeroHead(item.Key, teamId);
        }

        // Lays the heads out with the filter kept from before.
        SortHeroHead(_curHeroPosFlag);
    }

    /// <summary>
    /// 从本地获取英雄所在队伍（第一次打开）
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    int GetHeroTeamByLocal(int heroId)
    {
        // Main lists are searched before helper lists and the first match wins, giving 1..3; 0
        // means the hero is in no team.
        int teamId = 0;
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            if (_teamMainHeroId[i].Contains(heroId))
            {
                return i + 1;
            }
        }
        for (int i = 0; i < _teamHelpHeroId.Length; i++)
        {
            if (_teamHelpHeroId[i].Contains(heroId))
            {
                return i + 1;
            }
        }

        return teamId;
    }

    /// <summary>
    /// 创建英雄头像
    /// </summary>
    void CreateHeroHead()
    {
        // Skips the main hero, and the ContainsKey check keeps heads from being duplicated when
        // RefreshView runs again without DeActive.
        foreach (int heroId in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (heroId == Data_HeroProperty.m_MainHeroID)
            {
                continue;
            }
            
            if (!_heroHeadObj.ContainsKey(heroId))
            {
                GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, m_UIInfo.m_HeroGroup);
                UI_SelHeroHeadUI heroHeadObj = heroHead.GetComponent<UI_SelHeroHeadUI>();
                _heroHeadObj.Add(heroId, heroHeadObj);
            }
        }
    }

    /// <summary>
    /// 按职业排序
    /// </summary>
    void SortHeroHead(int posType)
    {
        // Only visible heads advance the index, so filtered heads pack into a five-column grid
        // without gaps.
        int xPosIndex = 0;//x坐标序号
        foreach (int heroId in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (heroId == Data_HeroProperty.m_MainHeroID)
            {
                continue;
            }
            // Position comes from the index before this hero's own visibility is known. Example:
            // index 7 gives x = 163 * 2 = 326 and y = -190 * 1 = -190; a hidden head gets the next
            // slot's position but is deactivated.
            _heroHeadObj[heroId].transform.localPosition = new Vector3(163 * (xPosIndex % 5), -190 * (xPosIndex / 5), 0);
            // Filter 0 shows everyone; otherwise the hero's m_Pose must equal the filter index.
            bool beVaild = posType == 0 || posType == CData_Hero.GetInstance().GetValue_ByID(heroId).m_Pose;
            if (beVaild)
            {
                xPosIndex++;
            }

            if (_heroHeadObj[heroId].gameObject.activeSelf != beVaild)
            {
                _heroHeadObj[heroId].gameObject.SetActive(beVaild);
            }
        }
    }

    /// <summary>
    /// 刷新英雄头像
    /// </summary>
    void RefreshHeroHead(int heroId, int teamId)
    {
        // Heads exist only for heroes created by CreateHeroHead.
        if (!_heroHeadObj.ContainsKey(heroId))
        {
            return;
        }

        UI_SelHeroHeadUI uiInfo = _heroHeadObj[heroId];

        CData_Hero_Element heroDataItem = CData_Hero.GetInstance().GetValue_ByID(heroId);
        uiInfo.m_Hero_HeadIcon.spriteName = heroDataItem.m_HeadPic;
        // The star sprite uses stage minus one, so stage 3 selects "battleUI_star_2".
        uiInfo.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage - 1);
        uiInfo.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
        uiInfo.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel.ToString();
        string colorHead = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
        // [-] is NGUI's end-of-colour markup, so the tint from colorHead stops after the name.
        uiInfo.m_Label_HeroName.text = colorHead + heroDataItem.m_Name + "[-]";
        uiInfo.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[heroId].GetFinalAbility().ToString();
        uiInfo.m_heroskilltype.spriteName = heroDataItem.m_PowerSkillTypePic;
        CData_Hero_Element heroItem = CData_Hero.GetInstance().GetValue_ByID(heroId);
        uiInfo.m_Sprite_LvS.spriteName = "HeroLogoStar" + heroItem.m_StarHeroLogo;
        bool bIsMain = (heroId == Data_HeroProperty.MainHeroID);
        uiInfo.m_Sprite_LvMain.gameObject.SetActive(bIsMain);
        uiInfo.m_Sprite_LvS.gameObject.SetActive(!bIsMain);

        UILabel uiLabel = uiInfo.m_Label_PowerSkillInfoText;
        uiLabel.text = heroDataItem.m_PowerSkillTypeText;
        uiLabel.applyGradient = true;
        int[] carerColor = heroDataItem.m_PowerSkillTypeColar;
        // Needs six 0..255 values: top RGB, then bottom RGB. Any other length logs a warning and
        // returns early, which also skips the camp logo, the click handler and the team marker
        // below. Example: 255, 128, 0 gives a top colour of about (1, 0.502, 0).
        if (carerColor.Length != 6)
        {
            ILog.WarnFormat("color error,heroId={0}", new object[] { heroId });
            return;
        }
        uiLabel.gradientTop = new Color(carerColor[0] / 255f, carerColor[1] / 255f, carerColor[2] / 255f);
        uiLabel.gradientBottom = new Color(carerColor[3] / 255f, carerColor[4] / 255f, carerColor[5] / 255f);
        uiInfo.m_heroskilltype.enabled = true;
        
        // m_CampType 1 selects the dark logo prefix; any other value selects light.
        string herologo = heroDataItem.m_CampType != 1 ? "herologolight_" + heroDataItem.m_HeroSing : "herologodark_" + heroDataItem.m_HeroSing;
        uiInfo.m_Sprite_HeroSing.spriteName = herologo;

        // The click handler is attached here, so a head becomes selectable only once it has been
        // refreshed.
        UIEventListener.Get(uiInfo.gameObject).onClick = SelHero;
        StaticMethod.PressHeroIcon(uiInfo.gameObject, heroId);
        RefreshHeroHeadTeam(heroId, teamId);
    }

    /// <summary>
    /// 刷新英雄头像队伍标志
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="teamId"></param>
    void RefreshHeroHeadTeam(int heroId, int teamId)
    {
        if (!_heroHeadObj.ContainsKey(heroId))
        {
            return;
        }

        UI_SelHeroHeadUI uiInfo = _heroHeadObj[heroId];

        // teamId 1..3 shows only the matching marker; 0 or any out-of-range value hides all three.
        GameObject[] uiGos = new GameObject[] { uiInfo.m_Sprite_Team1.gameObject, uiInfo.m_Sprite_Team2.gameObject, uiInfo.m_Sprite_Team3.gameObject };
        for (int i = 0; i < uiGos.Length; i++)
        {
            bool beShow = teamId - 1 == i;
            if (uiGos[i].activeSelf != beShow)
            {
                uiGos[i].SetActive(beShow);
            }
        }
    }

    void ClearTeamHead()
    {
        // Every team head is destroyed before each redraw, so these maps never hold heads of a
        // previous team page.
        foreach (var item in _teamMainHeroHeadObj)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        _teamMainHeroHeadObj.Clear();

        foreach (var item in _teamHelpHeroHeadObj)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        _teamHelpHeroHeadObj.Clear();
    }

    /// <summary>
    /// 刷新当前队伍配置
    /// </summary>
    void RefreshCurTeamSet()
    {
        // RefreshTeamHero also refreshes the team buttons, then weapon and summon are drawn for
        // the current page.
        RefreshTeamHero();

        RefreshGunButton();
        RefreshSummonButton();
    }

    /// <summary>
    /// 刷新当前队伍主将
    /// </summary>
    void RefreshTeamHero()
    {
        //刷新队伍主将及助战英雄
        ClearTeamHead();
        int posIndex = 0;

        // Counts main heroes per position, where m_Pose 1..3 maps to index 0..2; a position at 3
        // or more greys out list heads of that position, matching AddHero's limit of three.
        int[] limitHeroPosCount = new int[3] { 0, 0, 0 };
        
        // This is the stored list itself, not a copy, so for an empty team MainHeroID is added to
        // the team's main list and stays there.
        List<int> mainHeros = _teamMainHeroId[_curTeamPage];
        if (_teamMainHeroId[_curTeamPage].Count == 0)
        {
            mainHeros.Add(Data_HeroProperty.MainHeroID);
        }
        foreach (int heroId in mainHeros)
        {
            // Heroes missing from m_heroInfos are skipped and take no slot, so slots always fill
            // from index 0.
            if (!SystemData.m_heroInfos.ContainsKey(heroId))
            {
                continue;
            }

            int posIndexTemp = posIndex;
            GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_mainHeroPos[posIndexTemp].gameObject);
            UIherohead uiInfo = heroHead.AddComponent<UIherohead>();
            uiInfo.SetHeroHead(heroId, 0, false, false);
            UIEventListener.Get(heroHead).onClick = CancelHero;
            _teamMainHeroHeadObj.Add(heroId, heroHead);
            posIndex++;

            CData_Hero_Element heroDataItem = CData_Hero.GetInstance().GetValue_ByID(heroId);
            limitHeroPosCount[heroDataItem.m_Pose - 1]++;
        }

        // Example: main heroes with positions 1, 1, 1, 2 give counts {3, 1, 0}, so every
        // position-1 list head turns grey and all others white.
        foreach (var item in _heroHeadObj)
        {
            if (!SystemData.m_heroInfos.ContainsKey(item.Key))
            {
                continue;
            }
            CData_Hero_Element heroItem = CData_Hero.GetInstance().GetValue_ByID(item.Key);
            for (int i = 0; i < limitHeroPosCount.Length; i++)
            {
                if (heroItem.m_Pose == i + 1)
                {
                    if (limitHeroPosCount[i] >= 3)
                    {
                        item.Value.m_Hero_HeadIcon.color = Color.grey;
                    }
                    else
                    {
                        item.Value.m_Hero_HeadIcon.color = Color.white;
                    }
                }
            }
        }
        

        // Helper heads fill m_helpHeroPos from its start, skipping unknown heroes the same way.
        posIndex = 0;
        foreach (int heroId in _teamHelpHeroId[_curTeamPage])
        {
            if (!SystemData.m_heroInfos.ContainsKey(heroId))
            {
                continue;
            }

            GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_helpHeroPos[posIndex].gameObject);
            UIherohead uiInfo = heroHead.AddComponent<UIherohead>();
            uiInfo.SetHeroHead(heroId, 0, false, false);
            UIEventListener.Get(heroHead).onClick = CancelHero;
            _teamHelpHeroHeadObj.Add(heroId, heroHead);
            posIndex++;
        }

        // Battle value is the sum of m_FinalAbility over the current team's main and helper heroes
        // that exist in m_heroInfos.
        int num = 0;//计算总战力
        foreach (int heroId in _teamMainHeroId[_curTeamPage])
        {
            if (!SystemData.m_heroInfos.ContainsKey(heroId))
            {
                continue;
            }

            num += Data_HeroProperty.GetData().m_Data[heroId].m_FinalAbility;
        }
        foreach (int heroId in _teamHelpHeroId[_curTeamPage])
        {
            if (!SystemData.m_heroInfos.ContainsKey(heroId))
            {
                continue;
            }

            num += Data_HeroProperty.GetData().m_Data[heroId].m_FinalAbility;
        }
        m_UIInfo.m_Label_BattleValue.text = num.ToString();

        // Redrawn here so the count labels and markers follow every edit.
        RefreshTeamPage();
    }
    
    /// <summary>
    /// 刷新武器按钮
    /// </summary>
    void RefreshGunButton()
    {
        // Data is looked up even for id 0; the id alone decides which label shows: the name label
        // when it is non-zero, m_Label_SelGunB otherwise.
        CData_Gunskill_Element gunData = CData_Gunskill.GetInstance().GetValue_ByGunID(_teamGun[_curTeamPage]);
        m_UIInfo.m_Sprite_SelGun.spriteName = gunData.m_GunPic;
        int gunLv = GunSkillData.GetInstance().GetGunLvByID(_teamGun[_curTeamPage]);
        m_UIInfo.m_Label_SelGunLevel.text = gunLv.ToString();
        m_UIInfo.m_Label_SelGun.text = gunData.m_GunName;
        
        bool beLvOn = _teamGun[_curTeamPage] != 0;
        if (m_UIInfo.m_Label_SelGun.gameObject.activeSelf != beLvOn)
        {
            m_UIInfo.m_Label_SelGun.gameObject.SetActive(beLvOn);
        }
        if (m_UIInfo.m_Label_SelGunB.gameObject.activeSelf == beLvOn)
        {
            m_UIInfo.m_Label_SelGunB.gameObject.SetActive(!beLvOn);
        }
    }

    /// <summary>
    /// 刷新召唤兽按钮
    /// </summary>
    void RefreshSummonButton()
    {
        // Icon and name come from the level-1 pet entry; the shown level comes from LeadSummon
        // when that pet is owned and is 0 otherwise. The icon shows when a pet is set, the lock
        // sprite otherwise.
        bool beShow = _teamPet[_curTeamPage] != 0;
        CData_Pet_Element petInfo = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(_teamPet[_curTeamPage],1);
        m_UIInfo.m_Sprite_SummonIcon.spriteName = petInfo.m_PetHeadPic;
        m_UIInfo.m_Label_SummonName.text = petInfo.m_Name;
        int petLv=0;
        if (LeadSummon.Instance().m_SummonInfo.ContainsKey(_teamPet[_curTeamPage]))
        {
            petLv = LeadSummon.Instance().m_SummonInfo[_teamPet[_curTeamPage]].m_ucPetLevel;
        }
        m_UIInfo.m_Label_SummonLevel.text = petLv.ToString();
        if (m_UIInfo.m_Sprite_SummonIcon.gameObject.activeSelf != beShow)
        {
            m_UIInfo.m_Sprite_SummonIcon.gameObject.SetActive(beShow);
        }
        if (m_UIInfo.m_Sprite_SummonIconLock.gameObject.activeSelf == beShow)
        {
            m_UIInfo.m_Sprite_SummonIconLock.gameObject.SetActive(!beShow);
        }
    }

    /// <summary>
    /// 选择英雄
    /// </summary>
    /// <param name="go"></param>
    void SelHero(GameObject go)
    {
        // beSel is true when the hero has no head on the current team, so clicking a hero already
        // in this team removes it. A hero in another team counts as unselected and is moved here.
        bool beSel = false;
        int curHeroId = 0;
        foreach (var item in _heroHeadObj)
        {
            if (item.Value.gameObject == go)
            {
                curHeroId = item.Key;
                beSel = !_teamMainHeroHeadObj.ContainsKey(item.Key) && !_teamHelpHeroHeadObj.ContainsKey(item.Key);
                break;
            }
        }
        // 0 serves as "no head matched".
        if (curHeroId == 0)
        {
            return;
        }

        SelOrCancelHero(curHeroId, beSel);

        RefreshTeamHero();
    }

    /// <summary>
    /// 取消英雄
    /// </summary>
    /// <param name="go"></param>
    void CancelHero(GameObject go)
    {
        int curHeroId = 0;
        // Team heads are searched main first, then helper; a click here always removes.
        foreach (var item in _teamMainHeroHeadObj)
        {
            if (item.Value == go)
            {
                curHeroId = item.Key;
                break;
            }
        }
        if (curHeroId == 0)
        {
            foreach (var item in _teamHelpHeroHeadObj)
            {
                if (item.Value == go)
                {
                    curHeroId = item.Key;
                    break;
                }
            }
        }
        if (curHeroId == 0)
        {
            return;
        }

        SelOrCancelHero(curHeroId, false);

        RefreshTeamHero();
    }

    /// <summary>
    /// 选择取消英雄
    /// </summary>
    void SelOrCancelHero(int heroId, bool beSel)
    {
        // Only heroes with a list head can be changed.
        if (!_heroHeadObj.ContainsKey(heroId))
        {
            return;
        }

        bool beVaild = true;

        if (beSel)//选择队伍英雄
        {
            //先判断主英雄是否满了
            if (_teamMainHeroId[_curTeamPage].Count < _mainHeroCount)
            {
                beVaild = AddHero(_teamMainHeroId[_curTeamPage], heroId, true);
            }
            else
            {
                beVaild = AddHero(_teamHelpHeroId[_curTeamPage], heroId, false);
            }

            // Only after a successful add is the hero removed from the other teams, so a refused
            // add leaves it where it was.
            if (beVaild)//解决冲突
            {
                ResolveClashHero(heroId);
            }
        }
        else//取消队伍英雄
        {
            // Removing a main hero drops its position's count below three, so heads of that
            // position are whitened; RefreshTeamHero, called afterwards, recomputes the tint
            // anyway.
            if (_teamMainHeroHeadObj.ContainsKey(heroId))
            {
                _teamMainHeroId[_curTeamPage].Remove(heroId);

                CData_Hero_Element heroDataItem = CData_Hero.GetInstance().GetValue_ByID(heroId);
                foreach (var item in _heroHeadObj)
                {
                    CData_Hero_Element heroItem = CData_Hero.GetInstance().GetValue_ByID(item.Key);
                    if (heroItem.m_Pose == heroDataItem.m_Pose)
                    {
                        item.Value.m_Hero_HeadIcon.color = Color.white;
                    }
                }
            }
            else if (_teamHelpHeroHeadObj.ContainsKey(heroId))
            {
                _teamHelpHeroId[_curTeamPage].Remove(heroId);
            } 
        }

        // Marker shows the current team number after an add and none after a removal; a refused
        // add leaves the marker unchanged.
        if (beVaild)
        {
            if (beSel)
            {
                RefreshHeroHeadTeam(heroId, _curTeamPage + 1);
            }
            else
            {
                RefreshHeroHeadTeam(heroId, 0);
            }
        }
    }

    /// <summary>
    /// 增加英雄
    /// </summary>
    /// <param name="heroList"></param>
    bool AddHero(List<int> heroList, int heroId, bool beLimit)
    {
        // An error entry is refused with no tip.
        CData_Hero_Element data = CData_Hero.GetInstance().GetValue_ByID(heroId);
        //保护
        if (data.GetError())
        {
            return false;
        }

        int count = 0;//包括作为主将的数目
        // Helper lists append at the end. For main lists, insertPoint moves past leading entries
        // whose m_Sort is at least the new hero's, keeping descending order. Example: sorts [9, 7,
        // 4] and a new 7 give insertPoint 2, so the list becomes [9, 7, 7, 4].
        int insertPoint = heroList.Count; //插入的位置，加入是按照一定规则排序的
        if (beLimit)
        {
            insertPoint = 0;
            for (int i = 0; i < heroList.Count; i++)
            {
                CData_Hero_Element checkData = CData_Hero.GetInstance().GetValue_ByID(heroList[i]);
                //计算战位数目
                if (checkData.m_Pose == data.m_Pose)
                {
                    // Counts main heroes sharing the new hero's position.
                    count++;
                }
                //计算插入位置
                if (insertPoint == i && data.m_Sort <= checkData.m_Sort)
                {
                    insertPoint++;
                }
            }
        }
        //主将判断：是否超出战位限制
        if (beLimit && count >= 3)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax, 0, null);
            return false;
        }

        // At most five helpers; the tip receives 5 as its parameter.
        if (!beLimit && heroList.Count >= 5)
        {
            object[] p_value = { 5 };
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10087, p_value);
            return false;
        }

        heroList.Insert(insertPoint, heroId);
        return true;
    }

    /// <summary>
    /// 冲突处理
    /// </summary>
    void ResolveClashHero(int heroId)
    {
        // Removes the hero from the first other team that has it, main list before helper list,
        // and stops there because a hero is kept in at most one team.
        for (int i = 0; i < _teamCount; i++)
        {
            if (_curTeamPage == i)
            {
                continue;
            }
            if (_teamMainHeroId[i].Contains(heroId))
            {
                _teamMainHeroId[i].Remove(heroId);
                break;
            }
            else if (_teamHelpHeroId[i].Contains(heroId))
            {
                _teamHelpHeroId[i].Remove(heroId);
                break;
            }
        }
    }

    /// <summary>
    /// 发送修改队伍成功
    /// </summary>
    void SendMsgSetMyTeam()
    {
        // teamIdIndex packs the submitted teams densely, while i is kept as the client team id.
        // Example: only teams 0 and 2 full gives slots 0 and 1 with client ids 0 and 2, and
        // m_ucTeamNum 2.
        int teamIdIndex = 0;
        CSMsgReqFinalCommitMyTeam msg = new CSMsgReqFinalCommitMyTeam();
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            //如果队伍英雄不满，则不发送
            if (_teamMainHeroId[i].Count != _mainHeroCount)
            {
                continue;
            }
            msg.m_TeamData.m_astTeamHero[teamIdIndex] = new CUnionPvpFinalData.CTeamHero();
            msg.m_TeamData.m_astTeamHero[teamIdIndex].m_ucTeamID = (byte)teamIdIndex;
            msg.m_TeamData.m_astTeamHero[teamIdIndex].m_ucClientTeamID = (byte)i;
            msg.m_TeamData.m_astTeamHero[teamIdIndex].m_ucPetID = (byte)_teamPet[i];
            msg.m_TeamData.m_astTeamHero[teamIdIndex].m_ucGunID = (byte)_teamGun[i];

            // Heroes are laid out main first (indices 0..4), then helpers from index 5, the layout
            // InitTeamData reads back.
            int num = msg.m_TeamData.m_astTeamHero[teamIdIndex].m_ucHeroNum = (byte)(_teamMainHeroId[i].Count + _teamHelpHeroId[i].Count);
            msg.m_TeamData.m_astTeamHero[teamIdIndex].m_astHero = new SystemData.HeroInfo_Simple[num];
            for (int j = 0; j < num; j++)
            {
                int herID = 0;
                if (j < _mainHeroCount)
                {
                    herID = _teamMainHeroId[i][j];
                }
                else
                {
                    herID = _teamHelpHeroId[i][j - _mainHeroCount];
                }
                SystemData.HeroInfo_Simple heroInfo = new SystemData.HeroInfo_Simple();
                heroInfo.m_heroID = herID;
                msg.m_TeamData.m_astTeamHero[teamIdIndex].m_astHero[j] = heroInfo;
            }
            teamIdIndex++;
        }
        msg.m_TeamData.m_ucTeamNum = (byte)teamIdIndex;

        object[] p_value = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, p_value);

        // Keeps the last message sent in the public field.
        _tempMsg = msg;
    }

    /// <summary>
    /// 接收修改队伍返回-显示队伍界面
    /// </summary>
    /// <param name="pack"></param>
    public void ReceiveMsgSetMyTeam(Packet pack)
    {
        // When the team display panel is open, it requests the team again and clears its objects.
        CUnionPvpFinalShowTeam ui = Mgr.UI.GetPanel<CUnionPvpFinalShowTeam>(FrameID.FRAME_UNIONPVPFINALSHOWTEAM);
        //如果呈现UI已打开则更新界面
        if (ui.Actived)
        {
            ui.SendMsgGetMyTeam();

            ui.ClearObj();
        }

        //保存本地数据
        SaveTeamHero();

        DeActive();
    }

    /// <summary>
    /// 保存队伍内的数据
    /// </summary>
    void SaveTeamHero()
    {
        // The key is per account uid.
        string key = JsonHashIDs.UnionPvpFinalDefTeam + UnitySystemConf.SystemData.uID;//登陆帐号+角色id 等价已区分角色
        // Example: team 0 with main heroes 11..15, no helpers, weapon 2 and summon 3 adds
        // "0/5/11/12/13/14/15/2/3/".
        string value = string.Empty;//格式：组合1的特点标志/组合1的英雄数目/英雄1/英雄2/.../组合1的武器id/组合1的召唤兽id/组合2的特点标志/组合2的英雄数目/英雄1/英雄2/.../组合2的武器id/组合2的召唤兽id/...
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            value += i + "/";
            int num = _teamMainHeroId[i].Count + _teamHelpHeroId[i].Count;
            value += num + "/";
            foreach (int item in _teamMainHeroId[i])
            {
                value += item + "/";
            }
            foreach (int item in _teamHelpHeroId[i])
            {
                value += item + "/";
            }

            int gunId = _teamGun[i];
            value += gunId+ "/";

            int summonId = _teamPet[i];
            value += summonId + "/";
        }
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// 通过本地缓存初始化英雄队伍（第一次打开）
    /// </summary>
    void GetTeamHeroByLocal()
    {
        string key = JsonHashIDs.UnionPvpFinalDefTeam + UnitySystemConf.SystemData.uID;
        string value = PlayerPrefs.GetString(key);
        // Parsing relies on the exact token order written by SaveTeamHero.
        int[] arrs = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(value,'/'));
        int index = 0;
        for (int i = 0; i < _teamCount; i++)
        {
            // Team id is read from the string, not taken from i. Reads past the end return 0, so a
            // short string puts 0 heroes into team 0.
            int teamId = GetIntByArr(arrs, ref index);
            int num = GetIntByArr(arrs, ref index);
            for (int j = 0; j < num; j++)
            {
                int heroId = GetIntByArr(arrs, ref index);
                // Unowned heroes are skipped, but their token is still consumed so the index stays
                // aligned; j, not the number kept, decides main or helper.
                if (!SystemData.m_heroInfos.ContainsKey(heroId))
                {
                    continue;
                }
                if (j < _mainHeroCount)
                {
                    _teamMainHeroId[teamId].Add(heroId);
                }
                else
                {
                    _teamHelpHeroId[teamId].Add(heroId);
                }
            }
            // Read only to keep the index aligned; weapon and summon are not restored from the
            // local string.
            GetIntByArr(arrs, ref index);//武器id
            GetIntByArr(arrs, ref index);//召唤兽id
        }
        
    }

    int GetIntByArr(int[] list, ref int index)
    {
        // Past the end returns 0 without advancing the index.
        if (index >= list.Length)
        {
            return 0;
        }

        int value = list[index];
        index++;

        return value;
    }
}
