/*
 * Builds and drives a star-reward panel for the current world map. After activation, Creat binds
 * the root's UI_StarRewardUI and close handler. Show then reads the pass type, the claimed-reward
 * bit mask and the star count, destroys earlier items, builds one item per reward row of this map
 * and difficulty, and has RefreshList lay them out. A claim button sends a request to the server
 * with the row id, and RewardComplete marks that row's item claimed and refreshes the map and pass
 * panels. The shared m_StarRewardItemInfo field names the item being filled, and RefreshIcon and
 * RefreshIcon2 write into it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

class OpenStarReward : UIBasePanel
{
    //-----------------------------------组件------------------------------------------
    public UI_StarRewardUI m_StarRewardInfo;//星级奖励界面组件
    /// <summary>
    /// After Show finishes, this still points at the last item built. It is reassigned per item by
    /// Show, CreateReward and RewardComplete.
    /// </summary>
    public UI_StarRewardInfoUI m_StarRewardItemInfo;    //星级奖励项目

    //用于标记领取奖励状态
    private UInt32 m_GeneralFlag;

    //根节点obj
    public GameObject mUI_StarReward;

    //---------------------------------------------------------------------

    public int m_StarNum;
    /// <summary>
    /// Maps each item's get button to its reward row id so ClickReward can tell which button was
    /// pressed. It is rebuilt by Show and cleared when the panel closes.
    /// </summary>
    public Dictionary<GameObject, int> RewardButtenDic = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps reward row id to its item object. Show destroys and clears these before rebuilding, and
    /// GetGuideComponent and RewardComplete look items up here.
    /// </summary>
    public Dictionary<int, GameObject> StarItemdic = new Dictionary<int, GameObject>();

    public Dictionary<int, int> m_RewardDic = new Dictionary<int, int>();
    /// <summary>
    /// Row id of the most recently clicked reward button, set by ClickReward.
    /// </summary>
    public int id;

    private GameObject effObj;

    public OpenStarReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Creat must run before Show because Show reads m_StarRewardInfo, which Creat assigns. The
    /// done cue is hidden after each rebuild and shown again only by RewardComplete.
    /// </summary>
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        Show();
        showGetRewardCue(false);

    }

    /// <summary>
    /// Binds the root object's UI_StarRewardUI component and the close button handler, but only
    /// while BeCreate is false.
    /// </summary>
    public void Creat()
    {
        if (BeCreate == false)
        {
            //获得根节点
            mUI_StarReward = FrameObj;
            //获得组件信息
            m_StarRewardInfo = mUI_StarReward.GetComponent<UI_StarRewardUI>();
            //注册事件
            UIEventListener.Get(m_StarRewardInfo.m_Close_StarReward).onClick = CloseSrarReward;

        }
    }

    /// <summary>
    /// id is parsed as an integer reward row id, and that item's UI_StarRewardInfoUI is returned;
    /// with no items built, the base lookup is used instead. A non-numeric id makes int.Parse
    /// throw, and an id with no built item makes the dictionary indexer throw.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        if (StarItemdic == null || StarItemdic.Count == 0)
        {
            return base.GetGuideComponent(id, name);
        }
        UI_StarRewardInfoUI starRewardUI = StarItemdic[int.Parse(id)].GetComponent<UI_StarRewardInfoUI>();

        return starRewardUI;
    }

    private string m_wardGetEffName = "common_ui_starrewardget";
    /// <summary>
    /// Counts the items built before the first claimable one. For example, if the third matching
    /// row is the first claimable, it ends at 2; it is reset at the start of each Show.
    /// </summary>
    private int iFirstStar;
    /// <summary>
    /// Set once the first claimable item is met in the current build.
    /// </summary>
    private bool bGetFirst;
    /// <summary>
    /// Holds unclaimed items (bit clear), which RefreshList lays out first; m_NoRewards holds
    /// claimed items, which are laid out after them.
    /// </summary>
    private List<Transform> m_Rewards = new List<Transform>();
    private List<Transform> m_NoRewards = new List<Transform>();
    /// <summary>
    /// Pass type read from MapFrame in Show, and used again by ClickReward for the star count.
    /// </summary>
    private int m_curPassType;

    /// <summary>
    /// Rebuilds the whole item list from scratch each time it runs.
    /// </summary>
    public void Show()
    {
        //滚动条
        UIScrollView scrollView = m_StarRewardInfo.m_GameObject_RewardListPanel.GetComponent<UIScrollView>();

        bGetFirst = false;
        iFirstStar = 0;
        // The star count and claim bits are read for this pass type, while the rows shown are
        // filtered by WorldMap.PassType below.
        m_curPassType = (int)Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_curPassType;
        // Bit mask of claimed rewards: each matching row consumes the lowest bit, and a set bit
        // means claimed.
        m_GeneralFlag = Mgr.Prop.WorldMap.GetStarAward(Mgr.Prop.WorldMap.MapID, m_curPassType);
        m_StarNum = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
        m_StarRewardInfo.m_Label_nowstarnums.text = (m_StarNum).ToString();
        CData_WorldCamera_Element field = CData_WorldCamera.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.MapID);
        m_StarRewardInfo.m_Label_CustomsName.text = field.m_WorldName;
        string levSign = "starrewardlevel1";
        // Any pass type other than General shows the Elite rows and the second level label.
        PassTypeEnmu sendType = PassTypeEnmu.General;
        if (Mgr.Prop.WorldMap.PassType != PassTypeEnmu.General)
        {
            sendType = PassTypeEnmu.Elite;
            levSign = "starrewardlevel2";
        }
        m_StarRewardInfo.m_Label_CustomsLevel.text = DataHelper.GetValue_ByIndex_AttributeName(levSign).m_Name; ;
        //先清空已存在的item
        foreach (KeyValuePair<int, GameObject> tmpItem in StarItemdic)
        {
            UnityEngine.GameObject.Destroy(tmpItem.Value);
        }
        StarItemdic.Clear();
        RewardButtenDic.Clear();
        scrollView.UpdateScrollbars();
        scrollView.OnScrollBar();
        m_Rewards.Clear();
        m_NoRewards.Clear();

        Dictionary<int, CData_EctypeStarReward_Element> element = CData_EctypeStarReward.GetInstance().GetAll();
        // Rows are visited in the table's enumeration order, and that order decides which bit of
        // m_GeneralFlag each row reads.
        foreach (CData_EctypeStarReward_Element tmpElement in element.Values)
        {
            if (tmpElement.m_MapID != Mgr.Prop.WorldMap.MapID) continue;
            if (tmpElement.m_MapDifficulty != (int)sendType) continue;
            GameObject mTmpitem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StarRewardInfo, null);
            Dictionary<int, int> dic = new Dictionary<int, int>();
            mTmpitem.transform.parent = m_StarRewardInfo.m_GameObject_RewardListPanel.transform;
            m_StarRewardItemInfo = mTmpitem.GetComponent<UI_StarRewardInfoUI>();
            mTmpitem.transform.localScale = new Vector3(1f, 1f, 1f);
            mTmpitem.name = tmpElement.m_ID.ToString();
            mTmpitem.SetActive(true);

            RewardButtenDic.Add(m_StarRewardItemInfo.m_Button_GetItem, tmpElement.m_ID);
            StarItemdic.Add(tmpElement.m_ID, mTmpitem);
            UIEventListener.Get(m_StarRewardItemInfo.m_Button_GetItem).onClick = ClickReward;

            m_StarRewardItemInfo.m_Label_NeedStarNumber.text = tmpElement.m_StarNum.ToString();
            m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(false);
            m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(false);
            m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);


            //领取奖励标记 
            bool canget = false;
            // A clear lowest bit means not yet claimed. The item is claimable only when the
            // current star count reaches the row's m_StarNum.
            if (0 == (m_GeneralFlag % 2))
            {
                int starCount = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
                if (starCount >= tmpElement.m_StarNum)//已达成
                {
                    m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10002";
                    m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(true);
                    m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(true);
                    canget = true;
                    if (bGetFirst == false)
                    {
                        bGetFirst = true;
                    }
                }
                else
                {
                    m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10001";
                }

                // Every unclaimed item is added here, whether or not its star requirement is
                // reached yet.
                m_Rewards.Add(m_StarRewardItemInfo.transform);
            }
            else  //已经领取过
            {

                m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "battleintroduse_yy_10028";
                m_StarRewardItemInfo.m_GetRewardDone.gameObject.SetActive(true);
                m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(true);
                m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
                m_NoRewards.Add(m_StarRewardItemInfo.transform);
            }

            // The button collider is on only for claimable items, so claimed or unreached items
            // ignore clicks.
            m_StarRewardItemInfo.m_Button_GetItem.collider.enabled = canget;
            // Shifts the mask right by one for the next row. Example: flag 5 (binary 101) makes
            // the first row claimed, the second unclaimed and the third claimed.
            m_GeneralFlag = (m_GeneralFlag / 2);
            if (bGetFirst == false)
            {
                iFirstStar++;
            }
            // Up to four rewards are gathered: the diamond amount under key 50, the coin amount
            // under key 51, then each item reward whose id is non-zero, keyed by that id with its
            // count. These keys are passed to RefreshIcon as item ids, and a repeated key makes
            // Add throw.
            if (tmpElement.m_DiamondReward != 0)
            {
                dic.Add(50, tmpElement.m_DiamondReward);
            }
            if (tmpElement.m_CoinReward != 0)
            {
                dic.Add(51, tmpElement.m_CoinReward);
            }
            if (tmpElement.m_ItemReward1[0] != 0)
            {
                dic.Add(tmpElement.m_ItemReward1[0], tmpElement.m_ItemReward1[1]);
            }
            if (tmpElement.m_ItemReward2[0] != 0)
            {
                dic.Add(tmpElement.m_ItemReward2[0], tmpElement.m_ItemReward2[1]);
            }
            // With one reward, the first slot is filled and the second hidden. With two, both
            // slots are filled in the dictionary's key enumeration order. Any other count leaves
            // the slots as the prefab has them.
            switch (dic.Count)
            {
                case 0:
                    break;
                case 1:
                    m_StarRewardItemInfo.m_Reward_2.SetActive(false);
                    foreach (int tmpId in dic.Keys)
                    {
                        m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                        RefreshIcon(tmpId);
                        m_StarRewardItemInfo.m_RewardNum_1.text = dic[tmpId].ToString();
                    }

                    break;
                case 2:
                    int[] tmpArr = new int[2];
                    dic.Keys.CopyTo(tmpArr, 0);
                    m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                    RefreshIcon(tmpArr[0]);
                    m_StarRewardItemInfo.m_RewardNum_1.text = dic[tmpArr[0]].ToString();


                    m_StarRewardItemInfo.m_GameObject_RewardItem2.SetActive(false);
                    RefreshIcon2(tmpArr[1]);
                    m_StarRewardItemInfo.m_RewardNum_2.text = dic[tmpArr[1]].ToString();
                    break;
                default:
                    break;
            }
        }

        // Positions are set only after every item is built and sorted into the two lists.
        RefreshList();
    }

    /// <summary>
    /// Places unclaimed items first and claimed items after them in one row, 240 units apart,
    /// starting at x = -315 with y = 30. For example, the third item (idx 2) lands at x = 165. The
    /// list panel is then sprung back to its origin.
    /// </summary>
    private void RefreshList()
    {
        int idx = 0;
        foreach (Transform tran in m_Rewards)
        {
            tran.localPosition = new Vector3(-315 + idx * 240, 30, 0);
            idx++;
        }
        foreach (Transform tran in m_NoRewards)
        {
            tran.localPosition = new Vector3(-315 + idx * 240, 30, 0);
            idx++;
        }
        SpringPanel.Begin(
            m_StarRewardInfo.m_GameObject_RewardListPanel,
           Vector3.zero,
           100.0f);
    }

    /// <summary>
    /// Does nothing if the root object was never bound. StarItemdic is kept here, and the next Show
    /// destroys those items.
    /// </summary>
    public void CloseSrarReward(GameObject go)
    {
        if (mUI_StarReward)
        {
            //清空奖励按钮记录
            RewardButtenDic.Clear();
            m_RewardDic.Clear();
            DeActive();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// go must be a button registered by the latest Show. The star count is checked again before
    /// the claim request is sent, and the request's index is the reward row id.
    /// </summary>
    public void ClickReward(GameObject go)
    {
        id = RewardButtenDic[go];
        CData_EctypeStarReward_Element field = CData_EctypeStarReward.GetInstance().GetValue_ByID(id);
        int starCount = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
        if (starCount >= field.m_StarNum)
        {//已达成
            C2SMsgReceiveStarAward_Req pro = new C2SMsgReceiveStarAward_Req();
            pro.m_ucIndex = (UInt32)id;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVESTARAWARD, new object[] { pro });

        }
    }
    /// <summary>
    /// 领取奖励结束
    /// </summary>
    public void RewardComplete(int id)
    {
        // id must be a key of StarItemdic from the latest Show. The item is switched to the
        // claimed look and made unclickable, the done cue plays, and the claim is recorded on the
        // world map by row index. The map's box effect is then refreshed, along with the pass
        // panel's star rewards when that panel is active. Layout is not changed; the item joins
        // the claimed group only on the next Show.
        CData_EctypeStarReward_Element field = CData_EctypeStarReward.GetInstance().GetValue_ByID(id);
        m_StarRewardItemInfo = StarItemdic[id].GetComponent<UI_StarRewardInfoUI>();
        m_StarRewardItemInfo.m_Button_GetItem.collider.enabled = false;
        m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "battleintroduse_yy_10028";
        m_StarRewardItemInfo.m_GetRewardDone.gameObject.SetActive(true);
        m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(false);
        m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(true);
        m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
        showGetRewardCue(true);

        Mgr.Prop.WorldMap.SetStarAward(field.m_MapID, field.m_MapDifficulty, field.m_Index);
        Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).RefreshBoxEffect(field.m_MapID, field.m_MapDifficulty);
        EctypePassFrame ectypePassFrame =
        Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        if (ectypePassFrame.Actived)
        {
            ectypePassFrame.RefreshStarReward();
        }
    }

    /// <summary>
    /// Returns early when the panel or the cue object is not bound. Showing restarts every child
    /// tween from its beginning, so each claim replays the animation.
    /// </summary>
    private void showGetRewardCue(bool show)
    {
        if (null == m_StarRewardInfo || m_StarRewardInfo.m_GameObject_EffTextTaskDone == null)
        {
            return;
        }

        m_StarRewardInfo.m_GameObject_EffTextTaskDone.SetActive(show);
        if (show)
        {
            GameObject obj = m_StarRewardInfo.m_GameObject_EffTextTaskDone.gameObject;
            UITweener[] tweener = obj.GetComponentsInChildren<UITweener>();
            foreach (UITweener t in tweener)
            {
                t.ResetToBeginning();
                t.PlayForward();
            }
        }
    }

    /// <summary>
    /// 刷新奖励img
    /// </summary>
    private void RefreshIcon(int itemId)
    {
        // Fills the first reward slot of m_StarRewardItemInfo from the item table.
        CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        // The atlas is swapped only when the common icon atlases contain the item's atlas name;
        // otherwise the slot keeps its current atlas.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemElement.m_atlas))
        {
            m_StarRewardItemInfo.m_RewardMoney_1.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemElement.m_atlas];
        }
        m_StarRewardItemInfo.m_RewardMoney_1.spriteName = itemElement.m_Icon;
        m_StarRewardItemInfo.m_RewardMoney_1.SetDimensions(m_StarRewardItemInfo.m_RewardMoney_1.width, m_StarRewardItemInfo.m_RewardMoney_1.height);

        // Quality background name; for example, quality 3 gives iconquality_3. Items of type 5 get
        // no background and a square icon sized to the background's width.
        string bgName = "iconquality_" + itemElement.m_Quality;
        if (itemElement.m_Type == 5)
        {
            bgName = string.Empty;
            m_StarRewardItemInfo.m_RewardMoney_1.SetDimensions(m_StarRewardItemInfo.m_Sprite_RewardMoney1.width, m_StarRewardItemInfo.m_Sprite_RewardMoney1.width);
        }
        m_StarRewardItemInfo.m_Sprite_RewardMoney1.spriteName = bgName;
        m_StarRewardItemInfo.m_RewardName_1.text = itemElement.m_ItemName;
    }

    /// <summary>
    /// 刷新第二道奖励img
    /// </summary>
    private void RefreshIcon2(int itemId)
    {
        // Same steps as RefreshIcon, applied to the second reward slot and its background.
        CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemElement.m_atlas))
        {
            m_StarRewardItemInfo.m_RewardMoney_2.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemElement.m_atlas];
        }
        m_StarRewardItemInfo.m_RewardMoney_2.spriteName = itemElement.m_Icon;
        m_StarRewardItemInfo.m_RewardMoney_2.SetDimensions(m_StarRewardItemInfo.m_RewardMoney_2.width, m_StarRewardItemInfo.m_RewardMoney_2.height);

        string bgName = "iconquality_" + itemElement.m_Quality;
        if (itemElement.m_Type == 5)
        {
            bgName = string.Empty;
            m_StarRewardItemInfo.m_RewardMoney_2.SetDimensions(m_StarRewardItemInfo.m_Sprite_RewardMoney2.width, m_StarRewardItemInfo.m_Sprite_RewardMoney2.width);
        }
        m_StarRewardItemInfo.m_Sprite_RewardMoney2.spriteName = bgName;
        m_StarRewardItemInfo.m_RewardName_2.text = itemElement.m_ItemName;
    }
    /// <summary>
    /// 创建星级奖励的item
    /// </summary>
    private GameObject CreateReward(CData_EctypeStarReward_Element Element, int index)
    {
        // Builds one item the same way as the loop body in Show, reading and shifting the same
        // m_GeneralFlag bit. It does not add the item to m_Rewards or m_NoRewards, so RefreshList
        // does not position it.
        Dictionary<int, int> dic = new Dictionary<int, int>();
        GameObject mTmpitem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StarRewardInfo, null);
        mTmpitem.transform.parent = m_StarRewardInfo.m_GameObject_RewardListPanel.transform;
        m_StarRewardItemInfo = mTmpitem.GetComponent<UI_StarRewardInfoUI>();
        mTmpitem.transform.localScale = new Vector3(1f, 1f, 1f);
        mTmpitem.name = Element.m_ID.ToString();
        mTmpitem.SetActive(true);

        RewardButtenDic.Add(m_StarRewardItemInfo.m_Button_GetItem, Element.m_ID);
        StarItemdic.Add(Element.m_ID, mTmpitem);
        UIEventListener.Get(m_StarRewardItemInfo.m_Button_GetItem).onClick = ClickReward;
        m_StarRewardItemInfo.m_Label_NeedStarNumber.text = Element.m_StarNum.ToString();
        m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(false);
        m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(false);
        m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);


        //领取奖励标记 
        bool canget = false;
        if (0 == (m_GeneralFlag % 2))
        {
            int starCount = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
            if (starCount >= Element.m_StarNum)//已达成
            {
                m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10002";
                m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(true);
                m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(true);
                canget = true;
                if (bGetFirst == false)
                {
                    bGetFirst = true;
                }
            }
            else
            {
                m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10001";
            }
        }
        else  //已经领取过
        {

            m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "battleintroduse_yy_10028";
            m_StarRewardItemInfo.m_GetRewardDone.gameObject.SetActive(true);
            m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(true);
            m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
        }

        m_StarRewardItemInfo.m_Button_GetItem.collider.enabled = canget;
        // Each call consumes one bit, so calls must follow the same row order as the mask.
        m_GeneralFlag = (m_GeneralFlag / 2);
        if (bGetFirst == false)
        {
            iFirstStar++;
        }
        if (Element.m_DiamondReward != 0)
        {
            dic.Add(50, Element.m_DiamondReward);
        }
        if (Element.m_CoinReward != 0)
        {
            dic.Add(51, Element.m_CoinReward);
        }
        if (Element.m_ItemReward1[0] != 0)
        {
            dic.Add(Element.m_ItemReward1[0], Element.m_ItemReward1[1]);
        }
        if (Element.m_ItemReward2[0] != 0)
        {
            dic.Add(Element.m_ItemReward2[0], Element.m_ItemReward2[1]);
        }
        switch (dic.Count)
        {
            case 0:
                break;
            case 1:
                m_StarRewardItemInfo.m_Reward_2.SetActive(false);
                foreach (int tmpId in dic.Keys)
                {
                    m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                    RefreshIcon(tmpId);
                    m_StarRewardItemInfo.m_RewardNum_1.text = dic[tmpId].ToString();
                }

                break;
            case 2:
                int[] tmpArr = new int[2];
                dic.Keys.CopyTo(tmpArr, 0);
                m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                RefreshIcon(tmpArr[0]);
                m_StarRewardItemInfo.m_RewardNum_1.text = dic[tmpArr[0]].ToString();


                m_StarRewardItemInfo.m_GameObject_RewardItem2.SetActive(false);
                RefreshIcon2(tmpArr[1]);
                m_StarRewardItemInfo.m_RewardNum_2.text = dic[tmpArr[1]].ToString();
                break;
            default:
                break;
        }
        return mTmpitem;
    }
}
