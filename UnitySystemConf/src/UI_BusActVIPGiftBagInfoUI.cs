/*
 * Fills the fields for one VIP gift bag icon. InitView finds the bag button under m_uipos and,
 * beneath it, the background and open sprites, two labels, a select group holding a flash sprite
 * and a bought group holding two labels. Every lookup uses a full path from the root, so each node
 * named in a path must exist, including nodes that have no field.
 */
using UnityEngine;

public class UI_BusActVIPGiftBagInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public GameObject m_Button_BagIcon;
	public UISprite m_Sprite_BagIconBG;
	public UISprite m_Sprite_BagIconOpen;
	public UILabel m_Label_BagIcon;
	public UILabel m_Label_BagIcon2;
	public GameObject m_selectuipos;
	public UISprite m_VipFlash2;
	public GameObject m_yigouuipos;
	public UILabel m_Label_BagIconyigou;
	public UILabel m_Label_BagIconyigou2;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_BagIcon			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon").gameObject;
		m_Sprite_BagIconBG			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Sprite_BagIconBG").GetComponent<UISprite>();
		m_Sprite_BagIconOpen			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Sprite_BagIconOpen").GetComponent<UISprite>();
		m_Label_BagIcon			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Label_BagIcon").GetComponent<UILabel>();
		// The second label is nested inside the first; the two bought labels below use the same
		// nesting.
		m_Label_BagIcon2			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_Label_BagIcon/m_Label_BagIcon2").GetComponent<UILabel>();
		m_selectuipos			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_selectuipos").gameObject;
		// Sprite_bggiftinfo8 lies between the select group and the flash sprite and is passed
		// through without being stored.
		m_VipFlash2			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_selectuipos/Sprite_bggiftinfo8/m_VipFlash2").GetComponent<UISprite>();
		// The bought group is a sibling of the select group, and both are children of the bag
		// button.
		m_yigouuipos			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_yigouuipos").gameObject;
		m_Label_BagIconyigou			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_yigouuipos/m_Label_BagIconyigou").GetComponent<UILabel>();
		m_Label_BagIconyigou2			= gameObject.transform.FindChild("m_uipos/m_Button_BagIcon/m_yigouuipos/m_Label_BagIconyigou/m_Label_BagIconyigou2").GetComponent<UILabel>();
		
	}
		
}
