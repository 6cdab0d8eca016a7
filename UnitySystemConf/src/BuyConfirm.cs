/*
 * Runs the panel for buying fatigue with diamonds or using a fatigue item. Active stores the int
 * argument, and ActiveComplete calls Creat to bind the prefab's UI component once. It then calls
 * Show, which fills the count and price labels, wires the four click handlers and refreshes the
 * item count. Buy checks the purchase count against the current VIP level's allowance and routes
 * full cases to the message confirm frame or to MessageTip. Otherwise it compares diamonds with
 * the price shown in the label before sending a buy request to the server.
 */
using UnityEngine;

class BuyConfirm : UIBasePanel
{
    /// <summary>
    /// The constructor assigns this, so Instance returns the most recently constructed panel,
    /// including one built by the UI manager rather than by Instance.
    /// </summary>
    public static BuyConfirm buyconfirm = null;
    UI_BuyFatigueBrushUI m_BuyFatigueBrushInfo = null;
    public GameObject mUI_BuyFatigueBrush = null;
    public int BuyFatigueCount = 0;
    public int m_MoneyID = 0;
    /// <summary>
    /// Highest VIP level. The default is replaced in Creat by the VIP table's entry count minus
    /// one, so 13 entries give 12.
    /// </summary>
    int nVIPMax = 12;

