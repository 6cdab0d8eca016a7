/*
 * Holds references to UISprite, UILabel and GameObject widgets for one screen. The widgets are
 * grouped into several panels, each with its own backgrounds, buttons and labels. The class
 * derives directly from MonoBehaviour and has no method, so nothing in it assigns these fields.
 * Each field stays null until something outside sets it, such as Unity loading the component from
 * a scene or prefab whose Inspector slots are wired.
 */
using UnityEngine;

/// <summary>
/// Unlike the UIScriptInfo classes below, this class has no InitView that looks children up by
/// path. Renaming a child in the hierarchy therefore breaks nothing here, but every field has to be
/// wired by hand.
/// </summary>
public class UI_ExploreMainUI : MonoBehaviour
{
	public GameObject m_UI_ExploreMain;
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_CloseButton;
	public UISprite m_Background_CloseButton;
	public UISprite m_Sprite_topbg;
	public GameObject m_GameObject_ExplorePoint;
	public UISprite m_Sprite_PBg;
	public UILabel m_Label_PointName;
	public GameObject m_Button_OpenExplore;
	public UISprite m_Background_OpenExplore;
	public UILabel m_Label_OpenExplore;
	public UILabel m_Label_PointDec;
	public UISprite m_Sprite_RewardTip;
	public GameObject m_GameObject_ExploreHeroPos;
	public GameObject m_GameObject_ExploreMap;
	public GameObject m_GameObject_EMBg;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc3;
	public UISprite m_Sprite_bgc4;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bgc5;
	public GameObject m_Button_CloseMap;
	public UISprite m_Background_CloseMap;
	public UILabel m_Label_CloseMap;
	public UILabel m_Label_MapTitle;
	public UISprite m_Sprite_Map;
	public GameObject m_Button_AddHero;
	public UISprite m_Background_AddHero;
	public UILabel m_Label_AddHero;
	public GameObject m_GameObject_MapReward;
	public GameObject m_RewardPos;
	public UILabel m_Label_MapInt;
	public UISprite m_Sprite_bg3;
	public GameObject m_GameObject_Exploring;
	public GameObject m_Button_GetReward;
	public UISprite m_Background_GetReward;
	public UILabel m_Label_GetReward;
	public UILabel m_Label_MapExploring;
	public UILabel m_Label_MapTime;
	public GameObject m_GotRewardPos;
	public GameObject m_GameObject_AddHero;
	/// <summary>
	/// This is a second title bar and close button, separate from m_TopTitle and m_CloseButton, so
	/// each of the two must be wired on its own.
	/// </summary>
	public GameObject m_TopTitle2;
	public GameObject m_CloseButton2;
	public UISprite m_Background_CloseButton2;
	public UISprite m_Sprite_topbg2;
	public GameObject m_GameObject_bgm;
	public UISprite m_Sprite_bgm1;
	public UISprite m_Sprite_bgm2;
	public UISprite m_Sprite_bgm3;
	public GameObject m_GameObject_HeroPoint;
	/// <summary>
	/// The five hero slots are separate fields rather than an array, so code that walks the slots
	/// must name each one, and the count stays fixed at five.
	/// </summary>
	public UISprite m_Sprite_Hero1;
	public UISprite m_Sprite_Hero2;
	public UISprite m_Sprite_Hero3;
	public UISprite m_Sprite_Hero4;
	public UISprite m_Sprite_Hero5;
	/// <summary>
	/// Each index background and index label pairs by number with m_Sprite_Hero1 to m_Sprite_Hero5.
	/// </summary>
	public UISprite m_Sprite_Hero1IndexBG;
	public UILabel m_Label_Hero1Index;
	public UISprite m_Sprite_Hero2IndexBG;
	public UILabel m_Label_Hero2Index;
	public UISprite m_Sprite_Hero3IndexBG;
	public UILabel m_Label_Hero3Index;
	public UISprite m_Sprite_Hero4IndexBG;
	public UILabel m_Label_Hero4Index;
	public UISprite m_Sprite_Hero5IndexBG;
	public UILabel m_Label_Hero5Index;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_HeroList;
	public GameObject m_HeroListPos;
	public UISprite m_Sprite_DragBox;
	public UISprite m_Sprite_bg;

}
