/*
 * Binds a compact chat panel's child objects to public fields by looking each one up under a fixed
 * hierarchy path in InitView. Other code can then read or update the label, the channel sprite and
 * the button through these fields once InitView has run.
 */
using UnityEngine;

public class UI_ChatInfoMiniUI : UIScriptInfo 
{
	public GameObject m_uipos ;
	public GameObject m_GameObject_ChatInfoMini ;
	public GameObject m_ChatInfoMinixx ;
	public UILabel m_ChatInfoMini ;
	public UISprite m_Sprite_ChannelBG ;
	public UILabel m_ChatChannel ;
	public GameObject m_Button_ChatAct ;
	public override void InitView()
	{
		// With no bound object there is nothing to search, so every field keeps its previous
		// value.
		if (gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_ChatInfoMini = gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini").gameObject;
		m_ChatInfoMinixx = gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx").gameObject;
		m_ChatInfoMini = gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_ChatInfoMini").GetComponent<UILabel>();
		m_Sprite_ChannelBG = gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_Sprite_ChannelBG").GetComponent<UISprite>();
		m_ChatChannel = gameObject.transform.FindChild("m_uipos/m_GameObject_ChatInfoMini/m_ChatInfoMinixx/m_Sprite_ChannelBG/m_ChatChannel").GetComponent<UILabel>();
		m_Button_ChatAct = gameObject.transform.FindChild("m_uipos/m_Button_ChatAct").gameObject;
	}
}
