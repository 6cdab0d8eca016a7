/// <summary>
/// Caches references to named nodes of a UI hierarchy so that other code can reach them through
/// public fields without searching again. Each of the four classes derives from UIScriptInfo and
/// overrides InitView. InitView does nothing when base.gameObject is null; otherwise it resolves
/// fixed slash-separated paths with transform.FindChild, and every path starts at the child
/// m_uipos. A path that ends at a container keeps the GameObject, and a path that ends at a widget
/// keeps its UISprite or UILabel through GetComponent. The fields stay null until InitView has run
/// against a non-null gameObject, so code that reads them depends on that call happening first.
/// </summary>
public class UI_PvPRankWarDateInfoUI : UIScriptInfo
{
    /// <summary>
    /// Root of every lookup in this class; each other path begins with "m_uipos/", so the prefab
    /// must keep a child with exactly that name directly under this object.
    /// </summary>
    public UnityEngine.GameObject m_uipos;
    public UISprite m_Sprite_bg1;
    /// <summary>
    /// m_Sprite_Win, m_Sprite_lose, m_Sprite_up and m_Sprite_down are four separate sprites
    /// directly under m_uipos; nothing here chooses between them, which is left to code that reads
    /// these fields.
    /// </summary>
    public UISprite m_Sprite_Win;
    public UISprite m_Sprite_lose;
    public UISprite m_Sprite_up;
    public UISprite m_Sprite_down;
    public UILabel m_Label_CRankNum;
    public UILabel m_Label_WarTime1;
    /// <summary>
    /// Lives under the intermediate node OtherPlayer, which the path walks through but no field
    /// caches; every field from here to m_Label_UnionName depends on that node keeping its name.
    /// </summary>
    public UISprite m_Sprite_PlayerIcon;
    public UISprite m_Sprite_PlayerQuility;
    public UILabel m_Label_PlayerName;
    public UILabel m_Label_PlayreRankNum;
    public UILabel m_Label_PlayreLvNum;
    /// <summary>
    /// Stored as a plain GameObject with no component fetched, and InitView places nothing under
    /// it.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_HeroList;
    /// <summary>
    /// The container and its three children are cached as separate fields, so code can reach both
    /// the group and its sprite and labels directly.
    /// </summary>
    public UnityEngine.GameObject m_SummonIcon;
    public UISprite m_Sprite_SummonIcon;
    public UILabel m_Label_SummonName;
    public UILabel m_Label_SummonLevel;
    /// <summary>
    /// Follows the same pattern as m_SummonIcon: the group object, its level label and its sprite
    /// each get their own field.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_Gun;
    public UILabel m_Label_GunLevel;
    public UISprite m_Sprite_Gun;
    public UILabel m_Label_UnionName;
    /// <summary>
    /// Resolves each path in declaration order; if a node is missing, FindChild returns null and
    /// reading .gameObject or calling GetComponent on it throws, so the method stops with the
    /// earlier fields set and the later ones left unassigned.
    /// </summary>
    public override void InitView()
    {
        // Without a root object there is nothing to search, so every field keeps its current
        // value, which is null on a fresh instance.
        if (base.gameObject == null)
        {
            return;
        }
        // FindChild treats "/" as a level separator, so this one-segment path finds a direct
        // child, while "m_uipos/m_Sprite_bg1" on the next line descends two levels.
        this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
        // GetComponent<UISprite> returns null instead of throwing when the node exists but has no
        // UISprite, so a wrong component type only shows up once the field is used.
        this.m_Sprite_bg1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Sprite_Win = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Win").GetComponent<UISprite>();
        this.m_Sprite_lose = base.gameObject.transform.FindChild("m_uipos/m_Sprite_lose").GetComponent<UISprite>();
        this.m_Sprite_up = base.gameObject.transform.FindChild("m_uipos/m_Sprite_up").GetComponent<UISprite>();
        this.m_Sprite_down = base.gameObject.transform.FindChild("m_uipos/m_Sprite_down").GetComponent<UISprite>();
        this.m_Label_CRankNum = base.gameObject.transform.FindChild("m_uipos/m_Label_CRankNum").GetComponent<UILabel>();
        this.m_Label_WarTime1 = base.gameObject.transform.FindChild("m_uipos/m_Label_WarTime1").GetComponent<UILabel>();
        this.m_Sprite_PlayerIcon = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Sprite_PlayerIcon").GetComponent<UISprite>();
        this.m_Sprite_PlayerQuility = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Sprite_PlayerQuility").GetComponent<UISprite>();
        this.m_Label_PlayerName = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Label_PlayerName").GetComponent<UILabel>();
        this.m_Label_PlayreRankNum = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Label_PlayreRankNum").GetComponent<UILabel>();
        this.m_Label_PlayreLvNum = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Label_PlayreLvNum").GetComponent<UILabel>();
        this.m_GameObject_HeroList = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_GameObject_HeroList").gameObject;
        this.m_SummonIcon = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_SummonIcon").gameObject;
        // Four-segment path: m_uipos, OtherPlayer, m_SummonIcon, then the sprite; renaming any of
        // these nodes in the prefab means editing this string and its sibling paths.
        this.m_Sprite_SummonIcon = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_SummonIcon/m_Sprite_SummonIcon").GetComponent<UISprite>();
        this.m_Label_SummonName = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_SummonIcon/m_Label_SummonName").GetComponent<UILabel>();
        this.m_Label_SummonLevel = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_SummonIcon/m_Label_SummonLevel").GetComponent<UILabel>();
        this.m_GameObject_Gun = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_GameObject_Gun").gameObject;
        this.m_Label_GunLevel = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_GameObject_Gun/m_Label_GunLevel").GetComponent<UILabel>();
        this.m_Sprite_Gun = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_GameObject_Gun/m_Sprite_Gun").GetComponent<UISprite>();
        this.m_Label_UnionName = base.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Label_UnionName").GetComponent<UILabel>();
    }
}

