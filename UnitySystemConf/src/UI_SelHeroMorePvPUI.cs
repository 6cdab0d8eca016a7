/*
 * Gathers references to the widgets of a hero team selection screen. InitView walks the hierarchy
 * under this object's gameObject along fixed slash-separated paths and stores each GameObject,
 * UISprite or UILabel in a public field. The class has no other logic, so callers read these
 * fields instead of repeating path lookups. The fields hold their default null until InitView has
 * run on a non-null gameObject, so it must be called before any field is read. Every path has to
 * match the hierarchy exactly, because one missing node stops the method part way through.
 */
using UnityEngine;
/// <summary>
/// Overrides InitView from UIScriptInfo; the gameObject it searches comes from the inherited
/// members.
/// </summary>
public class UI_SelHeroMorePvPUI : UIScriptInfo
{
    
    /// <summary>
    /// Root container whose name begins almost every path below; the battle value tip group is the
    /// only one looked up outside it.
    /// </summary>
    public GameObject m_uipos;
	
	
    /// <summary>
    /// Holds the five hero slot sprites, the battle value label, the summon widgets,
    /// m_Label_SecondTeamMemberNum and m_Button_UnionWarConfirm.
    /// </summary>
    public GameObject m_Anchor_BottomCenter;
	
	
    public GameObject m_Enter;
	
	
    public GameObject m_SelectionHero;
	
	
    /// <summary>
    /// Child of m_SelectionHero, found by its own full path rather than through the m_SelectionHero
    /// field.
    /// </summary>
    public GameObject m_Parent;
	
	
    /// <summary>
    /// First of the five slot sprites Hero1 to Hero5, all found under GameObject_HeroPoint, a node
    /// with no field of its own, so renaming that node breaks all five lookups.
    /// </summary>
    public UISprite m_Sprite_Hero1;
	
	
    public UISprite m_Sprite_Hero2;
	
	
    public UISprite m_Sprite_Hero3;
	
	
    public UISprite m_Sprite_Hero4;
	
	
    public UISprite m_Sprite_Hero5;
	
	
    /// <summary>
    /// One index background per slot 1 to 5, siblings of the hero sprites in the same
    /// GameObject_HeroPoint node.
    /// </summary>
    public UISprite m_Sprite_Hero1IndexBG;
	
	
    public UISprite m_Sprite_Hero2IndexBG;
	
	
    public UISprite m_Sprite_Hero3IndexBG;
	
	
    public UISprite m_Sprite_Hero4IndexBG;
	
	
    public UISprite m_Sprite_Hero5IndexBG;
	
	
    /// <summary>
    /// Reached through Sprite_BattleValue, which is not cached; that node must keep its name for
    /// this lookup to succeed.
    /// </summary>
    public UILabel m_Label_BattleValue;
	
	
    /// <summary>
    /// This button and m_SelSummonIcon are siblings under GameObject_Summon. The lock, icon, name
    /// and level widgets that follow are children of m_SelSummonIcon, so they are hidden in the
    /// hierarchy whenever that object is inactive.
    /// </summary>
    public GameObject m_Button_SelSummon;
	
	
    public GameObject m_SelSummonIcon;
	
	
    public UISprite m_Sprite_SummonIconLock;
	
	
    public UISprite m_Sprite_SummonIcon;
	
	
    public UILabel m_Label_SummonName;
	
	
    public UILabel m_Label_SummonLevel;
	
	
    /// <summary>
    /// Sits directly under the bottom-centre anchor, outside the GameObject_Summon group.
    /// </summary>
    public UILabel m_Label_SecondTeamMemberNum;
	
	
    public GameObject m_Button_UnionWarConfirm;
	
	
    /// <summary>
    /// Parent of the twelve extra slot sprites Hero6 to Hero17, the m_Sprite_HeroLock sprite and
    /// m_Parent_MorePvP.
    /// </summary>
    public GameObject m_GameObject_MoreHeroPvP;

