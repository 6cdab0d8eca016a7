/*
 * Holds references to a treasure gun panel. These cover a top bar with a close button and title, a
 * gun level display, a selector of four gun buttons, and the gun name and description with Evo and
 * Ori buttons. They also cover three skill blocks for the current, next and Evo skill. As a
 * MonoBehaviour with no InitView, nothing here assigns the fields. Unity serializes public fields,
 * so they are set in the Inspector or by other code.
 */
using UnityEngine;

public class UI_TreasureGunUI : MonoBehaviour
{
	public GameObject m_UI_TreasureGun;
	
	public GameObject m_uipos;
	
	public GameObject m_Top;
	
	public GameObject m_Close_Gun;
	
	public UISprite m_Background_Gun;
	
	public UILabel m_Label_Gun;
	
	public UILabel m_Label_Title;
	
	public UISprite m_Sprite_TopBG;
	
	public GameObject m_BGPos;
	
	public UISprite m_Sprite_bgblack;
	
	public UISprite m_Sprite_bg1;
	
	public GameObject m_GunLvl;
	
	public UISprite m_Sprite_GunLvlRight;
	
	public UISprite m_Sprite_GunLvlLeft;
	
	public UILabel m_Label_GunLvlTitle;
	
	public UILabel m_Label_GunLvlNum;
	
	public GameObject m_SelGun;
	
	public UISprite m_Sprite_SelGunBG;
	
	public UISprite m_Sprite_SelGunLine;
	
	/// <summary>
	/// Each of the four gun buttons has the same seven parts: background, label, selection sprite,
	/// FBG and SBG sprites and the gun sprite. There is no array, so numbered access must name each
	/// set's own fields.
	/// </summary>
	public GameObject m_Button_Gun1;
	
	public UISprite m_Background_Gun1;
	
	public UILabel m_Label_Gun1;
	
	public UISprite m_Sprite_SelGun1;
	
	public UISprite m_Sprite_GunFBG1;
	
	public UISprite m_Sprite_GunSBG1;
	
	public UISprite m_Sprite_Gun1;
	
	public GameObject m_Button_Gun2;
	
	public UISprite m_Background_Gun2;
	
	public UILabel m_Label_Gun2;
	
	public UISprite m_Sprite_SelGun2;
	
	public UISprite m_Sprite_GunFBG2;
	
	public UISprite m_Sprite_GunSBG2;
	
	public UISprite m_Sprite_Gun2;
	
	public GameObject m_Button_Gun3;
	
	public UISprite m_Background_Gun3;
	
	public UILabel m_Label_Gun3;
	
	public UISprite m_Sprite_SelGun3;
	
	/// <summary>
	/// The FBG, SBG and gun sprites are declared in a different order in sets 3 and 4. Unity
	/// serializes fields by name, so the order does not change what gets bound.
	/// </summary>
	public UISprite m_Sprite_GunSBG3;
	
	public UISprite m_Sprite_GunFBG3;
	
	public UISprite m_Sprite_Gun3;
	
	public GameObject m_Button_Gun4;
	
	public UISprite m_Background_Gun4;
	
	public UILabel m_Label_Gun4;
	
	public UISprite m_Sprite_SelGun4;
	
	public UISprite m_Sprite_Gun4;
	
	public UISprite m_Sprite_GunFBG4;
	
	public UISprite m_Sprite_GunSBG4;
	
	public GameObject m_GunName;
	
	public UILabel m_Label_GunName;
	
	public UILabel m_Label_UnEvo;
	
	public UILabel m_Label_Desc;
	
	public GameObject m_Button_Evo;
	
	public UISprite m_Background_Evo;
	
	public UILabel m_Label_Evo;
	
	public GameObject m_Button_Ori;
	
	public UISprite m_Background_Ori;
	
	public UILabel m_Label_Ori;
	
	public UISprite m_Sprite_Oribg;
	
	public UISprite m_Sprite_NameLine;
	
	public UISprite m_Sprite_NameLine1;
	
	public UISprite m_Sprite_Tiltlebg;
	
	public UISprite m_Sprite_huanwen;
	
	public UISprite m_Sprite_huawen1;
	
	public UISprite m_Sprite_huawen2;
	
	public GameObject m_TruthSkill;
	
	/// <summary>
	/// The current and next skill blocks have matching parts: background, quality, icon, name
	/// background, name, level, description, a second background and a pattern sprite. Only the
	/// suffix differs, Bg2 here and Bg3 below.
	/// </summary>
	public GameObject m_CurSkill;
	
	public UISprite m_Sprite_CurSkillBG;
	
	public UISprite m_Sprite_CurSkillQuality;
	
	public UISprite m_Sprite_CurSkillIcon;
	
	public UISprite m_Sprite_CurSkillNameBG;
	
	public UILabel m_Label_CurSkillName;
	
	public UILabel m_Label_CurSkillLvl;
	
	public UILabel m_Label_CurSkillDesc;
	
	public UISprite m_Sprite_CurSkillBg2;
	
	public UISprite m_Sprite_CurSkillHuawen;
	
	public GameObject m_NextSkill;
	
	public UISprite m_Sprite_NextSkillBG;
	
	public UISprite m_Sprite_NextSkillQuality;
	
	public UISprite m_Sprite_NextSkillIcon;
	
	public UISprite m_Sprite_NextSkillNameBG;
	
	public UILabel m_Label_NextSkillName;
	
	public UILabel m_Label_NextSkillLvl;
	
	public UILabel m_Label_NextSkillDesc;
	
	public UISprite m_Sprite_NextSkillBg3;
	
	public UISprite m_Sprite_NextSkillHuawen;
	
	/// <summary>
	/// Declared right after the next-skill block and outside either skill block's GameObject field.
	/// </summary>
	public UISprite m_Sprite_Arrow;
	
	/// <summary>
	/// Unlike the current and next blocks, the Evo block has no level label. It adds a tip label
	/// and three extra backgrounds.
	/// </summary>
	public GameObject m_EvoSkill;
	
	public UISprite m_Sprite_EvoSkillHuawen;
	
	public UISprite m_Sprite_EvoSkillQuality;
	
	public UISprite m_Sprite_EvoSkillIcon;
	
	public UISprite m_Sprite_EvoSkillNameBG;
	
	public UILabel m_Label_EvoSkillName;
	
	public UILabel m_Label_EvoSkillDesc;
	
	public UILabel m_Label_EvoTip;
	
	public UISprite m_Sprite_EvoBg;
	
	public UISprite m_Sprite_EvoSkillbg;
	
	public UISprite m_Sprite_Evobg2;
	
	public UISprite m_Sprite_Evobg3;
}
