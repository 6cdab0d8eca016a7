/*
 * Builds a full-screen shop directory panel. When the view initialises, it indexes CData_ShopBrush
 * rows by their entrance number. Each time activation completes, it lays out one tile per indexed
 * entrance in ascending m_EntranceOrder. A tile shows a title, an icon, a red point and a lock
 * text; CheckCanOpen turns player level, a finished war stage or union membership into 0 or a
 * message ID. Clicking a tile routes to the matching shop panel, or shows that message as a tip
 * when the shop is locked. DeActive destroys all tiles and clears the per-tile maps, so the next
 * activation rebuilds them from dicShops, which stays filled.
 */
using System.Collections.Generic;
using UnityEngine;

class CShopMgr : UIBasePanel
{
    /// <summary>
    /// Members double as shop entrance numbers. AddShopUI casts the enum to int to look it up in
    /// dicShops, and OnBtnChoose casts the stored int back, so member order lines up with the
    /// config's m_ShopEntrance values (ST_Common = 0, ST_PVP = 1, and so on).
    /// </summary>
    public enum enShopType
    {
        ST_Common,

        ST_PVP,

        ST_SpringHunter,

        ST_BattleSkill,

        ST_Hunter,

        ST_MorePVP,

        ST_Union,

        ST_EquipShop,

        ST_PVPShopNew,

        ST_Max
    };

    /// <summary>
    /// Component on the panel's root object, fetched in InitView; SetScreenAdapt does nothing while
    /// it is null.
    /// </summary>
    public UI_ShopAllListUI m_UIInfo = null;

    /// <summary>
    /// Static and overwritten by each AddShopUI call and by OnBtnChoose, so it refers only to the
    /// last tile touched.
    /// </summary>
    private static UI_ShopAllListInfoUI m_uiInfo;

    /// <summary>
    /// Count of tiles placed since the last ClearData; it sets the grid position of the next tile.
    /// </summary>
    private int m_nUIListInfoNum = 0;

    /// <summary>
    /// 是否初始化屏幕
    /// </summary>
    bool bInitScreenAdapt = false;

    /// <summary>
    /// The top title's original local position, captured once so the adapt offset is applied to it
    /// and not to an already shifted value.
    /// </summary>
    private Vector3 m_TopBGVec3;

    /// <summary>
    /// Tile root → shop id; its keys are the objects ClearData destroys.
    /// </summary>
    Dictionary<GameObject, int> dicShopInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Click target → shop id, read by OnBtnChoose to learn which tile was pressed.
    /// </summary>
    Dictionary<GameObject, int> dicShopBtnInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Entrance number → first CData_ShopBrush row seen with that entrance. Filled in InitView and
    /// not emptied by ClearData.
    /// </summary>
    Dictionary<int, CData_ShopBrush_Element> dicShops = new Dictionary<int, CData_ShopBrush_Element>();

    /// <summary>
    /// Red-point object → shop id, scanned by OnBtnChoose to read whether that tile's red point is
    /// showing.
    /// </summary>
    Dictionary<GameObject, int> dicShopRedPic = new Dictionary<GameObject, int>();

    public CShopMgr(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        // Tiles are torn down on every deactivation, which keeps ShowUI from stacking a second set
        // on the next activation.
        ClearData();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = this.FrameObj.GetComponent<UI_ShopAllListUI>();
        SetScreenAdapt();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClosed;
        Dictionary<int, CData_ShopBrush_Element> dic = CData_ShopBrush.GetInstance().GetAll();
        foreach (var result in dic.Values)
        {
            int entrance = result.m_ShopEntrance;
            // Later rows whose entrance is already present are skipped, so each entrance keeps the
            // first row in the table's enumeration order.
            if (!dicShops.ContainsKey(entrance))
                dicShops.Add(entrance, result);
        }
    }

