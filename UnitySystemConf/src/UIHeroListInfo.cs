/*
 * One entry in the hero list. It shows either an owned hero (level, quality, star stage, power and
 * five equipment slots) or an unowned hero (a blacked-out head and soul-stone progress toward
 * summoning). Ownership is decided by whether SystemData.m_heroInfos contains m_heroID.
 * Initialization must run first: it gathers the five slot widgets from UI_HerolistInfoUI and sets
 * the click to open details. ShowView(id) then loads the table rows and fills everything, and
 * RefreshView re-reads data for the same id. GetLvQuaSta produces the sort key m_curGist, which is
 * compared with the previous list entry to set UIheroList's realign flag. When enough stones are
 * held, a click sends a summon request, and AddHero_ReceiveEvent then switches the entry to the
 * owned view.
 */
using UnityEngine;
public class UIHeroListInfo : MonoBehaviour
{
    public UI_HerolistInfoUI m_UIInfo;
    //控制武器装备的显示
    public GameObject[] m_equip;

    public UISprite[] m_equipAdd;

    public UISprite[] m_equipAddOn;

    public UISprite[] m_equipIcon;

    public UISprite[] m_equipQuality;

    public GameObject m_effect_card;

    /// <summary>
    /// Stays -1 until ShowView assigns an id; every table lookup here uses it.
    /// </summary>
    public int m_heroID = -1;

    /// <summary>
    /// Soul-stone counts used by GetLvQuaSta for unowned heroes. ShowSoulStone sets them, and
    /// GetCurInfo resets them to -1.
    /// </summary>
    int m_int_SoulNum = -1;
    int m_int_needSoulNum = -1;

    /// <summary>
    /// Sort key for the list, recomputed by GetLvQuaSta at each refresh.
    /// </summary>
    public ulong m_curGist = 0;

    UnitySystemConf.SystemData.HeroKeyInfo m_HeroKeyInfo;

    CData_Hero_Element m_HeroBasePro;

    CData_HeroEquip_Element m_HeroEquipInfo_CSV;

    /// <summary>
    /// Item rows for the five equipment slots, indexed in the same order as EquipID1 to EquipID5
    /// and the five widget arrays.
    /// </summary>
    CData_Item_Element[] m_ItemInfo_CSV = new CData_Item_Element[5];

    CData_HeroAdd_Element m_HeroAdd_CSV = new CData_HeroAdd_Element();

    public int m_stancePose = 0;

    public int m_showPos = 0;

    //不刷新等级
    public bool m_Refresh_Lv = false;
    //不刷新品质
    public bool m_Refresh_Quality = false;

    //不刷新所有装备
    public bool m_Refresh_HeroEquip = false;
    //不刷新装备的佩戴
    public bool m_Refresh_WearEquip = false;

    //英雄模型旋转
    public Vector3 m_modelRotation = Vector3.zero;

    /// <summary>
    /// Compared with StaticMethod.GetQualityColor to choose the gradient name style in ShowHeroQua.
    /// </summary>
    private int nMaxQualityLv = 6;

    /// <summary>
    /// The hero sound object started by ShowHeroInfo, kept so the next click can destroy it before
    /// playing again.
    /// </summary>
    GameObject HeroMusicObj = null;
    void GetHeroInfo()
    {
        // Loads the hero's table row; ShowHead and both branches of ShowView depend on
        // m_HeroBasePro set here.
        m_HeroBasePro = CData_Hero.GetInstance().GetValue_ByID(m_heroID);
        m_stancePose = m_HeroBasePro.m_Pose;
    }
    void GetHeroEquipInfo()
    {
        // Reads the stage from m_HeroKeyInfo, so GetCurInfo or RefreshCurInfo must run before
        // this.
        m_HeroEquipInfo_CSV = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(m_heroID, m_HeroKeyInfo.m_heroStage);
    }

    void GetEquipInfo()
    {
        // Requires m_HeroEquipInfo_CSV from GetHeroEquipInfo; the five ids map one-to-one onto the
        // five slots.
        int[] EquIDs = new int[5] { m_HeroEquipInfo_CSV.m_EquipID1,
            m_HeroEquipInfo_CSV.m_EquipID2,
            m_HeroEquipInfo_CSV.m_EquipID3,
            m_HeroEquipInfo_CSV.m_EquipID4,
            m_HeroEquipInfo_CSV.m_EquipID5
        };
        for (int i = 0; i < m_ItemInfo_CSV.Length; i++)
        {
            m_ItemInfo_CSV[i] = CData_Item.GetInstance().GetValue_ByItemID(EquIDs[i]);
        }
    }

