/*
 * Binds the first-recharge dialog's nodes to fields, with every lookup resolved from m_uipos. The
 * first group comes from under the unstored uibg node: background and title sprites, several
 * labels, the diamond sprite and two position nodes. Then come the buy and get buttons, the icon
 * position node, the VIP button and the notice group with its sprite. InitView returns at once if
 * the GameObject is null or destroyed, and a missing node throws partway through, leaving later
 * fields unset.
 */
using UnityEngine;

public class UI_RechargeFristUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Close_Recharge;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_title;
	public GameObject m_TitleEffPos;
	public UISprite m_Sprite_bgframemini;
	public UILabel m_Label_FristRecharge3;
	public GameObject m_VipEffPos;
	public UILabel m_Label_FristRecharge4;
	public UILabel m_Label_FirstRecharge10;
	public UILabel m_Label_FirstRecharge11;
	public UISprite m_Sprite_Diamond;
	public UILabel m_Label_FirstRecharge13;
	public GameObject m_Button_BuyConfirm;
	public UISprite m_Background_BuyConfirm;
	public GameObject m_Button_GetConfirm;
	public GameObject m_Iconpos;
	public GameObject m_Button_ShowVIP;
	public GameObject m_GameObject_NoticeToday;
	public UISprite m_Sprite_NoticeToday;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Close_Recharge = m_uipos.transform.FindChild("m_Close_Recharge").gameObject;
		m_Sprite_bgblack = m_uipos.transform.FindChild("uibg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_title = m_uipos.transform.FindChild("uibg/m_Sprite_title").GetComponent<UISprite>();
		// m_TitleEffPos and m_VipEffPos are nested inside a sprite and a label respectively, so
		// their paths run through those nodes even though the parents are also stored in fields.
		m_TitleEffPos = m_uipos.transform.FindChild("uibg/m_Sprite_title/m_TitleEffPos").gameObject;
		m_Sprite_bgframemini = m_uipos.transform.FindChild("uibg/m_Sprite_bgframemini").GetComponent<UISprite>();
		m_Label_FristRecharge3 = m_uipos.transform.FindChild("uibg/m_Label_FristRecharge3").GetComponent<UILabel>();
		m_VipEffPos = m_uipos.transform.FindChild("uibg/m_Label_FristRecharge3/m_VipEffPos").gameObject;
		m_Label_FristRecharge4 = m_uipos.transform.FindChild("uibg/m_Label_FristRecharge4").GetComponent<UILabel>();
		m_Label_FirstRecharge10 = m_uipos.transform.FindChild("uibg/m_Label_FirstRecharge10").GetComponent<UILabel>();
		m_Label_FirstRecharge11 = m_uipos.transform.FindChild("uibg/m_Label_FirstRecharge11").GetComponent<UILabel>();
		m_Sprite_Diamond = m_uipos.transform.FindChild("uibg/m_Sprite_Diamond").GetComponent<UISprite>();
		m_Label_FirstRecharge13 = m_uipos.transform.FindChild("uibg/m_Label_FirstRecharge13").GetComponent<UILabel>();
		m_Button_BuyConfirm = m_uipos.transform.FindChild("m_Button_BuyConfirm").gameObject;
		// The button's background sprite is found by full path from m_uipos rather than under
		// m_Button_BuyConfirm, so it does not rely on the field above.
		m_Background_BuyConfirm = m_uipos.transform.FindChild("m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Button_GetConfirm = m_uipos.transform.FindChild("m_Button_GetConfirm").gameObject;
		m_Iconpos = m_uipos.transform.FindChild("m_Iconpos").gameObject;
		m_Button_ShowVIP = m_uipos.transform.FindChild("m_Button_ShowVIP").gameObject;
		m_GameObject_NoticeToday = m_uipos.transform.FindChild("m_GameObject_NoticeToday").gameObject;
		// Unlike the lines above, which all search from m_uipos, this lookup searches under
		// m_GameObject_NoticeToday and so must come after it is assigned.
		m_Sprite_NoticeToday = m_GameObject_NoticeToday.transform.FindChild("m_Sprite_NoticeToday").GetComponent<UISprite>();
		
	}
}
