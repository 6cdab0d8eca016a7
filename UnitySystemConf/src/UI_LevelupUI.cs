/*
 * Binds the level-up window's prefab widgets to typed fields so that other code can read and fill
 * them. InitView walks fixed child paths under the window's root, all of them starting at m_uipos,
 * and stores either the child GameObject itself or its UILabel or UISprite component. Each call
 * overwrites every field in the order written. When gameObject is null it returns at once and the
 * fields keep their previous values.
 */
using UnityEngine;

///属性：id-LevelupUI
public class UI_LevelupUI : UIScriptInfo
{
	/// <summary>
	/// Root of every other path looked up below: the level-up stats, title, background, both
	/// function panels and both buttons all hang beneath it.
	/// </summary>
	public GameObject m_uipos;
	public UILabel m_Label_Level1;
	public UILabel m_Label_Level2;
	public UILabel m_Label_MaxHplup1;
	public UILabel m_Label_MaxHplup2;
	public UILabel m_Label_Hp1;
	public UILabel m_Label_Hp2;
	public GameObject m_GameObject_Title;
	public UISprite m_Sprite_Title1;
	public UISprite m_Sprite_Levelup;
	public UILabel m_Label_LevelNum;
	public UISprite m_Sprite_Title2;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_Line3;
	public UISprite m_Sprite_Line2;
	public UISprite m_Sprite_Line1;
	/// <summary>
	/// The two function panels are not exact mirrors: panel 1 has the m_Sprite_LevelLimit1ef sprite
	/// and no open label, while panel 2 has m_Label_FunctionOpen2 and no level-limit sprite.
	/// </summary>
	public GameObject m_GameObject_FunctionInt1;
	public UILabel m_Label_FunctionInt1;
	public UISprite m_Sprite_LevelLimit1ef;
	public UILabel m_Label_LevelNum1;
	public UISprite m_Sprite_lock1;
	public UISprite m_Sprite_New1;
	public UILabel m_Label_FunctionTitle1;
	public UISprite m_Sprite_FunctionIcon1;
	public GameObject m_GameObject_FunctionInt2;
	public UILabel m_Label_FunctionInt2;
	public UISprite m_Sprite_lock2;
	public UILabel m_Label_LevelNum2;
	public UISprite m_Sprite_New2;
	public UISprite m_Sprite_FunctionIcon2;
	public UILabel m_Label_FunctionTitle2;
	public UILabel m_Label_FunctionOpen2;
	/// <summary>
	/// Both buttons are kept as GameObject rather than as a component, so callers get the node
	/// itself.
	/// </summary>
	public GameObject m_Button_Close;
	public GameObject m_Button_Share;
	#region 初始化
	public override void InitView()
	{
		// Guard for a missing root: nothing is looked up and no field is touched.
		if(null == gameObject)
			return;
		// Every lookup chains straight off FindChild, so if a path is missing, FindChild returns
		// null and the following .gameObject or GetComponent throws a NullReferenceException.
		// InitView then stops partway, with earlier fields set and later ones stale. Renaming or
		// moving a node in the prefab means changing the matching string here.
		m_uipos=gameObject.transform.FindChild("m_uipos").gameObject;
		// GameObject_Levelup is only a path node and is not cached; just its children are stored.
		m_Label_Level1=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Level1").GetComponent<UILabel>();
		m_Label_Level2=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Level2").GetComponent<UILabel>();
		m_Label_MaxHplup1=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_MaxHplup1").GetComponent<UILabel>();
		m_Label_MaxHplup2=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_MaxHplup2").GetComponent<UILabel>();
		m_Label_Hp1=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Hp1").GetComponent<UILabel>();
		m_Label_Hp2=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Label_Hp2").GetComponent<UILabel>();
		// The title node is cached, yet its four children below are still looked up by full path
		// from the root, not relative to this cached object.
		m_GameObject_Title=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title").gameObject;
		m_Sprite_Title1=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Sprite_Title1").GetComponent<UISprite>();
		m_Sprite_Levelup=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Sprite_Levelup").GetComponent<UISprite>();
		m_Label_LevelNum=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Label_LevelNum").GetComponent<UILabel>();
		m_Sprite_Title2=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_GameObject_Title/m_Sprite_Title2").GetComponent<UISprite>();
		// GameObject_bg is likewise only a container in the path for the two background sprites
		// and three line sprites.
		m_Sprite_bgc1=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();
		m_Sprite_bgc2=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();
		m_Sprite_Line3=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_Line3").GetComponent<UISprite>();
		m_Sprite_Line2=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_Line2").GetComponent<UISprite>();
		m_Sprite_Line1=gameObject.transform.FindChild("m_uipos/GameObject_Levelup/GameObject_bg/m_Sprite_Line1").GetComponent<UISprite>();
		// The function panels sit directly under m_uipos, beside GameObject_Levelup rather than
		// inside it.
		m_GameObject_FunctionInt1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1").gameObject;
		m_Label_FunctionInt1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Label_FunctionInt1").GetComponent<UILabel>();
		// If the node exists but has no UISprite, GetComponent returns null and the field is left
		// null with no error here; the failure only shows where the field is used.
		m_Sprite_LevelLimit1ef=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_LevelLimit1ef").GetComponent<UISprite>();
		m_Label_LevelNum1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Label_LevelNum1").GetComponent<UILabel>();
		m_Sprite_lock1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_lock1").GetComponent<UISprite>();
		m_Sprite_New1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_New1").GetComponent<UISprite>();
		m_Label_FunctionTitle1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Label_FunctionTitle1").GetComponent<UILabel>();
		m_Sprite_FunctionIcon1=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt1/m_Sprite_FunctionIcon1").GetComponent<UISprite>();
		m_GameObject_FunctionInt2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2").gameObject;
		m_Label_FunctionInt2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_FunctionInt2").GetComponent<UILabel>();
		m_Sprite_lock2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Sprite_lock2").GetComponent<UISprite>();
		m_Label_LevelNum2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_LevelNum2").GetComponent<UILabel>();
		m_Sprite_New2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Sprite_New2").GetComponent<UISprite>();
		m_Sprite_FunctionIcon2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Sprite_FunctionIcon2").GetComponent<UISprite>();
		m_Label_FunctionTitle2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_FunctionTitle2").GetComponent<UILabel>();
		m_Label_FunctionOpen2=gameObject.transform.FindChild("m_uipos/m_GameObject_FunctionInt2/m_Label_FunctionOpen2").GetComponent<UILabel>();
		// Both buttons hang directly under m_uipos, outside the level-up and function groups.
		m_Button_Close=gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_Share=gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
	}
	#endregion
}
