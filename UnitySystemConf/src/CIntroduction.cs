/*
 * Builds and fills a PVP introduction panel in one of two views, rank or points, chosen by the int
 * passed to Active. Active stores the view type, and ActiveComplete then calls Creat, which caches
 * the panel's UI component the first time and runs ShowUI on every activation. ShowUI wires the
 * buttons, throws away the previous info object and calls AddIntroduction, which fills labels from
 * the attribute-name text table and the PVP reward table and adds reward rows through AddRewardUI.
 * AddRewardUI and AddIntroduction both find a reward band through GetCurRankRewardIndex, and they
 * share the static info and reward UI fields and the row counter. The two classes at the end are
 * plain field holders with no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

class CIntroduction : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so it always points at the most recently constructed panel; Instance
    /// only constructs one when this is still null.
    /// </summary>
    public static CIntroduction introduction;

    public override void Active(object arg)
    {
        // arg must be a boxed int (0 for rank view, 1 for points). Unboxing a null arg throws. The
        // type is stored before base.Active so the later ShowUI build sees the new view.
        CurIntroductionType = (IntroductionType)(int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat runs before base.ActiveComplete, so the panel content is built before the base
        // class finishes activation.
        Creat();
        base.ActiveComplete();
    }

    /// <summary>
    /// Counts rows added to the Reward2 list; each row is placed 90 units below the previous one,
    /// and AddIntroduction resets it to 0 before adding the band list.
    /// </summary>
    private int m_nRewardInfoNum = 0;   //奖励总数

    public CIntroduction(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Any construction, including one made outside Instance, replaces the static reference.
        introduction = this;
    }

    private UI_IntroductionUI m_GetIntroductionInfo;
    /// <summary>
    /// Static, so these are shared by every instance; m_uiIntroductionReward is overwritten by each
    /// AddRewardUI call and only refers to the latest row.
    /// </summary>
    private static UI_IntroductionInfoUI m_IntroductionInfo;
    private static UI_IntroductionRewardUI m_uiIntroductionReward;

    public GameObject mUI_GetIntroduction;
    public GameObject PVPIntroductionInfo;


    public static CIntroduction Instance()
    {
        if (introduction == null)
        {
            introduction = new CIntroduction(FrameID.FRAME_INTRODUCTION, Enum_PrefabName.UI_Introduction, eUIPrioType.Prio_Default);
        }
        return introduction;
    }

    public void Creat()
    {
        // FrameObj and its UI_IntroductionUI component are looked up only on the first build;
        // later activations reuse the cached component and only rebuild the content.
        if (!BeCreate)
        {
            mUI_GetIntroduction = FrameObj;
            m_GetIntroductionInfo = mUI_GetIntroduction.GetComponent<UI_IntroductionUI>();
        }
        ShowUI();
    }

    public override void DeActive()
    {

        base.DeActive();
    }

    public void ShowUI()
    {
        //按钮点击事件
        UIEventListener.Get(m_GetIntroductionInfo.m_Button_Close).onClick = Close;
        // Assigning onClick replaces any earlier handler, so repeated ShowUI calls do not stack
        // handlers.
        UIEventListener.Get(m_GetIntroductionInfo.m_Button_Rule1).onClick = Rule1;
        UIEventListener.Get(m_GetIntroductionInfo.m_Button_Rule2).onClick = Rule2;

        UIButton testEnableBtnCompent = m_GetIntroductionInfo.m_Button_Rule1.GetComponent<UIButton>();
        if (testEnableBtnCompent != null)
        {
            // Rule1 is enabled only in the points view and Rule2 only in the rank view, so the
            // enabled button always switches to the other view.
            testEnableBtnCompent.isEnabled = ((CurIntroductionType == IntroductionType.IT_PVPPoint ) ? true : false);
        }
        testEnableBtnCompent = m_GetIntroductionInfo.m_Button_Rule2.GetComponent<UIButton>();
        if (testEnableBtnCompent != null)
        {
            testEnableBtnCompent.isEnabled = ((CurIntroductionType == IntroductionType.IT_PVPRank  ) ? true : false);
        }

        // The info object from the previous activation is destroyed before AddIntroduction creates
        // a fresh one, so reopening does not leave an older copy under the panel.
        Object.Destroy(PVPIntroductionInfo);
        AddIntroduction();
    }

    private void Rule1(GameObject go)
    {
        Close(null);
        // Closes this panel, then reactivates the same frame with the rank view. The scroll bar is
        // reset to 0 after reactivation so the new content starts at the top.
        Mgr.UI.Active(FrameID.FRAME_INTRODUCTION, (object)((int)IntroductionType.IT_PVPRank), true, eUIPrioType.Prio_Default);
        ((UIProgressBar)m_GetIntroductionInfo.m_ScrollBar.GetComponent<UIScrollBar>()).value = 0;
    }

    private void Rule2(GameObject go)
    {
        Close(null);
        // Same as Rule1 but switches to the points view.
        Mgr.UI.Active(FrameID.FRAME_INTRODUCTION, (object)((int)IntroductionType.IT_PVPPoint), true, eUIPrioType.Prio_Default);
        ((UIProgressBar)m_GetIntroductionInfo.m_ScrollBar.GetComponent<UIScrollBar>()).value = 0;
    }

    public void AddIntroduction()
    {
        // Takes a new info object from the prefab pool, parents it under the panel and resets its
        // scale and position so it sits at the panel's origin.
        PVPIntroductionInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_IntroductionInfo, null);

        PVPIntroductionInfo.SetActive(true);
        m_IntroductionInfo = PVPIntroductionInfo.GetComponent<UI_IntroductionInfoUI>();
        PVPIntroductionInfo.transform.parent = m_GetIntroductionInfo.m_Panel.transform;
        PVPIntroductionInfo.transform.localScale = Vector3.one;
        PVPIntroductionInfo.transform.localPosition = new Vector3(0, 0, 0);
        
        // The dan icon is hidden by default and shown only in the points view when a reward entry
        // is found for the player's points.
        m_IntroductionInfo.m_Sprite_MyDan.gameObject.SetActive(false);

        //上期我的排名
        int nLastRank = 0;
        // Starts from the historical value if it is positive, then replaces it with the current
        // rank when that rank is nonzero and smaller. Example: history 50 and current 20 gives 20;
        // history 50 and current 0 gives 50; history 0 gives 0.
        if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > 0)
        {
            nLastRank = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
        }
        if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > CPVPRankAct.Instance().nMyRank
            && CPVPRankAct.Instance().nMyRank != 0)
        {
            nLastRank = CPVPRankAct.Instance().nMyRank;
        }
        m_IntroductionInfo.m_Label_Rank.text = nLastRank.ToString();
        // Shown only in the rank view, in addition to the zero check.
        m_IntroductionInfo.m_Label_Rank.gameObject.SetActive(((int)CurIntroductionType == (int)IntroductionType.IT_PVPRank) && nLastRank > 0);//如果上一期排名为0则不显示

        //我的排名
        int nRank = 0;
        int nMyPvPPoint = 0;
        // The rank view uses the live rank. The points view forces nRank to 0 and reads the points
        // instead, so the points view always takes the nRank == 0 branch below.
        if ((int)CurIntroductionType == (int)IntroductionType.IT_PVPRank)
        {
            nRank = CPVPRankAct.Instance().nMyRank;
        }
        else
        {
            nRank= 0;
            nMyPvPPoint = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;

            int nRewardType = nRank == 0 ? 4 : 3;//取得段位   如果是积分奖励 段位特殊处理
          
            // With nRank 0 the points are used as the index into table type 4. Example: PackIds
            // 100, 500 and 1000 with 620 points gives 1000.
            int nIndex = GetCurRankRewardIndex(nRank, nRewardType , nMyPvPPoint);  //取得某个排名对应的段位
            CData_PvpRankReward_Element value = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(nRewardType, nIndex);
            if (!value.GetError())
            {
                m_IntroductionInfo.m_Sprite_MyDan.spriteName = value.m_icon;
                m_IntroductionInfo.m_Sprite_MyDan.gameObject.SetActive(true);
            }
        }
        
        m_IntroductionInfo.m_Reward1.SetActive(false);
        string szRewardDec = string.Empty;
        CData_AttributeName_Element valueRewardDec = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec5");
        if (!valueRewardDec.GetError())
        {
            // Table text stores line breaks as the two characters "/n"; they are turned into real
            // newlines here and for the other rule texts.
            szRewardDec = valueRewardDec.m_Name.Replace("/n", "\n");
        }
        m_IntroductionInfo.m_Label_RankReward.text = szRewardDec;



        // Reached when the player is unranked in the rank view, and in every points-view build.
        if (nRank == 0)
        {//如果自己在他们不知道的地方，就是个菜鸟，显示一些信息提示他还可以如何玩

            string sz1 = string.Empty;
            string sz2 = string.Empty;
            string sz3 = string.Empty;
            if ((int)CurIntroductionType == (int)IntroductionType.IT_PVPRank)
            {

                CData_AttributeName_Element value = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction3");
                if (!value.GetError())
                {
                    sz1 = value.m_Name;
                }
                // An unranked player sees the reward row for rank 10000, which is the first type-1
                // PackId at or above 10000.
                AddRewardUI(10000, true);
                CData_AttributeName_Element value1 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec1");
                if (!value1.GetError())
                {
                    sz2 = value1.m_Name;
                }
                CData_AttributeName_Element value3 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec3");
                if (!value3.GetError())
                {
                    sz3 = value3.m_Name.Replace("/n", "\n");
                }
            }
            else
            {
                CData_AttributeName_Element value2 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec2");
                if (!value2.GetError())
                {
                    sz2 = value2.m_Name;
                }
                CData_AttributeName_Element value4 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec4");
                if (!value4.GetError())
                {
                    sz3 = value4.m_Name.Replace("/n", "\n");
                }
                if (nMyPvPPoint > 0)
                {
                    CData_AttributeName_Element value5 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction7");
                    if (!value5.GetError())
                    {
                        // The %d placeholder in the table text is replaced with the player's point
                        // total.
                        sz1 = SystemTextManager.ModifyString(value5.m_Name, "%d", nMyPvPPoint);
                    }
                }
                else
                {
                    CData_AttributeName_Element value1 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction6");
                    if (!value1.GetError())
                    {
                        sz1 = value1.m_Name;
                    }
                }
                // Rank 0 in the points view makes AddRewardUI use reward type 4, look the band up
                // by points and label the row with the entry's m_ShowName.
                AddRewardUI(0, true, nMyPvPPoint);
            }
            m_IntroductionInfo.m_Label_PvP1.text = sz1;
            m_IntroductionInfo.m_Label_PvP2.text = sz2;
            m_IntroductionInfo.m_Label_RankNum.text = sz3;

            // Both sub-branches show the player's own reward container once it has been filled.
            m_IntroductionInfo.m_Reward1.SetActive(true);

        }
        else
        {
            //首先找到它可能存在的位置，然后用那段中较高的一个作为显示效果
            int nRankFirst = 1;
            int nRankSecond = 1;
            // Reward table type 1 holds rank bands and type 3 holds the points-view bands.
            int nClassType = 1;
            if (CurIntroductionType == IntroductionType.IT_PVPPoint)
            {
                nClassType = 3;
            }

            Dictionary<int, CData_PvpRankReward_Element> dic = CData_PvpRankReward.GetInstance().GetValue_ByPackType(nClassType);
            // After this loop, nRankFirst is the last PackId below nRank and nRankSecond is the
            // first PackId at or above it. For example, with PackIds 1, 3 and 10 and a rank of 5,
            // nRankFirst is 3 and nRankSecond is 10. If nRank is larger than every PackId, no
            // band holds it (bInBand stays false) and only the rank is shown.
            bool bInBand = false;
            foreach (CData_PvpRankReward_Element value4 in dic.Values)
            {
                if (value4.m_PackId >= nRank)
                {
                    nRankSecond = value4.m_PackId;
                    bInBand = true;
                    break;
                }
                nRankFirst = value4.m_PackId;
            }
            if ((int)CurIntroductionType == (int)IntroductionType.IT_PVPRank)
            {

                // With no band, the text shows only the rank.
                if (!bInBand)
                {
                    CData_AttributeName_Element value6 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction5");
                    m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(value6.m_Name, "%d", nRank);
                }
                else if (nRankFirst == nRankSecond || nRankSecond - nRankFirst == 1)
                {
                    CData_AttributeName_Element value4 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction1");
                    // Taken when the band has a width of at most one. Example: PackIds 1, 2 and 3
                    // with rank 2 gives first 1 and second 2; rank 1 matches the first PackId, so
                    // both stay 1.
                    m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(value4.m_Name, "%d", nRank, nRankSecond);
                }
                else
                {
                    CData_AttributeName_Element value5 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction2");
                    // Wider bands get the rank plus both bounds. Example: PackIds 1, 3 and 10 with
                    // rank 5 fill in 5, 3 and 10.
                    m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(value5.m_Name, "%d", nRank, nRankFirst, nRankSecond);
                }

                CData_AttributeName_Element value1 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec1");
                if (!value1.GetError())
                {
                    m_IntroductionInfo.m_Label_PvP2.text = value1.m_Name;
                }
                CData_AttributeName_Element value3 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec3");
                if (!value3.GetError())
                {
                    m_IntroductionInfo.m_Label_RankNum.text = value3.m_Name.Replace("/n", "\n") ;
                }
            }
            else
            {
                CData_AttributeName_Element value5 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction5");
                m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(value5.m_Name, "%d", nRank);
                CData_AttributeName_Element value2 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec2");
                if (!value2.GetError())
                {
                    m_IntroductionInfo.m_Label_PvP2.text = value2.m_Name;
                }
                CData_AttributeName_Element value4 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec4");
                if (!value4.GetError())
                {
                    m_IntroductionInfo.m_Label_RankNum.text = value4.m_Name;
                }
            }
            m_IntroductionInfo.m_Reward1.SetActive(true);
            // Adds the player's own reward row, looked up by the actual rank.
            AddRewardUI(nRank, true);

        }

        //段位奖励
        
        m_nRewardInfoNum = 0;
        
        for ( int i = 1; i <= 10; i++ )
        {
            // Adds the band list: ranks 1 to 10, one row each. In the rank view each row uses the
            // first type-1 PackId at or above i.
            AddRewardUI(i, false);
        }
        if ( CurIntroductionType == IntroductionType.IT_PVPPoint)
        {
            // The points view adds four more rows, giving 14 in all. Any rank from 11 to 99 is
            // labelled as a range of ten, so 21 shows "21-30".
            AddRewardUI(11, false);
            AddRewardUI(21, false);
            AddRewardUI(31, false);
            AddRewardUI(41, false);
        }
    }

    /// <summary>
    /// Uses the rank as the index, or the points when the rank is 0, and returns the first PackId
    /// at or above it. This depends on the table returning its values in ascending PackId order.
    /// Returns 0 when no PackId reaches the index.
    /// </summary>
    public int GetCurRankRewardIndex( int nRank, int nRewardType, int nPVPPoint = 0)
    {
        int nIndex = nRank == 0 ? nPVPPoint : nRank;
        Dictionary<int, CData_PvpRankReward_Element> dic = CData_PvpRankReward.GetInstance().GetValue_ByPackType(nRewardType);
        foreach (CData_PvpRankReward_Element value4 in dic.Values)
        {
            if (value4.m_PackId >= nIndex)
            {
                return value4.m_PackId;
            }
        }
        return 0;
    }

    //增加段位排行信息奖励
    public void AddRewardUI(int nRank , bool bIsMe,int nPVPPoint = 0)
    {
        GameObject obj = UIPrefabPool.Instance().DisplayResObj( Enum_PrefabName.UI_IntroductionReward , null);

        obj.SetActive(true);
        m_uiIntroductionReward = obj.GetComponent<UI_IntroductionRewardUI>();
        if (bIsMe)
        {
            obj.transform.parent = m_IntroductionInfo.m_Reward1.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0, 0, 0);

        }
        else
        {
            obj.transform.parent = m_IntroductionInfo.m_Reward2.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0, (float)-(m_nRewardInfoNum * 90), 0);
            m_nRewardInfoNum++;
        }

        // Six sprite and label pairs form the reward slots; the loop below numbers them 1 to 6 in
        // the order they are enumerated.
        Dictionary<UISprite, UILabel> dicRewardUI = new Dictionary<UISprite, UILabel>();
        dicRewardUI.Add(m_uiIntroductionReward.m_Sprite_Reward1, m_uiIntroductionReward.m_Label_Reward1);
        dicRewardUI.Add(m_uiIntroductionReward.m_Sprite_Reward2, m_uiIntroductionReward.m_Label_Reward2);
        dicRewardUI.Add(m_uiIntroductionReward.m_Sprite_Reward3, m_uiIntroductionReward.m_Label_Reward3);
        dicRewardUI.Add(m_uiIntroductionReward.m_Sprite_Reward4, m_uiIntroductionReward.m_Label_Reward4);
        dicRewardUI.Add(m_uiIntroductionReward.m_Sprite_Reward5, m_uiIntroductionReward.m_Label_Reward5);
        dicRewardUI.Add(m_uiIntroductionReward.m_Sprite_Reward6, m_uiIntroductionReward.m_Label_Reward6);


        //crate reward info

        Dictionary<int, stReward> dicRewardInfo = new Dictionary<int, stReward>();


        int nRewardType = 1 ;
        if (CurIntroductionType == IntroductionType.IT_PVPPoint)
        {
            // In the points view, rank 0 looks up the points-based table 4; a nonzero rank such as
            // a list row uses table 3. The rank view always uses table 1.
            nRewardType = nRank == 0 ? 4 : 3;//取得段位   如果是积分奖励 段位特殊处理
        }

        int nRankIndex = GetCurRankRewardIndex(nRank, nRewardType , nPVPPoint); //取得某个排名对应的段位
        CData_PvpRankReward_Element value = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(nRewardType, nRankIndex);
        if (!value.GetError())
        {
            // i counts filled slots, so the keys run 1..n with no gaps and slot k shows the k-th
            // reward.
            int i = 0;
            dicRewardInfo.Clear();



            CData_AttributeName_Element value4 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction4");
            string szRank = string.Empty;
            // Ranks 11 to 99 are shown as a ten-wide range. Points-view rows at rank 0 use the
            // entry's display name. Every other case shows the PackId found.
            if (nRank > 10 && nRank < 100)
            {
                string szTempRank = nRank.ToString() + "-" + (nRank + 9).ToString();
                string szRankShow = SystemTextManager.ModifyString(value4.m_Name, "%d", szTempRank);
                szRank = szRankShow;
                
            }
            else if (nRank == 0 && CurIntroductionType == IntroductionType.IT_PVPPoint)
            {
                szRank = value.m_ShowName;
            }
            else
            {
                szRank = SystemTextManager.ModifyString(value4.m_Name, "%d", value.m_PackId);
            }
            
            m_uiIntroductionReward.m_Label_RankNum.text = szRank;

            // Diamonds are added only when positive, while the coin and battle entries are always
            // added. Items are added only when their ID is positive. That makes at most six
            // entries, one per slot.
            if ((int)value.m_DiamondReward > 0)
            {
                stReward rewardTemp = new stReward();
                // Fixed item IDs; their icons come from the item table in the loop below.
                rewardTemp.nItemID = 50;
                rewardTemp.nNum = (int)value.m_DiamondReward;
                i++;
                dicRewardInfo.Add(i, rewardTemp);
            }
            stReward rewardTemp1 = new stReward();
            rewardTemp1.nItemID = 51;
            rewardTemp1.nNum = (int)value.m_CoinReward;
            i++;
            dicRewardInfo.Add(i, rewardTemp1);
            stReward rewardTemp2 = new stReward();
            rewardTemp2.nItemID = 53;
            rewardTemp2.nNum = (int)value.m_BattleReward;
            i++;
            dicRewardInfo.Add(i, rewardTemp2);
            if (value.m_ItemID1 > 0)
            {
                stReward rewardTemp3 = new stReward();
                rewardTemp3.nItemID = value.m_ItemID1;
                rewardTemp3.nNum = (int)value.m_ItemNums1;
                i++;
                dicRewardInfo.Add(i, rewardTemp3);
            }
            if (value.m_ItemID2 > 0)
            {
                stReward rewardTemp4 = new stReward();
                rewardTemp4.nItemID = value.m_ItemID2;
                rewardTemp4.nNum = (int)value.m_ItemNums2;
                i++;
                dicRewardInfo.Add(i, rewardTemp4);
            }
            if (value.m_ItemID3 > 0)
            {
                stReward rewardTemp5 = new stReward();
                rewardTemp5.nItemID = value.m_ItemID3;
                rewardTemp5.nNum = (int)value.m_ItemNums3;
                i++;
                dicRewardInfo.Add(i, rewardTemp5);
            }
        }
        int nUIIndex = 0;
        foreach (KeyValuePair<UISprite, UILabel> pairReward in dicRewardUI)
        {

            nUIIndex++;
            // Slots with no reward are hidden. If the reward lookup failed, all six are hidden and
            // the rank label keeps its prefab text.
            bool bShowFlag = dicRewardInfo.ContainsKey(nUIIndex);
            pairReward.Key.gameObject.SetActive(bShowFlag);
            pairReward.Value.gameObject.SetActive(bShowFlag);
            if (bShowFlag)
            {
                CData_Item_Element value0 = CData_Item.GetInstance().GetValue_ByItemID(dicRewardInfo[nUIIndex].nItemID);
                // If the item lookup fails, the slot stays visible with the prefab's sprite and
                // text.
                if (!value0.GetError())
                {
                    pairReward.Key.spriteName = value0.m_Icon;
                    pairReward.Value.text = dicRewardInfo[nUIIndex].nNum.ToString();
                  
                }
            }
        }
    }

    public void Close(GameObject go)
    {
        // The button argument is ignored; Rule1 and Rule2 call this with null.
        DeActive();
    }


    public enum  IntroductionType
    {
        IT_PVPRank,
        IT_PVPPoint,
    }

    /// <summary>
    /// Set by Active and read throughout ShowUI, AddIntroduction and AddRewardUI.
    /// </summary>
    public  IntroductionType CurIntroductionType;
}

/// <summary>
/// Per-account snapshot fields. The three collections and the fashion info are created with each
/// instance, so they are never null on a new object.
/// </summary>
public class PoolHeroDataDB
{
    public static int MAX_RELATION_COUNT = 3;
    public uint m_uiAccountID;
    public string m_szSrcName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucGrade;
    public byte m_ucLevel;
    public byte m_ucCommandLv;
    public byte m_ucPetID;
    public byte m_ucPetLv;
    public byte m_ucPetAuraLv;
    public byte m_ucGunID;
    public byte m_ucGunLv;
    public byte m_ucGunMasterLv;
    public Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> m_heroInfos = new Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo>();
    public List<byte> m_vecTreasure = new List<byte>();
    public List<uint> m_vecGunSkill = new List<uint>();

    public UnitySystemConf.SystemData.FashionInfo m_stFashion = new UnitySystemConf.SystemData.FashionInfo();
}

/// <summary>
/// A lighter per-account record with power, VIP, guild, group and fame fields. Heroes are keyed by
/// int in m_heroInfos, which also starts empty.
/// </summary>
public class PoolHeroDataDB_Simple
{
    public uint m_uiAccountID;
    public string m_szSrcName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucGrade;
    public byte m_ucLevel;
    public byte m_ucCommandLv;
    public uint m_uiPower;
    public byte m_ucPetID;
    public byte m_ucPetLv;
    public byte m_ucVIPLv;
    public byte m_ucGunID;
    public byte m_ucGunLv;
    public uint m_uiGuildID;
    public uint m_uiVal;
    public bool m_bHasFight;
    public uint m_uiGroupID;
    public string m_strGroupName;
    public uint m_uiGroupBattlePoint;
    public byte m_ucHeroID;
    public byte m_ucFashionID;
    public uint m_uiKudoCnt;
    public string m_strFameSign;
    public Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple> m_heroInfos = new Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple>();
}
