/*
 * Caches references to widgets in a prefab instance by walking fixed child paths under the
 * attached gameObject. InitView, an override of the UIScriptInfo hook, fills every public field in
 * one pass, and the fields stay null until it runs, so other code must call it before reading
 * them. Each path is resolved from the root transform, so no assignment depends on another and
 * their order can change freely.
 */
using UnityEngine;

public class UI_HeroDetailInfoProUI : UIScriptInfo {
	/// <summary>
	/// Root container: every other path in InitView starts under m_UI_pos, so renaming that node in
	/// the prefab breaks all lookups below it.
	/// </summary>
	public GameObject m_UI_pos;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bgm8right;
	public GameObject m_Back;
	public UILabel m_Label_Back;
	public GameObject m_Title;
	public UISprite m_Sprite_Title1;
	public UISprite m_Sprite_Title2;
	public UISprite m_Sprite_Title3;
	public UILabel m_Label_Title;
	public GameObject m_ScrollBar;
	public UISprite m_Foreground;
	/// <summary>
	/// The panel sits under a DragBox node that only appears as a path segment and has no field of
	/// its own, and the fields from here on live inside this panel.
	/// </summary>
	public GameObject m_Panel;
	public GameObject m_GameObject_Title;
	public GameObject m_HeroIconPos;
	public UISprite m_Sprite_Lord;
	public UILabel m_Label_HeroName;
	public UILabel m_Label_lv;
	public UILabel m_Label_levelNum;
	public UILabel m_Label_Ability;
	public UILabel m_Label_BlackDefense;
	public UILabel m_Label_LightDefense;
	public UILabel m_Label_AT;
	public GameObject m_HeroHP;
	public UILabel m_Label_HP;
	public GameObject m_GameObject_SecAtr;

	public override void InitView(){
		// Unity's overloaded == also treats a destroyed object as null, so a torn-down view
		// returns here with its fields keeping whatever values they already held.
		if(gameObject==null)
		{
			return ;
		}
		// FindChild reads the slashes as a path from this transform and returns null when no child
		// matches, and the chained .gameObject or GetComponent call then throws
		// NullReferenceException, leaving the remaining fields unassigned.
		m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject;
		m_Sprite_bg1 = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bgm8right = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bgm8right").GetComponent<UISprite>();
		m_Back = gameObject.transform.FindChild("m_UI_pos/m_Back").gameObject;
		m_Label_Back = gameObject.transform.FindChild("m_UI_pos/m_Back/m_Label_Back").GetComponent<UILabel>();
		m_Title = gameObject.transform.FindChild("m_UI_pos/m_Title").gameObject;
		m_Sprite_Title1 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_Title1").GetComponent<UISprite>();
		m_Sprite_Title2 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_Title2").GetComponent<UISprite>();
		m_Sprite_Title3 = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_Title3").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Title").GetComponent<UILabel>();
		m_ScrollBar = gameObject.transform.FindChild("m_UI_pos/m_ScrollBar").gameObject;
		m_Foreground = gameObject.transform.FindChild("m_UI_pos/m_ScrollBar/m_Foreground").GetComponent<UISprite>();
		m_Panel = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel").gameObject;
		m_GameObject_Title = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title").gameObject;
		m_HeroIconPos = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_HeroIconPos").gameObject;
		m_Sprite_Lord = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Sprite_Lord").GetComponent<UISprite>();
		m_Label_HeroName = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_HeroName").GetComponent<UILabel>();
		m_Label_lv = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_lv").GetComponent<UILabel>();
		m_Label_levelNum = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_levelNum").GetComponent<UILabel>();
		m_Label_Ability = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_Title/m_Label_Ability").GetComponent<UILabel>();
		// Each of the three main attribute labels sits under its own intermediate node inside
		// GameObject_MainAtr, and only the leaf label is stored.
		m_Label_BlackDefense = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/HeroBlackDefense/m_Label_BlackDefense").GetComponent<UILabel>();
		m_Label_LightDefense = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/HeroLightDefense/m_Label_LightDefense").GetComponent<UILabel>();
		m_Label_AT = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/HeroAT/m_Label_AT").GetComponent<UILabel>();
		// Unlike the other attributes, the HP row's container is stored alongside its label,
		// giving a GameObject handle for the whole row.
		m_HeroHP = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/m_HeroHP").gameObject;
		m_Label_HP = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/m_HeroHP/m_Label_HP").GetComponent<UILabel>();
		m_GameObject_SecAtr = gameObject.transform.FindChild("m_UI_pos/DragBox/m_Panel/m_GameObject_SecAtr").gameObject;
	}
}
