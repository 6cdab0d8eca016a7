/*
 * Drives the first-recharge popup. On each activation it replays the open tween, rebuilds the
 * reward icons from present 2001 and decides whether the claim button or the buy button shows. It
 * also queues loads for four decorative effects that are kept until they are destroyed. The claim
 * button only sends an activity request to the server, while the buy and VIP buttons close this
 * popup and open the VIP recharge panel. Close deactivates the panel, destroys the frame effect
 * and advances the main city's pop-out sequence with step 2.
 */
using System;
using System.Collections.Generic;
using Game;
using UnitySystemConf;
using UnityEngine;
using Object = UnityEngine.Object;
class CRechargeFirst : UIBasePanel
{
    /// <summary>
    /// Set by the constructor as well as by Instance(), so whichever instance was built last is the
    /// one returned; Instance() constructs only while this is null.
    /// </summary>
    public static CRechargeFirst rechargeFirst;

    public GameObject mUI_GetRechargeFirst;
    UI_RechargeFristUI m_GetRechargeFirstInfo;
    /// <summary>
    /// 首冲信息key是物品id，value是数量
    /// </summary>
    public Dictionary<int, int> m_RechargeFirstItemInfos = new Dictionary<int, int>();
    /// <summary>
    /// Maps each spawned reward icon to its item id. InitItemInfos destroys these keys and clears
    /// the map before building new icons, so reopening does not stack icons.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();

