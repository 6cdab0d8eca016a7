/*
 * Shows the player's currency and stamina counts read from SystemData, and opens the related
 * purchase panels from its buttons. On first activation, Creat binds the gold, diamond and stamina
 * buttons and positions the money group for the screen. It also reads the top VIP level from the
 * VIP table and starts an asynchronous load of an effect that is copied under the gold and diamond
 * anchors. Every activation then refreshes all labels through the Set methods and leaves only the
 * stamina slot showing among the switchable slots. The Set methods and ShowSpecialCoin are public,
 * so other code can refresh one count or change which shop currency appears.
 */
using System;
using UnityEngine;
using Game;

/// <summary>资源栏</summary>
internal class CResourceBar : UIBasePanel
{
    public static CResourceBar _Script;//单件
    public GameObject m_UIView;
    public UI_ResourceBarUI m_UIinfo = null;

    GameObject common_ui_baoshi_xing1 = null;//金币引导性特效
    GameObject common_ui_baoshi_xing2 = null;//钻石引导性特效

    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Local position of the money group, captured on the first adaptation; later adaptations
    /// offset from this stored value, not from the current position.
    /// </summary>
    private Vector3 m_MoneynumposVec3;


    /// <summary>
    /// Replaced in Initialization by the VIP table count minus one, so a table of 13 entries gives
    /// 12; OpenGoldHand compares the player's VIP level with it.
    /// </summary>
    private int nVIPMax = 12;

    /// <summary>
    /// 资源类型
    /// </summary>
    public enum CoinType
    {
        CT_NULL,     //无
        CT_PVP,     //竞技场
        CT_Badge,   //徽章币
        CT_SpringHunt,  //英雄试练商店
        CT_HunterShop, //猎魔人商店
        CT_KingCoin,//国王商店
        CT_Union,   //公会商店
        CT_EquipShop,   //装备商店
        CT_NoManLand,   //无主地商店
    }

