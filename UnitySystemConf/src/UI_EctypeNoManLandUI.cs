/*
 * Binds the widgets of one panel to public fields so other code can use them without searching the
 * hierarchy itself. InitView walks fixed slash-separated paths from the panel's own transform and
 * stores either the child GameObject or its UISprite or UILabel component. Every path starts at
 * m_uipos and then splits into a top anchor, a center anchor that holds most groups, and a title
 * bar. Each field stays null until InitView assigns it, so InitView must run before any field is
 * read, and every path must match the prefab's node names exactly.
 */
using UnityEngine;

public class UI_EctypeNoManLandUI : UIScriptInfo
{

    /// <summary>
    /// Root container under the panel; every lookup path in InitView begins with this name, so
    /// renaming it in the prefab breaks all of them at once.
    /// </summary>
    public GameObject m_uipos;
    public UISprite m_Sprite_Bg;
    public GameObject m_Anchor_Top;
    /// <summary>
    /// Child of m_Anchor_Top, so deactivating the anchor in Unity also hides this button.
    /// </summary>
    public GameObject m_Button_Readme;
    public GameObject m_Anchor_Center;
    /// <summary>
    /// Parent of the monster head, name, level, difficulty frames and labels and the enter button;
    /// each of them is found by a path that runs through this node.
    /// </summary>
    public GameObject m_GameObject_EctypeEnter;
    public UISprite m_Sprite_MonsterHead;
    /// <summary>
    /// The three frames share the numbers 1 to 3 with the three difficulty labels and the three
    /// rows of position markers further down.
    /// </summary>
    public UISprite m_Sprite_DiffFram_1;
    public UISprite m_Sprite_DiffFram_2;
    public UISprite m_Sprite_DiffFram_3;
    public UILabel m_Label_MonsterName;
    public UILabel m_Label_MonsterLv;
    public UILabel m_Label_MonsterDiffText_1;
    public UILabel m_Label_MonsterDiffText_2;
    public UILabel m_Label_MonsterDiffText_3;
    public GameObject m_Button_EctypeEnter;
    /// <summary>
    /// Parent of the price group, the confirm button and m_TuchClose, so showing or hiding it in
    /// Unity shows or hides all of them together.
    /// </summary>
    public GameObject m_GameObject_BuyNum;
    public GameObject m_Button_ClosePrice;
    public UISprite m_Sprite_title;
    public UISprite m_Sprite_bgblack;
    public GameObject m_GameObject_Price;
    public UILabel m_Label_Price;
    public UISprite m_Sprite_Diamond;
    public UILabel m_Label_text2;
    public UILabel m_Label_BuyNum;
    public GameObject m_Button_Confirm;
    public UISprite m_Background_Confirm;
    public UILabel m_Label_Confirm;
    public GameObject m_TuchClose;
    /// <summary>
    /// Holds the refresh button and two sibling groups, one with a price label and one with a
    /// free-time label, each bound separately.
    /// </summary>
    public GameObject m_GameObject_Refresh;
    public GameObject m_Button_Refresh;
    public GameObject m_GameObject_RefreshPrice;
    public UILabel m_Label_RefreshPriceNum;
    public GameObject m_GameObject_RefreshFreeTime;
    public UILabel m_Label_RefreshFreeTimeNum;
    public GameObject m_GameObject_ScoreRank;
    /// <summary>
    /// Stored as a GameObject rather than a UISprite despite its name, so a caller that needs the
    /// sprite component must fetch it itself.
    /// </summary>
    public GameObject m_Sprite_ScoreRankTOP10;
    public GameObject m_GameObject_ScoreRankList;
    /// <summary>
    /// Only this single row inside the list is bound; its three labels are its direct children.
    /// </summary>
    public UISprite m_Sprite_ScoreRankSinglePlayer;
    public UILabel m_Label_ScoreRankPlayerName;
    public UILabel m_Label_ScoreRankPlayerNum;
    public UILabel m_Label_ScoreRanking;
    public GameObject m_Button_UnionPvPAllRank;
    public UILabel m_Label_UnionPvPAllRank;
    public GameObject m_GameObject_EctypeEnterPos;
    /// <summary>
    /// Nine markers, diff1_1 through diff3_3, all direct children of m_GameObject_EctypeEnterPos;
    /// the first digit runs over the same 1 to 3 as the difficulty frames.
    /// </summary>
    public GameObject m_GameObject_pos_diff1_1;
    public GameObject m_GameObject_pos_diff1_2;
    public GameObject m_GameObject_pos_diff1_3;
    public GameObject m_GameObject_pos_diff2_1;
    public GameObject m_GameObject_pos_diff2_2;
    public GameObject m_GameObject_pos_diff2_3;
    public GameObject m_GameObject_pos_diff3_1;
    public GameObject m_GameObject_pos_diff3_2;
    public GameObject m_GameObject_pos_diff3_3;
    public GameObject m_NoManland_OutTime;
    public GameObject m_GameObject_Score;
    public UILabel m_Label_TotalScore;
    public GameObject m_GameObject_Time;
    public UILabel m_Label_TodayLeftOverTime;
    public GameObject m_Button_BuyTime;
    public UILabel m_Label_PriceNum;
    public GameObject m_TopTitle;
    public UISprite m_Sprite_TopBG;
    public GameObject m_CloseButton;

