/*
 * Runs a box-opening panel for one gift item. It previews the box's possible contents in an
 * endlessly scrolling strip, sends one use-item request per open, and appends each returned reward
 * as a numbered row in a scrollable history. Active stores the gift ID, ActiveComplete reads the
 * box and present tables and builds the strip, and both open buttons go through SendUseItem. In
 * open-all mode AddAnduyareward calls SendUseItem again after each reward, so requests chain one
 * per reward, 0.4 seconds apart. The chain ends after twenty requests, when the boxes run out,
 * when the panel closes, or when a hero reward arrives. Closing destroys every spawned row, icon
 * and effect.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

class CAnduyaBox : UIBasePanel
{
    public UI_AnduyaBoxUI m_UIInfo;

    private int m_nGiftID;
    /// <summary>
    /// Running number of the latest history row. It counts 1 to nMaxSaveNum and then wraps back to
    /// 1, and only ClearData resets it to 0.
    /// </summary>
    private int m_nUIListInfoNum = 0;

    /// <summary>
    /// Scrolling preview icons mapped to their slot index across both strip copies; ClearData and
    /// InitItemInfos destroy these keys.
    /// </summary>
    public Dictionary<GameObject, int> m_AnduyaItemInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// History rows mapped to their wrapped running number. InfoSort orders rows by this value, and
    /// the trim in AddAnduyareward matches on it.
    /// </summary>
    public Dictionary<GameObject, int> m_GetItemCommonInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Preview item ID mapped to its displayed count, filled from the box table's flattened
    /// ShowItem pairs.
    /// </summary>
    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();
    /// <summary>
    /// Item ID mapped to the count at or above which a reward shows the luck label and plays the
    /// level-up sound.
    /// </summary>
    public Dictionary<int, int> m_ItemIDAndItemNumInfos_Notice = new Dictionary<int, int>();

    public GameObject ItemPosObj;

    /// <summary>
    /// Width of one strip copy in UI units. ShowInfos sets it and the looping tweens reuse it.
    /// </summary>
    private float m_nLen = 0;

    /// <summary>
    /// Seconds for copy 1's first pass across one strip width. The looping legs use twice this time
    /// over twice the distance, so the speed stays the same.
    /// </summary>
    private float m_MoveTime = 20f;

    private string common_ui_anduya_getitem = "common_ui_anduya_getitem";
    public bool bAll = false;
    /// <summary>
    /// Boxes left. ShowUI reads it from the bag, then AddAnduyareward decrements it locally for
    /// each reward instead of reading the bag again.
    /// </summary>
    public int nAnDuYaBoxNum = 0;
    /// <summary>
    /// Requests counted in the current open-all batch; nMaxListNum caps it.
    /// </summary>
    public int nCurListNum = 0;
    public int nMaxListNum = 20;
    /// <summary>
    /// Most history rows kept, and also the point where the running number wraps.
    /// </summary>
    public int nMaxSaveNum = 50;

    /// <summary>
    /// Quality sprite of the latest reward's first non-ID-63 icon. CreateEffect draws the effect in
    /// front of it and then clears it.
    /// </summary>
    public UISprite effPosPic;

    public CAnduyaBox(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The argument must be the boxed gift item ID, because ActiveComplete reads it after base
        // activation.
        m_nGiftID = (int)arg;
        base.Active(arg);

        // The preview strip's panel is raised 10 depth above the root and the history list 11
        // above, so the list draws over the strip.
        UIPanel tempPanel = m_UIInfo.m_GameObject_showitem.GetComponent<UIPanel>();
        if (tempPanel != null)
        {
            UIPanel baseCon = m_UIInfo.GetComponent<UIPanel>();
            if (baseCon != null)
            {
                tempPanel.depth = baseCon.depth + 10;
            }
        }
        UIPanel tempDec = m_UIInfo.m_DecList.GetComponent<UIPanel>();
        if (tempDec != null)
        {
            UIPanel baseCon = m_UIInfo.GetComponent<UIPanel>();
            if (baseCon != null)
            {
                tempDec.depth = baseCon.depth + 11;
            }
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        // Resetting open-all here means a reward that arrives after closing does not start another
        // request.
        bAll = false;
        nCurListNum = 0;
    }

    protected override void InitView()
    {
        base.InitView();
        this.m_UIInfo = this.FrameObj.GetComponent<UI_AnduyaBoxUI>();

        SetScreenAdapt();
        // The template row gets the reference holder, so each copy made in AddAnduyareward carries
        // its own label and anchor references; the template itself is kept hidden.
        AnduyaRewardInfo tempAnduyaInfo = m_UIInfo.m_GameObject_GetItemShow.AddComponent<AnduyaRewardInfo>();

        tempAnduyaInfo.m_GetItemPos = m_UIInfo.m_GetItemPos;
        tempAnduyaInfo.m_Label_ItemDec1 = m_UIInfo.m_Label_ItemDec1;
        tempAnduyaInfo.m_GetItemEffPos = m_UIInfo.m_GetItemEffPos;
        tempAnduyaInfo.m_Label_Luck = m_UIInfo.m_Label_Luck;
        if (tempAnduyaInfo.gameObject.activeSelf)
        {
            tempAnduyaInfo.gameObject.SetActive(false);
        }

        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = OnBtnClosed;
        UIEventListener.Get(m_UIInfo.m_Button_OpenBox).onClick = OnBtnOpenBox;
        UIEventListener.Get(m_UIInfo.m_Button_OpenAllBox).onClick = OnBtnOpenAllBox;
        // Clicking the dark backdrop closes the panel the same way the close button does.
        UIEventListener.Get(m_UIInfo.m_Sprite_bgblack.gameObject).onClick = OnBtnClosed;
    }

    /// <summary>
    /// Both arrays hold flattened pairs, where an even index is an item ID and the next slot is its
    /// number. A trailing odd element is skipped, and a repeated ID keeps its first pair. E.g.
    /// ShowItem {101, 5, 102, 1, 101, 9} gives {101:5, 102:1}.
    /// </summary>
    private void InitItemIDAndItemNumInfos(int nGiftID)
    {
        m_UIInfo.m_Label_TltleName.text = WorldNoticeCommon.GetItemName(nGiftID);

        m_ItemIDAndItemNumInfos.Clear();
        m_ItemIDAndItemNumInfos_Notice.Clear();
        CData_Box_Element tempEle = CData_Box.GetInstance().GetValue_ByID(nGiftID);
        // If the box row is missing, both maps stay empty and the strip shows no icons.
        if (!tempEle.GetError())
        {
            for (int i = 0; i < tempEle.m_ShowItem.Length; i++)
            {
                if (i % 2 == 0 && i + 1 < tempEle.m_ShowItem.Length)
                {
                    if (!m_ItemIDAndItemNumInfos.ContainsKey(tempEle.m_ShowItem[i]))
                    {
                        m_ItemIDAndItemNumInfos.Add(tempEle.m_ShowItem[i], tempEle.m_ShowItem[i + 1]);
                    }
                }
            }

            for (int i = 0; i < tempEle.m_LucyItem.Length; i++)
            {
                if (i % 2 == 0 && i + 1 < tempEle.m_LucyItem.Length)
                {
                    if (!m_ItemIDAndItemNumInfos_Notice.ContainsKey(tempEle.m_LucyItem[i]))
                    {
                        m_ItemIDAndItemNumInfos_Notice.Add(tempEle.m_LucyItem[i], tempEle.m_LucyItem[i + 1]);
                    }
                }
            }
        }
    }

    private void OnBtnOpenBox(GameObject go)
    {
        bAll = false;
        SendUseItem();
    }

    private void OnBtnOpenAllBox(GameObject go)
    {
        bAll = true;
        SendUseItem();
    }

    public void SendUseItem()
    {
        // With no boxes left, a single open shows a message tip, while open-all returns without
        // one.
        if (nAnDuYaBoxNum <= 0)
        {
            if (!bAll)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13018);
            }
            return;
        }

        if (bAll)
        {
            // The count rises before the check, so a batch sends nMaxListNum requests. Calls 1 to
            // 20 send, and the 21st resets the count, leaves open-all mode and re-enables the
            // buttons.
            nCurListNum++;
            if (nCurListNum > nMaxListNum)
            {
                nCurListNum = 0;
                bAll = false;

                SetBtnState(true);
                return;
            }
            // The buttons stay disabled while a batch runs, so a press cannot start a second chain
            // mid-batch.
            SetBtnState(false);
            // The coroutine is hosted on Mgr.Instance, so it keeps running after this panel
            // closes. delaySendMsg therefore checks activeness before sending.
            Mgr.Instance.StartCoroutine(delaySendMsg());
        }
        else
        {
            SendMsg();
        }
    }

    private void SetBtnState(bool Isenable)
    {
        UIButton allBtn = m_UIInfo.m_Button_OpenAllBox.GetComponent<UIButton>();
        if (allBtn != null)
        {
            allBtn.isEnabled = Isenable;
        }
        UIButton Button_OpenBox = m_UIInfo.m_Button_OpenBox.GetComponent<UIButton>();
        if (Button_OpenBox != null)
        {
            Button_OpenBox.isEnabled = Isenable;
        }
    }

    private void SendMsg()
    {
        // Each request uses exactly one gift item for the main hero.
        C2SMsgUseItem msg = new C2SMsgUseItem();
        msg.m_ucHeroID = (Byte)Data_HeroProperty.MainHeroID;
        msg.m_usUseCount = 1;
        msg.m_uiItemID = (UInt32)m_nGiftID;

        object[] paralist = new object[1];
        paralist[0] = msg;

        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, paralist);
    }

    public IEnumerator delaySendMsg()
    {
        // Spacing between chained open-all requests.
        yield return new WaitForSeconds(0.4f);
        // If the panel closed during the wait, nothing is sent and the chain ends here.
        if (m_UIInfo.gameObject.activeSelf)
        {
            SendMsg();
        }
    }

    private void OnBtnClosed(GameObject go)
    {
        ClearData();
        this.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // The tables are read here, after activation has finished, so the preview always matches
        // the gift ID passed to Active.
        InitItemIDAndItemNumInfos(m_nGiftID);
        ShowUI();
    }

    public override void SetScreenAdapt()
    {
    }

    /// <summary>
    /// Destroys the strip icons and history rows but, unlike ClearData, leaves the running number,
    /// effects and scroll position untouched.
    /// </summary>
    public void InitItemInfos()
    {
        foreach (var go in m_GetItemCommonInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        foreach (var go in m_AnduyaItemInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_AnduyaItemInfos.Clear();
        m_GetItemCommonInfos.Clear();
    }

    private void ShowUI()
    {
        SetBtnState(true);
        nAnDuYaBoxNum = StaticMethod.GetItemNumInBag(m_nGiftID);
        RefNumUI();
        CData_Present_Element tempEle = CData_Present.GetInstance().GetValue_ByItemId(m_nGiftID);
        // Only present entries of type 3 get the preview strip. For any other type the panel shows
        // the box count but no scrolling icons.
        if (tempEle.GetError() || tempEle.m_Type != 3)
        {
            return;
        }
        //删除可能存在的Item
        InitItemInfos();

        ShowInfos();
    }

    public void RefNumUI()
    {
        CData_AttributeName_Element tempEle = CData_AttributeName.GetInstance().GetValue_ByIndex("HaveAnduyaBoxNum");
        if (!tempEle.GetError())
        {
            m_UIInfo.m_Label_boxnum.text = SystemTextManager.ModifyString(tempEle.m_Name, "%d", nAnDuYaBoxNum);
        }
    }

    /// <summary>
    /// Builds a seamless marquee from two identical copies of the preview icons. Each icon is 60
    /// units wide (100 × 0.6) plus a 6-unit gap. With 5 items, m_nLen is 330: copy 1 starts at 0
    /// and copy 2 right after it at 330.
    /// </summary>
    public void ShowInfos()
    {
        float ItemSize = 0.6f;
        float ItemTrueSize = 100 * ItemSize;
        float ItemInLen = 6;
        var nItemNum = m_ItemIDAndItemNumInfos.Count;
        // The count includes any ID 0 entries even though they are skipped below, so those entries
        // still add width.
        m_nLen = nItemNum * (ItemTrueSize + ItemInLen);

        m_UIInfo.m_GameObject_showpos1.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_showpos2.transform.localPosition = new Vector3(m_nLen, 0, 0);

        int n = 0;
        foreach (var item in m_ItemIDAndItemNumInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }
            var go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            go.transform.parent = m_UIInfo.m_GameObject_showpos1.transform;
            go.transform.localScale = new Vector3(ItemSize, ItemSize, ItemSize);
            // Here n runs 0..k-1, laying out copy 1 left to right from its origin.
            go.transform.localPosition = new Vector3((ItemInLen + ItemTrueSize) * n, 0, 0);
            go.SetActive(true);
            go.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            go.GetComponent<UIEquipPro>().ShowNum(item.Value, item.Value > 0 ? true : false);

            m_AnduyaItemInfos.Add(go, n);
            UIEventListener.Get(go).onPress = IconPress;
            n++;
        }
        foreach (var item in m_ItemIDAndItemNumInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }
            var go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            go.transform.parent = m_UIInfo.m_GameObject_showpos2.transform;
            go.transform.localScale = new Vector3(ItemSize, ItemSize, ItemSize);
            // Here n continues on from the first loop, so subtracting nItemNum restarts the
            // offsets at 0 inside copy 2 when no ID 0 entry was skipped. The dictionary still
            // records the running n.
            go.transform.localPosition = new Vector3((ItemInLen + ItemTrueSize) * (n - nItemNum), 0, 0);
            go.SetActive(true);
            go.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            go.GetComponent<UIEquipPro>().ShowNum(item.Value, item.Value > 0 ? true : false);
            m_AnduyaItemInfos.Add(go, n);
            UIEventListener.Get(go).onPress = IconPress;
            n++;
        }
        // Copy 1 moves from 0 to -m_nLen in m_MoveTime, then PlayPos1 loops it. Copy 2 moves from
        // m_nLen to -m_nLen in twice that time. Both travel at m_nLen per m_MoveTime: when copy 1
        // reaches -330 after 20 s, copy 2 sits at 0, and copy 1 re-enters at 330 behind it.
        TweenPosition tempPos = m_UIInfo.m_GameObject_showpos1.transform.GetComponent<TweenPosition>();
        if (tempPos != null)
        {
            tempPos.from = new Vector3(0, 0, 0);
            tempPos.to = new Vector3(-m_nLen, 0, 0);
            tempPos.duration = m_MoveTime;
            tempPos.style = UITweener.Style.Once;
            tempPos.ResetToBeginning();
            tempPos.SetOnFinished(this.PlayPos1);
            tempPos.PlayForward();
        }
        TweenPosition tempPos23 = m_UIInfo.m_GameObject_showpos2.transform.GetComponent<TweenPosition>();
        if (tempPos23 != null)
        {
            tempPos23.from = new Vector3(m_nLen, 0, 0);
            tempPos23.to = new Vector3(-m_nLen, 0, 0);
            tempPos23.duration = m_MoveTime * 2;
            tempPos23.style = UITweener.Style.Once;
            tempPos23.ResetToBeginning();
            tempPos23.SetOnFinished(this.PlayPos2);
            tempPos23.PlayForward();
        }
    }

    /// <summary>
    /// Restarts copy 1 at the right end on the same path and speed as copy 2, one strip width
    /// behind it, so the two copies alternate for as long as the panel shows.
    /// </summary>
    public void PlayPos1()
    {
        TweenPosition tempPos2 = m_UIInfo.m_GameObject_showpos1.transform.GetComponent<TweenPosition>();
        if (tempPos2 != null)
        {
            tempPos2.from = new Vector3(m_nLen, 0, 0);
            tempPos2.to = new Vector3(-m_nLen, 0, 0);
            tempPos2.duration = m_MoveTime * 2;
            tempPos2.style = UITweener.Style.Loop;
            tempPos2.ResetToBeginning();
            tempPos2.PlayForward();
        }
    }

    /// <summary>
    /// The same loop for copy 2 once its first pass ends. Its path is unchanged; only the style
    /// switches to Loop.
    /// </summary>
    public void PlayPos2()
    {
        TweenPosition tempPos2 = m_UIInfo.m_GameObject_showpos2.transform.GetComponent<TweenPosition>();
        if (tempPos2 != null)
        {
            tempPos2.from = new Vector3(m_nLen, 0, 0);
            tempPos2.to = new Vector3(-m_nLen, 0, 0);
            tempPos2.duration = m_MoveTime * 2;
            tempPos2.style = UITweener.Style.Loop;
            tempPos2.ResetToBeginning();
            tempPos2.PlayForward();
        }
    }

    /// <summary>
    /// Press handler shared by preview and reward icons. It needs UIEquipPro on the icon, which
    /// each icon spawned in this class is given.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Appends the result of one opened box, where dicItem maps item ID to count. ID 63 icons are
    /// placed first, then every other ID except 0, each offset a further 100 units to the right.
    /// </summary>
    public void AddAnduyareward(Dictionary<int, int> dicItem, bool bHasHero)
    {
        nAnDuYaBoxNum--;
        RefNumUI();

        //增加列表内容
        var m_GetItemCommon = GameObject.Instantiate(m_UIInfo.m_GameObject_GetItemShow) as GameObject;
        m_GetItemCommon.transform.parent = m_UIInfo.m_DecList.transform;
        m_GetItemCommon.transform.localScale = Vector3.one;
        // Worked wrap: after rows 1..50 exist, the 51st row gets number 1, the same as the oldest
        // survivor, which the trim below then removes.
        m_nUIListInfoNum++;
        if (m_nUIListInfoNum > nMaxSaveNum)
        {
            m_nUIListInfoNum -= nMaxSaveNum;
        }
        m_GetItemCommonInfos.Add(m_GetItemCommon, m_nUIListInfoNum);
        if (!m_GetItemCommon.activeSelf)
        {
            m_GetItemCommon.SetActive(true);
        }
        MusicPlayer.StartPlayMusic("Sounds/luckdraw_getitem", false, 1f, true);
        AnduyaRewardInfo tempAnduyaInfo = m_GetItemCommon.GetComponent<AnduyaRewardInfo>();

        bool bNotice = false;
        CData_AttributeName_Element tempEle = CData_AttributeName.GetInstance().GetValue_ByIndex("OpenAnduyaTime");
        if (!tempEle.GetError())
        {
            tempAnduyaInfo.m_Label_ItemDec1.text = SystemTextManager.ModifyString(tempEle.m_Name, "%d", m_nUIListInfoNum);
        }

        // Recorded so the effect, which loads asynchronously, attaches near the newest row's
        // effect anchor.
        EffPlayPos.Add(tempAnduyaInfo.m_GetItemEffPos);
        int n = 0;

        //货币类型
        foreach (var Item in dicItem)
        {
            if (Item.Key != 63)
            {
                continue;
            }
            var tempItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            tempItem.transform.parent = tempAnduyaInfo.m_GetItemPos.transform;
            var tempEquipSize = 0.8f;
            tempItem.transform.localScale = new Vector3(tempEquipSize, tempEquipSize, tempEquipSize);
            tempItem.transform.localPosition = new Vector3(tempItem.transform.position.x + 100 * n, tempItem.transform.position.y, 0);
            tempItem.SetActive(true);

            tempItem.AddComponent<UIEquipPro>().SetItemPro(Item.Key);
            tempItem.GetComponent<UIEquipPro>().ShowNum(Item.Value, true);
            tempItem.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(Item.Key).m_ItemName;
            UIEventListener.Get(tempItem).onPress = IconPress;

            TweenScale mScale = tempItem.GetComponent<TweenScale>();
            if (mScale != null)
            {
                mScale.ResetToBeginning();
                mScale.PlayForward();
            }
            if (m_ItemIDAndItemNumInfos_Notice.ContainsKey(Item.Key))
            {
                // This is a plain assignment, so among matched items the last one iterated
                // decides. ID 63 at 10 against a threshold of 5 gives true, but a later matched
                // item below its own threshold sets it back to false.
                bNotice = Item.Value >= m_ItemIDAndItemNumInfos_Notice[Item.Key];
            }
            n++;
        }

        //非货币类型
        foreach (var Item in dicItem)
        {
            if (Item.Key == 0 || Item.Key == 63)
            {
                continue;
            }
            var tempItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            tempItem.transform.parent = tempAnduyaInfo.m_GetItemPos.transform;
            var tempEquipSize = 0.8f;
            tempItem.transform.localScale = new Vector3(tempEquipSize, tempEquipSize, tempEquipSize);
            tempItem.transform.localPosition = new Vector3(tempItem.transform.position.x + 100 * n, tempItem.transform.position.y, 0);
            tempItem.SetActive(true);

            tempItem.AddComponent<UIEquipPro>().SetItemPro(Item.Key);
            tempItem.GetComponent<UIEquipPro>().ShowNum(Item.Value, true);
            tempItem.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(Item.Key).m_ItemName;
            UIEventListener.Get(tempItem).onPress = IconPress;
            // Only the first non-ID-63 icon since the last effect sets the sprite that the effect
            // is layered in front of.
            if (effPosPic == null)
            {
                effPosPic = tempItem.GetComponent<UIEquipPro>().qualityPos;
            }
            TweenScale mScale = tempItem.GetComponent<TweenScale>();
            if (mScale != null)
            {
                mScale.ResetToBeginning();
                mScale.PlayForward();
            }
            if (m_ItemIDAndItemNumInfos_Notice.ContainsKey(Item.Key))
            {
                bNotice = Item.Value >= m_ItemIDAndItemNumInfos_Notice[Item.Key];
            }
            n++;
        }

        tempAnduyaInfo.m_Label_Luck.gameObject.SetActive(bNotice);
        if (bNotice)
        {
            MusicPlayer.StartPlayMusic("Sounds/UI/lvupview", false, 1f, true);
        }
        InfoSort();

        // Loads the effect asynchronously. CreateEffect may receive it after more rows were added
        // or after the panel closed.
        Game.ResourceManager.Instance.TryGetResObj(common_ui_anduya_getitem, CreateEffect, null, true, true);

        // The open-all chain continues only when no hero came out. A hero reward instead
        // re-enables the buttons and stops requesting, while bAll stays set.
        if (bAll && !bHasHero)
        {
            SendUseItem();
        }
        if (bHasHero)
        {
            SetBtnState(true);
        }
        // The history is trimmed once it holds more than nMaxSaveNum rows. The older row that
        // shares the new row's wrapped number is removed, which leaves nMaxSaveNum rows.
        if (m_GetItemCommonInfos.Count > nMaxSaveNum)
        {
            List<GameObject> keyInfos = new List<GameObject>();
            foreach (var temp in m_GetItemCommonInfos.Keys)
            {
                if (temp != m_GetItemCommon && m_GetItemCommonInfos[temp] == m_nUIListInfoNum)
                {
                    keyInfos.Add(temp);
                }
            }

            foreach (var keytemp in keyInfos)
            {
                if (m_GetItemCommonInfos.ContainsKey(keytemp))
                {
                    m_GetItemCommonInfos.Remove(keytemp);
                    UnityEngine.Object.Destroy(keytemp);
                }
            }
            keyInfos.Clear();
        }
        // Reflows the rows again after the trim may have removed one.
        InfoSort();
    }

    List<GameObject> EffObjList = new List<GameObject>();
    List<GameObject> EffPlayPos = new List<GameObject>();
    /// <summary>
    /// Places a copy of the loaded effect at the newest row's anchor and keeps at most two of them:
    /// when a third is added, the oldest is destroyed.
    /// </summary>
    private void CreateEffect(UnityEngine.Object obj)
    {
        // 可能出现没有加载结束就关闭界面 ，如果加载结束界面关闭则取消播放特效
        if (obj == null || m_UIInfo == null || !FrameObj.activeSelf)
        {
            return;
        }

        GameObject effPos = null;
        if (EffPlayPos.Count >= 1)
        {
            effPos = EffPlayPos[EffPlayPos.Count - 1];
        }
        if (effPos != null)
        {
            var go = GameObject.Instantiate(obj) as GameObject;
            go.transform.parent = effPos.transform.parent;
            go.transform.position = effPos.transform.position;

            ChangeRenderQueue.SetGoBeforeTarget(go, effPosPic);
            EffObjList.Add(go);
        }

        // Cleared even if no effect spawned, so the next reward picks a fresh sprite.
        effPosPic = null;
        if (EffObjList.Count >= 3)
        {
            if (EffObjList[0] != null)
            {
                UnityEngine.Object.Destroy(EffObjList[0]);
            }
            EffObjList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Orders the rows by running number and sets each row's y from its sorted position, 83 units
    /// per row.
    /// </summary>
    public void InfoSort()
    {
        var list = new List<KeyValuePair<GameObject, int>>(m_GetItemCommonInfos);
        list.Sort(delegate(KeyValuePair<GameObject, int> s1, KeyValuePair<GameObject, int> s2)
        {
            return s1.Value.CompareTo(s2.Value);
        });
        int Index = 0;
        // With a running number up to 3, rows stack downward from y 80 (80, -3, -86…), and both
        // the view's scrollbar and the list scrollbar reset to 0.
        if (m_nUIListInfoNum <= 3)
        {
            foreach (var item in list)
            {
                item.Key.transform.localPosition = new Vector3(3, 80 - Index * 83, 0);
                Index++;
            }

            UIScrollView tempView = m_UIInfo.m_DecList.GetComponent<UIScrollView>();
            if (tempView != null)
            {
                tempView.restrictWithinPanel = true;
                tempView.verticalScrollBar.value = 0;
                tempView.UpdatePosition();
            }
            UIScrollBar tempBar = m_UIInfo.m_ScrollBar.GetComponent<UIScrollBar>();
            if (tempBar != null)
            {
                tempBar.value = 0;
                tempBar.barSize = 1;
            }
        }
        else
        {
            foreach (var item in list)
            {
                // Rows stack upward so the last sorted row sits at -83. With number 5 the rows get
                // 249, 166, 83, 0, -83, and the scrollbar then jumps to value 1.
                item.Key.transform.localPosition = new Vector3(3, (m_nUIListInfoNum - Index - 2) * 83, 0);
                Index++;
            }

            UIScrollView tempView = m_UIInfo.m_DecList.GetComponent<UIScrollView>();
            if (tempView != null)
            {
                tempView.verticalScrollBar.value = 1;
                tempView.RestrictWithinBounds(true);
            }
        }
    }

    /// <summary>
    /// Full reset used on close. It clears the running number, all spawned rows, icons and effects,
    /// and the scroll position.
    /// </summary>
    private void ClearData()
    {
        m_nUIListInfoNum = 0;
        foreach (var go in m_GetItemCommonInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        foreach (var go in m_AnduyaItemInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }

        for (int i = 0; i < EffObjList.Count; i++)
        {
            if (EffObjList[i] != null)
            {
                UnityEngine.Object.Destroy(EffObjList[i]);
            }
        }
        EffObjList.Clear();
        m_AnduyaItemInfos.Clear();
        m_GetItemCommonInfos.Clear();
        effPosPic = null;
        UIScrollView tempView = m_UIInfo.m_DecList.GetComponent<UIScrollView>();
        if (tempView != null)
        {
            tempView.verticalScrollBar.value = 0;
            tempView.UpdateScrollbars();
            tempView.UpdatePosition();
        }
    }
    /// <summary>
    /// Reference holder added to the template row in InitView, so each instantiated copy finds its
    /// own children through GetComponent.
    /// </summary>
    public class AnduyaRewardInfo : MonoBehaviour
    {
        public UILabel m_Label_ItemDec1;
        public GameObject m_GetItemPos;
        public GameObject m_GetItemEffPos;
        public UILabel m_Label_Luck;
    }
}
