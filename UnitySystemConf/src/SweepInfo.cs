/*
 * Shows a sweep's results one row at a time after a battle win, crediting rewards as each row
 * appears and granting the rest when the panel closes. Active stores the SweepWrap, ActiveComplete
 * calls Create, and Create refreshes task progress, runs Init and arms Update. Each Update tick
 * adds a row once m_DelayTm seconds have passed, placing it m_OFFSET below the previous row, and
 * between rows it eases the list upward once more than three rows exist. m_SweepCount is the
 * shared cursor: AddSweepAward advances it, GetAllMoney starts from it, and CloseSweepInfo resets
 * it and destroys the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//用于战斗胜利后显示扫荡信息的UI
class SweepInfo : UIBasePanel
{
    public GameObject m_SweepInfo = null;
    public UI_EctypeSweepInfoUI m_uiSweepInfo;
    /// <summary>
    /// While true, Update drives the row timer and scrolling; Create sets it, and Update clears it
    /// after the last row.
    /// </summary>
    private bool m_bCreateSweep = false;
    /// <summary>
    /// Seconds since the last row was added. Create seeds it with m_DelayTm so the first tick adds
    /// a row immediately.
    /// </summary>
    private float m_dateTime = 0.0f;
    /// <summary>
    /// Index of the next row to add. It ends at sweepAward.Length + 1 because one extra "finish"
    /// row follows the award rows.
    /// </summary>
    private int m_SweepCount = 0;
    private SweepWrap m_SweepWrap = null;
    private int m_MoveNum = 0;
    private float m_CenterPointy = 0.0f;
    private bool m_bIsChecked = false;
    private Vector3 m_sweepPoint = Vector3.zero;
    /// <summary>
    /// Throttles the scroll step so it runs at most about once per 0.01 seconds.
    /// </summary>
    private float m_curPlayTm;
    public bool GetItemFlag = false;
    public bool HaveGuideTalk = false;
    private int m_OFFSET = 150; //奖励prefab之间的距离
    private float m_DelayTm = 1.0f;      //每个战利品的播放延迟
    private float m_fMovedis = 0.0f; //当前奖励列表移动的距离
    private bool m_bIsNeedRoolBack;   //是否需要轻微回滚

    /// <summary>
    /// Icons are marked only when both m_needItemID and m_needItemNum are nonzero.
    /// </summary>
    private int m_needItemID = 0;//存储需要抢夺的材料
    private int m_needItemNum = 0;//抢夺材料的需求数量
    /// <summary>
    /// Holds the five icon slots of the row being filled; InitSweepItem fills it and
    /// CreateSweepItem clears it.
    /// </summary>
    private List<GameObject> m_lItemPos = new List<GameObject>();

    /// <summary>
    /// Keyed by row index 0..m_SweepCount-1, so CloseSweepInfo can destroy the rows by index.
    /// </summary>
    public Dictionary<int, GameObject> m_sweepAward = new Dictionary<int, GameObject>();   //保存每一个的奖励 

    private Vector3 m_fListPanelOriPos = Vector3.zero;   //m_uiSweepInfo.m_GameObject_SweepListPanel原始坐标
    private bool bFirstInit = true;                      //第一次初始化？

    public SweepInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public void SetNeedItem(int itemID ,int itemNum )
    {
        m_needItemID = itemID;
        m_needItemNum = itemNum;
    }

    public void ClearNeedItemInfo()
    {
        m_needItemNum = 0;
        m_needItemID = 0;
    }

    public bool CreateFlag
    {
        get
        {
            return m_bCreateSweep;
        }
        set
        {
            m_bCreateSweep = value;
        }
    }

    /// <summary>
    /// The argument must be a SweepWrap. It is stored before base.Active because Create, reached
    /// through ActiveComplete, reads it at once.
    /// </summary>
    public override void Active(object arg)
    {
        m_SweepWrap = ((SweepWrap)arg);
        base.Active(arg);

    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Create();
    }

    // 加载扫荡资源以及初始化部分数据
    public bool Init()
    {
        // Binds the panel's object, takes the UI component and records the row anchor; it returns
        // false when the frame object is missing.
        m_SweepInfo = FrameObj;

        if (m_SweepInfo == null)
        {
            return false;
        }
        m_SweepInfo.transform.parent = Mgr.UI.Root.transform;
        m_SweepInfo.transform.localScale = Vector3.one;

        m_uiSweepInfo = (UI_EctypeSweepInfoUI)m_SweepInfo.GetComponent(typeof(UI_EctypeSweepInfoUI));
        m_uiSweepInfo.m_GameObject_SweepListPanel.SetActive(true);

        UIEventListener.Get(m_uiSweepInfo.m_Button_Close).onClick = CloseSweepInfo;

        m_sweepPoint = m_uiSweepInfo.m_GameObject_SweepPoint.transform.localPosition;

        // The list panel's position is captured only on the first Init, so later openings scroll
        // back to the unscrolled origin rather than to where the list was left.
        if (bFirstInit)
        {
            bFirstInit = false;
            m_fListPanelOriPos = m_uiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition;
        }

        return true;
    }

    /// <summary>
    /// Routes every deactivation through CloseSweepInfo, so outstanding rewards are granted and
    /// rows torn down however the panel closes.
    /// </summary>
    public override void DeActive()
    {
        CloseSweepInfo(null);
    }

    //发放奖励
    public void GetAllMoney()
    {
        // Covers only rows from m_SweepCount onward, i.e. the rows not yet shown; rows already
        // shown had their gold added in AddSweepAward. It returns early if the stage config lookup
        // fails.
        for (int i = m_SweepCount; i < m_SweepWrap.sweepAward.Length; i++ )
        {
            CData_EctypeCfg_Element EctypData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
            if (EctypData.GetError())
                return;
            if (EctypData.m_EctypeDifficulty != 26)
            {
                //章节热血
                UnitySystemConf.SystemData.m_uiGold += EctypData.m_CoinReward;
                //金币改变后调用函数刷新资源栏显示信息
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
            }
            else
            {
                // For difficulty 26 only award items with ID 63 are added to the bag here.
                for (int j = 0; j < m_SweepWrap.sweepAward[i].vecAwardItem.Count; j++)
                {
                    //发放荣誉
                    if (m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemID == 63)
                    {
                        AwardItemInfo itemInfo = new AwardItemInfo();
                        itemInfo.uiItemID = m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemID;
                        itemInfo.uiItemNum = (uint)m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemNum;
                        BagMgr.GetInstance().AddItem(itemInfo, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Grants the remaining rewards first, while m_SweepCount still marks how many rows were shown,
    /// then deactivates and resets all per-sweep state.
    /// </summary>
    public void CloseSweepInfo(GameObject go)
    {
        GetAllMoney();  //发放金币 

        base.DeActive();
        m_bCreateSweep = false;

        // Rows are stored under keys 0..Count-1, so this index walk reaches each stored row.
        for (int i = 0; i < m_sweepAward.Count; i++ )
        {
            if (m_sweepAward.ContainsKey(i))
            {
                UnityEngine.Object.Destroy(m_sweepAward[i]);
            }
            if (m_SweepCount > 0)
            {
                m_SweepCount--;
            }
        }
        m_sweepAward.Clear();
        m_SweepWrap = null;
		m_bIsChecked = false;
		m_SweepCount = 0;
        GetItemFlag = false;
		m_dateTime = 0;

        // A pending guide talk is shown only when dark hunting is open, and the flag is cleared so
        // it shows once.
        if (HaveGuideTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
        {
            Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null, true);
            HaveGuideTalk = false;
        }
    }

    public void  Create()
    {
        // Reports the number of sweep rounds as task progress: task 14 always, and task 15 as well
        // when the stage's m_EctypeAbility is 2.
        CData_EctypeStoryCfg_Element EctypData = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
        if (!EctypData.GetError())
        {
            TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (taskFrame != null)
            {
                if (EctypData.m_EctypeAbility == 2)
                {
                    taskFrame.RefreshTask(new int[] { 15 }, new int[] { m_SweepWrap.sweepAward.Length }, true);
                }
                taskFrame.RefreshTask(new int[] { 14 }, new int[] { m_SweepWrap.sweepAward.Length }, true);
            }
        }
        if (!Init())
            return;

        m_SweepInfo.SetActive(true);
        m_uiSweepInfo.m_GameObject_ItemDec.SetActive(false);
        m_bCreateSweep = true;

        //按照任务要求，创建完毕后提示第一奖励界面是否有可抢夺材料
        bool bHaveHintAward = true;
        // Starting at the delay makes m_dateTime exceed m_DelayTm on the first Update, so the
        // first row appears without waiting.
        m_dateTime = m_DelayTm;

        GuideTalk guidTalk = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (guidTalk != null)
        {
            // With no GuideTalk panel the hint defaults to shown, subject to the dark hunting
            // check below.
            bHaveHintAward = guidTalk.m_IsHaveGuildTalk;
        }

        bHaveHintAward = bHaveHintAward && GameUtility.GetInstance().IsDarkHuntingOpen();

        if (bHaveHintAward)
        {
            Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null, true);
        }

    }

    /// <summary>
    /// Queues the row's five icon slots in order; CreateSweepItem fills at most this many icons.
    /// </summary>
    public void InitSweepItem(UI_SweepInfoUI si)
    {
        m_lItemPos.Add(si.m_GameObject_ItemPos1);
        m_lItemPos.Add(si.m_GameObject_ItemPos2);
        m_lItemPos.Add(si.m_GameObject_ItemPos3);
        m_lItemPos.Add(si.m_GameObject_ItemPos4);
        m_lItemPos.Add(si.m_GameObject_ItemPos5);
    }
       
    //新增一条扫荡信息
    public void AddSweepAward()
    {
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SweepInfo);
        UI_SweepInfoUI si = ((UI_SweepInfoUI)go.GetComponent(typeof(UI_SweepInfoUI)));

        if (!go)
            return;

        go.transform.parent = m_uiSweepInfo.m_GameObject_SweepListPanel.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(m_sweepPoint.x, m_sweepPoint.y - m_OFFSET * m_SweepCount, 0);
        // A row whose index is below Length shows awards. The row at index == Length shows only
        // the finish marker; for example, with 3 rounds rows 0–2 show awards and row 3 is the
        // finish row.
        si.m_GameObject_SweepList.SetActive((m_SweepCount < m_SweepWrap.sweepAward.Length));
        si.m_GameObject_SweepFinishNew.SetActive(m_SweepCount == m_SweepWrap.sweepAward.Length);
        if (m_SweepCount < m_SweepWrap.sweepAward.Length)
        {
            InitSweepItem(si);

            // Replaces %d in the localized round label with the 1-based round number, e.g. row 0
            // reads as round 1.
            string _curSweepCount = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10").m_Name.Replace("%d", (m_SweepCount + 1).ToString());
            si.m_Label_SweepRound.text = _curSweepCount;

            //获取金币和经验总值 
            CData_EctypeCfg_Element EctypData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
            if (EctypData.GetError())
                return;

            if (EctypData.m_EctypeDifficulty != 26)
            {
                //章节热血
                UnitySystemConf.SystemData.m_uiGold += CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_CoinReward;

                //金币改变后调用函数刷新资源栏显示信息
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();

                // Coin and exp rewards are inserted into this round's item list in place, so they
                // get icons like other awards. ID 51 carries the coin amount and ID 57 the exp
                // amount.
                AwardItemInfoWrap coinItemInfo = new AwardItemInfoWrap();
                coinItemInfo.m_uiItemID = 51;
                coinItemInfo.m_uiItemNum = (uint)CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_CoinReward;

                AwardItemInfoWrap expItemInfo = new AwardItemInfoWrap();
                expItemInfo.m_uiItemID = 57;
                expItemInfo.m_uiItemNum = (uint)CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_ExpAward;

                //插入到第一二位
                if(coinItemInfo.m_uiItemNum>0)
                    m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Insert(0, coinItemInfo);
                // Math.Min keeps the index in range: if no coin item was inserted and the list is
                // empty, exp goes to position 0 instead of 1.
                if(expItemInfo.m_uiItemNum>0)
                    m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Insert(Math.Min(1, m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Count), expItemInfo);
            }
            
            // The fallback label shows when the round has no items to display.
            si.m_Label_text3.gameObject.SetActive(!CreateSweepItem(m_SweepCount));
            m_uiSweepInfo.m_GameObject_SweepFinish.SetActive(true);
        }

        if (!m_sweepAward.ContainsKey(m_SweepCount))
        {
            m_sweepAward.Add(m_SweepCount, go);
        }

        go.SetActive(true);

        m_SweepCount++;
    }

    //根据具体扫荡完毕的关卡信息，创建相应的奖励
    public bool CreateSweepItem(int nItem)
    {
        if (nItem > m_SweepWrap.sweepAward.Length || m_SweepWrap.sweepAward[nItem].vecAwardItem.Count == 0)
        {
            m_lItemPos.Clear();
            return false;
        }

        for (int i = 0; i < m_SweepWrap.sweepAward[nItem].vecAwardItem.Count && m_lItemPos.Count > i; i++)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            item.transform.parent = m_lItemPos[i].transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(0, 0, 0);

            UI_ItemIconUI itemIconData = item.GetComponent<UI_ItemIconUI>();

            int _itemID = (int)m_SweepWrap.sweepAward[nItem].vecAwardItem[i].m_uiItemID;
            int _itemNum = (int)m_SweepWrap.sweepAward[nItem].vecAwardItem[i].m_uiItemNum;
            item.AddComponent<UIEquipPro>().SetItemPro(_itemID);
            item.GetComponent<UIEquipPro>().ShowNum(_itemNum, true);

            UIEventListener.Get(item).onPress = IconPress;
            item.SetActive(true);

            //判定该奖励是否有夺宝材料,如果有则加以图标标记
            if (m_needItemID != 0 && m_needItemNum != 0)
            {
                if (_itemID == m_needItemID)
                {
                    itemIconData.m_Sprite_WipePoint.gameObject.SetActive(true);
                    m_uiSweepInfo.m_GameObject_ItemDec.SetActive(true);
                }

                m_uiSweepInfo.m_Label_ItemNum1.text = m_needItemNum.ToString();
                m_uiSweepInfo.m_Label_ItemNowNum1.text = StaticMethod.GetItemNumInBag(m_needItemID).ToString();
            }
        }
        m_lItemPos.Clear();
        return true;
    }

    /// <summary>
    /// Press shows a tip for the item ID held by the UIEquipPro added in CreateSweepItem; release
    /// closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item,go.transform,true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public override void Update()
    {
        if (!m_bCreateSweep)
            return;

        m_dateTime += Time.deltaTime;
        m_curPlayTm += Time.deltaTime;

        // Because of >=, one more row is added after the last award row; that extra row is the
        // finish row, and the next branch then stops the sequence.
        if (m_dateTime > m_DelayTm && m_SweepWrap.sweepAward.Length >= m_SweepCount)
        {
            m_fMovedis = 0;
            //发放扫荡奖励第一次先滚动下标题的距离，以便结果能显示完全
            if (m_SweepCount == 0)
            {
                // Before the first row, the list is scrolled back by the gap between its current
                // position and the original one, so results start fully in view.
                float moveY = m_fListPanelOriPos.y - m_uiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition.y;
                m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, moveY, 0));
            }

            AddSweepAward();
            m_dateTime = 0f;
        }
        else if (m_dateTime > m_DelayTm && m_SweepWrap.sweepAward.Length <= m_SweepCount)
        {
            m_bCreateSweep = false;
            GetItemFlag = false;
            
            if (HaveGuideTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
            {
                Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null, true);
                HaveGuideTalk = false;
            }
        }
        else if (m_dateTime > 0.0f && m_dateTime < m_DelayTm && m_curPlayTm >= 0.01 && m_SweepCount > 3 && m_fMovedis < m_OFFSET + 10) //实现滚动效果原理基本就是这样
        {
            m_curPlayTm = 0;

            int multiple = 0;   //移速加倍效果

            //数值根据数据微调即可
            if (m_OFFSET * 3 / 4 > m_fMovedis)
            {
                multiple = 5;
            }
            else
            {
                multiple = 2;
            }

            //实现加速效果
            float x = m_OFFSET * Time.deltaTime * multiple;
            // The last step is clamped so the total is exactly 160. This ends the scroll branch
            // and arms the rollback on the next tick.
            if (m_fMovedis + x >= m_OFFSET + 10)
            {
                m_bIsNeedRoolBack = true;
                x = m_OFFSET + 10 - m_fMovedis;
                
            }
            m_fMovedis += x;

            m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f,
                  x, 0f));
        }
        else if (m_bIsNeedRoolBack)
        {
            // Moving back 10 units leaves the net travel at 150, one row's spacing, giving a small
            // overshoot-and-settle effect. m_fMovedis resets when the next row is added.
            m_bIsNeedRoolBack = false;
            //轻微回滚下的效果 
            m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f,
                -10, 0f));
        }
    }
}