    /// <summary>
    /// Each lookup starts again from the root transform instead of from a parent found earlier, so
    /// the order of the assignments does not change which node each one finds.
    /// </summary>
    public override void InitView()
    {
        // Returns before any lookup, leaving every field at its previous value.
        if (gameObject == null)
            return;

        // If a path is absent, FindChild returns null and reading .gameObject throws a
        // NullReferenceException, which ends InitView with every later field still unassigned.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        // GameObject_bg is only a path segment with no field of its own; GetComponent returns null
        // rather than throwing when the node exists but has no UISprite.
        m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_Bg").GetComponent<UISprite>();
        m_Anchor_Top = gameObject.transform.FindChild("m_uipos/m_Anchor_Top").gameObject;
        m_Button_Readme = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/m_Button_Readme").gameObject;
        m_Anchor_Center = gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
        m_GameObject_EctypeEnter = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter").gameObject;
        m_Sprite_MonsterHead = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Sprite_MonsterHead").GetComponent<UISprite>();
        // GameObject_DiffFram is an unstored intermediate node; renaming it in the prefab means
        // editing all three frame paths.
        m_Sprite_DiffFram_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/GameObject_DiffFram/m_Sprite_DiffFram_1").GetComponent<UISprite>();
        m_Sprite_DiffFram_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/GameObject_DiffFram/m_Sprite_DiffFram_2").GetComponent<UISprite>();
        m_Sprite_DiffFram_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/GameObject_DiffFram/m_Sprite_DiffFram_3").GetComponent<UISprite>();
        m_Label_MonsterName = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Label_MonsterName").GetComponent<UILabel>();
        m_Label_MonsterLv = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Label_MonsterLv").GetComponent<UILabel>();
        m_Label_MonsterDiffText_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Label_MonsterDiffText_1").GetComponent<UILabel>();
        m_Label_MonsterDiffText_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Label_MonsterDiffText_2").GetComponent<UILabel>();
        m_Label_MonsterDiffText_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Label_MonsterDiffText_3").GetComponent<UILabel>();
        m_Button_EctypeEnter = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnter/m_Button_EctypeEnter").gameObject;
        m_GameObject_BuyNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum").gameObject;
        m_Button_ClosePrice = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_Button_ClosePrice").gameObject;
        // GameObject_bgm is likewise only a path segment, shared by the title and the black
        // background sprite.
        m_Sprite_title = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
        m_GameObject_Price = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price").gameObject;
        m_Label_Price = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Label_Price").GetComponent<UILabel>();
        m_Sprite_Diamond = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Sprite_Diamond").GetComponent<UISprite>();
        m_Label_text2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Label_text2").GetComponent<UILabel>();
        m_Label_BuyNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Label_BuyNum").GetComponent<UILabel>();
        // The confirm button is a GameObject, while its background and label below are fetched as
        // components from its children.
        m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Button_Confirm").gameObject;
        m_Background_Confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
        m_Label_Confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_GameObject_Price/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
        // m_TuchClose is a direct child of m_GameObject_BuyNum, not of the price group, so it is
        // bound through a shorter path.
        m_TuchClose = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_BuyNum/m_TuchClose").gameObject;
        m_GameObject_Refresh = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Refresh").gameObject;
        m_Button_Refresh = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Refresh/m_Button_Refresh").gameObject;
        m_GameObject_RefreshPrice = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Refresh/m_GameObject_RefreshPrice").gameObject;
        m_Label_RefreshPriceNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Refresh/m_GameObject_RefreshPrice/m_Label_RefreshPriceNum").GetComponent<UILabel>();
        m_GameObject_RefreshFreeTime = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Refresh/m_GameObject_RefreshFreeTime").gameObject;
        m_Label_RefreshFreeTimeNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Refresh/m_GameObject_RefreshFreeTime/m_Label_RefreshFreeTimeNum").GetComponent<UILabel>();
        m_GameObject_ScoreRank = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank").gameObject;
        m_Sprite_ScoreRankTOP10 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Sprite_ScoreRankTOP10").gameObject;
        // The list sits inside m_Sprite_ScoreRankTOP10, so every row path passes through both
        // nodes.
        m_GameObject_ScoreRankList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Sprite_ScoreRankTOP10/m_GameObject_ScoreRankList").gameObject;
        m_Sprite_ScoreRankSinglePlayer = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Sprite_ScoreRankTOP10/m_GameObject_ScoreRankList/m_Sprite_ScoreRankSinglePlayer").GetComponent<UISprite>();
        m_Label_ScoreRankPlayerName = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Sprite_ScoreRankTOP10/m_GameObject_ScoreRankList/m_Sprite_ScoreRankSinglePlayer/m_Label_ScoreRankPlayerName").GetComponent<UILabel>();
        m_Label_ScoreRankPlayerNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Sprite_ScoreRankTOP10/m_GameObject_ScoreRankList/m_Sprite_ScoreRankSinglePlayer/m_Label_ScoreRankPlayerNum").GetComponent<UILabel>();
        // Deepest lookup here: seven segments, m_uipos, m_Anchor_Center, m_GameObject_ScoreRank,
        // m_Sprite_ScoreRankTOP10, m_GameObject_ScoreRankList, m_Sprite_ScoreRankSinglePlayer and
        // then m_Label_ScoreRanking.
        m_Label_ScoreRanking = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Sprite_ScoreRankTOP10/m_GameObject_ScoreRankList/m_Sprite_ScoreRankSinglePlayer/m_Label_ScoreRanking").GetComponent<UILabel>();
        m_Button_UnionPvPAllRank = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Button_UnionPvPAllRank").gameObject;
        m_Label_UnionPvPAllRank = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ScoreRank/m_Button_UnionPvPAllRank/m_Label_UnionPvPAllRank").GetComponent<UILabel>();
        m_GameObject_EctypeEnterPos = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos").gameObject;
        // All nine markers are bound one by one with paths that differ only in the last segment.
        m_GameObject_pos_diff1_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff1_1").gameObject;
        m_GameObject_pos_diff1_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff1_2").gameObject;
        m_GameObject_pos_diff1_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff1_3").gameObject;
        m_GameObject_pos_diff2_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff2_1").gameObject;
        m_GameObject_pos_diff2_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff2_2").gameObject;
        m_GameObject_pos_diff2_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff2_3").gameObject;
        m_GameObject_pos_diff3_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff3_1").gameObject;
        m_GameObject_pos_diff3_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff3_2").gameObject;
        m_GameObject_pos_diff3_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_EctypeEnterPos/m_GameObject_pos_diff3_3").gameObject;
        m_NoManland_OutTime = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_NoManland_OutTime").gameObject;
        m_GameObject_Score = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Score").gameObject;
        m_Label_TotalScore = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Score/m_Label_TotalScore").GetComponent<UILabel>();
        m_GameObject_Time = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Time").gameObject;
        m_Label_TodayLeftOverTime = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Time/m_Label_TodayLeftOverTime").GetComponent<UILabel>();
        // The buy button lives inside m_GameObject_Time, and its price label is a child of the
        // button.
        m_Button_BuyTime = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Time/m_Button_BuyTime").gameObject;
        m_Label_PriceNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Time/m_Button_BuyTime/m_Label_PriceNum").GetComponent<UILabel>();
        // m_TopTitle sits directly under m_uipos beside the two anchors, not inside either of
        // them.
        m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
    }
}