/// <summary>
/// Holds the title label, a panel, a close button and three background sprites of a second view,
/// found with the same null check and path lookup as the class above.
/// </summary>
public class UI_PvPRankWarDateUI : UIScriptInfo
{
    /// <summary>
    /// Same root node as the other classes; all six remaining lookups in this class pass through
    /// it.
    /// </summary>
    public UnityEngine.GameObject m_uipos;
    public UILabel m_Label_Title;
    public UnityEngine.GameObject m_Panel;
    public UnityEngine.GameObject m_Button_Close;
    public UISprite m_Sprite_bgc1;
    public UISprite m_Sprite_bgc2;
    public UISprite m_Sprite_bgc5;
    /// <summary>
    /// Same early return and ordered lookups as the previous InitView; a missing node throws and
    /// stops the remaining assignments.
    /// </summary>
    public override void InitView()
    {
        if (base.gameObject == null)
        {
            return;
        }
        this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Label_Title = base.gameObject.transform.FindChild("m_uipos/m_Label_Title").GetComponent<UILabel>();
        // DragBox sits between m_uipos and m_Panel and gets no field, but the path still requires
        // it to exist.
        this.m_Panel = base.gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
        // Kept as a GameObject; no component is fetched for it here.
        this.m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        // The background sprites share the parent GameObject_bg, which is not cached; the names go
        // from bgc2 to bgc5, and only these three are looked up.
        this.m_Sprite_bgc1 = base.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
        this.m_Sprite_bgc2 = base.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
        this.m_Sprite_bgc5 = base.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc5").GetComponent<UISprite>();
    }
}

