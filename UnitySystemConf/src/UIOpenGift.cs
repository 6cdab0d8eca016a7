/*
 * Shows one gift pack from the player's bag and lets the player open it. After activation, Create
 * takes the widget references from UI_OpenGiftUI and hooks the close, open and icon-press
 * handlers, on first creation only. UpdateGiftData then rebuilds m_GiftData from the bag, and
 * RefreshPanel shows the first entry that has item data, recording its ID in m_curGiftID for
 * OpenGift and IconPress. With nothing to show, the panel deactivates itself. OpenGift picks the
 * next step from the present record's type: another panel, or a use-item request to the server.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 开礼包界面
/// </summary>
class UIOpenGift : UIBasePanel
{
    #region Data
    public UI_OpenGiftUI m_OpenGiftScript = null;
    public GameObject m_Button_OpenGift = null;
    public GameObject m_Button_Close = null;
    public UILabel m_Label_GiftNum = null;
    public UILabel m_Label_GiftName = null;
    public UISprite m_Sprite_Giftqualiity = null;
    public UISprite m_Sprite_GiftIcon = null;
    public GameObject m_GameObject_GiftTipsPos = null;

    /// <summary>
    /// Stays -1 until RefreshPanel picks a gift to show.
    /// </summary>
    private int m_curGiftID = -1;
    /// <summary>
    /// Maps item ID to the count held in the bag.
    /// </summary>
    public Dictionary<int, int> m_GiftData = new Dictionary<int, int>();
    #endregion
    #region Panel

    public UIOpenGift(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
        bHistory = false;
	}

	public override void Active(object arg)
	{
        base.Active(arg);
	}

    bool bInitScreenAdapt = false;
    Vector3 frameObjVec3;

    public override void SetScreenAdapt()
    {
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Adaptation is skipped when full screen is off and camera FOV adaptation is on.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        // The starting position is captured once, so repeated calls offset from that base instead
        // of adding up. For example, base x 100 with delta 20 gives 120 every time, not 140 on the
        // second call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float _posx = frameObjVec3.x + screenAdapt.m_fAdaptDeltaX;
        float _posy = frameObjVec3.y + screenAdapt.m_fAdaptDeltaY;
        float _posz = frameObjVec3.z;

        frameObj.transform.localPosition = new Vector3(_posx, _posy, _posz);
    }

    /// <summary>
    /// 创建完成后显示界面
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();

        UpdateGiftData();
        RefreshPanel();
    }

    /// <summary>
    /// 反激活
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
    }
    #endregion
    #region Override

    /// <summary>
    /// 创建对象
    /// </summary>
    private void Create()
    {
        if (!BeCreate)
        {
            if (frameObj == null)
                return;

            m_OpenGiftScript = frameObj.GetComponent<UI_OpenGiftUI>();
            if (m_OpenGiftScript == null)
                return;

            m_Button_OpenGift = m_OpenGiftScript.m_Button_OpenGift;
            m_Button_Close = m_OpenGiftScript.m_Button_Close;
            m_Label_GiftNum = m_OpenGiftScript.m_Label_GiftNum;
            m_Label_GiftName = m_OpenGiftScript.m_Label_GiftName;
            m_Sprite_Giftqualiity = m_OpenGiftScript.m_Sprite_Giftqualiity;
            m_Sprite_GiftIcon = m_OpenGiftScript.m_Sprite_GiftIcon;
            m_GameObject_GiftTipsPos = m_OpenGiftScript.m_GameObject_GiftTipsPos;
            //刷新面板数据---------------
            UIEventListener.Get(m_Button_Close).onClick = Close;
            UIEventListener.Get(m_Button_OpenGift).onClick = OpenGift;
            UIEventListener.Get(m_Sprite_GiftIcon.gameObject).onPress = IconPress;
            SetScreenAdapt();
        }

    }

    #endregion
    #region Function

    /// <summary>
    /// 更新所有礼包
    /// </summary>
    public void UpdateGiftData()
    {
        // Rebuilt from scratch on each activation, so counts reflect the bag at that moment.
        m_GiftData.Clear();
        // First pass: bag items that have a present record of type 3.
        foreach (var item in UnitySystemConf.SystemData.m_BagData)
        {
            var itemModel = CData_Present.GetInstance().GetValue_ByItemId(item.Key);
            if (itemModel.GetError())
                continue;
            if (itemModel.m_Type != 3)
                continue;

            // 加入礼包组
            if(!m_GiftData.ContainsKey(item.Key))
                m_GiftData.Add(item.Key, item.Value);
        }

        // Second pass: bag items whose item record has type 8. The ContainsKey check keeps an item
        // that matched both passes from being added twice.
        foreach (var item in UnitySystemConf.SystemData.m_BagData)
        {
            var itemModel = CData_Item.GetInstance().GetValue_ByItemID(item.Key);
            if (itemModel.m_Type != 8)
                continue;

            // 加入礼包组
            if (!m_GiftData.ContainsKey(item.Key))
                m_GiftData.Add(item.Key, item.Value);
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshPanel()
    {
        // Dictionary enumeration order is not guaranteed, so when several gifts qualify, the code
        // does not fix which one is shown.
        foreach (var item in m_GiftData)
        {
            var playItem = CData_Item.GetInstance().GetValue_ByItemID(item.Key);
            if (playItem != null)
            {
                var itemModel = playItem as CData_Item_Element;
                // 设置显示
                m_Sprite_GiftIcon.spriteName = itemModel.m_Icon;
                // The quality sprite name adds the quality number to a prefix; quality 4 gives
                // "iconquality_4".
                m_Sprite_Giftqualiity.spriteName = "iconquality_" + itemModel.m_Quality;
                m_Label_GiftName.text = itemModel.m_ItemName;
                m_curGiftID = item.Key;
                m_Label_GiftNum.text = item.Value.ToString();
                // Returns after the first gift that has item data; only that one is displayed.
                return;
            }
        }

        // 没有礼包关闭界面
        DeActive();
    }

    #endregion
    #region Click
    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="obj"></param>
    public void Close(GameObject obj)
    {
        DeActive();
    }

    /// <summary>
    /// 开礼包
    /// </summary>
    /// <param name="obj"></param>
    public void OpenGift(GameObject obj)
    {
        var itemModel = CData_Present.GetInstance().GetValue_ByItemId(m_curGiftID);
        if (itemModel.GetError())
            return;

        // 道具类模块
        if (itemModel.m_Type == 2)
        {
            var showInfo = new CPackageView.PackageShowInfo();
            showInfo.itemId = itemModel.m_ItemId;
            showInfo.bBag = true;
            Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, showInfo);
            return;
        }
        else if (itemModel.m_Type == 3)
        {
            // 主界面天才技能礼包礼包
            Mgr.UI.Active(FrameID.FRAME_ANDUYABOX, m_curGiftID);
        }
        else
        {
            var req = new C2SMsgUseItem();
            // The main hero ID is cast to a byte, and the gift ID to uint, to fit the message
            // fields.
            req.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
            req.m_usUseCount = 1;
            req.m_uiItemID = (uint)m_curGiftID;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, req);
        }
    }

    /// <summary>
    /// 长按配件icon说明
    /// </summary>
    /// <param name="go"></param>
    /// <param name="bIsPress"></param>
    public void IconPress(GameObject go, bool bIsPress)
    {
        // A press shows the item tip anchored at the tips position; releasing the press closes it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(m_curGiftID, DescTipType.Item,
                m_GameObject_GiftTipsPos.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    #endregion
}
