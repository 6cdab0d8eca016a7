/*
 * Popup panel that shows the reward item of one treasure. Active takes the treasure id, hides the
 * frame and starts a 0.2-second countdown; Update runs it down, then shows the frame and the icon.
 * InitView creates the pooled item icon with a UIEquipPro component and hooks up the confirm
 * button. RefreshView fills that icon from the treasure's config entries, or closes the panel when
 * there are none. Confirming closes the panel and, if IsItemEnoughForUpgrade returns 0 for the
 * currently activated treasure, tells the Treasure panel to refresh its state.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

class GetItemNew : UIBasePanel
{
	int m_treasureID = 0;
	UI_GetItemNewUI m_uiGetItemNew;
	GameObject m_treasureItemIcon = null;
    private float m_delayTm = 0;
    private float m_curDelayTm = 0;
    private float m_delay = 0.2F;
	
	public GetItemNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
	: base(id, resName, impower)
	{
	}
	
	public override void Active (object arg)
	{
		// arg must be a boxed int or the cast throws InvalidCastException; the id is stored before
		// base.Active so anything that call triggers reads the new one.
		m_treasureID = (int)arg;
		base.Active(arg);
        frameObj.SetActive(false);
        m_delayTm = m_delay;
	}
	
	protected override void InitView()
	{
		base.InitView();
		m_uiGetItemNew = FrameObj.GetComponent<UI_GetItemNewUI>();
		
		m_treasureItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uiGetItemNew.m_RewardPos);
		m_treasureItemIcon.AddComponent<UIEquipPro>();
		UIEventListener.Get(m_uiGetItemNew.m_Button_Confirm).onClick = OnButtonConfirmClicked;
	}
	
	public void OnButtonConfirmClicked(GameObject go)
	{
		DeActive();
		
		int activatedTreasureID = TreasureData.GetInstance().GetCurActivateTreasure();
		int availableNum = TreasureData.GetInstance().IsItemEnoughForUpgrade(activatedTreasureID);
		
		if(availableNum == 0)
		{
			Treasure treasurePanel = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE);
			treasurePanel.RefreshToProperTreasureState();
		}

	}
	
	public override void DeActive()
	{	
		base.DeActive();
	}
	
	public override void Update()
	{
		base.Update();
		//延迟0.2秒显示
        if (m_delayTm > 0)
        {
            m_delayTm -= Time.deltaTime;
            // Runs once, because after the countdown reaches zero the outer check fails on later
            // frames. With 0.1-second frames, 0.2 drops to 0.1 and then to 0, so the frame shows
            // on the second update.
            if (m_delayTm <= 0)
            {
                frameObj.SetActive(true);
                // Unity's bool conversion also treats a destroyed icon as false.
                if (m_treasureItemIcon)
                {
                    m_treasureItemIcon.SetActive(true);
                }
            }
        }
	}
	
	public override void RefreshView()
	{
		Dictionary<int, CData_Treasure_Element> tmpDic = CData_Treasure.GetInstance().GetValue_ByTreasureID(m_treasureID);
        if (tmpDic.Count == 0)
        {
            DeActive();
            return;
        }
        // Reads the entry whose key equals the entry count, for example key 3 when there are three
        // entries, not the third item in enumeration order.
        int itemId = tmpDic[tmpDic.Count].m_RewardID;
        int Num = tmpDic[tmpDic.Count].m_Num;
		
		UIEquipPro item_pro = m_treasureItemIcon.GetComponent<UIEquipPro>();
		if (item_pro)
        {
            item_pro.SetItemPro(itemId);
            item_pro.ShowNum(Num);
        }
		
		base.RefreshView();
	}
}
