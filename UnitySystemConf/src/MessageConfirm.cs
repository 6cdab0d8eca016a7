/*
 * Runs a shared confirm dialog whose message text and confirm-button action are chosen by an
 * Enum_RechargeRemind passed as the activation argument. Active stores the type, and
 * ActiveComplete runs Creat to bind the prefab and reset both button handlers. It then runs Show,
 * which loads the two texts for that type from the attribute-name table and reassigns the confirm
 * handler. Show also adjusts the confirm button's visibility when the iOS review flag is set.
 * ShowDeleteFriend reuses the same bound labels and button to confirm removing a friend, without
 * going through Show.
 */
using UnityEngine;


class MessageConfirm : UIBasePanel
{
    /// <summary>
    /// Set in Active and read by both switch statements in Show.
    /// </summary>
    Enum_RechargeRemind Type;
    UI_MessageConfirmUI m_MessageConfirminfo = null;



    public GameObject UI_MessageConfirm = null;

    public MessageConfirm(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
: base(id, resName, impower)
    {

    }
    public override void Active(object arg)
    {
        // The argument arrives boxed as an int, so it is unboxed to int first and then converted
        // to the enum.
        Type = (Enum_RechargeRemind)(int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat binds m_MessageConfirminfo, which base.ActiveComplete and Show rely on, so it must
        // come first.
        Creat();
        base.ActiveComplete();
        Show();
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }
    public void Creat()
    {
        //异步需要判断
        if (!UI_MessageConfirm)
        {
            UI_MessageConfirm = FrameObj;
            m_MessageConfirminfo = UI_MessageConfirm.GetComponent<UI_MessageConfirmUI>();

        }
        // These defaults are reapplied on every activation. A handler left by an earlier type
        // (GoBack, BuyEliteCount, Close or the delete-friend lambda) is therefore dropped, and
        // types Show does not handle keep Buy.
        UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyCancel).onClick = Close;
        UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;
    }

    void Show()
    {
        switch (Type)
        {
            case Enum_RechargeRemind.Null:
                //未定义
                break;
            case Enum_RechargeRemind.BuyConfirmFull:
                //提示用户是否确定花钻购买更多体力
                CData_AttributeName_Element TemplData1 = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage3");
                CData_AttributeName_Element TemplData2 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                // If either text is missing, the return skips the label updates, the
                // confirm-button reset and the iOS review hiding below. The labels keep the
                // previous dialog's text.
                if (TemplData1.GetError() || TemplData2.GetError())
                    return;
                // The table text marks line breaks with the literal two characters "/n", which are
                // turned into real newlines here.
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData1.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData2.m_Name;
                // This confirm action closes the dialog and the GoldHand panel, then opens the
                // recharge VIP frame.
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;//确定按钮
                break;

            case Enum_RechargeRemind.NotEnougMoney:
                //钻石不足，提示用户是否跳转购买钻石
                CData_AttributeName_Element TemplData3 = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage4");
                CData_AttributeName_Element TemplData4 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData3.GetError() || TemplData4.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData3.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData4.m_Name;

                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;//确定按钮
                break;

            case Enum_RechargeRemind.CanCallProFiteer:
                //可召唤重利贷商人
                CData_AttributeName_Element TemplData5 = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage5");
                CData_AttributeName_Element TemplData6 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData5.GetError() || TemplData6.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData5.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData6.m_Name;
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;//确定按钮
                break;

            case Enum_RechargeRemind.CanCallBlackShop:
                //可召唤黑市商人
                CData_AttributeName_Element TemplData7 = DataHelper.GetValue_ByIndex_AttributeName("BuyFatigueMessage6");
                CData_AttributeName_Element TemplData8 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData7.GetError() || TemplData8.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData7.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData8.m_Name;
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;//确定按钮
                break;
            case Enum_RechargeRemind.GoldHand_NotEnougMoney:
                //暴击钻石不足
                CData_AttributeName_Element TemplData9 = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr5");
                CData_AttributeName_Element TemplData10 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData9.GetError() || TemplData10.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData9.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData10.m_Name;
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;//确定按钮
                break;
            case Enum_RechargeRemind.GoldHand_NotEnougVIP:
                //暴击次数已用完
                CData_AttributeName_Element TemplData11 = DataHelper.GetValue_ByIndex_AttributeName("GetGoldHandVipNotEnough");
                CData_AttributeName_Element TemplData12 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData11.GetError() || TemplData12.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData11.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData12.m_Name;
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Buy;//确定按钮
                break;
            case Enum_RechargeRemind.BackLogin:
                //返回登录界面
                CData_AttributeName_Element TemplData13 = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
                CData_AttributeName_Element TemplData14 = DataHelper.GetValue_ByIndex_AttributeName("Confirm");
                if (TemplData13.GetError() || TemplData14.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData13.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData14.m_Name;
                // For this type, confirming logs out and returns to the login scene instead of
                // opening recharge.
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = GoBack;//确定按钮
                break;
            case Enum_RechargeRemind.BuyEliteCount_NotCount:
                //vip最高等级,不允许购买副本次数了
                CData_AttributeName_Element TemplData15 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip15");
                CData_AttributeName_Element TemplData16 = DataHelper.GetValue_ByIndex_AttributeName("Confirm");
                if (TemplData15.GetError() || TemplData16.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData15.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData16.m_Name;
                // At the highest VIP level no recharge is offered, so confirm only closes the
                // dialog.
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = Close;//确定按钮
                break;
            case Enum_RechargeRemind.BuyEliteCount_NotEnougVIP:
                CData_AttributeName_Element TemplData17 = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip14");
                CData_AttributeName_Element TemplData18 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData17.GetError() || TemplData18.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData17.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData18.m_Name;
                // GotoBuyDamond opens the recharge VIP frame without touching the GoldHand panel,
                // unlike Buy.
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = GotoBuyDamond;//确定按钮
                break;
            case Enum_RechargeRemind.BuyEliteCount_NotEnougMoney:
                CData_AttributeName_Element TemplData19 = DataHelper.GetValue_ByIndex_AttributeName("PlayerNameErr5");
                CData_AttributeName_Element TemplData20 = DataHelper.GetValue_ByIndex_AttributeName("AtOncePay");
                if (TemplData19.GetError() || TemplData20.GetError())
                    return;
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = TemplData19.m_Name.Replace("/n", "\n");
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData20.m_Name;
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = GotoBuyDamond;//确定按钮
                break;
            case Enum_RechargeRemind.BuyEliteCount:
                //购买精英副本次数
                CData_AttributeName_Element TemplData21 = DataHelper.GetValue_ByIndex_AttributeName("BuyConfirmCarbon");
                CData_AttributeName_Element TemplData22 = DataHelper.GetValue_ByIndex_AttributeName("Confirm");
                if (TemplData21.GetError() || TemplData22.GetError())
                    return;
                string tempStr26 = TemplData21.m_Name.Replace("/n", "\n");
                // The price and the counts come from the pass frame, the world map's current pass
                // id and the VIP row for the current level. The dialog therefore depends on that
                // frame being registered with the UI manager.
                EctypePassFrame ec = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
                int EectypID = Mgr.Prop.WorldMap.PassID;
                int BuyNeedMoney = ec.GetBuyPassMoney(EectypID);
                int HadCount = Mgr.Prop.WorldMap.GetEliteBuyCount(EectypID);
                CData_Vip_Element bb = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
                int NeedCarbonCount = bb.m_BuyEctype;
                // The template is split on %d with empty pieces dropped, and the three numbers are
                // placed between four pieces. Example: "A%dB%dC%dD" with a price of 50, 2 bought
                // and an allowance of 5 gives "A50B2C5D".
                string[] tempArr26 = tempStr26.Split(new string[] { "%d" }, System.StringSplitOptions.RemoveEmptyEntries);
                m_MessageConfirminfo.m_Label_MessageConfirmText.text = tempArr26[0] + BuyNeedMoney + tempArr26[1] + HadCount + tempArr26[2]
                    + NeedCarbonCount + tempArr26[3];
                m_MessageConfirminfo.m_Label_BuyDiamond.text = TemplData22.m_Name;
                // Confirm asks the pass frame to buy an entry; the dialog stays open.
                UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = BuyEliteCount;//确定按钮
                break;
            default:
                break;

        }
        // The confirm button is made visible again each time, so hiding it for one type does not
        // carry over to the next dialog.
        m_MessageConfirminfo.m_Button_BuyDiamond.SetActive(true);
        // While the iOS review flag is set, only BuyConfirmFull, GoldHand_NotEnougVIP,
        // BuyEliteCount_NotCount and BuyEliteCount_NotEnougVIP hide the confirm button. Every
        // other case leaves it visible.
        if (InitServerConfig.bIosReview)
        {
            switch (Type)
            {
                case Enum_RechargeRemind.Null:
                    //未定义
                    break;
                case Enum_RechargeRemind.BuyConfirmFull:
                    m_MessageConfirminfo.m_Button_BuyDiamond.SetActive(false);
                    break;

                case Enum_RechargeRemind.NotEnougMoney:

                    break;

                case Enum_RechargeRemind.CanCallProFiteer:


                    break;

                case Enum_RechargeRemind.CanCallBlackShop:

                    break;
                case Enum_RechargeRemind.GoldHand_NotEnougMoney:

                    break;
                case Enum_RechargeRemind.GoldHand_NotEnougVIP:
                    m_MessageConfirminfo.m_Button_BuyDiamond.SetActive(false);
                    break;
                case Enum_RechargeRemind.BackLogin:
                    //返回登录界面
                    
                    break;
                case Enum_RechargeRemind.BuyEliteCount_NotCount:
                    m_MessageConfirminfo.m_Button_BuyDiamond.SetActive(false);
                    break;
                case Enum_RechargeRemind.BuyEliteCount_NotEnougVIP:
                    m_MessageConfirminfo.m_Button_BuyDiamond.SetActive(false);
                    break;
                case Enum_RechargeRemind.BuyEliteCount_NotEnougMoney:

                    break;
                case Enum_RechargeRemind.BuyEliteCount:
                    break;
                default:
                    break;

            }

        }
    }
    /// <summary>
    /// Closes this dialog before opening the recharge VIP frame.
    /// </summary>
    void GotoBuyDamond(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP,null,true);
    }
    void BuyEliteCount(GameObject go)
    {
        // The pass frame performs the purchase; this handler only forwards the click.
        EctypePassFrame ec = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        
        ec.BuyEctypeEnterCount();
        
    }
    /// <summary>
    /// Logs out from the main city. It clears the city logic's data, sends the logout request,
    /// marks the game state as not in game and then loads the login scene.
    /// </summary>
    void GoBack(GameObject go)
    {
        // The city logic is located by the "MainCityLogic" tag on a scene object.
        UIMainCity go_city = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
        if (go_city != null)
        {
            go_city.ClearData();
        }
        C2SMsgReqLogout m_msg = new C2SMsgReqLogout();
        object[] objs = new object[] { m_msg };
        AppInvoker.CallServer((int)a2c_opcode.a2c_msg_logout_req, objs);

        UnitySystemConf.SystemData.m_curGameState = GameState.NotInGame;
        GameAllEx.Instance.GotoLoginScene();
    }
    void Close(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Closes the dialog and the GoldHand panel, whichever panel opened this dialog, then opens the
    /// recharge VIP frame.
    /// </summary>
    void Buy(GameObject go)
    {
        Close(null);

        Mgr.UI.GetPanel<GoldHand>(FrameID.FRAME_GOLDHAND)
            .DeActive();
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    /// <summary>
    /// Writes the friend-delete text into the already bound labels and replaces the confirm
    /// handler. It relies on Creat having run and does not change Type or the button text.
    /// </summary>
    public void ShowDeleteFriend(uint accId)
    {
        CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendDeteleTips");
        m_MessageConfirminfo.m_Label_MessageConfirmText.text = element.m_Name;

        // The lambda captures this local copy, so the confirm click sends the id passed to this
        // call. The next Creat replaces the lambda with Buy.
        uint curAccId = accId;
        UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = o =>
        {
            CFriendSystem.Instance.SendMsgDeleteFriend(curAccId);
            Close(null);
        };
    }
}
