/*
 * Builds a panel for feeding experience items (bag items with ids 1 to 5) to every hero except the
 * main hero, with a two-column grid of hero heads and a column of item icons. Active stores the
 * target id and mode in static fields, and ActiveComplete then builds both lists and selects a
 * hero and item or just an item. A tap on a head eats one item and sends one message at once.
 * Holding a head makes Update eat repeatedly through OnPressEat, counting items locally and
 * sending the batch on release. Each eat restarts that hero's animated bar in barDic, which Update
 * advances until EndRefreshBar queues it for removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;
internal class ShowHeroExpList : UIBasePanel
{
    public UI_heroAddExpUI m_UIInfo;
    /// <summary>
    /// Set from HeroExpListData.mID in Active; it holds a hero id in Hero mode and an item id in
    /// Item mode, and CloseEatExpList reads it to reopen the hero view.
    /// </summary>
    public static int ID;
    /// <summary>
    /// Selected item id; 0 means none, and EatExpOnpress and EatExp then do nothing.
    /// </summary>
    public int ItemID;

    /// <summary>
    /// Seconds accumulated while a head is held; OnPressEat compares it with _delayTime + _gapTime.
    /// </summary>
    private float pressTime;
    private bool bPressed;
    private bool beDrag;
    /// <summary>
    /// Set once auto-repeat eating has started, so EatExpOnDrag stops cancelling the hold.
    /// </summary>
    private bool beEating;
    /// <summary>
    /// Head being held; clearing it on release stops OnPressEat.
    /// </summary>
    private GameObject curHero;
    public int _heroId;
    /// <summary>
    /// Items eaten in the current press that are not yet reflected in bag data; RefteshItemNum
    /// shows bag count minus this value.
    /// </summary>
    private int _itemNum;
    /// <summary>
    /// Running experience total of the hero being fed, loaded from saved hero data at press time
    /// unless that hero's bar is still animating.
    /// </summary>
    private int _heroExp;
    /// <summary>
    /// Items waiting to be sent; SendEatExp sends at most 255 per call and leaves the rest here.
    /// </summary>
    public int m_usedItemNum = 0;
    public Dictionary<int, UI_heroAddExpHeadUI> dic_HeroID = new Dictionary<int, UI_heroAddExpHeadUI>();
    public Dictionary<int, GameObject> dic_ItemID = new Dictionary<int, GameObject>();
    /// <summary>
    /// Animating bars per hero; RefreshHeroInfo leaves heroes with an entry untouched so the
    /// animation is not overwritten.
    /// </summary>
    private Dictionary<int, HeroEatExpBar> barDic = new Dictionary<int, HeroEatExpBar>();
    public bool IsClick = true;
    string _eatEXPEffectName = "common_ui_useEXP";
    public float fBarSpeed = 0.08f;

    /// <summary>
    /// With both at 0.1, the first repeated eat comes 0.2 s into a hold and further eats every 0.1
    /// s after it.
    /// </summary>
    float _gapTime = 0.1f;
    float _delayTime = 0.1f;
    /// <summary>
    /// True while a release should count as a tap; auto-repeat, a drag or a max-level hero clear
    /// it.
    /// </summary>
    bool beClick = true;
    /// <summary>
    /// Heroes whose bars finished; RefreshBar removes them only after its loop over barDic.
    /// </summary>
    List<int> _endBar = new List<int>();
    /// <summary>
    /// Eat effects spawned on heads, destroyed in Close.
    /// </summary>
    List<GameObject> _effectObj = new List<GameObject>();

    public ShowHeroExpList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    /// <summary>
    /// Selects the opening behaviour in InitShowEatExplist and where CloseEatExpList returns to.
    /// </summary>
    public static Enum_EatExpType Global_eatexpTypy = Enum_EatExpType.Hero;
    public override void Active(object arg)
    {
        // The argument must be a HeroExpListData; any other type makes the cast throw.
        HeroExpListData tmp = (HeroExpListData)arg;
        ID = tmp.mID;
        Global_eatexpTypy = tmp.EatExpType;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Reads the ID and mode stored in Active.
        InitShowEatExplist();
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    /// <summary>
    /// 传入英雄id，英雄在列表上时返回其头像，用于新手引导
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public override UnityEngine.Component GetGuideComponent(string id, string name)
    {
        // The id must be numeric or int.Parse throws; non-hero ids fall back to the base lookup.
        if (dic_HeroID.ContainsKey(int.Parse(id)))
        {
            UI_heroAddExpHeadUI icon = dic_HeroID[int.Parse(id)];
            return icon;
        }
        return base.GetGuideComponent(id, name);
    }

    #region Init

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_heroAddExpUI>();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = ClosedView;
    }
    private void ClosedView(GameObject go)
    {
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
        this.CloseEatExpList();
    }
    public void CloseEatExpList()
    {
        // Item mode goes back to the city money display, Hero mode reopens the hero view for ID.
        if (Global_eatexpTypy == Enum_EatExpType.Item)
        {
            UI_CityMainLogic.Instance().ShowMoney();
        }
        else
        {
            OpenHeroInfo.Instance().OpenHeroView(ShowHeroExpList.ID);
        }
        this.Close();
    }

    public void Close()
    {
        // Cleared first so no pending bar animation keeps driving heads destroyed below.
        barDic.Clear();
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> data in this.dic_HeroID)
        {
            UnityEngine.Object.Destroy(data.Value.gameObject);
        }
        dic_HeroID.Clear();

        foreach (KeyValuePair<int, GameObject> data in this.dic_ItemID)
        {
            UnityEngine.Object.Destroy(data.Value.gameObject);
        }
        dic_ItemID.Clear();

        foreach (GameObject effectObj in _effectObj)
        {
            UnityEngine.Object.Destroy(effectObj.gameObject);
        }
        _effectObj.Clear();
        this.DeActive();
    }
    #endregion

    public void InitShowEatExplist()
    {
        // Heads and icons must exist first, because SetPos and SetSelItem return early for ids
        // missing from the dictionaries.
        InitHero();
        InitItem();
        if (Global_eatexpTypy == Enum_EatExpType.Hero)
        {
            // The opening hero becomes the feed target, so a hold can start without choosing
            // again.
            _heroId = ID;
            SetPos(ID);
            AutoSetSelItem();
        }
        else if (Global_eatexpTypy == Enum_EatExpType.Item)
        {
            SetSelItem(ID);
        }
    }

    public override void Update()
    {
        // Bars advance before the hold handling, so a bar restarted by this frame's eat starts
        // animating next frame.
        RefreshBar();
        OnPressEat();
        base.Update();

    }

    /// <summary>
    /// 英雄增加经验条动画结束时候调用，加入_endBar统一删除
    /// </summary>
    /// <param name="heroId"></param>
    public void EndRefreshBar(int heroId)
    {
        this._endBar.Add(heroId);
    }

    #region LogicDeal


    public void InitHero()
    {
        foreach (UnitySystemConf.SystemData.HeroKeyInfo data in UnitySystemConf.SystemData.m_heroInfos.Values)
        {
            int heroid = data.m_heroID;
            if (heroid == Data_HeroProperty.MainHeroID)
            { continue; }
            // Rebuilding replaces an existing head for the same hero.
            if (dic_HeroID.ContainsKey(heroid))
            {
                UnityEngine.Object.Destroy(dic_HeroID[heroid]);
                dic_HeroID.Remove(heroid);
            }
            GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_heroAddExpHead, m_UIInfo.m_heroList);
            obj.name = heroid.ToString();
            obj.SetActive(true);
            UI_heroAddExpHeadUI icon = obj.GetComponent<UI_heroAddExpHeadUI>();
            // Tap, hold and drag handlers share beClick, bPressed and beDrag to tell a single eat
            // from repeated eating.
            UIEventListener.Get(obj).onClick = null;
            UIEventListener.Get(obj).onClick = EatExpOnClick;
            UIEventListener.Get(obj).onPress = EatExpOnpress;
            UIEventListener.Get(obj).onDrag = EatExpOnDrag;
            dic_HeroID.Add(heroid, icon);
            RefreshHeroInfo(heroid);
        }
        ArrangeHero();
    }
    /// <summary>
    /// Lays heads out in two columns, row by row, in m_HeroListSort order, skipping the main hero;
    /// e.g. index 0 is at (-115,255), 1 at (195,255), 2 at (-115,120). Every other id in that list
    /// must have a head or the lookup throws.
    /// </summary>
    public void ArrangeHero()
    {
        int index = -1;
        List<int> listSort = Data_HeroProperty.GetData().m_HeroListSort;
        for (int i = 0; i < listSort.Count; i++)
        {
            int heroid = listSort[i];
            if (heroid == Data_HeroProperty.MainHeroID)
            { continue; }
            index++;
            dic_HeroID[heroid].transform.localPosition = new Vector3(-115 + index % 2 * 310, 255 - index / 2 * 135, 0);
        }
    }
    /// <summary>
    /// Creates an icon only for ids 1 to 5 present in bag data, each with its count shown.
    /// </summary>
    public void InitItem()
    {
        for (int i = 1; i <= 5; i++)
        {
            int itemId = i;
            if (!(UnitySystemConf.SystemData.m_BagData.ContainsKey(itemId)))
            { continue; }
            int num = StaticMethod.GetItemNumInBag(itemId);
            if (dic_ItemID.ContainsKey(itemId))
            {
                UnityEngine.Object.Destroy(dic_ItemID[itemId]);
                dic_ItemID.Remove(itemId);
            }
            GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_ItemList);
            dic_ItemID.Add(itemId, obj);

            obj.SetActive(true);
            UIEquipPro pro = obj.AddComponent<UIEquipPro>();
            pro.SetItemPro(itemId);
            pro.ShowNum(num, true);
            obj.GetComponent<UIButton>().tweenTarget = null;
            UIEventListener.Get(obj).onClick = ChoseItem;
            UIEventListener.Get(obj).onPress = this.IconPress;
        }
        // Hides icons whose count is zero and stacks the rest.
        RealignItem();
    }
    /// <summary>
    /// Shows the item tip while the icon is held and closes it on release.
    /// </summary>
    public void IconPress(GameObject go ,bool bIsPress)
    {
        if ( bIsPress )
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    /// <summary>
    /// Finds the item id by matching the icon object; an unknown object leaves ItemID at 0, which
    /// disables eating.
    /// </summary>
    public void ChoseItem(GameObject go)
    {
        int itemid = 0;
        foreach (KeyValuePair<int, GameObject> data in dic_ItemID)
        {
            if (go == data.Value)
            {
                itemid = data.Key;
                break;
            }
        }
        if (!m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
        {
            m_UIInfo.m_Sprite_Select.gameObject.SetActive(true);
        }
        m_UIInfo.m_Sprite_Select.transform.position = go.transform.position;
        this.ItemID = itemid;

    }
    /// <summary>
    /// Exp table type 1, keyed by player level, gives the hero level cap; type 2, keyed by hero
    /// level, gives cumulative m_NeedExp. A hero is shown full with the max sprite when past the
    /// cap, at the cap with exp of at least next need minus one, or when no next level exists.
    /// </summary>
    public void RefreshHeroInfo(int heroId)
    {
        if (!(dic_HeroID.ContainsKey(heroId)) || barDic.ContainsKey(heroId))
        { return; }
        UI_heroAddExpHeadUI icon = dic_HeroID[heroId];

        UnitySystemConf.SystemData.HeroKeyInfo info = UnitySystemConf.SystemData.m_heroInfos[heroId];
        CData_Exp_Element mainData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);
        CData_Exp_Element data = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, info.m_heroLevel);
        CData_Exp_Element nextData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, info.m_heroLevel + 1);
        if (!nextData.GetError())
        {
            if (info.m_heroLevel < mainData.m_MaxHeroLv || (info.m_heroLevel == mainData.m_MaxHeroLv && info.m_heroExp < nextData.m_NeedExp - 1))
            {
                icon.m_Sprite_maxlv.gameObject.SetActive(false);
                // Progress within the current level; e.g. need 100 at this level, 250 at the next
                // and exp 175 gives 75/150 = 0.5.
                icon.m_EXP.value = (info.m_heroExp - data.m_NeedExp) * 1.0f / ((nextData.m_NeedExp - data.m_NeedExp) * 1.0f);
            }
            else
            {
                icon.m_EXP.value = 1.0f;
                icon.m_Sprite_maxlv.gameObject.SetActive(true);
            }
        }
        else
        {
            icon.m_EXP.value = 1.0f;
            icon.m_Sprite_maxlv.gameObject.SetActive(true);
        }
        CData_Hero_Element data2 = CData_Hero.GetInstance().GetValue_ByID(info.m_heroID);

        string sName = data2.m_CampType == (byte)Enum_CampType.evil ? "herologodark_" + data2.m_HeroSing : "herologolight_" + data2.m_HeroSing;
        icon.m_Sprite_HeroKind.spriteName = sName;
        icon.m_Label_lv.text = info.m_heroLevel.ToString();
        icon.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(info.m_heroQuality);
        icon.m_Hero_HeadIcon.spriteName = data2.m_HeadPic;
        icon.m_Label_HeroName.text = data2.m_Name;
        // Star sprites are numbered from stage minus one.
        icon.m_Sprite_StarLv.spriteName = "battleUI_star_" + (info.m_heroStage - 1);
        if (icon.m_Sprite_Select.gameObject.activeSelf)
        {
            icon.m_Sprite_Select.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// When the count reaches zero the icons are realigned and the first remaining one is selected.
    /// </summary>
    public void RefreshItemInfo(int itemId)
    {
        if (!(dic_ItemID.ContainsKey(itemId)))
        { return; }

        int num = StaticMethod.GetItemNumInBag(itemId);
        if (num != 0)
        {
            dic_ItemID[itemId].GetComponent<UIEquipPro>().ShowNum(num, true);
        }
        else
        {
            AutoSetSelItem();
        }
    }
    /// <summary>
    /// Picks the first dictionary entry, which can be a hidden zero-count icon; an empty dictionary
    /// passes 0 and SetSelItem hides the marker.
    /// </summary>
    void AutoSetSelItem()
    {
        this.RealignItem();
        int itemId = 0;
        foreach (KeyValuePair<int, GameObject> data in dic_ItemID)
        {
            itemId = data.Key;
            break;
        }
        SetSelItem(itemId);
    }
    /// <summary>
    /// Visible icons stack 105 apart from y = 280 (280, 175, 70...); zero-count icons are hidden
    /// but stay in the dictionary.
    /// </summary>
    public void RealignItem()
    {
        int index = 0;
        foreach (KeyValuePair<int, GameObject> data in dic_ItemID)
        {
            int num = StaticMethod.GetItemNumInBag(data.Key);
            if (num != 0)
            {
                data.Value.transform.localPosition = new Vector3(-95, 280 - index * 105, 0);
                index++;
            }
            else
            {
                data.Value.SetActive(false);
            }
        }
    }
    public void SetSelItem(int itemId)
    {
        // An unknown id hides the marker and leaves ItemID unchanged.
        if (!(dic_ItemID.ContainsKey(itemId)))
        {
            if (m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
            {
                m_UIInfo.m_Sprite_Select.gameObject.SetActive(false);
            }
            return;
        }
        ItemID = itemId;
        m_UIInfo.m_Sprite_Select.transform.localPosition = dic_ItemID[itemId].transform.localPosition;
        if (!m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
        {
            m_UIInfo.m_Sprite_Select.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Marks the hero's head and scrolls so its row shows, with three rows on screen.
    /// </summary>
    public void SetPos(int targetHeroId)
    {
        if (!(dic_HeroID.ContainsKey(targetHeroId)))
        { return; }

        UI_heroAddExpHeadUI icon = dic_HeroID[targetHeroId];
        if (!icon.m_Sprite_Select.gameObject.activeSelf)
        {
            icon.m_Sprite_Select.gameObject.SetActive(true);
        }
        UIScrollView scroll = m_UIInfo.m_heroList.GetComponent<UIScrollView>();
        scroll.UpdateScrollbars();
        int index = 0;
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> data in dic_HeroID)
        {
            if (data.Key == targetHeroId)
            {
                // Inverse of ArrangeHero's y formula, giving the head's row.
                index = (int)(255 - data.Value.transform.localPosition.y) / 135;
                break;
            }
        }
        int totalLine = Mathf.CeilToInt(dic_HeroID.Count / 2f);
        float LineNum = Mathf.Clamp(index - 3, 0, totalLine);//低于4直接有几行显示几行
        UIScrollBar bar = m_UIInfo.m_Scroll_Bar_hero.GetComponent<UIScrollBar>();
        float value = 0;
        if (totalLine > 3)//如果总是大于4行
        {
            // E.g. 10 heads give 5 lines; a hero in row 4 gives LineNum 1 and value 1/(5-3) = 0.5.
            value = (LineNum / (totalLine - 3));
        }
        bar.value = value;

    }

    /// <summary>
    /// Eats one selected item for _heroId locally; the bag must hold more than the items already
    /// counted in this press.
    /// </summary>
    public void EatExp(GameObject go)
    {
        if (ItemID <= 0 || !UnitySystemConf.SystemData.m_BagData.ContainsKey(ItemID)
            || UnitySystemConf.SystemData.m_BagData[ItemID] <= _itemNum)
        { return; }
        CData_Item_Element itemdata = CData_Item.GetInstance().GetValue_ByItemID(ItemID);
        CData_Exp_Element mainData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);
        int nowlevel = StaticMethod.GetNowLevelByExp(_heroExp, 2);
        CData_Exp_Element cur = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, nowlevel + 1);
        if (cur.GetError())
        { return; }
        // The cap is one below the need for the level above the player's hero level cap; without
        // that table row there is no cap.
        int maxExp = int.MaxValue;
        CData_Exp_Element nextData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, mainData.m_MaxHeroLv + 1);
        if (!nextData.GetError())
        {
            maxExp = nextData.m_NeedExp - 1;
        }
        if (_heroExp >= maxExp)
        { return; }

        _itemNum++;

        int itemExp = itemdata.m_Value;
        // The last item is trimmed to reach the cap exactly; e.g. cap 1000, exp 950, item worth
        // 100 adds 50 and the next call returns.
        if (_heroExp + itemExp >= maxExp)
        {
            itemExp = maxExp - _heroExp;

            RefteshHeroExp(_heroId, itemExp);
        }
        else
        {
            RefteshHeroExp(_heroId, itemdata.m_Value);
        }
        // Must follow RefteshHeroExp, which starts the bar from the experience before this item.
        _heroExp += itemExp;
        RefteshItemNum(ItemID);

        if (!dic_HeroID[_heroId].m_Sprite_Select)
        {
            dic_HeroID[_heroId].m_Sprite_Select.enabled = true;
        }
        // The effect is parented to the quality sprite, drawn before the head icon and kept for
        // Close.
        GameObject effectObj = Game.ResourceManager.Instance.TryGetResObj(_eatEXPEffectName, null, null,
        true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as GameObject;
        if (effectObj)
        {
            GameObject effect = BaseGenerate.CreateObject(effectObj, dic_HeroID[_heroId].transform.position,null);
            effect.transform.parent = dic_HeroID[_heroId].m_Sprite_quality.transform;
            effect.transform.localPosition = new Vector3(0, 0, 0);
            Transform parentTransform = dic_HeroID[_heroId].m_Hero_HeadIcon.transform;
            if (!parentTransform)
            {
                return;
            }
            ChangeRenderQueue.SetGoBeforeTarget(effect, parentTransform.GetComponent<UIWidget>());
            _effectObj.Add(effect);
        }
    }

    /// <summary>
    /// Hero id and count are narrowed to byte, so callers keep the count within 255.
    /// </summary>
    void SendEatExpMsg(int heroId, int itemID, int num)
    {
        C2SMsgUseItem sendMsg = new C2SMsgUseItem();
        sendMsg.m_ucHeroID = (byte)heroId;
        sendMsg.m_usUseCount = (byte)(num);
        sendMsg.m_uiItemID = (uint)itemID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, sendMsg);
    }

    /// <summary>
    /// A press starts a sequence: it records the head, resets the count and assumes a tap until a
    /// hold or drag. A max-level hero clears both flags so neither a hold nor a tap eats.
    /// </summary>
    public void EatExpOnpress(GameObject go, bool IsPressed)
    {
        // While pressed only the pressed head keeps its collider; release re-enables all.
        SetCollider(go, IsPressed);
        if (IsPressed)
        {
            if (ItemID == 0 || bPressed)
            { return; }
            Debug.Log("EatExpOnpress");
            bPressed = true;
            beClick = true;
            pressTime = 0;
            _itemNum = 0;
            curHero = go;
            foreach (KeyValuePair<int, UI_heroAddExpHeadUI> data in dic_HeroID)
            {
                if (data.Value.gameObject == go)
                {
                    _heroId = data.Key;
                    if (data.Value.m_Sprite_maxlv.gameObject.activeSelf)
                    {
                        bPressed = false;
                        beClick = false;
                    }
                    break;
                }
            }
            // A hero whose bar is still animating keeps the running local total from earlier eats.
            if (!barDic.ContainsKey(_heroId))
            {
                _heroExp = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_heroExp;
            }
        }
        else
        {
            curHero = null;
            pressTime = 0;
            bPressed = false;
            beEating = false;
            // Only a hold that ate items without dragging sends on release; a tap sends from
            // EatExpOnClick.
            if (_itemNum > 0 && !beDrag && !beClick)
            {
                m_usedItemNum = _itemNum;
                SendEatExp();
            }
            _itemNum = 0;
            beDrag = false;
        }
    }
    /// <summary>
    /// Sends at most 255 items per message; e.g. 300 sends 255 and leaves 45 in m_usedItemNum for a
    /// later call.
    /// </summary>
    public void SendEatExp()
    {
        if (m_usedItemNum <= 0)
        { return; }
        int num = 0;
        if (m_usedItemNum > 255)
        {
            num = 255;
        }
        else
        {
            num = m_usedItemNum;
        }
        SendEatExpMsg(_heroId, ItemID, num);
        m_usedItemNum -= num;
    }
    void SetCollider(GameObject go, bool isPressed)
    {
        bool temp = false;
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> data in dic_HeroID)
        {
            // Nothing changes if the pressed object has no collider.
            if (go.collider)
            {
                if (isPressed)
                {
                    temp = go == data.Value.gameObject;
                }
                else { temp = !isPressed; }
                if (data.Value.collider.enabled != temp)
                {
                    data.Value.collider.enabled = temp;
                }
            }
        }
    }
    /// <summary>
    /// Before auto-eating starts, a drag cancels both the hold and the tap so the list can scroll.
    /// </summary>
    public void EatExpOnDrag(GameObject go, Vector2 delta)
    {
        if (beEating)
        { return; }
        beDrag = true;
        beClick = false;
        bPressed = false;
        pressTime = 0;
    }
    /// <summary>
    /// A tap eats one item and sends one message, only if EatExp actually raised the count.
    /// </summary>
    public void EatExpOnClick(GameObject go)
    {
        if (!beClick)
        {
            return;
        }
        Debug.Log("EatExpOnClick");
        bPressed = false;
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> data in dic_HeroID)
        {
            if (data.Value.gameObject == go)
            {
                _heroId = data.Key;
                break;
            }
        }
        int usedBefore = _itemNum;
        EatExp(curHero);
        if (_itemNum > usedBefore)
        {
            SendEatExpMsg(_heroId, ItemID, 1);
        }
    }
    /// <summary>
    /// Repeats eating while held: pressTime first reaches 0.2, then is reset to 0.1, so each
    /// further 0.1 s eats again.
    /// </summary>
    public void OnPressEat()
    {
        if (bPressed && !beDrag)
        {
            if (!curHero)
            { return; }

            pressTime += Time.deltaTime;
            if (pressTime >= _delayTime + _gapTime)
            {
                beClick = false;
                beEating = true;
                EatExp(curHero);
                pressTime = _delayTime;
            }
        }
    }

    #region BarMode

    /// <summary>
    /// Replaces any running bar for the hero with one animating from the current _heroExp by
    /// addExp.
    /// </summary>
    public void RefteshHeroExp(int HeroID, int addExp)
    {
        Receive_ChangeData receiveBarData = new Receive_ChangeData(0, (byte)HeroID, (uint)_heroExp, addExp);
        HeroEatExpBar heroExpBar = new HeroEatExpBar();
        heroExpBar.Init(receiveBarData, dic_HeroID[HeroID]);
        if (barDic.ContainsKey(HeroID)) { barDic[HeroID] = heroExpBar; }
        else {barDic.Add(HeroID, heroExpBar); }

    }
    /// <summary>
    /// Shows bag count minus items eaten this press; at zero the icon is destroyed, the marker
    /// hidden and later icons moved up.
    /// </summary>
    public void RefteshItemNum(int itemid)
    {
        if (!(dic_ItemID.ContainsKey(itemid)))
        { return; }

        if (UnitySystemConf.SystemData.m_BagData.ContainsKey(itemid)
            && UnitySystemConf.SystemData.m_BagData[itemid] - _itemNum > 0
            )
        {
            dic_ItemID[itemid].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_BagData[itemid] - _itemNum).ToString();
        }
        else
        {
            if (m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
            {
                m_UIInfo.m_Sprite_Select.gameObject.SetActive(false);
            }
            UnityEngine.Object.Destroy(dic_ItemID[itemid]);
            dic_ItemID.Remove(itemid);
            ChangeItemArry(itemid);
        }
    }
    /// <summary>
    /// Shifts icons with higher ids up by 90.
    /// </summary>
    public void ChangeItemArry(int Itemid)
    {
        if (Itemid != 5)
        {
            for (int i = Itemid + 1; i <= 5; i++)
            {
                if (UnitySystemConf.SystemData.m_BagData.ContainsKey(i) && dic_ItemID.ContainsKey(i))
                {
                    dic_ItemID[i].transform.localPosition += new Vector3(0, 90, 0);
                }
            }
        }
    }
    private void RefreshBar()
    {
        foreach (HeroEatExpBar data in barDic.Values)
        {
            data.Update();
        }
        // Removal waits until after the loop because changing a Dictionary during foreach throws.
        if (this._endBar.Count > 0)
        {
            foreach (int heroId in _endBar)
            {
                barDic.Remove(heroId);
            }
            _endBar.Clear();
        }
    }
    #endregion

    #endregion
}
