/*
 * Turns fixed child paths under m_uipos into public GameObject, UISprite and UILabel fields when
 * InitView runs, so callers can drive the panel through these references. This class assigns
 * nothing until that call.
 */
using UnityEngine;

public class UI_UnionPvPFinalTeamListUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TeamListPos;
	public UISprite m_Sprite_Bg3;
	public GameObject m_Button_Close;
	public UILabel m_Label_TeamNum0;
	public UILabel m_Label_TeamNum1;
	public UILabel m_Label_MapName;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_Button_Canel;
	public GameObject m_Button_Hide;
	public UISprite m_Background_Hide;
	public UISprite m_Sprite_On;
	public UILabel m_Label_TatalTeamNum;

public override void InitView()
{
	// With no object there is nothing to search, so returning here leaves every field as it was.
	if (gameObject == null)
	{
		return;
	}
	m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
	// This field is kept as a bare GameObject, so through it only the object's transform and
	// active state can be reached.
	m_TeamListPos = gameObject.transform.FindChild("m_uipos/m_TeamListPos").gameObject;
	m_Sprite_Bg3 = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>();
	m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
	m_Label_TeamNum0 = gameObject.transform.FindChild("m_uipos/m_Label_TeamNum0").GetComponent<UILabel>();
	m_Label_TeamNum1 = gameObject.transform.FindChild("m_uipos/m_Label_TeamNum1").GetComponent<UILabel>();
	m_Label_MapName = gameObject.transform.FindChild("m_uipos/m_Label_MapName").GetComponent<UILabel>();
	m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
	// The Confirm button's background and label are nested under the button and follow its active
	// state. GetComponent returns null when a child lacks the requested component, so a wrong
	// component type leaves the field null without any error here.
	m_Background_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
	m_Label_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
	m_Button_Canel = gameObject.transform.FindChild("m_uipos/m_Button_Canel").gameObject;
	m_Button_Hide = gameObject.transform.FindChild("m_uipos/m_Button_Hide").gameObject;
	m_Background_Hide = gameObject.transform.FindChild("m_uipos/m_Button_Hide/m_Background_Hide").GetComponent<UISprite>();
	// m_Sprite_On sits under m_Button_Hide next to that button's background, so it is shown or
	// hidden along with the button.
	m_Sprite_On = gameObject.transform.FindChild("m_uipos/m_Button_Hide/m_Sprite_On").GetComponent<UISprite>();
	m_Label_TatalTeamNum = gameObject.transform.FindChild("m_uipos/m_Label_TatalTeamNum").GetComponent<UILabel>();
}
}