/// <summary>
/// Caches paired side 1 and side 2 fields (rank label, icon anchor, name), a confirm button with
/// its label, a victory group holding a sprite and two title labels, and four buttons under
/// GameObject_testButton.
/// </summary>
public class UI_PvPWinUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_GameObject_Bg;
    public UILabel m_Label_PlayerRankNum1;
    /// <summary>
    /// An anchor GameObject; InitView places nothing under it.
    /// </summary>
    public UnityEngine.GameObject m_PlayerIconPos1;
    public UILabel m_Label_PlayerName1;
    public UILabel m_Label_PlayerRankNum2;
    public UnityEngine.GameObject m_PlayerIconPos2;
    public UILabel m_Label_PlayerName2;
    public UnityEngine.GameObject m_Button_confirm;
    public UILabel m_Label_confirm;
    public UnityEngine.GameObject m_GameObject_Victory;
    public UISprite m_Sprite_Gear1;
    public UnityEngine.GameObject m_GameObject_Title;
    public UILabel m_Label_Title1;
    public UILabel m_Label_Title2;
    public UnityEngine.GameObject m_Button_1;
    public UnityEngine.GameObject m_Button_2;
    public UnityEngine.GameObject m_Button_3;
    public UnityEngine.GameObject m_Button_4;
    /// <summary>
    /// Same pattern as the other InitView methods; the side 1 and side 2 groups under GameObject_Vs
    /// use mirrored paths that differ only in their trailing digits.
    /// </summary>
    public override void InitView()
    {
        if (base.gameObject == null)
        {
            return;
        }
        this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_GameObject_Bg = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
        // Both rank groups hang from GameObject_Vs, which is not cached; renaming it breaks all
        // six lookups for the two sides.
        this.m_Label_PlayerRankNum1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank1/m_Label_PlayerRankNum1").GetComponent<UILabel>();
        this.m_PlayerIconPos1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank1/m_PlayerIconPos1").gameObject;
        this.m_Label_PlayerName1 = base.gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank1/m_Label_PlayerName1").GetComponent<UILabel>();
        this.m_Label_PlayerRankNum2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank2/m_Label_PlayerRankNum2").GetComponent<UILabel>();
        this.m_PlayerIconPos2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank2/m_PlayerIconPos2").gameObject;
        this.m_Label_PlayerName2 = base.gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank2/m_Label_PlayerName2").GetComponent<UILabel>();
        this.m_Button_confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
        // The label is looked up as a child of the button node, so it goes inactive whenever
        // m_Button_confirm is deactivated.
        this.m_Label_confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
        this.m_GameObject_Victory = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Victory").gameObject;
        // m_Sprite_Gear1 and the title group both sit inside m_GameObject_Victory, so deactivating
        // that object hides them too.
        this.m_Sprite_Gear1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_Sprite_Gear1").GetComponent<UISprite>();
        this.m_GameObject_Title = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_GameObject_Title").gameObject;
        this.m_Label_Title1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_GameObject_Title/m_Label_Title1").GetComponent<UILabel>();
        this.m_Label_Title2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_GameObject_Title/m_Label_Title2").GetComponent<UILabel>();
        // The four buttons are plain GameObjects under GameObject_testButton, which gets no field
        // of its own.
        this.m_Button_1 = base.gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_1").gameObject;
        this.m_Button_2 = base.gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_2").gameObject;
        this.m_Button_3 = base.gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_3").gameObject;
        this.m_Button_4 = base.gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_4").gameObject;
    }
}

