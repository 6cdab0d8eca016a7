/*
 * Manages a recharge gift list panel whose rows are tracked as GameObjects mapped to ids, and
 * ShowUI clears all of them. Activating with true turns on a countdown refresh about once per
 * second in Update. Per-player deadlines and buy marks are stored in PlayerPrefs under the
 * JsonHashIDs key, then the id, then SystemData.uID, and they are compared with CTools server
 * time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// 充值礼包界面
/// </summary>
class CRechargeGiftNew : UIBasePanel
{
    public UI_RechargeGiftNewUI m_UIInfo;
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps a row id, as stored in m_GetRechargeInfos values, to the time that CalTime formats;
    /// rows without an entry keep their label.
    /// </summary>
    public Dictionary<int, uint> uiRechargeTimeList = new Dictionary<int, uint>();
    /// <summary>
    /// 充值次数
    /// </summary>
    /// 
    private int m_nRecharpeInfoNum = 0;
    private bool bLvGift = false;

    //倒计时类
    private float fTimeTemp;

    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3  ;
    public CRechargeGiftNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType))
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        // Reset on every activation, so the countdown runs only when the argument is true; a
        // non-bool argument makes the cast throw.
        bLvGift = false;
        if (arg != null)
        {
            bLvGift = (bool)arg;
        }
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();

    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_RechargeGiftNewUI>();
        SetScreenAdapt();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClose;

    }
    //高宽设置
    public override void   SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // No adjustment is made when the screen is not full screen and the camera-fov mode is on.
        if (sa.m_bUseFullScreen == false && sa.m_bUseCameraFov == true)
        {
            return;
        }

        // The original title position is captured once, so each call sets y to the original plus
        // m_fAdaptDeltaY instead of accumulating: y 300 with delta 20 gives 320 on every call.
        if (!bInitScreenAdapt)
         {
             bInitScreenAdapt = true;
             m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
         } 
         float posX =m_TopTitleVec3.x;   
         float posY =m_TopTitleVec3.y+ sa.m_fAdaptDeltaY;   
         float posZ =m_TopTitleVec3.z;   
         m_UIInfo.m_TopTitle.transform.localPosition =new Vector3(posX,posY,posZ);
    }

    public void ClearRechargeInfos()
    {
        foreach (var item in m_GetRechargeInfos.Keys)
        {
            UnityEngine.Object.Destroy(item);
        }
        m_GetRechargeInfos.Clear();
        m_GetRechargeBtns.Clear();
    }

    private void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        base.DeActive();
    }


    private void ShowUI()
    {
        ClearRechargeInfos();
        m_nRecharpeInfoNum = 0;
    }

    public void Sort()
    {
        int count = m_GetRechargeInfos.Count;
        // Centers the list: a count of 3 gives -(3-1)/2*240 = -240.
        float nPos = -(float)(count - 1) / 2f * 240f;
        m_UIInfo.m_ItemList.transform.localPosition = new Vector3(nPos, 0, 0);
    }

    public void AddRechargeInfo(int nSlkID)
    {

       
    }

    public void OnBtnChoose(GameObject go)
    { }
    private bool IsLevelOK(int nNeedLevel)
    {
        return SystemData.m_ucLevel >= nNeedLevel;
    }

    //倒计时相关
    private void CalTime()
    {
        foreach (KeyValuePair<GameObject, int> kv in m_GetRechargeInfos)
        {
            UI_RechargeInfoUI ui = kv.Key.GetComponent<UI_RechargeInfoUI>();
            if (ui != null && uiRechargeTimeList.ContainsKey(kv.Value))
            {
                string a = CTools.Instance().GetCalTimeText(uiRechargeTimeList[kv.Value],false);
                ui.m_Label_TimeLimit.text = a;
                // An empty text ends the countdown. ShowUI then clears m_GetRechargeInfos, so the
                // loop must break rather than keep enumerating a modified dictionary.
                if (string.IsNullOrEmpty(a))
                {
                    ShowUI();
                    break;
                }
            }

        }
    }

    public bool IsOverTime(int nID)
    {
        bool bOverTime = false;
        string uiHashkey = JsonHashIDs.RechargeLvGiftCalTime;
        if (uiHashkey != string.Empty)
        {
            string uiTime = PlayerPrefs.GetString(uiHashkey + nID + SystemData.uID);
            if (!string.IsNullOrEmpty(uiTime))
            {
                uint m_uiTime = uint.Parse(uiTime);
                // Returns true only when a stored deadline is earlier than server time; with no
                // entry it returns false. uint.Parse throws on non-numeric text.
                bOverTime = m_uiTime < CTools.Instance().GetSeverTime();
            }
        }

        return bOverTime;
    }

    /// <summary>
    /// 初始化充值限时
    /// </summary>
    public void InitRechargeTimes()
    {
    }
    public uint IsShowLvGift()
    {
        uint nTime = 0;
        return nTime;
    }
    public void SetAllRechargeTimes()
    {
    }
    public void SetRechargeTimes(int nID)
    {
        //充值卡相关的
        string uiHashkey = JsonHashIDs.RechargeLvGiftCalTime;
        if (uiHashkey != string.Empty)
        {
            string uiTime = PlayerPrefs.GetString(uiHashkey + nID + SystemData.uID);
            if (string.IsNullOrEmpty(uiTime))
            {
                // A deadline 86400 seconds after server time is written only when none is stored,
                // so later calls do not extend it.
                uint nTemp = CTools.Instance().GetSeverTime() + 24 * 3600;
                PlayerPrefs.SetString(uiHashkey + nID + SystemData.uID, nTemp.ToString());
            }
        }
    }
    public void SetRechargeLvGiftBuyFlag(int nID)
    {
        string uiHashkey = JsonHashIDs.RechargeLvGiftBuyFlag;
        if (uiHashkey != string.Empty)
        {
            PlayerPrefs.SetInt(uiHashkey + nID + SystemData.uID, 1);
        }
    }

    public bool IsRechargeLvGiftBuyFlag(int nID)
    {
        // Subtraction binds tighter than <<, so this tests bit nID-1 of m_uiGoldFlag: nID 3 gives
        // mask 4. For nID 0 the shift count -1 is masked by C# to 31.
        return (SystemData.m_uiGoldFlag & 1 << nID - 1) != 0;
    }

    public override void Update()
    {
        // fTimeTemp starts at 0, so the first refresh happens once Time.time passes 1.
        if ((Time.time - fTimeTemp) > 1 && bLvGift)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}
