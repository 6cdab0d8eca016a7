/*
 * Builds the month-card purchase dialog. When activation completes, ShowUI clears any previous
 * cards and clones a card template for each charge entry of type 2 in SystemData.m_DicChargeInfo.
 * It lays the cards out in a row and fills each one from recharge text, language and reward data.
 * The PlayadaA coroutine then reveals the cards, optionally with a staggered scale tween, and
 * queues a flash effect that PlayEff attaches to each card. Card state (days left, claimed today)
 * comes from server time and the daily activity flags. Buy and claim buttons carry the charge ID
 * in their GameObject name, which OnBtnRecharge and OnBtnGetMonthCard parse back to choose the
 * request sent to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game;

public class UI_MonthCard_Dlg : UIBasePanel
{
    public UI_MonthCardUI m_UIInfo;
    /// <summary>
    /// Cards created by the last ShowUI. ClearRechargeInfos destroys them, and PlayadaA and PlayEff
    /// walk this list, so it must hold only live cards.
    /// </summary>
    public List<GameObject> m_GetRechargeInfos = new List<GameObject>();

    public UI_MonthCard_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// 界面激活（显示）。
    /// 自动生成“不要手动修改”。
    /// </summary>
    /// <param name="arg">载入对话框时上下文传入的参数。</param>
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// 退出界面。
    /// 自动生成“不要手动修改”。
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// 界面激活（显示）完毕后的回调方法。
    /// 自动生成“不要手动修改”。
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI(true);
    }

    /// <summary>
    /// 界面刷新。
    /// 自动生成“不要手动修改”。
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
    }

    /// <summary>
    /// 界面每帧调用刷新。
    /// 自动生成“不要手动修改”。
    /// </summary>
    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// 处理屏幕适配。
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    /// <summary>
    /// 初始化对话框。
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = this.FrameObj.GetComponent<UI_MonthCardUI>();
        // These are the handlers for the dialog's own close, buy and claim buttons; the buttons on
        // each card are wired separately in AddRechargeInfo.
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_MonthCard_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_Buy.gameObject).onClick = UI_MonthCard_OnClick_Button_Buy;
        UIEventListener.Get(m_UIInfo.m_Button_GetReward.gameObject).onClick = UI_MonthCard_OnClick_Button_GetReward;

        this.SetScreenAdapt();
    }

    private void UI_MonthCard_OnClick_Button_Close(GameObject go)
    {
        // Hides the dialog first, then asks the city main logic to update its reward prompt.
        this.DeActive();
        UI_CityMainLogic.Instance().ShowCanGetReward();
    }

    private void UI_MonthCard_OnClick_Button_Buy(GameObject go)
    {

    }

    // Receive&Get	
    private void UI_MonthCard_OnClick_Button_GetReward(GameObject go)
    {

    }
    // 根据状态显示
    public void ShowUI(bool bPlayA = false)
    {
        // Destroys the previous cards so that repeated calls replace them rather than stack them.
        ClearRechargeInfos();
        
        // 显示充值信息
        int index = 0;
        foreach (var item in UnitySystemConf.SystemData.m_DicChargeInfo)
        {
            if (item.Value.m_ucType == 2)
            {
                GameObject infoObj = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_CardInfoxx.gameObject);
                infoObj.transform.parent = m_UIInfo.m_GameObject_CardInfoPos.transform;
                infoObj.transform.localScale = Vector3.one;
                // Cards sit 425 units apart in the order the dictionary enumerates them: the third
                // type-2 entry found lands at x = 850 under m_GameObject_CardInfoPos.
                infoObj.transform.localPosition = new Vector3(425 * index,0,0);
                ++index;
                m_GetRechargeInfos.Add(infoObj);
                AddRechargeInfo(infoObj, item.Value);
            }

        }
        // Stored before the coroutine starts because PlayadaA reads this field rather than taking
        // an argument; ActiveComplete passes true.
        this.m_bShowA = bPlayA;
        Mgr.Instance.StartCoroutine(PlayadaA());
    }

    bool m_bShowA = false;
    /// <summary>
    /// Runs on Mgr.Instance. It activates each card, and with m_bShowA set it restarts the card's
    /// TweenScale and waits 0.2 s before the next card, so three cards take about 0.6 s before the
    /// flash effect is requested.
    /// </summary>
    public IEnumerator PlayadaA()
    {
        foreach (var _go in m_GetRechargeInfos)
        {
            _go.SetActive(true);
            if (m_bShowA)
            {
                UI_MonthCardUI.UI_MonthCardGameObject_CardInfo uiInfo = _go.GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();

                // A card without a TweenScale still becomes visible and still incurs the 0.2 s
                // wait.
                TweenScale ts = uiInfo.m_CardInfoPos.GetComponent<TweenScale>();
                if (ts != null)
                {
                    ts.ResetToBeginning();
                    ts.PlayForward();
                }
                yield return new WaitForSeconds(0.2f);
            }
           
        }
        
        // Queued only after every card is active, so PlayEff finds all of them in
        // m_GetRechargeInfos.
        Game.ResourceManager.Instance.AddTaskLoad(_keepebuttonflash, PlayEff);

        yield return null;
    }

    public void ClearRechargeInfos()
    {
        foreach (var item in m_GetRechargeInfos)
        {
            UnityEngine.Object.Destroy(item);
        }
        m_GetRechargeInfos.Clear();
    }

    private void AddRechargeInfo(GameObject go, UnitySystemConf.SystemData.ChargeInfo info)
    {
        // Looked up by card type and charge ID. If no text entry exists, the card stays as the
        // cloned template, with no price, rewards or button handlers.
        CData_RechargeText_Element rechargeData = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, info.m_ucChargeID);
        if (rechargeData.GetError())
        {
            return;
        }
        var uiInfo = go.GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();
        uiInfo.m_Label_name.text = rechargeData.m_RechargeName;
        uiInfo.m_Sprite_BGPic.spriteName = rechargeData.m_Icon;
        uiInfo.m_Sprite_CardTypeBG.spriteName = rechargeData.m_FirstLogo;
        // Charge ID 7 gets one fixed tint and every other card gets another.
        uiInfo.m_Sprite_CardBgwen2.color = (info.m_ucChargeID == 7) ? new Color(1f, 0.6313726f, 0.8235294f, 1f) : new Color(0.64705884f, 0.9843137f, 1f, 1f);


        CData_LanguageChange_Element language = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (!language.GetError())
        {
            // language.m_Money serves both as the currency label and as part of a field name on
            // ChargeInfo, which is then read through reflection.
            uiInfo.m_Label_CardMoney.text = language.m_Money;  
            string fieldName = "m_RMB_" + language.m_Money;
            var field = info.GetType().GetField(fieldName);
            if (field != null)
            {
                var temp = field.GetValue(info);
                if (temp != null)
                {
                    // The stored amount is divided by 100 for display: a field value of 3000 shows
                    // as 30, and 2599 shows as 25.99.
                    uiInfo.m_Label_moneynums.text = ((int)temp / (float)100).ToString();
                }
            }
            else
            {
                // When ChargeInfo has no field for that currency, the card falls back to the USD
                // label and shows m_iCash divided by 100.
                uiInfo.m_Label_CardMoney.text = "USD";
                uiInfo.m_Label_moneynums.text = ((int)info.m_iCash / (float)100).ToString();
            }

        } 
        // First-purchase rewards: m_iBase goes under key 50. The first item is added only when its
        // ID is positive and not already 50, since Dictionary.Add throws on a duplicate key.
        Dictionary<int, int> firstRew = new Dictionary<int, int>();
        if (info.m_iBase > 0)
        {
            firstRew.Add(50, info.m_iBase);
        }

        if (info.m_uiFirstItemID > 0 && !firstRew.ContainsKey((int)info.m_uiFirstItemID))
        {
            firstRew.Add((int)info.m_uiFirstItemID, (int)info.m_uiFirstItemNum);
        }
        ShowReward(firstRew, uiInfo.m_GameObject_FirstRewardPos);

        Dictionary<int, int> item = new Dictionary<int, int>();
        foreach (var items in info.m_ItemList)
        {
            // Copies the daily items into an int-keyed dictionary so the same ShowReward can lay
            // them out.
            item.Add((int)items.Key,(int)items.Value);
        }
        ShowReward(item, uiInfo.m_GameObject_DaliyRewardPos);

        string dayStr = string.Empty;
        // Suffix for the days label; it stays empty if the attribute name lookup fails.
        CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!attributeName.GetError())
        {
            dayStr = attributeName.m_Name;
        }

        bool bGotReward = GetMonthCardGotFlag(info.m_ucIndex);
        // GetMonthCardTime returns server now minus expiry, which is negative while the card runs,
        // so the code below negates it.
        TimeSpan leftTimeSpan = GetMonthCardTime(info.m_ucIndex);
        // Worked example: an expiry 2 days 5 hours ahead gives leftTimeSpan = -2d5h, so -Days is
        // 2, -TotalSeconds is positive, and the label reads 2 plus the day suffix. With under a
        // full day left and today's reward already claimed, bAllGot hides the timer and the card
        // shows its buy button again.
        bool bAllGot = ((-leftTimeSpan.Days) == 0) && bGotReward;
        bool bShowLeftTime = (-leftTimeSpan.TotalSeconds > 0) && !bAllGot;
        uiInfo.m_Label_LeftTime.gameObject.SetActive(bShowLeftTime);
        uiInfo.m_Label_LeftTime.text = (-leftTimeSpan.Days).ToString() + dayStr;

        // Buy shows only when no time is displayed; the claim button shows only when time is
        // displayed and today's reward is unclaimed.
        uiInfo.m_Button_Buy.SetActive(!bShowLeftTime);
        uiInfo.m_GameObject_AllReadyHave.gameObject.SetActive(bShowLeftTime);
        uiInfo.m_GameObject_GetDone.SetActive(bGotReward);
        uiInfo.m_Button_GetReward.SetActive(!bGotReward && bShowLeftTime);

        // The charge ID is stored in each button's name so the shared click handlers can recover
        // which card was pressed.
        uiInfo.m_Button_Buy.name = info.m_ucChargeID.ToString();
        UIEventListener.Get(uiInfo.m_Button_Buy.gameObject).onClick = OnBtnRecharge;
        uiInfo.m_Button_GetReward.name = info.m_ucChargeID.ToString();
        UIEventListener.Get(uiInfo.m_Button_GetReward.gameObject).onClick = OnBtnGetMonthCard;
    }

    public string _keepebuttonflash = "common_ui_HJ_flash";

    /// <summary>
    /// Callback for the flash effect queued in PlayadaA. It returns early on a null asset;
    /// otherwise, for each card, it clones the effect at m_Label_BuyEffPos, passes that label to
    /// ChangeRenderQueue.SetGoBeforeTarget and parents the clone under it.
    /// </summary>
    void PlayEff(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        foreach (var _go in m_GetRechargeInfos)
        {
            UI_MonthCardUI.UI_MonthCardGameObject_CardInfo uiInfo = _go.GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();
            GameObject doneEff = (GameObject) GameObject.Instantiate(obj, uiInfo.m_Label_BuyEffPos.transform.position, Quaternion.identity);
            ChangeRenderQueue.SetGoBeforeTarget(doneEff, uiInfo.m_Label_BuyEffPos);
            doneEff.transform.parent = uiInfo.m_Label_BuyEffPos.transform;
        }

    }

    /// <summary>
    /// Lays out one icon per entry, 100 units apart along x under pos, so the second entry sits at
    /// x = 100.
    /// </summary>
    private void ShowReward(Dictionary<int, int> item, GameObject pos)
    {
        int xNum = 0;
        // The pooled icon serves only as a clone source. UIEquipPro is added to it once, every
        // Instantiate copies that component, and the source is destroyed after the loop.
        GameObject prefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        prefab.AddComponent<UIEquipPro>();
        foreach (var items in item)
        {
            int itemId = items.Key;
            int itemNum = items.Value;
            GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(prefab);
            tempObj.SetActive(true);
            tempObj.transform.parent = pos.transform;
            tempObj.transform.localPosition = new Vector3(xNum * 100, 0, 0);
            tempObj.transform.localScale = Vector3.one;
            UIEquipPro item1 = tempObj.GetComponent<UIEquipPro>();
            item1.SetItemPro(itemId);
            item1.ShowNum(itemNum, true);

            // itemId and tempObj are declared inside the loop, so each closure keeps its own item.
            // Pressing shows the tip for that item at the icon, and releasing closes it.
            UIEventListener.Get(tempObj).onPress = (GameObject o, bool press) =>
            {
                if (press)
                    ShowTip.Instance.Start(itemId, DescTipType.Item, tempObj.transform, false);
                else
                    ShowTip.Instance.Close();
            };
            ++xNum;
        }

        UnityEngine.Object.Destroy(prefab);
    }

    // 获取月卡剩余时间
    private TimeSpan GetMonthCardTime(byte m_ucIndex)
    {
        // Stays 0 for eCCI_B and unknown indices; only eCCI_S and eCCI_A map to stored expiry
        // times.
        uint mcTime = 0;
        switch ((UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex)m_ucIndex)
        {
            case UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
                mcTime = UnitySystemConf.SystemData.m_uiSMCTime;
                break;
            case UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
                mcTime = UnitySystemConf.SystemData.m_uiBMCTime;
                break;
            case UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex.eCCI_B:
                break;
            default:
                break;
        }
        // Server time converted to the server zone, minus the expiry converted by GetTimeEx.
        // Callers treat a negative result as time remaining.
        TimeSpan leftTimeSpan = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(CTools.Instance().GetTimeEx(mcTime));
        return leftTimeSpan;
    }

    //获取领取状态
    private bool GetMonthCardGotFlag(byte m_ucIndex)
    {
        // Selects which daily activity bit to test; eCCI_B and unknown indices keep DAY_SMC.
        S2CMsgActivity.ActDay actDayValue = S2CMsgActivity.ActDay.DAY_SMC;
        switch ((UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex)m_ucIndex)
        {
            case UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
                actDayValue = S2CMsgActivity.ActDay.DAY_SMC;
                break;
            case UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
                actDayValue = S2CMsgActivity.ActDay.DAY_BMC;
                break;
            case UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex.eCCI_B:
                break;
            default:
                break;
        }

        // Tests the bit numbered by the ActDay value in the m_ucEveryday byte array.
        bool bGotReward = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)actDayValue);

        return bGotReward;
    }

    // 是否有红点
    public bool IsMonthCardRed()
    {
        // The red dot shows when any type-2 card still has time left and its reward is unclaimed.
        // Unlike AddRechargeInfo, the test uses the claim flag alone rather than bAllGot. The loop
        // stops at the first match.
        bool bRed = false;
        foreach (var item in UnitySystemConf.SystemData.m_DicChargeInfo)
        {
            if (item.Value.m_ucType == 2)
            {
                TimeSpan leftTimeSpan = GetMonthCardTime(item.Value.m_ucIndex);
                bool bGotReward = GetMonthCardGotFlag(item.Value.m_ucIndex);
                bool bShowLeftTime = -leftTimeSpan.TotalSeconds > 0 && !bGotReward;
                if (bShowLeftTime)
                {
                    bRed = true;
                    break;
                }
            }
        }

        return bRed;
    }

    public void OnBtnRecharge(GameObject go)
    {
        CData_ParameterConfig_Element parameterValue = CData_ParameterConfig.GetInstance().GetValue_ByIndex("IsRecharge");
        // When the IsRecharge parameter exists and equals "0", no order is placed and a
        // buy-success tip is shown instead.
        if (!parameterValue.GetError() && parameterValue.m_Value == "0") // IsRecharge
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 20000, null);
            return;
        }
        int index = -1;
        // A name that fails to parse leaves index at 0, as TryParse sets on failure; the
        // dictionary lookup below then decides whether to continue.
        if (Int32.TryParse(go.name, out index)) { }
        UnitySystemConf.SystemData.ChargeInfo info;
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)index))
        {
            return;
        }

        // 充值四，礼包购买可购买多个，所以弹框选择要买多少
        info = UnitySystemConf.SystemData.m_DicChargeInfo[(byte)index];
        // Types 4 and 5 open the gift-purchase frame with the charge ID instead of ordering
        // directly.
        if (info.m_ucType == 4 || info.m_ucType == 5)
        {
            Mgr.UI.Active(FrameID.FRAME_RECHARGEGIFT, index);
            return;
        }

        // All other types request an order for this charge ID through server message 1175.
        CSMsgRequestGetOrder msg = new CSMsgRequestGetOrder();
        msg.m_ucChargeID = (byte)index;
        AppInvoker.CallServer(1175, msg);
    }

    public void OnBtnGetMonthCard(GameObject go)
    {
        byte index = 0;
        // Parses the charge ID from the button name; an unparsed or unknown ID does nothing.
        if (byte.TryParse(go.name, out index)) { }
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(index))
        {
            return;
        }
        // Sends a reward request through message 1012, with type 0 and the charge ID as the index.
        CSMsgRequestActivityReward msg = new CSMsgRequestActivityReward();
        msg.m_ucType = 0;
        msg.m_ucIndex = index;
        AppInvoker.CallServer(1012, msg);
    }
}