/// <summary>
/// Caches the largest set of nodes here: a title bar with a close button, a group with three level
/// rows, five position anchors, start and end labels, a rank reward section, a dan reward section
/// and a nested top-reward group.
/// </summary>
public class UI_PvpRankDanAllInfoUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_TopTitle;
    public UnityEngine.GameObject m_Close;
    /// <summary>
    /// Parent of m_Label_Dan1, m_Sprite_DanPic and the three m_GameObject_LvGroupN rows; each row
    /// holds its own m_Label_DanLvN and m_Label_DanNumN.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_DanGroupxx;
    public UILabel m_Label_Dan1;
    public UISprite m_Sprite_DanPic;
    public UnityEngine.GameObject m_GameObject_LvGroup1;
    public UILabel m_Label_DanLv1;
    public UILabel m_Label_DanNum1;
    public UnityEngine.GameObject m_GameObject_LvGroup2;
    public UILabel m_Label_DanLv2;
    public UILabel m_Label_DanNum2;
    public UnityEngine.GameObject m_GameObject_LvGroup3;
    public UILabel m_Label_DanLv3;
    public UILabel m_Label_DanNum3;
    /// <summary>
    /// One of five sibling anchors directly under m_uipos, each resolved by its own path; they are
    /// not gathered into an array, so code that uses them addresses each field by name.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_DanPos1;
    public UnityEngine.GameObject m_GameObject_DanPos2;
    public UnityEngine.GameObject m_GameObject_DanPos3;
    public UnityEngine.GameObject m_GameObject_DanPos4;
    public UnityEngine.GameObject m_GameObject_DanPos5;
    public UILabel m_Label_DanStart;
    public UILabel m_Label_DanNumStart;
    public UILabel m_Label_DanEnd;
    public UILabel m_Label_DanNumEnd;
    /// <summary>
    /// Root of the rank reward section; the label, anchor and info labels on the following lines
    /// are looked up beneath it.
    /// </summary>
    public UnityEngine.GameObject m_PVPRankReward;
    public UILabel m_Label_RankNum;
    public UnityEngine.GameObject m_GameObject_PVPRankRewardPos1;
    public UILabel m_Label_RankNumHistory;
    public UILabel m_Label_PVPRankRewardInfo;
    /// <summary>
    /// Root of the dan reward section; one anchor and three labels are resolved beneath it.
    /// </summary>
    public UnityEngine.GameObject m_PVPDanReward;
    public UnityEngine.GameObject m_GameObject_PVPDanRewardPos1;
    public UILabel m_Label_PVPDanRewardOutInDanInfo;
    public UILabel m_Label_NowDan;
    public UILabel m_Label_NowDanScoreNum;
    public UnityEngine.GameObject m_TopReward;
    public UnityEngine.GameObject m_GameObject_TopRewardGroup;
    public UnityEngine.GameObject m_GameObject_TopRewardPos;
    public UnityEngine.GameObject m_GameObject_TopRewardRewardxx;
    public UnityEngine.GameObject m_GameObject_TopRewardView;
    public UnityEngine.GameObject m_GameObject_TopRewardItemPos1;
    public UILabel m_Label_TopRewardNum;
    public UISprite m_Sprite_TopRewardBGBlack;
    public UnityEngine.GameObject m_CloseTopReward;
    /// <summary>
    /// Same null check and ordered lookups, here over 43 paths; a missing node late in the list
    /// leaves the earlier fields set and the rest unassigned.
    /// </summary>
    public override void InitView()
    {
        if (base.gameObject == null)
        {
            return;
        }
        this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        // m_Close is nested inside m_TopTitle, while m_CloseTopReward is nested inside
        // m_GameObject_TopRewardGroup; these are two distinct close nodes.
        this.m_Close = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close").gameObject;
        this.m_GameObject_DanGroupxx = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx").gameObject;
        this.m_Label_Dan1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_Label_Dan1").GetComponent<UILabel>();
        this.m_Sprite_DanPic = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_Sprite_DanPic").GetComponent<UISprite>();
        this.m_GameObject_LvGroup1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup1").gameObject;
        this.m_Label_DanLv1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup1/m_Label_DanLv1").GetComponent<UILabel>();
        this.m_Label_DanNum1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup1/m_Label_DanNum1").GetComponent<UILabel>();
        this.m_GameObject_LvGroup2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup2").gameObject;
        this.m_Label_DanLv2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup2/m_Label_DanLv2").GetComponent<UILabel>();
        this.m_Label_DanNum2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup2/m_Label_DanNum2").GetComponent<UILabel>();
        this.m_GameObject_LvGroup3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup3").gameObject;
        this.m_Label_DanLv3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup3/m_Label_DanLv3").GetComponent<UILabel>();
        this.m_Label_DanNum3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanGroupxx/m_GameObject_LvGroup3/m_Label_DanNum3").GetComponent<UILabel>();
        this.m_GameObject_DanPos1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos1").gameObject;
        this.m_GameObject_DanPos2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos2").gameObject;
        this.m_GameObject_DanPos3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos3").gameObject;
        this.m_GameObject_DanPos4 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos4").gameObject;
        this.m_GameObject_DanPos5 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DanPos5").gameObject;
        // The start and end labels sit under GameObject_DanGroupStart and GameObject_DanGroupEnd,
        // two labels under each; neither parent is cached.
        this.m_Label_DanStart = base.gameObject.transform.FindChild("m_uipos/GameObject_DanGroupStart/m_Label_DanStart").GetComponent<UILabel>();
        this.m_Label_DanNumStart = base.gameObject.transform.FindChild("m_uipos/GameObject_DanGroupStart/m_Label_DanNumStart").GetComponent<UILabel>();
        this.m_Label_DanEnd = base.gameObject.transform.FindChild("m_uipos/GameObject_DanGroupEnd/m_Label_DanEnd").GetComponent<UILabel>();
        this.m_Label_DanNumEnd = base.gameObject.transform.FindChild("m_uipos/GameObject_DanGroupEnd/m_Label_DanNumEnd").GetComponent<UILabel>();
        this.m_PVPRankReward = base.gameObject.transform.FindChild("m_uipos/m_PVPRankReward").gameObject;
        this.m_Label_RankNum = base.gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_Label_RankNum").GetComponent<UILabel>();
        this.m_GameObject_PVPRankRewardPos1 = base.gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_GameObject_PVPRankRewardPos1").gameObject;
        this.m_Label_RankNumHistory = base.gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_Label_RankNumHistory").GetComponent<UILabel>();
        this.m_Label_PVPRankRewardInfo = base.gameObject.transform.FindChild("m_uipos/m_PVPRankReward/m_Label_PVPRankRewardInfo").GetComponent<UILabel>();
        this.m_PVPDanReward = base.gameObject.transform.FindChild("m_uipos/m_PVPDanReward").gameObject;
        this.m_GameObject_PVPDanRewardPos1 = base.gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_GameObject_PVPDanRewardPos1").gameObject;
        this.m_Label_PVPDanRewardOutInDanInfo = base.gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_PVPDanRewardOutInDanInfo").GetComponent<UILabel>();
        this.m_Label_NowDan = base.gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_NowDan").GetComponent<UILabel>();
        this.m_Label_NowDanScoreNum = base.gameObject.transform.FindChild("m_uipos/m_PVPDanReward/m_Label_NowDanScoreNum").GetComponent<UILabel>();
        this.m_TopReward = base.gameObject.transform.FindChild("m_uipos/m_TopReward").gameObject;
        // m_TopReward and m_GameObject_TopRewardGroup are separate direct children of m_uipos; the
        // top-reward nodes that follow descend from the group, not from m_TopReward.
        this.m_GameObject_TopRewardGroup = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup").gameObject;
        this.m_GameObject_TopRewardPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos").gameObject;
        this.m_GameObject_TopRewardRewardxx = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx").gameObject;
        this.m_GameObject_TopRewardView = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx/m_GameObject_TopRewardView").gameObject;
        // One of the deepest paths, with six segments: m_uipos, the group,
        // m_GameObject_TopRewardPos, m_GameObject_TopRewardRewardxx, m_GameObject_TopRewardView
        // and the item anchor; each intermediate node also has its own field.
        this.m_GameObject_TopRewardItemPos1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx/m_GameObject_TopRewardView/m_GameObject_TopRewardItemPos1").gameObject;
        this.m_Label_TopRewardNum = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_GameObject_TopRewardPos/m_GameObject_TopRewardRewardxx/m_GameObject_TopRewardView/m_Label_TopRewardNum").GetComponent<UILabel>();
        // GameObject_TopRewardBG is walked through but not cached; only its sprite child is kept.
        this.m_Sprite_TopRewardBGBlack = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/GameObject_TopRewardBG/m_Sprite_TopRewardBGBlack").GetComponent<UISprite>();
        this.m_CloseTopReward = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TopRewardGroup/m_CloseTopReward").gameObject;
    }
}
