/*
 * Shows a popup with the reward for one daily activity tier or one union progress tier, draws its
 * item icons and lets the player claim it. Active takes a TaskData holding an index and an award
 * type. ActiveComplete then calls Creat, which looks up the UI components on first creation, wires
 * the buttons and passes the index to ShowUI or SetUnionPrize. Both paths fill the icons through
 * InitItemInfos, set the title and body text, and enable the confirm button only when the claim
 * condition holds. OnBtnConfirm sends the request that matches aType and closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class TaskDailyAward : UIBasePanel
{
    public enum AwardType
    {
        AT_TASK,
        AT_UNION,
    }

    /// <summary>
    /// Active expects this struct as its argument.
    /// </summary>
    public struct TaskData
    {
        public int index;
        public AwardType aType;
    }
    /// <summary>
    /// Every constructor call assigns this, so Instance returns the most recently constructed panel
    /// and builds one only when none exists.
    /// </summary>
    public static TaskDailyAward taskDailyAward;

    /// <summary>
    /// Tier number from the task path, which OnBtnConfirm sends as the award ID.
    /// </summary>
    int m_nCurTaskDailyAwardID;
    public AwardType aType;
    UI_TaskDailyAwardUI m_GetTaskDailyAwardInfo;

    public GameObject mUI_GetTaskDailyAward;

    /// <summary>
    /// Index from TaskData. The union path uses it both as the tier lookup and as the reward type
    /// it sends.
    /// </summary>
    int m_nIndex;

    public TaskDailyAward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        taskDailyAward = this;
    }

    public override void Active(System.Object arg)
    {
        // The unboxing cast throws if arg is null or is not a TaskData.
        TaskData data = (TaskData)arg;
        m_nIndex = data.index;
        aType = data.aType;
        // The fields are set before base.Active, so they are ready when ActiveComplete later runs
        // Creat.
        base.Active(arg);        
    }

    override protected void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }

    //Instance
    public static TaskDailyAward Instance()
    {
        if (taskDailyAward == null)
        {
            taskDailyAward = new TaskDailyAward(FrameID.FRAME_TASKDAILYAWARD, Enum_PrefabName.UI_TaskDailyAward, eUIPrioType.Prio_Default);
        }


        return taskDailyAward;
    }


    //创建
    public void Creat()
    {
        // Components are looked up only on the first creation. Button handlers and content are
        // applied again on every activation.
        if (!BeCreate)
        {
            mUI_GetTaskDailyAward = FrameObj;
            m_GetTaskDailyAwardInfo =
                mUI_GetTaskDailyAward.GetComponent<UI_TaskDailyAwardUI>();
        }

        //设置按钮点击回调
        UIEventListener.Get(m_GetTaskDailyAwardInfo.m_Button_Confirm).bPlayBtnMusic = false;
        UIEventListener.Get(m_GetTaskDailyAwardInfo.m_Button_Confirm).onClick = OnBtnConfirm;
        UIEventListener.Get(m_GetTaskDailyAwardInfo.m_Button_Close).onClick = Close;
        // Hidden by default; only ShowUI can show it again.
        m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.gameObject.SetActive(false);
        if (aType == AwardType.AT_TASK)
        {
            ShowUI(m_nIndex);
        }
        else if (aType == AwardType.AT_UNION)
        {
            SetUnionPrize(m_nIndex);
        }
    }

    //删除
    public override void DeActive()
    {
        base.DeActive();
    }

    void SetUnionPrize(int Index)
    {
        int TotalExp = 0;
        CData_UnionExp_Element element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!element.GetError())
        {
            // An index outside the arrays throws. If the level lookup fails, TotalExp stays 0, so
            // the text shows 0 and the button check compares progress against 0.
            TotalExp = element.m_AddExpProgress[Index];
            InitItemInfos(element.m_ProgressReward[Index]);
        }

        CData_AttributeName_Element textelement = DataHelper.GetValue_ByIndex_AttributeName("UnionAddExpProgressTitle");
        if (!textelement.GetError())
        {
            m_GetTaskDailyAwardInfo.m_Label_Title.text = textelement.m_Name;
        }

        textelement = DataHelper.GetValue_ByIndex_AttributeName("UnionAddExpProgressCue");
        if (!textelement.GetError())
        {
            string LabelText = string.Format(textelement.m_Name, TotalExp);
            m_GetTaskDailyAwardInfo.m_Label_text.text = LabelText;
        }

        UIButton btn = m_GetTaskDailyAwardInfo.m_Button_Confirm.gameObject.GetComponent<UIButton>();
        if (btn != null)
        {            
            // For example, union progress 120 against a tier needing 100 enables the button.
            btn.isEnabled = UnitySystemConf.SystemData.m_UnionInfo.m_usProgress >= TotalExp;
        }
    }

    //更新数据显示
    public void ShowUI(int nNums)
    {
        m_nCurTaskDailyAwardID = nNums;

        int CompleteTaskCounts = SystemGlobal.m_activity.m_ucCompleteTaskCount;
        // DayOfWeek gives Sunday as 0, so it is remapped to 7, making Monday through Sunday 1 to
        // 7.
        int WeekDay = (int)DateTime.Now.DayOfWeek;
        if (WeekDay == 0)
            WeekDay = 7;
        // On a Sunday, tier 5 looks up entry (7,5) but tier 2 looks up (0,2).
        if (nNums < 4)//四级活跃以下的任务不分周几，直接读0
            WeekDay = 0;


        bool AwardFlag = false;
        CData_DailyTask_Element element = CData_DailyTask.GetInstance().GetValue_ByWeekNeedAndNums(WeekDay, nNums);
        // The early return leaves the items, labels and button state from the previous activation
        // in place.
        if (element.GetError())
        {
            //如果配置文件GameConfig/Other/DailyTask.txt写错就会报错
            return;
        }

        //更新道具等显示
        InitItemInfos(element.m_ItemId);

        CData_AttributeName_Element Unionelment = CData_AttributeName.GetInstance().GetValue_ByIndex("taskdailyunionreward");
        if (!Unionelment.GetError())
        {
            // The union reward line appears only when the player has union info.
            if (UnitySystemConf.SystemData.m_UnionInfo != null)
            {
                m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.gameObject.SetActive(true);
                m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.text = string.Format(Unionelment.m_Name, element.m_UnionExp, element.m_UnionMoney62);
            }
            else
            {
                m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.gameObject.SetActive(false);
            }
            
        }

        CData_AttributeName_Element textelement = DataHelper.GetValue_ByIndex_AttributeName("UITaskDaily1");
        if (!textelement.GetError())
        {
            m_GetTaskDailyAwardInfo.m_Label_Title.text = textelement.m_Name;
        }

        textelement = DataHelper.GetValue_ByIndex_AttributeName("UITaskDaily2");
        // Replaces "%d" with the number of completed tasks this tier requires.
        m_GetTaskDailyAwardInfo.m_Label_text.text = SystemTextManager.ModifyString(textelement.m_Name, "%d", element.m_Schedule);

        // Bit nNums of the award flag byte is treated as "this tier already claimed".
        if (CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, (ulong)nNums))
        {
            AwardFlag = true;
        }
        
        bool CanGet = false;
        // For example, a schedule of 5 with 6 completed tasks is enough, but the claim is still
        // blocked if the tier's flag bit is set.
        bool EnoughTask = element.m_Schedule <= CompleteTaskCounts ? true : false;
        CanGet = EnoughTask && !AwardFlag;
        UIButton btn = m_GetTaskDailyAwardInfo.m_Button_Confirm.gameObject.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = CanGet;
        }
    }

    public void OnBtnConfirm(GameObject go)
    {
        if (aType == AwardType.AT_TASK)
        {
            C2SMsgReceiveTaskActivityAward_Req SendData = new C2SMsgReceiveTaskActivityAward_Req();
            SendData.m_ucAwardID = (byte)m_nCurTaskDailyAwardID;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ, new object[] { SendData });
        }
        else
        {
            CSMsgRequireGetGroupPrayReward req = new CSMsgRequireGetGroupPrayReward();
            req.m_ucRewardType = (byte)m_nIndex;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_PRAY_REWARD, new object[] { req });
        }

        // Closes right after sending, without waiting for a server reply.
        Close(null);

    }

    /// <summary>
    /// Maps item ID to count. m_ItemUIInfos maps each spawned icon to its item ID, so the next call
    /// can destroy the icons.
    /// </summary>
    public Dictionary<int, int> m_ItemInfos = new Dictionary<int, int>();
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();
    public void InitItemInfos(int nItemID)
    {
        CData_Present_Element element = CData_Present.GetInstance().GetValue_ByItemId(nItemID);
        // On a failed lookup the previous icons stay on screen.
        if (element.GetError())
        {
            return;
        }
        //读道具信息
        m_ItemInfos.Clear();
        // Only the first slot is added without a check. A later slot whose ID is already present
        // is skipped, so its count is dropped rather than summed. Empty slots that share ID 0
        // collapse into one key.
        m_ItemInfos.Add(element.m_ItemID1, element.m_ItemNums1);
        if (!m_ItemInfos.ContainsKey(element.m_ItemID2))
        {
            m_ItemInfos.Add(element.m_ItemID2, element.m_ItemNums2);
        }
        if (!m_ItemInfos.ContainsKey(element.m_ItemID3))
        {
            m_ItemInfos.Add(element.m_ItemID3, element.m_ItemNums3);
        }
        if (!m_ItemInfos.ContainsKey(element.m_ItemID4))
        {
            m_ItemInfos.Add(element.m_ItemID4, element.m_ItemNums4);
        }
        if (!m_ItemInfos.ContainsKey(element.m_ItemID5))
        {
            m_ItemInfos.Add(element.m_ItemID5, element.m_ItemNums5);
        }

        //移除原显示的道具
        foreach (GameObject key in m_ItemUIInfos.Keys)
        {
            UnityEngine.Object.Destroy(key);
        }
        // Cleared after the loop because a dictionary cannot be changed while it is enumerated.
        m_ItemUIInfos.Clear();

        #region 显示道具
        float Scale = 1.0f;
        float fIcon = 100.0f * Scale;        // icon size
        float fSpace = 20.0f;
        int Count = m_ItemInfos.Count;
        // ID 0 is a placeholder, so it is left out of the layout count.
        if (m_ItemInfos.ContainsKey(0)) //因为id=0的作用相当于占位符,所以0也不显示
        {
            Count--;
        }
        //算起始坐标
        float posX = -Count / 2 * fIcon - ((Count - 1) / 2) * fSpace;
        int IconIndex = 0;

        foreach (KeyValuePair<int, int> kv in m_ItemInfos)
        {
            //道具ID=0 或超过5个道具则不会被添加
            if (kv.Key == 0
                || IconIndex >= 5)
            {
                continue;
            }

            // The icon is taken from the prefab pool and placed under the item anchor. Each next
            // icon moves 120 units right.
            GameObject mgameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            mgameObject.transform.parent = m_GetTaskDailyAwardInfo.m_GameObject_ItemPos.transform;
            mgameObject.transform.localScale = new Vector3(Scale, Scale, Scale);
            mgameObject.transform.localPosition = new Vector3(posX + (fSpace + fIcon) * IconIndex, 0, 0);

            mgameObject.SetActive(true);

            m_ItemUIInfos.Add(mgameObject, kv.Key);
            mgameObject.AddComponent<UIEquipPro>().SetItemPro(kv.Key);
            mgameObject.GetComponent<UIEquipPro>().ShowNum(kv.Value, true);

            UILabel name = mgameObject.transform.FindChild("m_name").GetComponent<UILabel>();
            name.text = CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_ItemName;
            mgameObject.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_Quality.ToString();

            // Pressing shows the item tip and releasing closes it; see IconPress.
            UIEventListener.Get(mgameObject).onPress = IconPress;

            mgameObject.transform.FindChild("m_name").gameObject.SetActive(true);
            mgameObject.transform.FindChild("qualityeffect").gameObject.SetActive(true);

            IconIndex++;
        }
        #endregion
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // Reads the item ID from the UIEquipPro that InitItemInfos added to the icon.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            //关闭Tip
            ShowTip.Instance.Close();
        }
    }

    public void Close(GameObject go)
    {
        // Also used as the close button's click handler, so go is ignored. It closes any open item
        // tip along with the panel.
        DeActive();
        ShowTip.Instance.Close();
    }
}
