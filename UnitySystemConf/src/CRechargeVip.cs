/*
 * Builds and runs a full-screen recharge and VIP panel with two pages: a list of purchasable
 * charge items and a VIP privilege viewer for one VIP level at a time. Activation runs Creat,
 * which binds the UI component once, loads an effect and reads the VIP table size, then ShowUI
 * wires buttons and opens the recharge page. ShowPage switches pages; the recharge page builds one
 * pooled item per charge entry through AddRechargeInfo and maps each item and its button to a
 * charge ID in two dictionaries. The privilege page reads the static level pointer
 * m_nCurVipPrivilegeNO, which the page buttons move and ShowPrivilegeByVIP renders. Purchases go
 * to the server as messages: an order request for a charge item, or an activity message for a VIP
 * pack.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using System.Reflection;

class CRechargeVip : UIBasePanel
{
    /// <summary>
    /// Counts items placed by AddRechargeInfo since the last reset, and so picks each new item's
    /// horizontal slot.
    /// </summary>
    int m_nRecharpeInfoNum = 0;
    /// <summary>
    /// Points to the UI component of the item most recently built by AddRechargeInfo; click
    /// handlers find their charge through m_GetRechargeBtns instead.
    /// </summary>
    static UI_RechargeInfoUI m_uiRechargeInfo;

    UI_RechargeVipUI m_GetRechargeVipInfo;

    public GameObject mUI_GetRechargeVip;

    /// <summary>
    /// Maps each spawned item root to its charge ID; these roots are what ClearRechargeInfos
    /// destroys.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each item's choose button to its charge ID so OnBtnChoose can find the charge from the
    /// clicked object.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();

    /// <summary>
    /// Singleton slot, set by the constructor, so any construction replaces the instance Instance()
    /// returns.
    /// </summary>
    public static CRechargeVip rechargeVip;

    /// <summary>
    /// Highest VIP level index, overwritten in Creat with the VIP table's row count minus one.
    /// </summary>
    private int nVIPMax = 12;

    public CRechargeVip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers the instance here so a panel built by the UI manager is the one Instance()
        // returns.
        rechargeVip = this;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Static, so the viewed level survives deactivation; ShowPage(true) resets it to the player's
    /// level before use.
    /// </summary>
    static int m_nCurVipPrivilegeNO = 12; //要显示的vip等级指向

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }


    protected override void ActiveComplete()
    {
        // Creat runs before the base completion so the UI is bound and filled before the base
        // class finishes activation.
        Creat();
        base.ActiveComplete();
        // Moves the frame to z = -2000 in its parent space after every activation.
        frameObj.transform.localPosition = new Vector3(0f, 0f, (float)-2000);
    }

    public static int GetCurVipPrivilegeNO()
    {
        return m_nCurVipPrivilegeNO;
    }

    /// <summary>
    /// Lazily builds the panel with the recharge frame ID and prefab if no instance exists yet.
    /// </summary>
    public static CRechargeVip Instance()
    {
        if (null == CRechargeVip.rechargeVip)
        {
            CRechargeVip.rechargeVip = new CRechargeVip(FrameID.FRAME_RECHARGEVIP, Enum_PrefabName.UI_RechargeVip);
        }
        return CRechargeVip.rechargeVip;
    }

    /// <summary>
    /// Set on the first screen adapt so the title's original position is cached only once.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Creat()
    {
        // One-time setup; later activations skip it and only refresh the UI through ShowUI.
        if (!BeCreate)
        {
            mUI_GetRechargeVip = FrameObj;
            m_GetRechargeVipInfo = mUI_GetRechargeVip.GetComponent<UI_RechargeVipUI>();
            // Queues the effect asset load; EffectCallBack attaches the loaded object when it
            // arrives.
            Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip", new System.Action<Object>(EffectCallBack));

            SetScreenAdapt();

            // A table with 13 rows gives nVIPMax = 12, so levels run from 0 to 12.
            nVIPMax = CData_Vip.GetInstance().GetAll().Count-1;

        }
          ShowUI(1);
      
    }

    /// <summary>
    /// Offsets the top title vertically by the screen adapter's delta; returns early when the UI
    /// isn't bound yet or when camera field of view is used without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_GetRechargeVipInfo == null)
            return;

        ScreenAdapt SA = GUIRoot.Instance.GetScreenAdapt();
        if (SA.m_bUseFullScreen == false && SA.m_bUseCameraFov == true)
            return;

        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            // Caching the original position keeps repeated calls from stacking the delta: with y
            // 300 and delta 40, the title lands at 340 on every call.
            m_TopTitleVec3 = m_GetRechargeVipInfo.m_TopTitle.transform.localPosition;
        }
        float PosX = m_TopTitleVec3.x;
        float PosY = m_TopTitleVec3.y + SA.m_fAdaptDeltaY;
        float PosZ = m_TopTitleVec3.z;
        m_GetRechargeVipInfo.m_TopTitle.transform.localPosition = new Vector3(PosX, PosY, PosZ);
    }

    /// <summary>
    /// Fills the level label, progress bar and hint labels from the player's VIP level and
    /// experience.
    /// </summary>
    public void ShowVIPExpUI()
    {

        int nCurVipLv = UnitySystemConf.SystemData.m_ucVipLv;
        int nCurVipExp = UnitySystemConf.SystemData.m_ucVipExp;
        m_GetRechargeVipInfo.m_Label_VipLevel1.text = nCurVipLv.ToString();

        // At or above nVIPMax there is no next level to look up, so the bar is shown full with the
        // text "Max".
        bool bShowMax = (nCurVipLv >= nVIPMax);
        if (bShowMax == true)
        {
            m_GetRechargeVipInfo.m_Label_vipschedulebar.text = "Max";
            m_GetRechargeVipInfo.m_vipschedulebar.value = 1f;
        }
        else
        {
            // The next level's m_RechargeValue is the experience target; with exp 150 and target
            // 300 the bar reads "150/300" at 0.5, and the first hint gets 150 as the amount still
            // needed.
            int nVipExp = CData_Vip.GetInstance().GetValue_ByVipLv(nCurVipLv + 1).m_RechargeValue;
            string szBarTips = nCurVipExp.ToString() + "/" + nVipExp.ToString();
            m_GetRechargeVipInfo.m_Label_vipschedulebar.text = szBarTips;
            float fBarValue = nCurVipExp / (float)nVipExp;
            m_GetRechargeVipInfo.m_vipschedulebar.value = fBarValue;
            CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip1");
            m_GetRechargeVipInfo.m_Label_conditions1.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { nVipExp - nCurVipExp });
            attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip2");
            m_GetRechargeVipInfo.m_Label_conditions2.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { nCurVipLv + 1 });
        }
        m_GetRechargeVipInfo.m_Label_conditions1.gameObject.SetActive(!bShowMax);
        m_GetRechargeVipInfo.m_Label_conditions2.gameObject.SetActive(!bShowMax);
        m_GetRechargeVipInfo.m_Sprite_diamond.gameObject.SetActive(!bShowMax);
        m_GetRechargeVipInfo.m_VipLevel_BG1.gameObject.SetActive(!bShowMax);
        m_GetRechargeVipInfo.m_Label_conditionsmax.gameObject.SetActive(bShowMax);
        
        // In iOS review mode the progress widgets are hidden and the no-VIP label is shown in
        // their place.
        m_GetRechargeVipInfo.m_vipschedule.SetActive(!InitServerConfig.bIosReview);
        m_GetRechargeVipInfo.m_vipschedulebar.gameObject.SetActive(!InitServerConfig.bIosReview);
        m_GetRechargeVipInfo.m_noviplabel.gameObject.SetActive(InitServerConfig.bIosReview);
    }

    /// <summary>
    /// Refreshes the experience display, rebinds every static button on each call, then opens the
    /// recharge page.
    /// </summary>
    public void ShowUI(int nVipLv)
    {
        ShowVIPExpUI();

        UIEventListener.Get(m_GetRechargeVipInfo.m_Close_Recharge).onClick = Close;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_seevip).onClick = OnBtnSeeVip;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_AtOncePay).onClick = OnBtnAtOncePay;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_uppage).onClick = OnBtnUpPage;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_downpage).onClick = OnBtnDownPage;
        UIEventListener.Get(m_GetRechargeVipInfo.m_Sprite_ItemIcon.gameObject).onClick = OnBtnShowPresent;
        ShowPage(false);
    }

    /// <summary>
    /// Opens the package view for the item tied to the level currently viewed; does nothing if that
    /// level has no table row.
    /// </summary>
    public void OnBtnShowPresent(GameObject go)
    {
        CData_Vip_Element vip = CData_Vip.GetInstance().GetValue_ByVipLv(m_nCurVipPrivilegeNO);
        if (vip.GetError() == true)
            return;

        CPackageView.PackageShowInfo stPackageShowInfo ;
        stPackageShowInfo = new CPackageView.PackageShowInfo();
        {
            CPackageView.PackageShowInfo showinfo = stPackageShowInfo;
            showinfo.itemId = vip.m_ItemId;
            stPackageShowInfo = showinfo;
        }

        Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, stPackageShowInfo, true, eUIPrioType.Prio_Default);
    }

    public void OnBtnUpPage(GameObject go)
    {
        // Paging stays within 0..nVIPMax; ShowPrivilegeByVIP also hides the up button earlier,
        // relative to the player's level.
        if (m_nCurVipPrivilegeNO < nVIPMax)
        {
            m_nCurVipPrivilegeNO++;
            ShowPrivilegeByVIP();
        }
    }

    public void OnBtnDownPage(GameObject go)
    {
        if (m_nCurVipPrivilegeNO > 0)
        {
            m_nCurVipPrivilegeNO--;
            ShowPrivilegeByVIP();
        }
    }

    /// <summary>
    /// Refreshes the achievement panel if it is active, then destroys the spawned items and
    /// deactivates this panel.
    /// </summary>
    public void Close(GameObject go)
    {
        if (Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).actived == true)
        {
            Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).ShowUI();
        }

        ClearRechargeInfos();

        DeActive();
    }

    /// <summary>
    /// Destroys only the item roots held in m_GetRechargeInfos; m_GetRechargeBtns is just emptied.
    /// </summary>
    public void ClearRechargeInfos()
    {
        foreach (var iel in m_GetRechargeInfos.Keys)
        {
            UnityEngine.Object.Destroy(iel);
        }
        m_GetRechargeInfos.Clear();
        m_GetRechargeBtns.Clear();
    }

    public void OnBtnSeeVip(GameObject go)
    {
        ShowPage(true);
    }
    public void OnBtnAtOncePay(GameObject go)
    {
        ShowPage(false);
    }


    /// <summary>
    /// Parents the loaded effect under m_VipEffPos with reset position and scale, then orders its
    /// rendering ahead of m_VipLevel_BG when that exists; a null asset is ignored.
    /// </summary>
    void EffectCallBack(Object obj)
    {
        if (null == obj)
            return;
        GameObject Bg = (GameObject)GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity);
        Bg.transform.parent = m_GetRechargeVipInfo.m_VipEffPos.transform;
        Bg.transform.localScale = Vector3.one;
        Bg.transform.localPosition = Vector3.zero;
        Bg.transform.localScale = Vector3.one;
        if (m_GetRechargeVipInfo.m_VipLevel_BG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(Bg, m_GetRechargeVipInfo.m_VipLevel_BG);
        }
    }

    /// <summary>
    /// Toggles the buttons and panels for the two pages; true shows VIP privileges, false shows the
    /// recharge list.
    /// </summary>
    public void ShowPage(bool bIsSeeVip)
    {
        m_GetRechargeVipInfo.m_Button_seevip.SetActive(!bIsSeeVip && !InitServerConfig.bIosReview);//查看VIP特权按钮
        m_GetRechargeVipInfo.m_Button_AtOncePay.SetActive(bIsSeeVip);
        m_GetRechargeVipInfo.m_DragBox_Recharge.SetActive(!bIsSeeVip);//充值信息面板
        m_GetRechargeVipInfo.m_vipuipos.SetActive(bIsSeeVip);//vip特权信息面板
        m_GetRechargeVipInfo.m_Sprite_bgm8left.gameObject.SetActive(!bIsSeeVip);
        if (bIsSeeVip)
        {
            // Spawned items are removed on the privilege page and rebuilt when the recharge page
            // is opened again.
            ClearRechargeInfos();

            // The privilege view always opens at the player's own VIP level.
            m_nCurVipPrivilegeNO = UnitySystemConf.SystemData.m_ucVipLv;
            ShowPrivilegeByVIP();
        }
        else
        {
            ShowRechargeInfos();

            // The mark on the see-VIP button shows when RefBuyVipPackRedPoint finds an unbought
            // pack.
            m_GetRechargeVipInfo.m_Sprite_seevipMark.gameObject.SetActive(RefBuyVipPackRedPoint());
        }
    }

    /// <summary>
    /// Rebuilds the recharge list from scratch; resetting the counter makes positions start again
    /// at the first slot.
    /// </summary>
    public void ShowRechargeInfos()
    {
        ClearRechargeInfos();
        m_nRecharpeInfoNum = 0;
        foreach (KeyValuePair<byte, UnitySystemConf.SystemData.ChargeInfo>
         pair in UnitySystemConf.SystemData.m_DicChargeInfo)
         {
             // This loop passes only Charge_Money entries to AddRechargeInfo.
             if (pair.Value.m_ucType == (byte)Enum_ChargeType.Charge_Money)
             {
                 AddRechargeInfo(pair.Value.m_ucChargeID);
             }
         }
    }

    /// <summary>
    /// Returns the days left on a month card, measured against expiry minus one day: a whole number
    /// of days when at least one day remains, 1 when under a day remains, and 0 once that point has
    /// passed.
    /// </summary>
    public int NotMonthCard(bool bSMC)
    {
        // bSMC selects the m_uiSMCTime expiry; otherwise m_uiBMCTime is used.
        uint time = bSMC ? UnitySystemConf.SystemData.m_uiSMCTime : UnitySystemConf.SystemData.m_uiBMCTime;
        
        int nCardTips = 0;
        // Subtracts 86400 seconds, one day, before comparing with server time.
        time -= 3600*24;
        System.DateTime ServerToDateTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        System.DateTime ServerToTime = CTools.Instance().TransTimeToServerZone((int)time);
         System.TimeSpan Span = ServerToDateTime.Subtract(ServerToTime);
        // A negative span means the server time is still before the shifted expiry; Span.Days is
        // then zero or negative, so its negation is the count of whole days left.
        if (Span.TotalSeconds < 0)
        {
            if (-Span.Days > 0)
            {
                nCardTips = -Span.Days;
            }
            else
            {
                nCardTips = 1;
            }
        }
        return nCardTips;
    }

    /// <summary>
    /// Spawns one pooled item for a charge ID, fills it according to the charge type, registers it
    /// in both dictionaries and binds its click; unknown IDs are ignored.
    /// </summary>
    public void AddRechargeInfo(byte ucSlkID)
    {
        if (UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID) == false)
            return;

        UnitySystemConf.SystemData.ChargeInfo stChargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];

        GameObject rechargeItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeInfo);
        m_uiRechargeInfo = rechargeItem.GetComponent<UI_RechargeInfoUI>();

        rechargeItem.transform.parent = m_GetRechargeVipInfo.m_Panel_Recharge.transform;
        rechargeItem.transform.localScale = Vector3.one;
        // Items sit 240 units apart from a base of 118 shifted two slots left: the first lands at
        // x = -362, the second at -122, the third at 118.
        rechargeItem.transform.localPosition = new Vector3(118 + (m_nRecharpeInfoNum - 2) * 240, 30, 0);
        m_nRecharpeInfoNum++;

        // Bit (ID - 1) of m_uiGoldFlag marks a charge already bought once; for ID 3 the mask is 4,
        // and a clear bit means this is a first purchase.
        bool isFrist = ((UnitySystemConf.SystemData.m_uiGoldFlag & (1 << (ucSlkID - 1))) == 0);

        // The first-purchase sprite also needs a nonzero double flag.
        m_uiRechargeInfo.m_Sprite_Frist.gameObject.SetActive(isFrist && stChargeInfo.m_ucDoubleFlag != 0);


        CData_RechargeText_Element textInfo = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(stChargeInfo.m_ucType, stChargeInfo.m_ucChargeID);
        // Falls back to the same type's text row with charge ID 0 when no row matches this exact
        // charge.
        if (textInfo.GetError() == true)
        {
            textInfo = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(stChargeInfo.m_ucType, 0);
        }
        if (textInfo.GetError() == false)
        {
            m_uiRechargeInfo.m_Sprite_Icon.spriteName = textInfo.m_Icon;
            m_uiRechargeInfo.m_Label_name.text = textInfo.m_RechargeName;
        }

        // Every optional element is hidden first, so a reused pooled item shows only what the
        // branch below turns on.
        m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_FristCardreward.gameObject.SetActive(false);
        m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(false);
        m_uiRechargeInfo.m_GameObject_Present.SetActive(false);
        m_uiRechargeInfo.m_GameObject_MonthCard.SetActive(false);
        m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(false);
        m_uiRechargeInfo.m_GameObject_SoldOut.gameObject.SetActive(false);

        uint uiCardTime = UnitySystemConf.SystemData.m_uiSMCTime;
        // Index 2 reads m_uiBMCTime; every other index keeps m_uiSMCTime.
        if (stChargeInfo.m_ucIndex == 2)
        {
            uiCardTime = UnitySystemConf.SystemData.m_uiBMCTime;
        }
        if (stChargeInfo.m_ucType == (int)Enum_ChargeType.Charge_Card)
        {
            m_uiRechargeInfo.m_GameObject_MonthCard.SetActive(true);
            CData_AttributeName_Element attributeName;
            // With no card time, or in iOS review mode, the reward text is shown instead of a day
            // count.
            if (uiCardTime == 0 || InitServerConfig.bIosReview == true)
            {
                m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
            }
            else
            {
                // The card time is taken as seconds after 1970-01-01, converted to local time,
                // then compared with server-zone now.
                System.DateTime ToDateTime = new System.DateTime(1970, 1, 1);
                System.DateTime ToTime = ToDateTime.AddSeconds(uiCardTime).ToLocalTime();
                System.TimeSpan Span = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(ToTime);

                attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip4");
                // One or more whole days left shows that number of days; under a day but not
                // expired shows 1; otherwise the reward text is shown.
                if (System.DateTime.Now.CompareTo(ToTime) < 0 && -Span.Days > 0)
                {
                    m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Label_monthdays.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { -Span.Days });
                }
                else if ((System.DateTime.Now.CompareTo(ToTime) <= 0) && (-Span.TotalSeconds > 0))
                {
                    m_uiRechargeInfo.m_Label_monthdays.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Label_monthdays.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { 1 });
                }
                else
                {
                    m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);
                }
            }

            string rewardInfo = string.Empty;
            int giveDiamond = 100;
            // Index 2 shows 120 as its diamond figure and its first-item count; other cards show
            // 100 and base plus extra.
            if (stChargeInfo.m_ucIndex == 2)
            {
                giveDiamond = 120;
                if (InitServerConfig.bIosReview == true)
                {
                    // In review mode the diamond reward line appears only while no card time is
                    // recorded.
                    m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(uiCardTime == 0);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(uiCardTime == 0);
                }
                else
                {
                    m_uiRechargeInfo.m_Label_monthreward3.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(true);
                }
               
                attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip12");
                if (attributeName.GetError() == false)
                {
                    m_uiRechargeInfo.m_Label_monthreward3.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { giveDiamond });
                }
                rewardInfo = SystemTextManager.ModifyString(DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5_2").m_Name, "%d", new System.Object[] { stChargeInfo.m_uiFirstItemNum });
            }
            else
            {
                if (InitServerConfig.bIosReview == true)
                {
                    m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(uiCardTime == 0);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(uiCardTime == 0);
                }
                else
                {
                    m_uiRechargeInfo.m_Label_monthreward2.gameObject.SetActive(true);
                    m_uiRechargeInfo.m_Sprite_diamond1.gameObject.SetActive(true);
                }
                attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip6");
                if (attributeName.GetError() == false)
                {
                    m_uiRechargeInfo.m_Label_monthreward2.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { giveDiamond });
                }
                rewardInfo = SystemTextManager.ModifyString(DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5").m_Name, "%d", new System.Object[] { (stChargeInfo.m_iBase + stChargeInfo.m_iExtra) });
            }
            m_uiRechargeInfo.m_Label_monthreward1.text = rewardInfo;
        }
        else if (stChargeInfo.m_ucType == (int)Enum_ChargeType.Charge_Money)
        {
            m_uiRechargeInfo.m_GameObject_Present.SetActive(true);

            m_uiRechargeInfo.m_Label_FristCardreward.gameObject.SetActive(isFrist);
            m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(!isFrist);
            // The double flag is read in tenths: base 60 with flag 20 shows 60 × 2.0 = 120.
            m_uiRechargeInfo.m_Label_FristCardreward.text = (stChargeInfo.m_iBase * (stChargeInfo.m_ucDoubleFlag / 10f)).ToString();
            m_uiRechargeInfo.m_Label_Cardreward.text = stChargeInfo.m_iExtra.ToString();

            // The extra-reward label and present info are hidden when a repeat purchase has no
            // extra, or when the double flag is 0.
            if ((stChargeInfo.m_iExtra == 0 && !isFrist) || stChargeInfo.m_ucDoubleFlag == 0)
            {
                m_uiRechargeInfo.m_Label_Cardreward.gameObject.SetActive(false);
                m_uiRechargeInfo.m_GameObject_PresentInfo.gameObject.SetActive(false);
            }

            m_uiRechargeInfo.m_Label_monthreward1.gameObject.SetActive(true);

            
            CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
            // The main reward line shows the cash amount through the UIRechargeVip5 template.
            m_uiRechargeInfo.m_Label_monthreward1.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { stChargeInfo.m_iCash });
        }
        else if (stChargeInfo.m_ucType == (int)Enum_ChargeType.Charge_RechargeGift)//累计充值赠礼
        {
            CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
            m_uiRechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { (stChargeInfo.m_iBase + stChargeInfo.m_iExtra) });

          
            // A set RechargeGift bit in m_usCashFlag marks the gift as not buyable and shows the
            // sold-out overlay.
            bool isBuyable = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, (ulong)Activity.PlayerFirstCashEnum.ePlayerFirstCashEnum_RechargeGift);
            m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(true);
            m_uiRechargeInfo.m_GameObject_SoldOut.gameObject.SetActive(!isBuyable);
        }
        else if (stChargeInfo.m_ucType == (int)Enum_ChargeType.Charge_NewGift)//新手付费礼包
        {
            m_uiRechargeInfo.m_GameObject_RechargeGift.gameObject.SetActive(true);

            CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
            m_uiRechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { (stChargeInfo.m_iBase + stChargeInfo.m_iExtra) });
        }
        rechargeItem.SetActive(true);
        // Dictionary.Add throws on a duplicate key; ShowRechargeInfos clears both maps before
        // rebuilding, so each item registers once.
        m_GetRechargeBtns.Add(m_uiRechargeInfo.m_Button_choose, stChargeInfo.m_ucChargeID);
        m_GetRechargeInfos.Add(rechargeItem, stChargeInfo.m_ucChargeID);

        // The current language's row supplies the currency code shown on the item and used to pick
        // the price field.
        CData_LanguageChange_Element moneyflag = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (moneyflag.GetError() == false)
        {
            m_uiRechargeInfo.m_Label_CardMoney.text = moneyflag.m_Money;
            // Looks up a public field named "m_RMB_" plus the currency code on the charge record;
            // its value is in hundredths, so 999 shows as 9.99.
            string strClassFieldName = "m_RMB_" + moneyflag.m_Money;
            System.Type type = stChargeInfo.GetType();
            System.Reflection.FieldInfo fieldInfo = type.GetField(strClassFieldName);
            if (fieldInfo != null)//如果有这个字段
            {
                System.Object v = fieldInfo.GetValue(stChargeInfo);//获取这个字段里的内容
                if (v != null)
                {
                    // The cast unboxes, so the field must hold an int or the cast throws.
                    m_uiRechargeInfo.m_Label_moneynums.text = ((int)v / 100f).ToString();
                }
            }
            else //字段配置错误
            {
                // Without a matching field the price falls back to m_iCash in hundredths, labelled
                // USD.
                m_uiRechargeInfo.m_Label_CardMoney.text = "USD";
                m_uiRechargeInfo.m_Label_moneynums.text = (stChargeInfo.m_iCash / 100f).ToString();
            }
        }

        UIEventListener.Get(m_uiRechargeInfo.m_Button_choose).onClick = OnBtnChoose;
    }
    /// <summary>
    /// Turns a click on an item's button into a purchase: gift types open the gift panel, other
    /// charges send an order request to the server.
    /// </summary>
    public void OnBtnChoose(GameObject go)
    {
        ILog.Warn("CRechargeVip OnBtnChoose.....................1");

        CData_ParameterConfig_Element confimData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("IsRecharge");
        if (confimData.GetError() == false)
        {

            // A config value "0" for IsRecharge stops the purchase and shows a message tip
            // instead.
            if (confimData.m_Value == "0")
            {
                ///弹出提示
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 20000);
                return;
            }

        }

        // The indexer throws if the clicked object was never registered by AddRechargeInfo.
        int m_GetRechargeBtnsInt = m_GetRechargeBtns[go];

        if (UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)m_GetRechargeBtnsInt) == false)
            return;

        UnitySystemConf.SystemData.ChargeInfo stChargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[(byte)m_GetRechargeBtnsInt];

        if (stChargeInfo.m_ucType == (int)Enum_ChargeType.Charge_RechargeGift || stChargeInfo.m_ucType == (int)Enum_ChargeType.Charge_NewGift)
        {
            // Both gift types open the gift panel with the charge ID instead of requesting an
            // order.
            Mgr.UI.Active(FrameID.FRAME_RECHARGEGIFT, m_GetRechargeBtnsInt, true, eUIPrioType.Prio_Default);
            return;
        }

        ILog.Warn("CRechargeVip OnBtnChoose.....................2");
        CSMsgRequestGetOrder csMsg = new CSMsgRequestGetOrder();
        csMsg.m_ucChargeID = (byte)m_GetRechargeBtnsInt;
        AppInvoker.CallServer((int)MsgID.MsgID_Charge_GetOrder_Req, csMsg);
        ILog.Warn("CRechargeVip OnBtnChoose.....................3");
    }
    
    

    /// <summary>
    /// Renders the viewed level's pack: item name, icon and atlas, both prices, description, buy
    /// state, page buttons and red marks.
    /// </summary>
    public void ShowPrivilegeByVIP()
    {
        int nPrivilegeVip = m_nCurVipPrivilegeNO;
        CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
       

        int vipItem = CData_Vip.GetInstance().GetValue_ByVipLv(nPrivilegeVip).m_ItemId;

        m_GetRechargeVipInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(vipItem).m_ItemName;
        attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip9");//vip卡原价
        m_GetRechargeVipInfo.m_Label_rebatenew.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { CData_Vip.GetInstance().GetValue_ByVipLv(nPrivilegeVip).m_Costprice });
        attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip10");//vip卡现价
        m_GetRechargeVipInfo.m_Label_rebateold.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { CData_Vip.GetInstance().GetValue_ByVipLv(nPrivilegeVip).m_Agioprice });
        attributeName = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip11");//vip卡VIP级别
        m_GetRechargeVipInfo.m_Label_VipLevel.text = SystemTextManager.ModifyString(attributeName.m_Name, "%d", new System.Object[] { nPrivilegeVip });

        m_GetRechargeVipInfo.m_Sprite_ItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(vipItem).m_Icon;

        CData_Item_Element TempItem = CData_Item.GetInstance().GetValue_ByItemID(vipItem);
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(TempItem.m_atlas))
        {
            m_GetRechargeVipInfo.m_Sprite_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[TempItem.m_atlas];
        }

        // Table descriptions write line breaks as the two characters "/n"; they are turned into
        // real newlines here.
        string strVipTips = CData_Vip.GetInstance().GetValue_ByVipLv(nPrivilegeVip).m_Description.Replace("/n", "\n");
        // In iOS review mode "VIP" in the text is replaced with the VipTempName entry when it
        // exists.
        if (InitServerConfig.bIosReview == true)//IOS审核截图，替换VIP名称
        {
            CData_AttributeName_Element ViPName = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
            if (ViPName.GetError() == false)
                strVipTips = strVipTips.Replace("VIP", ViPName.m_Name);
        }
        m_GetRechargeVipInfo.m_Label_VipText.text = strVipTips;

        UIEventListener.Get(m_GetRechargeVipInfo.m_Button_sellvip).onClick = OnBtnSellVIP;

        bool bCanBuyVipPack = GetCanBuyVipPack();
        // A set flag for this level hides the buy button and shows the completed marker.
        m_GetRechargeVipInfo.m_Button_sellvip.SetActive(!bCanBuyVipPack);
        m_GetRechargeVipInfo.m_complete_buy.SetActive(bCanBuyVipPack);

        string szVipName = string.Empty;
        CData_AttributeName_Element vipName = DataHelper.GetValue_ByIndex_AttributeName("VipString");
        if (vipName.GetError() == false)
            szVipName = vipName.m_Name;

        bool bFlag1 = !(nPrivilegeVip == 0);
        // Up paging stops at nVIPMax or three levels above the player's: at VIP 2 the button shows
        // up to level 4, so level 5 is the highest reachable.
        bool bFlag2 = ((nPrivilegeVip != nVIPMax)) && (nPrivilegeVip < (UnitySystemConf.SystemData.m_ucVipLv + 3));

        m_GetRechargeVipInfo.m_Button_downpage.SetActive(bFlag1);
        m_GetRechargeVipInfo.m_Label_downpage.text = szVipName + (nPrivilegeVip - 1);
        m_GetRechargeVipInfo.m_Button_uppage.SetActive(bFlag2);
        m_GetRechargeVipInfo.m_Label_uppage.text = szVipName + (nPrivilegeVip + 1);

        ShowBuyVipPackRedPoint();
    }

    public bool GetCanBuyVipPack()
    {
        // Reads the pack flag at index level + 1 from m_ucForever, so level 0 uses index 1.
        return CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(m_nCurVipPrivilegeNO + 1));
    }

    /// <summary>
    /// True when any level from 0 up to the player's VIP level has its pack flag clear; at VIP 3
    /// with level 2 clear it returns true.
    /// </summary>
    public bool RefBuyVipPackRedPoint()
    {
        bool bRet = false;
        for(int nVip = 0; nVip <= nVIPMax; nVip ++)
        {
            ///高于自己的级别不显示可购买
            if (UnitySystemConf.SystemData.m_ucVipLv < nVip)
            {
                break;
            }
            bool bCanBuyVipPack = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(nVip + 1));
            if (bCanBuyVipPack == false)
            {
                bRet = true;
                break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Same test, limited to levels below nVIPLV that the player has reached; drives the down-page
    /// mark.
    /// </summary>
    public bool RefBuyVipPackRedPoint_Last(int nVIPLV)
    {
        bool bRet = false;
        for (int nVip = 0; nVip < nVIPLV; nVip++)
        {
            ///高于自己的级别不显示可购买
            if (UnitySystemConf.SystemData.m_ucVipLv < nVip)
            {
                break;
            }
            bool bCanBuyVipPack = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(nVip + 1));
            if (bCanBuyVipPack == false)
            {
                bRet = true;
                break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Scans from level 12 down to just above nVIPLV, skipping levels above the player's, and
    /// returns true on the first clear flag; drives the up-page mark.
    /// </summary>
    public bool RefBuyVipPackRedPoint_Next(int nVIPLV)
    {
        bool bRet = false;
        for (int nVip = 12 ; nVip > nVIPLV; nVip--)
        {
            ///高于自己的级别不显示可购买
            if (UnitySystemConf.SystemData.m_ucVipLv < nVip)
            {
                continue;
            }
            bool bCanBuyVipPack = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(nVip + 1));
            if (bCanBuyVipPack == false)
            {
                bRet = true;
                break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Sets the three red marks for the viewed level: lower levels, higher levels and the current
    /// pack.
    /// </summary>
    public void ShowBuyVipPackRedPoint()
    {
        ///检测前面是否满足购买条件
        bool bFlag1 = RefBuyVipPackRedPoint_Last(m_nCurVipPrivilegeNO);


        ///检测当前的是否已经购买
        bool bFlag2 = ((CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(m_nCurVipPrivilegeNO + 1)) == false) &&
        UnitySystemConf.SystemData.m_ucVipLv > m_nCurVipPrivilegeNO);
        ///检测后面是否满足购买条件
        bool bFlag3 = RefBuyVipPackRedPoint_Next(m_nCurVipPrivilegeNO);

        // The current pack's mark needs a clear flag and a player level strictly above the viewed
        // level.
        m_GetRechargeVipInfo.m_Sprite_downpageMark.gameObject.SetActive(bFlag1);
        m_GetRechargeVipInfo.m_Sprite_uppageMark.gameObject.SetActive(bFlag3);
        m_GetRechargeVipInfo.m_Sprite_sellvipMark.gameObject.SetActive(bFlag2);

    }

    /// <summary>
    /// Buys the viewed level's pack: checks the discounted price against diamonds, opens a
    /// not-enough-money confirm if short, otherwise sends a get-gift activity message with the
    /// level as position.
    /// </summary>
    public void OnBtnSellVIP(GameObject go)
    {
        int nPrivilegeVip = m_nCurVipPrivilegeNO;
        CData_Vip_Element vip = CData_Vip.GetInstance().GetValue_ByVipLv(nPrivilegeVip);
        if (vip.GetError() == true)
            return;

        if (vip.m_Agioprice > UnitySystemConf.SystemData.m_uiDamond)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
            return;
        }

        C2SMsgActivity csMsg = new C2SMsgActivity();
        csMsg.m_usType = (ushort)Activity.TimerActivityEnum.eTimerActivityEnum_GetGift;
        csMsg.m_usPos = (ushort)m_nCurVipPrivilegeNO;
        AppInvoker.CallServer((int)MsgID.MsgID_Activity, csMsg);
    }

}
