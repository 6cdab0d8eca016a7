/*
 * Stores the background sprite, and the label found inside ChatPanel (a node with no field), in
 * two public fields.
 */
using UnityEngine;
using LitJson;

public class UI_WorldNoticeUI : UIScriptInfo
{
	public UISprite m_Sprite_SystemInfoBG;
	public UILabel m_Label_SystemInfo;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_Sprite_SystemInfoBG = gameObject.transform.FindChild("m_Sprite_SystemInfoBG").gameObject.GetComponent<UISprite>();
		m_Label_SystemInfo = gameObject.transform.FindChild("ChatPanel/m_Label_SystemInfo").gameObject.GetComponent<UILabel>();
	}
}
