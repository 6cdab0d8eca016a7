/*
 * Drives the No Man's Land panel: it lays out up to three dungeon entry cards, shows the player's
 * remaining entries, purchases, refreshes and score, and lists a top-score ranking. InitView wires
 * the buttons, builds the 3x3 anchor grid, turns two scene objects into hidden templates and
 * replaces default limits from the parameter config. ActiveComplete requests the server data.
 * ShowUI then reads UnitySystemConf.SystemData and runs a coroutine that spawns one card every
 * fPopUpTime seconds. Update calls CalTime about once per second to switch the panel between its
 * open and closed layouts by server time. EctypeNoManLandInfoIndex and the two GameObject
 * dictionaries are shared by the spawning, clearing and click handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//无名之地界面

class CNoManLand : UIBasePanel
{
    /// <summary>
    /// Component added at runtime to the entry-card template so that each clone made from the
    /// template carries it; ShowNoManLandInfo reads it back with GetComponent to fill the clone.
    /// </summary>
    public class UINoManLandInfo : MonoBehaviour
    {
        public UILabel m_Label_MonsterName;
        public UILabel m_Label_MonsterDiffText_1;
        public UILabel m_Label_MonsterDiffText_2;
        public UILabel m_Label_MonsterDiffText_3;
        public UISprite m_Sprite_MonsterHead;
        public UISprite m_Sprite_DiffFram_1;
        public UISprite m_Sprite_DiffFram_2;
        public UISprite m_Sprite_DiffFram_3;
        public GameObject m_Button_EctypeEnter;
        public UILabel m_Label_MonsterLv;
    }
    /// <summary>
    /// Component added at runtime to the ranking-row template; CreateNomanlandRankInfo reads it
    /// from each cloned row.
    /// </summary>
    public class UINoManLandRankInfo : MonoBehaviour
    {
        public UILabel m_Label_ScoreRankPlayerName;
        public UILabel m_Label_ScoreRankPlayerNum;
        public UILabel m_Label_ScoreRanking;
    }

    public UI_EctypeNoManLandUI m_UIInfo;

    /// <summary>
    /// Number of cards placed so far. It selects the row of pos for the next card and is reset to 0
    /// by Clear. Values stay within 0..3 because ShowNoManLandInfo refuses to place a card once it
    /// reaches pos.Length.
    /// </summary>
    private int EctypeNoManLandInfoIndex = 0;//posIndex
    GameObject[] pos1;
    GameObject[] pos2;
    GameObject[] pos3;
    /// <summary>
    /// Jagged 3x3 grid filled in InitView: each row holds three anchors for one difficulty slot,
    /// and a card is parented to one anchor in its row.
    /// </summary>
    GameObject[][] pos;

    /// <summary>
    /// Every spawned card is stored here so that Clear can destroy it; a non-empty dictionary also
    /// stops ActiveComplete from asking the server again.
    /// </summary>
    Dictionary<GameObject, int> m_GetNoManLandInfoInfos = new Dictionary<GameObject, int>();  //key按钮,value pos
    /// <summary>
    /// Maps each card's enter button to its zero-based slot. OnBtnEnter reads the slot from here
    /// and passes it to the info frame.
    /// </summary>
    Dictionary<GameObject, int> m_GetNoManLandBtnInfos = new Dictionary<GameObject, int>();  //key按钮,value pos

    public System.Random ro = new System.Random();
    /// <summary>
    /// With three server entries the cards appear at 0.25, 0.5 and 0.75 seconds, and the refresh
    /// button is re-enabled at 1.0 second.
    /// </summary>
    float fPopUpTime = 0.25f;//生成副本列表时间间隔

    /// <summary>
    /// The five values below are defaults. InitView replaces each one when its parameter-config
    /// entry exists.
    /// </summary>
    private int NoManLandRefreshFreeTimes = 5; //刷新免费次数
    private int NoManLandFreeTimes = 10; //免费次数
    private int NoManLandBuyTimes = 6; //购买次数
    private int NoManLandStartTime = 12;//开启时间
    private int NoManLandEndTime = 22; //结束时间
    /// <summary>
    /// Loaded from config but not read anywhere in this class.
    /// </summary>
    private int NoManLandRankAwardDelaySec = 5 * 60; //终结排名延时领取
    public Dictionary<int, PoolNomanlandScoreTop> m_NomanlandScoreTopInfos = new Dictionary<int, PoolNomanlandScoreTop>();  //key  ~top10 唯一的序列号，value PoolNomanlandScoreTop
    public Dictionary<int, NomanlandScoreBaseInfo> m_NomanlandScoreBaseInfos = new Dictionary<int, NomanlandScoreBaseInfo>();  //key  ~top10 唯一的序列号，value NomanlandScoreBaseInfo
    /// <summary>
    /// Cloned ranking rows. They are destroyed and rebuilt each time CreateNomanlandRankInfo runs.
    /// </summary>
    public List<GameObject> m_rankList = new List<GameObject>();

    public CNoManLand(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Sets the shared resource bar to show the No Man's Land currency; DeActive sets it back
        // to CT_NULL.
        CResourceBar bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        bar.ShowSpecialCoin(CResourceBar.CoinType.CT_NoManLand);
        var nButtonRefresh = m_UIInfo.m_Button_Refresh.GetComponent<UIButton>();
        if (nButtonRefresh != null) nButtonRefresh.isEnabled = true;
        // Card data is fetched again only when no cards exist, so reopening the panel with cards
        // still present keeps them. The ranking is requested on every activation.
        if (m_GetNoManLandInfoInfos.Count == 0)
        {
            SendGetNomanlandInfoMsg();
        }
        SendMsgGetRankList();
    }

    public override void DeActive()
    {
        base.DeActive();
        CResourceBar bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        bar.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Destroys every spawned card and resets the slot counter so the next card goes back to row 0.
    /// It is called before each respawn and whenever CalTime finds the activity closed.
    /// </summary>
    public void Clear()
    {
        foreach (var ite in m_GetNoManLandInfoInfos.Keys)
        {
            UnityEngine.Object.Destroy(ite);
        }
        m_GetNoManLandInfoInfos.Clear();
        EctypeNoManLandInfoIndex = 0;
    }



    protected override void InitView()
    {
        base.InitView();
        // Must run before SetScreenAdapt and the listener wiring, because all of them dereference
        // m_UIInfo.
        m_UIInfo = FrameObj.GetComponent<UI_EctypeNoManLandUI>();
        SetScreenAdapt();
       
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_Button_Refresh).onClick = OnBtnRefresh;
        UIEventListener.Get(m_UIInfo.m_Button_BuyTime).onClick = OnBtnOpenBuyTime;
        UIEventListener.Get(m_UIInfo.m_Button_UnionPvPAllRank).onClick = OnBtnGotoRank;
        UIEventListener.Get(m_UIInfo.m_Button_ClosePrice).onClick = OnBtnClosePrice;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnBuyTime;
        UIEventListener.Get(m_UIInfo.m_Button_Readme).onClick = OnBtnReadMe;

        // Fixes the order of the rows: the first card spawned goes under pos1, the second under
        // pos2, the third under pos3.
        pos1 = new GameObject[] { m_UIInfo.m_GameObject_pos_diff1_1, m_UIInfo.m_GameObject_pos_diff1_2, m_UIInfo.m_GameObject_pos_diff1_3 };
        pos2 = new GameObject[] { m_UIInfo.m_GameObject_pos_diff2_1, m_UIInfo.m_GameObject_pos_diff2_2, m_UIInfo.m_GameObject_pos_diff2_3 };
        pos3 = new GameObject[] { m_UIInfo.m_GameObject_pos_diff3_1, m_UIInfo.m_GameObject_pos_diff3_2, m_UIInfo.m_GameObject_pos_diff3_3 };
        pos = new GameObject[][] { pos1, pos2, pos3 };
        CNoManLand.UINoManLandInfo nomanlandinfoUI = m_UIInfo.m_GameObject_EctypeEnter.AddComponent<CNoManLand.UINoManLandInfo>();
        nomanlandinfoUI.m_Label_MonsterName = m_UIInfo.m_Label_MonsterName;
        nomanlandinfoUI.m_Label_MonsterDiffText_1 = m_UIInfo.m_Label_MonsterDiffText_1;
        nomanlandinfoUI.m_Label_MonsterDiffText_2 = m_UIInfo.m_Label_MonsterDiffText_2;
        nomanlandinfoUI.m_Label_MonsterDiffText_3 = m_UIInfo.m_Label_MonsterDiffText_3;
        nomanlandinfoUI.m_Sprite_MonsterHead = m_UIInfo.m_Sprite_MonsterHead;
        nomanlandinfoUI.m_Sprite_DiffFram_1 = m_UIInfo.m_Sprite_DiffFram_1;
        nomanlandinfoUI.m_Sprite_DiffFram_2 = m_UIInfo.m_Sprite_DiffFram_2;
        nomanlandinfoUI.m_Sprite_DiffFram_3 = m_UIInfo.m_Sprite_DiffFram_3;
        nomanlandinfoUI.m_Button_EctypeEnter = m_UIInfo.m_Button_EctypeEnter;
        nomanlandinfoUI.m_Label_MonsterLv = m_UIInfo.m_Label_MonsterLv;

        // The template stays inactive in the scene. ShowNoManLandInfo activates each clone after
        // placing it.
        if (nomanlandinfoUI.gameObject.activeSelf) nomanlandinfoUI.gameObject.SetActive(false);//隐藏模板

        CNoManLand.UINoManLandRankInfo uirankInfo = m_UIInfo.m_Sprite_ScoreRankSinglePlayer.gameObject.AddComponent<CNoManLand.UINoManLandRankInfo>();
        uirankInfo.m_Label_ScoreRankPlayerName = m_UIInfo.m_Label_ScoreRankPlayerName;
        uirankInfo.m_Label_ScoreRankPlayerNum = m_UIInfo.m_Label_ScoreRankPlayerNum;
        uirankInfo.m_Label_ScoreRanking = m_UIInfo.m_Label_ScoreRanking;
        if (uirankInfo.gameObject.activeSelf) uirankInfo.gameObject.SetActive(false);//隐藏模板

        // For each key, a config entry that reports no error overrides the field default.
        // int.Parse throws if the stored value is not an integer, which would abort the rest of
        // InitView.
        CData_ParameterConfig_Element nomanlandRefreshFreeTimesData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandRefreshFreeTimes");
        if (!nomanlandRefreshFreeTimesData.GetError())
            NoManLandRefreshFreeTimes = int.Parse(nomanlandRefreshFreeTimesData.m_Value);
        CData_ParameterConfig_Element nomanlandFreeTimesData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandFreeTimes");
        if (!nomanlandFreeTimesData.GetError())
            NoManLandFreeTimes = int.Parse(nomanlandFreeTimesData.m_Value);
        CData_ParameterConfig_Element nomanlandBuyTimesData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandBuyTimes");
        if (!nomanlandBuyTimesData.GetError())
            NoManLandBuyTimes = int.Parse(nomanlandBuyTimesData.m_Value);

        CData_ParameterConfig_Element mNoManLandEndTime = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandEndTime");
        if (!mNoManLandEndTime.GetError())
            NoManLandEndTime = int.Parse(mNoManLandEndTime.m_Value);
        CData_ParameterConfig_Element mNoManLandStartTime = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandStartTime");
        if (!mNoManLandStartTime.GetError())
            NoManLandStartTime = int.Parse(mNoManLandStartTime.m_Value);
        CData_ParameterConfig_Element mNoManLandRankAwardDelaySec = CData_ParameterConfig.GetInstance().GetValue_ByIndex("NoManLandRankAwardDelaySec");
        if (!mNoManLandRankAwardDelaySec.GetError())
            NoManLandRankAwardDelaySec = int.Parse(mNoManLandRankAwardDelaySec.m_Value);
    }

    /// <summary>
    /// The original title position is cached once so that repeated calls add m_fAdaptDeltaY to the
    /// base position instead of adding it again on each call.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3 = Vector3.zero;

    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt eSA = GUIRoot.Instance.GetScreenAdapt();

        // No offset is applied when full screen is off and camera-FOV adaptation is on.
        if (!eSA.m_bUseFullScreen && eSA.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }
        float fX = m_TopTitleVec3.x;
        // Only Y moves. For example, a cached y of 300 with a delta of 20 places the title at 320
        // on every call.
        float fY = m_TopTitleVec3.y + eSA.m_fAdaptDeltaY;
        float fZ = m_TopTitleVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(fX, fY, fZ);
    }

    private void OnBtnClose(GameObject go)
    {
        DeActive();
    }
    private void OnBtnRefresh(GameObject go)
    {
        SendNomanlandRefreshMsg();
    }
    private void OnBtnReadMe(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, 16, true);
    }
    private void OnBtnBuyTime(GameObject go)
    {
        SendNomanlandBuyTimesMsg();
    }
    /// <summary>
    /// Only shows the purchase dialog. The purchase request is sent by the Confirm button
    /// (OnBtnBuyTime).
    /// </summary>
    private void OnBtnOpenBuyTime(GameObject go)
    {
        m_UIInfo.m_GameObject_BuyNum.SetActive(true);
    }
    public void OnBtnClosePrice(GameObject go)
    {
        m_UIInfo.m_GameObject_BuyNum.SetActive(false);
    }
    private void OnBtnGotoRank(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD,null,true);
    }

    //SEND
    public void SendGetNomanlandInfoMsg()
    {
        C2SMsgReqNomanlandInfo InfoMsg = new C2SMsgReqNomanlandInfo();
        object[] parameter = { InfoMsg };
        AppInvoker.CallServer((int)ClientMessageDefine.CMSG_NOMANLAND_Info, parameter);
    }

    public void SendNomanlandRefreshMsg()
    {
        C2SMsgReqNomanlandRefresh refreshMsg = new C2SMsgReqNomanlandRefresh();
        object[] parameter = { refreshMsg };
        AppInvoker.CallServer((int)ClientMessageDefine.CMSG_NOMANLAND_REFRESH, parameter);
    }
    public void SendNomanlandBuyTimesMsg()
    {
        C2SMsgReqNomanlandBuyTimes nomanlandBuyTimesMsg = new C2SMsgReqNomanlandBuyTimes();
        object[] parameter = { nomanlandBuyTimesMsg };
        AppInvoker.CallServer((int)ClientMessageDefine.CMSG_NOMANLAND_BUYTIMES, parameter);
    }

    /// <summary>
    /// Rebuilds the ranking list from m_NomanlandScoreBaseInfos, which this class never fills
    /// itself. Old rows are destroyed first so repeated calls do not stack duplicates. Rows follow
    /// the dictionary's enumeration order.
    /// </summary>
    public void CreateNomanlandRankInfo()
    {
        foreach (GameObject go in m_rankList)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_rankList.Clear();

        int index = 0;
        foreach (var kv in m_NomanlandScoreBaseInfos)
        {
            GameObject newGo = UnityEngine.Object.Instantiate(m_UIInfo.m_Sprite_ScoreRankSinglePlayer.gameObject) as GameObject;
            newGo.transform.parent = m_UIInfo.m_GameObject_ScoreRankList.transform;
            newGo.transform.localScale = Vector3.one;
            // Rows are spaced 55 units downward: y = 0, -55, -110 for the first three entries.
            newGo.transform.localPosition = new Vector3(0, -55 * index, 0);
            // The counter is incremented before RefreshUnionInfo, so the displayed ranking starts
            // at 1 while the first row sits at y 0.
            index++;
            m_rankList.Add(newGo);
            if (!newGo.activeSelf) newGo.SetActive(true); //预制体本身隐藏了
            CNoManLand.UINoManLandRankInfo uirankInfo = newGo.GetComponent<CNoManLand.UINoManLandRankInfo>();
            RefreshUnionInfo(uirankInfo, kv.Value,index);
        }

        // Scrolls the list back to its start after the row count changes.
        UIScrollView scrollView = m_UIInfo.m_Sprite_ScoreRankTOP10.GetComponent<UIScrollView>();
        if (scrollView != null)
        { 
            scrollView.ResetPosition();
        }
    }

    private void RefreshUnionInfo(CNoManLand.UINoManLandRankInfo uiInfo, NomanlandScoreBaseInfo data, int rankIndex)
    {
        uiInfo.m_Label_ScoreRanking.text = rankIndex.ToString();
        uiInfo.m_Label_ScoreRankPlayerName.text = data.m_szSrcName;
        uiInfo.m_Label_ScoreRankPlayerNum.text = data.m_uiScore.ToString();

        // Clicking any row opens the same reward-ranking frame as the all-rank button.
        UIEventListener.Get(uiInfo.gameObject).onClick = OnBtnGotoRank;
    }


    /// <summary>
    /// Recomputes every counter label from UnitySystemConf.SystemData and the configured limits. It
    /// does not request data, so values stay stale until the server data is refreshed.
    /// </summary>
    public void RefNumUI()
    {
        CData_AttributeName_Element TodayLeftOverTimedataName = DataHelper.GetValue_ByIndex_AttributeName("EctypeNomanLandTime");
        // Remaining entries = free + bought - entered. With 10 free, 2 bought and 7 used, the
        // label shows 5.
        if (!TodayLeftOverTimedataName.GetError())
            m_UIInfo.m_Label_TodayLeftOverTime.text = SystemTextManager.ModifyString(TodayLeftOverTimedataName.m_Name, "%d", NoManLandFreeTimes + UnitySystemConf.SystemData.m_ucNoManLandBuyTime - UnitySystemConf.SystemData.m_ucNoManLandEnterTimes);  //m_ucNoManLandBuyTime如果重新进入UI，需要从服务器更新 SendGetNomanlandInfoMsg
        m_UIInfo.m_Label_TotalScore.text = UnitySystemConf.SystemData.m_uiNoManLandScore.ToString();

        // The price of the next purchase is looked up by cost type and the number already bought.
        int nMoney = CTools.Instance().GetMoneyByTypeAndBuyCount((int)ECOST_TYPE.ECOST_NOMANLAND_BUY, UnitySystemConf.SystemData.m_ucNoManLandBuyTime);
        m_UIInfo.m_Label_PriceNum.text = nMoney.ToString(); //次数购买

        m_UIInfo.m_Label_BuyNum.text = UnitySystemConf.SystemData.m_ucNoManLandBuyTime + "/" + NoManLandBuyTimes; //可购买次数
        m_UIInfo.m_Label_Price.text = nMoney.ToString();//价格
        // The price turns red when the player's diamonds are below the cost.
        m_UIInfo.m_Label_Price.color = (UnitySystemConf.SystemData.m_uiDamond >= nMoney) ? Color.white : Color.red;


        // Exactly one of the free-count and price widgets is shown. With 5 free refreshes, 3 used
        // shows "2" free; 5 or more used switches to the price display.
        m_UIInfo.m_GameObject_RefreshFreeTime.SetActive(UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes < NoManLandRefreshFreeTimes); //显示刷新次数

        m_UIInfo.m_GameObject_RefreshPrice.SetActive(UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes >= NoManLandRefreshFreeTimes);   //显示刷新价格
        // The paid-refresh count is refreshes used minus the free allowance. For example, 7 used
        // with 5 free gives 2.
        nMoney = CTools.Instance().GetMoneyByTypeAndBuyCount((int)ECOST_TYPE.ECOST_NOMANLAND_REFRESH, (int)UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes - NoManLandRefreshFreeTimes);
        m_UIInfo.m_Label_RefreshPriceNum.text = nMoney.ToString();
        m_UIInfo.m_Label_RefreshFreeTimeNum.text = (NoManLandRefreshFreeTimes - UnitySystemConf.SystemData.m_uiNoManLandRefreshTimes).ToString();

        // The buy-entries button appears only after all free entries are used, whatever has
        // already been bought.
        m_UIInfo.m_Button_BuyTime.SetActive(UnitySystemConf.SystemData.m_ucNoManLandEnterTimes >= NoManLandFreeTimes); //显示次数购买
    }

    /// <summary>
    /// 判断是否可进行无名之地玩法
    /// </summary>
    public bool IsCanNoManLand()
    {
        // Uses the same remaining-entries formula as RefNumUI and also requires the current server
        // hour to be inside the activity window.
        return NoManLandFreeTimes + UnitySystemConf.SystemData.m_ucNoManLandBuyTime - UnitySystemConf.SystemData.m_ucNoManLandEnterTimes > 0 && IsInActTime();
    }

    /// <summary>
    /// Call order matters: labels are updated, old cards are destroyed and the counter is reset,
    /// and the refresh button is disabled before the coroutine starts. This stops a second refresh
    /// from spawning cards into an already used slot.
    /// </summary>
    public void ShowUI()
    {
        RefNumUI();
        Clear();

        var nButtonRefresh = m_UIInfo.m_Button_Refresh.GetComponent<UIButton>();
        if (nButtonRefresh != null) nButtonRefresh.isEnabled = false;
        // The coroutine runs on Mgr.Instance rather than on this panel object.
        Mgr.Instance.StartCoroutine(StartPlayEnemyList());
    }

    public IEnumerator StartPlayEnemyList()
    {
        // Each server entry supplies an add-value id and a dungeon id. Cards past the third are
        // rejected by the bounds check in ShowNoManLandInfo.
        foreach (var kv in UnitySystemConf.SystemData.m_NomanlandEctypeInfo)
        {
            yield return new WaitForSeconds(fPopUpTime);
            ShowNoManLandInfo(kv.m_ucAddValueID, (int)kv.m_uiEctypeId);
        }
        yield return new WaitForSeconds(fPopUpTime);

        // The extra wait means the refresh button comes back one interval after the last card
        // appears.
        UIButton ub = m_UIInfo.m_Button_Refresh.GetComponent<UIButton>();
        if (ub != null) ub.isEnabled = true;
    }

    /// <summary>
    /// Clones the entry-card template, places it in the next row of pos, and fills it from the
    /// dungeon, monster, model and add-value configs. n is the add-value id and nEctypeID the
    /// dungeon id.
    /// </summary>
    public void ShowNoManLandInfo(int n, int nEctypeID)
    {
        if (ro == null)
            return;

        GameObject temp = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_EctypeEnter);
        CNoManLand.UINoManLandInfo nomanlandinfoUI = temp.GetComponent<CNoManLand.UINoManLandInfo>();

        // Next(0, 2) returns 0 or 1, so only the first two anchors of each row are ever used,
        // chosen at random.
        int mirroIndex = ro.Next(0, 2);

        if (EctypeNoManLandInfoIndex >= pos.Length)
        {
            ILog.Warn("EctypeNoManLandInfoIndex = "+ EctypeNoManLandInfoIndex);
            return;
        }
        // The row comes from the slot counter and the column from the random pick; for the second
        // card this is pos[1][0] or pos[1][1].
        temp.transform.parent = pos[EctypeNoManLandInfoIndex][mirroIndex].transform;

        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = Vector3.zero;
        temp.SetActive(true);
        m_GetNoManLandInfoInfos.Add(temp, EctypeNoManLandInfoIndex);
        // From here on the counter holds the one-based slot of this card: the first card reads 1,
        // which is why the difficulty checks and name-colour key below compare against 1..3.
        EctypeNoManLandInfoIndex++;
        
        CData_EctypeCfg_Element mEctypeCfgdata = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
        if (!mEctypeCfgdata.GetError())
        {
            int mMonsterID = 0;
            // A monster id is parsed only for dungeons whose difficulty field equals the No Man's
            // Land mode. Other dungeons keep id 0 for the monster lookup.
            if ((int)EctypeMOdeType.EctypeMode_NomanLand == mEctypeCfgdata.m_EctypeDifficulty)
            {
                // Splits on either '=' or '>'. "a;b=>c" gives ["a;b", "", "c"]; the first part is
                // then split on ';' and its first field, a, is parsed as the monster id. int.Parse
                // throws on a non-numeric field.
                string[] sEctypeGroupDescripts = mEctypeCfgdata.m_EctypeGroupDescript.Split('=', '>');//分组
                if (sEctypeGroupDescripts.Length >= 2)
                {
                    string[] sEctypeGroupDescript = sEctypeGroupDescripts[0].Split(';');//分组;怪物;奖励;概率
                    if (sEctypeGroupDescript.Length >= 2)
                    {
                        mMonsterID = int.Parse(sEctypeGroupDescript[0]);
                    }
                }
            }
         
            CData_Monster_Element pMonster = CData_Monster.GetInstance().GetValue_ByID(mMonsterID);
            if (!pMonster.GetError())
            {
                CData_MonsterModle_Element pMonsterModle = CData_MonsterModle.GetInstance().GetValue_ByModleID(pMonster.m_ModleID);
                if (pMonsterModle.GetError())
                {
                    ILog.WarnFormat("error---cannot find id=<{0}> monster", mMonsterID);
                    return;
                }
                string sAtlas = string.Empty;
               
                // Chooses the icon atlas by a substring of the head sprite name; for other names
                // no atlas is picked by name.
                if (pMonsterModle.m_HeadPic.Contains("mon_"))
                {
                    sAtlas = "newUIsource_Icon6";
                }
                else if (pMonsterModle.m_HeadPic.Contains("HeroHead"))
                {
                    sAtlas = "newUIsource_Icon4";
                }
                // The loop skips destroyed atlas entries and stops at the first name match.
                foreach (UIAtlas atlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
                {
                    if (atlas)
                    {
                        if (atlas.name == sAtlas)
                        {
                            nomanlandinfoUI.m_Sprite_MonsterHead.atlas = atlas;
                            break;
                        }
                    }
                }
                nomanlandinfoUI.m_Sprite_MonsterHead.spriteName = pMonsterModle.m_HeadPic;
                nomanlandinfoUI.m_Label_MonsterLv.text = pMonster.m_Level.ToString();
            }

            CData_EctypeNoManLandAddValueCfg_Element NoManLandAddValueCfgdata = CData_EctypeNoManLandAddValueCfg.GetInstance().GetValue_ByAddValueID(n);
            if (!NoManLandAddValueCfgdata.GetError())
            {
                string lableText = NoManLandAddValueCfgdata.m_AddValueText + pMonster.m_Name;
                // The config key uses the one-based slot, so the first card reads
                // "NoManLandEctypeNameCalar1". When the key exists its value wraps the name in a
                // colour tag closed by "[-]".
                string nameCalarText = "NoManLandEctypeNameCalar" + EctypeNoManLandInfoIndex;
                CData_ParameterConfig_Element nameCalardata = CData_ParameterConfig.GetInstance().GetValue_ByIndex(nameCalarText);
                if (!nameCalardata.GetError())
                {
                    lableText = "[" + nameCalardata.m_Value + "]" + lableText + "[-]";
                }
                nomanlandinfoUI.m_Label_MonsterName.text = lableText;
            }
            // Only the frame and difficulty label that match this card's one-based slot stay
            // visible.
            nomanlandinfoUI.m_Sprite_DiffFram_1.gameObject.SetActive(1 == EctypeNoManLandInfoIndex);
            nomanlandinfoUI.m_Sprite_DiffFram_2.gameObject.SetActive(2 == EctypeNoManLandInfoIndex);
            nomanlandinfoUI.m_Sprite_DiffFram_3.gameObject.SetActive(3 == EctypeNoManLandInfoIndex);
            nomanlandinfoUI.m_Label_MonsterDiffText_1.gameObject.SetActive(1 == EctypeNoManLandInfoIndex);
            nomanlandinfoUI.m_Label_MonsterDiffText_2.gameObject.SetActive(2 == EctypeNoManLandInfoIndex);
            nomanlandinfoUI.m_Label_MonsterDiffText_3.gameObject.SetActive(3 == EctypeNoManLandInfoIndex);
            UIEventListener.Get(nomanlandinfoUI.m_Button_EctypeEnter).onClick = OnBtnEnter;
            // One is subtracted so that the stored slot is zero-based: the first card's button
            // maps to 0.
            m_GetNoManLandBtnInfos.Add(nomanlandinfoUI.m_Button_EctypeEnter, EctypeNoManLandInfoIndex - 1);

        }
    }
    private void OnBtnEnter(GameObject go)
    {
        // The dictionary indexer throws if the clicked object was never registered by
        // ShowNoManLandInfo.
        int nEctypeslocalion = m_GetNoManLandBtnInfos[go];
        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLANDINFO, nEctypeslocalion, true);
    }

    //请求前十有名排名
    private void SendMsgGetRankList() 
    {
        var msg = new C2SMsgReqNomanlandRank();
        // Requests the rank list with base info. The entries shown by CreateNomanlandRankInfo come
        // from m_NomanlandScoreBaseInfos.
        msg.m_bBaseInfo = true;
        object[] parameter = { msg };
        AppInvoker.CallServer((int)ClientMessageDefine.CMSG_NOMANLAND_RANK, parameter); 
    }

    //刷新时间了，检测服务器是否需要重新请求副本
    private void CalTime()
    {
        // Runs about once per second from Update; the time is converted from server time to the
        // server's zone.
        DateTime curDateTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

        // Fires only when the second-by-second check lands on exactly StartTime:00:01, for example
        // 12:00:01 with the default start.
        if (curDateTime.Hour == NoManLandStartTime && curDateTime.Minute == 0 && curDateTime.Second == 1 ) 
        {//发送请求，服务器要一点时间处理开启状态
            SendGetNomanlandInfoMsg();
        }

        // Inside the window the activity widgets are shown. Outside it the closed notice is shown
        // and all cards are destroyed, so reopening later gets new cards from ActiveComplete.
        if (IsInActTime())
        {
            m_UIInfo.m_NoManland_OutTime.SetActive(false);
            m_UIInfo.m_GameObject_Time.SetActive(true);
            m_UIInfo.m_GameObject_Score.SetActive(true);
            m_UIInfo.m_GameObject_EctypeEnterPos.SetActive(true);
            m_UIInfo.m_GameObject_Refresh.SetActive(true);
        }
        else 
        {
            m_UIInfo.m_NoManland_OutTime.SetActive(true);
            m_UIInfo.m_GameObject_Time.SetActive(false);
            m_UIInfo.m_GameObject_Score.SetActive(false);
            Clear();
            m_UIInfo.m_GameObject_EctypeEnterPos.SetActive(false);
            m_UIInfo.m_GameObject_Refresh.SetActive(false);
        }
    }

    /// <summary>
    /// The window is half-open on hours: with the defaults 12 and 22, 11:59 is false, 12:00 is
    /// true, 21:59 is true and 22:00 is false. Minutes are ignored.
    /// </summary>
    public bool IsInActTime()
    {
        bool ret = true;
        DateTime stdCurTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

        if (ret)
        {
            if (stdCurTime.Hour < NoManLandStartTime || stdCurTime.Hour >= NoManLandEndTime)
            {
                ret = false;
            }
        }

        return ret;
    }

    float fTimeTemp = 0f;
    /*
    * 重写刷新接口，一般用于显示随时间变化的值，一般是倒计时
    */
    public override void Update()
    {
        // Limits CalTime to roughly one call per second instead of one per frame. fTimeTemp starts
        // at 0, so the first check runs once Time.time passes 1 second.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}
