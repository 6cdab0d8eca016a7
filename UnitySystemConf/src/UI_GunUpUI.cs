/*
 * Binds the public fields to nodes of a fixed prefab hierarchy so other code can drive the view
 * through them. InitView overrides the UIScriptInfo base and resolves each field by a
 * slash-separated path from the root gameObject. Each lookup keeps either the node's GameObject or
 * its UISprite or UILabel component. The fields are the only state: InitView has to run after
 * gameObject is set and before any field is read, and every path must match the prefab's node
 * names exactly.
 */
using UnityEngine;

public class UI_GunUpUI : UIScriptInfo {
	/// <summary>
	/// Each field is named after the node it binds to. The field list and the paths in InitView
	/// have to change together, because a field with no lookup line stays null.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Close_GunUp;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	public GameObject m_Gun;
	public GameObject m_ModelPos;
	public GameObject m_GunName;
	public UILabel m_Label_GunName;
	public UILabel m_Label_GunLvlCurNum;
	public UILabel m_Label_GunLvlCurText;
	public GameObject m_Met2;
	public GameObject m_IconPos2;
	public UILabel m_Label_MetNum2;
	public GameObject m_Met1;
	public GameObject m_IconPos1;
	public UILabel m_Label_MetNum1;
	public GameObject m_GameObject_NeedMoney;
	public UILabel m_Label_NeedMoney;
	public UILabel m_Label_RoleUpTip;
	public GameObject m_Button_LvlUp;
	public GameObject m_Button_GunActive;
	public GameObject m_GunSkill;
	public UILabel m_Label_GunSkillTip;
	public GameObject m_GameObject_GunSkillNextLv;
	public UILabel m_Label_NextGunSkillAttNum;
	public GameObject m_GunEvoTip;
	public UILabel m_Label_GunEvoName;
	public GameObject m_Button_GunEvoSkillView;
	public GameObject m_GunEvoSkillInfo;
	public UISprite m_Sprite_EvoSkillInfoBlackBG;
	public UILabel m_Label_EvoSkillInfoName;
	public UILabel m_Label_EvoSkillInfoDesc;
	public UISprite m_Sprite_GunEvoLogo;
	public UILabel m_Label_NotHaveGunTip;
	public GameObject m_GameObject_GunSkillBgEffPos;
	public GameObject m_GameObject_GunSkillLvUpEffPos;
	public UILabel m_Label_LevelMax;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc5;
	public override void InitView()
	{
		// With no root there is nothing to search. The fields then keep whatever they already
		// held, which is null on a fresh instance.
		if(gameObject == null)
		{
			return;
		}
		// FindChild returns null when any segment of the path is missing, and reading .gameObject
		// on that null throws NullReferenceException. Every lookup after the failing one is then
		// skipped. Each path is absolute from the root, so the order of these lines has no other
		// effect.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject ;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject ;
		m_Close_GunUp = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_GunUp").gameObject ;
		// GetComponent returns null when the node exists but has no UISprite. That failure only
		// shows up later, when the field is used, unlike a missing node, which throws here.
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Gun = gameObject.transform.FindChild("m_uipos/m_Gun").gameObject ;
		m_ModelPos = gameObject.transform.FindChild("m_uipos/m_Gun/m_ModelPos").gameObject ;
		m_GunName = gameObject.transform.FindChild("m_uipos/m_Gun/m_GunName").gameObject ;
		m_Label_GunName = gameObject.transform.FindChild("m_uipos/m_Gun/m_GunName/m_Label_GunName").GetComponent<UILabel>();
		m_Label_GunLvlCurNum = gameObject.transform.FindChild("m_uipos/m_Gun/m_Label_GunLvlCurNum").GetComponent<UILabel>();
		m_Label_GunLvlCurText = gameObject.transform.FindChild("m_uipos/m_Gun/m_Label_GunLvlCurText").GetComponent<UILabel>();
		// GunConsume is only a path segment and has no field of its own. Renaming it in the prefab
		// breaks all eight lookups that pass through it.
		m_Met2 = gameObject.transform.FindChild("m_uipos/GunConsume/m_Met2").gameObject ;
		m_IconPos2 = gameObject.transform.FindChild("m_uipos/GunConsume/m_Met2/m_IconPos2").gameObject ;
		m_Label_MetNum2 = gameObject.transform.FindChild("m_uipos/GunConsume/m_Met2/m_Label_MetNum2").GetComponent<UILabel>();
		m_Met1 = gameObject.transform.FindChild("m_uipos/GunConsume/m_Met1").gameObject ;
		m_IconPos1 = gameObject.transform.FindChild("m_uipos/GunConsume/m_Met1/m_IconPos1").gameObject ;
		m_Label_MetNum1 = gameObject.transform.FindChild("m_uipos/GunConsume/m_Met1/m_Label_MetNum1").GetComponent<UILabel>();
		m_GameObject_NeedMoney = gameObject.transform.FindChild("m_uipos/GunConsume/m_GameObject_NeedMoney").gameObject ;
		m_Label_NeedMoney = gameObject.transform.FindChild("m_uipos/GunConsume/m_GameObject_NeedMoney/m_Label_NeedMoney").GetComponent<UILabel>();
		m_Label_RoleUpTip = gameObject.transform.FindChild("m_uipos/m_Label_RoleUpTip").GetComponent<UILabel>();
		m_Button_LvlUp = gameObject.transform.FindChild("m_uipos/m_Button_LvlUp").gameObject ;
		m_Button_GunActive = gameObject.transform.FindChild("m_uipos/m_Button_GunActive").gameObject ;
		m_GunSkill = gameObject.transform.FindChild("m_uipos/m_GunSkill").gameObject ;
		m_Label_GunSkillTip = gameObject.transform.FindChild("m_uipos/m_GunSkill/m_Label_GunSkillTip").GetComponent<UILabel>();
		m_GameObject_GunSkillNextLv = gameObject.transform.FindChild("m_uipos/m_GunSkill/m_GameObject_GunSkillNextLv").gameObject ;
		// This path is nested four levels deep, so a rename of m_GunSkill or
		// m_GameObject_GunSkillNextLv in the prefab breaks it as well.
		m_Label_NextGunSkillAttNum = gameObject.transform.FindChild("m_uipos/m_GunSkill/m_GameObject_GunSkillNextLv/m_Label_NextGunSkillAttNum").GetComponent<UILabel>();
		m_GunEvoTip = gameObject.transform.FindChild("m_uipos/m_GunEvoTip").gameObject ;
		m_Label_GunEvoName = gameObject.transform.FindChild("m_uipos/m_GunEvoTip/m_Label_GunEvoName").GetComponent<UILabel>();
		m_Button_GunEvoSkillView = gameObject.transform.FindChild("m_uipos/m_GunEvoTip/m_Button_GunEvoSkillView").gameObject ;
		m_GunEvoSkillInfo = gameObject.transform.FindChild("m_uipos/m_GunEvoSkillInfo").gameObject ;
		m_Sprite_EvoSkillInfoBlackBG = gameObject.transform.FindChild("m_uipos/m_GunEvoSkillInfo/m_Sprite_EvoSkillInfoBlackBG").GetComponent<UISprite>();
		m_Label_EvoSkillInfoName = gameObject.transform.FindChild("m_uipos/m_GunEvoSkillInfo/m_Label_EvoSkillInfoName").GetComponent<UILabel>();
		m_Label_EvoSkillInfoDesc = gameObject.transform.FindChild("m_uipos/m_GunEvoSkillInfo/m_Label_EvoSkillInfoDesc").GetComponent<UILabel>();
		m_Sprite_GunEvoLogo = gameObject.transform.FindChild("m_uipos/m_Sprite_GunEvoLogo").GetComponent<UISprite>();
		m_Label_NotHaveGunTip = gameObject.transform.FindChild("m_uipos/m_Label_NotHaveGunTip").GetComponent<UILabel>();
		m_GameObject_GunSkillBgEffPos = gameObject.transform.FindChild("m_uipos/m_GameObject_GunSkillBgEffPos").gameObject ;
		m_GameObject_GunSkillLvUpEffPos = gameObject.transform.FindChild("m_uipos/m_GameObject_GunSkillLvUpEffPos").gameObject ;
		m_Label_LevelMax = gameObject.transform.FindChild("m_uipos/m_Label_LevelMax").GetComponent<UILabel>();
		// These three paths start at GameObject_bg, a sibling of m_uipos directly under the root,
		// not inside m_uipos.
		m_Sprite_bgc1 = gameObject.transform.FindChild("GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
		m_Sprite_bgc2 = gameObject.transform.FindChild("GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
		m_Sprite_bgc5 = gameObject.transform.FindChild("GameObject_bg/m_Sprite_bgc5").GetComponent<UISprite>();
	}


}
