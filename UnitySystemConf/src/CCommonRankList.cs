/*
 * Runs a full-screen leaderboard panel that shows one ranking at a time. Activation stores the
 * requested RankType, builds the view once, and then ShowUI clears the old rows, rebuilds the
 * player's own summary and one set of list rows, and updates which tab buttons can be pressed.
 * Player rankings are drawn from dictionaries of PoolHeroDataDB_Simple keyed by rank: five PVP
 * pages copied from CPVPEnter, or m_PlayerInfos, or CUnionPVP's data. Union rankings are drawn
 * from CUnionPvpRank's group list. Tab clicks only send server requests, so ShowUI must be called
 * again once new data has arrived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CCommonRankList : UIBasePanel
{
    /// <summary>
    /// The numeric values double as the ids stored in m_RankBtnInfos. OnRank also depends on them:
    /// values below 100 are player rankings and are shifted by 2 before being sent, while 100 to
    /// 102 select the union requests.
    /// </summary>
    public enum RankType
    {
        RT_Null = 0,
        RT_PVP = 1,
        RT_PVPPoint = 2,
        RT_TotalAbility = 3,
        RT_Star = 4,
        RT_CommandLv = 5,
        RT_SpringHunting = 6,
        RT_AllPower = 7,
        RT_PVPMoreHeroWin = 8,
        RT_UnionRankLv = 100,
        RT_UnionRankWar = 101,
        RT_UnionPlayerUnionPerson = 102,
    }
    public GameObject m_UIView;
    public UI_RankListUI m_UIInfo;
    /// <summary>
    /// Counts the player rows created since the last ShowUI. AddRankInfo uses it as the row index,
    /// which gives the row's vertical offset. The AddUI_11_20 to AddUI_41_50 methods use it to
    /// decide whether the previous page was full.
    /// </summary>
    int m_nRankListInfoNum;
    /// <summary>
    /// Holds the player's own head icon from the prefab pool. ShowMyInfo destroys it and creates a
    /// new one each time it runs.
    /// </summary>
    GameObject MyPlayerIcon;
    /// <summary>
    /// Maps each row's Button_Player object to the rank shown on that row, so OnBtnPlayer can find
    /// which player was clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each player row created by AddRankInfo to its row index. ClearPlayerInfos walks its
    /// keys to destroy the rows.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerInfos = new Dictionary<GameObject, int>();
    //当前排行榜
    public CCommonRankList.RankType CurRankList = CCommonRankList.RankType.RT_AllPower;
    //所有排行榜按钮
    public GameObject[] m_RankBtn;
    public Dictionary<GameObject, int> m_RankBtnInfos = new Dictionary<GameObject, int>();

    //是否是屏幕自适应调整
    private bool bInitScreenAdapt = false;
    //左上角标题的初始坐标
    private Vector3 m_TopTitleVec3;

    /// <summary>
    /// The five m_TenNInfos maps hold ranks 1-10, 11-20, 21-30, 31-40 and 41-50. For the two PVP
    /// rankings, ShowUI points them at CPVPEnter's own dictionaries instead of copying them, and
    /// OnBtnPlayer looks up clicked ranks in them.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten0Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten1Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten2Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten3Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten4Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// Rank-keyed data for every player ranking other than the PVP ones and union-person. This
    /// panel never fills it, so it must be filled before ShowUI runs.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    //排行榜显示列表
    public List<GameObject> m_rankList = new List<GameObject>();
    /// <summary>
    /// A component attached at setup to the union-level row template. Every Instantiate clone
    /// carries it, which lets RefreshUnionInfo reach a clone's labels without looking up child
    /// names.
    /// </summary>
    public class UnionRankInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionName;
        public UILabel m_Label_UnionLvNum;
        public UILabel m_Label_UnionRankNum;
        public UILabel m_Label_UnionSDec;
        public UILabel m_Label_UnionScore;
        public UISprite m_Sprite_UnionIcon;
        public UISprite m_Sprite_UnionFrame;
        public UILabel m_Label_UnionLeader;
        public UILabel m_Label_UnionLeaderName;
    }
    /// <summary>
    /// The same kind of component for the union-war row template, with four number labels filled by
    /// RefreshUnionWarInfo.
    /// </summary>
    public class UnionRankWarInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionNameW;
        public UILabel m_Label_UnionWarRankNum;
        public UILabel m_Label_UnionLeaderNameW;
        public UILabel m_Label_UnionLeaderW;
        public UISprite m_Sprite_UnionIconW;
        public UISprite m_Sprite_UnionFrameW;
        public UILabel m_Label_WarNum1;
        public UILabel m_Label_WarNum2;
        public UILabel m_Label_WarNum3;
        public UILabel m_Label_WarNum4;
    }

    /// <summary>
    /// Marks the panel as a full-screen window that is kept in the UI history, so Close can return
    /// to the previous panel.
    /// </summary>
    public CCommonRankList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType)) : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// The argument must be a boxed int holding a RankType value; any other object makes the cast
    /// throw before base.Active runs. The stored value is the ranking that ActiveComplete later
    /// shows.
    /// </summary>
    public override void Active(object arg)
    {
        CurRankList = (RankType)(int)arg;
        base.Active(arg);
    }

    /// <summary>
    /// Creat must come first because ShowUI reads m_UIInfo, which only Initialization sets.
    /// </summary>
    protected override void ActiveComplete()
    {
        Creat();

        base.ActiveComplete();

        //刷新排行榜
        ShowUI(CurRankList);
    }

    /// <summary>
    /// The work is guarded by base.BeCreate, so bindings and template components are set up only
    /// while it is false, not on every activation.
    /// </summary>
    public void Creat()
    {
        if (!base.BeCreate)
        {
            m_UIView = FrameObj;

            Initialization();
            //刷新当前屏幕，如果有影响需要加入这个函数
            SetScreenAdapt();
        }
    }

    //刷新当前屏幕，如果有影响需要加入这个函数
    public override void SetScreenAdapt()
    {
        // Screen adaptation can be triggered before Initialization has found the UI component, so
        // the method does nothing until it exists.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();

        // When the screen adapter works by camera field of view, the title is not moved here.
        if (sa.m_bUseCameraFov)
        {
            return;
        }

        //记录下左上角标题的初始坐标
        if (!bInitScreenAdapt)
        {
            // The title's starting position is saved only once, so every later call offsets from
            // that original. For example, with an original y of 300 and m_fAdaptDeltaY of 20, each
            // call places the title at 320; without the saved copy, repeated calls would add up to
            // 340, 360 and so on.
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }

        //左上角标题
        float x, y, z;
        x = m_TopTitleVec3.x;
        y = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        z = m_TopTitleVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    void Initialization()
    {
        // Gets the generated UI component that holds references to every widget used below. All
        // other methods reach the widgets through m_UIInfo.
        m_UIInfo = m_UIView.GetComponent<UI_RankListUI>();

        //添加按钮消息
        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = Close;
        // The two PVP tabs have their own handlers that ask CPVPEnter for data. Every other tab
        // goes through OnRank, which uses m_RankBtnInfos to work out what to request.
        UIEventListener.Get(m_UIInfo.m_Button_PVPRank1).onClick = OnPVPRank;
        UIEventListener.Get(m_UIInfo.m_Button_PVPRank2).onClick = OnPVPPoint;

        UIEventListener.Get(m_UIInfo.m_Button_Star).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_Lord).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_TotalPower).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_BossTower).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_PVPRank3).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_Union).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_UnionWar).onClick = OnRank;

        // The row templates are hidden so that only their clones appear in the lists.
        m_UIInfo.m_UI_PvPRankInfo.SetActive(false);
        // Fills the template's component with the template's own widget references. Clones made
        // from this template then hold references to their own copies of these widgets.
        UnionRankInfo comUnionInfo = m_UIInfo.m_UnionRankInfo.AddComponent<UnionRankInfo>();
        comUnionInfo.m_Label_UnionLeader = m_UIInfo.m_Label_UnionLeader;
        comUnionInfo.m_Label_UnionLeaderName = m_UIInfo.m_Label_UnionLeaderName;
        comUnionInfo.m_Label_UnionLvNum = m_UIInfo.m_Label_UnionLvNum;
        comUnionInfo.m_Label_UnionName = m_UIInfo.m_Label_UnionName;
        comUnionInfo.m_Label_UnionRankNum = m_UIInfo.m_Label_UnionRankNum;
        comUnionInfo.m_Sprite_UnionFrame = m_UIInfo.m_Sprite_UnionFrame;
        comUnionInfo.m_Sprite_UnionIcon = m_UIInfo.m_Sprite_UnionIcon;
        if (comUnionInfo.gameObject.activeSelf)
        {
            comUnionInfo.gameObject.SetActive(false);
        }
        UnionRankWarInfo comUnionWarInfo = m_UIInfo.m_UnionWarInfo.AddComponent<UnionRankWarInfo>();
        comUnionWarInfo.m_Label_UnionLeaderW = m_UIInfo.m_Label_UnionLeaderW;
        comUnionWarInfo.m_Label_UnionLeaderNameW = m_UIInfo.m_Label_UnionLeaderNameW;
        comUnionWarInfo.m_Label_UnionNameW = m_UIInfo.m_Label_UnionNameW;
        comUnionWarInfo.m_Sprite_UnionFrameW = m_UIInfo.m_Sprite_UnionFrameW;
        comUnionWarInfo.m_Sprite_UnionIconW = m_UIInfo.m_Sprite_UnionIconW;
        comUnionWarInfo.m_Label_WarNum1 = m_UIInfo.m_Label_WarNum1;
        comUnionWarInfo.m_Label_WarNum2 = m_UIInfo.m_Label_WarNum2;
        comUnionWarInfo.m_Label_WarNum3 = m_UIInfo.m_Label_WarNum3;
        comUnionWarInfo.m_Label_WarNum4 = m_UIInfo.m_Label_WarNum4;
        comUnionWarInfo.m_Label_UnionWarRankNum = m_UIInfo.m_Label_UnionWarRankNum;
        if (comUnionWarInfo.gameObject.activeSelf)
        {
            comUnionWarInfo.gameObject.SetActive(false);
        }

        // Any button objects registered by an earlier call are destroyed before the map is
        // rebuilt.
        foreach (GameObject goTemp in m_RankBtnInfos.Keys)
        {
            GameObject.Destroy(goTemp);
        }
        m_RankBtnInfos.Clear();
        // Each value is the RankType number its tab stands for. The TotalPower tab maps to 7,
        // which is RT_AllPower, not RT_TotalAbility.
        m_RankBtnInfos.Add(m_UIInfo.m_Button_PVPRank1, 1);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_PVPRank2, 2);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_TotalPower, 7);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_Star, 4);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_Lord, 5);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_BossTower, 6);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_PVPRank3, 8);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_Union, 100);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_UnionWar, 101);

        // RefRankBtn walks this array. The TotalPower button appears in it twice, so it is
        // processed twice with the same result.
        m_RankBtn = new GameObject[] { m_UIInfo.m_Button_PVPRank1,
                                       m_UIInfo.m_Button_PVPRank2,  
                                       m_UIInfo.m_Button_TotalPower,
                                       m_UIInfo.m_Button_Star,
                                       m_UIInfo.m_Button_Lord,
                                       m_UIInfo.m_Button_BossTower,
                                       m_UIInfo.m_Button_TotalPower,
                                       m_UIInfo.m_Button_PVPRank3,
                                       m_UIInfo.m_Button_Union,
                                       m_UIInfo.m_Button_UnionWar};
    }

    /// <summary>
    /// Disables the tab whose mapped RankType equals CurRankList and enables every other tab. A
    /// button with no entry in m_RankBtnInfos is also disabled, and array entries without a
    /// UIButton are skipped. For example, when CurRankList is RT_Star, only the Star tab is greyed
    /// out.
    /// </summary>
    void RefRankBtn()
    {
        //设置当前选中按钮
        for (int i = 0; i < m_RankBtn.Length; i++)
        {
            UIButton comButton = m_RankBtn[i].GetComponent<UIButton>();
            if (comButton != null)
            {
                bool bEnabled = false;
                if (m_RankBtnInfos.ContainsKey(m_RankBtn[i]))
                {
                    bEnabled = CurRankList != (CCommonRankList.RankType)m_RankBtnInfos[m_RankBtn[i]];
                }
                comButton.isEnabled = bEnabled;
            }
        }
    }

    /// <summary>
    /// Sends a ranking request with the given ranking code and request type 0. The reply is handled
    /// outside this panel.
    /// </summary>
    public void SendGetRankInfoMsg(byte bType)
    {
        C2SReqRankInfo sendMsg = new C2SReqRankInfo();
        sendMsg.m_ucRankType = bType;
        sendMsg.m_ucReqType = 0;
        object[] param = new object[] { sendMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_RANK_INFO, param);
    }

    public void OnPVPPoint(GameObject go) 
    { 
        // Asks CPVPEnter for its data with code 9, and OnPVPRank uses code 4. Neither handler
        // shows anything itself.
        CPVPEnter.Instance().SendGetPVPMsg(9, 0);
    }

    public void OnRank(GameObject go)
    {
        // Reads the tab's RankType number from m_RankBtnInfos. A GameObject that is not in the map
        // makes the indexer throw.
        int result = m_RankBtnInfos[go];
        if (result < 100)
        {
            // Player rankings are sent as their RankType value minus 2. For example, Star (4)
            // sends 2, SpringHunting (6) sends 4, and the PVPRank3 tab's 8 sends 6.
            result -= 2;
            SendGetRankInfoMsg((byte)result);
        }
        else if (result == 100)
        {
            // Union level sends group-rank type 2 and union war sends type 3. Both replies are
            // read later from CUnionPvpRank.m_UnionGroupInfo.
            SendGetUnionRankInfoMsg(2);
        }
        else if (result == 101)
        {
            SendGetUnionRankInfoMsg(3);
        }
        else if (result == 102)
        {
            SendBattlePointRank();
        }
    }

    void SendBattlePointRank()
    {
        // Requests the player battle-point ranking with type 2. It is reached only for the value
        // 102.
        CSMsgReqPlayerGPRank cSMsgReqPlayerGPRank = new CSMsgReqPlayerGPRank();
        cSMsgReqPlayerGPRank.ucType = 2;

        object[] param = new object[] { cSMsgReqPlayerGPRank };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_PLAYER_GP_RANK, param);
    }

    public void SendGetUnionRankInfoMsg(byte ucType)
    {
        CSMsgReqGetGroupRank cSMsgReqGetGroupRank = new CSMsgReqGetGroupRank();
        cSMsgReqGetGroupRank.m_ucType = ucType;
        object[] param = new object[] { cSMsgReqGetGroupRank};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_RANK, param);
    }

    public void OnPVPRank(GameObject go)
    {
        CPVPEnter.Instance().SendGetPVPMsg(4, 0);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// Destroys the current rows before handing control back to the UI manager, which shows the
    /// previously linked panel and closes this one.
    /// </summary>
    public void Close(GameObject go)
    {
        ClearPlayerInfos();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }

    //清除显示列表
    public void ClearPlayerInfos()
    {
        // The m_rankList collection holds the union rows, while the keys of m_GetPlayerInfos are
        // the player rows. Both are destroyed here, so a switch between union and player rankings
        // leaves no old rows behind.
        for (int i = 0; i < m_rankList.Count; i++)
        {
            GameObject.Destroy(m_rankList[i]);
        }
        m_rankList.Clear();

        foreach (GameObject gotmp in m_GetPlayerInfos.Keys)
        {
            GameObject.Destroy(gotmp);
        }
        m_GetPlayerInfos.Clear();
        // The player-button map is only cleared, not destroyed, because each button is a child of
        // a row that is destroyed above.
        m_GetPlayerBtnInfos.Clear();
    }

    //检查并显示所有UI
    public void ShowUI(CCommonRankList.RankType enRT)
    {
        // The normal ranking view is shown for every type except the two union rankings, and each
        // union ranking has its own list container.
        bool isShowRankingView = enRT != RankType.RT_UnionRankLv && enRT != RankType.RT_UnionRankWar;
        //显示普通榜
        m_UIInfo.m_RankView.SetActive(isShowRankingView);
        //显示公会榜
        m_UIInfo.m_UnionList.SetActive(RankType.RT_UnionRankLv == enRT);
        //显示争霸列表
        m_UIInfo.m_UnionWarList.SetActive(RankType.RT_UnionRankWar == enRT);

        var sb = m_UIInfo.m_ScrollBar.GetComponent<UIScrollBar>();
        // Resets the scroll bar to 0 before new rows are added.
        sb.value = 0f;
        //先清空排行榜
        ClearPlayerInfos();
        // The row counter must return to zero so the first new row sits at offset 0 and the page
        // gating in AddUI_11_20 and later starts fresh.
        m_nRankListInfoNum = 0;

        switch (enRT)
        {
            case RankType.RT_PVP:
                {
                    // For the PVP rankings the page maps are replaced by references to CPVPEnter's
                    // dictionaries, so they show whatever CPVPEnter holds at this moment. For
                    // other rankings the page maps keep their previous contents.
                    m_Ten0Infos = CPVPEnter.Instance().m_TopTen0Infos;
                    m_Ten1Infos = CPVPEnter.Instance().m_TopTen1Infos;
                    m_Ten2Infos = CPVPEnter.Instance().m_TopTen2Infos;
                    m_Ten3Infos = CPVPEnter.Instance().m_TopTen3Infos;
                    m_Ten4Infos = CPVPEnter.Instance().m_TopTen4Infos;
                }
                break;
            case RankType.RT_PVPPoint:
                {
                    m_Ten0Infos = CPVPEnter.Instance().m_PointTopTen0Infos;
                    m_Ten1Infos = CPVPEnter.Instance().m_PointTopTen1Infos;
                    m_Ten2Infos = CPVPEnter.Instance().m_PointTopTen2Infos;
                    m_Ten3Infos = CPVPEnter.Instance().m_PointTopTen3Infos;
                    m_Ten4Infos = CPVPEnter.Instance().m_PointTopTen4Infos;
                }
                break;
            default:
                break;
        }
        // CurRankList must be set before ShowRankList, because ShowMyInfo and AddRankInfo choose
        // which widgets to show by reading it.
        CurRankList = enRT;
        ShowRankList();
        RefRankBtn();
    }

    //显示自己排名信息
    void ShowMyInfo()
    {
        // Starts with the PVP rank. For every ranking other than PVP, this is replaced further
        // down by the generic m_iRankTempNO.
        int iMyPvpRank = UnitySystemConf.SystemData.m_PVPInfo.usRank; //自己PVP排名
        UInt32 uiMyPower = 0; //自己pvp战斗力

        //显示自己头像
        GameObject.Destroy(MyPlayerIcon);
        // The icon comes from the prefab pool and is re-parented under the own-rank head slot with
        // unit scale and zero position, so it sits exactly on that anchor.
        MyPlayerIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        UI_PlayerIconUI playericonUI = MyPlayerIcon.GetComponent<UI_PlayerIconUI>();
        playericonUI.transform.parent = m_UIInfo.m_MyRankHeadPos.transform;
        MyPlayerIcon.transform.localScale = Vector3.one;
        MyPlayerIcon.transform.localPosition = new Vector3(0, 0, 0);

        MyPlayerIcon.SetActive(true);
        int nPhotoID = UnitySystemConf.SystemData.m_ucHeadID;
        int nBanerID = UnitySystemConf.SystemData.m_ucFrameID;
        int nLv = UnitySystemConf.SystemData.m_ucLevel;
        StaticMethod.SetPlayHeadPic(playericonUI.m_Sprite_PlayerHead, nPhotoID);
        // The head sprite name is taken from the head table with type 1 and the frame from type 2,
        // matching the lookups AddRankInfo uses for list rows.
        playericonUI.m_Sprite_PlayerHead.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(1, nPhotoID).m_HeadIcon;
        playericonUI.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nBanerID).m_HeadIcon;
        playericonUI.m_Label_LvNum.text = nLv.ToString();
        // The VIP badge appears only when the VIP level is above 0 and InitServerConfig.bIosReview
        // is false.
        playericonUI.m_Sprite_Vip.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipLv > 0 && !InitServerConfig.bIosReview);

        m_UIInfo.m_GameObject_PlayerPower.SetActive(false);
        m_UIInfo.m_GameObject_MyPlayerPoint.SetActive(false);

        //计算自己pvp战斗力
        if (CurRankList == RankType.RT_PVP)
        {
            // PVP power is worked out on the client as the sum of GetFinalAbility over the
            // defending hero ids. Ids missing from Data_HeroProperty add nothing. The sum is then
            // cut to a uint, so 1200.7 plus 800.5 shows as 2001.
            float totalPower = 0.0f;
            for (int i = 0; i < UnitySystemConf.SystemData.m_PVPInfo.ucDefHero.Length; ++i)
            {
                int iHeroID = UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[i];
                if (Data_HeroProperty.GetData().m_Data.ContainsKey(iHeroID))
                {
                    totalPower += Data_HeroProperty.GetData().m_Data[iHeroID].GetFinalAbility();
                }
            }
            uiMyPower = (uint)totalPower;

            m_UIInfo.m_Label_MyPowerBg.text = uiMyPower.ToString();
        }
        //自己星数
        if (CurRankList == RankType.RT_Star)
        {
            // Every ranking except PVP shows the same m_uiRankTempValue, only in a different
            // label.
            m_UIInfo.m_Label_MyStarNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        //自己主公等级
        if (CurRankList == RankType.RT_CommandLv)
        {
            int lordLv = (int)UnitySystemConf.SystemData.m_uiRankTempValue;
            // The lord value is shown as a plus suffix of value mod 6. A value of 14 shows "+2",
            // while 12 or 0 shows a single space. The name and picture come from the lord table
            // using m_ucCommandLv, not from this value.
            lordLv = lordLv % 6;
            if (lordLv == 0)
            {
                m_UIInfo.m_Label_MyLordNum.text = " ";
            }
            else
            {
                m_UIInfo.m_Label_MyLordNum.text = "+" + lordLv.ToString();
            }
            CData_Lords_Element cDelement = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
            if (!cDelement.GetError())
            {
                m_UIInfo.m_Label_MyLordName.text = cDelement.m_LordName;
                m_UIInfo.m_Sprite_MyLord.spriteName = cDelement.m_LordNamePic;
            }
        }
        //自己总战力
        if (CurRankList == RankType.RT_TotalAbility)
        {
            m_UIInfo.m_Label_MyTotalPowerBg.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        //pve战力
        if (CurRankList == RankType.RT_AllPower)
        {
            m_UIInfo.m_Label_MyTotalPowerBg.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        //自己狩猎最高数
        if (CurRankList == RankType.RT_SpringHunting)
        {
            m_UIInfo.m_Label_MySpringHuntNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        //盟国胜利次数
        if (CurRankList == RankType.RT_PVPMoreHeroWin)
        {
            m_UIInfo.m_Label_MyMercenaryNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }

        //是否显示 pvp 自己战斗力
        m_UIInfo.m_GameObject_MyPower.SetActive((CurRankList == RankType.RT_PVP));
        m_UIInfo.m_GameObject_MyPlayerPoint.SetActive((CurRankList == RankType.RT_PVPPoint));
        m_UIInfo.m_GameObject_MyLord.SetActive((CurRankList == RankType.RT_CommandLv));
        m_UIInfo.m_GameObject_MyStar.SetActive((CurRankList == RankType.RT_Star));
        m_UIInfo.m_GameObject_MyTotalPower.SetActive((CurRankList == RankType.RT_TotalAbility || CurRankList == RankType.RT_AllPower));
        m_UIInfo.m_GameObject_MySpringHunt.SetActive((CurRankList == RankType.RT_SpringHunting));
        m_UIInfo.m_GameObject_MyrMercenary.SetActive((CurRankList == RankType.RT_PVPMoreHeroWin));
        

        //显示自己公会
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            // The name is written into the "%d" slot of the UnionName text after trimming. The
            // visibility set inside this block is replaced by the next statement, which shows the
            // label whenever union info exists.
            m_UIInfo.m_Label_MyUnionName.gameObject.SetActive(false);
            string szName = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
            if (szName != null)
            {
                CData_AttributeName_Element cAtt = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
                if (!cAtt.GetError())
                {
                    m_UIInfo.m_Label_MyUnionName.text = SystemTextManager.ModifyString(cAtt.m_Name, "%d", CTools.Instance().GetStrTextTrim(szName));
                    m_UIInfo.m_Label_MyUnionName.gameObject.SetActive(szName.Length >= 4);
                }
            }
        }
        m_UIInfo.m_Label_MyUnionName.gameObject.SetActive(UnitySystemConf.SystemData.m_UnionInfo != null);
        //显示自己排名
        if (CurRankList != RankType.RT_PVP)
        {
            // For every ranking except PVP, the rank is taken from m_iRankTempNO.
            iMyPvpRank = UnitySystemConf.SystemData.m_iRankTempNO;
        }
        // A positive rank shows m_uiRankTempValue in the point label. A rank of zero or below
        // falls back to the player's PVP points.
        if (iMyPvpRank > 0)
        {
            m_UIInfo.m_Label_MyPointNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        else
        {
            m_UIInfo.m_Label_MyPointNum.text = UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint.ToString();
        }
        CData_AttributeName_Element cDIntro = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
        if (!cDIntro.GetError())
        {
            string strText = cDIntro.m_Name;
            // The PVPRankIntroduction0 text is shown only when the rank is 0. Any other value,
            // including a negative one, is shown as a number, and nothing is written if that text
            // entry is missing.
            if (iMyPvpRank != 0)
            {
                strText = iMyPvpRank.ToString();
            }
            m_UIInfo.m_Label_TodayRank.text = strText;
        }

        //右边显示
        m_UIInfo.m_Label_MyRankName.text = UnitySystemConf.SystemData.m_strName;
    }

    //显示排行榜列表
    void ShowRankList()
    {
        //先显示自己
        ShowMyInfo();

        if(CurRankList == RankType.RT_PVP || CurRankList == RankType.RT_PVPPoint)
        {
            // PVP pages are added in order. Each later page is added only if the earlier ones
            // filled at least 10 rows apiece, so a short page ends the list.
            AddUI_01_10();
            AddUI_11_20();
            AddUI_21_30();
            AddUI_31_40();
            AddUI_41_50();
        }
        else if (CurRankList == RankType.RT_UnionRankLv)
        {
            AddUI_UnionRankLv();
        }
        else if(CurRankList == RankType.RT_UnionRankWar)
        {
            AddUI_UnionRankWar();
        }
        else
        {
            AddUI_1_50();
        }
    }

    void AddUI_UnionRankLv()
    {
        List<GroupSimpleInfo> RankInfos = new List<GroupSimpleInfo>();
        // Both union lists read the same CUnionPvpRank group list, which assumes the request for
        // the matching type has already filled it. Order in the list decides the rank shown.
        RankInfos = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).m_UnionGroupInfo;
        int pos = 0;
        foreach (GroupSimpleInfo group in RankInfos)
        {
            GameObject objPlayerUI = GameObject.Instantiate(m_UIInfo.m_UnionRankInfo) as GameObject;
            objPlayerUI.transform.parent = m_UIInfo.m_UnionRankInfo.transform.parent;
            objPlayerUI.transform.localScale = m_UIInfo.m_UnionRankInfo.transform.localScale;
            // Rows are spaced 120 units apart starting at y = 170, so the first three rows sit at
            // 170, 50 and -70.
            objPlayerUI.transform.localPosition = new Vector3(0, -120 * pos + 170, 0);
            pos++;
            m_rankList.Add(objPlayerUI);
            if (!objPlayerUI.activeSelf)
            {
                // Clones of the hidden template start inactive and must be switched on.
                objPlayerUI.SetActive(true);
            }
            CCommonRankList.UnionRankInfo comUnionInfo = objPlayerUI.GetComponent<CCommonRankList.UnionRankInfo>();
            if (comUnionInfo != null)
            {
                // Because pos is incremented before this call, the first group is labelled rank 1.
                RefreshUnionInfo(comUnionInfo, group, pos);
            }
        }
    }

    //公会争霸榜
    void AddUI_UnionRankWar()
    {
        List<GroupSimpleInfo> RankInfos = new List<GroupSimpleInfo>();
        RankInfos = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).m_UnionGroupInfo;
        int pos = 0;
        foreach (GroupSimpleInfo group in RankInfos)
        {
            GameObject objPlayerUI = GameObject.Instantiate(m_UIInfo.m_UnionWarInfo) as GameObject;
            objPlayerUI.transform.parent = m_UIInfo.m_UnionWarInfo.transform.parent;
            objPlayerUI.transform.localScale = m_UIInfo.m_UnionWarInfo.transform.localScale;
            objPlayerUI.transform.localPosition = new Vector3(0, -120 * pos + 170, 0);
            pos++;
            m_rankList.Add(objPlayerUI);
            if (!objPlayerUI.activeSelf)
            {
                objPlayerUI.SetActive(true);
            }
            CCommonRankList.UnionRankWarInfo comUnionInfo = objPlayerUI.GetComponent<CCommonRankList.UnionRankWarInfo>();
            if (comUnionInfo != null)
            {
                RefreshUnionWarInfo(comUnionInfo, group, pos);
            }
        }
    }

    private void RefreshUnionWarInfo(CCommonRankList.UnionRankWarInfo uiInfo, GroupSimpleInfo data, int rankIndex)
    {
        uiInfo.m_Label_UnionLeaderNameW.text = data.m_szLeader;
        // The battle point is split into four labels by passing indices 3, 2, 1 and 0 to
        // CTools.GetNumFromInt32Byte, one per label, in that order.
        uiInfo.m_Label_WarNum1.text = CTools.Instance().GetNumFromInt32Byte(data.m_uiBattlePoint, 3).ToString();
        uiInfo.m_Label_WarNum2.text = CTools.Instance().GetNumFromInt32Byte(data.m_uiBattlePoint, 2).ToString();
        uiInfo.m_Label_WarNum3.text = CTools.Instance().GetNumFromInt32Byte(data.m_uiBattlePoint, 1).ToString();
        uiInfo.m_Label_WarNum4.text = CTools.Instance().GetNumFromInt32Byte(data.m_uiBattlePoint, 0).ToString();
        uiInfo.m_Label_UnionNameW.text = data.m_szName;
        uiInfo.m_Label_UnionWarRankNum.text = rankIndex.ToString();
        // Logos are set only while a CUnion panel can be found, because its helper methods draw
        // the frame for a level and the icon. Without it the sprites keep the template's images.
        CUnion comUnion = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (comUnion != null)
        {
            comUnion.SetUnionLogoFrame(data.m_ucLevel, uiInfo.m_Sprite_UnionFrameW);
            comUnion.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIconW);
        }
    }

    private void RefreshUnionInfo(CCommonRankList.UnionRankInfo uiInfo, GroupSimpleInfo data, int rankIndex)
    {
        uiInfo.m_Label_UnionLeaderName.text = data.m_szLeader;
        uiInfo.m_Label_UnionLvNum.text = data.m_ucLevel.ToString();
        uiInfo.m_Label_UnionName.text = data.m_szName;
        uiInfo.m_Label_UnionRankNum.text = rankIndex.ToString();
        CUnion comUnion = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (comUnion != null)
        {
            comUnion.SetUnionLogoFrame(data.m_ucLevel, uiInfo.m_Sprite_UnionFrame);
            comUnion.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIcon);
        }
    }

    //显示1-50名
    //由外部提供数据
    public void AddUI_1_50()
    {
        Dictionary<int, PoolHeroDataDB_Simple> Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
        // The union-person ranking converts each CUnionPVP entry into a PoolHeroDataDB_Simple and
        // keeps the same rank key, so AddRankInfo can draw it like any other player row. Every
        // other type uses m_PlayerInfos directly.
        if (CurRankList == RankType.RT_UnionPlayerUnionPerson)
        {
            Dictionary<int, PoolUnionPointTopTen> tmp = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos;
            foreach (KeyValuePair<int, PoolUnionPointTopTen> pair in tmp)
            {
                Infos.Add(pair.Key, StaticMethod.ToPoolHeroDataDB_Simple(pair.Value));
            }
        }
        else
        {
            Infos = m_PlayerInfos;
        }

        // Rows are added in dictionary enumeration order, and the dictionary key is what is shown
        // as the rank.
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in Infos)
        {
            AddRankInfo(pair.Key, pair.Value);
        }
    }
    //显示1-10名
    public void AddUI_01_10()
    {
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in m_Ten0Infos)
        {
            AddRankInfo(pair.Key, pair.Value);
        }
    }

    //显示11-20名
    public void AddUI_11_20()
    {
        // Page 2 is added only when at least 10 rows already exist. If page 1 held 7 players, the
        // counter is 7 and pages 2 to 5 are all skipped.
        if (m_nRankListInfoNum < 10)
        {
            return;
        }

        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in m_Ten1Infos)
        {
            AddRankInfo(pair.Key, pair.Value);
        }
    }

    //显示21-30名
    public void AddUI_21_30()
    {
        // Needs the first two pages to have produced 20 rows.
        if (m_nRankListInfoNum < 20)
        {
            return;
        }

        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in m_Ten2Infos)
        {
            AddRankInfo(pair.Key, pair.Value);
        }
    }

    //显示31-40
    public void AddUI_31_40()
    {
        // Needs 30 rows from the first three pages.
        if (m_nRankListInfoNum < 30)
        {
            return;
        }

        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in m_Ten3Infos)
        {
            AddRankInfo(pair.Key, pair.Value);
        }
    }

    //显示41-50名
    public void AddUI_41_50()
    {
        // Needs 40 rows from the first four pages.
        if (m_nRankListInfoNum < 40)
        {
            return;
        }

        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in m_Ten4Infos)
        {
            AddRankInfo(pair.Key, pair.Value);
        }
    }

    //排行榜列表 增加一个排行玩家
    public void AddRankInfo(int nRank, PoolHeroDataDB_Simple PlayerInfo)
    {
        // Clones the player row template under m_RankPos. Its y position is minus 120 times the
        // current row count, so the fourth row (count 3) lands at -360.
        GameObject objPlayerUI = (GameObject)GameObject.Instantiate(m_UIInfo.m_UI_PvPRankInfo);
        objPlayerUI.transform.parent = m_UIInfo.m_RankPos.transform;
        objPlayerUI.SetActive(true);
        objPlayerUI.transform.localScale = Vector3.one;
        objPlayerUI.transform.localPosition = new Vector3(0, -m_nRankListInfoNum * 120, 0);

        // The row is registered for ClearPlayerInfos and the counter is advanced before any child
        // lookups, so a lookup that throws still leaves the row counted and removable.
        m_GetPlayerInfos.Add(objPlayerUI, m_nRankListInfoNum);
        m_nRankListInfoNum++;
        //排名
        UILabel lab_RankNum = objPlayerUI.transform.FindChild("m_Label_RankNum").GetComponent<UILabel>();
        if (lab_RankNum != null)
        {
            lab_RankNum.text = nRank.ToString();
        }
        //玩家名称
        UILabel lab_PlayerName = objPlayerUI.transform.FindChild("m_Label_PlayerName").GetComponent<UILabel>();
        if (lab_PlayerName != null)
        {
            string szName = PlayerInfo.m_szSrcName;
            // A name of length 1 marks an empty slot. It is shown with the PVPNoPlayer text
            // instead, and the head icon further down is hidden for it.
            if (szName.Length == 1)
            {
                CData_AttributeName_Element cAtt = DataHelper.GetValue_ByIndex_AttributeName("PVPNoPlayer");
                if (!cAtt.GetError())
                {
                    szName = cAtt.m_Name;
                }
            }
            lab_PlayerName.text = szName;
        }
        //玩家公会名称
        UILabel lab_PlayerUnionName = objPlayerUI.transform.FindChild("m_Label_PlayerUnionName").GetComponent<UILabel>();
        if(lab_PlayerUnionName != null)
        {
            // The guild label stays hidden unless a guild name exists, the UnionName text is
            // found, and the trimmed name is not empty.
            lab_PlayerUnionName.gameObject.SetActive(false);
            string szName = PlayerInfo.m_strGroupName;
            if (szName != null)
            {
                CData_AttributeName_Element cAtt = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
                if (!cAtt.GetError())
                {
                    lab_PlayerUnionName.text = SystemTextManager.ModifyString(cAtt.m_Name, "%d", CTools.Instance().GetStrTextTrim(szName));
                    lab_PlayerUnionName.gameObject.SetActive(CTools.Instance().GetStrTextTrim(szName).Length > 0);
                }
            }
        }

        //显示玩家按钮
        Transform trans_PlayerBtn = objPlayerUI.transform.FindChild("Button_Player");
        if (trans_PlayerBtn != null)
        {
            // The rank is kept per button so OnBtnPlayer can find the clicked player's data again.
            m_GetPlayerBtnInfos.Add(trans_PlayerBtn.gameObject, nRank);
            UIEventListener.Get(trans_PlayerBtn.gameObject).onClick = OnBtnPlayer;
        }

        //玩家战斗力
        Transform trans_PlayerPower = objPlayerUI.transform.FindChild("m_GameObject_PlayerPower");
        if (trans_PlayerPower != null)
        {
            // The m_uiPower field feeds both the PVP power label and the PVP point label. Each
            // widget group is shown only for its own ranking, but all of them are filled on every
            // row.
            trans_PlayerPower.gameObject.SetActive((CurRankList == RankType.RT_PVP));
            UILabel lab_PlayeePower = trans_PlayerPower.FindChild("Label_PlayerPowerBg").GetComponent<UILabel>();
            if (lab_PlayeePower != null)
            {
                lab_PlayeePower.text = PlayerInfo.m_uiPower.ToString();
            }
        }

        //显示荣誉排行
        Transform m_GameObject_PlayerPoint = objPlayerUI.transform.FindChild("GameObject_PlayerPoint");
        if (m_GameObject_PlayerPoint != null)
        {
            m_GameObject_PlayerPoint.gameObject.SetActive((CurRankList == RankType.RT_PVPPoint));
            UILabel m_Label_PointNum = m_GameObject_PlayerPoint.FindChild("Label_PointNum").GetComponent<UILabel>();
            if (m_Label_PointNum != null)
            {
		        string DefaultVal = "";
                // The PvpPoints config value acts as a floor for what is shown. With "1000", a
                // player with 850 shows 1000 and one with 1200 shows 1200.
                CData_ParameterConfig_Element cData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpPoints");
                if (!cData.GetError())
                {
                    DefaultVal = cData.m_Value;
                }
                if((long)PlayerInfo.m_uiPower < int.Parse(DefaultVal))
                {
                    m_Label_PointNum.text = DefaultVal;
                }
                else
                {
                    m_Label_PointNum.text = PlayerInfo.m_uiPower.ToString();
                }
            }
        }

        //显示星级排行
        Transform m_GameObject_PlayerStar = objPlayerUI.transform.FindChild("GameObject_PlayerStar");
        if (m_GameObject_PlayerStar != null)
        {
            m_GameObject_PlayerStar.gameObject.SetActive((CurRankList == RankType.RT_Star));
            UILabel lab_PlayeeStar = m_GameObject_PlayerStar.FindChild("Label_PlayerStarNum").GetComponent<UILabel>();
            if (lab_PlayeeStar != null)
            {
                lab_PlayeeStar.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        //显示等级排行
        Transform m_GameObject_PlayerLord = objPlayerUI.transform.FindChild("GameObject_PlayerLord");
        if (m_GameObject_PlayerLord != null)
        {
            m_GameObject_PlayerLord.gameObject.SetActive((CurRankList == RankType.RT_CommandLv));
            // Here m_uiVal is used both as the lord-table level and for the plus suffix. A value
            // of 9 shows "+3", and a multiple of 6 shows no suffix. The group keeps its template
            // contents when the level is not in the table.
            CData_Lords_Element cDelement = CData_Lords.GetInstance().GetValue_ByLordLv((int)PlayerInfo.m_uiVal);
            if (!cDelement.GetError())
            {
                UILabel m_Label_PlayerLordName = m_GameObject_PlayerLord.FindChild("Label_PlayerLordName").GetComponent<UILabel>();
                if (m_Label_PlayerLordName != null)
                {
                    m_Label_PlayerLordName.text = cDelement.m_LordName;
                }

                UILabel m_Label_PlayerLordNum = m_GameObject_PlayerLord.FindChild("Label_PlayerLordNum").GetComponent<UILabel>();
                if (m_Label_PlayerLordNum != null)
                {
                    int lordLv = (int)PlayerInfo.m_uiVal;
                    lordLv = lordLv % 6;
                    string szNum = "+" + lordLv.ToString();
                    if (lordLv == 0)
                    {
                        szNum = string.Empty;
                    }
                    m_Label_PlayerLordNum.text = szNum;
                }

                UISprite m_Sprite_PlayerLord = m_GameObject_PlayerLord.FindChild("m_Sprite_PlayerLord").GetComponent<UISprite>();
                if (m_Sprite_PlayerLord != null)
                {
                    m_Sprite_PlayerLord.spriteName = cDelement.m_LordNamePic;
                }
            }
        }

        //显示总战力排行
        Transform m_GameObject_PlayerTotalPower = objPlayerUI.transform.FindChild("GameObject_PlayerTotalPower");
        if (m_GameObject_PlayerTotalPower != null)
        {
            // TotalAbility and AllPower share this widget group and both show m_uiVal.
            m_GameObject_PlayerTotalPower.gameObject.SetActive((CurRankList == RankType.RT_TotalAbility || CurRankList == RankType.RT_AllPower));
            UILabel lab_PlayeeTotalPower = m_GameObject_PlayerTotalPower.FindChild("Label_PlayerTotalPowerBg").GetComponent<UILabel>();
            if (lab_PlayeeTotalPower != null)
            {
                lab_PlayeeTotalPower.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        //显示狩猎排行
        Transform m_GameObject_PlayerSpringHunt = objPlayerUI.transform.FindChild("GameObject_PlayerSpringHunt");
        if (m_GameObject_PlayerSpringHunt != null)
        {
            m_GameObject_PlayerSpringHunt.gameObject.SetActive((CurRankList == RankType.RT_SpringHunting));
            UILabel lab_PlayerSpringHuntNum = m_GameObject_PlayerSpringHunt.FindChild("Label_PlayerSpringHuntNum").GetComponent<UILabel>();
            if (lab_PlayerSpringHuntNum != null)
            {
                lab_PlayerSpringHuntNum.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        //显示盟国排行
        Transform m_GameObject_PlayerMercenary = objPlayerUI.transform.FindChild("GameObject_PlayerMercenary");
        if (m_GameObject_PlayerMercenary != null)
        {
            m_GameObject_PlayerMercenary.gameObject.SetActive((CurRankList == RankType.RT_PVPMoreHeroWin));
            UILabel lab_m_Label_PlayerMercenaryNum = m_GameObject_PlayerMercenary.FindChild("Label_PlayerMercenaryNum").GetComponent<UILabel>();
            if (lab_m_Label_PlayerMercenaryNum != null)
            {
                lab_m_Label_PlayerMercenaryNum.text = PlayerInfo.m_uiVal.ToString();
            }
        }


        //前3名
        Transform obj1 = objPlayerUI.transform.FindChild("GameObject_No1");
        // Each top-three badge is switched on only for its matching rank and off on every other
        // row.
        if (obj1 != null)
        {
            obj1.gameObject.SetActive((nRank == 1));
        }
        Transform obj2 = objPlayerUI.transform.FindChild("GameObject_No2");
        if (obj2 != null)
        {
            obj2.gameObject.SetActive((nRank == 2));
        }
        Transform obj3 = objPlayerUI.transform.FindChild("GameObject_No3");
        if (obj3 != null)
        {
            obj3.gameObject.SetActive((nRank == 3));
        }

        //玩家公会贡献排行版
        Transform m_GameObject_PlayerUnionPerson = objPlayerUI.transform.FindChild("m_GameObject_PlayerUnionPerson");
        if (m_GameObject_PlayerUnionPerson != null)
        {
            m_GameObject_PlayerUnionPerson.gameObject.SetActive((CurRankList == RankType.RT_UnionPlayerUnionPerson));
            UILabel m_Label_PlayerUnionPerson2 = m_GameObject_PlayerUnionPerson.FindChild("m_Label_PlayerUnionPerson2").GetComponent<UILabel>();
            if (m_Label_PlayerUnionPerson2 != null)
            {
                m_Label_PlayerUnionPerson2.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        //显示玩家头像
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        // If the row has no m_PlayerIcon anchor, the icon stays under its default parent, but it
        // still gets unit scale and zero position.
        UI_PlayerIconUI coUI = (UI_PlayerIconUI)obj.GetComponent<UI_PlayerIconUI>();
        Transform trans_PlayerIcon = objPlayerUI.transform.FindChild("m_PlayerIcon");
        if (trans_PlayerIcon != null)
        {
            obj.transform.parent = trans_PlayerIcon;
        }
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        string szPlayerName = PlayerInfo.m_szSrcName;
        if (szPlayerName.Length == 1)
        {
            obj.SetActive(false);
        }
        else
        {
            obj.SetActive(true);
            int nPhotoID = PlayerInfo.m_ucHeadID;
            int nBanerID = PlayerInfo.m_ucFrameID;
            int nLv = PlayerInfo.m_ucLevel;
            StaticMethod.SetPlayHeadPic(coUI.m_Sprite_PlayerHead, nPhotoID);
            coUI.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nBanerID).m_HeadIcon;
            coUI.m_Label_LvNum.text = nLv.ToString();
            // VIP decoration follows the same rule as the player's own icon. Both flash effects
            // are switched off for list rows.
            coUI.m_Sprite_Vip.gameObject.SetActive(PlayerInfo.m_ucVIPLv > 0 && !InitServerConfig.bIosReview);
            coUI.m_VipFlash2.gameObject.SetActive(false);

            coUI.m_Sprite_diamondbg2.gameObject.SetActive(false);
        }
    }

    public void OnBtnPlayer(GameObject go)
    {
        if (!m_GetPlayerBtnInfos.ContainsKey(go))
        {
            return;
        }

        // The value found is the rank shown on the clicked row, not its row index.
        int nRank = m_GetPlayerBtnInfos[go];

        if (CurRankList == RankType.RT_PVP || CurRankList == RankType.RT_PVPPoint)
        {
            // For PVP rankings the player-info panel is opened first, and then the rank's page map
            // is chosen: 11-20 uses page 2 and so on. Ranks 1-10, and any rank outside 11-50, are
            // looked up in page 1. A rank missing from its map returns after the panel has already
            // been opened.
            Mgr.UI.Active(FrameID.FRAME_PLAYERINFO, null, true, eUIPrioType.Prio_Default);
            if (nRank > 10 && nRank <= 20)
            {
                if (!m_Ten1Infos.ContainsKey(nRank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(nRank, m_Ten1Infos[nRank], true);
            }
            else if (nRank > 20 && nRank <= 30)
            {
                if (!m_Ten2Infos.ContainsKey(nRank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(nRank, m_Ten2Infos[nRank], true);
            }
            else if (nRank > 30 && nRank <= 40)
            {
                if (!m_Ten3Infos.ContainsKey(nRank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(nRank, m_Ten3Infos[nRank], true);
            }
            else if (nRank > 40 && nRank <= 50)
            {
                if (!m_Ten4Infos.ContainsKey(nRank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(nRank, m_Ten4Infos[nRank], true);
            }
            else
            {
                if (!m_Ten0Infos.ContainsKey(nRank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(nRank, m_Ten0Infos[nRank], true);
            }
        }
        else
        {
            // For non-PVP rankings no panel is opened here. The player's account id is sent to
            // CPVPEnter with code 2, and a rank not found in m_PlayerInfos does nothing.
            if (!m_PlayerInfos.ContainsKey(nRank))
            {
                return;
            }
            CPVPEnter.Instance().SendGetPVPMsg(2, m_PlayerInfos[nRank].m_uiAccountID);
        }
    }
}