    public Transform Tran;
    /// <summary>
    /// ShowUI queues a load only for effect fields that are still null. Close destroys only
    /// eff_kuang, and a destroyed Unity object compares equal to null, so that effect is loaded
    /// again on the next open.
    /// </summary>
    public GameObject eff_kuang;
    GameObject eff2;
    GameObject eff3;
    GameObject eff4;
    public string _keepshouchongkuangEffectName = "common_ui_scjm_kuang";                     //根据自己所需的特效名字
    public string _keepbsEffectName = "common_ui_scjm_bs_02";                              //根据自己所需的特效名字
    public string _keepTitleEffectName = "common_ui_scjm_bs_01";                     //根据自己所需的特效名字
    public string _keepBtnEffectName = "common_ui_buttonflash";                              //根据自己所需的特效名字
    public CRechargeFirst(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType))
        : base(id, resName, impower)
    {
        rechargeFirst = this;
    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }
    public static new CRechargeFirst Instance()
    {
        if (rechargeFirst == null)
        {
            rechargeFirst = new CRechargeFirst(FrameID.FRAME_RECHARGEFIRST, Enum_PrefabName.UI_RechargeFirst, eUIPrioType.Prio_Default);
        }
        return rechargeFirst;
    }

    /// <summary>
    /// The five click handlers are bound only while BeCreate is false, but ShowUI runs on every
    /// call. The bindings use assignment, so binding again would replace the callbacks rather than
    /// add to them.
    /// </summary>
    public void Creat()
    {
        if (BeCreate == false)
        {
            mUI_GetRechargeFirst = this.FrameObj;
            m_GetRechargeFirstInfo = mUI_GetRechargeFirst.GetComponent<UI_RechargeFristUI>();

            UIEventListener.Get(m_GetRechargeFirstInfo.m_Close_Recharge).onClick = Close;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_Button_GetConfirm).onClick = OnBtnGetConfirm;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_Button_BuyConfirm).onClick = OnBtnBuyConfirm;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_Button_ShowVIP).onClick = OnBtnShowVIP;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;
        }

        ShowUI();
    }
    public override void DeActive()
    {

        base.DeActive();
    }
    public void ShowUI()
    {
        ShowNoticeTodayBtnState();
        // The tween is reset before playing so the scale-in animation starts from its beginning
        // each time the popup opens.
        TweenScale WindowsOpen = mUI_GetRechargeFirst.GetComponent<TweenScale>();
        if (WindowsOpen != null)
        {
            WindowsOpen.ResetToBeginning();
            WindowsOpen.PlayForward();
        }

        InitItemInfos();
        ShowRecharpeBtn();

        //播放首冲框特效
        if (null == eff_kuang)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepshouchongkuangEffectName, PlayEffStart1);
        }
        if(null == eff2)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepbsEffectName, PlayEffStart2);
        }
        //播放标题特效
        if (null == eff3)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepTitleEffectName, PlayEffStart3);
        }
        //播放按钮特效
        if (null == eff4)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepBtnEffectName, PlayEffStart4);
        }
        
        // These four labels are hidden while InitServerConfig.bIosReview is true and shown
        // otherwise, re-evaluated on every ShowUI.
        bool isIosReview = InitServerConfig.bIosReview;
        m_GetRechargeFirstInfo.m_Label_FristRecharge3.gameObject.SetActive(!isIosReview);
        m_GetRechargeFirstInfo.m_Label_FristRecharge4.gameObject.SetActive(!isIosReview);
        m_GetRechargeFirstInfo.m_Label_FirstRecharge10.gameObject.SetActive(!isIosReview);
        m_GetRechargeFirstInfo.m_Label_FirstRecharge11.gameObject.SetActive(!isIosReview);
    }

    /// <summary>
    /// Each PlayEffStart callback logs and returns on a null asset, which leaves its field null so
    /// the next ShowUI retries. Otherwise it instantiates the effect at its anchor's world
    /// position, sets its render order against that widget, parents it to the anchor and sets local
    /// scale to one.
    /// </summary>
    void PlayEffStart1(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepshouchongkuangEffectName + " failed!");
            return;
        }

        eff_kuang = Object.Instantiate(obj, m_GetRechargeFirstInfo.m_Sprite_bgframemini.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff_kuang, m_GetRechargeFirstInfo.m_Sprite_bgframemini);
        eff_kuang.transform.parent = m_GetRechargeFirstInfo.m_Sprite_bgframemini.transform;
        eff_kuang.transform.localScale = Vector3.one;
    }

    void PlayEffStart2(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepbsEffectName + " failed!");
            return;
        }
        eff2 = Object.Instantiate(obj, m_GetRechargeFirstInfo.m_Sprite_Diamond.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(eff2, m_GetRechargeFirstInfo.m_Sprite_Diamond);
        eff2.transform.parent = m_GetRechargeFirstInfo.m_Sprite_Diamond.transform;
        eff2.transform.localScale = Vector3.one;
    }

    void PlayEffStart3(Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model {0} failed!", _keepTitleEffectName);
            return;
        }

        eff3 = Object.Instantiate(obj, m_GetRechargeFirstInfo.m_TitleEffPos.transform.position, Quaternion.identity) as GameObject;

        if (m_GetRechargeFirstInfo && m_GetRechargeFirstInfo.m_Sprite_title)
        {
            ChangeRenderQueue.SetGoBeforeTarget(eff3, m_GetRechargeFirstInfo.m_Sprite_title);
        }

        eff3.transform.parent = m_GetRechargeFirstInfo.m_TitleEffPos.transform;
        eff3.transform.localScale = Vector3.one;
    }

    void PlayEffStart4(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepBtnEffectName + " failed!");
            return;
        }

        eff4 = Object.Instantiate(obj, m_GetRechargeFirstInfo.m_Background_BuyConfirm.transform.position, Quaternion.identity) as GameObject;

        if (m_GetRechargeFirstInfo && m_GetRechargeFirstInfo.m_Background_BuyConfirm)
        {
            ChangeRenderQueue.SetGoBeforeTarget(eff4, m_GetRechargeFirstInfo.m_Background_BuyConfirm);
        }

        eff4.transform.parent = m_GetRechargeFirstInfo.m_Background_BuyConfirm.transform;
        eff4.transform.localScale = Vector3.one;
    }
    public void ShowRecharpeBtn()
    {
        int m_Value = 0;
        // The threshold comes from parameter FirstCharge and stays 0 when that entry reports an
        // error; int.Parse throws on non-numeric text.
        CData_ParameterConfig_Element error = CData_ParameterConfig.GetInstance().GetValue_ByIndex("FirstCharge");
        if (!error.GetError())
        {
            m_Value = int.Parse(error.m_Value);
        }
        // bIsFetched is true when the first-charge bit in m_ucForever is clear. Claim shows when
        // that bit is clear and vip exp is above 0 and at least the threshold. Buy shows when exp
        // is below the threshold or zero. Example with threshold 100: exp 150 and bit clear gives
        // claim only, exp 50 gives buy only, and exp 150 with the bit set shows neither.
        bool bIsFetched = !CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)ACTIVITY_FOREVER.ACTIVITY_FOREVER_FIRST_CHARGE);
        m_GetRechargeFirstInfo.m_Button_GetConfirm.gameObject.SetActive(bIsFetched &&
            (UnitySystemConf.SystemData.m_ucVipExp > 0) &&
            !(UnitySystemConf.SystemData.m_ucVipExp < m_Value));
        m_GetRechargeFirstInfo.m_Button_BuyConfirm.gameObject.SetActive((UnitySystemConf.SystemData.m_ucVipExp < m_Value) || (UnitySystemConf.SystemData.m_ucVipExp == 0));
    }
    /// <summary>
    /// 领取按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnGetConfirm(GameObject go)
    {
        // Only sends the request; the buttons change only when ShowRecharpeBtn runs again.
        C2SMsgActivity commandAss = new C2SMsgActivity();
        commandAss.m_usType = (ushort)ACTIVITY_TYPE.ACTIVITY_FORVER;
        object[] param_vals = { commandAss };
        AppInvoker.CallServer((ushort)PacketDefine.ECMD_MSG_ACTIVITY, param_vals);
    }
    /// <summary>
    /// 显示VIP界面
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnShowVIP(GameObject go)
    {

        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
        Close(null);
    }

    public void OnBtnBuyConfirm(GameObject go)
    {
        // Here Close runs before the VIP panel opens, and ShowPage is not called, unlike the VIP
        // button.
        if (this.mUI_GetRechargeFirst)
        {
            Close(null);
            Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
        }
    }

    public void OnBtnNoticeToday(GameObject go)
    {
        // Passes 1 if the check sprite is visible now, else 0, then redraws the sprite from
        // GetPopOutFlag(1); the sprite shows while that flag is false.
        bool bIsShow = m_GetRechargeFirstInfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        UI_CityMainLogic.Instance().RestPopOutFlag(1, bIsShow ? 1 : 0);
        ShowNoticeTodayBtnState();
    }
    public void ShowNoticeTodayBtnState()
    {
        bool bIsRemind = UI_CityMainLogic.Instance().GetPopOutFlag(1);
        m_GetRechargeFirstInfo.m_Sprite_NoticeToday.gameObject.SetActive(!bIsRemind);
    }
    public void InitItemInfos()
    {
        // On a missing present the method returns before clearing anything, so the previous items
        // and icons remain.
        CData_Present_Element cCDaeraemt_Present = CData_Present.GetInstance().GetValue_ByItemId(2001);
        if (cCDaeraemt_Present.GetError())
        {
            return;
        }

        m_RechargeFirstItemInfos.Clear();
        // ItemID1 needs no check because the map was just cleared. Slots 2 to 5 are skipped if
        // their id is already present, so a repeated id keeps its earliest count. Example: ids 10,
        // 20, 10, 0, 0 give keys 10, 20 and 0, with 0 taking slot 4's count.
        m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID1, cCDaeraemt_Present.m_ItemNums1);
        if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID2))
        {
            m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID2, cCDaeraemt_Present.m_ItemNums2);
        }

        if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID3))
        {
            m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID3, cCDaeraemt_Present.m_ItemNums3);
        }

        if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID4))
        {
            m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID4, cCDaeraemt_Present.m_ItemNums4);
        }

        if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID5))
        {
            m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID5, cCDaeraemt_Present.m_ItemNums5);
        }

        foreach (var item in m_ItemUIInfos.Keys)
        {
            Object.Destroy(item);
        }
        m_ItemUIInfos.Clear();
        // 创建物品
        int num = 0;
        foreach (KeyValuePair<int, int> kv in m_RechargeFirstItemInfos)
        {
            // Id 0 gets no icon and does not advance num, so the positions stay contiguous.
            if (kv.Key == 0)
            {
                continue;
            }
            float scale = 1f;
            // 创建物品
            GameObject zIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            zIcon.transform.parent = m_GetRechargeFirstInfo.m_Iconpos.transform;
            // The first created icon is the featured one at (-85, -100) with scale 1.375. The rest
            // form a row at y -117 from x 40 with a spacing of 108: num 1 is at 40, num 2 at 148
            // and num 3 at 256.
            if (num == 0)
            {
                zIcon.transform.localPosition = new Vector3(-85, -100, 0);
                scale = 1.375f;
            }
            else
            {
                zIcon.transform.localPosition = new Vector3(40 + 108 * (num - 1), -117, 0);
            }
            zIcon.transform.localScale = Vector3.one * scale;

            zIcon.transform.FindChild("m_name").gameObject.SetActive(true);
            zIcon.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            zIcon.SetActive(true);
            m_ItemUIInfos.Add(zIcon, kv.Key);
            zIcon.AddComponent<UIEquipPro>().SetItemPro(kv.Key);
            zIcon.GetComponent<UIEquipPro>().ShowNum(kv.Value,true);
            zIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_ItemName;
            // The quality background is iconqualitybg_ plus the quality number, e.g. quality 3
            // gives iconqualitybg_3.
            zIcon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_Quality.ToString();
            UIEventListener.Get(zIcon).onPress = IconPress;
            num++;
        }
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        // A press shows the tip for the item id held by the icon's UIEquipPro; a release closes
        // it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    public void Close(GameObject go)
    {
        // The VIP and buy buttons both route through here too, so every exit advances pop-out step
        // 2.
        this.DeActive();
        Object.Destroy(eff_kuang);
        UI_CityMainLogic.Instance().PopOutStep(2);
    }
}