    /*[-UISprite-]*/
    public UISprite m_Sprite_Hero6;
	
	
    public UISprite m_Sprite_Hero7;
	
	
    public UISprite m_Sprite_Hero8;
	
	
    public UISprite m_Sprite_Hero9;
	
	
    public UISprite m_Sprite_Hero10;
	
	
    public UISprite m_Sprite_Hero11;
	
	
    public UISprite m_Sprite_Hero12;
	
	
    public UISprite m_Sprite_Hero13;
	
	
    public UISprite m_Sprite_Hero14;
	
	
    public UISprite m_Sprite_Hero15;
	
	
    public UISprite m_Sprite_Hero16;
	
	
    public UISprite m_Sprite_Hero17;
	
	
    /// <summary>
    /// Shares the GameObject_SecondTeamPanel node with Hero6 to Hero17, so it is shown or hidden
    /// together with them.
    /// </summary>
    public UISprite m_Sprite_HeroLock;
	
	
    /// <summary>
    /// Direct child of m_GameObject_MoreHeroPvP, beside GameObject_SecondTeamPanel rather than
    /// inside it.
    /// </summary>
    public GameObject m_Parent_MorePvP;
	
	
    /// <summary>
    /// Label inside Button_Recommend; the button itself is not cached, so nothing here gives access
    /// to it.
    /// </summary>
    public UILabel m_Label_Recommend;
	
	
    /// <summary>
    /// Four buttons follow: far, Middle, near and all, each with a selection background GameObject
    /// as its direct child. The pairing follows the hierarchy, not the names: m_BackButtonSelBG is
    /// under m_Button_far and m_ForButtonSelBG is under m_Button_near.
    /// </summary>
    public GameObject m_Button_far;
	
	
    public GameObject m_BackButtonSelBG;
	
	
    public GameObject m_Button_Middle;
	
	
    public GameObject m_MidButtonSelBG;
	
	
    public GameObject m_Button_near;
	
	
    public GameObject m_ForButtonSelBG;
	
	
    public GameObject m_Button_all;
	
	
    public GameObject m_AllButtonSelBG;
	
	
    /// <summary>
    /// Sprite whose child m_Label_Back carries the text, so hiding this sprite also hides the
    /// label.
    /// </summary>
    public UISprite m_Back;
	
	
    public UILabel m_Label_Back;
	
	
    /// <summary>
    /// Contains m_HeroGroup as a direct child.
    /// </summary>
    public GameObject m_AllHero;
	
	
    public GameObject m_HeroGroup;
	
	
    /// <summary>
    /// The FirstTeam and SecondTeam buttons sit directly under m_uipos, outside every group above.
    /// </summary>
    public GameObject m_Button_FirstTeam;
	
	
    public GameObject m_Button_SecondTeam;
	
	
    public GameObject m_GameObject_UnionWar;

	/*UISprite*/
	public UISprite m_Sprite_UnionPvP5;
	
	
    public UISprite m_Sprite_UnionPvP4;
	
	
    public UISprite m_Sprite_UnionPvP3;
	
	
    public UISprite m_Sprite_UnionPvP2;
	
	
    public UISprite m_Sprite_UnionPvP1;
	
	
    public UISprite m_Sprite_EctypeHeroLock;
	
	
    /// <summary>
    /// Group for the widgets that follow. The background, both labels and the sprite are children
    /// of m_Button_SelGun, while m_Label_SelGunLevel is a direct child of this group.
    /// </summary>
    public GameObject m_GameObject_SelGun;
	
	
    public GameObject m_Button_SelGun;
	
	
    public UISprite m_Background_SelGun;
	
	
    public UILabel m_Label_SelGunB;
	
	
    public UILabel m_Label_SelGun;
	
	
    public UISprite m_Sprite_SelGun;
	
	
    public UILabel m_Label_SelGunLevel;
	
	
    /// <summary>
    /// Unlike every other field, this group, its label and its two buttons are looked up from the
    /// object's own root, so they sit beside m_uipos rather than inside it.
    /// </summary>
    public GameObject m_GameObject_BattleValueTip;
	
	
    public UILabel m_Label_VtBattleValueNum;
	
	
    public GameObject m_Button_CanelVt;
	
	
    public GameObject m_Button_ConfirmVt;

