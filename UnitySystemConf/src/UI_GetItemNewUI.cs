/*
 * Looks up a container, a title sprite, a confirm button with its background sprite, and a reward
 * node, all under m_uipos, and stores them in public fields during InitView.
 */
using UnityEngine;
    public class UI_GetItemNewUI : UIScriptInfo
    {
	    public UnityEngine.GameObject m_uipos;
	    public UISprite m_Sprite_Titlebg2;
	    public UnityEngine.GameObject m_Button_Confirm;
	    public UISprite m_Background_BuyConfirm;
	    public UnityEngine.GameObject m_RewardPos;

	    public override void InitView()
	    {
		    if(gameObject == null)
		    {
			    return;
		    }
		    m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		    m_Sprite_Titlebg2 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_Titlebg2").GetComponent<UISprite>();
		    m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		    m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		    // m_RewardPos is kept as a GameObject; no component is fetched from it.
		    m_RewardPos = gameObject.transform.FindChild("m_uipos/m_RewardPos").gameObject;
	    }
    }
