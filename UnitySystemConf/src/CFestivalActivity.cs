/*
 * Runs a festival-activity panel: a left column of buttons and a right list of reward or shop
 * rows, with a countdown to the selected activity's end. ShowUI rebuilds the column with one
 * button per enabled holiday type and one per open activity shop. Clicking a button calls OpenAct
 * or OpenShop, which clear the list and fill it through AddActInfo. Buttons, rows and row buttons
 * are tracked in three dictionaries whose values (holiday type, shop ID, reward index or item
 * position) are what the click handlers send to the server. m_nCurAct remembers the selection so
 * that ShowUI, run by ActiveComplete, can reopen it. Red dots are computed from SystemData flags
 * and counters, and Update refreshes the countdown about once a second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// InitView must run before ShowUI or SetScreenAdapt do anything, because both read the static
/// m_UIinfo that it assigns.
/// </summary>
internal class CFestivalActivity : UIBasePanel
{
    /// <summary>
    /// Set on the first SetScreenAdapt call so that m_TopTitleVec3 keeps the title's original
    /// position; later calls offset from that base instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopTitleVec3;
    /// <summary>
    /// Maps each left-column button to a holiday type or a shop ID. SelectActBtn treats values
    /// above 100 as shop IDs. RefActBtnState treats 1, 2 and 3 as login, recharge and exchange, and
    /// any other value as a shop ID.
    /// </summary>
    public Dictionary<GameObject, int> m_BtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each right-list row object to its reward index or shop item position. CloseActUI
    /// destroys the keys.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps the active button of each row to the index that OnBtnGet or OnBtnexchange sends. Only
    /// one button per row is registered.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardBtnUIInfos = new Dictionary<GameObject, int>();
    public GameObject[] m_Panel;
    public UILabel[] m_ActInfoLabel;
    /// <summary>
    /// Static, so a null check in SetScreenAdapt is needed before InitView has run.
    /// </summary>
    public static UI_FestivalActivityUI m_UIinfo;
    private static UI_FestivalActivityInfoUI m_uiActInfo;
    /// <summary>
    /// Number of rows added since the last CloseActUI. It sets row height (200 - 127 * n) and, for
    /// exchange rows, the bit of m_usCashFlag to read (n - 1).
    /// </summary>
    public int m_nUIListInfoNum;
    /// <summary>
    /// Number of buttons placed by AddBtnUI, spaced 105 units apart vertically; ShowUI resets it.
    /// </summary>
    public int m_nBtnListInfoNum;
    /// <summary>
    /// 0 until something is opened, then the last holiday type or shop ID opened. The request
    /// handlers send it as a byte.
    /// </summary>
    private int m_nCurAct;
    /// <summary>
    /// Purchase record left by the most recent lookup in GetRedPoint_ActShop_Mark or AddActInfo;
    /// RefItemNum increments a count inside it.
    /// </summary>
    SystemData.ActShopInfo CurActShopInfo = new SystemData.ActShopInfo();
    /// <summary>
    /// Position of the last item sent in an exchange request; -1 until one is clicked, which makes
    /// RefItemNum do nothing.
    /// </summary>
    private int m_CurShopItemIndex = -1;
    /// <summary>
    /// When true, the next RefActBtnState resets the scroll view. The request handlers clear it so
    /// a rebuild after a claim or purchase keeps the scroll position.
    /// </summary>
    private bool bResetScrollView = true;
    /// <summary>
    /// Time.time of the last countdown refresh; Update compares against it.
    /// </summary>
    float fTimeTemp1s;
    /// <summary>
    /// Moment the countdown runs to, set by showDec or showShopDec at minute 0 of the configured
    /// hour.
    /// </summary>
    DateTime dt_End;
    private string strDay = string.Empty;
    /// <summary>
    /// Countdown template; InitView appends "%d" so CalTime1s has a slot at the end for the
    /// remaining time.
    /// </summary>
    private string strTimeText = string.Empty;

    public CFestivalActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) { }

    public override void Active(object arg)
    {
        // Resets the refresh baseline so the first Update refresh comes about one second after
        // activation.
        base.Active(arg);
        fTimeTemp1s = Time.time;
    }

    protected override void InitView()
    {
        // The hidden m_Button_ActInfo acts as a template: it gets the UIFestivalActivityBtn
        // component here, so every copy Instantiate makes in AddBtnUI carries the same component.
        m_UIinfo = FrameObj.GetComponent<UI_FestivalActivityUI>();
        UIEventListener.Get(m_UIinfo.m_Button_close).onClick = Close;

        // The template itself stays hidden; AddBtnUI activates each copy.
        m_UIinfo.m_Button_ActInfo.SetActive(false);
        UIFestivalActivityBtn btn = m_UIinfo.m_Button_ActInfo.AddComponent<UIFestivalActivityBtn>();
        btn.m_Background_ActInfo = m_UIinfo.m_Background_ActInfo;
        btn.m_Label_ActInfo = m_UIinfo.m_Label_ActInfo;
        btn.m_Sprite_Point = m_UIinfo.m_Sprite_Point;
        btn.m_Sprite_SelOn = m_UIinfo.m_Sprite_SelOn;

        if (btn.gameObject.activeSelf)
        {
            btn.gameObject.SetActive(false);
        }

        // Holiday type 0 supplies the header text and currency IDs. Each coin widget shows only
        // when special activity 5 is on and m_MoneyID has at least one (Coin1) or two (Coin2)
        // entries.
        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (!pData.GetError())
        {
            m_UIinfo.m_Label_bg1.text = pData.m_HolidayName;
            m_UIinfo.m_Label_Dec1.text = pData.m_HolidayRewardDis;
            // Fills the description and dt_End from type 0 and runs CalTime1s right away, before
            // strTimeText below is loaded.
            showDec(0);
            bool bOpenSpecail = CTools.Instance().IsSpecialAct(5);
            m_UIinfo.m_GameObject_Coin1.SetActive((pData.m_MoneyID.Length >= 1) && bOpenSpecail);
            m_UIinfo.m_GameObject_Coin2.SetActive((pData.m_MoneyID.Length >= 2) && bOpenSpecail);

            CData_AttributeName_Element pDaydata = DataHelper.GetValue_ByIndex_AttributeName("Day");
            if (!pDaydata.GetError())
            {
                strDay = pDaydata.m_Name;
            }
            CData_AttributeName_Element pTimedata = DataHelper.GetValue_ByIndex_AttributeName("BusActTurnText3");
            if (!pTimedata.GetError())
            {
                strTimeText = pTimedata.m_Name + "%d";
            }
        }
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        // Skips when InitView has not yet bound the UI, and when adaptation works through camera
        // FOV; in both cases the title is not moved.
        if (null == m_UIinfo)
        {
            return;
        }
        ScreenAdapt _Adapt = GUIRoot.Instance.GetScreenAdapt();
        if (_Adapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }

        float PosX = m_TopTitleVec3.x;
        // Offsets only Y. For example, an original y of 300 with m_fAdaptDeltaY 20 gives 320, and
        // a second call still gives 320 because the base was stored once.
        float PosY = m_TopTitleVec3.y + _Adapt.m_fAdaptDeltaY;
        float PosZ = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(PosX, PosY, PosZ);
    }

    protected override void ActiveComplete()
    {
        // Forces a scroll reset for the first selection after the panel opens, then rebuilds
        // buttons and rows.
        bResetScrollView = true;
        base.ActiveComplete();
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        // Refreshes the main-city reward indicator, destroys the rows, then deactivates.
        // OnBtnCharge also routes through here with a null argument.
        UI_CityMainLogic.Instance().ShowCanGetReward();
        CloseActUI();
        DeActive();
    }

    public void ShowUI()
    {
        // Buttons are destroyed and the counter reset so the column is rebuilt from scratch on
        // each call.
        foreach (var Info in m_BtnUIInfos)
        {
            GameObject.Destroy(Info.Key);
        }
        m_BtnUIInfos.Clear();
        m_nBtnListInfoNum = 0;

        Dictionary<int, CData_HolidayDate_Element> pDic = CData_HolidayDate.GetInstance().GetAll();
        foreach (var info in pDic)
        {
            // Types 0, 4, 5, 6 and 7 never get an activity button. Type 0 is instead the source of
            // shop buttons below. Every other type appears only while IsSpecialAct reports it on.
            if ( info.Key == 0 ||
                 info.Key == 4 ||
                 info.Key == 5 ||
                 info.Key == 7 ||
                 info.Key == 6
                 )
            {
                continue;
            }
            if (CTools.Instance().IsSpecialAct(info.Key))
            {
                AddBtnUI(info.Key);
            }
        }

        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (!pData.GetError())
        {
            // Each shop ID in type 0's list becomes a button only while IsShopOpen is true for it;
            // AddBtnUI(0, id) makes a shop button.
            foreach (int vRShopID in pData.m_ActiveShopID)
            {
                if (IsShopOpen(vRShopID))
                {
                    AddBtnUI(0, vRShopID);
                }
            }
        }
        // ShowAct reopens m_nCurAct, or the first button, after the column is rebuilt.
        ShowAct();
        RefMoney();
    }

    /// <summary>
    /// Both differences use server-zone now. The shop is open when start &lt;= now &lt;= end, both
    /// ends inclusive. Example: start 10:00, end 20:00, now 12:00 gives now - end = -8 h, so
    /// nCloseTime is +28800 s (passes), and now - start = +2 h (passes), so it returns true.
    /// </summary>
    private bool IsShopOpen(int nShopID)
    {
        DateTime dt_EndTemp = CTools.Instance().GetTimeForActShop_End(nShopID);
        DateTime dt_StartTemp = CTools.Instance().GetTimeForActShop_Start(nShopID);

        TimeSpan kJutTime_End = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_EndTemp);
        TimeSpan kJutTime_Start = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_StartTemp);

        double nCloseTime = -1 * kJutTime_End.TotalSeconds;
        bool bTemp = (nCloseTime >= 0) ? true : false;
        bTemp &= (kJutTime_Start.TotalSeconds >= 0) ? true : false;
        return bTemp;
    }

    /// <summary>
    /// nSlk 0 makes a shop button: the value stored is nShopID, and label and picture come from the
    /// shop open-time table. Any other nSlk stores the holiday type and uses that holiday row.
    /// Nothing is created when the holiday row for nSlk, which is row 0 for shops, is missing.
    /// </summary>
    public void AddBtnUI(int nSlk, int nShopID = 0)
    {
        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(nSlk);
        if (pData.GetError())
        {
            return;
        }
        GameObject BtnUI = (GameObject)GameObject.Instantiate(m_UIinfo.m_Button_ActInfo);
        UIFestivalActivityBtn mActivity = BtnUI.GetComponent<UIFestivalActivityBtn>();
        BtnUI.transform.parent = m_UIinfo.m_GameObject_ButtonPos.transform;
        BtnUI.transform.localScale = Vector3.one;
        // Stacks downward: the third button (n = 2) sits at y = -210.
        BtnUI.transform.localPosition = new Vector3(0, 0 - 105 * m_nBtnListInfoNum, 0);
        BtnUI.SetActive(true);
        m_nBtnListInfoNum++;

        string strLable = string.Empty; ;
        string strPic = string.Empty;
      if (nSlk == 0)
        {
            CData_ShopActiveOpenTime_Element pOpenTimeInfo = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
            // When the shop has no open-time row, the button still gets created and registered,
            // with empty label and sprite name.
            if (!pOpenTimeInfo.GetError())
            {
                strLable = pOpenTimeInfo.m_ShopName;
                strPic = pOpenTimeInfo.m_ShopPicture;
            }
            m_BtnUIInfos.Add(BtnUI, nShopID);
            UIEventListener.Get(BtnUI).onClick = OpenShop;
        }
        else
        {
            strLable = pData.m_LableName;
            strPic = pData.m_PicLogo;
            m_BtnUIInfos.Add(BtnUI, nSlk);
            UIEventListener.Get(BtnUI).onClick = OpenAct;
        }

        mActivity.m_Label_ActInfo.text = strLable;
        mActivity.m_Background_ActInfo.spriteName = strPic;
        // Dot and highlight stay hidden until RefActBtnState sets them for the selection.
        mActivity.m_Sprite_Point.gameObject.SetActive(false);
        mActivity.m_Sprite_SelOn.gameObject.SetActive(false);
    }

    /// <summary>
    /// m_OpenDay and m_LastTime are arrays in the order year, month, day, hour. dt_End is built
    /// from m_LastTime at minute 0, and the label shows the range without the year.
    /// </summary>
    private void showShopDec(int nShopID)
    {
        CData_ShopActiveOpenTime_Element pData = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
        if (!pData.GetError())
        {
            m_UIinfo.m_Label_Dec1.text = pData.m_ShopDis;
            string strStartTime = string.Empty;

            strStartTime = GetTimeFormat_Shop(pData.m_OpenDay) + " - " + GetTimeFormat_Shop(pData.m_LastTime);
            dt_End = new DateTime(pData.m_LastTime[0], pData.m_LastTime[1], pData.m_LastTime[2], pData.m_LastTime[3], 0, 0);
            CalTime1s();
            m_UIinfo.m_Label_LastTime.text = strStartTime;
        }
    }

    /// <summary>
    /// Start and end dates are ints packed as decimal digits YYYYMMDDHH. /1000000 gives the year,
    /// %1000000/10000 the month, %10000/100 the day, and %100 the hour.
    /// </summary>
    private void showDec(int Index)
    {
        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(Index);
        if (pData.GetError())
        {
            return;
        }
        m_UIinfo.m_Label_Dec1.text = pData.m_HolidayRewardDis;
        string strStartTime = string.Empty;

        strStartTime = GetTimeFormat(pData.m_StartDate) + " - " + GetTimeFormat(pData.m_EndDate);
        dt_End = new DateTime(pData.m_EndDate / 1000000, pData.m_EndDate % 1000000 / 10000, pData.m_EndDate % 10000 / 100, pData.m_EndDate % 100, 0, 0);
        CalTime1s();
        m_UIinfo.m_Label_LastTime.text = strStartTime;
    }

    /// <summary>
    /// Needs at least four entries, otherwise it returns empty. Month, day and hour are zero-padded
    /// to two digits (3 becomes "03", 11 stays "11"). They fill the "FestivalActivityTimeShow"
    /// template's %d slots in order, with "00" as minutes. The result is empty when that template
    /// is missing.
    /// </summary>
    private string GetTimeFormat_Shop(int[] nTime)
    {
        string str = string.Empty;
        if (nTime.Length < 4)
        {
            return str;
        }
        int nMonth = nTime[1];
        int nDay = nTime[2];
        int nHour = nTime[3];

        string strMonth = (nMonth < 10) ? ("0" + nMonth.ToString()) : nMonth.ToString();
        string strDay = (nDay < 10) ? ("0" + nDay.ToString()) : nDay.ToString();
        string strHour = (nHour < 10) ? ("0" + nHour.ToString()) : nHour.ToString();

        CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("FestivalActivityTimeShow");
        if (!val.GetError())
        {
            str = SystemTextManager.ModifyString(val.m_Name, "%d", strMonth, strDay, strHour, "00");
        }

        return str;
    }

    /// <summary>
    /// Same output as GetTimeFormat_Shop but reads the packed YYYYMMDDHH int. Because integer
    /// division truncates toward zero, the guard returns empty only for values of -1000000000 or
    /// lower.
    /// </summary>
    private string GetTimeFormat(int nTime)
    {
        string str = string.Empty;
        if (nTime / 1000000000 < 0)
        {
            return str;
        }
        int nMonth = nTime % 1000000 / 10000;
        int nDay = nTime % 10000 / 100;
        int nHour = nTime % 100;

        string strMonth = (nMonth < 10) ? ("0" + nMonth.ToString()) : nMonth.ToString();
        string strDay = (nDay < 10) ? ("0" + nDay.ToString()) : nDay.ToString();
        string strHour = (nHour < 10) ? ("0" + nHour.ToString()) : nHour.ToString();

        CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("FestivalActivityTimeShow");
        if (!val.GetError())
        {
            str = SystemTextManager.ModifyString(val.m_Name, "%d", strMonth, strDay, strHour, "00");
        }

        return str;
    }

    /// <summary>
    /// RefActBtnState runs first because it may reset the scroll and updates dots. CloseActUI then
    /// empties the list, and every item of the shop becomes one row.
    /// </summary>
    private void OpenShop(GameObject go)
    {
        RefActBtnState(go);
        CloseActUI();

        int nShopID = m_BtnUIInfos[go];
        showShopDec(nShopID);
        m_nCurAct = nShopID;
        Dictionary<int, CData_ShopActiveItem_Element> pData = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(nShopID);
        foreach (CData_ShopActiveItem_Element item in pData.Values)
        {
            AddActInfo(null, item);
        }
    }

    /// <summary>
    /// Same sequence as OpenShop, but the value on the button is a holiday type.
    /// </summary>
    private void OpenAct(GameObject go)
    {
        RefActBtnState(go);
        CloseActUI();

        int nSlk = m_BtnUIInfos[go];
        showDec(nSlk);
        m_nCurAct = nSlk;
        // For login rewards (type 1), rows are limited to the number of whole days between start
        // and end. Start - end is negative, and Days truncates toward zero, so a span of 7.5 days
        // gives 7. Only the first 7 rows in enumeration order are then shown.
        if (nSlk == 1)
        {
            int nCount = 0;
            int nDayNum = 0;

            CData_HolidayDate_Element pDataHoliday = CData_HolidayDate.GetInstance().GetValue_ByType(nSlk);
            if (pDataHoliday.GetError())
            {
                // Returning here after CloseActUI leaves the list empty.
                return;
            }

            int nStartDate = pDataHoliday.m_StartDate;
            int nEndDate = pDataHoliday.m_EndDate;
            // Local variable; it shadows the field, so the countdown target set by showDec is left
            // unchanged.
            DateTime dt_End = new DateTime(nEndDate / 1000000, nEndDate % 1000000 / 10000, nEndDate % 10000 / 100, nEndDate % 100, 0, 0);
            DateTime dt_Start = new DateTime(nStartDate / 1000000, nStartDate % 1000000 / 10000, nStartDate % 10000 / 100, nStartDate % 100, 0, 0);

            TimeSpan kJutTime = dt_Start.Subtract(dt_End);
            nDayNum = -1 * kJutTime.Days;

            Dictionary<int, CData_HolidayReward_Element> pData = CData_HolidayReward.GetInstance().GetValue_ByType(nSlk);
            foreach (CData_HolidayReward_Element item in pData.Values)
            {
                nCount++;
                if (nCount > nDayNum)
                {
                    continue;
                }
                AddActInfo(item, null);
            }
        }
        else
        {
            Dictionary<int, CData_HolidayReward_Element> pData = CData_HolidayReward.GetInstance().GetValue_ByType(nSlk);
            foreach (CData_HolidayReward_Element item in pData.Values)
            {
                AddActInfo(item, null);
            }
        }
    }

    public void RefMoney()
    {
        m_UIinfo.m_Label_Coin1.text = SystemData.m_iHolidayMoney1.ToString();
        m_UIinfo.m_Label_Coin2.text = SystemData.m_iHolidayMoney2.ToString();
    }

    public void ShowAct()
    {
        // Clears rows before SelectActBtn reopens a selection, which clears them again.
        CloseActUI();
        SelectActBtn();
    }

    public void SelectActBtn()
    {
        // With nothing chosen yet, it opens the first button in enumeration order that has its
        // component. Values above 100 are treated as shop IDs, as in the branch below.
        if (m_nCurAct == 0)
        {
            foreach (GameObject mBtn in m_BtnUIInfos.Keys)
            {
                UIFestivalActivityBtn mActivity = mBtn.GetComponent<UIFestivalActivityBtn>();
                if (mActivity != null)
                {
                    if (m_BtnUIInfos[mBtn] > 100)
                    {
                        OpenShop(mBtn);
                    }
                    else
                    {
                        OpenAct(mBtn);
                    }
                    break;
                }
            }
        }
        else
        {
            // Reopens the button whose value equals the remembered selection. When none matches,
            // for example because that shop has closed, nothing opens and the list stays empty.
            foreach (GameObject mBtn in m_BtnUIInfos.Keys)
            {
                if (m_nCurAct == m_BtnUIInfos[mBtn])
                {
                    UIFestivalActivityBtn mActivity = mBtn.GetComponent<UIFestivalActivityBtn>();
                    if (mActivity != null)
                    {
                        if (m_nCurAct > 100)
                        {
                            OpenShop(mBtn);
                        }
                        else
                        {
                            OpenAct(mBtn);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true on the first listed shop ID with a purchasable, affordable item. That loop does
    /// not apply the IsShopOpen test used for buttons. After it, the login, recharge and exchange
    /// checks short-circuit in that order.
    /// </summary>
    public bool RefRedPoint()
    {
        bool bStat = false;
        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (!pData.GetError())
        {
            foreach (int vRShopID in pData.m_ActiveShopID)
            {
                bStat = GetRedPoint_ActShop_Mark(vRShopID);
                if (bStat)
                {
                    return bStat;
                }
            }
        }

        bStat = GetRedPoint_Login_Mark() || GetRedPoint_Recharge_Mark() || IsCanGetReward();
        return bStat;
    }

    /// <summary>
    /// A reward with index i is claimed when bit i-1 of m_ucHolidayFlag1 is set (index 3 uses mask
    /// 4). It is claimable from day m_Value-1 after the start. Example: m_Value 3 with 2 whole days
    /// elapsed gives 2 &gt;= 2, so it is claimable if the bit is clear.
    /// </summary>
    private bool GetRedPoint_Login_Mark()
    {
        bool bStat = false;
        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(1);
        if (pData.GetError())
        {
            return bStat;
        }

        Dictionary<int, CData_HolidayReward_Element> pDataTemp = CData_HolidayReward.GetInstance().GetValue_ByType(1);
        foreach (CData_HolidayReward_Element item in pDataTemp.Values)
        {
            bool bGet = ((SystemData.m_ucHolidayFlag1 & (1 << (item.m_Index - 1))) != 0 ) ? true : false;

            DateTime dt_EndTemp = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
            int nStartDate = pData.m_StartDate;
            DateTime dt_StartTemp = new DateTime(nStartDate / 1000000, nStartDate % 1000000 / 10000, nStartDate % 10000 / 100, nStartDate % 100, 0, 0);

            // Start minus now is negative once the start has passed, so negating Days gives the
            // whole days elapsed.
            TimeSpan kJutTime = dt_StartTemp.Subtract(dt_EndTemp);
            int nDayNum = -1 * kJutTime.Days;

            bool bCanGetReward = ((nDayNum >= ( item.m_Value - 1 )) && (!bGet));
            if (bCanGetReward)
            {
                bStat = bCanGetReward;
                break;
            }
        }
        return bStat;
    }

    /// <summary>
    /// Each recharge reward has a 4-bit counter in m_uiHolidayFlag2 and another in m_uiHolidayFlag3
    /// at nibble m_Index-1. A claim is pending while the Flag2 count is below the Flag3 count.
    /// </summary>
    private bool GetRedPoint_Recharge_Mark()
    {
        bool bStat = false;
        Dictionary<int, CData_HolidayReward_Element> pDataTemp = CData_HolidayReward.GetInstance().GetValue_ByType(2);
        foreach (CData_HolidayReward_Element item in pDataTemp.Values)
        {
            int nTempValue = GetFlagNum(SystemData.m_uiHolidayFlag2, item.m_Index - 1);
            int nNum = GetFlagNum(SystemData.m_uiHolidayFlag3, (item.m_Index - 1));
            bool bCanGetReward = nTempValue < nNum;
            if (bCanGetReward)
            {
                bStat = bCanGetReward;
                break;
            }
        }
        return bStat;
    }

    /// <summary>
    /// Type 3 (eFA_Exchange) rows are walked in enumeration order, and the row's position is the
    /// bit index into m_usCashFlag. A row counts when holiday cash strictly exceeds m_Value and its
    /// bit is clear.
    /// </summary>
    public bool IsCanGetReward()
    {
        bool bStat = false;
        Dictionary<int, CData_HolidayReward_Element> pDataTemp = CData_HolidayReward.GetInstance().GetValue_ByType((int)eTypeFestivalActivity.eFA_Exchange);
        int nNum = 0;
        foreach (CData_HolidayReward_Element item in pDataTemp.Values)
        {
            bool bGet = !CTools.Instance().GetFlagStateForUShort(SystemData.m_usCashFlag, (ulong)nNum);
            bool bCanGetReward = ((item.m_Value < SystemData.m_uiHolidayCash) && (bGet));
            if (bCanGetReward)
            {
                bStat = bCanGetReward;
                break;
            }
            nNum++;
        }
        return bStat;
    }

    /// <summary>
    /// The holiday row 0 check only gates the loop. For each item, the shop's purchase record is
    /// looked up, which overwrites CurActShopInfo as a side effect. Red when the bought count is
    /// under m_BuyLimite and the price is affordable.
    /// </summary>
    private bool GetRedPoint_ActShop_Mark(int nShopID)
    {
        bool bStat = false;
        CData_HolidayDate_Element pDataMark = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (pDataMark.GetError())
        {
            return bStat;
        }

        Dictionary<int, CData_ShopActiveItem_Element> pData = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(nShopID);
        foreach (CData_ShopActiveItem_Element val in pData.Values)
        {
            // Finds this shop's purchase record. If none matches, all buy counts read as 0.
            CurActShopInfo = new SystemData.ActShopInfo();
            for (int i = 0; i < SystemData.m_ActShopListInfo.Count; i++)
            {
                if (val.m_ShopType == SystemData.m_ActShopListInfo[i].m_ucShopID)
                {
                    CurActShopInfo = SystemData.m_ActShopListInfo[i];
                    break;
                }
            }
            int nBuyCount = 0;
            // A missing count list or an out-of-range position counts as zero bought.
            if (CurActShopInfo.m_BuyCnt != null && val.m_Position < CurActShopInfo.m_BuyCnt.Count)
            {
                nBuyCount = CurActShopInfo.m_BuyCnt[val.m_Position];
            }

            int nMaxNum = 0;
            nMaxNum = val.m_BuyLimite;
            bool bCanGetReward = ((nBuyCount < nMaxNum) && IsEnougMoney(val.m_MoneyID, val.m_MoneyNum));
            if (bCanGetReward)
            {
                bStat = bCanGetReward;
                break;
            }
        }
        return bStat;
    }

    /// <summary>
    /// Adds one row. Pass either a holiday reward or a shop item; passing both null, or having
    /// holiday row 0 missing, adds nothing. Each row comes from the prefab pool and goes at y = 200
    /// - 127 * n, so the third row (n = 2) sits at -54.
    /// </summary>
    private void AddActInfo(CData_HolidayReward_Element en, CData_ShopActiveItem_Element enShopActive)
    {
        if (en == null && enShopActive == null)
        {
            return;
        }
        CData_HolidayDate_Element pData = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (pData.GetError())
        {
            return;
        }
        bool isShopInfo = false;
        if (en == null)
        {
            isShopInfo = true;
        }

        GameObject ActInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_FestivalActivityInfo, null);
        UI_FestivalActivityInfoUI mActInfo = ActInfo.GetComponent<UI_FestivalActivityInfoUI>();
        ActInfo.transform.parent = m_UIinfo.m_Panel.transform;
        ActInfo.transform.localScale = Vector3.one;
        ActInfo.transform.localPosition = new Vector3(0, 200 - m_nUIListInfoNum * 127, 0);
        m_nUIListInfoNum++;
        ActInfo.SetActive(true);

        // All optional widgets start hidden so a pooled row shows only what the branches below
        // turn on. FestivalA1 is for reward rows, FestivalA2 for shop rows, and FestivalA3 for
        // exchange rows.
        mActInfo.m_ButtonGet.SetActive(false);
        mActInfo.m_ButtonRecharge.SetActive(false);
        mActInfo.m_ButtonGoto.SetActive(false);
        mActInfo.m_Sprite_Complete.gameObject.SetActive(false);
        mActInfo.m_Label_LastTime.gameObject.SetActive(false);

        mActInfo.m_GameObject_FestivalA1.SetActive(!isShopInfo);
        mActInfo.m_GameObject_FestivalA2.SetActive(isShopInfo);
        mActInfo.m_GameObject_FestivalA3.SetActive(false);

        mActInfo.m_Sprite_Discount.gameObject.SetActive(false);
        mActInfo.m_Label_RewardPrice.gameObject.SetActive(false);
        // Looks up the buy count the same way GetRedPoint_ActShop_Mark does, defaulting to zero.
        if (isShopInfo)
        {
            CurActShopInfo = new SystemData.ActShopInfo();
            for (int i = 0; i < SystemData.m_ActShopListInfo.Count; i++)
            {
                if (enShopActive.m_ShopType == SystemData.m_ActShopListInfo[i].m_ucShopID)
                {
                    CurActShopInfo = SystemData.m_ActShopListInfo[i];
                    break;
                }
            }
            int nBuyCount = 0;
            if (CurActShopInfo.m_BuyCnt != null && enShopActive.m_Position < CurActShopInfo.m_BuyCnt.Count)
            {
                nBuyCount = CurActShopInfo.m_BuyCnt[enShopActive.m_Position];
            }
            int nMaxNum = 0;
            nMaxNum = enShopActive.m_BuyLimite;

            mActInfo.m_Label_ConditionNum.text = nBuyCount.ToString() + "/" + nMaxNum;
            mActInfo.m_Label_lackNum.text = nBuyCount.ToString() + "/" + nMaxNum;
            // Condition labels show when the all-server limit is positive, and "lack" labels when
            // it is exactly 0. A negative limit shows neither pair.
            mActInfo.m_Label_RewardCondition.gameObject.SetActive(enShopActive.m_BuyLimteAllServer > 0 ? true : false);
            mActInfo.m_Label_Rewardlack.gameObject.SetActive(0 == enShopActive.m_BuyLimteAllServer ? true : false);
            mActInfo.m_Label_ConditionNum.gameObject.SetActive(enShopActive.m_BuyLimteAllServer > 0 ? true : false);
            mActInfo.m_Label_lackNum.gameObject.SetActive(0 == enShopActive.m_BuyLimteAllServer ? true : false);
            // Exchange shows while purchases remain; exhausted shows only when the count equals
            // the limit exactly.
            mActInfo.m_Button_exchange.SetActive(nBuyCount < nMaxNum);
            mActInfo.m_Button_exhausted.SetActive(nMaxNum == nBuyCount);
            // The position stored here becomes the item index in the buy request.
            m_DayRewardUIInfos.Add(ActInfo, enShopActive.m_Position);
            m_DayRewardBtnUIInfos.Add(mActInfo.m_Button_exchange, enShopActive.m_Position);
            // m_Discount is the percent of full price. Language 6 shows m_Discount/10 (80 gives
            // "8"). Other languages show the reduction, where 80 gives -(100-80) + "%", that is
            // "-20%". No badge is shown at 100.
            mActInfo.m_Label_DiscountNum.text = (enShopActive.m_Discount / 10f).ToString();
            bool bLanguage = (6 == CLanguage.m_CurLanguageID) ? true : false;
            if (!bLanguage)
            {
                mActInfo.m_Label_DiscountNum.text = -(100 - enShopActive.m_Discount) + "%";
            }
            mActInfo.m_Label_Discount.gameObject.SetActive(bLanguage);
            mActInfo.m_Sprite_Discount.gameObject.SetActive((enShopActive.m_Discount == 100) ? false : true);

            // Price icon: the currency item with its amount, tinted black when IsEnougMoney says
            // the player cannot pay.
            GameObject exchange = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            exchange.transform.parent = mActInfo.m_ExchangeItem.transform;
            float scale = 1f;
            exchange.transform.localScale = new Vector3(scale, scale, scale);
            exchange.transform.localPosition = Vector3.zero;
            exchange.SetActive(true);
            exchange.AddComponent<UIEquipPro>().SetItemPro(enShopActive.m_MoneyID);
            exchange.GetComponent<UIEquipPro>().ShowNum(enShopActive.m_MoneyNum);
            exchange.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(enShopActive.m_MoneyID).m_ItemName;
            UIEventListener.Get(exchange).onPress = IconPress;

            bool bEnough = IsEnougMoney(enShopActive.m_MoneyID, enShopActive.m_MoneyNum);
            UISprite kIcon = exchange.GetComponent<UISprite>();
            if (kIcon != null)
            {
                kIcon.color = bEnough ? Color.white : Color.black;
            }



            // Single-entry map so the icon loop matches the reward branch. An item ID of 0 means
            // no item and is skipped.
            Dictionary<int, int> mItemList = new Dictionary<int, int>();
            mItemList.Add(enShopActive.m_ItemID, enShopActive.m_ItemNum);

            int nTempNum = 0;
            foreach (var item in mItemList)
            {
                if (item.Key == 0)
                {
                    continue;
                }

                GameObject ItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                ItemIcon.transform.parent = mActInfo.m_Item.transform;
                float scale1 = 1f;
                ItemIcon.transform.localScale = new Vector3(scale1, scale1, scale1);
                // Each further icon shifts 100 units right, added to the icon's current world x.
                ItemIcon.transform.localPosition = new Vector3((ItemIcon.transform.position.x + 100 * nTempNum), ItemIcon.transform.position.y, 0);
                ItemIcon.SetActive(true);
                ItemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                ItemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value);
                ItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                UIEventListener.Get(ItemIcon).onPress = IconPress;
                nTempNum++;
            }
        }
        else
        {
            bool bUseGet = false;
            string strInfoName = string.Empty;
            if (en.m_Type == 1)
            {
                // Login reward: claimed bit as in GetRedPoint_Login_Mark, but elapsed days come
                // from GetServerTm.
                bUseGet = ((SystemData.m_ucHolidayFlag1 & (1 << (en.m_Index - 1))) != 0) ? true : false;

                DateTime dt_EndTemp = CTools.Instance().GetServerTm();
                int nStartDate = pData.m_StartDate;
                DateTime dt_StartTemp = new DateTime(nStartDate / 1000000, nStartDate % 1000000 / 10000, nStartDate % 10000 / 100, nStartDate % 100, 0, 0);

                TimeSpan kJutTime = dt_StartTemp.Subtract(dt_EndTemp);
                int nDayNum = -1 * kJutTime.Days;

                bool bCanGetReward = (nDayNum >= (en.m_Value - 1));

                UIButton kBtnComp = mActInfo.m_ButtonGet.GetComponent<UIButton>();
                if (kBtnComp != null)
                {
                    // The button shows disabled before its day arrives. Once claimed, it is hidden
                    // and the complete sprite shows instead.
                    kBtnComp.isEnabled = (bCanGetReward && !bUseGet);
                }

                mActInfo.m_ButtonGet.SetActive(!bUseGet);
                mActInfo.m_Sprite_Complete.gameObject.SetActive(bUseGet);

                CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("FestivalTitle1");
                strInfoName = SystemTextManager.ModifyString(val.m_Name, "%d", en.m_Value);
                m_DayRewardBtnUIInfos.Add(mActInfo.m_ButtonGet, en.m_Index);
            }
            else if (en.m_Type == 2)
            {
                // Recharge reward: Get shows while a claim is pending. The label shows the Flag3
                // count against m_MaxNum. Recharge shows when nothing is pending and the Flag2
                // count is below the maximum. Complete shows once the Flag2 count reaches the
                // maximum.
                int nTempValue = GetFlagNum(SystemData.m_uiHolidayFlag2, en.m_Index - 1);
                int nNum = GetFlagNum(SystemData.m_uiHolidayFlag3, (en.m_Index - 1));
                bool bCanGetReward = nTempValue < nNum;
                int nMaxNum = en.m_MaxNum;

                mActInfo.m_ButtonGet.SetActive(bCanGetReward);
                string strTimes = nNum + "/" + nMaxNum;
                mActInfo.m_Label_LastTime.text = strTimes;
                mActInfo.m_Label_LastTime.gameObject.SetActive(true);
                mActInfo.m_ButtonRecharge.SetActive(!bCanGetReward && (nTempValue < nMaxNum));
                mActInfo.m_Sprite_Complete.gameObject.SetActive((nTempValue >= nMaxNum));

                int nGoVip = 0;
                if (!string.IsNullOrEmpty(en.m_Dis))
                {
                    nGoVip = int.Parse(en.m_Dis);
                }
               
                m_DayRewardBtnUIInfos.Add(mActInfo.m_ButtonGet, en.m_Index);
            }
            else
            {
                // Any other type is shown as a cash target row, using its own set of buttons.
                mActInfo.m_GameObject_FestivalA3.SetActive(true);
                mActInfo.m_Button_noget.SetActive(false);
                mActInfo.m_Button_got.SetActive(false);
                mActInfo.m_Button_get.SetActive(false);
                mActInfo.m_Button_charge.SetActive(false);
                mActInfo.m_GameObject_AchievementInfo.SetActive(true);
                mActInfo.m_Label_AchievementTarget.text = en.m_Value.ToString();

                // Progress is clamped to the target: cash 150 with target 100 shows "100 / 100"
                // and a full bar.
                int value = (int)SystemData.m_uiHolidayCash;
                int target = en.m_Value;
                if (value > target)
                {
                    value = target;
                }
                mActInfo.m_Label_AchievementProgress.text = value + " / " + target;
                mActInfo.m_AchievementBar.value = ( (float)value ) / ( (float)target );

                // m_nUIListInfoNum was already incremented for this row, so n-1 is this row's
                // position, the same bit that IsCanGetReward reads.
                bool bGet = !CTools.Instance().GetFlagStateForUShort(SystemData.m_usCashFlag, ((ulong)m_nUIListInfoNum - 1));
                // Charge shows while cash is below the target. Otherwise Get shows while the bit
                // is clear, and Got (with the bar hidden) shows once the reward is claimed.
                if (en.m_Value > (long)SystemData.m_uiHolidayCash)
                {
                    mActInfo.m_Button_charge.SetActive(true);
                }
                else if (bGet)
                {
                    mActInfo.m_Button_get.SetActive(true);
                }
                else
                {
                    mActInfo.m_AchievementBar.gameObject.SetActive(false);
                    mActInfo.m_Button_got.SetActive(true);
                }
                m_DayRewardBtnUIInfos.Add(mActInfo.m_Button_get, en.m_Index);
            }

            mActInfo.m_Label_InfoName1.text = strInfoName;
            // Diamonds come first when m_FreeRewardDiamond is positive. Then each of the two [id,
            // count] rewards is added unless its ID is 0 or already present, in which case the
            // earlier count is kept and nothing is summed.
            Dictionary<int, int> nDayRewardItem = new Dictionary<int, int>();
            if (en.m_FreeRewardDiamond > 0)
            {
                nDayRewardItem.Add((int)MoneyID.Money_ID_Diamond, en.m_FreeRewardDiamond);
            }

            if (!nDayRewardItem.ContainsKey(en.m_FreeReward1[0]) && en.m_FreeReward1[0] != 0)
            {
                nDayRewardItem.Add(en.m_FreeReward1[0], en.m_FreeReward1[1]);
            }

            if (!nDayRewardItem.ContainsKey(en.m_FreeReward2[0]) && en.m_FreeReward2[0] != 0)
            {
                nDayRewardItem.Add(en.m_FreeReward2[0], en.m_FreeReward2[1]);
            }

            int nTempNum = 0;
            foreach (var item in nDayRewardItem)
            {
                if (item.Key == 0)
                {
                    continue;
                }

                GameObject ItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                ItemIcon.transform.parent = mActInfo.m_RewardItemPos.transform;
                float scale = 0.9f;
                ItemIcon.transform.localScale = new Vector3(scale, scale, scale);
                ItemIcon.transform.localPosition = new Vector3((ItemIcon.transform.position.x + 100 * nTempNum), ItemIcon.transform.position.y, 0);
                ItemIcon.SetActive(true);
                ItemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                ItemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value);
                ItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                UIEventListener.Get(ItemIcon).onPress = IconPress;
                nTempNum++;
            }
            m_DayRewardUIInfos.Add(ActInfo, en.m_Index);
        }
        // Handlers are bound on all five buttons, hidden ones included. Each handler looks up
        // m_DayRewardBtnUIInfos, which holds only the button registered for this row's kind.
        UIEventListener.Get(mActInfo.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(mActInfo.m_Button_charge).onClick = OnBtnCharge;
        UIEventListener.Get(mActInfo.m_Button_exchange).onClick = OnBtnexchange;
        UIEventListener.Get(mActInfo.m_ButtonGet).onClick = OnBtnGet;
        UIEventListener.Get(mActInfo.m_ButtonRecharge).onClick = OnBtnCharge;
    }

    /// <summary>
    /// Classifies the ID with GetGetMoney. Plain items are counted in the bag, the four listed
    /// currencies are read from SystemData, and any other kind defaults to true.
    /// </summary>
    public bool IsEnougMoney(int nMoneyID, int nSelfMoneyNum)
    {
        bool bStat = true;
        switch (CTools.Instance().GetGetMoney(nMoneyID))
        {
            case MoneyID.Money_ID_None:
                int nItemNum = StaticMethod.GetItemNumInBag(nMoneyID);
                bStat = nItemNum >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_Gold:
                bStat = SystemData.m_uiGold >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_Diamond:
                bStat = SystemData.m_uiDamond >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_HolidayMoney1:
                bStat = SystemData.m_iHolidayMoney1 >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_HolidayMoney2:
                bStat = SystemData.m_iHolidayMoney2 >= nSelfMoneyNum;
                break;
            default:
                break;
        }
        return bStat;
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // Press opens the item tip for the icon's UIEquipPro item, which AddActInfo adds to
            // every icon; release closes it.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Reads the 4-bit counter at position nIndex. Example: 0x230 with nIndex 1 shifts right 4 to
    /// 0x23, and masking gives 3. C# masks uint shift counts to 5 bits, so valid indices are 0
    /// through 7.
    /// </summary>
    private int GetFlagNum(uint uiFlag, int nIndex)
    {
        uiFlag >>= (nIndex * 4);
        return (int)uiFlag & 0x0f;
    }

    public void SendGetHolidayInfo()
    {
        //发送获取活动数据
        CSMsgRequestGetHoliday mRequestGetHoliday = new CSMsgRequestGetHoliday();

        // Fire-and-forget request with no parameters; this method does not touch local state.
        object[] param = new object[] { mRequestGetHoliday };
        AppInvoker.CallServer((ushort)eCommand.REQ_GET_HOLIDAY, param);
    }

    /// <summary>
    /// Adds one to the count at the last exchanged position in whichever record the last lookup
    /// left in CurActShopInfo. It skips when no exchange was clicked or the position is out of
    /// range.
    /// </summary>
    public void RefItemNum()
    {
        if (CurActShopInfo.m_BuyCnt != null && m_CurShopItemIndex >= 0 && m_CurShopItemIndex < CurActShopInfo.m_BuyCnt.Count)
        {
            CurActShopInfo.m_BuyCnt[m_CurShopItemIndex]++;
        }
    }

    private void OnBtnGet(GameObject go)
    {
        // Sends the current type and the row's reward index, both cast to byte. Clearing the flag
        // keeps the scroll position when the list rebuilds after the reply.
        int index = m_DayRewardBtnUIInfos[go];
        CSMsgRequestGetHolidayReward mRequestGetHolidayReward = new CSMsgRequestGetHolidayReward();
        mRequestGetHolidayReward.ucType = (byte)m_nCurAct;
        mRequestGetHolidayReward.ucIndex = (byte)index;

        object[] param = new object[] { mRequestGetHolidayReward };
        AppInvoker.CallServer((ushort)eCommand.REQ_GET_HOLIDAY_REWARD, param);
        bResetScrollView = false;
    }

    private void OnBtnexchange(GameObject go)
    {
        // Stores the position for RefItemNum and sends the current shop ID as m_ucShopID,
        // truncated to a byte.
        int index = m_DayRewardBtnUIInfos[go];
        m_CurShopItemIndex = index;
        int nSlk = m_nCurAct;
        CSMsgRequestBuyActShop BuyActShop = new CSMsgRequestBuyActShop();
        BuyActShop.m_ucShopID = (byte)nSlk;
        BuyActShop.m_ucIndex = (byte)index;

        object[] param = new object[] { BuyActShop };
        AppInvoker.CallServer((ushort)eCommand.REQ_ACT_SHOP, param);
        bResetScrollView = false;
    }

    public void OnBtnCharge(GameObject go)
    {
        // Closes this panel first, then opens the VIP recharge frame.
        Close(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }

    private void CloseActUI()
    {
        // Resets the row counter so the next row lands at the top and exchange bit indices restart
        // at 0. Destroying each row also removes its icons, and both maps are cleared so their
        // keys never collide.
        m_nUIListInfoNum = 0;
        foreach (GameObject item in m_DayRewardUIInfos.Keys)
        {
            GameObject.Destroy(item);
        }
        m_DayRewardUIInfos.Clear();
        m_DayRewardBtnUIInfos.Clear();
    }

    private void RefActBtnState(GameObject go)
    {
        // Resets the scroll only when the flag is set, then sets it true again, so a cleared flag
        // suppresses exactly one reset.
        if (bResetScrollView)
        {
            UIScrollView kUIScrollView = m_UIinfo.m_Panel.GetComponent<UIScrollView>();
            if (kUIScrollView != null)
            {
                kUIScrollView.ResetPosition();
            }
        }
        bResetScrollView = true;
        foreach (var Info in m_BtnUIInfos)
        {
            UIFestivalActivityBtn mActivity = Info.Key.GetComponent<UIFestivalActivityBtn>();
            if (mActivity != null)
            {
                // Only the clicked button is highlighted; every button's red dot is recomputed by
                // value (1 login, 2 recharge, 3 exchange, any other value a shop ID).
                mActivity.m_Sprite_SelOn.gameObject.SetActive(Info.Key == go);

                bool bRefmark = false;
                if (Info.Value == 1)
                {
                    bRefmark = GetRedPoint_Login_Mark();
                }
                else if (Info.Value == 2)
                {
                    bRefmark = GetRedPoint_Recharge_Mark();
                }
                else if (Info.Value == 3)
                {
                    bRefmark = IsCanGetReward();
                }
                else
                {
                    bRefmark = GetRedPoint_ActShop_Mark(Info.Value);
                }
                mActivity.m_Sprite_Point.gameObject.SetActive(bRefmark);
            }
        }
    }

    private void CalTime1s()
    {
        // Current time minus the end is negative while time remains, so each component is negated.
        TimeSpan kJutTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);

        string strShowTime = string.Empty;
        int nHour = (-1 * kJutTime.Hours);
        int nMinute = (-1 * kJutTime.Minutes);
        int nSecond = (-1 * kJutTime.Seconds);
        int nDay = (-1 * kJutTime.Days);

        // A negative seconds component means the end has passed, and the label is set to "0". Past
        // the end with a zero seconds component, the check below fails and the template is filled
        // with empty text.
        if (nSecond < 0)
        {
            m_UIinfo.m_Label_Countdown.text = "0";
            return;
        }
        if (nDay >= 0 && (-1 * kJutTime.TotalSeconds) >= 0)
        {
            // A whole day or more adds "<days> <strDay> ", then zero-padded hh:mm:ss follows.
            // Example: 1 d 2 h 3 m 4 s gives "1 <strDay> 02:03:04"; under a day gives "02:03:04".
            if ((-1 * kJutTime.Days) > 0)
            {
                strShowTime = (-1 * kJutTime.Days) + " " + strDay + " ";
            }
            if (nHour < 10)
            {
                strShowTime += "0" + nHour+ ":";
            }
            else
            {
                strShowTime += nHour + ":";
            }
            if (nMinute < 10)
            {
                strShowTime += "0" + nMinute+ ":";
            }
            else
            {
                strShowTime += nMinute + ":";
            }
            if (nSecond < 10)
            {
                strShowTime += "0" + nSecond;
            }
            else
            {
                strShowTime += nSecond;
            }
        }
        m_UIinfo.m_Label_Countdown.text = SystemTextManager.ModifyString(strTimeText, "%d", strShowTime);
    }

    public override void Update()
    {
        // Refreshes the countdown roughly once a second instead of every frame.
        if (Time.time - fTimeTemp1s > 1f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }

    /// <summary>
    /// eFA_Exchange (3) is the reward type IsCanGetReward reads, matching the value 3 that
    /// RefActBtnState routes to IsCanGetReward.
    /// </summary>
    private enum eTypeFestivalActivity : int
    {
        eFA_Login = 0,
        eFA_Recharge = 1,
        eFA_HalfBuy = 2,
        eFA_Exchange = 3,
        eFA_Max = 4,
    }

    /// <summary>
    /// Holds the button's child widget references so each Instantiate copy of the template carries
    /// them for AddBtnUI and RefActBtnState.
    /// </summary>
    public class UIFestivalActivityBtn : MonoBehaviour
    {
        public UISprite m_Background_ActInfo;
        public UILabel m_Label_ActInfo;
        public UISprite m_Sprite_Point;
        public UISprite m_Sprite_SelOn;
    }
}
