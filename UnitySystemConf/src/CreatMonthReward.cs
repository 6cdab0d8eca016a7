/*
 * Runs a monthly sign-in reward panel that sits inside the business activity panel. It builds one
 * slot per reward day and reads the shared sign state in SystemGlobal.m_activity: signed days,
 * today's sign flag, retroactive signs used, and a bitmask of days whose VIP double reward was
 * claimed. Slot clicks send sign, retroactive-sign or VIP double-claim requests to the server.
 * MonthReward_ReceiveEvent writes the reply back into that state and refreshes the affected slot.
 * ActiveComplete runs Creat, then the base step, then Show, and Creat uses m_monthReward, which
 * InitView fills. A press-and-hold on a slot shows an item tip after 0.3 seconds, timed by Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CreatMonthReward : UIBasePanel
{
    protected UILabel Lab_SignTime;
    protected UILabel Lab_ItemShow_ItemName;
    protected UILabel Lab_ItemShow_NomalGet;
    protected UILabel Lab_ItemShow_VipGet;
    protected UISprite Spr_ItemShow_ItemIcon;
    protected UILabel Lab_ItemShow_GetNum;
    protected UISprite Spr_ItemShow_Quality;
    protected UISprite Spr_ItemShow_QualityEff;
    protected UILabel Lab_MonthRewardVIPHint;
    /// <summary>
    /// Time.time when a slot press began. 0 means no tip is pending, and Update only fires the tip
    /// while this is non-zero.
    /// </summary>
    private float fTimeTemp;//tip倒计时
    /// <summary>
    /// True while a ShowTip is open, so Update does not start a second one during the same press.
    /// </summary>
    private bool bIsShowTip;//是否显示Tip
    /// <summary>
    /// Item whose tip is shown on long press. For diamond days it is set to 50, and CreaterTip
    /// skips it when it is 0 or below.
    /// </summary>
    private int iCurItemID;

    /// <summary>
    /// Sign type of the last server reply: 0 is a normal sign, 1 a VIP double claim, 2 a
    /// retroactive sign.
    /// </summary>
    public byte mbyt_ucSignType;//什么类型的签到
    /// <summary>
    /// Holds the most recently constructed instance. It is overwritten by every new construction.
    /// </summary>
    public static CreatMonthReward m_CreatMonthReward;
    public UI_MonthRewardUI m_monthReward = null;
    public int IsClose = new int();//判断是否关闭月签到事件
    private GameObject gocloneUI_MonthReward;
    /// <summary>
    /// Server time captured at the start of Show. IsCanReSign and ShowItem read its Day, so both
    /// give stale or default answers before Show has run once.
    /// </summary>
    public static System.DateTime temp_time;//用于记下服务器当前月份
    /// <summary>
    /// Day slots in day order: index i holds the slot named (i+1). Creat only builds slots while
    /// this list is empty, and ClearmonthRewardItemUI empties it again.
    /// </summary>
    public List<GameObject> m_ItemList = new List<GameObject>();
    /// <summary>
    /// VIP double-claim popup, created lazily by MonthRewardVIPGet and destroyed by ClickVIPGet.
    /// Unity's == reports a destroyed object as null, so the next claim builds a fresh one.
    /// </summary>
    public GameObject vipGetObj = null;//转运奖励界面对象
    public UI_MonthRewardVIPGetUI monthRewardVipGet = null;//转运奖励界面脚本
    /// <summary>
    /// Set to false while a sign reward is being shown.
    /// </summary>
    public bool IsClick = true;//是否允许点击

    /// <summary>
    /// Registers this instance in the static m_CreatMonthReward so other code can reach the panel.
    /// </summary>
    public CreatMonthReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        m_CreatMonthReward = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
    //当窗口激活后
    protected override void ActiveComplete()
    {
        // Creat must run before Show, because Show indexes m_ItemList and activates
        // gocloneUI_MonthReward, and Creat sets up both.
        Creat();
        base.ActiveComplete();
        Show();
    }

    protected override void InitView()
    {
        base.InitView();

        // Caches the panel's control references. Creat and every display method read them through
        // m_monthReward.
        m_monthReward = FrameObj.GetComponent<UI_MonthRewardUI>();
        //获取UIcontrol
        Lab_SignTime = m_monthReward.m_Label_SignTime;
        Lab_ItemShow_ItemName = m_monthReward.m_Label_ItemName;
        Lab_ItemShow_NomalGet = m_monthReward.m_Label_NomalGet;
        Lab_ItemShow_VipGet = m_monthReward.m_Label_VipGet;
        Spr_ItemShow_ItemIcon = m_monthReward.m_UI_ShowItemIcon;
        Lab_ItemShow_GetNum = m_monthReward.m_num;
        Spr_ItemShow_Quality = m_monthReward.m_quality;
        Spr_ItemShow_QualityEff = m_monthReward.m_Sprite_qualityeffect;
        Lab_MonthRewardVIPHint = m_monthReward.m_Label_VIPHinttext;
        //设置文字
        m_monthReward.m_Label3.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardHelpButton").m_Name;
        m_monthReward.m_Label_GetVipItem.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipButton").m_Name;

        //置为关闭状态
        m_monthReward.m_MonthRewardDoc.SetActive(false);
        // Starts hidden. Show or ShowItem turns it on only when some signed day has an unclaimed
        // VIP double reward that the player's VIP level allows.
        m_monthReward.m_Button_GetVipItem.SetActive(false);
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    //创建窗口
    private void Creat()
    {
        //第一次创建完成窗口
        if (gocloneUI_MonthReward == null)
        {
            // This block runs only on the first Creat of this instance, because
            // gocloneUI_MonthReward stays non-null afterwards. The frame is reparented under the
            // business activity container at a fixed local offset.
            gocloneUI_MonthReward = FrameObj;
            CBusAct act = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);//评接到商业化
            gocloneUI_MonthReward.transform.parent = act.mUI_GetGetBusAct.transform;
            gocloneUI_MonthReward.transform.localPosition = new Vector3(16.0f, 5.0f, 0.0f);

            // The large item preview starts hidden.
            GameObject UI_ItemShow = gocloneUI_MonthReward.transform.FindChild("ItemShow").gameObject;
            UI_ItemShow.SetActive(false);

            //加入商业化界面
            Mgr.UI.AddFrameChild(FrameID.FRAME_BUSINESSACT, this.frameObj);

            //绑定事件
            UIEventListener.Get(m_monthReward.m_TipPosition).onClick = this.ClickTip;
            UIEventListener.Get(m_monthReward.m_Close3).onClick = this.CloseMonthRewardDoc;
            UIEventListener.Get(m_monthReward.m_Close4).onClick = this.CloseMonthRewardVIPHint;
            UIEventListener.Get(m_monthReward.m_Button_GetVipItem).onClick = this.ClickMonthRewardVIPGetVip;
            UIEventListener.Get(m_monthReward.m_Help).onClick = this.ClickMonthHelp;
        }

        //创建物品栏
        if (m_ItemList.Count == 0)
        {
            // Builds one slot per configured reward day. Each slot is named with its 1-based day
            // number, and later code recovers the day with int.Parse(name).
            for (int i = 1; i <= CTools.Instance().MonthRewardMaxNum(); i++)
            {
                GameObject temgo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonthRewardItem, null);
                temgo.SetActive(true);
                temgo.name = i.ToString();
                GameObject temobj = temgo.transform.FindChild("m_TodayItem").gameObject;
                temobj.SetActive(false);
                temgo.transform.parent = m_monthReward.m_Panel.transform.FindChild("UIGrid");
                temgo.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // Lays slots out five per row, 155 apart horizontally and 171 apart vertically.
                // For example, day 7 gives (i-1)=6, so the column is 6%5=1 and x=-340+155=-185,
                // and the row is 6/5=1 and y=69-171=-102.
                temgo.transform.localPosition = new Vector3(-340 + (i - 1) % 5 * 155, 69 - (i - 1) / 5 * 171, 0.0f);

                m_ItemList.Add(temgo);
                //清除对应的奖励项
                InitMonthRewardItem(temgo);

                // Click handles signing and claiming. Press/release drives the long-press tip.
                UIEventListener.Get(temgo.gameObject).onClick = this.OnClickBtn;
                UIEventListener.Get(temgo.gameObject).onPress = this.OnPressBtn;

            }

         
        }

    }
    
    //销毁物品栏
    public void ClearmonthRewardItemUI()
    {
        // Destroys every slot and empties the list. Creat rebuilds the slots only because the list
        // is then empty.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            GameObject.Destroy(m_ItemList[i]);
        }
        m_ItemList.Clear();
    }

 
    //点击月签帮助按钮事件
    private void ClickMonthHelp(GameObject go)
    {
        m_monthReward.m_MonthRewardDoc.SetActive(true);
        // The table text stores line breaks as the literal two characters "/n", which are turned
        // into real newlines here.
        m_monthReward.m_Label_document.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardDocument").m_Name.Replace("/n","\n");
    }

    //点击转运按钮事件
    private void ClickMonthRewardVIPGetVip(GameObject go)
    {
        MonthRewardVIPGet();
    }

    //点击vip提示界面的叉号
    private void CloseMonthRewardVIPHint(GameObject go)
    {
        // Restores the city main screen HUD elements, closes any open tip and resets the tip timer
        // before hiding the VIP hint panel.
        UI_CityMainLogic.Instance().ShowButton();
        UI_CityMainLogic.Instance().ShowChat();
        UI_CityMainLogic.Instance().ShowMoney();
        UI_CityMainLogic.Instance().ShowPlayer();

        ShowTip.Instance.Close();
        bIsShowTip = false;
        fTimeTemp = 0.0f;
        m_monthReward.m_UI_MonthRewardVIPHint.SetActive(false);
        m_monthReward.m_Label_bg4.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardHelpButton").m_Name;
    }

    //点击帮助界面的叉号
    public void CloseMonthRewardDoc(GameObject go)
    {
		//刷新帮助按钮状态
        m_monthReward.m_MonthRewardDoc.SetActive(false);
    }

    private void ClickTip(GameObject go)
    {
    }

    //初始化物品栏
    public void InitMonthRewardItem(GameObject go)
    {
        // Resets one slot's markers, then sets its stamps and today marker from the shared sign
        // state, then fills its icon and counts through ShowItem.
        UI_MonthRewardItemUI monthrewarditem = go.GetComponent<UI_MonthRewardItemUI>();
        monthrewarditem.m_TodayItem.SetActive(false);
        monthrewarditem.m_Sprite_ReplaceSign.gameObject.SetActive(false);
        monthrewarditem.m_Sprite_GetVipItem.gameObject.SetActive(false);
        // The slot's day comes from its name, which Creat set to the 1-based day.
        int tempday = int.Parse(go.name);
        // ShowGetComplate stamps every slot currently in m_ItemList. During Creat the list holds
        // only slots up to this one, so every slot stamped has a day no greater than the sign
        // count.
        if (tempday <= SystemGlobal.m_activity.m_ucSignCount)
        {
            ShowGetComplate();
        }
        else
        {
            monthrewarditem.m_Sprite_GetComplatevip.enabled = false;
            monthrewarditem.m_Sprite_GetComplate.enabled = false;
        }

        // The today marker goes on the next day to sign, and only while today is unsigned. For
        // example, with 4 days signed and no sign today, day 5 gets the marker.
        if (SystemGlobal.m_activity.m_ucIsSign == 0 && SystemGlobal.m_activity.m_ucSignCount + 1 == tempday)
        {
            monthrewarditem.m_TodayItem.SetActive(true);
        }
        ShowItem(monthrewarditem);
    }

    //点击事件按钮
    private void OnClickBtn(GameObject go)
    {
        // The slot's day number comes from its name.
        int tmpDay = int.Parse(go.name);
        // While the tutorial is unfinished, the click is also reported to the tutorial.
        if (CTutorial.IsFinishGuide() == false)
        {
            CTutorial.OnButtonClickEvent(go);
        }
        CData_MonthReward_Element tmpele = CTools.Instance().GetValue_ByDays(tmpDay);

        // The clicked slot is the next day to sign when its day equals the sign count plus one.
        bool today = SystemGlobal.m_activity.m_ucSignCount + 1 == tmpDay;

        uint canvipgetrew = 0;
        // The actions are tried in order: a normal sign for today's slot if today is unsigned,
        // then a retroactive sign if one is allowed (whatever slot was clicked), and otherwise a
        // check for a missed VIP double reward on the clicked day.
        if (SystemGlobal.m_activity.m_ucIsSign == 0 && today)
        {//如果是当日且未签到,进行签到操作
            C2SMsgSign_Req tempreq = new C2SMsgSign_Req();
            AppInvoker.CallServer((int)CommandID.COMD_SIGN, tempreq);
        }
        else if (IsCanReSign())// 补签
        {
            // The retroactive request carries no day. The server's reply in
            // MonthReward_ReceiveEvent reports the resulting day count.
            C2SMsgRetroactiveSign_Req temprereq = new C2SMsgRetroactiveSign_Req();
            AppInvoker.CallServer((int)CommandID.COMD_RETROACTIVESIGN, temprereq);
        }
        //不是当前签到还未签到
        //储存的vip双倍领取奖励标记为
        else if (tmpele.m_DiamondReward <= 0)
        {
            // Bit k (lowest first) of this mask belongs to day k+1, and a 1 means its VIP double
            // reward was claimed. Dividing by 2 each pass moves the next day's bit into the lowest
            // place.
            canvipgetrew = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;

            // For the clicked day among the signed days, if its bit is 0, the day has a VIP limit
            // and the player's VIP level is below it, the hint prompting a VIP upgrade is shown.
            // The diamond branch below runs the same scan.
            for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
            {
                CData_MonthReward_Element tempele2 = CTools.Instance().GetValue_ByDays(i + 1);
                // For example, a mask of 5 (binary 101) marks days 1 and 3 as claimed, and day 2
                // as unclaimed.
                uint temp2 = canvipgetrew % 2;
                // 领取和当前奖励相同的奖励时触发vip转运提示
                if (((i + 1).ToString() == go.name) && (temp2 == 0) && (UnitySystemConf.SystemData.m_ucVipLv < tempele2.m_VipLimit) && tempele2.m_VipLimit != 0)
                {
                    ShowMonthRewardVIPHint(tmpDay);
                }
                canvipgetrew /= 2;
            }

        }
        else if (tmpele.m_DiamondReward > 0)
        {
            canvipgetrew = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;

            for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
            {
                {
                    uint temp2 = canvipgetrew % 2;
                    CData_MonthReward_Element tempele2 = CTools.Instance().GetValue_ByDays(i + 1);
                    // 领取和当前奖励相同的奖励时触发vip转运提示
                    if (((i + 1).ToString() == go.name) && (temp2 == 0) && (UnitySystemConf.SystemData.m_ucVipLv < tempele2.m_VipLimit) && tempele2.m_VipLimit != 0)
                    {
                        ShowMonthRewardVIPHint(tmpDay);
                    }
                }

                canvipgetrew /= 2;
            }

        }

        //关闭vip提示
        int tempIndex = tmpDay - 1;
        // If the clicked slot shows the VIP-claim marker, the click also opens the double-claim
        // popup. The index is bounds-checked because the day comes from the slot name.
        if (m_ItemList.Count > tempIndex && tempIndex >= 0)
        {
            UI_MonthRewardItemUI monthrewarditem = m_ItemList[tempIndex].GetComponent<UI_MonthRewardItemUI>();
            if (monthrewarditem != null)
            {
                if (monthrewarditem.m_Sprite_GetVipItem.gameObject.activeSelf)
                {
                    MonthRewardVIPGet();
                }
            }
        }

    }

    //判断当前是不是可以补签
    private bool IsCanReSign()
    {
        // The retroactive allowance comes from the VIP table row for the player's VIP level.
        int retroactiveLimit = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;

        int retroactive = retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount;

        // A retroactive sign is allowed only when today is already signed, fewer days are signed
        // than the server's day of month, and allowance remains. For example, a limit of 3 with 1
        // used, 10 signed and server day 14 gives true.
        bool issreign = (SystemGlobal.m_activity.m_ucIsSign != 0)  //已签到
            && (SystemGlobal.m_activity.m_ucSignCount < temp_time.Day)
            && (retroactive > 0);//还有补签次数

        return issreign;
    }

    //当点击确定的时候创建
    private void CreaterTip()
    {
		// A tip is shown only for a positive item ID, at the panel's tip anchor.
		if(iCurItemID > 0)
		{
            ShowTip.Instance.Start(iCurItemID, DescTipType.Item, m_monthReward.m_TipPosition.transform,false);
            bIsShowTip = true;
		}
    }

    // Update is called once per frame
    public override void Update()
    {
        // Fires once per press. It needs a pending press (fTimeTemp > 0), no open tip, and more
        // than 0.3 seconds held, then clears the timer.
        if (!bIsShowTip && fTimeTemp > 0 && (Time.time - fTimeTemp) > 0.3f)
        {
            CreaterTip();
            fTimeTemp = 0.0f;
        }
    }

    //绑定奖励栏事件
    private void OnPressBtn(GameObject go, bool isDown)
    {
        // On press down, the item to preview is recorded and timing starts, but only if the day's
        // reward row loads without error. On release, the tip is closed and the timer is reset.
        if (isDown)
        {
            int tempday = int.Parse(go.name);
            CData_MonthReward_Element tmpele = CTools.Instance().GetValue_ByDays(tempday);
            if (tmpele.GetError() == false)
            {
				// Diamond days preview item 50, the same item whose table entry ShowItem uses for
				// diamond icons.
				if(tmpele.m_DiamondReward > 0)
				{
					iCurItemID = 50;
				}
				else
				{
                    iCurItemID = tmpele.m_ItemID;
				}
                // Update compares Time.time against this start time.
                fTimeTemp = Time.time;
            }
        }
        else
        {
			// Releasing closes the tip even if it never opened, and cancels the pending one.
			ShowTip.Instance.Close();
            bIsShowTip = false;
            fTimeTemp = 0.0f;
        }
    }

    //刷新界面
    private void Show()
    {
        //循环完获取每个月签到的倒霉天数
        temp_time = CTools.Instance().GetServerTm();
        // Sets the grid scroll position from the sign count. Counts 0–9 give 0, 10–14 give 0.26,
        // 15–19 give 0.49, 20–24 give 0.72 and anything higher gives 1. For example, 17 signed
        // days gives 0.49.
        float curportition = 0;
        if (SystemGlobal.m_activity.m_ucSignCount >= 0 && SystemGlobal.m_activity.m_ucSignCount < 5)
        {
            curportition = 0.0f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 5 && SystemGlobal.m_activity.m_ucSignCount < 10)
        {
            curportition = 0.0f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 10 && SystemGlobal.m_activity.m_ucSignCount < 15)
        {
            curportition = 0.26f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 15 && SystemGlobal.m_activity.m_ucSignCount < 20)
        {
            curportition = 0.49f;
        }
        else if (SystemGlobal.m_activity.m_ucSignCount >= 20 && SystemGlobal.m_activity.m_ucSignCount < 25)
        {
            curportition = 0.72f;
        }
        else
        {
            curportition = 1;
        }
        // Scroll position is applied after the range is chosen.
        m_monthReward.m_ScrollBar.GetComponent<UIScrollBar>().value = curportition;

        //在vip表中根据vip等级信息查补签字段，和系统数据表通过补签字段查询当前已经补签的数值
        CData_Vip_Element vipele = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        int retroactiveLimit = vipele.m_Retroactive;
        // The panel root is shown before its labels and slots are filled.
        gocloneUI_MonthReward.SetActive(true);
        
        //已经补签的次数
        if (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            // Shows the remaining retroactive signs (limit minus used). For example, a limit of 3
            // with 1 used shows "2". The labels are hidden when the difference is zero.
            m_monthReward.m_Label_ReplaceSign.text = (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount).ToString();
            m_monthReward.m_Label_ReplaceSign.enabled = true;
            m_monthReward.m_Label_ReplaceSign1.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign1").m_Name;
            m_monthReward.m_Label_ReplaceSign2.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign2").m_Name;
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(true);
            m_monthReward.m_Label_ReplaceSign2.enabled = true;
        }
        else
        {
            m_monthReward.m_Label_ReplaceSign.enabled = false;
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(false);
            m_monthReward.m_Label_ReplaceSign2.enabled = false;
        }


        // Walks the claimed-double bitmask over the signed days, as in OnClickBtn, to find
        // unclaimed VIP doubles.
        uint tempvipreceivedouble = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;

        //遍历点击了转运按钮的界面所符合vip条件且没有领取
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            // Reward rows are looked up by 1-based day.
            CData_MonthReward_Element tempele = CTools.Instance().GetValue_ByDays(i+1);

            // A day qualifies when its bit is 0, the player's VIP level meets its non-zero VIP
            // limit, and it has been signed. Any qualifying day shows the double-claim button and
            // that slot's marker.
            if (tempvipreceivedouble % 2 == 0 && UnitySystemConf.SystemData.m_ucVipLv >= tempele.m_VipLimit && tempele.m_VipLimit != 0)
            {
                m_monthReward.m_Button_GetVipItem.SetActive(true);

                if (m_ItemList.Count > 0)
                {
                    // Slot i is day i+1, so this relies on the list having at least as many slots
                    // as signed days.
                    m_ItemList[i].GetComponent<UI_MonthRewardItemUI>().m_Sprite_GetVipItem.gameObject.SetActive(true);
                }
            }

            // Shifts the mask so the next day's bit is lowest.
            tempvipreceivedouble /= 2;
        }

		// Computed once here and used by the two marker rules below.
		bool havesign = SystemGlobal.m_activity.m_ucIsSign != 0;
        // True while retroactive signs remain, meaning the limit differs from the number used.
        bool havecansgin = (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0);
        //设置所有物品栏状态
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            // Clears every slot's retroactive and today markers before the rules below set at most
            // one slot.
            UI_MonthRewardItemUI monthrewarditem = m_ItemList[i].GetComponent<UI_MonthRewardItemUI>();
            monthrewarditem.m_Sprite_ReplaceSign.gameObject.SetActive(false);
            monthrewarditem.m_TodayItem.SetActive(false);
        }

        // The slot at index SignCount is the next day to sign. If today is unsigned it gets the
        // today marker. The index is capped below 31.
        if (m_ItemList.Count > 0 && !havesign && SystemGlobal.m_activity.m_ucSignCount < 31)
        {
            UI_MonthRewardItemUI monthrewarditem = m_ItemList[SystemGlobal.m_activity.m_ucSignCount].GetComponent<UI_MonthRewardItemUI>();
            monthrewarditem.m_TodayItem.SetActive(true);
            ShowItem(monthrewarditem);
        }


        // If today is signed but a retroactive sign is possible, the same next slot gets the
        // retroactive marker and the today marker.
        if (havesign && havecansgin && IsCanReSign() && m_ItemList.Count > 0 && SystemGlobal.m_activity.m_ucSignCount < 31)
        {
            UI_MonthRewardItemUI monthrewarditem = m_ItemList[SystemGlobal.m_activity.m_ucSignCount].GetComponent<UI_MonthRewardItemUI>();
            monthrewarditem.m_Sprite_ReplaceSign.gameObject.SetActive(true);
            monthrewarditem.m_TodayItem.SetActive(true);
            ShowItem(monthrewarditem);
        }
    }

    //面板展示月签到奖励数据
    public void ShowItem(UI_MonthRewardItemUI rewarditem)
    {
        //如果点击某个按钮，根据key值查询对应的奖励信息
        CData_Vip_Element vipele = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        // tempday stays 0 when rewarditem is null. Otherwise it is the slot's day, taken from its
        // name.
        int tempday = 0;
        if (rewarditem != null)
        {
            tempday = int.Parse(rewarditem.name);
            rewarditem.m_Label_day.text = rewarditem.name;
        }
        //在vip表中根据vip等级信息查补签字段，和系统数据表通过补签字段查询当前已经补签的数值
        int retroactiveLimit = vipele.m_Retroactive;
        int tempscoreext = temp_time.Day - SystemGlobal.m_activity.m_ucSignCount - (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount);
        int maxnum = CTools.Instance().MonthRewardMaxNum() - temp_time.Day;
        bool isloss = tempscoreext > maxnum;
        int daysofmonth = System.DateTime.DaysInMonth(temp_time.Year, temp_time.Month);
        // Retroactive signs still available.
        int ret = retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount;//还有
        // Remaining days in the server month plus the retroactive signs left. For example, a
        // 31-day month on day 20 with 2 left gives 31-20+2=13.
        int retr = daysofmonth - temp_time.Day + ret;//未补签的日子
        // The retroactive marker can apply only when both retroactive signs and remaining days
        // exist. For example, 2 left and retr 13 gives true.
        isloss = (retr > 0) && (ret > 0);
        // Puts the retroactive and today markers on this slot when today is already signed, signs
        // remain and IsCanReSign agrees.
        if ((SystemGlobal.m_activity.m_ucIsSign != 0) && (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0) && isloss && IsCanReSign() && rewarditem != null)
        {
            rewarditem.m_Sprite_ReplaceSign.gameObject.SetActive(true);
            rewarditem.m_TodayItem.SetActive(true);
        }

        //已经补签的次数
        if (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            if (m_monthReward != null)
            {
                m_monthReward.m_Label_ReplaceSign.text = (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount).ToString();
                m_monthReward.m_Label_ReplaceSign.enabled = true;
                m_monthReward.m_Label_ReplaceSign1.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign1").m_Name;
                m_monthReward.m_Label_ReplaceSign2.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign2").m_Name;
                m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(true);
                m_monthReward.m_Label_ReplaceSign2.enabled = true;
            }
                
        }
        else
        {
            if (m_monthReward != null)
            {
                m_monthReward.m_Label_ReplaceSign.enabled = false;
                m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(false);
                m_monthReward.m_Label_ReplaceSign2.enabled = false;
                m_monthReward.m_UI_MonthRewardVIPHint.SetActive(false);
                m_monthReward.m_Button_GetVipItem.SetActive(false);
            }
        }


        // Same bitmask walk as Show. It also decides whether this particular slot carries the
        // VIP-claim marker.
        uint tempvipreceivedouble = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
        m_monthReward.m_Sprite_ReplaceSignbg.gameObject.SetActive(false);
        // The marker is cleared first, so only a matching unclaimed, VIP-eligible day turns it
        // back on.
        rewarditem.m_Sprite_GetVipItem.gameObject.SetActive(false);

        //遍历点击了转运按钮的界面所符合vip条件且没有领取
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            CData_MonthReward_Element tempele = CTools.Instance().GetValue_ByDays(i + 1);
            // Any qualifying signed day re-enables the panel's double-claim button.
            if (tempvipreceivedouble % 2 == 0 && UnitySystemConf.SystemData.m_ucVipLv >= tempele.m_VipLimit && tempele.m_VipLimit != 0 && m_monthReward != null)
            {
                m_monthReward.m_Button_GetVipItem.SetActive(true);
            }

            // This slot's own marker needs its day's bit to be 0 and the VIP limit (non-zero) to
            // be met.
            if (tempvipreceivedouble % 2 == 0)
            {
                if ((i + 1 == tempday) && UnitySystemConf.SystemData.m_ucVipLv >= tempele.m_VipLimit && tempele.m_VipLimit != 0)
                {
                    rewarditem.m_Sprite_GetVipItem.gameObject.SetActive(true);
                }
            }
            tempvipreceivedouble /= 2;
        }

        // Row for this slot's day. When rewarditem is null, tempday is 0 and day 0 is looked up.
        CData_MonthReward_Element monthreward = CTools.Instance().GetValue_ByDays(tempday);
        // A positive diamond reward takes precedence over the item fields. The icon, name and
        // quality come from item 50's table entry, and the count shown is the diamond amount.
        if (monthreward.m_DiamondReward > 0)
        {
            // The icon atlas is swapped only if the common atlas map has the item's atlas. The
            // sprite name is set either way.
            CData_Item_Element Item1 = CData_Item.GetInstance().GetValue_ByItemID(50);

            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(Item1.m_atlas))
            {
                rewarditem.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[Item1.m_atlas];
            }
            rewarditem.m_ItemIcon.spriteName = Item1.m_Icon;
            rewarditem.m_num.text = "×" + monthreward.m_DiamondReward.ToString();
            rewarditem.m_quality.spriteName = "iconquality_" + Item1.m_Quality.ToString();
            
            //月签当日形象
            Lab_ItemShow_ItemName.text = Item1.m_ItemName;
            Spr_ItemShow_ItemIcon.spriteName = Item1.m_Icon;
            Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name.Replace("%d", monthreward.m_DiamondReward.ToString());
            // The VIP line and the doubled preview count use the VIP limit of the next day to sign
            // (sign count plus one), not this slot's day. For example, a reward of 20 with the
            // limit met shows 40.
            CData_MonthReward_Element temp = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount + 1);
            // Non-VIP players see the single amount and the VIP line is hidden.
            if (UnitySystemConf.SystemData.m_ucVipLv >= temp.m_VipLimit)
            {
                Lab_ItemShow_VipGet.enabled = true;
                Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", monthreward.m_DiamondReward.ToString());
                Lab_ItemShow_GetNum.text = (monthreward.m_DiamondReward * 2).ToString();
            }
            else
            {
                Lab_ItemShow_VipGet.enabled = false;
                Lab_ItemShow_GetNum.text = monthreward.m_DiamondReward.ToString();
            }
       
            rewarditem.m_corner.gameObject.SetActive(false);
        }
        else
        {
            // Item rewards take icon, quality and name from the item table.
            CData_Item_Element Item1 = CData_Item.GetInstance().GetValue_ByItemID(monthreward.m_ItemID);
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(Item1.m_atlas))
            {
                rewarditem.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[Item1.m_atlas];
            }
            rewarditem.m_ItemIcon.spriteName = Item1.m_Icon;
            rewarditem.m_quality.spriteName = "iconquality_" + Item1.m_Quality.ToString();
            // Item type 3 gets the "Iconlogo_suipian" corner badge.
            if (Item1.m_Type == 3)
            {
                rewarditem.m_corner.spriteName = "Iconlogo_suipian";
                rewarditem.m_corner.gameObject.SetActive(true);
            }
            else if (Item1.m_Type == 5)
            {
                // For type 5 items the hero ID is the item ID minus 100. For example, item 105
                // maps to hero 5.
                int heroid = monthreward.m_ItemID - 100;
                CData_Hero_Element tempHero = CData_Hero.GetInstance().GetValue_ByID(heroid);
                if (tempHero.GetError() == false)
                {
                    rewarditem.m_corner.spriteName = "HeroLogoStar" + tempHero.m_StarHeroLogo;
                    // The star corner badge is shown for every hero except the main hero.
                    rewarditem.m_corner.gameObject.SetActive(heroid != Data_HeroProperty.MainHeroID);
                }
                rewarditem.m_quality.gameObject.SetActive(false);
                // With the quality frame hidden, the icon is resized to the frame's size.
                rewarditem.m_ItemIcon.SetDimensions(rewarditem.m_quality.width, rewarditem.m_quality.height);
            }
            else
            {
                rewarditem.m_corner.gameObject.SetActive(false);
            }

            //月签当日形象
            Lab_ItemShow_ItemName.text = Item1.m_ItemName;
            Spr_ItemShow_Quality.spriteName = "iconquality_" + Item1.m_Quality.ToString();
            Spr_ItemShow_ItemIcon.spriteName = Item1.m_Icon;
            rewarditem.m_num.text = "×" + monthreward.m_ItemNum.ToString();
            Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name.Replace("%d", monthreward.m_ItemNum.ToString());
            // Same rule as the diamond branch: the VIP line and the doubled count follow the next
            // day's VIP limit. For example, 3 items with the limit met shows 6.
            CData_MonthReward_Element temp = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount + 1);
            if (UnitySystemConf.SystemData.m_ucVipLv >= temp.m_VipLimit)
            {
                Lab_ItemShow_VipGet.enabled = true;
                Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", monthreward.m_ItemNum.ToString());
                Lab_ItemShow_GetNum.text = (monthreward.m_ItemNum * 2).ToString();
            }
            else
            {
                Lab_ItemShow_VipGet.enabled = false;
                Lab_ItemShow_GetNum.text = monthreward.m_ItemNum.ToString();
            }
        }

        // The %d placeholder in the sign-count text becomes the number of days signed.
        Lab_SignTime.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardSignTime").m_Name.Replace("%d", SystemGlobal.m_activity.m_ucSignCount.ToString());

        bool beIosReview = InitServerConfig.bIosReview;

        // The VIP requirement badge appears only for days with a positive VIP limit, and never
        // while InitServerConfig.bIosReview is set.
        bool bShowRechage = (monthreward.m_VipLimit > 0) && (!beIosReview);

        rewarditem.m_Label_VipNeed.text = monthreward.m_VipLimit.ToString();
        rewarditem.m_Sprite_VipNeed.enabled = bShowRechage;
        rewarditem.m_Label_VipNeedText.gameObject.SetActive(bShowRechage);
        rewarditem.m_Label_VipNeed.gameObject.SetActive(bShowRechage);
    }

    //显示领取过的物品栏 
    //0未签到过 1签到过  2补签过
    public void ShowGetComplate()
    {
        // Bit k of the mask is day k+1's double-claim flag, lowest bit first.
        uint signDoubleBits = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;

        // Stamps every slot currently in the list. InitMonthRewardItem calls this while Creat is
        // still adding slots, so the list then holds only slots up to the signed day being built.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            UI_MonthRewardItemUI monthrewarditem = m_ItemList[i].GetComponent<UI_MonthRewardItemUI>();
            CData_MonthReward_Element cashdata = CTools.Instance().GetValue_ByDays(i + 1);

            // The VIP stamp is added when the day's double was claimed (bit 1) or the day has no
            // VIP limit. Otherwise only the normal stamp shows. The name test holds because slot
            // names are their 1-based days.
            if (((i + 1).ToString() == m_ItemList[i].name && signDoubleBits % 2 == 1) || cashdata.m_VipLimit == 0)
            {
                monthrewarditem.m_Sprite_GetComplate.enabled = true;
                monthrewarditem.m_Sprite_GetComplatevip.enabled = true;
            }
            else
            {
                monthrewarditem.m_Sprite_GetComplate.enabled = true;
                monthrewarditem.m_Sprite_GetComplatevip.enabled = false;
            }

            // Shifts to the next day's bit.
            signDoubleBits /= 2;

        }
    }

    //接收签到后创建已经签到
    //0未签到过 1签到过  2补签过
    public void MonthReward_ReceiveEvent(C2SMsgSign_Ret temp)
    {
        // The reply is copied into the shared state first, because CloseEffect, ShowGetComplate,
        // ShowGetReComplate, IsCanReSign and RefishReplaceSign all read SystemGlobal.m_activity.
        SystemGlobal.m_activity.m_ucIsSign = temp.m_ucSignFlag;
        SystemGlobal.m_activity.m_ucSignCount = temp.m_ucDays;
        SystemGlobal.m_activity.m_ucRetroactiveSignCount = temp.m_ucRetroactive;//使用月签到补签了几次
        SystemGlobal.m_activity.m_uiIsReceiveSignDouble = temp.m_uiIsReceiveSignDouble;//签到状态刷新
        // Stored so other code can see which kind of sign the last reply was.
        mbyt_ucSignType = temp.m_ucSignType;
        //领取签到奖励
        if (temp.m_ucRet == 0 && temp.m_ucSignType == 0)
        {
            // A successful normal sign (ret 0, type 0) updates the sign count label, clears the
            // today marker and stamps the newly signed day.
            CData_AttributeName_Element tembb = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardSignTime");
            Lab_SignTime.text = tembb.m_Name.Replace("%d", temp.m_ucDays.ToString());

            // Blocks viewing while the reward is shown.
            IsClick = false;//领取月签奖励中不允许点击查看
            CloseEffect();//关闭当日签到特效

            // Stamps the slot of the day just signed, using the sign flag as ShowGetComplate(byte)
            // interprets it.
            ShowGetComplate(temp.m_ucSignFlag);

            // The day just signed is the updated sign count.
            CData_MonthReward_Element signedDayEle = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);

            //显示icon等属性
            if (signedDayEle.m_DiamondReward > 0)
            {
                // Diamond rewards preview item 50. The VIP line appears only when the day's
                // non-zero VIP limit is met.
                CData_Item_Element Item1 = CData_Item.GetInstance().GetValue_ByItemID(50);
                Lab_ItemShow_ItemName.text = Item1.m_ItemName;
                Spr_ItemShow_ItemIcon.spriteName = Item1.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;
                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", signedDayEle.m_DiamondReward.ToString());
                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    // Both cases show the same single count with an "X" prefix.
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_DiamondReward.ToString();
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_DiamondReward.ToString();
                }

                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + Item1.m_Quality.ToString();
            }
            else
            {
                int tempid = signedDayEle.m_ItemID;
                CData_Item_Element Item1 = CData_Item.GetInstance().GetValue_ByItemID(tempid);

                //月签当日形象
                Lab_ItemShow_ItemName.text = Item1.m_ItemName;
                Spr_ItemShow_Quality.spriteName = "iconquality_" + Item1.m_Quality.ToString();
                Spr_ItemShow_ItemIcon.spriteName = Item1.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;
                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", signedDayEle.m_ItemNum.ToString());
                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_ItemNum.ToString();
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_ItemNum.ToString();
                }

                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + Item1.m_Quality.ToString();
            }
        }
        else if (temp.m_ucRet == 0 && temp.m_ucSignType == 1)
        {
            //领取vip奖励
            //双倍奖励按钮消除映像了
            m_monthReward.m_Button_GetVipItem.SetActive(false);
        }
        else if (temp.m_ucRet == 0 && temp.m_ucSignType == 2)
        {
            //领取补充奖励
            //更新月签次数
            CData_AttributeName_Element tembb = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardSignTime");
            Lab_SignTime.text = tembb.m_Name.Replace("%d", temp.m_ucDays.ToString());

			// Stops when the signed day's slot index is past the list end, for example when the
			// slots have not been built.
			if((SystemGlobal.m_activity.m_ucSignCount-1)>=m_ItemList.Count)
				return;
            //关闭补签
            m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1].GetComponent<UI_MonthRewardItemUI>().m_Sprite_ReplaceSign.gameObject.SetActive(false);

            IsClick = false;//领取月签奖励中不允许点击查看
            //设置已经签到
            CloseEffect();//关闭当日签到特效

            // Stamps the retroactively signed day using the updated double-claim mask from the
            // reply.
            ShowGetReComplate(temp.m_uiIsReceiveSignDouble);

            CData_MonthReward_Element signedDayEle = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);

            //显示icon等属性
            if (signedDayEle.m_DiamondReward > 0)
            {
                CData_Item_Element Item1 = CData_Item.GetInstance().GetValue_ByItemID(50);
                Lab_ItemShow_ItemName.text = Item1.m_ItemName;
                Spr_ItemShow_ItemIcon.spriteName = Item1.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;
                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", signedDayEle.m_DiamondReward.ToString());
                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_DiamondReward.ToString();
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_DiamondReward.ToString();
                }

                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + Item1.m_Quality.ToString();
            }
            else
            {
                int tempid = signedDayEle.m_ItemID;
                CData_Item_Element Item1 = CData_Item.GetInstance().GetValue_ByItemID(tempid);

                //月签当日形象
                Lab_ItemShow_ItemName.text = Item1.m_ItemName;
                Spr_ItemShow_Quality.spriteName = "iconquality_" + Item1.m_Quality.ToString();
                Spr_ItemShow_ItemIcon.spriteName = Item1.m_Icon;
                Lab_ItemShow_NomalGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardNomalGet").m_Name;
                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_VipGet.enabled = true;
                    Lab_ItemShow_VipGet.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVipGet").m_Name.Replace("%d", signedDayEle.m_ItemNum.ToString());
                }
                else
                {
                    Lab_ItemShow_VipGet.enabled = false;
                }

                if (UnitySystemConf.SystemData.m_ucVipLv >= signedDayEle.m_VipLimit && signedDayEle.m_VipLimit != 0)
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_ItemNum.ToString();
                }
                else
                {
                    Lab_ItemShow_GetNum.text = "X" + signedDayEle.m_ItemNum.ToString();
                }

                Spr_ItemShow_QualityEff.spriteName = "iconqualitybg_" + Item1.m_Quality.ToString();
            }

            // Refreshes the remaining retroactive count after the server's updated usage was
            // stored.
            RefishReplaceSign();
        }

        //在vip表中根据vip等级信息查补签字段，和系统数据表通过补签字段查询当前已经补签的数值
        CData_Vip_Element vipele = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        int retroactiveLimit = vipele.m_Retroactive;
        // After any reply, the next slot gets the retroactive marker when today is signed,
        // retroactive signs remain by the reply's count, and IsCanReSign agrees.
        if (temp.m_ucSignFlag > 0 && retroactiveLimit - temp.m_ucRetroactive != 0 && IsCanReSign())
        {
            ShowReplace();
        }

		//显示箭头提示
		if(temp.m_ucRet == 0)
		{
			// On success the business activity panel rechecks its claimable-reward state.
			CBusAct.Instance().CheckGanGetReward();
		}
    }

    //关闭每天的特效
    public void CloseEffect()
    {
        // The target is the slot of the latest signed day (index SignCount-1). The guard returns
        // when that index is at or past the list end; for example, with an empty list and 1 day
        // signed, 0 >= 0 returns.
        if ((SystemGlobal.m_activity.m_ucSignCount-1) >= m_ItemList.Count)
            return;
        
        // Hides the today marker on the day just signed.
        GameObject temp = m_ItemList[SystemGlobal.m_activity.m_ucSignCount-1];
        if (temp != null)
        {
            temp.GetComponent<UI_MonthRewardItemUI>().m_TodayItem.SetActive(false);
        }
    }

    //领取奖励后创建已经领取物品栏
    //0未签到过 1签到过  2补签过
    public void ShowGetComplate(byte signflag)
    {
        // Same bounds guard as CloseEffect, for the latest signed day's slot.
        if ((SystemGlobal.m_activity.m_ucSignCount - 1) >= m_ItemList.Count)
            return;

        // The latest signed day's reward row decides whether a VIP stamp applies at all.
        CData_MonthReward_Element cashdata = CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount);
        UI_MonthRewardItemUI monthrewarditem = m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1].GetComponent<UI_MonthRewardItemUI>();
        // Flag 2 or a day with no VIP limit gives both stamps, and flag 1 gives only the normal
        // stamp. Any other flag leaves the stamps untouched.
        if (signflag == 2 || cashdata.m_VipLimit == 0)
        {
            monthrewarditem.m_Sprite_GetComplatevip.enabled = true;
            monthrewarditem.m_Sprite_GetComplate.enabled = true;
        }
        else if (signflag == 1)
        {
            monthrewarditem.m_Sprite_GetComplatevip.enabled = false;
            monthrewarditem.m_Sprite_GetComplate.enabled = true;
        }

    }

    //领取补签奖励后创建已经领取物品栏
    //0未签到过 1签到过  2补签过
    public void ShowGetReComplate(uint IsDouble)
    {
        // Same bounds guard for the latest signed day's slot.
        if ((SystemGlobal.m_activity.m_ucSignCount - 1) >= m_ItemList.Count)
            return;

        UI_MonthRewardItemUI monthrewarditem = m_ItemList[SystemGlobal.m_activity.m_ucSignCount - 1].GetComponent<UI_MonthRewardItemUI>();

        // Shifts the mask right SignCount-1 times so the latest signed day's bit is lowest. For
        // example, with 3 days signed and mask 6 (binary 110), two shifts leave 1, so both stamps
        // show.
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount - 1; i++)
        {
            IsDouble = IsDouble / 2;
        }

        // Both stamps show when the day's double was claimed or it has no VIP limit. Otherwise
        // only the normal stamp shows.
        if (IsDouble % 2 == 1 || CTools.Instance().GetValue_ByDays(SystemGlobal.m_activity.m_ucSignCount).m_VipLimit == 0)
        {
            if (monthrewarditem != null)
            {
                monthrewarditem.m_Sprite_GetComplatevip.enabled = true;
                monthrewarditem.m_Sprite_GetComplate.enabled = true;
            }
        }
        else if (IsDouble % 2 == 0)
        {
            if (monthrewarditem != null)
            {
                monthrewarditem.m_Sprite_GetComplatevip.enabled = false;
                monthrewarditem.m_Sprite_GetComplate.enabled = true;
            }
        }
    }

    //vip转运
    public void MonthRewardVIPGet()
    {
        // The popup is built and its confirm button bound only when no popup exists.
        if (vipGetObj == null)
        {
            vipGetObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonthRewardVIPGet,null);
            vipGetObj.SetActive(true);
            monthRewardVipGet = vipGetObj.GetComponent<UI_MonthRewardVIPGetUI>();
            vipGetObj.transform.parent = m_monthReward.m_TipPosition.transform;
            vipGetObj.transform.localPosition = Vector3.zero;
            vipGetObj.transform.localScale = Vector3.one;

            //绑定按钮事件
            UIEventListener.Get(monthRewardVipGet.m_Button_Confirm).onClick = this.ClickVIPGet;
        }

        ////遍历数组中符合条件的界面置UI_MonthRewardItemUI中的m_Sprite_GetVipItem为true
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            // Every signed slot gets both stamps and loses its VIP-claim marker. This indexes
            // m_ItemList up to the sign count.
            UI_MonthRewardItemUI monthrewarditem = m_ItemList[i].GetComponent<UI_MonthRewardItemUI>();
            monthrewarditem.m_Sprite_GetVipItem.gameObject.SetActive(false);
            monthrewarditem.m_Sprite_GetComplate.enabled = true;
            monthrewarditem.m_Sprite_GetComplatevip.enabled = true;
        }

        // The double-claim button is hidden once the popup opens.
        m_monthReward.m_Button_GetVipItem.SetActive(false);


        // Fills the popup with the unclaimed VIP double rewards.
        ShowMonthRewardVIPGet();
    }

    /// <summary>
    /// Lists in the popup each unclaimed, VIP-eligible, non-diamond reward among the signed days,
    /// one icon per distinct item ID. A repeated item ID keeps the first day's icon and count.
    /// </summary>
    public void ShowMonthRewardVIPGet()
    {
        uint tempvipreceivedouble = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;

        // tempdic deduplicates by item ID. resultdic keys the same icons by display order 0, 1, 2,
        // … for the relayout below.
        Dictionary<int, GameObject> tempdic = new Dictionary<int, GameObject>();
        Dictionary<int, GameObject> resultdic = new Dictionary<int, GameObject>();

        int IsRb = new int();
        //遍历点击了转运按钮的界面所符合vip条件且没有领取
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++, tempvipreceivedouble /= 2)
        {
            CData_MonthReward_Element tempele = CTools.Instance().GetValue_ByDays(i +1);
            // The loop header shifts the mask after each day, including days skipped by continue,
            // so bit alignment is kept.
            if (tempvipreceivedouble % 2 == 0 && tempele.m_VipLimit != 0 && UnitySystemConf.SystemData.m_ucVipLv >= tempele.m_VipLimit)
            {
                // Diamond days are left out of the popup.
                if (tempele.m_DiamondReward > 0)
                {//不显示
                    continue;
                }

                // Only the first day with a given item ID produces an icon.
                if (!tempdic.ContainsKey(tempele.m_ItemID))
                {
                    GameObject temp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
                    temp.SetActive(true);
                    temp.AddComponent<UIDragScrollView>();
                    UIEquipPro take = temp.AddComponent<UIEquipPro>();
                    // The icon is made draggable inside the scroll view and loses its UIButton.
                    GameObject.Destroy(temp.GetComponent<UIButton>());
                    temp.transform.parent = monthRewardVipGet.m_GameObject_ItemPos.transform;

                    //调整UI层级
                    UIPanel tempPanel = vipGetObj.GetComponent<UIPanel>();
                    // Puts the item area's panel one depth above the popup's panel so the icons
                    // draw on top.
                    if (tempPanel != null)
                    {
                        UIPanel temp1 = monthRewardVipGet.m_GameObject_GetItem.GetComponent<UIPanel>();
                        if (temp1 != null)
                        {
                            temp1.depth = tempPanel.depth + 1;
                        }
                    }

                    temp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    // Temporary position from the day index. The loop after this one overwrites
                    // it.
                    temp.transform.localPosition = new Vector3(1 + i % 4 * 145, -(i / 4) * 110, 0.0f);
                    take.ShowAwardItem(tempele.m_ItemID, tempele.m_ItemNum);
                    // Both maps get the same object. resultdic's key is the running count IsRb.
                    tempdic.Add(tempele.m_ItemID, temp);
                    resultdic.Add(IsRb, temp);
                    IsRb++;
                }
            }
        }

        // Re-lays the icons compactly by display order, four per row, 145 apart horizontally and
        // 150 apart vertically. For example, the sixth icon (i=5) goes to x=1+145=146, y=-150.
        for (int i = 0; i < tempdic.Count; i++)
        {
            resultdic[i].transform.localPosition = new Vector3(1 + i % 4 * 145, 0 - i / 4 * 150, 0.0f);
        }

    }

    //双倍领取按钮事件
    public void ClickVIPGet(GameObject go)
    {
        // Sends the double-claim request. The result comes back through MonthReward_ReceiveEvent
        // with sign type 1.
        C2SMsgReceiveVipSignAward_Req temp = new C2SMsgReceiveVipSignAward_Req();
        AppInvoker.CallServer((int)CommandID.COMD_RECEIVEVIPSIGNAWARD, temp);

        // Removes the popup. MonthRewardVIPGet builds a new one next time.
        GameObject.Destroy(vipGetObj);
    }


    //刷新补签显示
    public void RefishReplaceSign()
    {
        //在vip表中根据vip等级信息查补签字段，和系统数据表通过补签字段查询当前已经补签的数值
        CData_Vip_Element vipele = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        // Same remaining-retroactive label logic as Show, reading the stored used count.
        int retroactiveLimit = vipele.m_Retroactive;
        // The labels are hidden when the limit equals the number used.
        if (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount != 0)
        {
            m_monthReward.m_Label_ReplaceSign.text = (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount).ToString();
            m_monthReward.m_Label_ReplaceSign.enabled = true;
            m_monthReward.m_Label_ReplaceSign1.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign1").m_Name;
            m_monthReward.m_Label_ReplaceSign2.text = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardReplaceSign2").m_Name;
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(true);
            m_monthReward.m_Label_ReplaceSign2.enabled = true;
        }
        else
        {
            m_monthReward.m_Label_ReplaceSign.enabled = false;
            m_monthReward.m_Label_ReplaceSign1.gameObject.SetActive(false);
            m_monthReward.m_Label_ReplaceSign2.enabled = false;
        }
    }

    //月签转运提示界面
    public void ShowMonthRewardVIPHint(int nIndex)
    {
        // Shows the hint panel, fills its text, and points its "Pay" button at Recharge.
        Transform trans = m_monthReward.m_UI_MonthRewardVIPHint.transform;
        trans.gameObject.SetActive(true);
        if (Lab_MonthRewardVIPHint != null)
        {
            string szVIPlv = string.Empty;

            CData_AttributeName_Element tem = DataHelper.GetValue_ByIndex_AttributeName("MonthRewardVIPHint");
            // The text is set only if the hint entry loads.
            if (tem.GetError() == false)
            {
                // Looks up the clicked day's VIP limit.
                CData_MonthReward_Element tempele = CTools.Instance().GetValue_ByDays(nIndex);
                if (tempele.GetError() == false)
                {
                    szVIPlv = tempele.m_VipLimit.ToString();
                }
                // %d becomes the day's VIP limit. If the day's row fails to load, %d is replaced
                // with an empty string.
                Lab_MonthRewardVIPHint.text = tem.m_Name.Replace("%d", szVIPlv);
            }

        }
        // Assigning onClick replaces any earlier handler, so repeated calls do not stack.
        UIEventListener.Get(trans.FindChild("Pay").gameObject).onClick = this.Recharge;
    }

    /// <summary>
    /// Closes the business activity panel, opens the VIP recharge frame and hides the hint panel
    /// that holds the clicked button.
    /// </summary>
    private void Recharge(GameObject go)
    {
        // Passes null as the clicked object.
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);

        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);

        // The clicked button's parent is the hint panel.
        go.transform.parent.gameObject.SetActive(false);
    }

    //显示出
    public void ShowReplace()
    {
        // Index SignCount is the next day to sign. The check stops once 31 days are signed.
        if (SystemGlobal.m_activity.m_ucSignCount >= 31)
            return;

        // Puts the retroactive and today markers on the next day's slot.
        UI_MonthRewardItemUI monthrewarditem = m_ItemList[SystemGlobal.m_activity.m_ucSignCount].GetComponent<UI_MonthRewardItemUI>();
        if (monthrewarditem != null)
        {
            monthrewarditem.m_Sprite_ReplaceSign.gameObject.SetActive(true);
            monthrewarditem.m_TodayItem.SetActive(true);
        }
    }

    //关闭月签界面的销毁操作
    public void OnClose()
    {
        // Clears any tip and pending press before deactivating.
        ShowTip.Instance.Close();
        bIsShowTip = false;
        fTimeTemp = 0.0f;
        // Deactivates the panel, then destroys the slots, so the next Creat rebuilds them from the
        // current state.
        this.DeActive();

        //顺便释放掉月签奖励物品栏
        ClearmonthRewardItemUI();
    }

}