    public CResourceBar(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
        //没有OnShow的情况下一定要添加这行
        this.bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();

        ShowUI();
    }

    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
            // The effect is requested only together with the view, so reactivating the panel does
            // not load more copies.
            CreatEffect(1);
        }
    }

    void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_ResourceBarUI>();

        UIEventListener.Get(m_UIinfo.m_Button_addmoney).onClick = OpenGoldHand;
        UIEventListener.Get(m_UIinfo.m_Button_addDiamond).onClick = OpenRecharpeVip;
        UIEventListener.Get(m_UIinfo.m_Button_Spirt).onClick = OpenbuyFoot;

        SetScreenAdapt();

        nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
    }

    public override void SetScreenAdapt()
    {
        // Screen adaptation can be requested before the view exists; nothing happens until
        // Initialization has set m_UIinfo.
        if (null == m_UIinfo)
        {
            return;
        }

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // Once a first adaptation has happened, both effect copies go through the resource
        // manager's filter on every later call.
        if (bInitScreenAdapt)
        {
            Game.ResourceManager.Instance.FilterGameObject(common_ui_baoshi_xing1, string.Empty);
            Game.ResourceManager.Instance.FilterGameObject(common_ui_baoshi_xing2, string.Empty);
        }

        // When the camera field of view handles layout and full screen is off, the money group
        // keeps its prefab position.
        if (false == sa.m_bUseFullScreen && true == sa.m_bUseCameraFov)//不调整UI的情况
        {
            return;
        }

        if ( false == bInitScreenAdapt )
        {
            bInitScreenAdapt = true;
            m_MoneynumposVec3 = m_UIinfo.m_Moneynumpos.transform.localPosition;
        }

        // Only y moves: with a stored y of 100 and an adapt delta of 20, the group is set to 120
        // on every call and never accumulates to 140.
        float afterX = m_MoneynumposVec3.x;
        float afterY = m_MoneynumposVec3.y + sa.m_fAdaptDeltaY;
        float afterZ = m_MoneynumposVec3.z;
        m_UIinfo.m_Moneynumpos.transform.localPosition = new UnityEngine.Vector3(afterX, afterY, afterZ);
    }

    void ShowUI()
    {
        SetMoney();
        SetFatigue();
        SetDiamond();
        SetPvPcurrency();
        SetSpringHuntCoin();
        SetBadgeCoin();
        SetHunterHome();
        SetKingMedal();
        SetUnion();
        SetEquipShop();
        SetNoManLand();
        // CT_NULL shows the stamina slot and hides every shop currency slot.
        ShowSpecialCoin(CoinType.CT_NULL);
    }

    public void ShowSpecialCoin(CoinType ct)
    {
        // Uses Unity's object truth test, so calls made before the view exists do nothing.
        if (m_UIinfo)
        {
            // Each slot shows only when its type matches, and each enum value maps to one slot, so
            // at most one slot is visible after a call.
            m_UIinfo.m_Spirt.SetActive(ct == CoinType.CT_NULL);
      
            m_UIinfo.m_GameObject_BadgeCoin.SetActive(ct == CoinType.CT_Badge);

            m_UIinfo.m_GameObject_pvpcurrency.SetActive(ct == CoinType.CT_PVP);

            m_UIinfo.m_GameObject_SpringHuntCoin.SetActive(ct == CoinType.CT_SpringHunt);

            m_UIinfo.m_GameObject_HunterHome.SetActive(ct == CoinType.CT_HunterShop);

            m_UIinfo.m_GameObject_KingCoin.SetActive(ct == CoinType.CT_KingCoin);

            m_UIinfo.m_GameObject_UnionCoin.SetActive(ct == CoinType.CT_Union);

            m_UIinfo.m_GameObject_EquipCoin.SetActive(ct == CoinType.CT_EquipShop);

            m_UIinfo.m_GameObject_NoManLandCoin.SetActive(ct == CoinType.CT_NoManLand);
        }
    }

    void CreatEffect(int ID)
    {
        // Only ID 1 is handled; any other ID loads nothing.
        switch (ID)
        {
            case 1:
                //采用异步加载；
                ResourceManager.Instance.AddTaskLoad("common_ui_baoshi_xing", EffectCallBack1);
                break;
            default: break;
        }
    }

    /// <summary>
    /// 播放资源管理创建好的特效；
    /// </summary>
    /// <param name="obj"></param>
    void EffectCallBack1(UnityEngine.Object obj)
    {
        // If the loader hands back null, nothing is instantiated and both effect fields stay null.
        if (null == obj)
        {
            return;
        }

        // Each copy is parented to its anchor and then given unit scale and zero local position,
        // so it sits at the anchor's origin.
        common_ui_baoshi_xing1 = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_baoshi_xing1.transform.parent = m_UIinfo.m_MoneyEffPos.transform;
        common_ui_baoshi_xing1.transform.localScale = Vector3.one;
        common_ui_baoshi_xing1.transform.localPosition = Vector3.zero;
        common_ui_baoshi_xing1.transform.localScale = Vector3.one;
        // The draw order is tied to the background sprite only when that sprite is assigned.
        if (m_UIinfo.m_Sprite_moneybg2)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_baoshi_xing1, m_UIinfo.m_Sprite_moneybg2);
        }

        common_ui_baoshi_xing2 = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        common_ui_baoshi_xing2.transform.parent = m_UIinfo.m_DiamondEffPos.transform;
        common_ui_baoshi_xing2.transform.localScale = Vector3.one;
        common_ui_baoshi_xing2.transform.localPosition = Vector3.zero;
        common_ui_baoshi_xing2.transform.localScale = Vector3.one;
        if (m_UIinfo.m_Sprite_Diamondbg2)
        {
            ChangeRenderQueue.SetGoBeforeTarget(common_ui_baoshi_xing2, m_UIinfo.m_Sprite_Diamondbg2);
        }
    }

    /// <summary>
    /// 打开金币快捷购买
    /// </summary>
    /// <param name="go"></param>
    public void OpenGoldHand(GameObject go)
    {
        // Gold purchases already used, taken from the activity data.
        int nTemp = SystemGlobal.m_activity.m_ucHandGoldCount;
        // The allowed count is the current VIP row's GetGoldTime times 15, so a value of 2 gives
        // 30.
        int VIPPowerTempMax = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime * 15;

        // With 30 allowed, a used count of 12 opens the quick gold panel; at exactly 30, the next
        // branches choose between a VIP prompt and a tip.
        if (UnitySystemConf.SystemData.m_ucVipLv >= 0 && nTemp < VIPPowerTempMax)
        {
            Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null);
        }
        else if(nTemp == VIPPowerTempMax && UnitySystemConf.SystemData.m_ucVipLv < nVIPMax )
        {
            // Below the top VIP level, the player gets the not-enough-VIP recharge reminder.
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP);
        }
        else if (nTemp == VIPPowerTempMax && UnitySystemConf.SystemData.m_ucVipLv >= nVIPMax)
        {
            // At or above the top VIP level, only a tip saying the count is full appears.
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full, 0);
        }
    }

    void OpenRecharpeVip(GameObject go)
    {
        // Open business activity and growth fund panels are closed first, so the recharge panel
        // opens without them.
        if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
        {
            Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        }

        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).Close(null);
        }

        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }

    public void OpenbuyFoot(GameObject go)
    {
        int nTemp = 50;
        // The confirm panel receives the integer 50 as its argument.
        Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, nTemp);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close()
    {
        DeActive();
    }
    #region 设置相关
    public void SetMoney()
    {
		// The count is turned into a string, parsed as decimal and formatted with n0, giving group
		// separators and no decimals in the current culture, e.g. 1234567 becomes 1,234,567 with
		// comma grouping.
		m_UIinfo.m_Label_Money.text = decimal.Parse(UnitySystemConf.SystemData.m_uiGold.ToString()).ToString("n0");
        // A scale tween on the label, if present, is played forward after each update.
        TweenScale ts = m_UIinfo.m_Label_Money.GetComponent<TweenScale>();
        if (null != ts)
        {
            ts.GetComponent<TweenScale>().PlayForward();
        }
    }
    public void SetDiamond()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_Diamond.text = decimal.Parse(UnitySystemConf.SystemData.m_uiDamond.ToString()).ToString("n0");
            TweenScale ts = m_UIinfo.m_Label_Diamond.GetComponent<TweenScale>();
            if (null != ts)
            {
                ts.GetComponent<TweenScale>().PlayForward();
            }
        }
    }
    public void SetFatigue()
    {
		int iFatigueTemp = 0;
		// The type 1 row at the player's level supplies the base maximum; if the row is missing,
		// the base stays 0.
		CData_Exp_Element ceData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);
		if (!ceData.GetError())
        {
			iFatigueTemp = ceData.m_MaxFatigue;
		}
		// The shown cap is the base plus 80, so a base of 120 shows 200.
		int iFatigue = iFatigueTemp + 80;
        // Above the cap, the current value is wrapped in NGUI colour markup; both values fill the
        // CityMainSpirt template through its %d placeholder.
        if (UnitySystemConf.SystemData.m_ucFatigue > iFatigue)
        {
            m_UIinfo.m_Label_Spirt.text = ParsedString.TwoValue("CityMainSpirt", new string[] { "%d" }, "[6496FF]" + UnitySystemConf.SystemData.m_ucFatigue.ToString() + "[-]", iFatigue.ToString());
        }
        else
        {
            m_UIinfo.m_Label_Spirt.text = ParsedString.TwoValue("CityMainSpirt", new string[] { "%d" }, UnitySystemConf.SystemData.m_ucFatigue.ToString(), iFatigue.ToString());
        }
        
    }
    public void SetPvPcurrency()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_pvpcurrencyNum.text =  decimal.Parse(UnitySystemConf.SystemData.m_uiArenaGold.ToString()).ToString("n0");
        }
    }
    public void SetBadgeCoin()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_BgNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");
        }
    }
    public void SetSpringHuntCoin()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_SHNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiCursadeGold.ToString()).ToString("n0");
        }
    }
    public void SetHunterHome()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_HhNum.text = decimal.Parse(UnitySystemConf.SystemData.m_HunterMoney.ToString()).ToString("n0");
        }
    }
    public void SetKingMedal()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_KingCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_iKingMedal.ToString()).ToString("n0");
        }
    }
    public void SetUnion()
    {
        if (m_UIinfo)
        {
			m_UIinfo.m_Label_UnionCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_iUnionMoney.ToString()).ToString("n0");
        }
    }
    public void SetEquipShop()
    {
		if (m_UIinfo)
		{
			// The equip shop label shows m_uiEquipMoney1, while SetNoManLand shows
			// m_uiEquipMoney2.
			m_UIinfo.m_Label_EquipCoin.text =decimal.Parse(UnitySystemConf.SystemData.m_uiEquipMoney1.ToString()).ToString("n0");
		}
    }
    public void SetNoManLand()
    {
        if (m_UIinfo)
        {
            m_UIinfo.m_Label_NoManLandCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_uiEquipMoney2.ToString()).ToString("n0");
        }
    }


    #endregion
}
