/*
 * Runs a panel where the player spends diamonds to receive gold, either one draw at a time or a
 * whole turn of draws at once. GoldHand is a lazily created singleton. ActiveComplete calls Creat,
 * which reads the per-draw gold table to work out turn totals and then fills the labels and the
 * progress bar. The button handlers check the diamond balance and the VIP draw allowance, then
 * either send a request to the server or open a confirm dialog for a full turn.
 * GetGold_ReceiveEvent handles a successful reply: it raises the shared draw count, redraws the
 * panel, adds a history row and refreshes the task frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class GoldHand : UIBasePanel
{
    /// <summary>
    /// History row objects keyed by m_nGoldHandHistoryNum. InfoSort positions them and
    /// ClearGoldHandHistoryInfos destroys them.
    /// </summary>
    public Dictionary<int, GameObject> m_GetGoldHandHistoryInfos = new Dictionary<int, GameObject>();
    /// <summary>
    /// Counts history rows since the last Close and doubles as the dictionary key, so it is reset
    /// only together with clearing the dictionary.
    /// </summary>
    private int m_nGoldHandHistoryNum = 0;
    /// <summary>
    /// Draws per turn. The value 10 stays only when the gold table has no rows, so this never
    /// becomes zero as a divisor.
    /// </summary>
    private int m_nOneGoldhandMaxNum = 10;
    /// <summary>
    /// This turn cost and the turn gold below are fallbacks, replaced by sums over the gold table
    /// in InitGoldHandValue.
    /// </summary>
    private int m_nOneTurnGoldhandMaxNeedDiamonds = 750;
    private int m_nOneTurnGoldhandMaxGetMoney = 750;
    /// <summary>
    /// The old turn is set in InitGoldHandValue and the new turn in Show; a single draw in
    /// AddGoldHandHistory raises old to new.
    /// </summary>
    private int m_nGoldHandTurnNumOld = 0;
    private int m_nGoldHandTurnNumNew = 0;
    public static GoldHand goldhand = null;

    private UI_GetGoldHandUI m_GetGoldHandInfo;
    /// <summary>
    /// Static; it points at the component of the most recently added history row.
    /// </summary>
    private static UI_GetGoldInfoUI m_uiGoldHandInfo;
    public GameObject mUI_GetGoldHand;
    public int nGoldHandCount;

    /// <summary>
    /// Highest VIP level, reset in Creat to the VIP table's row count minus one; for example, 13
    /// rows gives 12.
    /// </summary>
    private int nVIPMax = 12;

    public GoldHand(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // The constructor stores itself as the singleton, so Instance returns this object even
        // when it was built elsewhere.
        goldhand = this;
    }
    
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()       
    {
        // Creat runs before base.ActiveComplete, so the component lookup and the labels are filled
        // first.
        Creat();
        base.ActiveComplete();
        this.frameObj.transform.localPosition = new Vector3(0, 0,-2000);  
    }

    public static GoldHand Instance()
    {
        if (goldhand == null)
        {
            goldhand = new GoldHand(FrameID.FRAME_GOLDHAND, Enum_PrefabName.UI_GetGoldHandEx, eUIPrioType.Prio_Default);
        }
        return goldhand;
    }


    public void Creat()
    {
        // Only the component lookup and the VIP maximum are guarded by BeCreate; value setup, Show
        // and the progress bar run on every activation.
        if (!BeCreate)
        {
            mUI_GetGoldHand = FrameObj;
            m_GetGoldHandInfo = mUI_GetGoldHand.GetComponent<UI_GetGoldHandUI>();
            nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }

        InitGoldHandValue();
        Show(1);   
        PlayEffect(0);
    }
        
 
    public override void DeActive() 
    {
        base.DeActive();
    }

    /// <summary>
    /// 校正数据
    /// </summary>
    public void InitGoldHandValue()
    {
        //一轮总计数值
        int temp_nOneTurnSumNeedDiamonds = 0;
        int temp_nOneTurnSumGetMoney = 0;
        int temp_nGoldHandMaxNum = 0;

        // Sums the diamond cost and minimum gold of every table row and counts the rows; for
        // example, 10 rows each costing 75 give a turn cost of 750.
        Dictionary<int, CData_GetGold_Element> dictData = CData_GetGold.GetInstance().GetAll();
        foreach (CData_GetGold_Element element in dictData.Values)
        {
            temp_nOneTurnSumNeedDiamonds += element.m_NeedDiamonds;
            temp_nOneTurnSumGetMoney += element.m_GetGoldMin;
            temp_nGoldHandMaxNum++;
        }


        // An empty table leaves every sum at zero, so the defaults are kept.
        if (temp_nOneTurnSumNeedDiamonds != 0)
        {
            m_nOneTurnGoldhandMaxNeedDiamonds = temp_nOneTurnSumNeedDiamonds;
        }

        if (temp_nOneTurnSumGetMoney != 0)
        {
            m_nOneTurnGoldhandMaxGetMoney = temp_nOneTurnSumGetMoney;
        }

        if (temp_nGoldHandMaxNum != 0)
        {
            m_nOneGoldhandMaxNum = temp_nGoldHandMaxNum;
        }


        //已经摇钱的次数
        nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;

        // Turns are 1-based: with 10 draws per turn, counts 0 to 9 are turn 1 and count 10 starts
        // turn 2.
        int temp_curTurn = nGoldHandCount / m_nOneGoldhandMaxNum + 1;
        m_nGoldHandTurnNumOld = temp_curTurn;
    }

    public void ShowGoldHandHistory()
    {
    }

    public void AddGoldHandHistory(byte nType, uint uiMoney, byte ucMulitple)
    {



        // Takes a row from the prefab pool and parents it under the history panel; scale is reset
        // to one after reparenting.
        GameObject tempInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GoldHandInfo,null);

        m_uiGoldHandInfo = tempInfo.GetComponent<UI_GetGoldInfoUI>();
        tempInfo.transform.parent = m_GetGoldHandInfo.m_Panel_history.transform;
        tempInfo.transform.localScale = Vector3.one;
        m_nGoldHandHistoryNum++;
        // Called after the success reply has already raised the count, so this count includes the
        // draw being recorded.
        nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        //cur
        int cur = 0;

        // Index of the draw just made within its turn: count 13 with 10 per turn gives 3, and
        // count 10 gives 0, which becomes 10, the last draw of the turn.
        int temp_curNum = nGoldHandCount % m_nOneGoldhandMaxNum;

        if (temp_curNum == 0)
        {
            temp_curNum = m_nOneGoldhandMaxNum;
        }
        // A single draw takes its cost from the table and its multiplier from the server. A full
        // turn shows the whole turn cost and derives the multiplier by integer division, e.g. 1500
        // gold / 750 = 2.
        if (nType == 0)
        {
            cur = CData_GetGold.GetInstance().GetValue_ByTime(temp_curNum).m_NeedDiamonds;
            m_uiGoldHandInfo.m_Sprite_hiscrit.gameObject.SetActive(true);

            if (m_nGoldHandTurnNumNew > m_nGoldHandTurnNumOld)
            {
                m_nGoldHandTurnNumOld = m_nGoldHandTurnNumNew;
            }
        }
        else
        {
            cur = m_nOneTurnGoldhandMaxNeedDiamonds;
            ucMulitple = (byte)(uiMoney / m_nOneTurnGoldhandMaxGetMoney);
        }
        // The sprite name comes from replacing %d with the multiplier, e.g. GetGoldProbability2.
        // It is used for both the row and the panel's crit sprite.
        string strClip = "GetGoldProbability%d";
        strClip = strClip.Replace("%d", ucMulitple.ToString());
        m_uiGoldHandInfo.m_Sprite_hiscrit.spriteName = strClip;
        m_uiGoldHandInfo.m_Label_hiscrits.text = string.Empty;
        // The label stays empty when the attribute lookup reports an error; the floating crit text
        // is created only when a name is found.
        string temp_KeyAttributeName = "LordRankExpAddCrit" + ucMulitple.ToString();
        CData_AttributeName_Element temp_Element = DataHelper.GetValue_ByIndex_AttributeName(temp_KeyAttributeName);
        if (temp_Element.GetError() == false)
        {
            m_uiGoldHandInfo.m_Label_hiscrits.text = temp_Element.m_Name;
            UINumber.CreatUINumberCritEx(m_GetGoldHandInfo.m_Sprite_showtext.transform, temp_Element.m_Name);
        }
        m_GetGoldHandInfo.m_Sprite_crit.spriteName = strClip;
        m_uiGoldHandInfo.m_Label_hisdiamon.text = cur.ToString();
        m_uiGoldHandInfo.m_Label_hisgold.text = uiMoney.ToString();

        tempInfo.SetActive(true);
        // Dictionary.Add throws on a duplicate key; the key is the counter just incremented, which
        // stays unique until Close resets it and clears the dictionary together.
        m_GetGoldHandHistoryInfos.Add(m_nGoldHandHistoryNum, tempInfo);
       
        InfoSort();
    }

    /// <summary>
    /// Rows are placed in dictionary enumeration order, 40 units apart. Up to three rows go at y =
    /// 18, -22, -62. Beyond that the layout shifts up: five rows give 108, 68, 28, -12, -52, so the
    /// last row always ends at -52.
    /// </summary>
    public void InfoSort()
    {
        int tempID = 0;
        if (m_nGoldHandHistoryNum <= 3)
        {
            foreach (KeyValuePair<int, GameObject> pair in m_GetGoldHandHistoryInfos)
            {
                pair.Value.transform.localPosition = new Vector3(3, 18 - tempID * 40, 0);
                tempID++;
            }
        }
        else
        {
            foreach (KeyValuePair<int, GameObject> pair in m_GetGoldHandHistoryInfos)
            {
                pair.Value.transform.localPosition = new Vector3(3, (m_nGoldHandHistoryNum - tempID - 2) * 40 - 12, 0);
                tempID++;
            }
        }
    }

    public void Show(int id)
    {
        m_GetGoldHandInfo.m_Sprite_crit.gameObject.SetActive(false);
        nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        int temp_nPlayerVipLevel = UnitySystemConf.SystemData.m_ucVipLv;
        int nMaxGoldHandTimes = CData_Vip.GetInstance().GetValue_ByVipLv(temp_nPlayerVipLevel).m_GetGoldTime;
        //currentturn
        int temp_curTurn = nGoldHandCount / m_nOneGoldhandMaxNum + 1;
        m_nGoldHandTurnNumNew = temp_curTurn;
        m_GetGoldHandInfo.m_Label_curturn.text = temp_curTurn.ToString();

        //total use time ；
        int temp_nSurPlayTimes = nMaxGoldHandTimes - nGoldHandCount;
        m_GetGoldHandInfo.m_Label_totaltimes.text = (temp_nSurPlayTimes).ToString() + "/" + nMaxGoldHandTimes.ToString();

        // 1 key exch money
        int temp_curNum = nGoldHandCount % m_nOneGoldhandMaxNum + 1;
        if (temp_curNum > m_nOneGoldhandMaxNum)
        {
            temp_curNum = 1;
        }
        m_GetGoldHandInfo.m_Label_exchgdiamon.text = CData_GetGold.GetInstance().GetValue_ByTime(temp_curNum).m_NeedDiamonds.ToString();
        m_GetGoldHandInfo.m_Label_exchggold.text = CData_GetGold.GetInstance().GetValue_ByTime(temp_curNum).m_GetGoldMin.ToString();

        // The handlers are assigned rather than added, so repeated Show calls do not stack them.
        UIEventListener.Get(m_GetGoldHandInfo.m_Button_close).onClick = Close;
        UIEventListener.Get(m_GetGoldHandInfo.m_Button_get1time).onClick = OnBtnGetOneTime;
        UIEventListener.Get(m_GetGoldHandInfo.m_Button_get1turn).onClick = OnBtnGetOneTurn;

        m_GetGoldHandInfo.m_Button_get1turn.SetActive(true);

        // VIP 5 or higher also gets the full-turn button. The single-draw button is placed 260
        // left of it when both are shown, and 130 left otherwise. The position is read before the
        // turn button may be hidden.
        bool isVipLevelEnough = UnitySystemConf.SystemData.m_ucVipLv >= 5;

        float XPosCheck = m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.x;
        float YPosCheck = m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.y;
        float ZPosCheck = m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.z;
        if (isVipLevelEnough == true)
            m_GetGoldHandInfo.m_Button_get1time.transform.localPosition = new Vector3(XPosCheck - 260, YPosCheck, ZPosCheck);
        else
            m_GetGoldHandInfo.m_Button_get1time.transform.localPosition = new Vector3(XPosCheck - 130, YPosCheck, ZPosCheck);

        m_GetGoldHandInfo.m_Button_get1turn.SetActive(isVipLevelEnough);
    }

    public void Close(GameObject go)
    {

        // Deactivates, then resets the row counter and destroys every history row, so a reopened
        // panel starts with an empty history.
        DeActive();
        m_nGoldHandHistoryNum = 0;
        ClearGoldHandHistoryInfos();
    }

    public void ClearGoldHandHistoryInfos()
    {
        foreach (GameObject go in m_GetGoldHandHistoryInfos.Values)
        {
            UnityEngine.Object.Destroy(go);
        }

        m_GetGoldHandHistoryInfos.Clear();
    }


    public void OnBtnGetOneTime(GameObject go)
    {
        int temp_VipLevel = UnitySystemConf.SystemData.m_ucVipLv;
        //show Num exch  ;
        nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;

        int temp_curNum = nGoldHandCount % m_nOneGoldhandMaxNum + 1;

        if (temp_curNum > m_nOneGoldhandMaxNum)
        {
            temp_curNum = 1;
        }
        int cur = CData_GetGold.GetInstance().GetValue_ByTime(temp_curNum).m_NeedDiamonds;
        // Diamonds are checked before the allowance. When the allowance is used up, a player below
        // the top VIP level is prompted to upgrade, one at the top level gets a count-full tip,
        // and any higher level gets no message.
        if (UnitySystemConf.SystemData.m_uiDamond < cur)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }
        int nMaxGoldHandTimes = CData_Vip.GetInstance().GetValue_ByVipLv(temp_VipLevel).m_GetGoldTime;

        if (nGoldHandCount >= nMaxGoldHandTimes)
        {
            if (temp_VipLevel < nVIPMax)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP);
            }
            else if(nVIPMax == temp_VipLevel)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full);
            }
            return;
        }
        C2SMsgUseHandGoldReq GetOnceGold = new C2SMsgUseHandGoldReq();
        GetOnceGold.m_ucUseTyp = 0;
        object[] SendParm1 = { GetOnceGold };
        AppInvoker.CallServer((ushort)NetCmd.USEHANDGOLD, SendParm1);
    }

    /// <summary>
    /// Sends the full-turn request with no checks; OnBtnGetOneTurn does the checks and opens the
    /// confirm dialog instead of sending directly.
    /// </summary>
    public void SendGetOneTurnMsg()
    {
        C2SMsgUseHandGoldReq GetOneTurnGold = new C2SMsgUseHandGoldReq();
        GetOneTurnGold.m_ucUseTyp = 1;
        object[] SendParm1 = { GetOneTurnGold };
        AppInvoker.CallServer((ushort)NetCmd.USEHANDGOLD, SendParm1);
    }
    public void OnBtnGetOneTurn(GameObject go)
    {
        int temp_VipLevel = UnitySystemConf.SystemData.m_ucVipLv;
        //show Num exch  ;
        nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;

        int temp_curNum = nGoldHandCount % m_nOneGoldhandMaxNum + 1;

        if (temp_curNum > m_nOneGoldhandMaxNum)
        {
            temp_curNum = 1;
        }
        int cur = m_nOneTurnGoldhandMaxNeedDiamonds;
        // The balance must cover the whole turn cost, not just the next draw.
        if (UnitySystemConf.SystemData.m_uiDamond < cur)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }
        int nMaxGoldHandTimes = CData_Vip.GetInstance().GetValue_ByVipLv(temp_VipLevel).m_GetGoldTime;

        if (nGoldHandCount >= nMaxGoldHandTimes)
        {
            if (temp_VipLevel < nVIPMax)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP);
            }
            else if(nVIPMax == temp_VipLevel)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full);
            }
            return;
        }


        // A full turn needs a whole turn of allowance left: with an allowance of 30 and 10 draws
        // per turn, count 20 passes and count 21 is refused. Here every level from nVIPMax up gets
        // the count-full tip.
        if (nGoldHandCount > nMaxGoldHandTimes - m_nOneGoldhandMaxNum)
        {

            if (temp_VipLevel < nVIPMax)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP);
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full);
            }
            return;

        }
        // The confirm dialog receives the turn's total cost and total gold.
        GetGoldHandConfirm.Instance().Creat(m_nOneTurnGoldhandMaxNeedDiamonds, m_nOneTurnGoldhandMaxGetMoney);

    }//OnBtnGetOneTurn(GameObject go)

    /// <summary>
    /// nType:0 摇一次；1  摇一轮；
    /// </summary>
    /// <param name="nType"></param>
    public void PlayEffect(int nType)
    {
        // Fraction of the current turn completed: count 13 with 10 per turn gives 0.3, and a turn
        // boundary shows 0.
        float m_fpercent = (float)(nGoldHandCount % m_nOneGoldhandMaxNum) / (float)m_nOneGoldhandMaxNum;
        m_GetGoldHandInfo.m_ProgressBar_times.value = m_fpercent;
    }

    public void GetGold_ReceiveEvent(S2CMsgUseHandGoldRet temp)
    {
        // Only the success code is handled; any other code leaves the count and the panel
        // unchanged.
        S2CMsgUseHandGoldRet.RetType ret = (S2CMsgUseHandGoldRet.RetType)temp.m_ucRet;
        switch (ret)
        {
            case S2CMsgUseHandGoldRet.RetType.Ret_Success:
                {

                    if (temp.m_ucUseTyp == 0)
                    {
                        // The local count is raised here rather than re-read, so Show and
                        // AddGoldHandHistory see the new value.
                        SystemGlobal.m_activity.m_ucHandGoldCount++;
                        Show(1);
                        PlayEffect(0);//摇一次的动画；
                    }
                    else if (temp.m_ucUseTyp == 1)
                    {
                        SystemGlobal.m_activity.m_ucHandGoldCount += (byte)m_nOneGoldhandMaxNum;
                        Show(1);
                    }
                    // Runs after the count update so that its modulo maps to the draw just made.
                    AddGoldHandHistory(temp.m_ucUseTyp, temp.m_uiMoneyNum, temp.m_ucMulitple);
                    // Refreshes the gold-draw task with the new count and re-sorts the task list
                    // only when that frame is active.
                    TaskFrame tempTaskFrame=(Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame);
                    tempTaskFrame.RefreshTask(new int[]{(int)Enum_TaskType.TaskType_QianKun_GetGold},new int[]{(int)SystemGlobal.m_activity.m_ucHandGoldCount},false);
                    if (tempTaskFrame.Actived)
                    {
                        tempTaskFrame.TaskSort();

                    }


                    break;
                }
        }
    }

}
