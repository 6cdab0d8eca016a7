/*
 * Builds and lays out a full-screen panel of hero cards, with tabs that filter the cards by stance
 * and a tab that shows recommended team lineups. On activation the panel fetches its UI component,
 * wires the tab buttons and shifts the title for screen adaptation. It then builds one card for
 * the main hero and one per hero table row, sorts them and places them four to a row. Later opens
 * refresh the existing cards instead of rebuilding them, and re-sort only when flagged.
 * m_curButton tracks the active tab; each tab handler re-enables the old button and disables the
 * new one, and closing resets the panel to the All tab.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The constructor stores the newest instance in _Script, which the Instance property returns.
/// </summary>
class UIheroList : UIBasePanel
{
    public UI_herolistUI m_UIInfo;
    private static UIheroList _Script;

    public UIScrollBar m_bar_list;

    /// <summary>
    /// Cards in display order, read by Arrange and ShowStance; GetHeroNum sizes it first, then
    /// CreatHeroInfo replaces it with a sorted copy of m_heroInfo.
    /// </summary>
    public UIHeroListInfo[] m_ArrangeOrder;
    public UILabel[] HeroNameR;
    /// <summary>
    /// Maps each head object in a recommended team to its hero ID, so RefishHead can recolor the
    /// head by ownership.
    /// </summary>
    public Dictionary<GameObject,int> m_HeroHeadDic = new Dictionary<GameObject,int>();
    /// <summary>
    /// One card per hero ID, main hero included; cards are reused, so a table row whose ID is
    /// already present updates that card.
    /// </summary>
    public Dictionary<int, UIHeroListInfo> m_heroInfo = new Dictionary<int, UIHeroListInfo>();
    /// <summary>
    /// Recommended-team panels keyed by team ID; CreatRecommend builds each team once, and the
    /// panels are shown or hidden as a group.
    /// </summary>
    public Dictionary<int, GameObject> m_Recommenddic = new Dictionary<int, GameObject>();
    public int m_heroNum;
    /// <summary>
    /// Cleared by CreatArrangeOrder; RefreshList re-sorts only while this is set or the tutorial
    /// asks for it.
    /// </summary>
    public bool m_needRealign;
    /// <summary>
    /// False until CreatHeroInfo has built the cards; InitHeroList clears it, so the next open
    /// rebuilds instead of refreshing.
    /// </summary>
    private bool bInit;
    /// <summary>
    /// Label color for the unselected tabs; the selected tab's label is white.
    /// </summary>
    private UnityEngine.Color _buttonSelColor = new UnityEngine.Color((float)0xc7/255.0f, (float)0xbc/255.0f, (float)0xb1/255.0f);
    /// <summary>
    /// Button of the active tab, kept disabled so it can't be clicked again; stays null until
    /// CreatHeroInfo runs, which DeActive checks.
    /// </summary>
    public UIButton m_curButton;

    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Title position captured before the first adaptation, so each adjustment starts from it and
    /// offsets don't pile up.
    /// </summary>
    private UnityEngine.Vector3 m_TopTitleVec3;

    public UIheroList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
        bHistory = true;
        bFullScreenUI = true;
    }
    override protected void ActiveComplete()
    {
        // Create must come before Open, because Open builds cards under m_UIInfo and uses the
        // button handlers that Create wires.
        Create();
        base.ActiveComplete();
        Open();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }
    public static UIheroList Instance
    {
        get
        {
            return _Script;
        }
    }

    private UI_herolistRecommendUI m_UI_herolistRecommendUI;
    
   /// <summary>
   /// Only on the first build (BeCreate false): fetch the UI component, wire the buttons, size the
   /// order array, then adapt the title.
   /// </summary>
   private void Create() {
        if (false == BeCreate)
        {
            m_UIInfo = FrameObj.GetComponent<UI_herolistUI>();
            Initialization();

            SetScreenAdapt();
        }
    }
    
    /// <summary>
    /// Destroys every card and clears bInit, so the next Open builds the list from scratch through
    /// CreatHeroInfo.
    /// </summary>
    public void InitHeroList()
    {
        bInit = false;
        foreach (UIHeroListInfo info in m_heroInfo.Values)
        {
            GameObject.Destroy(info.gameObject);
        }

        m_heroInfo.Clear();
    }

    /// <summary>
    /// Moves the title by the adapt delta from its cached original position. For example, an
    /// original y of 300 with a delta of 20 gives 320 on every call, not 340 on the second call.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if(m_UIInfo == null) return;

        ScreenAdapt ScreenAdaptInfo = GUIRoot.Instance.GetScreenAdapt();

        // With camera-FOV adaptation and no full-screen mode, the title stays where it is.
        if(false == ScreenAdaptInfo.m_bUseFullScreen && ScreenAdaptInfo.m_bUseCameraFov) 
            return;

        if(bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }

        float  fX = m_TopTitleVec3.x;
        float fY = m_TopTitleVec3.y + ScreenAdaptInfo.m_fAdaptDeltaY;
        float fZ = m_TopTitleVec3.z;

        m_UIInfo.m_TopTitle.transform.localPosition = new UnityEngine.Vector3(fX, fY, fZ);
    }

    public void Open()
    {
        if(null == UnitySystemConf.SystemData.m_heroInfos)
        {
            return;
        }
        InitCreatHeroList();
    }

    private void GetHeroNum()
    {
        // Adds one slot for the main hero, who is not a table row; 12 rows give 13 slots.
        m_heroNum = CData_HeroAdd.GetInstance().GetAll().Count + 1;
        m_ArrangeOrder = new UIHeroListInfo[m_heroNum];
    }

    /// <summary>
    /// The first call builds the cards; later calls only refresh and re-lay them.
    /// </summary>
    public void InitCreatHeroList()
    {
        if (!bInit)
        {
            CreatHeroInfo();
            bInit = true;
        }
        else
        {
            RefreshList();
        }
    }
    

    /// <summary>
    /// Creates the main hero's card first, then one card per hero table row, under the list
    /// container. It copies the cards into m_ArrangeOrder, sorts them, marks All as the active tab
    /// and lays out the grid.
    /// </summary>
    public void CreatHeroInfo()
    {
        //创建主角
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HerolistInfo, m_UIInfo.m_heroList);
        UIHeroListInfo temp = obj.AddComponent<UIHeroListInfo>();
        temp.Initialization();
        m_heroInfo.Add(Data_HeroProperty.MainHeroID, temp);
        temp.ShowView(Data_HeroProperty.MainHeroID);
        m_needRealign = true;
        m_curButton = m_UIInfo.m_AllButton.GetComponent<UIButton>();
        
        Dictionary<int, CData_HeroAdd_Element>.Enumerator _Info = CData_HeroAdd.GetInstance().GetAll().GetEnumerator();
        while (_Info.MoveNext())
        {
            int heroID = _Info.Current.Value.m_ID;
            UIHeroListInfo temp2;
            // A row whose ID already has a card reuses that card instead of adding a duplicate
            // key, which would throw.
            if (m_heroInfo.ContainsKey(heroID) == true)
            {
                 temp2 = m_heroInfo[heroID];
            }
            else
            {                
                obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HerolistInfo, m_UIInfo.m_heroList);
                temp2 = obj.AddComponent<UIHeroListInfo>();
                temp2.Initialization();
                m_heroInfo.Add(heroID, temp2);
            }
            temp2.ShowView(heroID);
            m_needRealign = true;
            m_curButton = m_UIInfo.m_AllButton.GetComponent<UIButton>();
        }

        // Copies the cards in dictionary order; the sort below sets the real display order. The
        // array is sized from the cards built, as a table row with the main hero's ID shares its card.
        m_ArrangeOrder = new UIHeroListInfo[m_heroInfo.Count];
        m_heroInfo.Values.CopyTo(m_ArrangeOrder, 0);
        CreatArrangeOrder();
        // All is the starting tab, so its button is disabled as the active one.
        m_curButton.isEnabled = false;
        Arrange();
    }
    
    /// <summary>
    /// Tutorial guide lookup. Id "1" maps to the main hero's card; any other id is read as a hero
    /// ID. When no card matches, or no cards exist, the lookup falls back to the base panel.
    /// </summary>
    public override UnityEngine.Component GetGuideComponent(string id, string name)
    {
        if(m_heroInfo.Count > 0)
        {
            if (id.Equals("1"))
            {
                if (m_heroInfo.ContainsKey(Data_HeroProperty.MainHeroID))
                {
                    UIHeroListInfo tempInfo = m_heroInfo[Data_HeroProperty.MainHeroID];
                    return tempInfo.m_UIInfo;
                }
            }
            else
            {
                // int.Parse throws a FormatException if the id isn't numeric.
                if (m_heroInfo.ContainsKey(int.Parse(id)) == true)
                {
                    UIHeroListInfo tempInfo = m_heroInfo[int.Parse(id)];
                    return tempInfo.m_UIInfo;
                }
                else
                {
                    ILog.Warn("There is no key in m_heroInfo " + " key:" + id);
                }
     
            }
        }
        return base.GetGuideComponent(id, name);
    } 

    /// <summary>
    /// Updates every card in place: owned heroes (present in m_heroInfos) refresh their current
    /// info, and the rest refresh their soul stones. Both kinds then redraw.
    /// </summary>
    public void RefreshList()
    {
        foreach (KeyValuePair<int, UIHeroListInfo> it in m_heroInfo)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(it.Key))
            {
                m_heroInfo[it.Key].RefreshCurInfo();
            }
            else
            {
                m_heroInfo[it.Key].RefreshSoulStone();
            }
            
            m_heroInfo[it.Key].RefreshView();


        }

        if (m_needRealign|| CTutorial.IsRefreshHeroList())
        {
            CreatArrangeOrder();
        }

        if(m_UIInfo != null)
        {
            // Switches back to the All tab and re-lays the full grid, whatever tab was active
            // before.
            ArrangeAll(null);
        }
    }

    

    
    
    /// <summary>
    /// Bubble sort in descending order of m_curGist, with the main hero treated as ulong.MaxValue
    /// so it always ends first. For example, gists [5, main, 9] become [main, 5, 9] at j=0, then
    /// [main, 9, 5] at j=1.
    /// </summary>
    private void CreatArrangeOrder()
    {
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            for (int j = 0; j < m_ArrangeOrder.Length-1; j++)
            {
                ulong GistLeft = m_ArrangeOrder[j].m_curGist;
                if (m_ArrangeOrder[j].m_heroID == Data_HeroProperty.MainHeroID)
                {
                    GistLeft = ulong.MaxValue;
                }
                ulong GistRight = m_ArrangeOrder[j + 1].m_curGist;
                if (m_ArrangeOrder[j + 1].m_heroID == Data_HeroProperty.MainHeroID)
                {
                    GistRight = ulong.MaxValue;
                }

                // Swaps only on strictly greater, so cards with equal gists keep their current
                // relative order.
                if (GistRight > GistLeft)
                {
                    UIHeroListInfo temp = m_ArrangeOrder[j + 1];
                    m_ArrangeOrder[j + 1] = m_ArrangeOrder[j];
                    m_ArrangeOrder[j] = temp;
                }
            }
        }

        m_needRealign = false;
    }

    /// <summary>
    /// Places the cards in a four-column grid: x = -400 + col*230, y = 170 - row*280. Index 5 is
    /// column 1, row 1, so it sits at (-170, -110). It records the slot in m_showPos and scrolls
    /// back to the top.
    /// </summary>
    private void Arrange()
    {
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            if (m_ArrangeOrder[i] != null)
            {

             
                        
                m_ArrangeOrder[i].gameObject.SetActive(true);
                m_ArrangeOrder[i].transform.localPosition = new Vector3(-400 + (i % 4) * 230, 170 - (i / 4) * 280, 0);

                m_ArrangeOrder[i].m_showPos = i;
            }
        }

        m_bar_list.value = 0;
    }

    /// <summary>
    /// Linear search of the player's sorted hero list for the given ID.
    /// </summary>
    private bool IsHadHero(int nHeroID)
    {
        bool bHadHero = false;
        List<int> listHeroID = Data_HeroProperty.GetData().m_HeroListSort;
        for (int i = 0; i < listHeroID.Count; ++i )
        {
            if (nHeroID == listHeroID[i])
            {
                bHadHero = true;
                break;
            }
        }
        return bHadHero;
    }

    /// <summary>
    /// Shows only the cards whose stance equals pose and hides the rest. The counter j packs the
    /// matches into the grid with no gaps, so matches at indices 0, 3 and 7 land in slots 0, 1 and
    /// 2.
    /// </summary>
    private void ShowStance(int pose)
    {
        int j = 0;
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            if (m_ArrangeOrder[i].GetComponent<UIHeroListInfo>().m_stancePose == pose)
            {
                m_ArrangeOrder[i].gameObject.SetActive(true);
                m_ArrangeOrder[i].transform.localPosition = new Vector3(-400 + (j % 4) * 230, 170 - (j / 4) * 280, 0);

                j++;
            }
            else
            {
                m_ArrangeOrder[i].gameObject.SetActive(false);
            }
        }

        m_bar_list.value = 0;
    }
    
    

    /// <summary>
    /// Tab handler (the GameObject parameter fits the click-delegate signature). It re-enables the
    /// previous tab's button, disables the new one and sets the highlights. It hides any
    /// recommendations before laying out the cards.
    /// </summary>
    private void ArrangeAll(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_AllButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        SelAllButtonEffect(true);
        SelForButtonEffect(false);
        SelMidButtonEffect(false);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        Arrange();
    }

    private void ArrangeFrontRow(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_ForButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        SelAllButtonEffect(false);
        SelForButtonEffect(true);
        SelMidButtonEffect(false);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        // Stance values 1, 2 and 3 are used by the front, middle and back tabs.
        ShowStance(1);
    }
    private void ArrangeMiddleRow(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_MidButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        SelAllButtonEffect(false);
        SelForButtonEffect(false);
        SelMidButtonEffect(true);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        ShowStance(2);
    }
    private void ArrangeBackRow(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_BackButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        SelAllButtonEffect(false);
        SelForButtonEffect(false);
        SelMidButtonEffect(false);
        SelBackButtonEffect(true);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        ShowStance(3);
    }

    private void CloseRecommend()//关闭武将阵容推荐
    {
        foreach (int key in m_Recommenddic.Keys)
        {
            m_Recommenddic[key].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recommendation tab. It hides every hero card and shows the team panels in their place.
    /// </summary>
    private void HerolistRecommend(GameObject go)//武将阵容推荐
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_BackRecommend.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        SelAllButtonEffect(false);
        SelForButtonEffect(false);
        SelMidButtonEffect(false);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(true);
        ShowHerolistRecommend();
    }
    private void ShowHerolistRecommend()
    {
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            m_ArrangeOrder[i].gameObject.SetActive(false);
        }
        // Builds only the teams not yet created, then shows every team panel.
        CreatRecommend();
        foreach (int key in m_Recommenddic.Keys)
        {
            m_Recommenddic[key].SetActive(true);
        }
    }

    /// <summary>
    /// For each team ID not yet in m_Recommenddic, it instantiates a panel, fills in the title,
    /// description and hero heads, and records it. It then restacks all the panels and recolors the
    /// heads by ownership.
    /// </summary>
    private void CreatRecommend()
    {
        Dictionary<int, CData_HeroTeam_Element> _data = CData_HeroTeam.GetInstance().GetAll();
        foreach (CData_HeroTeam_Element element in _data.Values)
        {
            if (!m_Recommenddic.ContainsKey(element.m_HeroTeamID))
            {
                GameObject recommend = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_herolistRecommend, m_UIInfo.m_heroList);
                // SetRecommend reads this field, so it must be assigned before the call below.
                m_UI_herolistRecommendUI = recommend.GetComponent<UI_herolistRecommendUI>();
                CData_HeroTeam_Element obj = CData_HeroTeam.GetInstance().GetValue_ByHeroTeamID(element.m_HeroTeamID);
                m_UI_herolistRecommendUI.m_Label_hrlTitle.text = obj.m_TeamName;
                m_UI_herolistRecommendUI.m_Label_hlrDecTip.text = obj.m_TeamDescript;
                recommend.SetActive(true);
                SetRecommend(element.m_HeroTeamID);
                m_Recommenddic.Add(element.m_HeroTeamID, recommend);
            }
        }
        ArrangeRecommend();
        RefishHead();
        
    }

    /// <summary>
    /// A selected tab shows its selected background and a white label; otherwise it shows the
    /// unselected background and _buttonSelColor.
    /// </summary>
    private void SelAllButtonEffect(bool sel)
    {
        m_UIInfo.m_AllButtonSelBG.SetActive(sel);
        m_UIInfo.m_AllButtonNotSelBG.SetActive(!sel);
        if (sel)
        {
            m_UIInfo.m_Label_All.color = UnityEngine.Color.white;
        }
        else
        {
            m_UIInfo.m_Label_All.color = _buttonSelColor;
        }
    }
    private void SelForButtonEffect(bool sel)
    {
        m_UIInfo.m_ForButtonSelBG.SetActive(sel);
        m_UIInfo.m_ForButtonNotSelBG.SetActive(!sel);
        if (sel)
        {
            m_UIInfo.m_Label_For.color = UnityEngine.Color.white;
        }
        else
        {
            m_UIInfo.m_Label_For.color = _buttonSelColor;
        }
    }
    private void SelMidButtonEffect(bool sel)
    {
        m_UIInfo.m_MidButtonSelBG.SetActive(sel);
        m_UIInfo.m_MidButtonNotSelBG.SetActive(!sel);
        if (sel)
        {
            m_UIInfo.m_Label_Mid.color = UnityEngine.Color.white;
        }
        else
        {
            m_UIInfo.m_Label_Mid.color = _buttonSelColor;
        }
    }
    private void SelBackButtonEffect(bool sel)
    {
        m_UIInfo.m_BackButtonSelBG.SetActive(sel);
        m_UIInfo.m_BackButtonNotSelBG.SetActive(!sel);
        if (sel)
        {
            m_UIInfo.m_Label_Back.color = UnityEngine.Color.white;
        }
        else
        {
            m_UIInfo.m_Label_Back.color = _buttonSelColor;
        }
    }
    private void SelRecommendkButtonEffect(bool sel)
    {
        m_UIInfo.m_BackRecommendSelBG.SetActive(sel);
        m_UIInfo.m_RecommendNotSelBG.SetActive(!sel);
        if (sel)
        {
            m_UIInfo.m_Label_Recommend.color = UnityEngine.Color.white;
        }
        else
        {
            m_UIInfo.m_Label_Recommend.color = _buttonSelColor;
        }
    }

    /// <summary>
    /// Stacks the team panels vertically in dictionary order at x = -55, y = 260 - i*160, so the
    /// third panel (i = 2) sits at y = -60.
    /// </summary>
    private void ArrangeRecommend()
    {
        int i = 0;
        foreach (int key in m_Recommenddic.Keys)
        {
            m_Recommenddic[key].transform.localPosition = new Vector3(-55,(-i * 160) + 260, 0);
            i++;
        }

    }

    /// <summary>
    /// Fills a team panel's four hero slots from the team's hero IDs. It puts a head in each slot
    /// and records the head with its hero ID for RefishHead. It sets the name only when the hero
    /// lookup succeeds, and hides the level, star and level-background parts.
    /// </summary>
    private void SetRecommend(int ID)
    {
        CData_HeroTeam_Element lineup = CData_HeroTeam.GetInstance().GetValue_ByHeroTeamID(ID);
        GameObject[] pos = new GameObject[] { m_UI_herolistRecommendUI.m_GameObject_heropos1, m_UI_herolistRecommendUI.m_GameObject_heropos2, m_UI_herolistRecommendUI.m_GameObject_heropos3, m_UI_herolistRecommendUI.m_GameObject_heropos4 };
        HeroNameR = new UILabel[] { m_UI_herolistRecommendUI.m_Label_HeroName1,m_UI_herolistRecommendUI.m_Label_HeroName2,m_UI_herolistRecommendUI.m_Label_HeroName3,m_UI_herolistRecommendUI.m_Label_HeroName4 };
        for (int i = 0; i < lineup.m_HeroCfg.Length; i++)
        {
            // Only four slots exist, so heroes past the fourth are skipped.
            if (i >= HeroNameR.Length)
            {
                continue;
            }
            GameObject head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, pos[i]);
            m_HeroHeadDic.Add(head, lineup.m_HeroCfg[i]);
            CData_Hero_Element data = CData_Hero.GetInstance().GetValue_ByID(lineup.m_HeroCfg[i]);
            if (data.GetError() == false)
            {
                HeroNameR[i].text = data.m_Name.ToString();
            }    
            head.SetActive(true);
            UIherohead temp = head.AddComponent<UIherohead>();
            UI_HeroHead2UI HeroInfo = temp.GetComponent<UI_HeroHead2UI>();
            temp.SetHeroHead(lineup.m_HeroCfg[i], 0, false, false);
            HeroInfo.m_Label_lv.gameObject.SetActive(false);
            HeroInfo.m_Sprite_StarLv.gameObject.SetActive(false);
            HeroInfo.m_Sprite_lvbg.gameObject.SetActive(false);
            
        }
    }

    /// <summary>
    /// Owned heroes get their head re-applied and a white icon; heroes the player lacks are shown
    /// with a black icon.
    /// </summary>
    private void RefishHead()
    {
        foreach (KeyValuePair<GameObject,int> it in m_HeroHeadDic)
        {
            UI_HeroHead2UI HeroInfo = it.Key.GetComponent<UI_HeroHead2UI>();
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(it.Value))
            {
                UIherohead temp = it.Key.AddComponent<UIherohead>();
                temp.SetHeroHead(it.Value, 0, false, false);
                HeroInfo.m_Hero_HeadIcon.color = UnityEngine.Color.white;
            }
            else
            {
                HeroInfo.m_Hero_HeadIcon.color = UnityEngine.Color.black;
            }
            
        }
    }

    /// <summary>
    /// In the map scene, it also closes the resource bar when the map's main list isn't open, then
    /// returns to the last linked panel. Elsewhere it simply deactivates.
    /// </summary>
    public void CloseHeroList(GameObject go)
    {
        if (UISceneLoading.Instance.m_SceneType == SceneType.map && Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend == false)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        if (UISceneLoading.Instance.m_SceneType == SceneType.map)
        {
            Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
        }
        else
        {
            DeActive();
        }
    }

    public override void DeActive()
    {
        // Resets to the All tab so the next open starts there; it is skipped if the cards were
        // never built.
        if (m_curButton != null)
        {
            ArrangeAll(null);
        }
        base.DeActive();
        
        SystemGlobal.m_CollegeTouchMove = true;
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1, true);
    }


    private void Initialization()
    {
        // The close button's default click sound is turned off; DeActive plays the back music
        // instead.
        UIEventListener.Get(m_UIInfo.m_CloseButton).bPlayBtnMusic = false;
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = CloseHeroList;

        UIEventListener.Get(m_UIInfo.m_AllButton).onClick = ArrangeAll;
        SelAllButtonEffect(true);

        UIEventListener.Get(m_UIInfo.m_ForButton).onClick = ArrangeFrontRow;
        SelForButtonEffect(false);

        UIEventListener.Get(m_UIInfo.m_MidButton).onClick = ArrangeMiddleRow;
        SelMidButtonEffect(false);

        UIEventListener.Get(m_UIInfo.m_BackButton).onClick = ArrangeBackRow;
        SelBackButtonEffect(false);

        UIEventListener.Get(m_UIInfo.m_BackRecommend).onClick = HerolistRecommend;
        SelRecommendkButtonEffect(false);

        m_bar_list = m_UIInfo.m_Scroll_Bar_hero.GetComponent<UIScrollBar>();
        GetHeroNum();
    }

}
