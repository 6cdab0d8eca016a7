/*
 * Shows a recharge-reward panel: how much has been added against the amount the well entry (type
 * 2, ID 1) requires, the reward items, and a "notice today" toggle. InitView binds the buttons and
 * builds one icon per reward item, taking the list from the CBusAct panel. Active then calls
 * ShowUI, which picks one of three states: recharge, claim, or already received. Claiming sends a
 * server request; the panel does not change itself afterwards. Closing also pops step 2 of the
 * city main logic.
 */
using UnityEngine;
using System.Collections.Generic;

class CBusAcDayRecharge : UIBasePanel
{
    UI_BusAcDayRechargeUI m_UIInfo;

    public CBusAcDayRecharge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
         :base(id, resName, impower)  
    {
       
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        ShowUI();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusAcDayRechargeUI>();
        // The handlers are bound once here, and InitView runs before Active, so ShowUI can use
        // m_UIInfo.
        UIEventListener.Get(m_UIInfo.m_Button_GotItem).onClick = OnBtnGet;
        UIEventListener.Get(m_UIInfo.m_Button_Recharge).onClick = OnBtnRecharge;
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;
        
        Dictionary<int, int> dicItemInfo = new Dictionary<int, int>();
        // The item list comes from the open CBusAct panel, queried with the same type 2 and ID 1
        // that ShowUI and OnBtnGet use.
        CBusAct busact = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
        dicItemInfo = busact.GetItemInfosByDay(2, 1);

        int nIndex = 0;
        foreach (KeyValuePair<int, int> kvp in dicItemInfo)
        {
            // An entry with item ID 0 is skipped and does not advance nIndex. For example, entries
            // {0, A, B} place A at offset 0 and B at offset 100.
            if (kvp.Key == 0)
            {
                continue;
            }
            
            GameObject item_icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            item_icon.transform.parent = m_UIInfo.m_GetItem_Pos.transform;
            float scal = 0.9f;
            item_icon.transform.localScale = new Vector3(scal,scal,scal);
            item_icon.transform.localPosition = new Vector3(item_icon.transform.position.x + 100 * nIndex, item_icon.transform.position.y, 0);
            item_icon.SetActive(true);
            item_icon.AddComponent<UIEquipPro>().SetItemPro(kvp.Key);
            item_icon.GetComponent<UIEquipPro>().ShowNum(kvp.Value);

            item_icon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(kvp.Key).m_ItemName;
            // The quality background sprite name is the prefix plus the item's quality value. For
            // example, quality 3 gives "iconqualitybg_3".
            item_icon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(kvp.Key).m_Quality;

            // Pressing an icon shows its tooltip and releasing it closes the tooltip (see
            // IconPress).
            UIEventListener.Get(item_icon).onPress = IconPress;

            item_icon.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            ++nIndex;
        }
    }

    void OnBtnClose(GameObject go)
    {
        DeActive();   
    }

    public override void DeActive()
    {
        base.DeActive();
        UI_CityMainLogic.Instance().PopOutStep(2);
    }

    public bool bCanGetReward()
    {
        CData_BusActWell_Element data = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(2, 1);
        if (data.GetError())
        {
            return false;
        }

        // Returns false when the config entry is missing. Otherwise it is true once the added gold
        // reaches the requirement; for example, 500 required and 600 added gives true.
        return data.m_ConNum <= SystemGlobal.m_activity.m_iAddGold;
    }

    public void OnBtnNoticeToday(GameObject go)
    {
        bool bState = m_UIInfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        // Passes 1 when the notice sprite is visible and 0 when it is hidden.
        // ShowNoticeTodayBtnState then re-reads the stored flag, so the sprite follows whatever
        // value was saved.
        UI_CityMainLogic.Instance().RestPopOutFlag(1, bState ? 1 : 0);
        ShowNoticeTodayBtnState();
    }

    public void ShowNoticeTodayBtnState()
    {
        bool bState = UI_CityMainLogic.Instance().GetPopOutFlag(1);
        m_UIInfo.m_Sprite_NoticeToday.gameObject.SetActive(!bState);
    }

    public bool bHasGotReward()
    {
        // Returns true while bit 0 of activity flag entry 1 is clear. ShowUI shows the claim
        // button in that case.
        return !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[1], 0ul);
    }

    public void ShowUI()
    {
        ShowNoticeTodayBtnState();
        m_UIInfo.m_Label_num.text = SystemGlobal.m_activity.m_iAddGold.ToString();
        CData_BusActWell_Element data = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(2, 1);
        if (data.GetError())
        {
            // On a missing config entry only the added-gold label is refreshed. The required label
            // and the buttons keep their previous state.
            return;
        }

        m_UIInfo.m_Label_num2.text = data.m_ConNum.ToString();

        // All three state widgets are hidden first, so exactly one is shown afterwards even when
        // the panel is shown again.
        m_UIInfo.m_Button_GotItem.SetActive(false);
        m_UIInfo.m_Button_Recharge.SetActive(false);
        m_UIInfo.m_Sprite_ItemGot.gameObject.SetActive(false);
        bool bHasGot = bHasGotReward();
        if (data.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
        {
            m_UIInfo.m_Button_Recharge.SetActive(true);
        }
        else if (bHasGot)
        {
            m_UIInfo.m_Button_GotItem.SetActive(true);
        }else
        {
            m_UIInfo.m_Sprite_ItemGot.gameObject.SetActive(true);
        }
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            int itemTid = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
            ShowTip.Instance.Start(itemTid, DescTipType.Item, go.transform, true);
            return;
        }

        ShowTip.Instance.Close();
    }

    public void OnBtnGet(GameObject go)
    {
        C2SMsgReqBusActReward req = new C2SMsgReqBusActReward();
        req.m_ucType = 2;
        req.m_ucWellID = 1;
        object[] param = { req };
        // Sends the request with message ID 1185. The panel does not refresh its buttons here.
        AppInvoker.CallServer(1185, param);
    }
    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }
}
