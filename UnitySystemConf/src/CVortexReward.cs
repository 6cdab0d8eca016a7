/*
 * Popup for one Vortex star reward box: it shows the title, the items the box grants and whether
 * the box can be claimed, and sends the claim request. Active takes an object array of reward id,
 * world id and box state, and RefreshView then fills the title, items and button from those
 * values. Confirm sends MSG_C2S_RECEIVE_STAR_AWARD_REQ with the reward id. ReceiveMsgGetReward
 * asks CVortex to reload its pass data and closes this popup if it is still open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CVortexReward : UIBasePanel
{
    public UI_Vortex_GetRewardUI m_UIInfo;
    
    private int _curRewardId;
    private int _curWorldId;
    /// <summary>
    /// Decides the button layout: Get means already claimed, and CanGet enables Confirm.
    /// </summary>
    private CVortex.boxState _boxState;
    private List<GameObject> _itemList = new List<GameObject>();
    
    public CVortexReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
        bFullScreenUI = false;
    }
    
    public override void Active(object arg)
    {
        if (arg != null)
        {
            // Expects object[] {rewardId, worldId, state}. The state is unboxed as int and then
            // cast to CVortex.boxState.
            object[] args = (object[])arg;
            _curRewardId = (int)args[0];
            _curWorldId = (int)args[1];
            _boxState = (CVortex.boxState)((int)args[2]);
        }
        base.Active(arg);
    }
    
    public override void DeActive()
    {
        base.DeActive();
        foreach (GameObject item in _itemList)
        {
            UnityEngine.Object.Destroy(item);
        }
        _itemList.Clear();
    }
    
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_Vortex_GetRewardUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnClickConfirm;
        // A tap on the background or on m_TuchOpen closes the popup without claiming.
        UIEventListener.Get(m_UIInfo.m_Sprite_BackGround.gameObject).onClick = OnBtnClickClosed;
        UIEventListener.Get(m_UIInfo.m_TuchOpen).onClick = OnBtnClickClosed;
        SetScreenAdapt();
    }
    
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }
    
    public override void RefreshView()
    {
        base.RefreshView();
        RefreshTitle();
        RefreshReward();
        RefreshButton();
    }

	public override void Update()
	{
		base.Update();
	}

    private void OnBtnClickClosed(GameObject go)
    {
        DeActive();
    }
    
    private void OnBtnClickConfirm(GameObject go)
    {
        SendMsgGetReward();
    }
    
    public void SendMsgGetReward()
    {
        C2SMsgReceiveStarAward_Req getStarAward = new C2SMsgReceiveStarAward_Req();
        // The server receives the reward id as an unsigned index.
        getStarAward.m_ucIndex = (uint)_curRewardId;
        object[] param = new object[] { getStarAward };
        AppInvoker.CallServer((ushort)MSG_MACRO.MSG_C2S_RECEIVE_STAR_AWARD_REQ, param);
    }
    
    public void ReceiveMsgGetReward(int id)
    {
        Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX).SendMsgGetPassData();
        // The m_UIInfo check skips closing when the view was never built, and activeSelf skips it
        // when the popup is already closed.
        if (m_UIInfo != null && FrameObj.activeSelf)
        {
            DeActive();
        }
    }
    
    private void RefreshTitle()
    {
        // EctypeVortexText4 is a format string: {0} takes the world's m_EctypeActOpenShow and {1}
        // takes the box's required star count. A missing text entry leaves the label unchanged.
        CData_AttributeName_Element attName = CData_AttributeName.GetInstance().GetValue_ByIndex("EctypeVortexText4");
        if (attName.GetError())
            return;
        CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(_curWorldId);
        CData_EctypeStarReward_Element starReward = CData_EctypeStarReward.GetInstance().GetValue_ByID(_curRewardId);
        m_UIInfo.m_Label_WinNumTitle.text = string.Format(attName.m_Name, worldCfg.m_EctypeActOpenShow, starReward.m_StarNum);
    }
    
    private void RefreshButton()
    {
        // HaveGet shows for a claimed box and NoGet for any other state. Confirm is enabled only
        // in CanGet, and each write is skipped when the value is unchanged.
        bool IsGetReward = _boxState == CVortex.boxState.Get;
        if (m_UIInfo.m_HaveGet.activeSelf != IsGetReward)
        {
            m_UIInfo.m_HaveGet.SetActive(IsGetReward);
        }
        if (m_UIInfo.m_NoGet.activeSelf == IsGetReward)
        {
            m_UIInfo.m_NoGet.SetActive(!IsGetReward);
        }
        bool activeConfirmBtn = !IsGetReward && _boxState == CVortex.boxState.CanGet;
        UIButton btnComp = m_UIInfo.m_Button_Confirm.GetComponent<UIButton>();
        if (btnComp.isEnabled != activeConfirmBtn)
        {
            btnComp.isEnabled = activeConfirmBtn;
        }
    }
    
    private void RefreshReward()
    {
        CData_EctypeStarReward_Element starReward = CData_EctypeStarReward.GetInstance().GetValue_ByID(_curRewardId);
        if (starReward.GetError())
            return;
        // Each Vector2 holds item id in x and count in y. Coin and diamond are added only when
        // nonzero.
        List<Vector2> vItem = new List<Vector2>();
        if (starReward.m_CoinReward != 0)
        {
            vItem.Add(new Vector2((int)Enum_ItemType.Gold, starReward.m_CoinReward));
        }
        if (starReward.m_DiamondReward != 0)
        {
            vItem.Add(new Vector2((int)Enum_ItemType.Diamond, starReward.m_DiamondReward));
        }
        if (starReward.m_ItemReward1.Length >= 2)
        {
            // The reward arrays are flat id,count pairs, so {1001,2,1002,5} adds (1001,2) and
            // (1002,5). They must hold an even number of entries.
            for (int i = 0; i < starReward.m_ItemReward1.Length; i += 2)
            {
                vItem.Add(new Vector2(starReward.m_ItemReward1[i], starReward.m_ItemReward1[i + 1]));
            }
        }
        if (starReward.m_ItemReward2.Length >= 2)
        {
            for (int i = 0; i < starReward.m_ItemReward2.Length; i += 2)
            {
                vItem.Add(new Vector2(starReward.m_ItemReward2[i], starReward.m_ItemReward2[i + 1]));
            }
        }
        GameObject rewardPerfab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        rewardPerfab.AddComponent<UIEquipPro>();
        for (int i = 0; i < vItem.Count; i++)
        {
            int itemId = (int)vItem[i].x;
            int num = (int)vItem[i].y;
            GameObject tempObj = UnityEngine.Object.Instantiate(rewardPerfab) as GameObject;
            tempObj.SetActive(true);
            tempObj.transform.parent = m_UIInfo.m_RewardPos.transform;
            // Icons sit 100 units apart, centred on the anchor, so three items land at x = -100, 0
            // and 100.
            tempObj.transform.localPosition = new Vector3(100 * i - (vItem.Count - 1) * 50, 0, 0);
            tempObj.transform.localScale = Vector3.one;
            UIEquipPro itemPro = tempObj.GetComponent<UIEquipPro>();
            itemPro.SetItemPro(itemId);
            itemPro.ShowNum(num);
            // Press shows the item tip at the icon, and release closes it. itemId and tempObj are
            // per-iteration locals, so each handler keeps its own item.
            UIEventListener.Get(tempObj).onPress = (GameObject o, bool press) =>
            {
                if (press)
                {
                    ShowTip.Instance.Start(itemId, DescTipType.Item, tempObj.transform);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
            _itemList.Add(tempObj);
        }
        UnityEngine.Object.Destroy(rewardPerfab);
    }
}
