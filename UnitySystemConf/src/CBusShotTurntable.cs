/*
 * Drives a six-shot turntable activity panel where each shot costs diamonds, each shot needs a
 * configured VIP level, and the wheel spins to the won reward slot. OnShoot checks the player can
 * shoot and sends the request. RefData applies the reply, advances the shot count and starts the
 * spin through PlayAnimation; its finish callback PlayEnd shows the result layer, which OnConfirm
 * dismisses. SetData replaces the whole state and redraws through ShowUI and ShowVipLimit.
 * CanSendMsg blocks a second request until the spin ends, and Update refreshes the countdown to
 * the activity end about once a second.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;
using System;

class CBusShotTurntable : UIBasePanel
{
    private UI_BusShotTurntableUI m_UIinfo;

    public GameObject m_UIView;
    GameObject eff1;
   
    /// <summary>
    /// Reward amounts, one per wheel slot in slot order. ShowUI shows the last entry as the highest
    /// prize.
    /// </summary>
    public List<ushort> m_vecItems = new List<ushort>();

    /// <summary>
    /// Diamond price of the next shot. RefData deducts it and then replaces it with the price the
    /// server sends for the shot after.
    /// </summary>
    private uint m_uiCurCostGold = 0;
    /// <summary>
    /// Shots used so far, from 0 to 6. It also indexes VipLimit to find the VIP level the next shot
    /// needs.
    /// </summary>
    private byte m_ucCurShootNum = 0;
    private uint m_uiTotalGetGold = 0;

    private UILabel[] ulreward;
    private UISprite[] usrewardget;

    /// <summary>
    /// End of the activity, which CalTime1s counts down to.
    /// </summary>
    private DateTime dt_End;
    public bool bIsInShoot = false;
    public int nTempDamond = 0;
    public string EffectName1 = "common_ui_Turntable";

    /// <summary>
    /// Time.time of the last countdown refresh, so Update redraws about once a second.
    /// </summary>
    float fTimeTemp1s = 0.0f;

    //服务器发送消息控制，开关
    bool CanSendMsg = true;

    /// <summary>
    /// Minimum VIP level for each shot, by shot index, parsed from the ';'-separated
    /// "SHootVipLimite" parameter.
    /// </summary>
    List<int> VipLimit = new List<int>();

    /// <summary>
    /// Wheel slot of the last win, from 0 to 5, used to set the spin's end angle.
    /// </summary>
    private int nCurIndexTurnTable = 0;

    public CBusShotTurntable(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
      
    }


    public override void Active(object arg)
    {
        base.Active(arg);
        // Starting the timer here makes the first countdown refresh wait one second after
        // activation.
        fTimeTemp1s = Time.time;
    }

    protected override void ActiveComplete()
    {
        // Reopens the shot gate in case an earlier shot never reached PlayEnd.
        CanSendMsg = true;
        // Asks the server for the current shot state, while ShowUI meanwhile draws the cached
        // values.
        ReqShootInfo();
        base.ActiveComplete();
        ShowUI();
    }

    protected override void InitView()
    {
        m_UIView = this.FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_BusShotTurntableUI>();
     
        //奖品
        ulreward = new UILabel[]{m_UIinfo.m_Label_reward1,m_UIinfo.m_Label_reward2,m_UIinfo.m_Label_reward3,
                                    m_UIinfo.m_Label_reward4,m_UIinfo.m_Label_reward5,m_UIinfo.m_Label_reward6};

        usrewardget = new UISprite[]{m_UIinfo.m_Sprite_rewardget1,m_UIinfo.m_Sprite_rewardget2,m_UIinfo.m_Sprite_rewardget3,
                                    m_UIinfo.m_Sprite_rewardget4,m_UIinfo.m_Sprite_rewardget5,m_UIinfo.m_Sprite_rewardget6};

        // Hides all six reward-claimed marks at start.
        for (byte i = 0; i < usrewardget.Length; ++i )
        {
            usrewardget[i].gameObject.SetActive(false);
        }

        UIEventListener.Get(m_UIinfo.m_Button_Shot).onClick = OnShoot;
        UIEventListener.Get(m_UIinfo.m_Button_Confirm).onClick = OnConfirm;

        m_UIinfo.m_GameObject_BDbg.SetActive(false);

        //活动的结束时间
        dt_End = CTools.Instance().GetTimeCreate(2);

        //剩余时间
        CalTime1s();

        //读取表格：VIP等级限制
        CData_ParameterConfig_Element NeedVIPLevel = CData_ParameterConfig.GetInstance().GetValue_ByIndex( "SHootVipLimite");
        if ( !NeedVIPLevel.GetError() )
        {
            VipLimit.Clear();
            string[] DataCunt = NeedVIPLevel.m_Value.Split(';');
            for (int i = 0; i < DataCunt.Length; ++i)
            {
                // Every entry must be an integer, or int.Parse throws and InitView stops at that
                // point.
                VipLimit.Add(int.Parse(DataCunt[i]));
            }
        }


    }

    void LoadAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward1, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward2, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward3, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward4, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward5, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward6, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Background_Shot, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_Bullt, Enum_PrefabName.UI_Atlas_Act);
    }

    void OnShoot(GameObject go)
    {

        // The checks run in order: diamonds, shots left, VIP level for this shot index, then the
        // pending-request gate. Only the first check that fails shows its message.
        if (UnitySystemConf.SystemData.m_uiDamond < m_uiCurCostGold)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true);
         
            return;
        }

        if (m_ucCurShootNum >= 6)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10203);
            return;
        }
        if (UnitySystemConf.SystemData.m_ucVipLv < VipLimit[m_ucCurShootNum])
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 64);
            return;
        }

        if (!CanSendMsg) 
        {
             return;
        }

        // Closed before the request is sent and reopened only in PlayEnd or ActiveComplete, so
        // taps during the spin send nothing.
        CanSendMsg = false;

        // The flash effect loads in parallel with the server request, and PlayEffStart1 attaches
        // it when the load finishes.
        Game.ResourceManager.Instance.AddTaskLoad(EffectName1, PlayEffStart1);

        CSMsgRequestActShoot msg = new CSMsgRequestActShoot();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACT_SHOOT, msg);
    }

    void PlayEffStart1(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // The effect is placed at the flash sprite, drawn in front of it and parented to it, so it
        // follows that widget.
        eff1 = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_Sprite_FlashEffect.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff1, m_UIinfo.m_Sprite_FlashEffect);
        eff1.transform.parent = m_UIinfo.m_Sprite_FlashEffect.transform;
        eff1.transform.localScale = Vector3.one;
    }

    void ReqShootInfo()
    {
        CSMsgRequestActShootInfo msg = new CSMsgRequestActShootInfo();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACT_SHOOT_INFO, msg);
    }

    void OnConfirm(GameObject go)
    {
        // Closes the result layer and redraws, so the remaining-shot count and next VIP
        // requirement reflect the shot just taken.
        m_UIinfo.m_GameObject_BDbg.SetActive(false);
        ShowUI();
        ShowVipLimit(m_ucCurShootNum);
    }

    public void PlayAnimation()
    {
        UIButton uib = this.m_UIinfo.m_Button_Shot.GetComponent<UIButton>();
        if (uib != null)
        {
            // The shot button stays disabled during the spin. ShowUI sets it again from the shot
            // count.
            uib.enabled = false;
        }

        TweenRotation tr = this.m_UIinfo.m_GameObject_Turntable.GetComponent<TweenRotation>();
        if (tr != null)
        {
            tr.ResetToBeginning();
            // Range with int arguments excludes the max, so a is 1 to 4 full turns. Each slot is
            // 60 degrees, so for slot 2 with a = 3 the wheel turns 1080 + 120 = 1200 degrees.
            int a = UnityEngine.Random.Range(1, 5);
            tr.to = new Vector3(0, 0, 360 * a + 60 * nCurIndexTurnTable); 
            tr.PlayForward();
            tr.SetOnFinished(this.PlayEnd);
        }
    }

    void PlayEnd()
    {
        m_UIinfo.m_GameObject_BDbg.SetActive(true);
        bIsInShoot = true;
        // Replaces the diamond balance that RefData reduced with nTempDamond.
        UnitySystemConf.SystemData.m_uiDamond = nTempDamond;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
        //归位
        TweenRotation tr = this.m_UIinfo.m_GameObject_Turntable.GetComponent<TweenRotation>();
        if (tr != null)
        {
            // Resets the wheel to 0 degrees so the next spin starts from the same base angle.
            tr.transform.localRotation = Quaternion.identity;
        }


        CanSendMsg = true;
        Mgr.UI.Active(FrameID.UI_GetGemEffPos, null, true);
    }

    public override void DeActive()
    {
        base.DeActive();
    }


    public void ShowUI()
    {
        LoadAtlas();

        //奖品数值
        if (m_vecItems == null)
        {
            return;
        }

        for (int i = 0; i < m_vecItems.Count && i < ulreward.Length; ++i)
        {
            // Fills at most six labels, even if the list has more or fewer entries.
            ulreward[i].text = m_vecItems[i].ToString();
        }

        //累计获得钻石
        m_UIinfo.m_Label_DimandNum.text = m_uiTotalGetGold.ToString();

        //剩余次数
        m_UIinfo.m_Label_BulltNum.text = (6 - m_ucCurShootNum).ToString();


        //消耗钻石
        m_UIinfo.m_Label_OneCostNum.text = m_uiCurCostGold.ToString();

        m_UIinfo.m_Label_CostDiamondsNum.text = m_uiCurCostGold.ToString();

        m_UIinfo.m_Label_CostNum.text = m_uiCurCostGold.ToString();

        // The level-limit note shows only when the player level is below 1.
        m_UIinfo.m_Label_LimitLv.gameObject.SetActive( UnitySystemConf.SystemData.m_ucLevel < 1);

        if (m_vecItems.Count > 0)
        {
            m_UIinfo.m_Label_HightGetNum.text = m_vecItems[m_vecItems.Count - 1].ToString();
        }

        UIButton uiButton = m_UIinfo.m_Button_Shot.GetComponent<UIButton>();
        if (uiButton != null)
        {
            // Disabled once all six shots are used.
            uiButton.enabled = m_ucCurShootNum == 6 ? false : true;
        }

     

    }

    public void RefData(uint uiGetDold, uint uiCurCostGold, List<ushort> vecItems)
    {

        // The cost of the shot just taken is the value held before this reply replaces it two
        // steps later.
        UnitySystemConf.SystemData.m_uiDamond -= (int)m_uiCurCostGold;
       
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
        bIsInShoot = true;

        m_ucCurShootNum += 1;

        //停止的起始角度，根据uiGetDold判断
        nCurIndexTurnTable = GetTurnTableIndex((int)uiGetDold);

        // Net gain of this shot, which is the win minus the price paid.
        m_uiTotalGetGold += uiGetDold - m_uiCurCostGold;
        m_vecItems = vecItems;
        m_uiCurCostGold = uiCurCostGold;
        m_UIinfo.m_Label_DiamondsNum.text = uiGetDold.ToString();

        //播放动画,服务器回调，归位
        PlayAnimation();
        UI_CityMainLogic.Instance().nCurShootTime = m_ucCurShootNum;
        string Key = JsonHashIDs.HasShootNum;
        Key += UnitySystemConf.SystemData.uID;
        // The shot count is stored per user under the HasShootNum key with the user id appended.
        PlayerPrefs.SetInt(Key, m_ucCurShootNum);
    }

    void ShowVipLimit(int nShootNo)
    {
        //读取的可配置参数
        if (nShootNo >= VipLimit.Count)
        {
            return;
        }

        CData_AttributeName_Element NeedVIPLevel = DataHelper.GetValue_ByIndex_AttributeName( "NeedVIPLv");
        if (!NeedVIPLevel.GetError())
        {
            m_UIinfo.m_Label_NeedVIP.text = SystemTextManager.ModifyString(NeedVIPLevel.m_Name, "%d", VipLimit[nShootNo]);
        }
        // Shown only when the player's VIP level is below the requirement and shots remain.
        m_UIinfo.m_Label_NeedVIP.gameObject.SetActive(VipLimit[nShootNo] > UnitySystemConf.SystemData.m_ucVipLv && m_ucCurShootNum != 6);
    }

    int GetTurnTableIndex(int nGetGold)
    {
        for (int i = 0; i < m_vecItems.Count; i++)
        {
            if (m_vecItems[i]==nGetGold)
            {
                return i;
            }
        }
        // An amount not in the list falls back to slot 0.
        return 0;
    }

    public void SetData(uint uiCurCostGold, byte ucCurShootNum, uint uiTotalGetGold,List<ushort> vecItems)
    {
        // Unlike RefData, this takes the server values as given, with no diamond deduction or
        // spin.
        m_vecItems = vecItems;
        m_uiCurCostGold = uiCurCostGold;
        m_ucCurShootNum = ucCurShootNum;
        m_uiTotalGetGold = uiTotalGetGold;

        ShowUI();
        ShowVipLimit(m_ucCurShootNum);
        UI_CityMainLogic.Instance().nCurShootTime = m_ucCurShootNum;
        string Key = JsonHashIDs.HasShootNum;
        Key += UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetInt(Key, m_ucCurShootNum);
    }

    public void Close()
    {
        bIsInShoot = false;
        DeActive();
    }

    private void CalTime1s()
    {
      
        //剩余时间
        TimeSpan span = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);

        string strTime = string.Empty;

        // Negating gives positive parts. For example, a span of -1:05:07 gives TotalHours -1.085,
        // so 1 hour, 5 minutes and 7 seconds, shown as "1:05:07".
        int nHour = (int)(-span.TotalHours);
        int nMin = -span.Minutes;
        int nSec = -span.Seconds;

        strTime = nHour.ToString() + ":";
        if (nMin < 10)
            strTime = strTime + "0" + nMin.ToString() + ":";
        else
            strTime = strTime + nMin.ToString() + ":";
        if (nSec < 10)
            strTime = strTime + "0" + nSec.ToString();
        else
            strTime = strTime + nSec.ToString();
         m_UIinfo.m_Label_LastTimenNum.text = strTime;

         // At exactly 0:00:00, if the exchange shop panel is open, the business activity closes
         // and monthly sign-in opens.
         if ((nHour == 0) && (nMin == 0) && (nSec == 0))
         {
             //要结束本次活动
             if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
             {
                 Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
                 UI_CityMainLogic.Instance().OpenMonthSignin(null);

             }
         }

    }

    public override void Update()
    {
        // Throttles the countdown so it is computed about once per second instead of every frame.
        if (Time.time - fTimeTemp1s > 1.0f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
        
    }
}