    public BuyConfirm(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
: base(id, resName, impower)
    {
        buyconfirm = this;
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int, or the cast throws. It is stored before base.Active
        // because ActiveComplete reads it later.
        m_MoneyID = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must run before Show, because Show reads m_BuyFatigueBrushInfo, which only Creat
        // assigns.
        Creat();
        base.ActiveComplete();

        Show(m_MoneyID);

        frameObj.transform.localPosition = new Vector3(0f, 0f, -2000f);
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }


    public static BuyConfirm Instance()
    {
        if (buyconfirm == null)
        {
            buyconfirm = new BuyConfirm(FrameID.FRFRAME_BUYCONFIRM, Enum_PrefabName.UI_BuyFatigueBrush, eUIPrioType.Prio_Default);
        }
        return buyconfirm;
    }
    public void Creat()
    {
        //异步需要判断
        if (!mUI_BuyFatigueBrush)
        {
            // Unity's object-to-bool test also treats a destroyed object as false, so the
            // component is rebound if the frame object was destroyed.
            mUI_BuyFatigueBrush = FrameObj;
            m_BuyFatigueBrushInfo = mUI_BuyFatigueBrush.GetComponent<UI_BuyFatigueBrushUI>();
            //动态取
            nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }
        else
        {
            Show(m_MoneyID);
        }
    }



    public void Show(int id)
    {
        RefBuyFatigueCount();
        // The handlers are assigned with = instead of +=, so calling Show repeatedly replaces them
        // rather than stacking duplicate callbacks.
        UIEventListener.Get(m_BuyFatigueBrushInfo.m_Button_BuyClose).onClick = new UIEventListener.VoidDelegate(Close);
        UIEventListener.Get(m_BuyFatigueBrushInfo.m_Sprite_bgblack.gameObject).onClick = Close;
        UIEventListener.Get(m_BuyFatigueBrushInfo.m_Button_BuyConfirm).onClick = new UIEventListener.VoidDelegate(Buy);
        UIEventListener.Get(m_BuyFatigueBrushInfo.m_Button_Use).onClick = new UIEventListener.VoidDelegate(UseFatigueItem);
        RefFatigueItemNum();

    }

    /// <summary>
    /// 刷新购买次数
    /// </summary>
    public void RefBuyFatigueCount()
    {
        BuyFatigueCount = SystemGlobal.m_activity.m_ucBuyFatigueCount;
        int VipMaxBuyNum = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;
        // Both %d markers are filled in order: the purchases made so far, then the VIP allowance.
        // For example, 3 and 8 describe the fourth of eight possible buys.
        m_BuyFatigueBrushInfo.m_Labell_BuyDocument.text = ParsedString.TwoValue("BuyDocument", new string[] { "%d" }, BuyFatigueCount.ToString(), VipMaxBuyNum.ToString());
        // Buy later parses this label with int.Parse as the diamond price, so this text must stay
        // the plain integer produced here.
        m_BuyFatigueBrushInfo.m_Labell_DiamondNums.text = CTools.Instance().GetMoneyByTypeAndBuyCount(0, BuyFatigueCount).ToString();
    }

    /// <summary>
    /// 使用体力补充物品（道具id：2002，）
    /// </summary>
    /// <param name="go"></param>
    void UseFatigueItem(GameObject go)
    {
        // Only a request is sent for one item on the main hero. Nothing local changes here, and
        // the bag count label is refreshed only through RefFatigueItemNum.
        C2SMsgUseItem m = new C2SMsgUseItem();
        m.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
        m.m_usUseCount = 1;
        m.m_uiItemID = 2002;
        object[] objs = new object[] { m };
        AppInvoker.CallServer((int)a2c_opcode.a2c_msg_use_item_req,objs);
    }
    /// <summary>
    /// 体力道具数量
    /// </summary>
    public void RefFatigueItemNum()
    {
        // Counts the same item id that UseFatigueItem sends.
        int nItemNum = StaticMethod.GetItemNumInBag(2002);

        CData_AttributeName_Element TemplData = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueItemLeft");//购买体力剩余字符串
        // If the text key lookup fails, the label keeps whatever text it had before.
        if (!TemplData.GetError())
        {
            m_BuyFatigueBrushInfo.m_Labell_ItemLeft.text = SystemTextManager.ModifyString(TemplData.m_Name, "%d", nItemNum);
        }
        UIButton btn = m_BuyFatigueBrushInfo.m_Button_Use.GetComponent<UIButton>();
        if (btn != null)
        {
            // With zero items, the UIButton component is switched off.
            btn.enabled = nItemNum == 0 ? false : true;
        }
    }

    /// <summary>
    /// 关闭购买体力界面
    /// </summary>
    /// <param name="go"></param>
    public void Close(GameObject go)
    {
        DeActive();
    }
    /// <summary>
    /// 购买体力
    /// </summary>
    /// <param name="go"></param>
    public void Buy(GameObject go)
    {
        int nBuyCount = SystemGlobal.m_activity.m_ucBuyFatigueCount;
        int VipMaxBuyNum = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;
        // Both full checks test for equality with the allowance. Example: VIP 3 with an allowance
        // of 5 and 5 buys made, while nVIPMax is 12, opens the confirm prompt instead of buying.
        if (nBuyCount == VipMaxBuyNum && UnitySystemConf.SystemData.m_ucVipLv < nVIPMax)//vip普通购买次数已用光
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BuyConfirmFull, true, eUIPrioType.Prio_Default);
            return;
        }
        // At or above the highest VIP level, no level-up is possible, so only a short tip is
        // shown.
        if (nBuyCount == VipMaxBuyNum && UnitySystemConf.SystemData.m_ucVipLv >= nVIPMax)//vip普通购买次数已用光，VIP已达到最高级
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.BuyConfirmCountFull);
            return;
        }

        // The price is read back from the label that RefBuyFatigueCount filled, so both must be
        // refreshed from the same count.
        if (UnitySystemConf.SystemData.m_uiDamond >= int.Parse(m_BuyFatigueBrushInfo.m_Labell_DiamondNums.text))//钻石充足
        {
            if (UnitySystemConf.SystemData.m_ucFatigue < 1000)//体力值小于最大
            {
                // The request carries no fields; the count, cost and result are left to the
                // server.
                C2SMsgBuyFatigue_Req m = new C2SMsgBuyFatigue_Req();
                object[] obj = new object[] { m };
                AppInvoker.CallServer((int)a2c_opcode.a2c_msg_buyfatigue_req,obj);
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ConfirmFull);//体力值是最大值
            }
        }
        else//钻石不足
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }
    }


}
