/*
 * Binds references for a team display panel: a title bar with a close button, a background, an
 * edit-team button, and a team list holding one detailed team info block plus three team
 * containers. The info block has two rows of five sprites (F0 to F4 and S0 to S4), a gun group
 * with a button, label, sprite, level label and lock sprite, and a summon icon with lock, icon,
 * name and level. InitView stores each part by a full path from the gameObject root. Until it runs
 * the fields are unset, a null gameObject leaves them unset, and a missing node throws and stops
 * the lookups that follow.
 */
using UnityEngine;

/// <summary>
/// Holds only bound references; every public field is overwritten when InitView runs.
/// </summary>
public class UI_UnionPvPFinalShowTeamUI :UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_Bg;
	public GameObject m_Button_EditTeam;
	public GameObject m_GameObject_TeamInfo;
	/// <summary>
	/// Five sprites of the row under GameObject_TeamNum1_First, indexed 0 to 4; the S fields are
	/// the matching five under GameObject_TeamNum1_Sceond. These are the only team rows bound
	/// sprite by sprite.
	/// </summary>
	public UISprite m_Sprite_TeamNum1_F0;
	public UISprite m_Sprite_TeamNum1_F1;
	public UISprite m_Sprite_TeamNum1_F2;
	public UISprite m_Sprite_TeamNum1_F3;
	public UISprite m_Sprite_TeamNum1_F4;
	public UISprite m_Sprite_TeamNum1_S0;
	public UISprite m_Sprite_TeamNum1_S1;
	public UISprite m_Sprite_TeamNum1_S2;
	public UISprite m_Sprite_TeamNum1_S3;
	public UISprite m_Sprite_TeamNum1_S4;
	/// <summary>
	/// Parent of the gun button, level label and lock sprite, so hiding it hides all of them.
	/// </summary>
	public GameObject m_GameObject_Gun;
	public GameObject m_Button_Gun;
	public UILabel m_Label_Gun;
	public UISprite m_Sprite_Gun;
	public UILabel m_Label_GunLevel;
	public UISprite m_Sprite_GunIconLock;
	/// <summary>
	/// Both a bound field and the parent of the four summon fields below, so hiding it hides the
	/// lock, icon, name and level together.
	/// </summary>
	public GameObject m_SummonIcon;
	public UISprite m_Sprite_SummonIconLock;
	public UISprite m_Sprite_SummonIcon;
	public UILabel m_Label_SummonName;
	public UILabel m_Label_SummonLevel;
	/// <summary>
	/// The three team containers are bound only as GameObjects, and nothing inside them is looked
	/// up here, unlike m_GameObject_TeamInfo.
	/// </summary>
	public GameObject m_GameObject_TeamNum1;
	public GameObject m_GameObject_TeamNum2;
	public GameObject m_GameObject_TeamNum3;
	public override void InitView()
	{
		// Unity's == treats a destroyed object as null as well, so a torn-down panel skips all
		// lookups.
		if(gameObject == null)
			return;
		m_uipos = gameObject.transform.Find("m_uipos").gameObject; 
		// m_TopTitle is stored and also serves as the parent of the top sprite and the close
		// button bound next, so hiding it hides both.
		m_TopTitle = gameObject.transform.Find("m_uipos/m_TopTitle").gameObject; 
		m_Sprite_TopBG = gameObject.transform.Find("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>(); 
		// This close button lives under m_TopTitle, not directly under m_uipos, so moving it in
		// the prefab means updating this path.
		m_CloseButton = gameObject.transform.Find("m_uipos/m_TopTitle/m_CloseButton").gameObject; 
		// GameObject_bg is only a path step and is not stored.
		m_Sprite_Bg = gameObject.transform.Find("m_uipos/GameObject_bg/m_Sprite_Bg").GetComponent<UISprite>(); 
		m_Button_EditTeam = gameObject.transform.Find("m_uipos/m_Button_EditTeam").gameObject; 
		m_GameObject_TeamInfo = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo").gameObject; 
		// All five F paths share the GameObject_TeamNum1_First prefix, so renaming that node needs
		// the same edit on all five lines; the S rows depend on GameObject_TeamNum1_Sceond the
		// same way.
		m_Sprite_TeamNum1_F0 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_First/m_Sprite_TeamNum1_F0").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_F1 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_First/m_Sprite_TeamNum1_F1").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_F2 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_First/m_Sprite_TeamNum1_F2").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_F3 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_First/m_Sprite_TeamNum1_F3").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_F4 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_First/m_Sprite_TeamNum1_F4").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_S0 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_Sceond/m_Sprite_TeamNum1_S0").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_S1 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_Sceond/m_Sprite_TeamNum1_S1").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_S2 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_Sceond/m_Sprite_TeamNum1_S2").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_S3 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_Sceond/m_Sprite_TeamNum1_S3").GetComponent<UISprite>(); 
		m_Sprite_TeamNum1_S4 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_TeamNum1_Sceond/m_Sprite_TeamNum1_S4").GetComponent<UISprite>(); 
		m_GameObject_Gun = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/m_GameObject_Gun").gameObject; 
		// m_Label_Gun and m_Sprite_Gun are children of this button, while the level label and lock
		// sprite are its siblings inside the gun group.
		m_Button_Gun = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/m_GameObject_Gun/m_Button_Gun").gameObject; 
		m_Label_Gun = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/m_GameObject_Gun/m_Button_Gun/m_Label_Gun").GetComponent<UILabel>(); 
		m_Sprite_Gun = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/m_GameObject_Gun/m_Button_Gun/m_Sprite_Gun").GetComponent<UISprite>(); 
		m_Label_GunLevel = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/m_GameObject_Gun/m_Label_GunLevel").GetComponent<UILabel>(); 
		m_Sprite_GunIconLock = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/m_GameObject_Gun/m_Sprite_GunIconLock").GetComponent<UISprite>(); 
		// GameObject_Summon is only a path step; the summon fields hang under m_SummonIcon.
		m_SummonIcon = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_Summon/m_SummonIcon").gameObject; 
		m_Sprite_SummonIconLock = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_Summon/m_SummonIcon/m_Sprite_SummonIconLock").GetComponent<UISprite>(); 
		m_Sprite_SummonIcon = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_Summon/m_SummonIcon/m_Sprite_SummonIcon").GetComponent<UISprite>(); 
		m_Label_SummonName = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_Summon/m_SummonIcon/m_Label_SummonName").GetComponent<UILabel>(); 
		m_Label_SummonLevel = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamInfo/GameObject_Summon/m_SummonIcon/m_Label_SummonLevel").GetComponent<UILabel>(); 
		// Transform.Find returns null for a missing container, and .gameObject then throws, so
		// these last three fields are assigned only if every earlier path resolved.
		m_GameObject_TeamNum1 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamNum1").gameObject; 
		m_GameObject_TeamNum2 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamNum2").gameObject; 
		m_GameObject_TeamNum3 = gameObject.transform.Find("m_uipos/GameObject_Teamlist/m_GameObject_TeamNum3").gameObject; 
	}
}
