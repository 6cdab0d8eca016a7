/*
 * Fills the limited-charge panel's fields. It looks up the background sprite at the root, then a
 * number label, diamond sprite, charge button, reward box with its panel and an introduction label
 * under m_uipos. Each lookup uses a full path and runs only when the object is not null.
 */
using UnityEngine;

public class UI_BusLimitChargeUI : UIScriptInfo 
{
	public UISprite m_Sprite_bg;
	public GameObject m_uipos;
	public UILabel m_Label_num;
	public UISprite m_Sprite_diamond1;
	public GameObject m_Button_charge;
	public GameObject m_RewardBox;
	public GameObject m_Panel;
	public UILabel m_Label_introduction2;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		// The background is looked up before m_uipos because it hangs off the root, not off that
		// group.
		m_Sprite_bg			= gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_num			= gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
		m_Sprite_diamond1			= gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
		m_Button_charge			= gameObject.transform.FindChild("m_uipos/m_Button_charge").gameObject;
		m_RewardBox			= gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		m_Panel			= gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		m_Label_introduction2			= gameObject.transform.FindChild("m_uipos/m_Label_introduction2").GetComponent<UILabel>();
		
	}
		
}
