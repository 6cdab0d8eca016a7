/*
 * Looks up the exchange shop window's nodes. Under m_uipos these are the reward box with its
 * panel, the time and description labels and the model position. It also finds the top title group
 * with its background sprite, shop name label and close button. InitView returns without assigning
 * anything when the object is null.
 */
using UnityEngine;

public class UI_BusExchangeShopUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public GameObject m_RewardBox;
	public GameObject m_Panel;
	public UILabel m_Label_LastTimeNum;
	public UILabel m_Label_LastTime;
	public UILabel m_Label_ShopDec;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_ShopTitlebg;
	public UILabel m_Label_ShopName;
	public GameObject m_Button_Closeshop;
	public GameObject m_GameObject_ModelPos;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_RewardBox			= gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		// The panel is reached by its full path through the reward box, not from the field
		// assigned on the line above.
		m_Panel			= gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		m_Label_LastTimeNum			= gameObject.transform.FindChild("m_uipos/m_Label_LastTimeNum").GetComponent<UILabel>();
		m_Label_LastTime			= gameObject.transform.FindChild("m_uipos/m_Label_LastTime").GetComponent<UILabel>();
		m_Label_ShopDec			= gameObject.transform.FindChild("m_uipos/m_Label_ShopDec").GetComponent<UILabel>();
		// The title's sprite, name label and close button below are all looked up through the
		// m_TopTitle path.
		m_TopTitle			= gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_ShopTitlebg			= gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_ShopTitlebg").GetComponent<UISprite>();
		m_Label_ShopName			= gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_ShopName").GetComponent<UILabel>();
		m_Button_Closeshop			= gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Closeshop").gameObject;
		m_GameObject_ModelPos			= gameObject.transform.FindChild("m_uipos/m_GameObject_ModelPos").gameObject;
		
	}
		
}
