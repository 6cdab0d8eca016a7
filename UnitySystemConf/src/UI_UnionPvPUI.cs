/// <summary>
/// Caches references to the nodes of one screen's NGUI hierarchy so other code can reach them as
/// fields instead of searching the scene tree. InitView overrides a method of UIScriptInfo. It
/// walks from this.gameObject's transform along fixed slash-separated paths rooted at m_uipos, and
/// for each node stores either the GameObject or its UISprite or UILabel component. The paths
/// follow the prefab layout: a title bar, a button list, a background group, a main panel with a
/// nested sub-panel, several popup groups, and ranking groups with numbered entry slots. The fields
/// stay unset until InitView has run against a hierarchy whose names match these paths exactly.
/// </summary>
public class UI_UnionPvPUI : UIScriptInfo
{
    /// <summary>
    /// Root under which every path in InitView starts. Each lookup still begins at
    /// this.gameObject's transform with the full path, not at this cached object, so reassigning
    /// this field does not change where the other fields are found.
    /// </summary>
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_TopTitle;
    public UISprite m_Sprite_TopBG;
    public UnityEngine.GameObject m_CloseButton;
    /// <summary>
    /// Children of the intermediate "ButtonList" node. That node has no field of its own; it
    /// appears only as a segment in the lookup paths.
    /// </summary>
    public UnityEngine.GameObject m_Button_UnionPvP;
    /// <summary>
    /// Typed as a bare GameObject even though the name suggests a sprite, so no UISprite API is
    /// reachable through it without another GetComponent call.
    /// </summary>
    public UnityEngine.GameObject m_Sprite_UnionPVPNextRerd;
    public UILabel m_Label_UnionFinishWard;
    public UnityEngine.GameObject m_Button_GotoRank;
    public UnityEngine.GameObject m_Button_UnionWarDate;
    public UISprite m_Sprite_UnionWarDate;
    public UnityEngine.GameObject m_GameObject_UnionNextWard;
    public UnityEngine.GameObject m_Button_UnionPvPReward;
    public UISprite m_Sprite_UnionRewardRed;
    /// <summary>
    /// Group nested two levels inside m_GameObject_UnionNextWard. Hiding either ancestor also hides
    /// this group and both of its children, because NGUI widgets follow their parents' active
    /// state.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_UnionNextWardComplateGroup;
    public UILabel m_Label_UnionNextWardNum;
    public UISprite m_Sprite_UnionPVPRewardnext;
    public UILabel m_Label_UnionNextWardOutTime;
    public UISprite m_Sprite_Bg;
    public UISprite m_Sprite_bgc1;
    public UISprite m_Sprite_bgc2;
    public UISprite m_Sprite_bgc5;
    /// <summary>
    /// Labels from the "GameObject_MyUnionPvP" subgroup and the "GameObject_MyDefTeam" subgroup.
    /// Neither subgroup has its own field, so they can only be reached through these children's
    /// transforms.
    /// </summary>
    public UILabel m_Label_UnionScoreNum;
    public UILabel m_Label_UnionScoreRank;
    public UILabel m_Label_UnionScoreRankEndTime;
    public UILabel m_Label_TeamPowerNum;
    public UnityEngine.GameObject m_Button_ChagneTeam;
    /// <summary>
    /// Outer container for m_GameObject_Player. The player node and everything stored beneath it
    /// are found by paths that run through this container.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_PlayerPos;
    public UnityEngine.GameObject m_GameObject_Player;
    public UILabel m_Label_PlayerName;
    public UILabel m_Label_UnionName;
    public UISprite m_Sprite_UnionPVPMoreTimes;
    public UILabel m_Label_UnionPVPMoreTimesNum;
    public UnityEngine.GameObject m_GameObject_PVPMoreTimesEffPos;
    public UISprite m_Sprite_UnionPVPMoreTimes10;
    /// <summary>
    /// Parent of the battle-time, purchase, score and change buttons below. Deactivating it hides
    /// all of them together.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_Hiden;
    public UILabel m_Label_BattleTime;
    public UnityEngine.GameObject m_Button_BuyBattleTime;
    public UILabel m_Label_PriceNum;
    public UnityEngine.GameObject m_GameObject_MyScoreInfo;
    public UILabel m_Label_MyScoreNum;
    public UILabel m_Label_MyScoreLostNum;
    public UILabel m_Label_BattleEndTime;
    public UnityEngine.GameObject m_Button_ChagnePlayer;
    public UILabel m_Label_ChagnePlayer;
    /// <summary>
    /// Popup-style groups directly under m_uipos follow. Each group keeps its close button,
    /// background sprite and content as separately stored children.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_FirstLineupSet;
    public UILabel m_Label_FirstLineupSetText;
    public UnityEngine.GameObject m_GameObject_MoreTimesTip;
    public UnityEngine.GameObject m_Button_CloseMoreTimes;
    public UISprite m_Sprite_MoreTimesbgblack;
    public UnityEngine.GameObject m_GameObject_MoreTimes;
    public UILabel m_Label_MoreTimestext21;
    public UILabel m_Label_MoreTimesnNum;
    public UILabel m_LabelReward_Confirm;
    public UnityEngine.GameObject m_GameObject_MoreTimesTipEffPos;
    /// <summary>
    /// Purchase group. Its close button sits under the dark background sprite m_Sprite_bgblack,
    /// while the price content sits under m_GameObject_Price.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_BuyNum;
    public UISprite m_Sprite_title;
    public UISprite m_Sprite_bgblack;
    public UnityEngine.GameObject m_Button_ClosePrice;
    public UnityEngine.GameObject m_GameObject_Price;
    public UILabel m_Label_Price;
    public UISprite m_Sprite_Diamond;
    public UILabel m_Label_text2;
    public UILabel m_Label_BuyNum;
    public UnityEngine.GameObject m_Button_Confirm;
    public UISprite m_Background_Confirm;
    public UILabel m_Label_Confirm;
    /// <summary>
    /// Single node with no stored children, kept only as a GameObject.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_OutTime;
    public UnityEngine.GameObject m_Button_UnionPvPHelp;
    public UISprite m_Background_UnionPvPHelp;
    public UILabel m_Label_OutSideRank;
    /// <summary>
    /// Ranking container. It holds one plain entry slot, a "Self" subtree with slots numbered 1 and
    /// 2, and two labels.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_UnionPVPTop10OutNow;
    public UnityEngine.GameObject m_GameObject_UnionPVPTOP10Out;
    public UnityEngine.GameObject m_GameObject_UnionPVPPlay;
    /// <summary>
    /// Declared as UISprite despite the "GameObject" prefix in its name. It is filled with
    /// GetComponent&lt;UISprite&gt;, so it stays null if the node has no such component.
    /// </summary>
    public UISprite m_GameObject_UnionPVPTop10Player;
    public UILabel m_Label_UnionPVPTop10PlayerName;
    public UILabel m_Label_UnionPVPTop10PlayerNum;
    public UILabel m_Label_UnionPVPTop10Num;
    public UILabel m_Label_UnionPVPNoRank;
    public UnityEngine.GameObject m_GameObject_UnionPVPTop10Self;
    /// <summary>
    /// Typed GameObject despite the "Sprite" prefix. The numbered slots 1 and 2 are nested beneath
    /// it.
    /// </summary>
    public UnityEngine.GameObject m_Sprite_UnionPVPTop10Self;
    public UnityEngine.GameObject m_GameObject_UnionPVPPlay2;
    public UISprite m_Sprite_UnionPVPTop10Player2;
    public UILabel m_Label_UnionPVPTop10PlayerName2;
    public UILabel m_Label_UnionPVPTop10PlayerNum2;
    public UILabel m_Label_UnionPVPTop10Num2;
    public UnityEngine.GameObject m_GameObject_UnionPVPPlay1;
    public UISprite m_Sprite_UnionPVPTop10Player1;
    public UILabel m_Label_UnionPVPTop10PlayerName1;
    public UILabel m_Label_UnionPVPTop10PlayerNum1;
    /// <summary>
    /// Only slot 1 has an icon sprite stored. Slots 2 and 3 expose name, number and sprite fields
    /// but no icon.
    /// </summary>
    public UISprite m_Sprite_UnionPVPTop10Icon1;
    public UILabel m_Label_UnionPVPTop10Num1;
    public UILabel m_Label_UnionPVPMyRankText;
    /// <summary>
    /// Second ranking container. It holds slot 3 under m_Sprite_UnionPVPTOP10, which is itself a
    /// plain GameObject field.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_UnionPVPTop10Now;
    public UnityEngine.GameObject m_Sprite_UnionPVPTOP10;
    public UnityEngine.GameObject m_GameObject_UnionPVPPlay3;
    public UISprite m_Sprite_UnionPVPTop10Player3;
    public UILabel m_Label_UnionPVPTop10PlayerName3;
    public UILabel m_Label_UnionPVPTop10PlayerNum3;
    public UILabel m_Label_UnionPVPTop10Num3;
    public UISprite m_Sprite_UnionPVPTop10bg2;
    public UnityEngine.GameObject m_Button_UnionPvP10TopReward;
    public UISprite m_Background_UnionPvPReward;
    /// <summary>
    /// Popup with its own close button, title, background, text, a position anchor and a confirm
    /// button.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_UnionPVP10Top10Reward;
    public UnityEngine.GameObject m_Button_Close10Top10Reward;
    public UISprite m_Sprite_10Top10Rewardbgblack;
    public UISprite m_Sprite_10Top10RewardTitle;
    public UnityEngine.GameObject m_GameObject_10Top10Reward;
    public UILabel m_Label_10Top10Rewardtext21;
    public UnityEngine.GameObject m_GameObject_10Top10RewardPos;
    public UnityEngine.GameObject m_Button_10Top10Reward;
    public UISprite m_Background_10Top10Reward;
    public UILabel m_Label_10Top10Reward;
    /// <summary>
    /// Last pair of fields, resolved at the end of InitView.
    /// </summary>
    public UnityEngine.GameObject m_Button_UnionPvPAllRank;
    public UILabel m_Label_UnionPvPAllRank;
    /// <summary>
    /// Every assignment starts again from this.gameObject.transform with a full path. The lines can
    /// therefore run in any order without breaking each other, since none of them reads a field set
    /// by another. Transform.FindChild returns null when a path segment is missing, so the
    /// following ".gameObject" or ".GetComponent" call throws a NullReferenceException. That stops
    /// the method part-way and leaves every later field with its earlier value. For example,
    /// renaming "ButtonList" in the prefab makes the m_Button_UnionPvP line throw, and no field
    /// from there on is assigned.
    /// </summary>
    public override void InitView()
    {
        // Unity's overloaded equality also treats a destroyed object as null. A view without a
        // live root returns here and leaves every field untouched rather than throwing on the
        // first lookup.
        if (this.gameObject == null)
            return;
        // Paths are relative to this object's own children, so "m_uipos" must be a direct child.
        // Finding it deeper in the hierarchy would not match.
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        // GetComponent<UISprite>() does not throw when the node exists but lacks the component; it
        // returns null. A wrong component only shows up later, when the field is used.
        this.m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        this.m_CloseButton = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
        // Walks root, then "m_uipos", then "ButtonList", then "m_Button_UnionPvP", one name per
        // slash. Every intermediate name must match exactly.
        this.m_Button_UnionPvP = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_Button_UnionPvP").gameObject;
        // Stored via .gameObject rather than GetComponent, which matches the field's GameObject
        // type.
        this.m_Sprite_UnionPVPNextRerd = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_Sprite_UnionPVPNextRerd").gameObject;
        this.m_Label_UnionFinishWard = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_Label_UnionFinishWard").GetComponent<UILabel>();
        this.m_Button_GotoRank = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_Button_GotoRank").gameObject;
        this.m_Button_UnionWarDate = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_Button_UnionWarDate").gameObject;
        this.m_Sprite_UnionWarDate = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_Button_UnionWarDate/m_Sprite_UnionWarDate").GetComponent<UISprite>();
        this.m_GameObject_UnionNextWard = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard").gameObject;
        // The path runs through m_GameObject_UnionNextWard, cached two lines earlier. The lookup
        // still repeats that whole prefix instead of searching from the cached transform.
        this.m_Button_UnionPvPReward = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard/m_Button_UnionPvPReward").gameObject;
        this.m_Sprite_UnionRewardRed = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard/m_Button_UnionPvPReward/m_Sprite_UnionRewardRed").GetComponent<UISprite>();
        this.m_GameObject_UnionNextWardComplateGroup = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard/m_GameObject_UnionNextWardComplateGroup").gameObject;
        // Four segments below m_uipos. If either group node is renamed, this lookup and every
        // later one are skipped, because the throw ends the method.
        this.m_Label_UnionNextWardNum = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard/m_GameObject_UnionNextWardComplateGroup/m_Label_UnionNextWardNum").GetComponent<UILabel>();
        this.m_Sprite_UnionPVPRewardnext = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard/m_GameObject_UnionNextWardComplateGroup/m_Sprite_UnionPVPRewardnext").GetComponent<UISprite>();
        this.m_Label_UnionNextWardOutTime = this.gameObject.transform.FindChild("m_uipos/ButtonList/m_GameObject_UnionNextWard/m_Label_UnionNextWardOutTime").GetComponent<UILabel>();
        // Background sprites. m_Sprite_bgc5 sits one level deeper, under "GameObject_bgline",
        // which has no field.
        this.m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_Bg").GetComponent<UISprite>();
        this.m_Sprite_bgc1 = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
        this.m_Sprite_bgc2 = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
        this.m_Sprite_bgc5 = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/GameObject_bgline/m_Sprite_bgc5").GetComponent<UISprite>();
        // Three labels read from "GameObject_MyUnionPvP", then two nodes from
        // "GameObject_MyDefTeam", both inside "GameObject_UnionPvP".
        this.m_Label_UnionScoreNum = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_MyUnionPvP/m_Label_UnionScoreNum").GetComponent<UILabel>();
        this.m_Label_UnionScoreRank = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_MyUnionPvP/m_Label_UnionScoreRank").GetComponent<UILabel>();
        this.m_Label_UnionScoreRankEndTime = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_MyUnionPvP/m_Label_UnionScoreRankEndTime").GetComponent<UILabel>();
        this.m_Label_TeamPowerNum = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_MyDefTeam/m_Label_TeamPowerNum").GetComponent<UILabel>();
        this.m_Button_ChagneTeam = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_MyDefTeam/m_Button_ChagneTeam").gameObject;
        // From here down to m_Sprite_UnionPVPMoreTimes10, each path passes through
        // "GameObject_UnionPvPList" and then through m_GameObject_PlayerPos.
        this.m_GameObject_PlayerPos = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos").gameObject;
        this.m_GameObject_Player = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player").gameObject;
        // The name and union labels sit under the unstored "GameObject_PlayerDec" node inside the
        // player object.
        this.m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/GameObject_PlayerDec/m_Label_PlayerName").GetComponent<UILabel>();
        this.m_Label_UnionName = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/GameObject_PlayerDec/m_Label_UnionName").GetComponent<UILabel>();
        this.m_Sprite_UnionPVPMoreTimes = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/m_Sprite_UnionPVPMoreTimes").GetComponent<UISprite>();
        // The number label and the effect-position node are children of the
        // m_Sprite_UnionPVPMoreTimes sprite, so they share its visibility.
        this.m_Label_UnionPVPMoreTimesNum = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/m_Sprite_UnionPVPMoreTimes/m_Label_UnionPVPMoreTimesNum").GetComponent<UILabel>();
        this.m_GameObject_PVPMoreTimesEffPos = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/m_Sprite_UnionPVPMoreTimes/m_GameObject_PVPMoreTimesEffPos").gameObject;
        this.m_Sprite_UnionPVPMoreTimes10 = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/GameObject_UnionPvPList/m_GameObject_PlayerPos/m_GameObject_Player/m_Sprite_UnionPVPMoreTimes10").GetComponent<UISprite>();
        // Everything from here to m_Label_ChagnePlayer is nested under this node. Each of those
        // paths repeats the "m_GameObject_Hiden" segment.
        this.m_GameObject_Hiden = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden").gameObject;
        // The battle-time label is found through "GameObject_BattleTime", an intermediate node
        // without a field.
        this.m_Label_BattleTime = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/GameObject_BattleTime/m_Label_BattleTime").GetComponent<UILabel>();
        this.m_Button_BuyBattleTime = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_Button_BuyBattleTime").gameObject;
        // The price label is a child of the buy button, not a sibling of it.
        this.m_Label_PriceNum = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_Button_BuyBattleTime/m_Label_PriceNum").GetComponent<UILabel>();
        this.m_GameObject_MyScoreInfo = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_GameObject_MyScoreInfo").gameObject;
        // Three labels inside m_GameObject_MyScoreInfo, found by full path instead of from the
        // cached group.
        this.m_Label_MyScoreNum = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_GameObject_MyScoreInfo/m_Label_MyScoreNum").GetComponent<UILabel>();
        this.m_Label_MyScoreLostNum = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_GameObject_MyScoreInfo/m_Label_MyScoreLostNum").GetComponent<UILabel>();
        this.m_Label_BattleEndTime = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_GameObject_MyScoreInfo/m_Label_BattleEndTime").GetComponent<UILabel>();
        this.m_Button_ChagnePlayer = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_Button_ChagnePlayer").gameObject;
        this.m_Label_ChagnePlayer = this.gameObject.transform.FindChild("m_uipos/GameObject_UnionPvP/m_GameObject_Hiden/m_Button_ChagnePlayer/m_Label_ChagnePlayer").GetComponent<UILabel>();
        // Direct child of m_uipos holding a single stored label.
        this.m_GameObject_FirstLineupSet = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLineupSet").gameObject;
        this.m_Label_FirstLineupSetText = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLineupSet/m_Label_FirstLineupSetText").GetComponent<UILabel>();
        // This group's dark background is found through "GameObject_MoreTimesbgm1", whereas the
        // text labels sit under m_GameObject_MoreTimes.
        this.m_GameObject_MoreTimesTip = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip").gameObject;
        this.m_Button_CloseMoreTimes = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/m_Button_CloseMoreTimes").gameObject;
        this.m_Sprite_MoreTimesbgblack = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/GameObject_MoreTimesbgm1/m_Sprite_MoreTimesbgblack").GetComponent<UISprite>();
        this.m_GameObject_MoreTimes = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/m_GameObject_MoreTimes").gameObject;
        this.m_Label_MoreTimestext21 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/m_GameObject_MoreTimes/m_Label_MoreTimestext21").GetComponent<UILabel>();
        this.m_Label_MoreTimesnNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/m_GameObject_MoreTimes/m_Label_MoreTimesnNum").GetComponent<UILabel>();
        // This label and the effect-position node are direct children of the tip group, outside
        // m_GameObject_MoreTimes.
        this.m_LabelReward_Confirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/m_LabelReward_Confirm").GetComponent<UILabel>();
        this.m_GameObject_MoreTimesTipEffPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MoreTimesTip/m_GameObject_MoreTimesTipEffPos").gameObject;
        // The title, dark background and close button come from "GameObject_bgm", while the price,
        // diamond, text and confirm nodes come from m_GameObject_Price.
        this.m_GameObject_BuyNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum").gameObject;
        this.m_Sprite_title = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
        // Nested under the dark background sprite, so the close button is hidden whenever that
        // sprite's GameObject is inactive.
        this.m_Button_ClosePrice = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/GameObject_bgm/m_Sprite_bgblack/m_Button_ClosePrice").gameObject;
        this.m_GameObject_Price = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price").gameObject;
        this.m_Label_Price = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Label_Price").GetComponent<UILabel>();
        this.m_Sprite_Diamond = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Sprite_Diamond").GetComponent<UISprite>();
        this.m_Label_text2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Label_text2").GetComponent<UILabel>();
        this.m_Label_BuyNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Label_BuyNum").GetComponent<UILabel>();
        // The confirm button, its background sprite and its label are resolved as three separate
        // lookups, each repeating the full path.
        this.m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Button_Confirm").gameObject;
        this.m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
        this.m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BuyNum/m_GameObject_Price/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
        // The remaining lookups below m_uipos cover single nodes, buttons and the ranking groups.
        this.m_GameObject_OutTime = this.gameObject.transform.FindChild("m_uipos/m_GameObject_OutTime").gameObject;
        this.m_Button_UnionPvPHelp = this.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvPHelp").gameObject;
        // The help button's background sprite is a child of the button.
        this.m_Background_UnionPvPHelp = this.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvPHelp/m_Background_UnionPvPHelp").GetComponent<UISprite>();
        this.m_Label_OutSideRank = this.gameObject.transform.FindChild("m_uipos/m_Label_OutSideRank").GetComponent<UILabel>();
        // Start of the deepest lookups in the method; some of the paths below have six segments
        // after m_uipos.
        this.m_GameObject_UnionPVPTop10OutNow = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow").gameObject;
        this.m_GameObject_UnionPVPTOP10Out = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTOP10Out").gameObject;
        this.m_GameObject_UnionPVPPlay = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTOP10Out/m_GameObject_UnionPVPPlay").gameObject;
        // The UISprite component on this node is stored, which is why the field is typed UISprite
        // despite its name.
        this.m_GameObject_UnionPVPTop10Player = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTOP10Out/m_GameObject_UnionPVPPlay/m_GameObject_UnionPVPTop10Player").GetComponent<UISprite>();
        // The three labels of the plain entry slot are children of that sprite node, so each path
        // ends one segment below it.
        this.m_Label_UnionPVPTop10PlayerName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTOP10Out/m_GameObject_UnionPVPPlay/m_GameObject_UnionPVPTop10Player/m_Label_UnionPVPTop10PlayerName").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10PlayerNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTOP10Out/m_GameObject_UnionPVPPlay/m_GameObject_UnionPVPTop10Player/m_Label_UnionPVPTop10PlayerNum").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10Num = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTOP10Out/m_GameObject_UnionPVPPlay/m_GameObject_UnionPVPTop10Player/m_Label_UnionPVPTop10Num").GetComponent<UILabel>();
        // This label and m_Label_UnionPVPMyRankText are direct children of the ranking container,
        // not of any entry slot.
        this.m_Label_UnionPVPNoRank = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_Label_UnionPVPNoRank").GetComponent<UILabel>();
        // m_GameObject_UnionPVPTop10Self holds the GameObject of m_Sprite_UnionPVPTop10Self, and
        // both numbered slots below hang from it.
        this.m_GameObject_UnionPVPTop10Self = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self").gameObject;
        this.m_Sprite_UnionPVPTop10Self = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self").gameObject;
        // Slot 2's name, number and rank labels are all children of its sprite
        // m_Sprite_UnionPVPTop10Player2.
        this.m_GameObject_UnionPVPPlay2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay2").gameObject;
        this.m_Sprite_UnionPVPTop10Player2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay2/m_Sprite_UnionPVPTop10Player2").GetComponent<UISprite>();
        this.m_Label_UnionPVPTop10PlayerName2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay2/m_Sprite_UnionPVPTop10Player2/m_Label_UnionPVPTop10PlayerName2").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10PlayerNum2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay2/m_Sprite_UnionPVPTop10Player2/m_Label_UnionPVPTop10PlayerNum2").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10Num2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay2/m_Sprite_UnionPVPTop10Player2/m_Label_UnionPVPTop10Num2").GetComponent<UILabel>();
        // Slot 1 repeats slot 2's layout and adds m_Sprite_UnionPVPTop10Icon1 beside its labels.
        this.m_GameObject_UnionPVPPlay1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay1").gameObject;
        this.m_Sprite_UnionPVPTop10Player1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay1/m_Sprite_UnionPVPTop10Player1").GetComponent<UISprite>();
        this.m_Label_UnionPVPTop10PlayerName1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay1/m_Sprite_UnionPVPTop10Player1/m_Label_UnionPVPTop10PlayerName1").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10PlayerNum1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay1/m_Sprite_UnionPVPTop10Player1/m_Label_UnionPVPTop10PlayerNum1").GetComponent<UILabel>();
        this.m_Sprite_UnionPVPTop10Icon1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay1/m_Sprite_UnionPVPTop10Player1/m_Sprite_UnionPVPTop10Icon1").GetComponent<UISprite>();
        this.m_Label_UnionPVPTop10Num1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_GameObject_UnionPVPTop10Self/m_Sprite_UnionPVPTop10Self/m_GameObject_UnionPVPPlay1/m_Sprite_UnionPVPTop10Player1/m_Label_UnionPVPTop10Num1").GetComponent<UILabel>();
        // Stored after the "Self" slots, though it sits directly under the container.
        this.m_Label_UnionPVPMyRankText = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10OutNow/m_Label_UnionPVPMyRankText").GetComponent<UILabel>();
        // Second ranking container. Slot 3 sits inside m_Sprite_UnionPVPTOP10, and
        // m_Sprite_UnionPVPTop10bg2 is a direct child of the container.
        this.m_GameObject_UnionPVPTop10Now = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now").gameObject;
        // Stored via .gameObject, so the field keeps the node rather than its sprite component.
        this.m_Sprite_UnionPVPTOP10 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTOP10").gameObject;
        this.m_GameObject_UnionPVPPlay3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTOP10/m_GameObject_UnionPVPPlay3").gameObject;
        // Slot 3 keeps the same sprite-then-labels layout as slots 1 and 2, under its own
        // container.
        this.m_Sprite_UnionPVPTop10Player3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTOP10/m_GameObject_UnionPVPPlay3/m_Sprite_UnionPVPTop10Player3").GetComponent<UISprite>();
        this.m_Label_UnionPVPTop10PlayerName3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTOP10/m_GameObject_UnionPVPPlay3/m_Sprite_UnionPVPTop10Player3/m_Label_UnionPVPTop10PlayerName3").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10PlayerNum3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTOP10/m_GameObject_UnionPVPPlay3/m_Sprite_UnionPVPTop10Player3/m_Label_UnionPVPTop10PlayerNum3").GetComponent<UILabel>();
        this.m_Label_UnionPVPTop10Num3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTOP10/m_GameObject_UnionPVPPlay3/m_Sprite_UnionPVPTop10Player3/m_Label_UnionPVPTop10Num3").GetComponent<UILabel>();
        this.m_Sprite_UnionPVPTop10bg2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVPTop10Now/m_Sprite_UnionPVPTop10bg2").GetComponent<UISprite>();
        // A button and its background sprite, stored as two separate lookups.
        this.m_Button_UnionPvP10TopReward = this.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvP10TopReward").gameObject;
        this.m_Background_UnionPvPReward = this.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvP10TopReward/m_Background_UnionPvPReward").GetComponent<UISprite>();
        // The popup's dark background and title are found through "GameObject_10Top10Rewardbgm1",
        // whereas its text, position anchor and button sit under m_GameObject_10Top10Reward.
        this.m_GameObject_UnionPVP10Top10Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward").gameObject;
        this.m_Button_Close10Top10Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_Button_Close10Top10Reward").gameObject;
        this.m_Sprite_10Top10Rewardbgblack = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/GameObject_10Top10Rewardbgm1/m_Sprite_10Top10Rewardbgblack").GetComponent<UISprite>();
        this.m_Sprite_10Top10RewardTitle = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/GameObject_10Top10Rewardbgm1/m_Sprite_10Top10RewardTitle").GetComponent<UISprite>();
        this.m_GameObject_10Top10Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_GameObject_10Top10Reward").gameObject;
        this.m_Label_10Top10Rewardtext21 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_GameObject_10Top10Reward/m_Label_10Top10Rewardtext21").GetComponent<UILabel>();
        this.m_GameObject_10Top10RewardPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_GameObject_10Top10Reward/m_GameObject_10Top10RewardPos").gameObject;
        // The button, its background and its label each repeat the full popup path.
        this.m_Button_10Top10Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_GameObject_10Top10Reward/m_Button_10Top10Reward").gameObject;
        this.m_Background_10Top10Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_GameObject_10Top10Reward/m_Button_10Top10Reward/m_Background_10Top10Reward").GetComponent<UISprite>();
        this.m_Label_10Top10Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_UnionPVP10Top10Reward/m_GameObject_10Top10Reward/m_Button_10Top10Reward/m_Label_10Top10Reward").GetComponent<UILabel>();
        // Final lookups. Reaching the end of the method means every path above matched a node in
        // the hierarchy.
        this.m_Button_UnionPvPAllRank = this.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvPAllRank").gameObject;
        // The label is a child of the button, so the button's active state also controls whether
        // the label shows.
        this.m_Label_UnionPvPAllRank = this.gameObject.transform.FindChild("m_uipos/m_Button_UnionPvPAllRank/m_Label_UnionPvPAllRank").GetComponent<UILabel>();
    }
}
