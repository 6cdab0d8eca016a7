/*
 * Holds references to the widgets of a union PvP final add-team window as serialized public fields
 * of a MonoBehaviour. Unlike the UIScriptInfo panels, it has no InitView or other method, so
 * nothing here assigns the fields. They stay null unless set in the Inspector or by other code.
 */
using UnityEngine;

public class UI_UnionPvPFinalAddTeamUI : MonoBehaviour
{
	public GameObject m_UI_UnionPvPFinalAddTeam;

	public GameObject m_uipos;

	public GameObject m_TopTitle;

	public UILabel m_Label_TopTitle;

	public UISprite m_Sprite_TopBG;

	public GameObject m_CloseButton;

	public UISprite m_Background_Close;

	public GameObject m_GameObject_bg;

	public UISprite m_Sprite_Bg;

	public UISprite m_Sprite_Bg1;

	public UILabel m_Label_Dec1;

	public GameObject m_GameObject_Buttonlist;

	/// <summary>
	/// Three team buttons, indexed 0 to 2, share one layout: a button, its background, a label, a
	/// red marker sprite and a selected-state sprite.
	/// </summary>
	public GameObject m_Button_Team0;

	public UISprite m_Background_Team0;

	public UILabel m_Label_Team0;

	public UISprite m_Sprite_TeamRed0;

	public UISprite m_Sprite_TeamSelOn0;

	public GameObject m_Button_Team1;

	public UISprite m_Background_Team1;

	public UILabel m_Label_Team1;

	public UISprite m_Sprite_TeamRed1;

	public UISprite m_Sprite_TeamSelOn1;

	public GameObject m_Button_Team2;

	public UISprite m_Background_Team2;

	public UILabel m_Label_Team2;

	public UISprite m_Sprite_TeamRed2;

	public UISprite m_Sprite_TeamSelOn2;

	public GameObject m_Button_AddTeam;

	public UISprite m_Background_AddTeam;

	public UILabel m_Label_AddTeam;

	public GameObject m_GameObject_Teamlist;

	public UILabel m_Label_FirstTeam;

	public GameObject m_GameObject_FirstTeam;

	/// <summary>
	/// There are five slot sprites per team, F0 to F4 for the first team and S0 to S4 for the
	/// second, and the Sceond spelling is kept as is.
	/// </summary>
	public UISprite m_Sprite_F0;

	public UISprite m_Sprite_F1;

	public UISprite m_Sprite_F2;

	public UISprite m_Sprite_F3;

	public UISprite m_Sprite_F4;

	public UILabel m_Label_SceondTeam;

	public GameObject m_GameObject_SceondTeam;

	public UISprite m_Sprite_S0;

	public UISprite m_Sprite_S1;

	public UISprite m_Sprite_S2;

	public UISprite m_Sprite_S3;

	public UISprite m_Sprite_S4;

	public UISprite m_Sprite_FirstTeam;

	public UISprite m_Sprite_SceondTeam;

	public GameObject m_Button_Confirm;

	public UISprite m_Background_Confirm;

	public UILabel m_Label_Confirm;

	/// <summary>
	/// The gun and summon groups each pair a button with icon, level and lock sprites.
	/// </summary>
	public GameObject m_GameObject_Gun;

	public GameObject m_Button_Gun;

	public UISprite m_Background_Gun;

	public UILabel m_Label_GunB;

	public UILabel m_Label_Gun;

	public UISprite m_Sprite_Gun;

	public UILabel m_Label_GunLevel;

	public UISprite m_Sprite_GunBg;

	public UISprite m_Sprite_GunIconLock;

	/// <summary>
	/// Besides its name and level labels, the summon group has three icon background sprites and
	/// two further labels.
	/// </summary>
	public GameObject m_GameObject_Summon;

	public GameObject m_Button_Summon;

	public UISprite m_Background_Summon;

	public UILabel m_Label_Summon;

	public GameObject m_SummonIcon;

	public UISprite m_Sprite_SummonIconBg1;

	public UISprite m_Sprite_SummonIconBg2;

	public UILabel m_Label_SummonT;

	public UILabel m_Label_SummonT2;

	public UISprite m_Sprite_SummonIconLock;

	public UISprite m_Sprite_SummonIcon;

	public UILabel m_Label_SummonName;

	public UILabel m_Label_SummonLevel;

	public UISprite m_Sprite_SummonIconBg3;

	public UISprite m_Sprite_SummonLevelBg;
}