    /// <summary>
    /// Fills each field in declaration order. Transform.FindChild resolves a slash-separated path
    /// relative to this transform and returns null when any segment is missing. The chained
    /// .gameObject or GetComponent call then throws a NullReferenceException, which ends the
    /// method, so every later field keeps its previous value. If the node exists but lacks the
    /// UISprite or UILabel, GetComponent returns null without throwing, and the error appears only
    /// when that field is used.
    /// </summary>
    public override void  InitView()
    {
        // With no gameObject there is nothing to search, so the method returns and leaves every
        // field unchanged.
        if (gameObject == null) return;
        
        // Each node is found through its own full path rather than from a parent found earlier.
        // Changing one lookup therefore leaves the others alone, but renaming a node breaks every
        // path that passes through it.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
        m_Enter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Enter").gameObject;
        m_SelectionHero = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero").gameObject;
        m_Parent = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/m_Parent").gameObject;
        m_Sprite_Hero1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1").GetComponent<UISprite>();
        m_Sprite_Hero2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2").GetComponent<UISprite>();
        m_Sprite_Hero3 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3").GetComponent<UISprite>();
        m_Sprite_Hero4 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4").GetComponent<UISprite>();
        m_Sprite_Hero5 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5").GetComponent<UISprite>();
        m_Sprite_Hero1IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1IndexBG").GetComponent<UISprite>();
        m_Sprite_Hero2IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2IndexBG").GetComponent<UISprite>();
        m_Sprite_Hero3IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3IndexBG").GetComponent<UISprite>();
        m_Sprite_Hero4IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4IndexBG").GetComponent<UISprite>();
        m_Sprite_Hero5IndexBG = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5IndexBG").GetComponent<UISprite>();
        m_Label_BattleValue = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/Sprite_BattleValue/m_Label_BattleValue").GetComponent<UILabel>();
        m_Button_SelSummon = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_Button_SelSummon").gameObject;
        m_SelSummonIcon = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon").gameObject;
        m_Sprite_SummonIconLock = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIconLock").GetComponent<UISprite>();
        m_Sprite_SummonIcon = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIcon").GetComponent<UISprite>();
        m_Label_SummonName = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonName").GetComponent<UILabel>();
        m_Label_SummonLevel = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonLevel").GetComponent<UILabel>();
        m_Label_SecondTeamMemberNum = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Label_SecondTeamMemberNum").GetComponent<UILabel>();
		m_Button_UnionWarConfirm = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Button_UnionWarConfirm").gameObject;
        m_GameObject_MoreHeroPvP = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP").gameObject;
        // Example: if GameObject_SecondTeamPanel were renamed, this line would throw, and Hero6 to
        // Hero17, the lock sprite and every field after them would stay unset.
        m_Sprite_Hero6 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero6").GetComponent<UISprite>();
        m_Sprite_Hero7 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero7").GetComponent<UISprite>();
        m_Sprite_Hero8 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero8").GetComponent<UISprite>();
        m_Sprite_Hero9 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero9").GetComponent<UISprite>();
        m_Sprite_Hero10 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero10").GetComponent<UISprite>();
        m_Sprite_Hero11 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero11").GetComponent<UISprite>();
        m_Sprite_Hero12 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero12").GetComponent<UISprite>();
        m_Sprite_Hero13 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero13").GetComponent<UISprite>();
        m_Sprite_Hero14 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero14").GetComponent<UISprite>();
        m_Sprite_Hero15 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero15").GetComponent<UISprite>();
        m_Sprite_Hero16 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero16").GetComponent<UISprite>();
        m_Sprite_Hero17 = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_Hero17").GetComponent<UISprite>();
        m_Sprite_HeroLock = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/GameObject_SecondTeamPanel/m_Sprite_HeroLock").GetComponent<UISprite>();
        m_Parent_MorePvP = gameObject.transform.FindChild("m_uipos/m_GameObject_MoreHeroPvP/m_Parent_MorePvP").gameObject;
        m_Label_Recommend = gameObject.transform.FindChild("m_uipos/Button_Recommend/m_Label_Recommend").GetComponent<UILabel>();
        m_Button_far = gameObject.transform.FindChild("m_uipos/m_Button_far").gameObject;
        m_BackButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_far/m_BackButtonSelBG").gameObject;
        m_Button_Middle = gameObject.transform.FindChild("m_uipos/m_Button_Middle").gameObject;
        m_MidButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Middle/m_MidButtonSelBG").gameObject;
        m_Button_near = gameObject.transform.FindChild("m_uipos/m_Button_near").gameObject;
        m_ForButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_near/m_ForButtonSelBG").gameObject;
        m_Button_all = gameObject.transform.FindChild("m_uipos/m_Button_all").gameObject;
        m_AllButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_all/m_AllButtonSelBG").gameObject;
        m_Back = gameObject.transform.FindChild("m_uipos/m_Back").GetComponent<UISprite>();
        m_Label_Back = gameObject.transform.FindChild("m_uipos/m_Back/m_Label_Back").GetComponent<UILabel>();
        m_AllHero = gameObject.transform.FindChild("m_uipos/m_AllHero").gameObject;
        m_HeroGroup = gameObject.transform.FindChild("m_uipos/m_AllHero/m_HeroGroup").gameObject;
        m_Button_FirstTeam = gameObject.transform.FindChild("m_uipos/m_Button_FirstTeam").gameObject;
        m_Button_SecondTeam = gameObject.transform.FindChild("m_uipos/m_Button_SecondTeam").gameObject;
        m_GameObject_UnionWar = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar").gameObject;
        // The descending order matches the declarations, so a failure here leaves UnionPvP4 to
        // UnionPvP1 unset as well.
        m_Sprite_UnionPvP5 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP5").GetComponent<UISprite>();
        m_Sprite_UnionPvP4 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP4").GetComponent<UISprite>();
        m_Sprite_UnionPvP3 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP3").GetComponent<UISprite>();
        m_Sprite_UnionPvP2 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP2").GetComponent<UISprite>();
        m_Sprite_UnionPvP1 = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_UnionPvP1").GetComponent<UISprite>();
        m_Sprite_EctypeHeroLock = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionWar/GameObject_UnionPvP/GameObject_UnionPvPPanel/m_Sprite_EctypeHeroLock").GetComponent<UISprite>();
        m_GameObject_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun").gameObject;
        m_Button_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun").gameObject;
        m_Background_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Background_SelGun").GetComponent<UISprite>();
        m_Label_SelGunB = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGunB").GetComponent<UILabel>();
        m_Label_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGun").GetComponent<UILabel>();
        m_Sprite_SelGun = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Button_SelGun/m_Sprite_SelGun").GetComponent<UISprite>();
        m_Label_SelGunLevel = gameObject.transform.FindChild("m_uipos/m_GameObject_SelGun/m_Label_SelGunLevel").GetComponent<UILabel>();
		// This path has no m_uipos prefix; the tip group must be a direct child of the root.
		m_GameObject_BattleValueTip = gameObject.transform.FindChild("m_GameObject_BattleValueTip").gameObject;
		m_Label_VtBattleValueNum = gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Label_VtBattleValueNum").GetComponent<UILabel>();
		m_Button_CanelVt = gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_CanelVt").gameObject;
		m_Button_ConfirmVt = gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_ConfirmVt").gameObject;
    }
}
