/*
 * Resolves fixed paths below m_uipos and keeps the nodes, or their UISprite and UILabel
 * components, in public fields. The hierarchy holds two parallel groups, m_ActInfo and
 * m_ActLocked. Each has its own background, frame and paired title and shadow labels, and two
 * marks sit beside both groups. Paths must match the object hierarchy exactly, since a missing
 * node throws at .gameObject and stops the rest of the binding.
 */
using UnityEngine;
using LitJson;

public class UI_WarChoiceUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_ActInfo;
	public UILabel m_Label_RewardItem;
	public UILabel m_Label_LeftTime;
	public UILabel m_Label_ResetTime;
	public GameObject m_EliteComming;
	public GameObject m_Title;
	public UILabel m_Label_Title;
	public UILabel m_Label_TitleShadow;
	public UISprite m_Sprite_warbg;
	public UISprite m_Sprite_warbgFrame;
	public GameObject m_Button_war;
	public GameObject m_ActLocked;
	public UISprite m_Sprite_warbg_Locked;
	public UISprite m_Sprite_LockedShadow;
	public UISprite m_Sprite_warbgFrame_Locked;
	public UILabel m_Label_LockedText;
	public UILabel m_Label_Title_Locked;
	public UILabel m_Label_TitleShadow_Locked;
	public UISprite m_Sprite_EventMark;
	public GameObject m_GameObject_DoubleMark;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_ActInfo = gameObject.transform.FindChild("m_uipos/m_ActInfo").gameObject;
		// RewardText and Times are holder nodes without fields; the reward label and both time
		// labels are reached through them.
		m_Label_RewardItem = gameObject.transform.FindChild("m_uipos/m_ActInfo/RewardText/m_Label_RewardItem").gameObject.GetComponent<UILabel>();
		m_Label_LeftTime = gameObject.transform.FindChild("m_uipos/m_ActInfo/Times/m_Label_LeftTime").gameObject.GetComponent<UILabel>();
		m_Label_ResetTime = gameObject.transform.FindChild("m_uipos/m_ActInfo/Times/m_Label_ResetTime").gameObject.GetComponent<UILabel>();
		m_EliteComming = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_EliteComming").gameObject;
		m_Title = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Title").gameObject;
		// Title and shadow are two separate UILabel fields under m_Title, and nothing here links
		// their text.
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Title/m_Label_Title").gameObject.GetComponent<UILabel>();
		m_Label_TitleShadow = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Title/m_Label_TitleShadow").gameObject.GetComponent<UILabel>();
		m_Sprite_warbg = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Sprite_warbg").gameObject.GetComponent<UISprite>();
		m_Sprite_warbgFrame = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Sprite_warbgFrame").gameObject.GetComponent<UISprite>();
		m_Button_war = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Button_war").gameObject;
		m_ActLocked = gameObject.transform.FindChild("m_uipos/m_ActLocked").gameObject;
		// The locked group repeats the same roles with _Locked suffixes. Its title labels sit
		// under Title_Locked, which has no field.
		m_Sprite_warbg_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Sprite_warbg_Locked").gameObject.GetComponent<UISprite>();
		m_Sprite_LockedShadow = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Sprite_LockedShadow").gameObject.GetComponent<UISprite>();
		m_Sprite_warbgFrame_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Sprite_warbgFrame_Locked").gameObject.GetComponent<UISprite>();
		m_Label_LockedText = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Label_LockedText").gameObject.GetComponent<UILabel>();
		m_Label_Title_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/Title_Locked/m_Label_Title_Locked").gameObject.GetComponent<UILabel>();
		m_Label_TitleShadow_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/Title_Locked/m_Label_TitleShadow_Locked").gameObject.GetComponent<UILabel>();
		// m_Sprite_EventMark and m_GameObject_DoubleMark are children of m_uipos itself, outside
		// both m_ActInfo and m_ActLocked, so moving either group does not affect these two paths.
		m_Sprite_EventMark = gameObject.transform.FindChild("m_uipos/m_Sprite_EventMark").gameObject.GetComponent<UISprite>();
		m_GameObject_DoubleMark = gameObject.transform.FindChild("m_uipos/m_GameObject_DoubleMark").gameObject;
	}
}
