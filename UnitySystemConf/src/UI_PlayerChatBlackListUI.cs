/*
 * Resolves a background sprite, a close button and a group node holding one named row, and stores
 * each in a public field during InitView.
 */
using UnityEngine;
public class UI_PlayerChatBlackListUI : UIScriptInfo
{
	 public GameObject m_uipos;//UI坐标系
	 public UISprite m_Sprite_Bg3;
	 public GameObject m_Button_Close;
	 public GameObject m_BlackListGroup;
	 public GameObject m_BlackListSamplexx;
	 public GameObject m_Button_Cancal;
	 public UILabel m_Label_PlayerName;
public override void InitView ()
	{
		// With no gameObject it returns before any lookup.
		if (this.gameObject == null) return;
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_Bg3 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>();
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_BlackListGroup = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup").gameObject;
		// Only this one named child of the group is resolved. The cancel button and name label
		// below are taken from inside it, so they belong to that single row and to no other child
		// of the group.
		m_BlackListSamplexx = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup/m_BlackListSamplexx").gameObject;
		m_Button_Cancal = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup/m_BlackListSamplexx/m_Button_Cancal").gameObject;
		m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_BlackListGroup/m_BlackListSamplexx/m_Label_PlayerName").GetComponent<UILabel>();
	}
}
