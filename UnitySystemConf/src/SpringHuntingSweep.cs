/*
 * Plays back a crusade sweep result row by row. Active stores the server response, ActiveComplete
 * runs Create, and Update then adds one row every half second through AddSweepItem, scrolling the
 * list upward once more than three rows exist. Each row is either a round or a chest; two counters
 * track how many of each have been shown, and their sum is the index of the next entry. Items are
 * added to the bag as their row appears. CloseSweepInfo grants any items not yet shown through
 * GetAllItem, clears rows and counters, and notifies SpringHunting.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 除妖之春扫荡
/// </summary>
internal class SpringHuntingSweep : UIBasePanel
{
    public UnityEngine.GameObject mgoSweep = null;
    /// <summary>
    /// Exposes m_bCreateSweep, which gates all work in Update.
    /// </summary>
    public bool CreateFlag
    {
        get
        {
            return this.m_bCreateSweep;
        }
        set
        {
            this.m_bCreateSweep = value;
        }
    }
    //元素之间的间距
    private int m_OFFSET = 150;
    public UI_EctypeSweepInfoUI muiSweepInfo = null;
    public List<GameObject> mlSweepItem = new List<GameObject>();
    private bool m_bCreateSweep = false;
    /// <summary>
    /// Count of round rows shown; the closing finish row also increments it.
    /// </summary>
    private int m_SweepCount = 0;
    /// <summary>
    /// Count of chest rows shown.
    /// </summary>
    private int m_ChestCount = 0;
    private Vector3 m_sweepPoint;

    /// <summary>
    /// Seconds between two rows.
    /// </summary>
    private float m_DelayTm = 0.5f;
    private float m_curPlayTm = 0f;
    public bool GetItemFlag = false;
    public float fsweepItemGap = 0f;
    /// <summary>
    /// Distance the list has scrolled since the last row was added, capped at m_OFFSET + 10.
    /// </summary>
    private float m_fMovedis = 0f;
    private float m_dateTime = 0;
    /// <summary>
    /// Set when the scroll reaches its cap, so that Update later moves back by 10 and the net
    /// movement is one row.
    /// </summary>
    private bool m_bIsNeedRoolBack;
    private CCSMsgResponseCrusadeSweep mRewardItem;
    public bool springHuntingSweepStart;

    public SpringHuntingSweep(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
                                    : base(id, resName, impower)
    {

    }

        /// <summary>
        /// The argument must be a CCSMsgResponseCrusadeSweep, or the cast throws. Starting
        /// m_dateTime at the delay makes the first Update add the first row with no wait.
        /// </summary>
        public override void Active(object arg)
        {
            mRewardItem = (CCSMsgResponseCrusadeSweep)arg;
            m_dateTime = m_DelayTm;
            base.Active(arg);
        }
        protected override void ActiveComplete()
        {
            base.ActiveComplete();
            this.Create();
        }

    /// <summary>
    /// Scroll panel position captured at the first Init; the first row of each run scrolls back to
    /// it.
    /// </summary>
    private Vector3 m_fListPanelOriPos = Vector3.zero;
    private bool m_bFirstInit = true;
    //初始化UI
    public bool Init()
    {
        // Reparents the frame under the UI root and binds the close button. Returns false if the
        // frame or its UI component is missing.
        mgoSweep = FrameObj;
        if (!mgoSweep)
        {
            return false;
        }

        mgoSweep.transform.parent = Mgr.UI.Root.transform;
        mgoSweep.transform.localScale = Vector3.one;

        muiSweepInfo = mgoSweep.GetComponent<UI_EctypeSweepInfoUI>();
        if (!muiSweepInfo)
        {
            return false;
        }

        UIEventListener.Get(muiSweepInfo.m_Button_Close).onClick = CloseSweepInfo;
        m_sweepPoint = muiSweepInfo.m_GameObject_SweepPoint.transform.localPosition;

        muiSweepInfo.m_GameObject_ItemDec.SetActive(false);
        if (m_bFirstInit)
        {
            m_bFirstInit = false;
            // Recorded only once, so later opens compare against the untouched layout rather than
            // a scrolled one.
            m_fListPanelOriPos = muiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition;
        }
        return true;
    }

    //创建扫荡的UI
    public void Create()
    {
        if (!this.Init())
        {
            return;
        }
        // Starts row playback in Update.
        m_bCreateSweep = true;
        mgoSweep.SetActive(true);
    }



    //添加扫荡条
    public void AddSweepItem()
    {
        // Appends the row at index m_SweepCount + m_ChestCount, placed m_OFFSET lower for each
        // earlier row. For example, the fourth row (index 3) sits 450 below the sweep point.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ActSpringHuntingSweep, muiSweepInfo.m_GameObject_SweepListPanel);
        if (!go)
        {
            return;
        }

        UI_ActSpringHuntingSweepUI ui = go.GetComponent<UI_ActSpringHuntingSweepUI>();
        if (!ui)
        {
            return;
        }

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(m_sweepPoint.x, m_sweepPoint.y - m_OFFSET * (m_SweepCount + m_ChestCount), 0);
        go.SetActive(true);
        // The row whose index equals the entry count is the closing finish row: it shows the
        // finish marker instead of a list, increments m_SweepCount and returns.
        ui.m_GameObject_SweepList.SetActive(m_SweepCount + m_ChestCount < mRewardItem.m_vecSweepInfo.Count);
        ui.m_GameObject_SweepFinishNew.SetActive(m_SweepCount + m_ChestCount == mRewardItem.m_vecSweepInfo.Count);
        mlSweepItem.Add(go);

        if (m_SweepCount + m_ChestCount >= mRewardItem.m_vecSweepInfo.Count)
        {
            m_SweepCount++;
            return;
        }
        string str = string.Empty;
        if (mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_bIsBox)
        {
            str = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingSweepGetChest").m_Name;
        }
        else
        {
            // Round numbers come from m_SweepCount only, so chest rows do not advance them: round,
            // chest, round reads as round 1, chest, round 2.
            str = DataHelper.GetValue_ByIndex_AttributeName("EctypeSweepRound").m_Name.Replace("%d", (m_SweepCount + 1).ToString());
        }
        ui.m_Label_SweepRound.text = str;

        float fItemPosY = ui.m_GameObject_ItemRewardPos.transform.localPosition.y;
        float fItemPosZ = ui.m_GameObject_ItemRewardPos.transform.localPosition.z;
        float fItemPosX = ui.m_GameObject_ItemRewardPos.transform.localPosition.x;
        float fItemPosGap = ui.m_GameObject_ItemRewardGap.transform.localPosition.x;
        ui.m_SpringCoinReward.SetActive(false);
        ui.m_GoldReward.SetActive(false);
        this.fsweepItemGap = fItemPosGap - fItemPosX;
        if (mRewardItem.m_vecSweepInfo.Count > m_SweepCount + m_ChestCount)
        {
            int nIndex = 0;
            foreach (var iter in mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_vecItem)
            {
                GameObject goIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, ui.m_GameObject_SweepList);
                goIcon.transform.localPosition = new Vector3(fItemPosX + fsweepItemGap * nIndex, fItemPosY, fItemPosZ);
                if (!goIcon)
                {
                    return;
                }

                UIEquipPro ueip = goIcon.AddComponent<UIEquipPro>();
                if (ueip)
                {
                    ueip.SetItemPro((int)iter.uiItemID);
                    ueip.ShowNum((int)iter.uiItemNum, true);
                }
                UIEventListener.Get(goIcon).onPress = IconPress;

                // Items are added to the bag as each icon is built.
                BagMgr.GetInstance().AddItem(iter, true);
                nIndex++;
            }

            // A label is shown instead when the entry holds no items.
            ui.m_Label_text3.gameObject.SetActive(mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_vecItem.Count == 0);
        }

        if (mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_bIsBox)
        {
            this.m_ChestCount++;
        }
        else
        {
            this.m_SweepCount++;
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform , true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    //获得次数不足的扫荡奖励
    public void GetAllItem()
    {
        // Adds the items of every entry not yet displayed, so closing early still grants the full
        // result. After the finish row the sum exceeds the last index, and nothing is added.
        if (m_SweepCount + m_ChestCount < mRewardItem.m_vecSweepInfo.Count)
        {
            for (int i = m_SweepCount + m_ChestCount; i < mRewardItem.m_vecSweepInfo.Count; i++)
            {
                foreach (var itor in mRewardItem.m_vecSweepInfo[i].m_vecItem)
                {
                    BagMgr.GetInstance().AddItem(itor, true);
                }
            }
        }
    }

    //关闭扫荡
    public void CloseSweepInfo(GameObject go)
    {
        this.GetAllItem();
        this.DeActive();
        this.springHuntingSweepStart = false;
        m_bCreateSweep = false;

        foreach (var iter in mlSweepItem)
        {
            GameObject.Destroy(iter);
        }
        mlSweepItem.Clear();

        // Resetting the counters makes the next sweep start from its first row.
        m_SweepCount = 0;
        m_ChestCount = 0;
        m_dateTime = 0;

        SpringHunting.GetInstance().PlayMapCurtainAnim();
        SpringHunting.GetInstance().SetSpringEndState();
        SpringHunting.GetInstance().ShowSweepText();
    }

    //重写帧刷新
    public override void Update()
    {
        if (!m_bCreateSweep)
        {
            return;
        }
        m_dateTime += Time.deltaTime;
        m_curPlayTm += Time.deltaTime;
        // Rows are added while the next index is at most the entry count, so Count entries yield
        // Count + 1 rows, the finish row included. Once the index passes the count, the next delay
        // ends playback.
        if (m_dateTime > m_DelayTm && mRewardItem.m_vecSweepInfo.Count >= m_SweepCount + m_ChestCount)
        {
            m_fMovedis = 0;
            if (m_SweepCount + m_ChestCount == 0)
            {
                // Before the first row, the list scrolls by the difference back to the recorded
                // original position.
                float fMoveGap = m_fListPanelOriPos.y - muiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition.y;
                muiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, fMoveGap, 0));
            }
            this.AddSweepItem();
            m_dateTime = 0;
        } else if (m_dateTime > m_DelayTm && mRewardItem.m_vecSweepInfo.Count <= m_SweepCount + m_ChestCount)
        {
            m_bCreateSweep = false;
            GetItemFlag = false;
        }
        else if (m_dateTime > 0 && m_dateTime < m_DelayTm && m_curPlayTm >= 0.01 && (m_SweepCount + m_ChestCount) > 3 && m_fMovedis < (m_OFFSET + 10))
        {
            // Between rows, once more than three rows are shown, the list scrolls up in steps at
            // least 0.01 s apart until it has moved m_OFFSET + 10.
            m_curPlayTm = 0;

            int rateCof = 0;
            if ((m_OFFSET * 3) / 4 > m_fMovedis)
            {
                rateCof = 5;
            }
            else
            {
                rateCof = 2;
            }
            // Speed is 5 × m_OFFSET per second for the first three quarters of a row (112.5) and 2
            // × m_OFFSET after that. At a deltaTime of 0.02, a step moves 15, then 6.
            float distance = m_OFFSET * Time.deltaTime * rateCof;

            // The last step is clipped to land exactly on 160, and the roll-back flag is set.
            if ((m_fMovedis + distance) >= (m_OFFSET + 10))
            {
                m_bIsNeedRoolBack = true;
                distance = m_OFFSET + 10 - m_fMovedis;
            }
            m_fMovedis = m_fMovedis + distance;
            muiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, distance, 0));
        }
        else if (m_bIsNeedRoolBack)
        {
            // Runs once the scroll has hit its cap, moving back by 10 so the net shift is 150, one
            // row height.
            m_bIsNeedRoolBack = false;
            muiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, -10, 0));
        }
    }
}
