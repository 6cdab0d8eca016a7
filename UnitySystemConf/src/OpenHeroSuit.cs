/*
 * Drives the main hero's costume panel. When the panel finishes activating, it does its one-time
 * setup, then builds one list entry for each suit row of the main hero. It shows the selected
 * suit's details and the summed attributes of owned suits, and loads the hero model and effects
 * asynchronously. Ownership comes from a bit flag in system data: bit n set means suit ID n is
 * owned. Button handlers send unlock and wear requests. The *Back methods apply reply messages to
 * system data and to the shared dictionaries. Those dictionaries hold each entry by suit ID and by
 * GameObject, so later visits, clicks and sorting reuse the same entries.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr.Resource;


// 打开英雄时装界面
class OpenHeroSuit : UIBasePanel
{
    /// <summary>
    /// Fetched once in Creat and read by almost every method. It must be set before Show runs, and
    /// SetScreenAdapt returns early while it is null.
    /// </summary>
    public UI_SuitUI m_SuitInfo;

    /// <summary>
    /// Creat treats this being unset as the signal to do its one-time setup, and SuitInterFace
    /// returns early while it is unset.
    /// </summary>
    public GameObject mUI_Suit;

    /// <summary>
    /// Set in Show from the experience table row for the player's current level. ShowCharm treats
    /// any charm level at or above it as full.
    /// </summary>
    public int m_CharmMaxLv;

    /// <summary>
    /// Replaced by CreatModel, destroyed by RefashSuit and Close, and also published to
    /// UIHeroDetailInfo as the current model.
    /// </summary>
    public GameObject m_HeroModel;

    /// <summary>
    /// Used in the load-failure log. CreatModel itself matches loaded objects against the table row
    /// of m_NowSuit, not against this name.
    /// </summary>
    public string m_HeroModelName;

    /// <summary>
    /// Scratch references reassigned on every loop iteration in Show and SuitInterFace. After a
    /// loop they point at the last entry handled, not at the selected one.
    /// </summary>
    public GameObject mUI_SuitInfoUI;
    public UI_SuitInfoUI mUI_SuitInfo;

    //存储按钮及对应的光环索引
    public Dictionary<GameObject, int> m_CharmUpButtenDic = new Dictionary<GameObject, int>();

    //存储套装选中面板对象及ID
    public Dictionary<GameObject, int> m_SuitInfoDic = new Dictionary<GameObject, int>();

    //存储套装panel及ID
    public Dictionary<int, GameObject> m_SuitIDdic = new Dictionary<int, GameObject>();

    //存储已拥有套装panel及ID
    public Dictionary<int, GameObject> m_HaveSuitIDdic = new Dictionary<int, GameObject>();

    //存储已拥有套装panel
    public Dictionary<GameObject, int> m_HaveSuitObjdic = new Dictionary<GameObject, int>();

    //存储品质特效
    public GameObject m_effect_quality = null;

    //判断详细界面按钮是否开启的开关bool值
    public bool m_booBtnCtrl = true;
    /// <summary>
    /// Toggle for the charm property board. True means the next ShowAndCloseCharmPro call opens the
    /// board; false means it closes it.
    /// </summary>
    public bool m_booBtnCharmCtrl = true;

    //当前套装ID
    public int m_NowSuit = 0;
    //当前穿戴套装ID
    public int m_NowSuitOnID = 0;

    /// <summary>
    /// Holds the voice clip that Show starts. While it is non-null no second clip is started, and
    /// this class never clears it.
    /// </summary>
    private GameObject m_music;

    /// <summary>
    /// Found by tag on the first Creat. ChangeSuitBack calls it to refresh the battle heroes, so
    /// that reply handler depends on Creat having run.
    /// </summary>
    private UIMainCity maincity;

    //特效记录
    public List<GameObject> m_EffectList = new List<GameObject>();

    /// <summary>
    /// Passes the frame id, prefab and priority to the base panel and clears bHistory.
    /// </summary>
    public OpenHeroSuit(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }


    // 激活界面
    public override void Active(System.Object arg)
    {
        // Only defers to the base class; the panel's own work happens in ActiveComplete.
        base.Active(arg);
    }


    // 激活完成
    protected override void ActiveComplete()
    {
        // Creat runs first because RefreshShow reads mUI_Suit and m_SuitInfo, which Creat assigns
        // on the first activation.
        Creat();
        base.ActiveComplete();
        RefreshShow();
    }

    //刷新显示
    void RefreshShow()
    {
        // Destroys effect instances that the load callbacks spawned during earlier visits. Entries
        // whose objects are already destroyed compare equal to null in Unity and are skipped, then
        // the list is emptied.
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            if (m_EffectList[i] != null)
                Destroy(m_EffectList[i]);
        }

        m_EffectList.Clear();


        //套装ID
        byte id = UnitySystemConf.SystemData.m_stFashion.m_ucFashionID;

        //解锁的套装
        uint flag = UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion;

        //光环
        byte[] vecLvs = UnitySystemConf.SystemData.m_stFashion.m_vecAura;



        // Builds or reuses the list entries for the equipped suit ID and the ownership flag. It
        // must come before SuitInterFace and RefashSuit, because both look up m_SuitIDdic by suit
        // ID.
        Show(id, vecLvs, flag);

        //将当前界面的UI放到最前面，并且保持市场镜头高度
        UI_CityMainLogic.Instance().MoveMoneyInfo(mUI_Suit.transform);

        // Reselects the equipped suit, shows its details and closes the property board.
        SuitInterFace(null);

        // Starts the asynchronous loads of the equipped suit's model and the quality ring effect.
        // The results arrive later in CreatModel and ShowQualityEffect.
        RefashSuit(UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);
    }


    // 创建
    public void Creat()
    {
        // Once mUI_Suit is set, later activations reuse the same frame object and skip the
        // parenting and tag lookup.
        if (!mUI_Suit)
        {
            // 获取对象
            mUI_Suit = FrameObj;


            m_SuitInfo = mUI_Suit.GetComponent<UI_SuitUI>();


            if (maincity == null)
                maincity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

            // 添加到UI根节点
            Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, frameObj);
            // Runs now that m_SuitInfo exists; calls made before this point return at once.
            SetScreenAdapt();
        }
    }

    /// <summary>
    /// Set once the baseline local positions of the eight widgets below have been captured. Offsets
    /// are always applied to these baselines, so repeated SetScreenAdapt calls never add up.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_Anchor_LeftVec3;
    Vector3 m_Label_SuitTitleVec3;
    Vector3 m_Anchor_Suit_LeftVec3;
    Vector3 m_Anchor_Suit_RightVec3;
    Vector3 m_Label_CharmTitleVec3;
    Vector3 m_Anchor_Charm_LeftVec3;
    Vector3 m_Anchor_Charm_RightVec3;
    Vector3 m_Sprite_LightVec3;
    /// <summary>
    /// Moves the two title labels and the light sprite up by the Y delta, left anchors by +X delta
    /// and right anchors by -X delta. With X delta 20, a left anchor at x = -300 lands at -280 and
    /// a right anchor at 300 lands at 280, so both move 20 toward the centre.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_SuitInfo == null)
            return;

        ScreenAdapt sA = GUIRoot.Instance.GetScreenAdapt();

        // When the screen is not full-screen and camera-FOV adaptation is in use, the layout stays
        // as authored.
        if (!sA.m_bUseFullScreen && sA.m_bUseCameraFov)
            return;

        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            // Captured only on the first adapting call, before any offset has been applied.
            m_Anchor_LeftVec3 = m_SuitInfo.m_Anchor_Left.transform.localPosition;
            m_Label_SuitTitleVec3 = m_SuitInfo.m_Label_SuitTitle.transform.localPosition;
            m_Anchor_Suit_LeftVec3 = m_SuitInfo.m_Anchor_Suit_Left.transform.localPosition;
            m_Anchor_Suit_RightVec3 = m_SuitInfo.m_Anchor_Suit_Right.transform.localPosition;
            m_Label_CharmTitleVec3 = m_SuitInfo.m_Label_CharmTitle.transform.localPosition;
            m_Anchor_Charm_LeftVec3 = m_SuitInfo.m_Anchor_Charm_Left.transform.localPosition;
            m_Anchor_Charm_RightVec3 = m_SuitInfo.m_Anchor_Charm_Right.transform.localPosition;
            m_Sprite_LightVec3 = m_SuitInfo.m_Sprite_Light.transform.localPosition;
        }

        m_SuitInfo.m_Anchor_Left.transform.localPosition = new Vector3(m_Anchor_LeftVec3.x + sA.m_fAdaptDeltaX, m_Anchor_LeftVec3.y, m_Anchor_LeftVec3.z);
        m_SuitInfo.m_Label_SuitTitle.transform.localPosition = new Vector3(m_Label_SuitTitleVec3.x, m_Label_SuitTitleVec3.y + sA.m_fAdaptDeltaY, m_Label_SuitTitleVec3.z);
        m_SuitInfo.m_Anchor_Suit_Left.transform.localPosition = new Vector3(m_Anchor_Suit_LeftVec3.x + sA.m_fAdaptDeltaX, m_Anchor_Suit_LeftVec3.y, m_Anchor_Suit_LeftVec3.z);
        m_SuitInfo.m_Anchor_Suit_Right.transform.localPosition = new Vector3(m_Anchor_Suit_RightVec3.x - sA.m_fAdaptDeltaX, m_Anchor_Suit_RightVec3.y, m_Anchor_Suit_RightVec3.z);
        m_SuitInfo.m_Label_CharmTitle.transform.localPosition = new Vector3(m_Label_CharmTitleVec3.x, m_Label_CharmTitleVec3.y + sA.m_fAdaptDeltaY, m_Label_CharmTitleVec3.z);
        m_SuitInfo.m_Anchor_Charm_Left.transform.localPosition = new Vector3(m_Anchor_Charm_LeftVec3.x + sA.m_fAdaptDeltaX, m_Anchor_Charm_LeftVec3.y, m_Anchor_Charm_LeftVec3.z);
        m_SuitInfo.m_Anchor_Charm_Right.transform.localPosition = new Vector3(m_Anchor_Charm_RightVec3.x - sA.m_fAdaptDeltaX, m_Anchor_Charm_RightVec3.y, m_Anchor_Charm_RightVec3.z);
        m_SuitInfo.m_Sprite_Light.transform.localPosition = new Vector3(m_Sprite_LightVec3.x, m_Sprite_LightVec3.y + sA.m_fAdaptDeltaY, m_Sprite_LightVec3.z);
    }

    // 创建模型
    private void CreatModel(Object obj)
    {
        // Load callback for the hero model. A null object means the load failed; it is logged and
        // ignored.
        if (null == obj)
        {
            ILog.Debug("Load Model " + m_HeroModelName + " failed!");
            return;
        }

        // Reads the table row of the currently selected suit, not of the suit whose load was
        // requested.
        CData_Suit_Element mData = CData_Suit.GetInstance().GetValue_BySuitID(m_NowSuit);


        // Discards a late load. If another suit was picked before this load finished, the loaded
        // object's name differs from the current row's unit name and nothing is created.
        if (obj.name != mData.m_UnitName)
            return;

        // Only one hero model exists at a time; the previous one is destroyed before the new one
        // is made.
        if (m_HeroModel)
            Destroy(m_HeroModel);




        // 实例化
        m_HeroModel = Instantiate(obj, m_SuitInfo.m_heropos.transform.position, Quaternion.identity) as GameObject;

        // The table stores three Euler angles in x, y, z order.
        m_HeroModel.transform.eulerAngles = new Vector3(mData.m_UnitRotation[0],
            mData.m_UnitRotation[1],
            mData.m_UnitRotation[2]);

        // Starts the "city_idle" action on the new model.
        StaticMethod.ModelAction(m_HeroModel, "city_idle");

        //设置位置
        m_HeroModel.transform.parent = m_SuitInfo.m_heropos.transform;


        //记录英雄外部引用模型，所有获取模型的地方统一读英雄数据内的模型
        UIHeroDetailInfo.GetInstance().m_curModel = m_HeroModel;

        if (m_HeroModel == null)
            return;

        // When the role frame's background sprite exists, the model is ordered to render in front
        // of it.
        OpenRoleFrame roleframe = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        if (roleframe.m_RoleFrameInfo && roleframe.m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_HeroModel, roleframe.m_RoleFrameInfo.m_Sprite_bg);
        }

        // Passing true includes inactive children, so the whole hierarchy goes onto the GameUI
        // layer.
        Transform[] ts = m_HeroModel.GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < ts.Length; i++)
        {
            ts[i].gameObject.layer = (int)GameLayer.GameUI;
        }
    }

    //返回英雄
    public void BackHeroInfo(GameObject go)
    {
        // A null argument makes Close skip the back-button sound. Hero info is then opened for the
        // main hero.
        Close(null);
        OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
    }


    //展示
    public void Show(int ID, byte[] lvs, uint HaveSuitflag)
    {
        // Returns without building anything when the row lookup for ID reports an error, so the
        // list and detail area keep their previous content.
        CData_Suit_Element mdata = CData_Suit.GetInstance().GetValue_BySuitID(ID);

        if (mdata.GetError())
        {
            return;
        }

        int needitem = mdata.m_SuitUnlockItem;
        // Recomputed for each suit inside the loop below before it is read.
        int itemnum = StaticMethod.GetItemNumInBag(needitem);

        //ExpType 1 英雄经验
        m_CharmMaxLv = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel).m_SuitCharmLv;


        //套装点击事件
        UIEventListener.Get(m_SuitInfo.m_Button_SuitUp).onClick = SuitUp;
        //套装穿戴点击事件
        UIEventListener.Get(m_SuitInfo.m_Button_SuitGetOn).onClick = ChangeSuit;
        //详细属性点击事件
        UIEventListener.Get(m_SuitInfo.m_Button_CharmProShow).onClick = ShowAndCloseCharmPro;
        //详细属性关闭事件
        UIEventListener.Get(m_SuitInfo.m_Sprite_ProClose.gameObject).onClick = ClosePro;
        // Both property-board close widgets route to ClosePro.
        UIEventListener.Get(m_SuitInfo.m_Sprite_CharmProClose.gameObject).onClick = ClosePro;
        //模型拖动事件
        UIEventListener.Get(m_SuitInfo.m_SlideArea.gameObject).onDrag = new UIEventListener.VectorDelegate(Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).RotateHero);


        //初始消耗不显示
        m_SuitInfo.m_GameObject_CharmUp.SetActive(false);


        // RefashSuit later overwrites this with the name of whichever suit it loads.
        m_HeroModelName = mdata.m_UnitName;

        //ID
        m_NowSuitOnID = ID;

        // Walks every suit row in the table and keeps only rows of the main hero; rows of other
        // heroes get no entry.
        Dictionary<int, CData_Suit_Element> temp = CData_Suit.GetInstance().GetAll();

        foreach (CData_Suit_Element t in temp.Values)
        {
            if (t.m_HeroID == Data_HeroProperty.MainHeroID)
            {

                //当前套装所需物品个数
                itemnum = StaticMethod.GetItemNumInBag(t.m_SuitUnlockItem);
                //解锁套装flag
                uint flag = HaveSuitflag;

                //判断该ID的套装界面是否已经创建，是则读取该ID的套装界面，否则就新建
                if (!m_SuitIDdic.ContainsKey(t.m_SuitID))
                {
                    // The first time a suit ID is seen, its entry comes from the prefab pool.
                    // Later Show calls reuse that object through m_SuitIDdic, so entries are not
                    // duplicated across visits.
                    mUI_SuitInfoUI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SuitInfo);
                }
                else    //如果套装ID已经创建，则读取套装界面
                {
                    mUI_SuitInfoUI = m_SuitIDdic[t.m_SuitID];
                }




                // Reused entries may have been hidden, so every entry is switched on again.
                mUI_SuitInfoUI.SetActive(true);

                mUI_SuitInfo = mUI_SuitInfoUI.GetComponent<UI_SuitInfoUI>();

                // Unity keeps world scale when a parent changes, so local scale is reset to 1
                // after parenting under the scroll panel.
                mUI_SuitInfoUI.transform.parent = m_SuitInfo.m_Panel.transform;
                mUI_SuitInfoUI.transform.localScale = new Vector3(1, 1, 1);

                //icon路径
                mUI_SuitInfo.m_Sprite_CurSuitIcon.spriteName = t.m_SuitIcon;
                //icon底框
                mUI_SuitInfo.m_Sprite_CurSuitQuality.spriteName = "iconquality_" + CData_Item.GetInstance().GetValue_ByItemID(t.m_SuitUnlockItem).m_Quality.ToString();
                //名字
                mUI_SuitInfo.m_Label_CurSuitName.text = t.m_SuitName;


                // Only the entry whose ID equals the equipped one is highlighted and becomes
                // m_NowSuit. The others get the muted name colour (199, 188, 177 out of 255).
                if (t.m_SuitID == ID)
                {
                    //被选择
                    mUI_SuitInfo.m_SuitBeSel.SetActive(true);

                    mUI_SuitInfo.m_Label_CurSuitName.color = Color.white;

                    m_NowSuit = t.m_SuitID;
                }
                else
                {
                    mUI_SuitInfo.m_Label_CurSuitName.color = new Color(199.0f / 255.0f, 188.0f / 255.0f, 177.0f / 255.0f);

                    mUI_SuitInfo.m_SuitBeSel.SetActive(false);

                }


                //解锁套装id对应flag

                for (int i = 0; i < t.m_SuitID; i++)
                {
                    // Halving once per ID step shifts the flag right, so bit 0 ends up holding
                    // this suit's bit. With flag 0b1010 and suit ID 3: 1010 → 101 → 10 → 1, so the
                    // suit is owned. With ID 2 it stops at 10, bit 0 is 0, so the suit is not
                    // owned.
                    flag = flag / 2u;
                }

                if ((flag & 0x1u) == 0u)
                {
                    //未拥有
                    mUI_SuitInfo.m_Sprite_CurSuitHad.gameObject.SetActive(false);

                    // Unowned entries show "have/need" counts of the unlock item.
                    mUI_SuitInfo.m_Label_SuitUpItemNum.gameObject.SetActive(true);

                    //替换需要的物品个数
                    mUI_SuitInfo.m_Label_SuitUpItemNum.text = ParsedString.TwoValue("SuitUpNeedItemNum",
                        new string[] { "%d" },
                        itemnum.ToString(),
                        t.m_ItemNum.ToString());

                    // Marks the entry once the bag holds enough items: 10 of 10 shows the mark, 9
                    // of 10 hides it.
                    mUI_SuitInfo.m_Sprite_SuitFullMark.enabled = itemnum >= t.m_ItemNum;

                    // The voice clip starts only for the first affordable unowned suit found while
                    // m_music is still null.
                    if (itemnum >= t.m_ItemNum && m_music == null)
                    {
                        m_music = MusicPlayer.StartPlayMusic("Sounds/Voice/yindao_newshizhuang", false, 1.0f, true);
                    }
                   

                    //替换需要的物品icon
                    mUI_SuitInfo.m_Sprite_SuitUpItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(t.m_SuitUnlockItem).m_Icon;

                    // The frame sprite name is built from the unlock item's quality number, the
                    // same way as the suit icon frame above.
                    mUI_SuitInfo.m_Sprite_SuitUpItemQuality.spriteName = "iconquality_" + CData_Item.GetInstance().GetValue_ByItemID(t.m_SuitUnlockItem).m_Quality.ToString();
                }
                else
                {
                    //已拥有
                    mUI_SuitInfo.m_Sprite_CurSuitHad.gameObject.SetActive(false);

                    mUI_SuitInfo.m_Label_SuitUpItemNum.gameObject.SetActive(false);

                    // Owned entries are recorded once. SortSuitInfo places them first, in this
                    // dictionary's enumeration order.
                    if (!m_HaveSuitIDdic.ContainsKey(t.m_SuitID))
                    {
                        m_HaveSuitIDdic.Add(t.m_SuitID, mUI_SuitInfoUI);
                    }

                }

                //套装按钮事件
                UIEventListener.Get(mUI_SuitInfoUI).onClick = ChoseSuit;
                //套装选择时套装ID添加到字典
                if (!m_SuitInfoDic.ContainsKey(mUI_SuitInfoUI))
                {
                    // Maps the entry object back to its suit ID, so ChoseSuit can tell which suit
                    // was clicked.
                    m_SuitInfoDic.Add(mUI_SuitInfoUI, t.m_SuitID);
                }



                //所有套装panel都已id存入ID字典中
                if (!m_SuitIDdic.ContainsKey(t.m_SuitID))
                {
                    // Every main-hero suit entry, owned or not, is stored here under its ID.
                    m_SuitIDdic.Add(t.m_SuitID, mUI_SuitInfoUI);
                }







            }
        }

        //排序
        SortSuitInfo();

        //展示套装详细信息
        ShowSuitDeiailInfo(ID);

        //展示所有属性信息
        ShowAllSuitPro();



        // Each background selects one of the four charm pages.
        UIEventListener.Get(m_SuitInfo.m_Sprite_CharmUp1BG.gameObject).onClick = ChoseCharm1;
        UIEventListener.Get(m_SuitInfo.m_Sprite_CharmUp2BG.gameObject).onClick = ChoseCharm2;
        UIEventListener.Get(m_SuitInfo.m_Sprite_CharmUp3BG.gameObject).onClick = ChoseCharm3;
        UIEventListener.Get(m_SuitInfo.m_Sprite_CharmUp4BG.gameObject).onClick = ChoseCharm4;


        // Runs after all entries exist, because arrow visibility depends on the entry count in
        // m_SuitInfoDic.
        ShowArrow();
    }

    //清除UI Data 数据
    public void ClearUIData()
    {
        // Destroys every entry object and empties all four maps, so the next Show takes fresh
        // entries from the pool.
        foreach (KeyValuePair<GameObject, int> elem in m_SuitInfoDic)
        {
            Destroy(elem.Key);
        }

        m_SuitInfoDic.Clear();

        m_SuitIDdic.Clear();
        m_HaveSuitIDdic.Clear();
        m_HaveSuitObjdic.Clear();
    }
    //排序
    public void SortSuitInfo()
    {
        //先按解锁布局
        int i = 0;
        // Owned suits come first. The k-th one (from 0) goes to y = 70 - 120k, giving 70, -50,
        // -170 and so on; unowned entries continue the same sequence after them.
        foreach (int key in m_HaveSuitIDdic.Keys)
        {
            m_HaveSuitIDdic[key].transform.localPosition = new Vector3(0, 70 - i * 120, 0);
            i++;
        }

        foreach (int key in m_SuitIDdic.Keys)
        {
            // Skips IDs already placed in the owned pass, so each entry is positioned exactly
            // once.
            if (!m_HaveSuitIDdic.ContainsKey(key))
            {
                m_SuitIDdic[key].transform.localPosition = new Vector3(0, 70 - i * 120, 0);
                i++;
            }

        }
    }


    //展示套装属性
    public void ShowSuitDeiailInfo(int SuitID)
    {
        // SuitID must be a key of m_SuitIDdic, otherwise the indexer below throws
        // KeyNotFoundException. Show therefore has to have built the entry first.
        CData_Suit_Element mdata = CData_Suit.GetInstance().GetValue_BySuitID(SuitID);

        Dictionary<string, int> attrValues = new Dictionary<string, int>();

        //详细信息名字
        m_SuitInfo.m_Label_CurSuitDetailName.text = mdata.m_SuitName;

        //详细信息
        UI_SuitInfoUI ui = m_SuitIDdic[SuitID].GetComponent<UI_SuitInfoUI>();
        // The description goes onto the list entry's own label, not onto the main panel.
        ui.m_Label_CurSuitDetailText.text = mdata.m_SuitInfo;

        CData_Suit_Element data = CData_Suit.GetInstance().GetValue_BySuitID(SuitID);

        if (data.m_AttrType1 != 0)
        {
            // The attribute type code is turned into its enum name, the name's first three
            // characters are removed, and the rest looks up a display name. Type 0 means the slot
            // is empty.
            string attType1 = ((CData_Hero_Element.emAttr)data.m_AttrType1).ToString().Remove(0, 3);
            string key1 = DataHelper.GetValue_ByIndex_AttributeName(attType1).m_Name;
            // Dictionary.Add throws when a key repeats, so the filled slots of one suit must
            // resolve to different display names.
            attrValues.Add(key1, data.m_Val1);
        }


        if (data.m_AttrType2 != 0)
        {
            string attType2 = ((CData_Hero_Element.emAttr)data.m_AttrType2).ToString().Remove(0, 3);
            string key2 = DataHelper.GetValue_ByIndex_AttributeName(attType2).m_Name;
            attrValues.Add(key2, data.m_Val2);
        }


        if (data.m_AttrType3 != 0)
        {
            string attType3 = ((CData_Hero_Element.emAttr)data.m_AttrType3).ToString().Remove(0, 3);
            string key3 = DataHelper.GetValue_ByIndex_AttributeName(attType3).m_Name;
            attrValues.Add(key3, data.m_Val3);
        }

        //详细属性

        ui.m_Label_CurSuitDetailPro.text = null;

        // Counts emitted lines so that every attribute except the last ends with a newline. Three
        // attributes give "A + 5\nB + 3\nC + 2".
        int len = 1;

        // With no attributes, the second divider line is hidden.
        if (attrValues.Count == 0)
        {
            m_SuitInfo.m_Sprite_SuitLine2.gameObject.SetActive(false);
        }

        foreach (string t in attrValues.Keys)
        {

            if (len < attrValues.Count)
            {
                ui.m_Label_CurSuitDetailPro.text += t + " + " + attrValues[t] + "\n";
                len++;
            }
            else
            {
                ui.m_Label_CurSuitDetailPro.text += t + " + " + attrValues[t];
            }
        }




        //未拥有该套装
        if (!m_HaveSuitIDdic.ContainsKey(SuitID))
        {
            // Not owned: the wear button is hidden.
            m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);

            // The unlock button is shown in both branches. Only when the items are short is the
            // required-item icon in the detail area replaced.
            if (StaticMethod.GetItemNumInBag(mdata.m_SuitUnlockItem) >= mdata.m_ItemNum)
            {
                //消耗节点按钮
                m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(true);
            }
            else
            {
                m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(true);

                //替换需要的物品icon
                m_SuitInfo.m_Sprite_CurSuitDetailUpItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(mdata.m_SuitUnlockItem).m_Icon;
            }
        }
        else    //已拥有该套装
        {
            // Owned: the unlock button is hidden. The wear button shows unless this suit is
            // already equipped, in which case the entry's marker sprite shows instead.
            m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(false);

            if (UnitySystemConf.SystemData.m_stFashion.m_ucFashionID == SuitID)
            {
                ui.m_Sprite_CurSuitHad.gameObject.SetActive(true);
                m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);
            }
            else
            {
                ui.m_Sprite_CurSuitHad.gameObject.SetActive(false);
                m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(true);
            }
        }

    }

    //点击光环1
    public void ChoseCharm1(GameObject go)
    {

        // Shows only the first charm page and its selection marker. The other three ChoseCharm
        // methods do the same for their own index.
        m_SuitInfo.m_CharmInfo1.gameObject.SetActive(true);
        m_SuitInfo.m_CharmInfo2.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo3.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo4.gameObject.SetActive(false);

        m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(true);
        m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(false);

    }

    //点击光环2
    public void ChoseCharm2(GameObject go)
    {
        // Same pattern as ChoseCharm1, for charm 2.
        m_SuitInfo.m_CharmInfo1.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo2.gameObject.SetActive(true);
        m_SuitInfo.m_CharmInfo3.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo4.gameObject.SetActive(false);

        m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(true);
        m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(false);
    }


    //点击光环3
    public void ChoseCharm3(GameObject go)
    {
        // Same pattern as ChoseCharm1, for charm 3.
        m_SuitInfo.m_CharmInfo1.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo2.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo3.gameObject.SetActive(true);
        m_SuitInfo.m_CharmInfo4.gameObject.SetActive(false);

        m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(true);
        m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(false);
    }


    //点击光环4
    public void ChoseCharm4(GameObject go)
    {
        // Same pattern as ChoseCharm1, for charm 4.
        m_SuitInfo.m_CharmInfo1.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo2.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo3.gameObject.SetActive(false);
        m_SuitInfo.m_CharmInfo4.gameObject.SetActive(true);

        m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(false);
        m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(true);
    }


    //展示光环
    public void ShowCharm(byte[] Lvs)
    {
        //当前等级Lable初始化
        UILabel[] CurLvls = new UILabel[]{
            m_SuitInfo.m_Label_CharmUp1CurLvl,
            m_SuitInfo.m_Label_CharmUp2CurLvl,
            m_SuitInfo.m_Label_CharmUp3CurLvl,
            m_SuitInfo.m_Label_CharmUp4CurLvl
        };


        //下一等级Lable初始化
        UILabel[] NextLvls = new UILabel[]{
            m_SuitInfo.m_Label_CharmUp1NextLvl,
            m_SuitInfo.m_Label_CharmUp2NextLvl,
            m_SuitInfo.m_Label_CharmUp3NextLvl,
            m_SuitInfo.m_Label_CharmUp4NextLvl
        };


        //当前等级Lable数据赋予
        UILabel[] NowLvs = new UILabel[]{
            m_SuitInfo.m_Label_CharmUp1LvNow,
            m_SuitInfo.m_Label_CharmUp2LvNow,
            m_SuitInfo.m_Label_CharmUp3LvNow,
            m_SuitInfo.m_Label_CharmUp4LvNow
        };

        //按钮初始化
        GameObject[] Bottons = new GameObject[]{
            m_SuitInfo.m_Button_CharmUp1,
            m_SuitInfo.m_Button_CharmUp2,
            m_SuitInfo.m_Button_CharmUp3,
            m_SuitInfo.m_Button_CharmUp4
        };


        //下级一级属性Lable初始化
        UILabel[] NextLvlPros = new UILabel[]{
            m_SuitInfo.m_Label_CharmUp1NextText,
            m_SuitInfo.m_Label_CharmUp2NextText,
            m_SuitInfo.m_Label_CharmUp3NextText,
            m_SuitInfo.m_Label_CharmUp4NextText
        };

        //升级光环需要物品个数Lable初始化
        UILabel[] NeedItemNum = new UILabel[]{
            m_SuitInfo.m_Label_CharmUp1NeedItemNum,
            m_SuitInfo.m_Label_CharmUp2NeedItemNum,
            m_SuitInfo.m_Label_CharmUp3NeedItemNum,
            m_SuitInfo.m_Label_CharmUp4NeedItemNum
        };

        //光环满级文本提示初始化
        UILabel[] FullLvlLable = new UILabel[]{
            m_SuitInfo.m_Label_CharmUpMaxText1,
            m_SuitInfo.m_Label_CharmUpMaxText2,
            m_SuitInfo.m_Label_CharmUpMaxText3,
            m_SuitInfo.m_Label_CharmUpMaxText4
        };

        //光环满级文本提示初始化
        UILabel[] FullLvl = new UILabel[]{
            m_SuitInfo.m_Label_CharmUp1Max,
            m_SuitInfo.m_Label_CharmUp2Max,
            m_SuitInfo.m_Label_CharmUp3Max,
            m_SuitInfo.m_Label_CharmUp4Max
        };

        // Lvs needs at least four entries; indices 0–3 map to charms 1–4.
        for (int i = 0; i < 4; i++)
        {
            int temp = Lvs[i];

            NowLvs[i].text = temp.ToString();

            CurLvls[i].text = "Lv." + temp.ToString();

            //光环加号按钮点击绑定
            UIEventListener.Get(Bottons[i]).onClick = CharmUp;

            //储存光环按钮
            if (!m_CharmUpButtenDic.ContainsKey(Bottons[i]))
            {
                // Buttons are stored once, each with its 1-based charm index (i + 1).
                m_CharmUpButtenDic.Add(Bottons[i], i + 1);
            }

            //满级情况下
            if (temp >= m_CharmMaxLv)
            {
                // At or above the cap, for example level 30 or 31 with a cap of 30, the next-level
                // text, cost and next label are hidden, the plus button is disabled and both max
                // labels are shown.
                NextLvlPros[i].gameObject.SetActive(false);

                NeedItemNum[i].gameObject.SetActive(false);

                Bottons[i].GetComponent<UIButton>().isEnabled = false;

                NextLvls[i].gameObject.SetActive(false);

                FullLvlLable[i].gameObject.SetActive(true);

                FullLvl[i].gameObject.SetActive(true);
            }
        }

    }



    //展示所有的属性
    public void ShowAllSuitPro()
    {
        // Sums the attributes of every owned main-hero suit and lists one total per attribute
        // display name.
        Dictionary<int, CData_Suit_Element> mdataall = CData_Suit.GetInstance().GetAll();

        Dictionary<string, int> attrTotals = new Dictionary<string, int>();

        m_SuitInfo.m_Label_ProSuitValue.text = null;

        foreach (CData_Suit_Element data in mdataall.Values)
        {
            if (data.m_HeroID == Data_HeroProperty.MainHeroID)
            {


                // Re-read for each row and shifted by the same halving test that Show uses.
                uint flag = UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion;

                for (int i = 0; i < data.m_SuitID; i++)
                {
                    flag = flag / 2u;
                }

                if ((flag & 0x1u) == 0u)
                {
                    // Unowned suits add nothing to the totals.
                    continue;
                }

                if (data.m_AttrType1 != 0)
                {

                    string attType1 = ((CData_Hero_Element.emAttr)data.m_AttrType1).ToString().Remove(0, 3);
                    string key1 = DataHelper.GetValue_ByIndex_AttributeName(attType1).m_Name;

                    // Totals are kept per display name. Two owned suits giving the same attribute
                    // +50 and +30 are listed once as "+80".
                    if (!attrTotals.ContainsKey(key1))
                    {
                        attrTotals.Add(key1, data.m_Val1);
                    }
                    else
                    {
                        attrTotals[key1] = attrTotals[key1] + data.m_Val1;
                    }


                }


                if (data.m_AttrType2 != 0)
                {

                    string attType2 = ((CData_Hero_Element.emAttr)data.m_AttrType2).ToString().Remove(0, 3);
                    string key2 = DataHelper.GetValue_ByIndex_AttributeName(attType2).m_Name;

                    if (!attrTotals.ContainsKey(key2))
                    {
                        attrTotals.Add(key2, data.m_Val2);
                    }
                    else
                    {
                        attrTotals[key2] = attrTotals[key2] + data.m_Val2;
                    }

                }


                if (data.m_AttrType3 != 0)
                {

                    string attType3 = ((CData_Hero_Element.emAttr)data.m_AttrType3).ToString().Remove(0, 3);
                    string key3 = DataHelper.GetValue_ByIndex_AttributeName(attType3).m_Name;

                    if (!attrTotals.ContainsKey(key3))
                    {
                        attrTotals.Add(key3, data.m_Val3);
                    }
                    else
                    {
                        attrTotals[key3] = attrTotals[key3] + data.m_Val3;
                    }

                }
            }
        }
        foreach (string t in attrTotals.Keys)
        {
            // Each total ends with a newline. When nothing is owned, the label keeps the null text
            // set above.
            m_SuitInfo.m_Label_ProSuitValue.text += t + "+" + attrTotals[t] + "\n";
        }
    }

    //展示所有光环属性
    public void ShowAllCharm(byte[] Lvs)
    {
    }






    /// <summary>
    /// Click handler that ShowCharm attaches to all four charm plus buttons.
    /// </summary>
    public void CharmUp(GameObject go)
    {
    }




    //点击套装升级按钮
    public void SuitUp(GameObject go)
    {
        //Suit id
        int suitid = m_NowSuit;

        //Suit合成所需物品数量
        int CompenseNum = CData_Suit.GetInstance().GetValue_BySuitID(suitid).m_ItemNum;

        //Suit合成所需物品ID
        int CompenseItem = CData_Suit.GetInstance().GetValue_BySuitID(suitid).m_SuitUnlockItem;



        //获取拥有数量
        int ItemNum = StaticMethod.GetItemNumInBag(CompenseItem);

        // With enough items, an unlock request is sent for m_NowSuit. Otherwise the item-source
        // frame opens for the unlock item's ID.
        if (ItemNum >= CompenseNum)
        {
            C2SMsgCallFashion_Req req = new C2SMsgCallFashion_Req();
            // The message carries the suit ID as a byte.
            req.m_ucFashionID = (byte)(suitid);

            // CallServer takes the request wrapped as a single-element argument array.
            object[] paramList = { req };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_CALL_FASHION_REQ, paramList);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, CompenseItem);
        }

    }


    /// <summary>
    /// Applies a wear reply. It stores the new equipped ID, updates the buttons and markers, plays
    /// the effect and sounds, and refreshes the main hero and the city's battle heroes.
    /// </summary>
    public void ChangeSuitBack(S2CMsgChangeFashion_Ret temp)
    {
        // temp.m_ucFashionID 修改的套装id
        UnitySystemConf.SystemData.m_stFashion.m_ucFashionID = temp.m_ucFashionID;

        int newid = UnitySystemConf.SystemData.m_stFashion.m_ucFashionID;

        m_NowSuitOnID = newid;


        //未拥有该套装
        if (!m_HaveSuitIDdic.ContainsKey(newid))
        {
            m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);

            // The same have-versus-need test ShowSuitDeiailInfo uses, for the newly worn suit.
            if (StaticMethod.GetItemNumInBag(CData_Suit.GetInstance().GetValue_BySuitID(newid).m_SuitUnlockItem) >= CData_Suit.GetInstance().GetValue_BySuitID(newid).m_ItemNum)
            {
                //消耗节点按钮
                m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(true);
            }
            else
            {
                m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(false);

                //替换需要的物品icon
                m_SuitInfo.m_Sprite_CurSuitDetailUpItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(CData_Suit.GetInstance().GetValue_BySuitID(newid).m_SuitUnlockItem).m_Icon;
            }
        }
        else    //已拥有该套装
        {
            m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(false);

            if (UnitySystemConf.SystemData.m_stFashion.m_ucFashionID == newid)
            {
                // Clears the marker on every entry, so that only the equipped one is marked after
                // the next line.
                foreach (int key in m_SuitIDdic.Keys)
                {
                    m_SuitIDdic[key].GetComponent<UI_SuitInfoUI>().m_Sprite_CurSuitHad.gameObject.SetActive(false);
                }

                // m_SuitIDdic must contain the equipped ID.
                m_SuitIDdic[m_NowSuitOnID].GetComponent<UI_SuitInfoUI>().m_Sprite_CurSuitHad.gameObject.SetActive(true);
                m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);

            }
            else
            {
                m_SuitIDdic[m_NowSuitOnID].GetComponent<UI_SuitInfoUI>().m_Sprite_CurSuitHad.gameObject.SetActive(false);
                m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(true);

            }

        }

        // The effect loads asynchronously. CreatEffectCallBack2 adds it to m_EffectList, so
        // RefreshShow destroys it on the next visit.
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_suitdress", CreatEffectCallBack2);

        MusicPlayer.StartPlayMusic("Sounds/UI/suit", false);
        
        // The extra voice line is skipped for suit IDs 1 and 3.
        if (newid != 1 && newid != 3)
        {
            MusicPlayer.StartPlayMusic("Sounds/Voice/yindao_chuanshizhuang", false);
        }

        Game.ResourceManager.Instance.UpdateMainHero();
        maincity.ShowBattleHeros();

    }

    /// <summary>
    /// Removes the current model at once, then requests the model of suit ID. CreatModel builds it
    /// only if m_NowSuit still names that suit when the load completes.
    /// </summary>
    public void RefashSuit(int ID)
    {
        Destroy(m_HeroModel);
        m_HeroModel = null;

        m_HeroModelName = CData_Suit.GetInstance().GetValue_BySuitID(ID).m_UnitName;

        Game.ResourceManager.Instance.AddArtPrefab(m_HeroModelName, UFResUseType.Prefab_GeneralArt, CreatModel, null);

        //Suit颜值品质
        int quality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10;


        //颜值品质框光效
        string fx = "common_guangquan" + quality;
        // The effect name ends in hero quality / 10 by integer division: quality 37 gives 3, so
        // "common_guangquan3" is loaded.
        Game.ResourceManager.Instance.AddTaskLoad(fx, ShowQualityEffect);
    }

    //穿戴套装
    public void ChangeSuit(GameObject go)
    {
        // Nothing here checks ownership. ShowSuitDeiailInfo shows the wear button only for owned
        // suits.
        C2SMsgChangeFashion_Req req = new C2SMsgChangeFashion_Req();

        req.m_ucFashionID = (byte)m_NowSuit;

        object[] paramList = { req };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_CHANGE_FASHION_REQ, paramList);
    }

    //界面上套装按钮绑定
    public void ChoseSuit(GameObject go)
    {
        // The clicked object must have been registered by Show; otherwise this lookup throws
        // KeyNotFoundException.
        int index = m_SuitInfoDic[go];

        //原Suit按钮恢复初始状态
        m_SuitIDdic[m_NowSuit].GetComponent<UI_SuitInfoUI>().m_SuitBeSel.SetActive(false);
        // The old entry is found through m_NowSuit, so it is restored before m_NowSuit changes
        // below.
        m_SuitIDdic[m_NowSuit].GetComponent<UI_SuitInfoUI>().m_Label_CurSuitName.color = new Color(199.0f / 255.0f, 188.0f / 255.0f, 177.0f / 255.0f);

        //新Suit选中
        go.GetComponent<UI_SuitInfoUI>().m_SuitBeSel.SetActive(true);
        go.GetComponent<UI_SuitInfoUI>().m_Label_CurSuitName.color = Color.white;


        // The new selection drives both the detail area and the model request.
        m_NowSuit = index;

        ShowSuitDeiailInfo(index);

        RefashSuit(m_NowSuit);
    }

    //刷新箭标
    void RefreshArrow()
    {
        // Called on every scroll bar change and at drag end. Relies on ShowArrow having created
        // the bar, since bar is dereferenced below whenever there are more than three entries.
        UIScrollBar bar = m_SuitInfo.m_Sprite_SuitBG.GetComponentInChildren<UIScrollBar>();
        m_SuitInfo.m_Sprite_Up.enabled = true;
        m_SuitInfo.m_Sprite_Down.enabled = true;

        // With three or fewer entries, both arrows are hidden.
        if (m_SuitInfoDic.Count <= 3)
        {
            m_SuitInfo.m_Sprite_Up.enabled = false;
            m_SuitInfo.m_Sprite_Down.enabled = false;
        }
        else
        {
            // At the top (value 0) the up arrow hides; at the bottom (value 1) the down arrow
            // hides; anywhere between, both show.
            if (bar.value == 0)
            {
                m_SuitInfo.m_Sprite_Up.enabled = false;
            }
            else if (bar.value == 1)
            {
                m_SuitInfo.m_Sprite_Down.enabled = false;
            }
        }
    }

    /// <summary>
    /// 显示箭标 及创建滚动条
    /// </summary>
    private void ShowArrow()
    {
        // Builds the scroll bar on first use and scrolls so the selected entry is reachable.
        UIScrollView scrollView = m_SuitInfo.m_Panel.GetComponent<UIScrollView>();
        UIScrollBar bar = m_SuitInfo.m_Sprite_SuitBG.GetComponentInChildren<UIScrollBar>();

        // On the first call a bar is added with a blank foreground sprite, attached as the
        // vertical bar, and wired to RefreshArrow on change and on drag end. Later calls find this
        // existing bar.
        if (!bar)
        {
            bar = m_SuitInfo.m_Sprite_SuitBG.gameObject.AddComponent<UIScrollBar>();
            bar.foregroundWidget = NGUITools.AddSprite(bar.gameObject, null, string.Empty);
            scrollView.verticalScrollBar = bar;
            bar.onChange.Add(new EventDelegate(() => { RefreshArrow(); }));
            scrollView.onDragFinished = RefreshArrow;
        }
        // Position of the selected suit in the layout order SortSuitInfo uses.
        int index = GetSuitIndex();

        m_SuitInfo.m_Sprite_Up.enabled = true;
        m_SuitInfo.m_Sprite_Down.enabled = true;

        if (m_SuitInfoDic.Count <= 3)
        {
            scrollView.enabled = false;
            m_SuitInfo.m_Sprite_Up.enabled = false;
            m_SuitInfo.m_Sprite_Down.enabled = false;
        }
        else
        {
            scrollView.enabled = true;
            // Index 3 or less jumps to the top; the last index jumps to the bottom; anything
            // between leaves the bar alone. With 6 entries, index 2 goes to the top, 5 to the
            // bottom, and 4 stays put.
            if (index <= 3)
            {
                m_SuitInfo.m_Sprite_Up.enabled = false;
                bar.value = 0f;
            }
            else if (index == m_SuitIDdic.Count - 1)
            {
                m_SuitInfo.m_Sprite_Down.enabled = false;
                bar.value = 1f;
            }
        }
        // Applies the new bar value to the scroll view's position.
        scrollView.UpdatePosition();
    }

    /// <summary>
    /// 获取当前选中套装的下标
    /// </summary>
    private int GetSuitIndex()
    {
        // Counts in SortSuitInfo's order, owned entries first and then unowned ones. Returns 0
        // when the suit is not found, the same as the first position.
        int index = 0;
        foreach (int key in m_HaveSuitIDdic.Keys)
        {
            if (m_NowSuit == key)
            {
                return index;
            }
            index++;
        }
        foreach (int key in m_SuitIDdic.Keys)
        {
            if (!m_HaveSuitIDdic.ContainsKey(key))
            {
                if (m_NowSuit == key)
                {
                    return index;
                }
                index++;
            }
        }
        return 0;
    }

    //界面切换
    public void SuitInterFace(GameObject go)
    {
        // Does nothing before Creat has set up the panel.
        if (!mUI_Suit)
            return;

        mUI_Suit.SetActive(true);

        m_SuitInfo.m_GameObject_Suit.SetActive(true);

        // Switching to the suit page closes the charm panel.
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).OnClose();

        // Shows the equipped suit's details, discarding any earlier selection.
        ShowSuitDeiailInfo(UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);

        foreach (int key in m_SuitIDdic.Keys)
        {
            mUI_SuitInfo = m_SuitIDdic[key].GetComponent<UI_SuitInfoUI>();
            if (key == UnitySystemConf.SystemData.m_stFashion.m_ucFashionID)
            {
                //被选择
                mUI_SuitInfo.m_SuitBeSel.SetActive(true);

                mUI_SuitInfo.m_Label_CurSuitName.color = Color.white;

                // The selection is reset to the equipped suit.
                m_NowSuit = key;
            }
            else
            {
                mUI_SuitInfo.m_Label_CurSuitName.color = new Color(199.0f / 255.0f, 188.0f / 255.0f, 177.0f / 255.0f);

                mUI_SuitInfo.m_SuitBeSel.SetActive(false);

            }

        }
        // Always closes the property board.
        ClosePro(null);
    }


    //光环界面展示
    public void CharmInterFace(GameObject go)
    {
        // Hides the suit section and activates the charm frame instead; the property board is
        // closed too.
        mUI_Suit.SetActive(true);
        Mgr.UI.Active(FrameID.FRAME_SUITCHARM);

        m_SuitInfo.m_GameObject_Suit.SetActive(false);

        ClosePro(null);
    }


    /// <summary>
    /// m_ucAureType is 1-based: type 1 reads and writes slot 0 of the aura array.
    /// </summary>
    public void CharmUpBacK(S2CMsgUpAureLevel_Ret temp)
    {
        //Charm升级音效
        MusicPlayer.StartPlayMusic("Sounds/UI/meiliup", false);
        byte index = temp.m_ucAureType;

        // The previous level is read before it is overwritten, for the crit check below.
        byte curlv = UnitySystemConf.SystemData.m_stFashion.m_vecAura[index - 1];

        //3个属性加成
        float oldvalue = 0.0f, newvalue = 0.0f;

        UnitySystemConf.SystemData.m_stFashion.m_vecAura[index - 1] = temp.m_ucAureLevel;

        // Arrays are reference types, so Lvs is the stored array and already holds the new level.
        byte[] Lvs = UnitySystemConf.SystemData.m_stFashion.m_vecAura;

        //状态暴击
        if (temp.m_ucAureLevel - curlv > 1)
        {
            // A jump of more than one level, such as 4 to 6, shows the crit popup; 4 to 5 does
            // not.
            Color startColor = new Color(0.0f, 197.0f / 255.0f, 0.0f);
            Color endColor = new Color(172.0f / 255.0f, 1.0f, 214.0f / 255.0f);
            UINumber.CreatUINumberCrit(m_SuitInfo.m_CritAddPos.transform, "暴击", startColor, endColor);
        }

        //普通数值提升显示

        Transform objNormal = m_SuitInfo.m_NormalAddPos.transform;

        //根据Charm类型不同显示不同提示信息
        string attrName = null;
        // Picks a display name for types 1–4. Any other type leaves attrName null, which
        // concatenates as empty text.
        switch (index)
        {
            case 0x1:
                attrName = "攻击力";
                break;
            case 0x02:
                attrName = "生命值";
                break;

            case 0x03:
                attrName = "黎明防御";
                break;

            case 0x04:
                attrName = "黑暗防御";
                break;
        }

        // The popup is created at the normal-add anchor.
        UINumber.CreatUINumber(objNormal, "" + attrName + "+" + (newvalue - oldvalue) + "", 0);




        // Redraws the four charm rows with the updated levels.
        ShowCharm(Lvs);
        ShowAllCharm(Lvs);

        // CreatEffectCallBack3 tracks the effect in m_EffectList.
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_charmup", CreatEffectCallBack3);


        // The task frame is refreshed only when it exists.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (null != taskFrame)
        {

            taskFrame.RefreshTask(new int[] { 7 }, new int[] { 1 });

        }


        // Tells the role frame to refresh its charm indicator.
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedCharm();

    }




    /// <summary>
    /// Applies an unlock reply. It stores the new ownership flag, records the entry as owned once,
    /// refreshes the hero's data, the detail area and the totals, and plays the unlock effect and
    /// sound.
    /// </summary>
    public void SuitUpBack(S2CMsgCallFashion_Ret temp)
    {
        byte id = temp.m_ucFashionID;

        //flag

        UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion = temp.m_uiFashionFlag;


        if (!m_HaveSuitIDdic.ContainsKey(id))
        {
            // Needs an entry for id in m_SuitIDdic. The list is not re-sorted here, so the entry
            // moves to the owned group on the next SortSuitInfo call.
            m_HaveSuitIDdic.Add(id, m_SuitIDdic[id]);
            Data_HeroProperty.GetData().RefreshHeroBySuitChange();
        }

        //解锁某个套装时修改该套装详细信息
        ShowSuitDeiailInfo(id);


        // The newly owned entry stops showing item counts.
        m_SuitIDdic[id].GetComponent<UI_SuitInfoUI>().m_Label_SuitUpItemNum.gameObject.SetActive(false);

        //解锁某个套装时修改套装属性展示
        ShowAllSuitPro();

        // CreatEffectCallBack1 tracks the effect in m_EffectList.
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_suitmake", CreatEffectCallBack1);

        MusicPlayer.StartPlayMusic("Sounds/UI/hechengsuit", false);

        // Tells the role frame to refresh its suit indicator.
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedSuit();

    }

    // 关闭界面
    public void Close(GameObject go)
    {
        // The back sound plays only for real clicks; calls from code pass null.
        if (go != null)
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);


        // After deactivation, the model and quality effect are destroyed and their fields cleared,
        // so the next visit creates them anew.
        DeActive();
        if (m_HeroModel)
        {
            GameObject.Destroy(m_HeroModel);

            m_HeroModel = null;
        }

        if (m_effect_quality)
        {
            GameObject.Destroy(m_effect_quality);

            m_effect_quality = null;
        }

        // Undoes the money-info move made in RefreshShow.
        UI_CityMainLogic.Instance().ResetMoneyInfo();

        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).OnClose();

    }
    /// <summary>
    /// Forcing the flag false makes the toggle take its closing branch, so the board closes
    /// whatever its state. m_booBtnCtrl is reset as well.
    /// </summary>
    private void ClosePro(GameObject go)
    {
        m_booBtnCtrl = false;
        m_booBtnCharmCtrl = false;
        ShowAndCloseCharmPro(null);
    }


    /// <summary>
    /// Instantiates the loaded effect under the hero anchor at local origin and scale 1, tracks it
    /// in m_EffectList, and renders it in front of the role frame's m_Background_B2HI.
    /// </summary>
    private void CreatEffectCallBack1(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_suitmake failed!");
            return;
        }

        // 实例化
        GameObject go = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;

        go.transform.parent = m_SuitInfo.m_heropos.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        m_EffectList.Add(go);


        OpenRoleFrame roleframe = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);

        if (roleframe.m_RoleFrameInfo && roleframe.m_RoleFrameInfo.m_Background_B2HI)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, roleframe.m_RoleFrameInfo.m_Background_B2HI);
        }
    }
    /// <summary>
    /// Same pattern as CreatEffectCallBack1, logging a warning on failure.
    /// </summary>
    private void CreatEffectCallBack2(Object obj)
    {
        if (null == obj)
        {
            ILog.WarnFormat("Load Model {0} failed!", "common_ui_suitdress");
            return;
        }

        // 实例化
        GameObject go = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;

        go.transform.parent = m_SuitInfo.m_heropos.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        m_EffectList.Add(go);

        OpenRoleFrame roleframe = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);

        if (roleframe.m_RoleFrameInfo && roleframe.m_RoleFrameInfo.m_Background_B2HI)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, roleframe.m_RoleFrameInfo.m_Background_B2HI);
        }
    }
    /// <summary>
    /// Same pattern, but the effect renders in front of the role frame's m_Sprite_bg.
    /// </summary>
    private void CreatEffectCallBack3(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_charmup failed!");
            return;
        }
        // 实例化
        GameObject go = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;

        go.transform.parent = m_SuitInfo.m_heropos.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        m_EffectList.Add(go);

        OpenRoleFrame roleframe = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);

        if (roleframe.m_RoleFrameInfo && roleframe.m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, roleframe.m_RoleFrameInfo.m_Sprite_bg);
        }
    }

    /// <summary>
    /// An existing ring whose name contains the current quality digit is kept, and the newly loaded
    /// object is ignored. Unity names instances "name(Clone)", so "common_guangquan3(Clone)" stays
    /// at quality 3 and is replaced at quality 4.
    /// </summary>
    private void ShowQualityEffect(Object obj)
    {
        int curQuality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10;
        if (m_effect_quality != null)
        {
            if (!m_effect_quality.name.Contains(curQuality.ToString()))
            {
                Destroy(m_effect_quality);

                m_effect_quality = null;
            }
            else
                return;
        }

        // A failed load leaves no ring, since any mismatched one was destroyed above.
        if (obj == null)
        {
            return;
        }

        // 实例化
        m_effect_quality = Instantiate(obj, m_SuitInfo.m_heropos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;

        // The ring was tilted -15 degrees about X at instantiation; here it goes under the hero
        // anchor.
        m_effect_quality.transform.parent = m_SuitInfo.m_heropos.transform;

        // Placed 6 units below the hero anchor.
        m_effect_quality.transform.localPosition = new Vector3(0, -6, 0);

        OpenRoleFrame roleframe = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);

        if (roleframe.m_RoleFrameInfo && roleframe.m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, roleframe.m_RoleFrameInfo.m_Sprite_bg);
        }
    }

    //详细属性界面展示及收回
    private void ShowAndCloseCharmPro(GameObject go)
    {
        // When opening, the board is shown, the model is ordered behind the board background, and
        // the board's z is set to -1000. When closing, the board is hidden and the model returns
        // in front of the role frame background. Each call flips the flag.
        if (m_booBtnCharmCtrl)
        {
            m_SuitInfo.m_GameObject_CharmProBoard.SetActive(true);

            if (m_HeroModel && m_SuitInfo && m_SuitInfo.m_Sprite_CharmProBoardBG)
            {
                ChangeRenderQueue.SetGoBehindTarget(m_HeroModel, m_SuitInfo.m_Sprite_CharmProBoardBG);
            }


            // Only z changes; x and y keep their current values.
            m_SuitInfo.m_GameObject_CharmProBoard.transform.localPosition = new Vector3(m_SuitInfo.m_GameObject_CharmProBoard.transform.localPosition.x, m_SuitInfo.m_GameObject_CharmProBoard.transform.localPosition.y, -1000);

            m_booBtnCharmCtrl = false;
        }
        else
        {
            m_SuitInfo.m_GameObject_CharmProBoard.SetActive(false);

            // Needs both the model and the role frame's background sprite to exist before
            // reordering.
            if (m_HeroModel && OpenRoleFrame.Instance().m_RoleFrameInfo && OpenRoleFrame.Instance().m_RoleFrameInfo.m_Sprite_bg)
            {
                ChangeRenderQueue.SetGoBeforeTarget(m_HeroModel, OpenRoleFrame.Instance().m_RoleFrameInfo.m_Sprite_bg);
            }


            m_booBtnCharmCtrl = true;
        }
    }
}
