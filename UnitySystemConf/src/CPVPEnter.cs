/*
 * Builds the PvP entry screen. When the frame is created, one choice card is made per activity
 * type and indexed both by type (pvpList) and by its button (m_GetPVPEnterBtns). Each activation
 * refreshes those cards from UnitySystemConf.SystemData and starts the countdown in the top label.
 * Clicking a card maps its button back to a type, and GoToPVPEnter sends the matching server
 * request and opens the next frame. Server replies come back through S2CGetPVP and the S2CMsg
 * handlers, which store opponent and ranking dictionaries here for other panels to read; ranking
 * replies chain further requests until every page has arrived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Full-screen panel kept in history. Its ranking and opponent dictionaries are replaced wholesale
/// by server replies rather than merged.
/// </summary>
internal class CPVPEnter : UIBasePanel
{
    /// <summary>
    /// Count of cards placed so far; AddBtnUI uses it to space each new card horizontally.
    /// </summary>
    private int m_nPVPChoiceInfoNum;

    public int m_nPVPActTyp = -1;

    public static CPVPEnter pvpEnter;

    private UI_PVPEnterUI m_GetPVPEnterInfo;

    /// <summary>
    /// Static and overwritten by every AddBtnUI call, so after InitView it refers to the last card
    /// made; per-type cards are looked up through pvpList instead.
    /// </summary>
    private static UI_PVPChoiceUI m_uiPVPChoiceInfo;

    public GameObject mUI_GetPVPEnter;

    public Dictionary<int, PoolHeroDataDB> m_CompetitorInfos = new Dictionary<int, PoolHeroDataDB>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_CompetitorInfos_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// Opponents for the multi-hero and group battle modes; both reply handlers overwrite this same
    /// dictionary.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_CompetitorInfos_Simple_MoerHero = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// First of five ranking pages filled in order by the chained eGPT_TopTen replies in S2CGetPVP;
    /// the rank list opens only after the fifth page arrives.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen0Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen1Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen2Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen3Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen4Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// Same chain for the points ranking; the pages after this one are requested with types 10 to
    /// 13.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen0Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen1Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen2Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen3Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen4Infos = new Dictionary<int, PoolHeroDataDB_Simple>();

    public PoolHeroDataDB m_CompetitorInfo_MoreHero = new PoolHeroDataDB();

    public List<int> m_listMoreHeroFirstTeam = new List<int>();

    public List<int> m_listMoreHeroSecondTeam = new List<int>();

    public List<int> m_listMoreHeroFirstTeam_Enemy = new List<int>();

    public List<int> m_listMoreHeroSecondTeam_Enemy = new List<int>();

    /// <summary>
    /// Maps each card's button back to its activity type for OnBtnCloose.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPVPEnterBtns = new Dictionary<GameObject, int>();

    public Dictionary<int, UI_PVPChoiceUI> pvpList = new Dictionary<int, UI_PVPChoiceUI>();

    /// <summary>
    /// Prefix of the cup sprite name, with the activity type number appended: type 2 gives
    /// yongye_jjc_cup_02.
    /// </summary>
    private string strKey = "yongye_jjc_cup_0";

    /// <summary>
    /// Time.time of the last countdown refresh in Update.
    /// </summary>
    private float fTimeTemp;

    /// <summary>
    /// Daily cap used to show the remaining rank challenges as left/max.
    /// </summary>
    private static int m_nMaxChallengeNum = 5;

    /// <summary>
    /// Set once the title's original position is cached, so SetScreenAdapt offsets from the base
    /// position instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt;

    private Vector3 m_TopTitleVec3;

    /// <summary>
    /// Localised word for day used in the countdown; it stays empty if the attribute lookup fails.
    /// </summary>
    private string strDay = string.Empty;

    public CPVPEnter(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        // Registering in the static field makes this the instance that Instance() and the reply
        // handlers reach.
        pvpEnter = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Lazily builds the panel with the PvP entry frame id and prefab when no instance has been
    /// registered yet.
    /// </summary>
    public static CPVPEnter Instance()
    {
        if (pvpEnter == null)
        {
            pvpEnter = new CPVPEnter(FrameID.FRAME_PVPENTER, Enum_PrefabName.UI_PVPEnter, eUIPrioType.Prio_Default);
        }

        return pvpEnter;
    }

    protected override void InitView()
    {
        mUI_GetPVPEnter = FrameObj;
        m_GetPVPEnterInfo = mUI_GetPVPEnter.GetComponent<UI_PVPEnterUI>();
        m_nPVPChoiceInfoNum = 0;
        // Runs for every type from AT_Rank up to but not including At_End, so types 1 and 2 get
        // cards; At_ThePeak is 4 and gets no card here.
        for (int nActType = (int)ActivitiesType.AT_Rank; nActType < (int)ActivitiesType.At_End; nActType++)
        {
            AddBtnUI(nActType);
        }

        UIEventListener.Get(m_GetPVPEnterInfo.m_Button_close).onClick = Close;
        UIEventListener.Get(m_GetPVPEnterInfo.m_Famous).onClick = OnBtnOpenHallFame;

        // Called only after the view component is bound, because SetScreenAdapt returns early
        // while it is null.
        SetScreenAdapt();
        CData_AttributeName_Element mAttributeName_Day = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!mAttributeName_Day.GetError())
        {
            strDay = mAttributeName_Day.m_Name;
        }
    }

    public override void SetScreenAdapt()
    {
        if (m_GetPVPEnterInfo == null)
        {
            return;
        }
        ScreenAdapt mScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With camera field-of-view adaptation, the title keeps its prefab position.
        if (mScreenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_GetPVPEnterInfo.m_TopTitle.transform.localPosition;
        }
        float x = m_TopTitleVec3.x;
        // Only y moves. A base y of 300 with m_fAdaptDeltaY of 20 places the title at 320 on every
        // call, never 340.
        float y = m_TopTitleVec3.y + mScreenAdapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_GetPVPEnterInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    private void OnBtnOpenHallFame(GameObject go)
    {
        // Below level 10 the hall of fame is refused with tip 11017, and no request is sent.
        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017, null);
            return;
        }
        Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SendGetHallFameInfoMsg();
    }

    public void RefreshHallFrameRed()
    {
        if (m_GetPVPEnterInfo != null)
        {
            // The red dot shows while fewer than 5 kudos have been given and the player is at
            // least level 10, the same level gate as OnBtnOpenHallFame.
            m_GetPVPEnterInfo.m_Sprite_Famous.gameObject.SetActive((SystemGlobal.m_activity.m_ucGiveKudoCnt < 5 && UnitySystemConf.SystemData.m_ucLevel >= 10));
        }
    }

    public void Close(GameObject go)
    {
        // Deactivates first so the PvP atlas is released before the UI manager returns to the
        // previous link.
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(FrameID.FRAME_PVPENTER, string.Empty);
        UI_CityMainLogic.Instance().ShowCanGetReward();
    }

    public void AddBtnUI(int nActType)
    {
        GameObject uiObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PVPChoice, null);
        uiObj.SetActive(true);
        m_uiPVPChoiceInfo = uiObj.GetComponent<UI_PVPChoiceUI>();

        // Cards are parented to the panel and spaced 350 units apart: the first at x = -400, the
        // second at x = -50.
        uiObj.transform.parent = m_GetPVPEnterInfo.m_sPanel.transform;
        uiObj.transform.localScale = Vector3.one;
        uiObj.transform.localPosition = new Vector3(-400 + m_nPVPChoiceInfoNum * 350f, 0f, 0f);
        m_nPVPChoiceInfoNum++;

        m_uiPVPChoiceInfo.m_GameObject_PVPTypeRank.SetActive(nActType == (int)ActivitiesType.AT_Rank);
        // The multi-hero badge shows only while the reward record is below 7; UpdateView
        // re-applies the same rule.
        m_uiPVPChoiceInfo.m_GameObject_PVPTypeMoreHero.SetActive(nActType == (int)ActivitiesType.AT_MoreHero
                                                                && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);

        string _key = strKey + nActType;
        string _shadow = "yongye_jjc_bg5";

        UIDyAtlas.Instance.SetAtlas(m_uiPVPChoiceInfo.m_Sprite_cup, Enum_PrefabName.UI_Atlas_PVP, _key, null);
        UIDyAtlas.Instance.SetAtlas(m_uiPVPChoiceInfo.m_Sprite_shadow1, Enum_PrefabName.UI_Atlas_PVP, _shadow, null);
        UIDyAtlas.Instance.SetAtlas(m_uiPVPChoiceInfo.m_Sprite_shadow2, Enum_PrefabName.UI_Atlas_PVP, _shadow, null);
        // Dictionary.Add throws on a repeated key, so each type can be added only once per panel
        // instance, and a second InitView on the same instance would throw here.
        pvpList.Add(nActType, m_uiPVPChoiceInfo);
        m_GetPVPEnterBtns.Add(m_uiPVPChoiceInfo.m_Button_PVP, nActType);

        UIEventListener.Get(m_uiPVPChoiceInfo.m_Button_PVP).onClick = OnBtnCloose;
    }

    /// <summary>
    /// Guide lookups pass the activity type as text. int.Parse throws on a non-numeric id; unknown
    /// numeric types fall back to the base lookup.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        if (pvpList != null && pvpList.ContainsKey(int.Parse(id)))
        {
            return pvpList[int.Parse(id)];
        }
        else
        {
            return base.GetGuideComponent(id, name);
        }
    }

    public void UpdateView()
    {
        RefreshHallFrameRed();

        CData_AttributeName_Element mAttributeName_PvPSeason = DataHelper.GetValue_ByIndex_AttributeName("PvPSeason");
        if (!mAttributeName_PvPSeason.GetError())
        {
            // Replaces %d in the season text with the current rank match number.
            m_GetPVPEnterInfo.m_Label_PVP_Season.text = SystemTextManager.ModifyString(
                mAttributeName_PvPSeason.m_Name
                , "%d"
                , new object[] { UnitySystemConf.SystemData.m_uiRankMatchNum});
        }

        foreach (KeyValuePair<int, UI_PVPChoiceUI> nKayValue in pvpList)
        {
            // mRank stays 0 unless the AT_Rank branch sets it before the rank label below is
            // filled.
            int mRank = 0;
            int mActType = nKayValue.Key;
            UI_PVPChoiceUI m_PVPChoiceInfo = nKayValue.Value;
            if (mActType == (int)ActivitiesType.AT_Rank)
            {
                mRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                // For example, 2 challenges used gives 5 - 2 = 3 and the label 3/5.
                int leftNum = m_nMaxChallengeNum - UnitySystemConf.SystemData.m_ucPVPCount;
                m_PVPChoiceInfo.m_Label_LastTime.text = leftNum.ToString() + "/" + m_nMaxChallengeNum.ToString();

                // The red dot shows when challenges remain or when the PvP shop has its own red
                // point.
                bool isRedPointShow = UnitySystemConf.SystemData.m_ucPVPCount < 5 || UIShop.RedPointShow(UIShop.ShopSource.PvP);
                m_PVPChoiceInfo.m_Sprite_PVPRedPoint.gameObject.SetActive(isRedPointShow);

                m_PVPChoiceInfo.m_GameObject_DoubleMark.SetActive(false);

                m_PVPChoiceInfo.m_Label_PVPmoreTroop.gameObject.SetActive(false);
            }

            // Filled for every card, with a non-zero rank replacing the configured text. For
            // AT_MoreHero, mRank is assigned only after this block, so that card shows the
            // configured text.
            CData_AttributeName_Element mAttributeName_RankNum = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction" + 0);
            if (!mAttributeName_RankNum.GetError())
            {
                string mRankString = mAttributeName_RankNum.m_Name;
                if (mRank != 0)
                {
                    mRankString = mRank.ToString();
                }

                m_PVPChoiceInfo.m_Label_RankNum.text = mRankString;
            }

            if (mActType == (int)ActivitiesType.AT_MoreHero)
            {
                mRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                int leftNum = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum;
                m_PVPChoiceInfo.m_Label_LastTimePvpMoreHero.text = leftNum.ToString();
                // Level 18 gates the multi-hero card: below it the attempt count and button are
                // hidden and the level-limit label shows. GoToPVPEnter checks the same level.
                m_PVPChoiceInfo.m_Label_LastTimePvpMoreHero.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 18);
                m_PVPChoiceInfo.m_Label_LastTimePvpMoreHeroText.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 18);

                m_PVPChoiceInfo.m_Label_LvLimit.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < 18);
                m_PVPChoiceInfo.m_Button_PVP.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 18);

                // The red dot needs attempts left, a reward record below 7, and a server hour
                // other than 5.
                bool isRedPointShow = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum > 0
                                        && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7
                                        && CTools.Instance().GetServerTm().Hour != 5;
                m_PVPChoiceInfo.m_Sprite_PVPRedPoint.gameObject.SetActive(isRedPointShow);

                m_PVPChoiceInfo.m_GameObject_PVPTypeMoreHero.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);

                m_PVPChoiceInfo.m_Label_PVPmoreTroop.gameObject.SetActive(false);

                // Double-reward row for activity id 4. The mark shows if any configured weekday
                // equals today and the multiplier is not 1; for example, weeks {6,7} with
                // multiplier 2 on day 6 sets it.
                CData_ActiveDouble_Element mDoubleInfo = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4); 
                int curWeek = GameUtility.GetInstance().GetWeekDayToday();
                bool isDouble = false;
                if (!mDoubleInfo.GetError())
                {
                    for (int i = 0; i < mDoubleInfo.m_Week.Length; i++)
                    {
                        isDouble |= (mDoubleInfo.m_Week[i] == curWeek) && (mDoubleInfo.m_Multiple != 1f);
                    }

                }

                m_PVPChoiceInfo.m_GameObject_DoubleMark.SetActive(isDouble);
            }

            // The peak card shows as coming soon, with its button and count hidden and an
            // introduction text whose literal /n sequences become line breaks.
            if (mActType == (int)ActivitiesType.At_ThePeak)
            {
                m_PVPChoiceInfo.gameObject.SetActive(true);
                m_PVPChoiceInfo.m_Button_PVP.gameObject.SetActive(false);
                m_PVPChoiceInfo.m_GameObject_LastTime.SetActive(false);
                m_PVPChoiceInfo.m_Label_ComingSoon.gameObject.SetActive(true);

                m_PVPChoiceInfo.m_GameObject_DoubleMark.SetActive(false);

                m_PVPChoiceInfo.m_Label_PVPmoreTroop.gameObject.SetActive(true);
                CData_AttributeName_Element mAttributeName_PVPMoreTroopIntroduce = DataHelper.GetValue_ByIndex_AttributeName("PVPMoreTroopIntroduce");
                if (!mAttributeName_PVPMoreTroopIntroduce.GetError())
                {
                    m_PVPChoiceInfo.m_Label_PVPmoreTroop.text = mAttributeName_PVPMoreTroopIntroduce.m_Name.Replace("/n", "\n");
                }
            }

            // Sprites are re-applied on every refresh because DeActive releases the PvP atlas.
            string _key = strKey + mActType;
            string _shadow = "yongye_jjc_bg5";

            UIDyAtlas.Instance.SetAtlas(m_PVPChoiceInfo.m_Sprite_cup, Enum_PrefabName.UI_Atlas_PVP, _key, null);
            UIDyAtlas.Instance.SetAtlas(m_PVPChoiceInfo.m_Sprite_shadow1, Enum_PrefabName.UI_Atlas_PVP, _shadow, null);
            UIDyAtlas.Instance.SetAtlas(m_PVPChoiceInfo.m_Sprite_shadow2, Enum_PrefabName.UI_Atlas_PVP, _shadow, null);
        }
    }

    public void OnBtnCloose(GameObject go)
    {
        // The indexer throws KeyNotFoundException for any object not registered by AddBtnUI.
        int mActType = m_GetPVPEnterBtns[go];
        GoToPVPEnter((ActivitiesType)mActType);
    }

    /// <summary>
    /// AT_Start and AT_Rank share the value 1, so the AT_Start case in GoToPVPEnter handles the
    /// rank card. At_End bounds the card loop in InitView.
    /// </summary>
    public enum ActivitiesType
    {
        AT_Start = 1,

        AT_Rank = 1,

        AT_MoreHero = 2,

        At_End = 3,

        At_ThePeak = 4,
    }

    public void GoToPVPEnter(ActivitiesType enActType)
    {
        switch (enActType)
        {
            // Below level 18 the multi-hero mode shows tip 10089. Otherwise the opponent request
            // goes out and the frame opens; ShowEnemy runs later, from S2CMsgGetMoreHeroPVP.
            case ActivitiesType.AT_MoreHero:
                if (UnitySystemConf.SystemData.m_ucLevel < 18)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10089, null);
                    return;
                }
                SendGetPVPMoreHeroMsg();
                Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO, null, true, eUIPrioType.Prio_Default);
                break;
            case ActivitiesType.AT_Start:
                // Requests type 3 for the rank activity, then opens the rank frame with false as
                // its argument.
                SendGetPVPMsg(3);
                Mgr.UI.Active(FrameID.FRAME_PVPRANKACT, (object)false);
                break;
            case ActivitiesType.At_ThePeak:
                break;
            default:
                break;
        }
    }

    public void SendGetPVPMoreHeroMsg()
    {
        CSMsgRequestMultiPvpOpponent mReqPVPREQUESTOPPONENT = new CSMsgRequestMultiPvpOpponent();
        object[] parameters = new object[1] { mReqPVPREQUESTOPPONENT };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT, parameters);
    }

    public void SendGetGroupBattleHeroMsg()
    {
        CSMsgRequestGroupBattleOpponent mReqPVPREQUESTOPPONENT = new CSMsgRequestGroupBattleOpponent();
        object[] parameters = new object[1] { mReqPVPREQUESTOPPONENT };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_OPPONENT, parameters);
    }

    /// <summary>
    /// Replaces the multi-hero opponents and has the multi-hero panel redraw them.
    /// </summary>
    public void S2CMsgGetMoreHeroPVP(CSMsgResponseMultiPvpOpponent s)
    {
        m_CompetitorInfos_Simple_MoerHero = s.m_PlayerInfosB_Simple;
        Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowEnemy();
    }

    /// <summary>
    /// Stores group battle opponents in the same field without refreshing any panel.
    /// </summary>
    public void S2CMsgGetGroupBattle(CSMsgResponseGroupBattleOpponent s)
    {
        m_CompetitorInfos_Simple_MoerHero = s.m_PlayerInfosB_Simple;
    }

    /// <summary>
    /// uiAccountID stays 0 unless a specific player is requested.
    /// </summary>
    public void SendGetPVPMsg(byte bType, uint uiAccountID = 0)
    {
        C2SMsgGetPVP mGetPVPReq = new C2SMsgGetPVP();
        mGetPVPReq.m_ucType = bType;
        mGetPVPReq.m_uiAccountID = uiAccountID;
        object[] parameters = new object[1] { mGetPVPReq };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_GetPVP, parameters);
    }

    /// <summary>
    /// Dispatches on the reply type. The TopTen and PointTopTen cases form request chains: each
    /// reply stores its page and asks for the next type, and the last page opens the common rank
    /// list.
    /// </summary>
    public void S2CGetPVP(SCMsgGetPVP s)
    {
        switch ((SCMsgGetPVP.PVPType)s.m_ucType)
        {
            case SCMsgGetPVP.PVPType.eGPT_Self:
                break;
            case SCMsgGetPVP.PVPType.eGPT_PlayerInRank:
                // An empty player lookup shows tip 10091 and leaves the player info frame closed.
                if (s.m_PlayerInfosB_Simple.Count == 0)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10091, null);
                    return;
                }

                Mgr.UI.Active(FrameID.FRAME_PLAYERINFO);
                // Only the first entry is used; the loop breaks after it.
                foreach (KeyValuePair<int, PoolHeroDataDB_Simple> nKayValue in s.m_PlayerInfosB_Simple)
                {
                    CPlayerInfo.Instance().InitData(nKayValue.Key, nKayValue.Value, true);
                    break;
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_CanAttack:
                // Rank opponents replace the old set before CPVPRankAct redraws them and flags new
                // reports when m_BattleReportFlag is 1.
                m_CompetitorInfos_Simple = s.m_PlayerInfosB_Simple;
                CPVPRankAct.Instance().ShowEnemy();
                CPVPRankAct.Instance().ShowBattleReportNew(UnitySystemConf.SystemData.m_BattleReportFlag == 1);
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen0:
                m_TopTen0Infos = s.m_PlayerInfosB_Simple;
                // When the hall of fame asked for this page, it receives the first page only and
                // the chain stops; otherwise the ranking chain continues with type 5. The flag is
                // cleared either way, so the next request defaults to the ranking chain.
                bool _isFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame;
                if (_isFame)
                {
                    Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = m_TopTen0Infos;
                    Mgr.UI.Active(FrameID.FRAME_HALLFAME);
                }
                else
                {
                    Instance().SendGetPVPMsg(5);
                }
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame = false;
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen1:
                m_TopTen1Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(6);
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen2:
                m_TopTen2Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(7);
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen3:
                m_TopTen3Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(8);
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen4:
                m_TopTen4Infos = s.m_PlayerInfosB_Simple;
                Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_PVP);
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen0:
                m_PointTopTen0Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(10);
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen1:
                m_PointTopTen1Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(11);
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen2:
                m_PointTopTen2Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(12);
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen3:
                m_PointTopTen3Infos = s.m_PlayerInfosB_Simple;
                Instance().SendGetPVPMsg(13);
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen4:
                m_PointTopTen4Infos = s.m_PlayerInfosB_Simple;
                Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_PVPPoint);
                break;
            default:
                break;
        }
    }

    protected override void ActiveComplete()
    {
        // InitRes calls OnLoadComplete directly, so base activation, UpdateView and the first
        // CalTime all run before the backgrounds below are set.
        InitRes();

        //设置背景图
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_bgc1, Enum_PrefabName.UI_Atlas_PVP, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_bgc2, Enum_PrefabName.UI_Atlas_PVP, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_Title1, Enum_PrefabName.UI_Atlas_PVP, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_Title2, Enum_PrefabName.UI_Atlas_PVP, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_Title3, Enum_PrefabName.UI_Atlas_PVP, string.Empty, null);
    }

    void InitRes()
    {
        OnLoadComplete(null);
    }

    void OnLoadComplete(GameObject go)
    {
        base.ActiveComplete();
        UpdateView();

        CalTime();
    }

    public override void DeActive()
    {
        // The atlas is released only while the panel is active, so calling DeActive on an inactive
        // panel releases nothing.
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_PVP, null, true);
        }

        base.DeActive();
    }

    public override void Destory()
    {
        base.Destory();
    }

    void CalTime()
    {
        // Once the rank match flag is non-zero the countdown is blank; CalTime sets that flag
        // itself when the count reaches zero.
        if (UnitySystemConf.SystemData.m_ucRankMatchFlag != 0)
        {
            m_GetPVPEnterInfo.m_Label_PVP_Lefttime.text = string.Empty;
            return;
        }

        // Counts down to 20:00 on Sunday, server time. DayOfWeek gives Sunday as 0, so mDay is the
        // days left until Sunday: Monday 6, Saturday 1, Sunday 0.
        DateTime pTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        int day = (int)pTime.DayOfWeek;
        int mDay = 7 - day < 7 ? 7 - day : 0;
        int mHour = 0;
        // Before 20:00 the target falls within today's count: at Saturday 15:30:10 this gives 1
        // day 04:29:49.
        if (20 > pTime.Hour)
        {
            mHour = 19 - pTime.Hour;
        }
        else
        {
            // 43 is 24 + 20 less the hour counted by minutes and seconds, so at 22:xx this gives
            // 21 full hours until 20:00 the next day.
            mHour = 43 - pTime.Hour;
            // After 20:00 the hours already reach into the next day, so one day is taken off, and
            // Sunday evening wraps to 6 days.
            if (mDay == 0)
            {
                mDay = 6;
            }
            else
            {
                mDay -= 1;
            }
        }
        int mMinute = 59 - pTime.Minute;
        // Seconds count down from 59, so the display reaches 00:00:00 at the target time.
        int mSecond = 59 - pTime.Second;
        string timeLeft = string.Empty;

        // Days are shown only when non-zero, and each time field is padded to two digits.
        if (mDay >= 0)
        {
            if (mDay > 0)
            {
                timeLeft = mDay + " " + strDay + " ";
            }
            if (mHour < 10)
            {
                timeLeft = timeLeft + "0" + mHour.ToString() + ":";
            }
            else
            {
                timeLeft = timeLeft + mHour.ToString() + ":";
            }
            if (mMinute < 10)
            {
                timeLeft = timeLeft + "0" + mMinute.ToString() + ":";
            }
            else
            {
                timeLeft = timeLeft + mMinute.ToString() + ":";
            }
            if (mSecond < 10)
            {
                timeLeft = timeLeft + "0" + mSecond.ToString();
            }
            else
            {
                timeLeft = timeLeft + mSecond.ToString();
            }
        }
        m_GetPVPEnterInfo.m_Label_PVP_Lefttime.text = timeLeft;

        // Reaching exactly 0:00:00 sets the flag, so later calls blank the label.
        if (mDay == 0 && mHour == 0 && mMinute == 0 && mSecond == 0)
        {
            UnitySystemConf.SystemData.m_ucRankMatchFlag = 1;
        }
    }

    public override void Update()
    {
        base.Update();
        // Throttles the countdown and the refresh check to roughly once per second.
        if ((Time.time - fTimeTemp) > 1f)
        {
            CalTime();
            fTimeTemp = Time.time;
            // Looks 15 seconds back, so the PvP info refresh is sent when server time reads
            // 18:00:15.
            int _tempTime = (int)CTools.Instance().GetSeverTime() - 15;
            DateTime pTime = CTools.Instance().TransTimeToServerZone(_tempTime);
            if (pTime.Hour == 18 && pTime.Minute == 0 && pTime.Second == 0)
            {
                GameAllEx.Instance.SendGetPvpInfoMsg();
            }
        }
    }

    /// <summary>
    /// Empties the four team id lists; the opponent dictionaries are left as they are.
    /// </summary>
    public void Clear()
    {
        m_listMoreHeroFirstTeam.Clear();
        m_listMoreHeroSecondTeam.Clear();
        m_listMoreHeroFirstTeam_Enemy.Clear();
        m_listMoreHeroSecondTeam_Enemy.Clear();
    }
}
