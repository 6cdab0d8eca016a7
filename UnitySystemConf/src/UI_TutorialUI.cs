/*
 * Binds the tutorial overlay's child widgets to public fields: InitView looks up each node by its
 * full path under the root object and stores either that node's GameObject or its UISprite or
 * UILabel component. Other code reads these fields after InitView has run.
 */
using UnityEngine;

public class UI_TutorialUI : UIScriptInfo {
	public GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public GameObject m_Button_Skip;
	public GameObject m_NPCTalk;
	public UISprite m_Sprite_NPC;
	public UISprite m_Sprite_TalkBG;
	public UILabel m_Label_TalkInfo;
	public GameObject m_TalkPosGroup;
	public GameObject m_Finger;
	public GameObject m_SpecialCollider1;
	/// <summary>
	/// Every path starts at the root, so no lookup depends on another, but a missing node makes
	/// .gameObject throw and stops all later assignments.
	/// </summary>
	public override void InitView() {
		// With no root object the method returns at once and every field keeps its earlier value.
		if(gameObject==null) {
			return;
		}

		m_uipos=gameObject.transform.FindChild("m_uipos").gameObject as GameObject;
		m_Sprite_BlackBG=gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent("UISprite") as UISprite;
		m_Button_Skip=gameObject.transform.FindChild("m_uipos/m_Button_Skip").gameObject as GameObject;
		m_NPCTalk=gameObject.transform.FindChild("m_uipos/m_NPCTalk").gameObject as GameObject;
		m_Sprite_NPC=gameObject.transform.FindChild("m_uipos/m_NPCTalk/m_Sprite_NPC").GetComponent("UISprite") as UISprite;
		m_Sprite_TalkBG=gameObject.transform.FindChild("m_uipos/m_NPCTalk/m_Sprite_TalkBG").GetComponent("UISprite") as UISprite;
		m_Label_TalkInfo=gameObject.transform.FindChild("m_uipos/m_NPCTalk/m_Label_TalkInfo").GetComponent("UILabel") as UILabel;
		m_TalkPosGroup=gameObject.transform.FindChild("m_uipos/m_TalkPosGroup").gameObject as GameObject;
		m_Finger=gameObject.transform.FindChild("m_uipos/m_Finger").gameObject as GameObject;
		m_SpecialCollider1=gameObject.transform.FindChild("m_uipos/m_SpecialCollider1").gameObject as GameObject;
	}
}