    void GetHeroAddInfo()
    {
        m_HeroAdd_CSV = CData_HeroAdd.GetInstance().GetValue_ByID(m_heroID);

    }
    //获得启动排序标记
    public ulong GetLvQuaSta()
    {
        //拥有该英雄
        ulong sortKey = (ulong)m_heroID;
        // An owned hero in Data_HeroProperty uses its stored m_ListSort. Otherwise the key is the
        // id plus the stone ratio times 10000: id 12 holding 30 of 60 stones gives 12 + 5000 =
        // 5012. With both counts still at -1 the ratio is 1, which adds 10000.
        if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroID))
        {
            sortKey = Data_HeroProperty.GetData().m_Data[m_heroID].m_ListSort;
        }
        else
        {
            sortKey = sortKey + (ulong)(((float)m_int_SoulNum / (float)m_int_needSoulNum) * 10000.0F);
        }
        return sortKey;
    }
    void GetCurInfo()
    {
        // Called from the branches that have already checked that m_heroInfos contains the id. It
        // also resets the soul counts before computing the key.
        m_HeroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[m_heroID];
        m_UIInfo.m_Sprite_lvbg.enabled = true;
        m_int_SoulNum = -1;
        m_int_needSoulNum = -1;
        m_curGist = GetLvQuaSta();
    }
    public void RefreshCurInfo()
    {
        // Unlike GetCurInfo, this leaves the soul counts and the level background untouched.
        m_HeroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[m_heroID];
        m_curGist = GetLvQuaSta();
    }

    //首次激活
    public void ShowView(int id)
    {

        // The summon marker is hidden first; ShowSoulStone may show it again for an unowned hero.
        m_UIInfo.m_GameObject_GetHero.SetActive(false);
        m_heroID = id;
        // Must come before ShowHead and both branches, since they read m_HeroBasePro.
        GetHeroInfo();
        ShowHead();

        RefreshRedPoint();

        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroID))
        {
            m_UIInfo.m_SoulStone.SetActive(false);
            m_UIInfo.m_EquipIcon.SetActive(true);
            m_UIInfo.m_GameObject_HeroPower.SetActive(true);
           
            ShowHeroAbility();
            ShowHeadIcon();
            // The order matters: GetCurInfo sets m_HeroKeyInfo, which GetHeroEquipInfo and the
            // Show calls need, and GetEquipInfo fills the item rows used by ShowEquips. This
            // branch does not set onClick; it relies on the handler from Initialization or
            // AddHero_ReceiveEvent.
            GetCurInfo();
            GetHeroEquipInfo();
            GetEquipInfo();
            ShowHeroLv();
            ShowHeroQua();//前提：GetHeroEquipInfo
            ShowHeroEquipLv();
            ShowEquips();
        }
        else
        {
            m_UIInfo.m_SoulStone.SetActive(true);
            // Clears the details click. ShowSoulStone then assigns either the summon or the intro
            // handler, unless its table row reports an error.
            UIEventListener.Get(gameObject).onClick = null;
            m_UIInfo.m_EquipIcon.SetActive(false);
            m_UIInfo.m_GameObject_HeroPower.SetActive(false);
            ShowNoneHero();
            GetHeroAddInfo();
            ShowSoulStone();
            // Computed after ShowSoulStone so that the stone counts feed into the key.
            m_curGist = GetLvQuaSta();
        }
    }

    /// <summary>
    /// Does not reload the hero's table row, so ShowView must already have run for this entry.
    /// </summary>
    public void RefreshView()
    {
        

       
        RefreshRedPoint();

        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroID))
        {
            m_UIInfo.m_SoulStone.SetActive(false);
            m_UIInfo.m_EquipIcon.SetActive(true);

            // A hidden power label means the entry was last shown as unowned, which had cleared
            // the click, so the details handler is restored here.
            if(!m_UIInfo.m_GameObject_HeroPower.activeSelf)
            {
                m_UIInfo.m_GameObject_HeroPower.SetActive(true);
                UIEventListener.Get(gameObject).onClick = this.OpenHeroInfo;
            }

            // Sets the list's realign flag when this entry's key is greater than the key of the
            // entry just before it in m_ArrangeOrder: at position 3, a key of 5012 against 4000
            // sets the flag. The key compared here is the one stored at the last refresh, since
            // GetCurInfo below recomputes it. Position 0 is never compared, and once the flag is
            // set the check is skipped.
            if (m_showPos != 0 && !UIheroList.Instance.m_needRealign && m_curGist > UIheroList.Instance.m_ArrangeOrder[m_showPos - 1].m_curGist)
            {
                UIheroList.Instance.m_needRealign = true;
            }
            
            GetCurInfo();
            GetHeroEquipInfo();
            GetEquipInfo();

            ShowHeroEquipLv();
            ShowHeroLv();
            ShowHeroQua();//前提：GetHeroEquipInfo
            ShowEquips();
            ShowHeadIcon();
            ShowHeroAbility();
        }
        else
        {
            m_UIInfo.m_SoulStone.SetActive(true);
            UIEventListener.Get(gameObject).onClick = null;
          

            m_UIInfo.m_EquipIcon.SetActive(false);
            GetHeroAddInfo();
            ShowSoulStone();
            m_curGist = GetLvQuaSta();

            // The same realign check, but here it runs after the key has just been recomputed with
            // the current stone counts.
            if (m_showPos != 0 && !UIheroList.Instance.m_needRealign && m_curGist > UIheroList.Instance.m_ArrangeOrder[m_showPos - 1].m_curGist)
            {
                UIheroList.Instance.m_needRealign = true;
            }

            m_UIInfo.m_GameObject_HeroPower.SetActive(false);
            ShowNoneHero();
        }
    }

    void ShowHead()
    {
        m_UIInfo.m_Hero_HeadIcon.spriteName = m_HeroBasePro.m_HeadPic;
        // The star logo sprite name is the prefix followed by the table's m_StarHeroLogo value.
        m_UIInfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + m_HeroBasePro.m_StarHeroLogo;

        // The main hero shows no rate logo, and below it shows the player's name instead of the
        // table name.
        m_UIInfo.m_Sprite_HeroRate.gameObject.SetActive(Data_HeroProperty.MainHeroID != m_heroID);

        string name = m_HeroBasePro.m_Name;
        if (Data_HeroProperty.MainHeroID == m_heroID)
        {
            name = UnitySystemConf.SystemData.m_strName;
        }
        m_UIInfo.m_Label_HeroName.text = name;
        // A camp type of 1 selects the dark logo prefix; any other value selects the light one.
        string sing = (m_HeroBasePro.m_CampType == 1) ? "herologodark_" + m_HeroBasePro.m_HeroSing : "herologolight_" + m_HeroBasePro.m_HeroSing;
        
        m_UIInfo.m_Sprite_HeroSing.spriteName = sing;
    }

    /// <summary>
    /// Copies the atlas before the sprite name, so that the name is resolved in the city panel
    /// avatar's atlas.
    /// </summary>
    public void RefreshMainHeroIcon()
    {
        UI_CityMainLogic mainLogic = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        m_UIInfo.m_Hero_HeadIcon.atlas = mainLogic.m_UIinfo.m_Head_Avatar.atlas;
        m_UIInfo.m_Hero_HeadIcon.spriteName = mainLogic.m_UIinfo.m_Head_Avatar.spriteName;
    }
    void ShowHeadIcon()
    {
        m_UIInfo.m_Hero_HeadIcon.color = Color.white;
    }

    void ShowNoneHero()
    {
        // Black tint draws the head as a silhouette for an unowned hero. The lines below blank out
        // the level, star, power and quality frame.
        m_UIInfo.m_Hero_HeadIcon.color = Color.black;
        m_UIInfo.m_Hero_HeadIcon.spriteName = m_HeroBasePro.m_HeadPic;
        m_UIInfo.m_Label_lv.text = string.Empty;
        m_UIInfo.m_Sprite_lvbg.enabled = false;
        m_UIInfo.m_Sprite_quality.spriteName = "role_kuang_0";
        m_UIInfo.m_Sprite_StarLv.spriteName = string.Empty;
        m_UIInfo.m_Label_HeroPower.text = string.Empty;
    }

    //刷新英雄战力值
    void ShowHeroAbility()
    {

        // Looks up Data_HeroProperty by the table id, so the owned hero must have an entry there.
        m_UIInfo.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[m_HeroBasePro.m_ID].GetFinalAbility().ToString();
    }
    //刷新英雄等级
    void ShowHeroLv()
    {
        m_UIInfo.m_Label_lv.text = m_HeroKeyInfo.m_heroLevel.ToString();
        // The second background is shown only on the main hero's entry.
        m_UIInfo.m_Sprite_bg2.gameObject.SetActive(m_HeroBasePro.m_ID == Data_HeroProperty.MainHeroID);
    }
    //英雄品质
    void ShowHeroQua()
    {
        // At the top quality color the name uses a colored gradient and no color tag; at lower
        // qualities it uses a white gradient and wraps the name in the quality color tag.
        string qulityColor = StaticMethod.QualityColor(m_HeroKeyInfo.m_heroQuality);
        string printName = m_HeroBasePro.m_Name;
        if (Data_HeroProperty.MainHeroID == m_heroID)
        {
            printName = UnitySystemConf.SystemData.m_strName;
        }
        UILabel nameLabel = m_UIInfo.m_Label_HeroName.GetComponent<UILabel>();
        if (nameLabel != null)
        {
            if (nMaxQualityLv == StaticMethod.GetQualityColor(m_HeroKeyInfo.m_heroQuality))
            {
                nameLabel.gradientTop = new Color(252.0f / 255.0f, 60.0f / 255.0f, 1.0f);
                nameLabel.gradientBottom = new Color(1.0f, 111.0f / 255.0f, 0.0f);
                nameLabel.text = printName;
            }
            else
            {
                nameLabel.gradientTop = new Color(1.0f, 1.0f, 1.0f);
                nameLabel.gradientBottom = new Color(1.0f, 1.0f, 1.0f);
                nameLabel.text = qulityColor + printName + "[-]";
            }
        }

        m_UIInfo.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(m_HeroKeyInfo.m_heroQuality);
    }

    /// <summary>
    /// Maps a quality level to a frame sprite: NORMAL gives 0, MAX gives 5, and anything else is
    /// divided by 10 with integer division, so 23 becomes "role_kuang_2".
    /// </summary>
    public static void SetHeroQualityPic(UISprite target, int quaLv)
    {
        int quaPic = 0;
        if (quaLv == (int)Pro_Hero_Quality.PRO_HERO_QUALITY_NORMAL)
        {
            quaPic = 0;
        }
        else if (quaLv == (int)Pro_Hero_Quality.PRO_HERO_QUALITY_MAX)
        {
            quaPic = 5;
        }
        else
        {
            quaPic = quaLv / 10;
        }
        target.spriteName = "role_kuang_" + quaPic;
    }

    //英雄状态
    void ShowHeroEquipLv()
    {
        // The sprite index is one below the stage, so stage 1 shows "battleUI_star_0".
        m_UIInfo.m_Sprite_StarLv.spriteName = "battleUI_star_" + (m_HeroKeyInfo.m_heroStage - 1);
    }

    void ShowSoulStone()
    {
        // On a table error it returns early, leaving the soul counts and the click handler as the
        // caller set them.
        if (m_HeroAdd_CSV.GetError()) return;
        int itemID = m_HeroAdd_CSV.m_CostItemID1;
        int soulStoneNum = m_HeroAdd_CSV.m_CostItemNum1;
        // The required count is raised to 1 only for the division in GetLvQuaSta; the label still
        // shows the table's raw count.
        m_int_needSoulNum = soulStoneNum;
        if (m_int_needSoulNum == 0)
        {
            m_int_needSoulNum = 1;
        }
        int curNum = StaticMethod.GetItemNumInBag(itemID);
        m_int_SoulNum = curNum;
        m_UIInfo.m_Label_SoulStoneNum.text = curNum + "/" + soulStoneNum;
        // A requirement of zero shows a full bar; otherwise 30 of 60 stones gives 0.5.
        if (soulStoneNum == 0)
        {
            m_UIInfo.m_Progress_Bar.value = 1.0f;
        }
        else
        {
            m_UIInfo.m_Progress_Bar.value = (float)curNum / (float)soulStoneNum;
        }

        // With enough stones a click sends the summon request; otherwise it opens the hero intro
        // panel. The summon marker follows the same test.
        if (curNum >= soulStoneNum)
        {
            UIEventListener.Get(gameObject).onClick = CallHero_SendMsg;
        }
        else
        {
            UIEventListener.Get(gameObject).onClick = OpenHeroInt;

        }
        m_UIInfo.m_GameObject_GetHero.SetActive(curNum >= soulStoneNum);



    }
    void OpenHeroInt(GameObject go)
    {
        CHerolistInt.ShowArg arg=new CHerolistInt.ShowArg();
        arg.m_heroId = m_heroID;
        arg.m_openFrom = CHerolistInt.OpenFrom.HeroList;
        // Tells the intro panel that it was opened from the hero list.
        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg);
    }

    /// <summary>
    /// 刷新英雄灵石
    /// </summary>
    public void RefreshSoulStone()
    {
        ShowSoulStone();
        m_curGist = GetLvQuaSta();
    }
    /// <summary>
    /// m_heroEquips is a bit mask with slot 0 in the lowest bit. Each pass reads the bit with %2
    /// and then halves the mask, so 5 (binary 101) marks slots 0 and 2 as worn and slots 1, 3 and 4
    /// as empty.
    /// </summary>
    void ShowEquips()
    {
        int Equips = m_HeroKeyInfo.m_heroEquips;
        for (int i = 0; i < m_equip.Length; i++)
        {
            if (Equips % 2 == 1)
            {
                m_equipAdd[i].gameObject.SetActive(false);
                m_equipIcon[i].gameObject.SetActive(true);
                m_equipAddOn[i].gameObject.SetActive(false);
                ShowEquip(i);
            }
            else
            {
                m_equipAdd[i].gameObject.SetActive(true);
                m_equipIcon[i].gameObject.SetActive(false);
                m_equipAddOn[i].gameObject.SetActive(true);
           
                // The return value is ignored; only the color and visibility set by ShowCanWear
                // are used.
                ShowCanWear(i);
            }
            Equips = Equips / 2;
        }
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    void RefreshRedPoint()
    {
        // Owned and unowned heroes use different red-point checks. SetActive is called only when
        // the state actually changes.
        bool live = false;
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroID))
        {
            live = StaticMethod.BeRedHero(m_heroID);
        }
        else
        {
            live = StaticMethod.BeRedCallHero(m_heroID);
        }
        if (m_UIInfo.m_Sprite_RedPoint.gameObject.activeSelf != live)
            m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(live);
    }
    void ShowEquip(int index)
    {
        // The atlas is swapped only when its name is registered; otherwise the current atlas is
        // kept, but the sprite name is still set.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(m_ItemInfo_CSV[index].m_atlas))
        {
            m_equipIcon[index].atlas = Mgr.UI.CommAtlas.m_IconAtlas[m_ItemInfo_CSV[index].m_atlas];
        }
        m_equipIcon[index].spriteName = m_ItemInfo_CSV[index].m_Icon;
        m_equipQuality[index].spriteName = "iconquality_" + m_ItemInfo_CSV[index].m_Quality;
        m_equipQuality[index].gameObject.SetActive(true);
    }
    //是否可以佩戴或制作之后佩戴
    bool ShowCanWear(int index)
    {
        // Green when the item is in the bag or can be composed and the hero's level is high
        // enough, yellow otherwise. The marker is hidden when the level is too low, so yellow
        // appears only when the level is enough but the item is neither held nor composable.
        bool can = false;
        int itemid = m_ItemInfo_CSV[index].m_ItemID;
        bool exist = UnitySystemConf.SystemData.m_BagData.ContainsKey(itemid);
        bool canCompose = UIItemCompound.ShowCanCompose(itemid, UnitySystemConf.SystemData.m_BagData);
        bool levelEnough = m_ItemInfo_CSV[index].m_ItemLevel <= m_HeroKeyInfo.m_heroLevel;
        Color c = Color.white;
        if ((canCompose || exist) && levelEnough)
        {
            c = new Color(140.0f / 255.0f, 250.0f / 255.0f, 100.0f / 255.0f);//绿
            can = true;
        }
        else
        {
            c = new Color(255 / 255.0f,189/255.0f,90/255.0f);//黄
        }
        m_equipAddOn[index].color = c;
        m_equipAddOn[index].gameObject.SetActive(levelEnough);
        return can;
    }
    void OpenHeroInfo(GameObject go)
    {
        ShowHeroInfo(go);
    }

    /// <summary>
    /// Opens the detail frame for this hero, destroys any sound started by a previous click, then
    /// plays the hero's UI sound if its table row has no error.
    /// </summary>
    public void ShowHeroInfo(GameObject tempGo)
    {
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFO, m_heroID, true);
        
        if (HeroMusicObj)
        {
            MusicPlayer.DestoryMusic(HeroMusicObj);
            HeroMusicObj = null;
        }
        if (HeroMusicObj == null)
        {
            CData_Hero_Element data = CData_Hero.GetInstance().GetValue_ByID(m_heroID);
            if (!data.GetError())
            {
                HeroMusicObj = MusicPlayer.StartPlayMusic(data.m_HeroUISound);
            }
        }
    }

    public void CallHero_SendMsg(GameObject go)
    {
        C2SMsgCallHero_Req c2smsgcallhero_req = new C2SMsgCallHero_Req();
        // The id is sent as a byte, so only ids from 0 to 255 are carried unchanged.
        c2smsgcallhero_req.m_ucHeroID = (byte)m_heroID;

        object[] args = new object[] { c2smsgcallhero_req };
        AppInvoker.CallServer((ushort)MessageKind.ID_C2S_CALLHERO, args);
    }

    /// <summary>
    /// Server reply to a summon. It restores the details click, re-reads the key info (the id must
    /// now be in m_heroInfos), redraws the entry through the owned branch of ShowView, then
    /// refreshes the whole list.
    /// </summary>
    public void AddHero_ReceiveEvent(S2CMsgAddHero_Ret temp_msg)
    {
        UIEventListener.Get(gameObject).onClick = this.OpenHeroInfo;
        RefreshCurInfo();

        //更改自己的表现
        ShowView(temp_msg.m_ucHeroID);
        //更改英雄列表
        UIheroList.Instance.RefreshList();
    }

    /// <summary>
    /// Must run before ShowView. It builds the five slot arrays in index order 0 to 4, matching
    /// m_ItemInfo_CSV and the bit order used by ShowEquips.
    /// </summary>
    public void Initialization()
    {
        m_UIInfo = gameObject.GetComponent<UI_HerolistInfoUI>();

        m_equip = new GameObject[] { m_UIInfo.m_EquipIcon0,
                                         m_UIInfo.m_EquipIcon1,
                                         m_UIInfo.m_EquipIcon2,
                                         m_UIInfo.m_EquipIcon3,
                                         m_UIInfo.m_EquipIcon4
                        };
        m_equipAdd = new UISprite[]{m_UIInfo.m_Sprite_add0,
                                        m_UIInfo.m_Sprite_add1,
                                        m_UIInfo.m_Sprite_add2,
                                        m_UIInfo.m_Sprite_add3,
                                        m_UIInfo.m_Sprite_add4
                                   };
        m_equipAddOn = new UISprite[]{m_UIInfo.m_Sprite_addOn0,
                                        m_UIInfo.m_Sprite_addOn1,
                                        m_UIInfo.m_Sprite_addOn2,
                                        m_UIInfo.m_Sprite_addOn3,
                                        m_UIInfo.m_Sprite_addOn4
                                     };

        m_equipIcon = new UISprite[]{m_UIInfo.m_UI_ItemIcon0,
                                         m_UIInfo.m_UI_ItemIcon1,
                                         m_UIInfo.m_UI_ItemIcon2,
                                         m_UIInfo.m_UI_ItemIcon3,
                                         m_UIInfo.m_UI_ItemIcon4  
                                    };

        m_equipQuality = new UISprite[]{m_UIInfo.m_quality0,
                                         m_UIInfo.m_quality1,
                                         m_UIInfo.m_quality2,
                                         m_UIInfo.m_quality3,
                                         m_UIInfo.m_quality4
                                       };
        // Sets the default click to open hero details; the unowned views later replace it.
        UIEventListener.Get(gameObject).onClick = this.OpenHeroInfo;


    }
    void Awake()
    {
    }
}
