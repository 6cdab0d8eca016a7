/*
 * Looks up the widgets of a team-editing screen by their paths under the host object's own
 * transform and stores them in public fields, so other code can read and change them directly.
 * InitView is the only method. It fills the fields in one pass, grouped by the anchor each widget
 * sits under: bottom-center (hero slots 1–5, a summon selector, a second row of slots 6–10 and a
 * gun selector), a team-update popup, center (far/middle/near/all buttons, three team buttons and
 * a hero group) and top (a back button). The fields hold plain references with no state of their
 * own, so any code that reads them needs InitView to have run first.
 */
using UnityEngine;

/// <summary>
/// Every field is public and InitView overwrites each one, so a reference assigned some other way
/// before InitView runs is replaced by the result of the path lookup.
/// </summary>
public class UI_UnionPvPFinalEditTeamUI : UIScriptInfo {
    /// <summary>
    /// Root container under the host. Every lookup path in InitView begins with its name.
    /// </summary>
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Anchor_BottomCenter;
    public UnityEngine.GameObject m_Enter;
    public UnityEngine.GameObject m_SelectionHero;
    public UnityEngine.GameObject m_Parent;
    /// <summary>
    /// Slots 1–5 of the first row. All five sit under the intermediate node GameObject_HeroPoint,
    /// which has no field of its own.
    /// </summary>
    public UISprite m_Sprite_Hero1;
    public UISprite m_Sprite_Hero2;
    public UISprite m_Sprite_Hero3;
    public UISprite m_Sprite_Hero4;
    public UISprite m_Sprite_Hero5;
    /// <summary>
    /// Reached through the node Sprite_BattleValue, which is not kept in a field.
    /// </summary>
    public UILabel m_Label_BattleValue;
    /// <summary>
    /// Summon selector. The button and the icon group are siblings under GameObject_Summon; the
    /// lock sprite, icon, name and level widgets all sit inside m_SelSummonIcon.
    /// </summary>
    public UnityEngine.GameObject m_Button_SelSummon;
    public UnityEngine.GameObject m_SelSummonIcon;
    public UISprite m_Sprite_SummonIconLock;
    public UISprite m_Sprite_SummonIcon;
    public UILabel m_Label_SummonName;
    public UILabel m_Label_SummonLevel;

    /// <summary>
    /// Slots 6–10 and m_Parent_MorePvP are descendants of m_GameObject_MoreHeroPvP, so changing
    /// that object's active state shows or hides the whole second row at once.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_MoreHeroPvP;
    public UISprite m_Sprite_Hero6;
    public UISprite m_Sprite_Hero7;
    public UISprite m_Sprite_Hero8;
    public UISprite m_Sprite_Hero9;
    public UISprite m_Sprite_Hero10;
    public UnityEngine.GameObject m_Parent_MorePvP;

    /// <summary>
    /// Gun selector. The background, both labels and the sprite are children of m_Button_SelGun,
    /// but the level label is a direct child of m_GameObject_SelGun.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_SelGun;
    public UnityEngine.GameObject m_Button_SelGun;
    public UISprite m_Background_SelGun;
    public UILabel m_Label_SelGunB;
    public UILabel m_Label_SelGun;
    public UISprite m_Sprite_SelGun;
    public UILabel m_Label_SelGunLevel;

    /// <summary>
    /// Popup root. Its text label and the all-error confirm button sit under GameObject_TUI, which
    /// has no field.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_TeamUpdateInfo;
    public UILabel m_Label_TeamUpdateInfo;
    public UnityEngine.GameObject m_Button_TeamUpdateAllErrorConfirm;

    /// <summary>
    /// Sub-group inside the same popup with a second text label and its own cancel and confirm
    /// buttons.
    /// </summary>
    public UnityEngine.GameObject m_TeamUpdateInfoType1;
    public UILabel m_Label_TeamUpdateInfoPs;
    public UnityEngine.GameObject m_Button_TeamUpdateInfoCanel;
    public UnityEngine.GameObject m_Button_TeamUpdateInfoConfirm;

    /// <summary>
    /// Each of the four buttons below has a child selection-background object, found by a path that
    /// runs through that button.
    /// </summary>
    public UnityEngine.GameObject m_Anchor_Center;
    public UnityEngine.GameObject m_Button_far;
    public UnityEngine.GameObject m_BackButtonSelBG;
    public UnityEngine.GameObject m_Button_Middle;
    public UnityEngine.GameObject m_MidButtonSelBG;
    public UnityEngine.GameObject m_Button_near;
    public UnityEngine.GameObject m_ForButtonSelBG;
    public UnityEngine.GameObject m_Button_all;
    public UnityEngine.GameObject m_AllButtonSelBG;
    /// <summary>
    /// The three team buttons follow one pattern: a red sprite, a selected-state sprite, a
    /// main-team label and a help-team label, each with the button's index as a suffix.
    /// </summary>
    public UnityEngine.GameObject m_Button_Team0;
    public UISprite m_Sprite_TeamRed0;
    public UISprite m_Sprite_TeamSelOn0;
    public UILabel m_Label_MainTeamNum0;
    public UILabel m_Label_HelpTeamNum0;

