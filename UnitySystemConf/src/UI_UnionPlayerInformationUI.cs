/*
 * Caches references to the widgets of a union player information panel, so other code can set
 * their text and sprites or hook their buttons without searching the hierarchy. InitView fills
 * every public field by resolving a fixed slash-separated path below this object's transform. For
 * each path it stores either the child's GameObject or its UILabel or UISprite component. All
 * paths start under m_uipos, and the appoint and expel controls sit under their own sub-objects.
 * Until InitView runs, the fields hold only what was assigned elsewhere, such as in the Inspector.
 */
using UnityEngine;

public class UI_UnionPlayerInformationUI : UIScriptInfo
{
	public GameObject m_uipos;

	public GameObject m_Button_Close;

	public UILabel m_Label_Close;

	public UILabel m_Label_PlayerName;

	public UISprite m_Sprite_quality;

	public UISprite m_Hero_HeadIcon;

	public UILabel m_Label_lv;

	public UISprite m_Sprite_lvbg;

	public UILabel m_Label_PowerNum;

	public GameObject m_Button_Chat;

	public GameObject m_Button_Appoint;

	public GameObject m_Button_Expel;

	public GameObject m_GameObject_Appoint;

	public GameObject m_Button_CloseAppoint;

	public GameObject m_Button_Deputy;

	public GameObject m_Button_Member;

	public GameObject m_Button_Leader;

	public GameObject m_Button_ConfirmAppoint;

	public UILabel m_Label_AppointDec;

	public GameObject m_GameObject_Expel;

	public GameObject m_Button_CloseExpel;

	public GameObject m_Button_ConfirmExpel;

	public UILabel m_Label_ExpelDec;

	/// <summary>
	/// Overwrites every field on each call. If a path is missing, FindChild returns null and the
	/// following .gameObject or GetComponent access throws, which ends the method with the earlier
	/// fields already set. Renaming a child in the hierarchy therefore needs the matching string
	/// changed here.
	/// </summary>
	public override void InitView()
	{

        // When gameObject is null, the method returns early and leaves every field as it was.
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Label_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close/m_Label_Close").GetComponent<UILabel>();
        m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
        // The quality frame, head icon, level label and level background share the PlayerIconPos
        // parent, which gets no field of its own.
        m_Sprite_quality = this.gameObject.transform.FindChild("m_uipos/PlayerIconPos/m_Sprite_quality").GetComponent<UISprite>();
        m_Hero_HeadIcon = this.gameObject.transform.FindChild("m_uipos/PlayerIconPos/m_Hero_HeadIcon").GetComponent<UISprite>();
        m_Label_lv = this.gameObject.transform.FindChild("m_uipos/PlayerIconPos/m_Label_lv").GetComponent<UILabel>();
        m_Sprite_lvbg = this.gameObject.transform.FindChild("m_uipos/PlayerIconPos/m_Sprite_lvbg").GetComponent<UISprite>();
        m_Label_PowerNum = this.gameObject.transform.FindChild("m_uipos/GameObject_Power/m_Label_PowerNum").GetComponent<UILabel>();
        m_Button_Chat = this.gameObject.transform.FindChild("m_uipos/m_Button_Chat").gameObject;
        m_Button_Appoint = this.gameObject.transform.FindChild("m_uipos/m_Button_Appoint").gameObject;
        m_Button_Expel = this.gameObject.transform.FindChild("m_uipos/m_Button_Expel").gameObject;
        // The appoint controls are children of m_GameObject_Appoint, so renaming or moving that
        // object changes every path from here to the description label below.
        m_GameObject_Appoint = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint").gameObject;
        m_Button_CloseAppoint = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint/m_Button_CloseAppoint").gameObject;
        m_Button_Deputy = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint/m_Button_Deputy").gameObject;
        m_Button_Member = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint/m_Button_Member").gameObject;
        m_Button_Leader = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint/m_Button_Leader").gameObject;
        m_Button_ConfirmAppoint = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint/m_Button_ConfirmAppoint").gameObject;
        m_Label_AppointDec = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Appoint/m_Label_AppointDec").GetComponent<UILabel>();
        // The expel controls likewise hang under m_GameObject_Expel.
        m_GameObject_Expel = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Expel").gameObject;
        m_Button_CloseExpel = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Expel/m_Button_CloseExpel").gameObject;
        m_Button_ConfirmExpel = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Expel/m_Button_ConfirmExpel").gameObject;
        m_Label_ExpelDec = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Expel/m_Label_ExpelDec").GetComponent<UILabel>();
	}
}
