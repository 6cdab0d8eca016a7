/*
 * Shows a union PvP ranking window with four tabs: union ranking, player ranking, union rewards
 * and player rewards. Active or a tab button stores the tab in CurRankType and calls BtnState.
 * BtnState toggles buttons and sections, then either sends a server request or builds reward rows
 * from local table data. Server replies come back through ReceiveMsgGetRankList, or through
 * outside callers of CreateUnionPersonRank, and are turned into cloned row objects. Each row is
 * tracked in m_rankList and destroyed again before every rebuild and on DeActive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CUnionPvpRank : UIBasePanel
{
    /// <summary>
    /// Component fetched from FrameObj in InitView; every other method reads the templates, buttons
    /// and labels through it, so nothing here works before InitView has run.
    /// </summary>
    public UI_UnionPvPRankUI m_UIInfo;
    /// <summary>
    /// The numeric values match CurRankType and the button handlers: 0 and 2 show the union
    /// section, 1 and 3 show the personal section.
    /// </summary>
    public enum enRankType
    {
        RT_Union = 0,
        RT_Player,
        RT_UnionReward,
        RT_PlayerReward,
    }
    /// <summary>
    /// Owns every row cloned by the Create methods; ClearrankListUI destroys them all, so a clone
    /// that is not added here would survive a tab switch.
    /// </summary>
    public List<GameObject> m_rankList = new List<GameObject>();
    /// <summary>
    /// Attached at runtime to the union row template in InitView, so each clone made by Instantiate
    /// carries its own copy with the label references (Unity remaps references that point inside
    /// the copied hierarchy to the clone's objects).
    /// </summary>
    public class RankInfo : MonoBehaviour
    {
        //排名
        public UILabel m_Label_UnionName;
        public UILabel m_Label_UnionLvNum;

        public UILabel m_Label_UnionRankNum;
        public UILabel m_Label_UnionRankNum1;
        public UILabel m_Label_UnionRankNum2;

        public UILabel m_Label_UnionSDec;
        public UILabel m_Label_UnionScore;
        public UISprite m_Sprite_UnionIcon;
        public UISprite m_Sprite_UnionFrame;

        //排名
        public UILabel m_Label_UnionLeader;
        public UILabel m_Label_UnionLeaderName;

    }
    /// <summary>
    /// Attached to the reward row template in InitView; RefreshRewardInfo fills the clones and
    /// parents reward icons under m_GameObject_UnionRankMainRewardPos.
    /// </summary>
    public class RankRewardInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionRankMainRewardNum;
        public UILabel m_Label_UnionRankMainRewardNum1;
        public UILabel m_Label_UnionRankMainRewardNum2;
        public GameObject m_GameObject_UnionRankMainRewardPos;

    }
    /// <summary>
    /// Player row variant attached to the personal row template; InitView points the name and level
    /// fields at the same labels as the person-name and person-level fields.
    /// </summary>
    public class RankInfo2 : MonoBehaviour
    {
        //排名
        public UILabel m_Label_UnionPersonName;
        public UILabel m_Label_UnionPersonLvNum;

        public UILabel m_Label_UnionName;
        public UILabel m_Label_UnionLvNum;

        public UILabel m_Label_UnionRankNum;
        public UILabel m_Label_UnionRankNum1;
        public UILabel m_Label_UnionRankNum2;

        public UILabel m_Label_UnionSDec;
        public UILabel m_Label_UnionScore;
        public UISprite m_Sprite_UnionIcon;
        public UISprite m_Sprite_UnionFrame;

        //排名
        public UILabel m_Label_UnionLeader;
        public UILabel m_Label_UnionLeaderName;
    }
    /// <summary>
    /// Current tab as an enRankType value; CreateUnionPersonRank and ReceiveMsgGetRankList check
    /// it, so late replies for a tab the user has left are ignored.
    /// </summary>
    public int CurRankType = 0;
    public CUnionPvpRank(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
        bFullScreenUI = false;
    }
    public override void Active(object arg)
    {
        // arg must be a boxed int: a null or another boxed type makes this unboxing throw before
        // the base panel is activated.
        CurRankType = (int)arg;
        base.Active(arg);
        // Runs after base.Active, so m_UIInfo from InitView is available when the buttons and
        // sections are toggled.
        BtnState(CurRankType);
    }
    public override void DeActive()
    {
        base.DeActive();
        // Destroys the rows and forgets the last union list, so the next opening never shows stale
        // entries before the server replies.
        ClearrankListUI();
        m_UnionGroupInfo.Clear();
    }
    void ClearrankListUI()
    {
        // Destroying a row also destroys its children, including reward icons parented to it by
        // RefreshRewardInfo.
        foreach (GameObject item in m_rankList)
        {
            UnityEngine.Object.Destroy(item);
        }
        m_rankList.Clear();

    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPRankUI>();
        // The component is added to the template itself and the template is then hidden, so it
        // serves only as the source for Instantiate in the Create methods.
        RankInfo RankInfoTemp = m_UIInfo.m_UnionRank.AddComponent<RankInfo>();
        RankInfoTemp.m_Label_UnionLeader = m_UIInfo.m_Label_UnionLeader;
        RankInfoTemp.m_Label_UnionLeaderName = m_UIInfo.m_Label_UnionLeaderName;
        RankInfoTemp.m_Label_UnionLvNum = m_UIInfo.m_Label_UnionLvNum;
        RankInfoTemp.m_Label_UnionName = m_UIInfo.m_Label_UnionName;
        RankInfoTemp.m_Label_UnionRankNum = m_UIInfo.m_Label_UnionRankNum;
        RankInfoTemp.m_Label_UnionRankNum1 = m_UIInfo.m_Label_UnionRankNum1;
        RankInfoTemp.m_Label_UnionRankNum2 = m_UIInfo.m_Label_UnionRankNum2;
        RankInfoTemp.m_Label_UnionScore = m_UIInfo.m_Label_UnionScore;
        RankInfoTemp.m_Sprite_UnionFrame = m_UIInfo.m_Sprite_UnionFrame;
        RankInfoTemp.m_Sprite_UnionIcon = m_UIInfo.m_Sprite_UnionIcon;
        if (RankInfoTemp.gameObject.activeSelf)
            RankInfoTemp.gameObject.SetActive(false);
        // Both the person fields and the union name and level fields are wired to the same person
        // labels, so RefreshUnionPersonInfo writing either pair updates one label.
        RankInfo2 RankInfo2Temp = m_UIInfo.m_UnionPersonRank.AddComponent<RankInfo2>();
        RankInfo2Temp.m_Label_UnionPersonName = m_UIInfo.m_Label_UnionPersonName;
        RankInfo2Temp.m_Label_UnionPersonLvNum = m_UIInfo.m_Label_UnionPersonLvNum;
        RankInfo2Temp.m_Label_UnionLeaderName = m_UIInfo.m_Label_UnionPersonLeaderName;
        RankInfo2Temp.m_Label_UnionLvNum = m_UIInfo.m_Label_UnionPersonLvNum;
        RankInfo2Temp.m_Label_UnionName = m_UIInfo.m_Label_UnionPersonName;
        RankInfo2Temp.m_Label_UnionRankNum = m_UIInfo.m_Label_UnionPersonRankNum;
        RankInfo2Temp.m_Label_UnionRankNum1 = m_UIInfo.m_Label_UnionPersonRankNum1;
        RankInfo2Temp.m_Label_UnionRankNum2 = m_UIInfo.m_Label_UnionPersonRankNum2;
        RankInfo2Temp.m_Label_UnionScore = m_UIInfo.m_Label_UnionPersonScore;
        RankInfo2Temp.m_Sprite_UnionFrame = m_UIInfo.m_Sprite_UnionPersonFrame;
        RankInfo2Temp.m_Sprite_UnionIcon = m_UIInfo.m_Sprite_UnionPersonIcon;
        if (RankInfo2Temp.gameObject.activeSelf)
            RankInfo2Temp.gameObject.SetActive(false);
        RankRewardInfo RankRewardInfoTemp = m_UIInfo.m_GameObject_UnionRankMainReward.AddComponent<RankRewardInfo>();
        RankRewardInfoTemp.m_Label_UnionRankMainRewardNum = m_UIInfo.m_Label_UnionRankMainRewardNum;
        RankRewardInfoTemp.m_Label_UnionRankMainRewardNum1 = m_UIInfo.m_Label_UnionRankMainRewardNum1;
        RankRewardInfoTemp.m_Label_UnionRankMainRewardNum2 = m_UIInfo.m_Label_UnionRankMainRewardNum2;
        RankRewardInfoTemp.m_GameObject_UnionRankMainRewardPos = m_UIInfo.m_GameObject_UnionRankMainRewardPos1;
        if (RankRewardInfoTemp.gameObject.activeSelf)
            RankRewardInfoTemp.gameObject.SetActive(false);

        // The reward buttons are cross-wired by name: m_Button_ChagneRankingReward selects tab 2
        // and m_Button_ChagneRanking2Reward selects tab 3, which matches the buttons BtnState
        // disables for those tabs.
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClosed;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRanking).onClick = OnBtnChagneRanking;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRanking2).onClick = OnBtnChagneRanking2;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRankingReward).onClick = OnBtnChagneRanking2Reward;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneRanking2Reward).onClick = OnBtnChagneRankingReward;

        // The text entry stores line breaks as the literal two characters "/n", which are turned
        // into real newlines; if the entry fails to load the label keeps its prefab text.
        CData_AttributeName_Element dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionText124");
        if (!dataTemp.GetError())
        {
            m_UIInfo.m_Label_ChagneRankingRewardText.text = dataTemp.m_Name.Replace("/n", "\n");
        }
        dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionText125");
        if (!dataTemp.GetError())
        {
            m_UIInfo.m_Label_ChagneRankingReward2Text.text = dataTemp.m_Name.Replace("/n", "\n");
        }

    }
    void OnBtnChagneRanking(GameObject go)
    {
        // Setting the field before BtnState lets the reply handlers see which tab is current.
        CurRankType = 0;
        BtnState(CurRankType);
    }
    void OnBtnChagneRanking2(GameObject go)
    {
        CurRankType = 1;
        BtnState(CurRankType);
    }
    void OnBtnChagneRanking2Reward(GameObject go)
    {
        CurRankType = 2;
        BtnState(CurRankType);
    }
    void OnBtnChagneRankingReward(GameObject go)
    {
        CurRankType = 3;
        BtnState(CurRankType);
    }
    /// <summary>
    /// The button for the active tab is disabled and the others enabled, so the current tab cannot
    /// be reselected. A value outside 0 to 3 enables all four buttons, hides every section and
    /// label and starts no request.
    /// </summary>
    void BtnState(int nRankType)
    {
        UIButton uiButtonTemp = m_UIInfo.m_Button_ChagneRanking.GetComponent<UIButton>();
        if (uiButtonTemp != null)
        {
            uiButtonTemp.isEnabled = nRankType != 0;
        }
        uiButtonTemp = m_UIInfo.m_Button_ChagneRanking2.GetComponent<UIButton>();
        if (uiButtonTemp != null)
        {
            uiButtonTemp.isEnabled = nRankType != 1;
        }
        uiButtonTemp = m_UIInfo.m_Button_ChagneRankingReward.GetComponent<UIButton>();
        if (uiButtonTemp != null)
        {
            uiButtonTemp.isEnabled = nRankType != 2;
        }
        uiButtonTemp = m_UIInfo.m_Button_ChagneRanking2Reward.GetComponent<UIButton>();
        if (uiButtonTemp != null)
        {
            uiButtonTemp.isEnabled = nRankType != 3;
        }
        // The union list and the player's own union info share tabs 0 and 2; the personal list and
        // the player's own info share tabs 1 and 3.
        m_UIInfo.m_GameObject_UnionRankMain.SetActive(nRankType == 0 || nRankType == 2);
        m_UIInfo.m_GameObject_UnionPersonRankMain.SetActive(nRankType == 1 || nRankType == 3);
        m_UIInfo.m_GameObject_MyUnion.SetActive(nRankType == 0 || nRankType == 2);
        m_UIInfo.m_GameObject_Myself.SetActive(nRankType == 1 || nRankType == 3);

        m_UIInfo.m_Label_ChagneRankingRewardText.gameObject.SetActive(nRankType == 2);
        m_UIInfo.m_Label_ChagneRankingReward2Text.gameObject.SetActive(nRankType == 3);

        m_UIInfo.m_Label_UrDec11.gameObject.SetActive(nRankType == 2);
        m_UIInfo.m_Label_UrDec1.gameObject.SetActive(nRankType == 0);
        m_UIInfo.m_Label_UrDec3.gameObject.SetActive(nRankType == 1);
        m_UIInfo.m_Label_UrDec31.gameObject.SetActive(nRankType == 3);


        // The two ranking tabs only send a request and build rows when the reply arrives. The two
        // reward tabs build at once from the reward table, with match type 1 for the union tab and
        // 3 for the player tab.
        switch ((enRankType)nRankType)
        {
            case enRankType.RT_Union:
                {
                    SendMsgGetRankList();
                }
                break;
            case enRankType.RT_Player:
                {
                    SendBattlePointRank();
                }
                break;
            case enRankType.RT_UnionReward:
                {
                    CreateRewardInfo(1);
                }
                break;
            case enRankType.RT_PlayerReward:
                {
                    CreateRewardInfo(3);
                }
                break;
            default:
                break;
        }
        // Scrolls the reward list back to its start after every tab change, so a freshly built
        // list does not open at the old scroll offset.
        UIScrollView uiScrollView = m_UIInfo.m_GameObject_UnionRankMainRewardPos.GetComponent<UIScrollView>();
        if (uiScrollView != null)
        {
            uiScrollView.ResetPosition();
        }
    }
    void OnBtnClosed(GameObject go)
    {
        // Reactivates the resource bar that RefreshView closed, and has the main PvP panel redraw
        // its score if it is open.
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);//显示主界面;

        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefUnionScoreNum();
        }
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

    }
    public override void RefreshView()
    {
        base.RefreshView();
        // Restarts the open animation from its first frame each time the view refreshes.
        TweenScale tweenScale = m_UIInfo.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();//关闭主界面;
    }
    /// <summary>
    /// Fills the union score and rank lines from the cached union info. Ranks 1 to 50 use the
    /// in-rank text with %d replaced, so rank 7 gives that template with 7; rank 0 or above 50
    /// keeps the out-of-rank text, and if neither entry loads the label is cleared.
    /// </summary>
    void ShowMyInfo()
    {
        m_UIInfo.m_Label_UnionScoreNum.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint.ToString();

        string rankText = string.Empty;
        {
            CData_AttributeName_Element dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
            if (!dataTemp.GetError())
            {
                rankText = dataTemp.m_Name;
            }
            if (UnitySystemConf.SystemData.m_UnionInfo.m_usRank > 0 && UnitySystemConf.SystemData.m_UnionInfo.m_usRank <= 50)
            {
                dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
                if (!dataTemp.GetError())
                {
                    rankText = SystemTextManager.ModifyString(dataTemp.m_Name, "%d", UnitySystemConf.SystemData.m_UnionInfo.m_usRank);
                }
            }
        }
        m_UIInfo.m_Label_MuDec3.text = rankText;
    }
    /// <summary>
    /// Builds the personal ranking from the main PvP panel's top list and does nothing unless the
    /// personal tab is current. The own-rank line uses the in-rank text for any positive
    /// m_iRankTempNO, with no upper limit, unlike ShowMyInfo.
    /// </summary>
    public void CreateUnionPersonRank()
    {
        if (CurRankType != 1)
        {
            return;
        }
        ClearrankListUI();
        m_UIInfo.m_Label_UnionMyselfScoreNum.text = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).GetMyScore().ToString();
        string rankText = string.Empty;
        {
            CData_AttributeName_Element dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankOut10");
            if (!dataTemp.GetError())
            {
                rankText = dataTemp.m_Name;
            }
            if (UnitySystemConf.SystemData.m_iRankTempNO > 0)
            {
                dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionPvPUnionScoreRankIn10");
                if (!dataTemp.GetError())
                {
                    rankText = SystemTextManager.ModifyString(dataTemp.m_Name, "%d", UnitySystemConf.SystemData.m_iRankTempNO);
                }
            }
        }
        m_UIInfo.m_Label_MYMuDec3.text = rankText;


        int n = 0;

        // Rows are placed 45 units apart downward in the dictionary's enumeration order; n is
        // incremented before the refresh call, so the first row is shown as rank 1.
        foreach (var item in Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos)
        {
            // Cloned from the hidden template, so each clone starts inactive and has to be
            // switched on.
            GameObject m_UnionRankUI = UnityEngine.Object.Instantiate(m_UIInfo.m_UnionPersonRank) as GameObject;
            m_UnionRankUI.transform.parent = m_UIInfo.m_GameObject_UnionPersonRank.transform;
            m_UnionRankUI.transform.localScale = m_UIInfo.m_GameObject_UnionPersonRank.transform.localScale;
            m_UnionRankUI.transform.localPosition = new Vector3(0, -(45 * n), 0);
            n++;
            m_rankList.Add(m_UnionRankUI);
            if (!m_UnionRankUI.activeSelf)
                m_UnionRankUI.SetActive(true);
            RankInfo2 RankInfoTemp = m_UnionRankUI.GetComponent<RankInfo2>();
            RefreshUnionPersonInfo(RankInfoTemp, item.Value, n);
        }
    }
    /// <summary>
    /// Only one of the three rank labels is shown: indexes 1 to 4 use the first, 5 to 10 the second
    /// and 11 upward the third, so index 7 appears in m_Label_UnionRankNum1.
    /// </summary>
    void RefreshUnionPersonInfo(RankInfo2 uiInfo, PoolUnionPointTopTen data, int rankIndex)
    {
        uiInfo.m_Label_UnionPersonName.text = data.m_szSrcName;
        uiInfo.m_Label_UnionPersonLvNum.text = data.m_ucLevel.ToString();
        uiInfo.m_Label_UnionLvNum.text = data.m_ucLevel.ToString();
        // The leader-name field is wired to the person leader label and shows the player's group
        // name here.
        uiInfo.m_Label_UnionLeaderName.text = data.m_strGroupName;

        uiInfo.m_Label_UnionRankNum.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum1.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum2.gameObject.SetActive(false);
        UILabel uILabelTemp;
        if (rankIndex <= 4)
        {
            uILabelTemp = uiInfo.m_Label_UnionRankNum.GetComponent<UILabel>();
        }
        else if (rankIndex <= 10)
        {
            uILabelTemp = uiInfo.m_Label_UnionRankNum1.GetComponent<UILabel>();
        }
        else
        {
            uILabelTemp = uiInfo.m_Label_UnionRankNum2.GetComponent<UILabel>();
        }
        if (uILabelTemp != null)
        {
            uILabelTemp.gameObject.SetActive(true);
            uILabelTemp.text = rankIndex.ToString();
        }
        // The shown score is the sum of base and extra points, for example 120 base plus 30 extra
        // shows 150.
        uiInfo.m_Label_UnionScore.text = (data.m_usGroupBattleBasePoint + data.m_iGBattleExtraPoint).ToString();
        {
            // Logo frame and icon are set only while the union panel object exists; otherwise the
            // sprites keep their template look.
            CUnion uiInfoTemp = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
            if (uiInfoTemp != null)
            {
                uiInfoTemp.SetUnionLogoFrame(data.m_ucGroupLevel, uiInfo.m_Sprite_UnionFrame);
                uiInfoTemp.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIcon);
            }
        }

    }
    /// <summary>
    /// Shows the player's own union info, clears old rows, then creates one reward row per table
    /// entry of the given match type, 100 units apart.
    /// </summary>
    void CreateRewardInfo(int nSklID)
    {
        ShowMyInfo();
        ClearrankListUI();
        int n = 0;
        // The row number passed on is the 1-based position in this dictionary's enumeration, not
        // the entry's m_Rank, and it only selects which label style is used.
        Dictionary<int, CData_UnionMatchReward_Element> listTemp = CData_UnionMatchReward.GetInstance().GetValue_ByMatchType(nSklID);
        foreach (var item in listTemp)
        {
            GameObject m_UnionRankUI = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_UnionRankMainReward) as GameObject;
            m_UnionRankUI.transform.parent = m_UIInfo.m_GameObject_UnionRankMainRewardPos.transform;
            m_UnionRankUI.transform.localScale = m_UIInfo.m_GameObject_UnionRankMainRewardPos.transform.localScale;
            m_UnionRankUI.transform.localPosition = new Vector3(0, -(100 * n), 0);
            n++;
            m_rankList.Add(m_UnionRankUI);
            if (!m_UnionRankUI.activeSelf)
                m_UnionRankUI.SetActive(true);
            RankRewardInfo RankInfoTemp = m_UnionRankUI.GetComponent<RankRewardInfo>();
            RefreshRewardInfo(RankInfoTemp, item.Value, n);
        }
    }
    /// <summary>
    /// Rows 1 to 10 show the single m_Rank. Later rows show a ten-rank band ending at m_Rank, so
    /// m_Rank 20 becomes "11 - 20". The result is then put into UnionText126 in place of %d when
    /// that entry loads.
    /// </summary>
    void RefreshRewardInfo(RankRewardInfo uiInfo, CData_UnionMatchReward_Element data, int rankIndex)
    {
        uiInfo.m_Label_UnionRankMainRewardNum.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankMainRewardNum1.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankMainRewardNum2.gameObject.SetActive(false);
        UILabel uILabelTemp;
        string sRankStr = data.m_Rank.ToString();
        if (rankIndex <= 4)
        {
            uILabelTemp = uiInfo.m_Label_UnionRankMainRewardNum.GetComponent<UILabel>();
        }
        else if (rankIndex <= 10)
        {
            uILabelTemp = uiInfo.m_Label_UnionRankMainRewardNum1.GetComponent<UILabel>();
        }
        else
        {
            uILabelTemp = uiInfo.m_Label_UnionRankMainRewardNum2.GetComponent<UILabel>();
            sRankStr = (data.m_Rank - 9) + " - " + data.m_Rank;
        }
        CData_AttributeName_Element dataTemp = DataHelper.GetValue_ByIndex_AttributeName("UnionText126");
        if (!dataTemp.GetError())
        {
            sRankStr = dataTemp.m_Name.Replace("%d", sRankStr);
        }
        if (uILabelTemp != null)
        {
            uILabelTemp.gameObject.SetActive(true);
            uILabelTemp.text = sRankStr;
        }
        // Rewards are collected as flat pairs of item id then count; the diamond and currency
        // rewards use the fixed ids 50 and 51, and any slot whose first value is zero is skipped.
        List<int> itemList = new List<int>();
        if (data.m_RewardDiamond != 0)
        {
            itemList.Add(50);
            itemList.Add(data.m_RewardDiamond);
        }
        if (data.m_RewardMoney51 != 0)
        {
            itemList.Add(51);
            itemList.Add(data.m_RewardMoney51);
        }
        if (data.m_RewardItem1[0] != 0)
        {
            itemList.Add(data.m_RewardItem1[0]);
            itemList.Add(data.m_RewardItem1[1]);
        }
        if (data.m_RewardItem2[0] != 0)
        {
            itemList.Add(data.m_RewardItem2[0]);
            itemList.Add(data.m_RewardItem2[1]);
        }
        if (data.m_RewardItem3[0] != 0)
        {
            itemList.Add(data.m_RewardItem3[0]);
            itemList.Add(data.m_RewardItem3[1]);
        }
        // n steps by 2 through the pairs, so icons sit at x = 0, 120, 240 and so on, one per
        // reward.
        for (int n = 0; n < itemList.Count; n += 2)
        {
            // Icons come from a shared prefab pool and are parented under the row's reward
            // position, so destroying the row removes them as well.
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            if (!go.activeSelf)
                go.SetActive(true);
            go.transform.parent = uiInfo.m_GameObject_UnionRankMainRewardPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(60 * n, 0, 0);
            UIEquipPro uIEquipProTemp = go.AddComponent<UIEquipPro>();
            uIEquipProTemp.SetItemPro(itemList[n]);
            uIEquipProTemp.ShowNum(itemList[n + 1], true);
            // Pressing an icon opens the item tip and releasing it closes the tip again.
            UIEventListener.Get(go).onPress = OnBtnPress_ShowItem;
        }
    }
    /// <summary>
    /// Relies on the UIEquipPro that RefreshRewardInfo added to the icon to find the item id for
    /// the tip.
    /// </summary>
    void OnBtnPress_ShowItem(GameObject go, bool bePress)
    {
        if (bePress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Rebuilds the union ranking from m_UnionGroupInfo in list order, with rows 45 units apart
    /// under the template's parent; an empty list leaves only the player's own info.
    /// </summary>
    void CreateUninInfo()
    {
        ShowMyInfo();
        ClearrankListUI();
        int n = 0;
        foreach (GroupSimpleInfo data in m_UnionGroupInfo)
        {
            GameObject m_UnionRankUI = UnityEngine.Object.Instantiate(m_UIInfo.m_UnionRank) as GameObject;
            m_UnionRankUI.transform.parent = m_UIInfo.m_UnionRank.transform.parent;
            m_UnionRankUI.transform.localScale = m_UIInfo.m_UnionRank.transform.localScale;
            m_UnionRankUI.transform.localPosition = new Vector3(0, -(45 * n), 0);
            n++;
            m_rankList.Add(m_UnionRankUI);
            if (!m_UnionRankUI.activeSelf)
                m_UnionRankUI.SetActive(true);
            RankInfo RankInfoTemp = m_UnionRankUI.GetComponent<RankInfo>();
            RefreshUnionInfo(RankInfoTemp, data, n);
        }
    }
    /// <summary>
    /// Uses the same 4 and 10 thresholds as RefreshUnionPersonInfo to choose which rank label is
    /// shown.
    /// </summary>
    void RefreshUnionInfo(RankInfo uiInfo, GroupSimpleInfo data, int rankIndex)
    {
        uiInfo.m_Label_UnionLeaderName.text = data.m_szLeader;
        uiInfo.m_Label_UnionLvNum.text = data.m_ucLevel.ToString();
        uiInfo.m_Label_UnionName.text = data.m_szName;

        uiInfo.m_Label_UnionRankNum.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum1.gameObject.SetActive(false);
        uiInfo.m_Label_UnionRankNum2.gameObject.SetActive(false);
        UILabel uILabelTemp;
        if (rankIndex <= 4)
        {
            uILabelTemp = uiInfo.m_Label_UnionRankNum.GetComponent<UILabel>();
        }
        else if (rankIndex <= 10)
        {
            uILabelTemp = uiInfo.m_Label_UnionRankNum1.GetComponent<UILabel>();
        }
        else
        {
            uILabelTemp = uiInfo.m_Label_UnionRankNum2.GetComponent<UILabel>();
        }
        if (uILabelTemp != null)
        {
            uILabelTemp.gameObject.SetActive(true);
            uILabelTemp.text = rankIndex.ToString();
        }
        uiInfo.m_Label_UnionScore.text = data.m_uiBattlePoint.ToString();
        CUnion uiInfoTemp = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (uiInfoTemp != null)
        {
            // Here the frame follows the union's level, while the personal rows use the group
            // level from their data.
            uiInfoTemp.SetUnionLogoFrame(data.m_ucLevel, uiInfo.m_Sprite_UnionFrame);
            uiInfoTemp.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIcon);
        }

    }

    /// <summary>
    /// Last union list received from the server; it is replaced as a whole by each reply and
    /// emptied on DeActive.
    /// </summary>
    public List<GroupSimpleInfo> m_UnionGroupInfo = new List<GroupSimpleInfo>();

    /// <summary>
    /// No reply handling for this request is shown here; the personal rows are built when
    /// CreateUnionPersonRank is called.
    /// </summary>
    void SendBattlePointRank()
    {
        CSMsgReqPlayerGPRank csMsgReqGetGroupRankTemp = new CSMsgReqPlayerGPRank();
        csMsgReqGetGroupRankTemp.ucType = 1;// 战力0， 友好度1
        object[] packArray = new object[] { csMsgReqGetGroupRankTemp };
        AppInvoker.CallServer((int)tagNewLeagueAI.NLG_CSReqPlayerGPRank, packArray);
    }
    /// <summary>
    /// Asks for the WantReinforce ranking, which is the reply type that ReceiveMsgGetRankList turns
    /// into union rows.
    /// </summary>
    void SendMsgGetRankList()
    {
        CSMsgReqGetGroupRank csMsgReqGetGroupRankTemp = new CSMsgReqGetGroupRank();
        csMsgReqGetGroupRankTemp.m_ucType = (byte)tagGuildRankingType.UGRT_WantReinforce;
        object[] packArray = new object[] { csMsgReqGetGroupRankTemp };
        AppInvoker.CallServer((int)tagNewLeagueAI.NLG_CSReqGetGroupRank, packArray);
    }
    /// <summary>
    /// Each reply replaces m_UnionGroupInfo whatever its type, even when another window is opened
    /// for the level or battle point types.
    /// </summary>
    public void ReceiveMsgGetRankList(Packet stPacket)
    {
        CCSMsgResponseGetGroupRank csMsgResponseGetGroupRank = (CCSMsgResponseGetGroupRank)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupRank), stPacket);
        m_UnionGroupInfo = csMsgResponseGetGroupRank.m_vecGroupSimpleInfos;

        // Level and battle point rankings are not drawn here; they open the common rank list
        // window with the matching ranking type.
        if (csMsgResponseGetGroupRank.m_ucType == (byte)tagGuildRankingType.UGRT_Level)
        {
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionRankLv);
        }
        else if (csMsgResponseGetGroupRank.m_ucType == (byte)tagGuildRankingType.UGRT_BattlePoint)
        {
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionRankWar);
        }
        else if (csMsgResponseGetGroupRank.m_ucType == (byte)tagGuildRankingType.UGRT_WantReinforce)
        {
            // The player's own value from the reply is cached first so ShowMyInfo, called by
            // CreateUninInfo, shows it; rows are rebuilt only if the union tab is still current.
            UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint = csMsgResponseGetGroupRank.m_uiSelfVal;
            if (CurRankType == (int)enRankType.RT_Union)
                CreateUninInfo();
        }
    }

}
