/*
 * Holds references to a treasure gun-skill activation panel: a confirm button, title labels, four
 * attribute rows, a skill name and description, effect position objects and title backgrounds. It
 * is a MonoBehaviour with no InitView, and nothing here assigns the fields. Unity serializes
 * public fields, so they can be set in the Inspector or by other code.
 */
using UnityEngine;

public class UI_TreasureActiveGunSkillUI : MonoBehaviour
{
	public GameObject m_UI_TreasureActiveGunSkill;
	
	/// <summary>
	/// A UISprite here, while the other views in this set hold m_uipos as a GameObject.
	/// </summary>
	public UISprite m_uipos;
	
	public GameObject m_Button_GunSkillConfirm;
	
	public UISprite m_Background_GunSkillConfirm;
	
	public UILabel m_Label_GunSkillConfirm;
	
	public GameObject m_GunSkilluipos;
	
	public UILabel m_Label_GunSkillTitle1;
	
	public UILabel m_Label_GunSkillTitle2;
	
	public UILabel m_Label_GunSkillbg2;
	
	public GameObject m_GunSkill_Attlistonld;
	
	/// <summary>
	/// Rows 0 to 3 share one shape: a row object, an attribute text label and a next-value label.
	/// There is no array, so each row is reached by its own fields.
	/// </summary>
	public GameObject m_Attlist_0;
	
	public UILabel m_Label_AttText0;
	
	public UILabel m_Label_NextValue0;
	
	public GameObject m_Attlist_1;
	
	public UILabel m_Label_AttText1;
	
	public UILabel m_Label_NextValue1;
	
	public GameObject m_Attlist_2;
	
	public UILabel m_Label_AttText2;
	
	public UILabel m_Label_NextValue2;
	
	public GameObject m_Attlist_3;
	
	public UILabel m_Label_AttText3;
	
	public UILabel m_Label_NextValue3;
	
	public GameObject m_GunSkillInfo;
	
	public UILabel m_Label_GunSkillName;
	
	public UISprite m_Sprite_GunSkillNameBGLeft;
	
	public UISprite m_Sprite_GunSkillNameBGRight;
	
	public UILabel m_Label_GunSkillDesc;
	
	public GameObject m_GunSkilluiposbg;
	
	public GameObject m_effectpos1;
	
	public GameObject m_effectpos2;
	
	public GameObject m_effectpostitle;
	
	public GameObject m_GameObject_titlepic;
	
	public UISprite m_Sprite_Titlebg1;
	
	public UISprite m_Sprite_Titlebg2;
	
	public UISprite m_Sprite_Titlebg3;
	
	public UISprite m_Sprite_Titlebg4;
}