    public UnityEngine.GameObject m_Button_Team1;
    public UISprite m_Sprite_TeamRed1;
    public UISprite m_Sprite_TeamSelOn1;
    public UILabel m_Label_HelpTeamNum1;
    public UILabel m_Label_MainTeamNum1;

    public UnityEngine.GameObject m_Button_Team2;
    public UISprite m_Sprite_TeamRed2;
    public UISprite m_Sprite_TeamSelOn2;
    public UILabel m_Label_MainTeamNum2;
    public UILabel m_Label_HelpTeamNum2;
    /// <summary>
    /// Found through Button_Recommend, which is not stored in a field.
    /// </summary>
    public UILabel m_Label_Recommend;

    public UnityEngine.GameObject m_AllHero;
    public UnityEngine.GameObject m_HeroGroup;

    /// <summary>
    /// Top anchor. The back widget is kept as a UISprite rather than a GameObject, and its label is
    /// its child.
    /// </summary>
    public UnityEngine.GameObject m_Anchor_Top;
    public UISprite m_Back;
    public UILabel m_Label_Back;
    

    
    /// <summary>
    /// Uses Transform.FindChild with '/'-separated paths, resolved relative to this object's
    /// transform one child name per segment. If any segment is missing, FindChild returns null and
    /// the chained .gameObject or GetComponent call throws. The method then stops partway and
    /// leaves every later field unassigned. If a node exists but has no UISprite or UILabel,
    /// GetComponent returns null without throwing.
    /// </summary>
    public override void InitView()
    {
        // Without a host object there is no transform to search, so every field keeps whatever
        // value it already had.
        if (this.gameObject == null)
            return;
                        
        // Each later path repeats the full prefix from the host rather than starting the search at
        // this field.
        m_uipos = this.gameObject.transform.FindChild( "m_uipos" ).gameObject;
        m_Anchor_BottomCenter = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter" ).gameObject;
        m_Enter = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_Enter" ).gameObject;
        m_SelectionHero = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero" ).gameObject;
        m_Parent = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero/m_Parent" ).gameObject;
        // These paths go through GameObject_HeroPoint, a sibling of m_Parent under
        // m_SelectionHero. Renaming either intermediate node breaks all five lookups.
        m_Sprite_Hero1 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1" ).GetComponent<UISprite>();
        m_Sprite_Hero2 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2" ).GetComponent<UISprite>();
        m_Sprite_Hero3 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3" ).GetComponent<UISprite>();
        m_Sprite_Hero4 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4" ).GetComponent<UISprite>();
        m_Sprite_Hero5 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5" ).GetComponent<UISprite>();
        m_Label_BattleValue = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/Sprite_BattleValue/m_Label_BattleValue" ).GetComponent<UILabel>();
        // The four widgets after the button are looked up inside m_SelSummonIcon, so moving that
        // group changes all four paths.
        m_Button_SelSummon = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_Button_SelSummon" ).gameObject;
        m_SelSummonIcon = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon" ).gameObject;
        m_Sprite_SummonIconLock = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIconLock" ).GetComponent<UISprite>();
        m_Sprite_SummonIcon = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIcon" ).GetComponent<UISprite>();
        m_Label_SummonName = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonName" ).GetComponent<UILabel>();
        m_Label_SummonLevel = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonLevel" ).GetComponent<UILabel>();

        // The slot sprites are under GameObject_SecondTeamPanel, while m_Parent_MorePvP is a
        // direct child of the container.
        m_GameObject_MoreHeroPvP = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP" ).gameObject;
        m_Sprite_Hero6 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero6" ).GetComponent<UISprite>(); 
        m_Sprite_Hero7 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero7" ).GetComponent<UISprite>();
        m_Sprite_Hero8 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero8" ).GetComponent<UISprite>();
        m_Sprite_Hero9 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero9" ).GetComponent<UISprite>();
        m_Sprite_Hero10 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero10" ).GetComponent<UISprite>();
        m_Parent_MorePvP = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_MoreHeroPvP/m_Parent_MorePvP" ).gameObject;


        m_GameObject_SelGun= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun" ).gameObject;
        m_Button_SelGun= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun" ).gameObject;
        m_Background_SelGun= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Background_SelGun" ).GetComponent<UISprite>();
        m_Label_SelGunB= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGunB" ).GetComponent<UILabel>();
        m_Label_SelGun= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGun" ).GetComponent<UILabel>();
        m_Sprite_SelGun = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Sprite_SelGun" ).GetComponent<UISprite>();
        // Unlike the four lookups before it, this path skips m_Button_SelGun.
        m_Label_SelGunLevel= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_BottomCenter/m_GameObject_SelGun/m_Label_SelGunLevel" ).GetComponent<UILabel>();


        m_GameObject_TeamUpdateInfo = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo" ).gameObject;
        m_Label_TeamUpdateInfo = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo/GameObject_TUI/m_Label_TeamUpdateInfo" ).GetComponent<UILabel>();
        m_Button_TeamUpdateAllErrorConfirm = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo/GameObject_TUI/m_Button_TeamUpdateAllErrorConfirm" ).gameObject;

        // The Type1 group and the confirm button above share the parent GameObject_TUI.
        m_TeamUpdateInfoType1 = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo/GameObject_TUI/m_TeamUpdateInfoType1" ).gameObject;
        m_Label_TeamUpdateInfoPs = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo/GameObject_TUI/m_TeamUpdateInfoType1/m_Label_TeamUpdateInfoPs" ).GetComponent<UILabel>();
        m_Button_TeamUpdateInfoCanel = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo/GameObject_TUI/m_TeamUpdateInfoType1/m_Button_TeamUpdateInfoCanel" ).gameObject;
        m_Button_TeamUpdateInfoConfirm = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_TeamUpdateInfo/GameObject_TUI/m_TeamUpdateInfoType1/m_Button_TeamUpdateInfoConfirm" ).gameObject;


        m_Anchor_Center = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center" ).gameObject;
        m_Button_far = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_far" ).gameObject; 
        m_BackButtonSelBG = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_far/m_BackButtonSelBG" ).gameObject;
        m_Button_Middle = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_Middle" ).gameObject;
        m_MidButtonSelBG = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_Middle/m_MidButtonSelBG" ).gameObject;
        m_Button_near = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_near" ).gameObject;
        m_ForButtonSelBG = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_near/m_ForButtonSelBG" ).gameObject;
        m_Button_all = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_all" ).gameObject;
        m_AllButtonSelBG = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_Button_all/m_AllButtonSelBG" ).gameObject;
        // Team 0's labels are looked up main before help, and team 1's help before main. Each
        // lookup stands alone, so the order of assignments has no effect.
        m_Button_Team0 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team0" ).gameObject; 
        m_Sprite_TeamRed0= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team0/m_Sprite_TeamRed0" ).GetComponent<UISprite>(); 
        m_Sprite_TeamSelOn0= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team0/m_Sprite_TeamSelOn0" ).GetComponent<UISprite>();
        m_Label_MainTeamNum0 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team0/m_Label_MainTeamNum0" ).GetComponent<UILabel>();
        m_Label_HelpTeamNum0 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team0/m_Label_HelpTeamNum0" ).GetComponent<UILabel>();

        m_Button_Team1 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team1" ).gameObject; 
        m_Sprite_TeamRed1 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team1/m_Sprite_TeamRed1" ).GetComponent<UISprite>();
        m_Sprite_TeamSelOn1= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team1/m_Sprite_TeamSelOn1" ).GetComponent<UISprite>();
        m_Label_HelpTeamNum1 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team1/m_Label_HelpTeamNum1" ).GetComponent<UILabel>();
        m_Label_MainTeamNum1 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team1/m_Label_MainTeamNum1" ).GetComponent<UILabel>();



        m_Button_Team2 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team2" ).gameObject; 
        m_Sprite_TeamRed2 = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team2/m_Sprite_TeamRed2" ).GetComponent<UISprite>();
        m_Sprite_TeamSelOn2= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team2/m_Sprite_TeamSelOn2" ).GetComponent<UISprite>();
        m_Label_MainTeamNum2= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team2/m_Label_MainTeamNum2" ).GetComponent<UILabel>();
        m_Label_HelpTeamNum2= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/GameObject_Buttonlist/m_Button_Team2/m_Label_HelpTeamNum2" ).GetComponent<UILabel>();
        // Its path leaves GameObject_Buttonlist and goes through Button_Recommend.
        m_Label_Recommend= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/Button_Recommend/m_Label_Recommend" ).GetComponent<UILabel>();


        // m_HeroGroup is the only stored child of m_AllHero.
        m_AllHero = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_AllHero" ).gameObject;
        m_HeroGroup= this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Center/m_AllHero/m_HeroGroup" ).gameObject;


        // m_Back is read with GetComponent<UISprite>, so a back node without that component leaves
        // the field null.
        m_Anchor_Top = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Top" ).gameObject;
        m_Back = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Top/m_Back" ).GetComponent<UISprite>();
        m_Label_Back = this.gameObject.transform.FindChild( "m_uipos/m_Anchor_Top/m_Back/m_Label_Back" ).GetComponent<UILabel>();


    }	
    
}