    void OnBtnClosed(GameObject go)
    {
        // Lets the city main panel refresh its shop red point before this panel closes, but only
        // if that panel is active.
        UI_CityMainLogic firstPanel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (firstPanel.Actived)
            firstPanel.RefreshShopRed();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, UISceneLoading.Instance.MainCitySceneName);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null) return;

        // 屏幕适配操作
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No adjustment is made when the layout is not full screen and camera FOV adaptation is in
        // use.
        if (screenAdapt.m_bUseFullScreen == false
            && screenAdapt.m_bUseCameraFov == true)
        {
            return;
        }

        // Capturing the base position once keeps repeated calls from drifting. With an original y
        // of 300 and m_fAdaptDeltaY of 20, the title sits at 320 after every call, not 320, 340,
        // 360.
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }
        float fXPos = m_TopBGVec3.x;
        float fYPos = m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
        float fZPos = m_TopBGVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(fXPos, fYPos, fZPos);
    }

    private void ShowUI()
    {
        // Resets the resource bar to no special coin; OnBtnChoose sets a shop-specific coin when a
        // shop is picked.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        Dictionary<int, int> dicByOrder = new Dictionary<int, int>();
        foreach (var result in dicShops.Values)
        {
            // Keys cannot collide here because dicShops holds one row per entrance.
            dicByOrder.Add(result.m_ShopEntrance, result.m_EntranceOrder);
        }
        if (dicByOrder.Count > 0)
        {
            List<KeyValuePair<int, int>> arrDict = new List<KeyValuePair<int, int>>(dicByOrder);
            // Sorts ascending by m_EntranceOrder. For example, orders ST_PVP:2, ST_Common:5,
            // ST_Union:1 place the tiles as Union, PvP, Common.
            arrDict.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
            {
                return s1.Value.CompareTo(s2.Value);
            });
            foreach (var result in arrDict)
            {
                // The entrance number is cast back to enShopType; AddShopUI ignores any value with
                // no dicShops entry.
                AddShopUI((enShopType)result.Key);
            }
        }
    }

    void ClearData()
    {
        m_nUIListInfoNum = 0;
        foreach (var result in dicShopInfos.Keys)
        {
            // Only tile roots are destroyed. The other two maps hold objects reached through each
            // tile's UI component and are just emptied.
            GameObject.Destroy(result);
        }
        dicShopInfos.Clear();
        dicShopBtnInfos.Clear();
        dicShopRedPic.Clear();
    }

    // 新增万能商店
    void AddShopUI(enShopType enst)
    {
        int nShopId = (int)enst;
        if (dicShops.ContainsKey(nShopId))
        {
            GameObject ShopInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopAllListInfo, null);
            m_uiInfo = ShopInfo.GetComponent<UI_ShopAllListInfoUI>();
            // 配置父类型
            ShopInfo.transform.parent = m_UIInfo.m_ShopList.transform;
            ShopInfo.transform.localScale = Vector3.one;
            // Lays tiles out in three columns 300 units apart, with rows 180 units down. The fifth
            // tile (count 4) lands at (300, -180) and the seventh (count 6) at (0, -360).
            ShopInfo.transform.localPosition = new Vector3(300 * (m_nUIListInfoNum % 3), -180 * (m_nUIListInfoNum / 3));
            ShopInfo.SetActive(true);
            // Incremented after positioning, so the first tile sits at (0, 0).
            ++m_nUIListInfoNum;
            // 具体信息
            m_uiInfo.m_Label_ShopName.text = dicShops[nShopId].m_TitleText;
            m_uiInfo.m_Background_ShopIcon.spriteName = dicShops[nShopId].m_TitlePic;

            // The red point shows only when UIShop reports one for this source and the shop is
            // unlocked. The enum is cast straight to UIShop.ShopSource, so the two enums are used
            // as numerically aligned.
            m_uiInfo.m_Sprite_RedPoint.gameObject.SetActive(UIShop.RedPointShow((UIShop.ShopSource)enst) && CheckCanOpen(enst) == 0);
            dicShopRedPic.Add(m_uiInfo.m_Sprite_RedPoint.gameObject, nShopId);
            m_uiInfo.m_Label_LockDec.gameObject.SetActive(!(CheckCanOpen(enst) == 0));
            // CheckCanOpen returns 0 when the shop is open, otherwise a message ID. The looked-up
            // text becomes the lock label; a lookup error leaves the label's existing text.
            CData_ShowMessage_Element resultCData = CData_ShowMessage.GetInstance().GetValue_ByID((int)CheckCanOpen(enst));
            if (!resultCData.GetError())
            {
                m_uiInfo.m_Label_LockDec.text = resultCData.m_Message;
            }
            dicShopInfos.Add(ShopInfo, nShopId);
            dicShopBtnInfos.Add(m_uiInfo.m_Button_Shop, nShopId);
            // Every tile shares one handler, which tells tiles apart through dicShopBtnInfos.
            UIEventListener.Get(m_uiInfo.m_Button_Shop).onClick = OnBtnChoose;
        }
    }

    /// <summary>
    /// Returns 0 when the shop may be opened, else the ShowMessage ID explaining the lock. A level
    /// 9 player gets 13001 for both ST_PVP and ST_PVPShopNew, while level 10 gets 0. ST_Common,
    /// ST_Max and unlisted values always return 0.
    /// </summary>
    public int CheckCanOpen(enShopType enst)
    {
        int nRetError = 0;
        switch (enst)
        {
            case enShopType.ST_Common:
                break;
            case enShopType.ST_PVP:
                if (UnitySystemConf.SystemData.m_ucLevel < 10)
                {
                    nRetError = 13001;
                }
                break;
            case enShopType.ST_SpringHunter:
                if (UnitySystemConf.SystemData.m_ucLevel < 25)
                {
                    nRetError = 13002;
                }
                break;
            case enShopType.ST_BattleSkill:
                // Unlocks only once the WarEnter panel's CheckFinished reports entry 1013 as
                // finished.
                if (!Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013))
                {
                    nRetError = 13003;
                }
                break;
            case enShopType.ST_Hunter:
                if (UnitySystemConf.SystemData.m_ucLevel < 28)
                {
                    nRetError = 13004;
                }
                break;
            case enShopType.ST_MorePVP:
                if (UnitySystemConf.SystemData.m_ucLevel < 18)
                {
                    nRetError = 13005;
                }
                break;
            case enShopType.ST_Union:
                // Locked while the player has no union info.
                if (UnitySystemConf.SystemData.m_UnionInfo == null)
                {
                    nRetError = 13006;
                }
                break;
            case enShopType.ST_EquipShop:
                if (UnitySystemConf.SystemData.m_ucLevel < 35)
                {
                    nRetError = 13007;
                }
                break;
            case enShopType.ST_PVPShopNew:
                if (UnitySystemConf.SystemData.m_ucLevel < 10)
                {
                    nRetError = 13001;
                }
                break;
            case enShopType.ST_Max:
                break;
            default:
                break;
        }
        return nRetError;
    }

    void OnBtnChoose(GameObject go)
    {
        // go must be a button registered by AddShopUI, since the dictionary indexer throws for
        // unknown keys.
        int nShopType = dicShopBtnInfos[go];
        bool IsRed = false;
        m_uiInfo = go.GetComponent<UI_ShopAllListInfoUI>();
        // Reads the current visibility of this shop's red point; IsRed stays false if none was
        // registered.
        foreach (var result in dicShopRedPic)
        {
            if (result.Value == nShopType)
            {
                IsRed = result.Key.activeSelf;
                break;
            }
        }
        // The lock is checked again at click time, against the player's current level, stage and
        // union state.
        if (CheckCanOpen((enShopType)nShopType) == 0)
        {
            // For the UIShop-based shops, the source is set on the shared UIShop panel before that
            // panel is activated.
            switch ((enShopType)nShopType)
            {
                case enShopType.ST_Common:
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.Common;
                    Mgr.UI.Active(FrameID.FRAME_SHOP);
                    // ShowRed's first argument is a per-shop index handed to
                    // StaticMethod.SetOpenShopTime. The values used here are 0, 3, 4, 5, 6, 7 and
                    // 8.
                    ShowRed(0, IsRed);
                    break;
                case enShopType.ST_PVP:
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvP;
                    Mgr.UI.Active(FrameID.FRAME_SHOP);
                    ShowRed(3, IsRed);
                    break;
                case enShopType.ST_SpringHunter:
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.SpringHuntingShop;
                    Mgr.UI.Active(FrameID.FRAME_SHOP);
                    ShowRed(4, IsRed);
                    break;
                case enShopType.ST_BattleSkill:
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HardChallengeShop;
                    Mgr.UI.Active(FrameID.FRAME_SHOP);
                    ShowRed(5, IsRed);
                    break;
                case enShopType.ST_Hunter:
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HunterShop;
                    Mgr.UI.Active(FrameID.FRAME_SHOP);
                    ShowRed(6, IsRed);
                    break;
                case enShopType.ST_MorePVP:
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvPMoreHero;
                    Mgr.UI.Active(FrameID.FRAME_SHOP);
                    ShowRed(7, IsRed);
                    break;
                case enShopType.ST_Union:
                    // These three shops close this panel first, which also destroys its tiles,
                    // before another panel or a request takes over. The equip and new PvP shops do
                    // not call ShowRed.
                    DeActive();
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Union);
                    Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
                    ShowRed(8, IsRed);
                    break;
                case enShopType.ST_EquipShop:
                    DeActive();
                    Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP);
                    break;
                case enShopType.ST_PVPShopNew:
                    DeActive();
                    Mgr.UI.Active(FrameID.FRAME_PVPSHOPNEW);
                    break;
                case enShopType.ST_Max:
                    break;
                default:
                    break;
            }
        }
        else
        {
            // A locked shop shows a tip built from the same message ID that CheckCanOpen returned.
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)CheckCanOpen((enShopType)nShopType), null);
        }
    }

    public void ShowRed(int nShopType, bool RedActive)
    {
        // Records the open time only when the red point was visible, so opening a shop with no red
        // point leaves the stored time unchanged.
        if (RedActive)
        {
            StaticMethod.SetOpenShopTime(nShopType);
        }
    }
}
