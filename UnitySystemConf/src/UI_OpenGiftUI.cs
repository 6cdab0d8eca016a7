/*
 * Stores m_uipos and eight of its direct children in public fields. Buttons and the tips position
 * are kept as GameObjects; the labels and sprites are kept as their components.
 */
using UnityEngine;

public class UI_OpenGiftUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public GameObject m_Button_OpenGift ;
        public UISprite m_Sprite_bg ;
        public UILabel m_Label_GiftNum ;
        public UILabel m_Label_GiftName ;
        public UISprite m_Sprite_Giftqualiity ;
        public UISprite m_Sprite_GiftIcon ;
        public GameObject m_Button_Close ;
        public GameObject m_GameObject_GiftTipsPos ;
	
	public override void InitView()
	{
		// A null or destroyed root returns before any field is set.
		if(gameObject == null) return;
		
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_Button_OpenGift = gameObject.transform.FindChild("m_uipos/m_Button_OpenGift").gameObject;
				m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
				m_Label_GiftNum = gameObject.transform.FindChild("m_uipos/m_Label_GiftNum").GetComponent<UILabel>();
				m_Label_GiftName = gameObject.transform.FindChild("m_uipos/m_Label_GiftName").GetComponent<UILabel>();
				// The path segment keeps the spelling m_Sprite_Giftqualiity, so it must match the
				// node name exactly as written here.
				m_Sprite_Giftqualiity = gameObject.transform.FindChild("m_uipos/m_Sprite_Giftqualiity").GetComponent<UISprite>();
				m_Sprite_GiftIcon = gameObject.transform.FindChild("m_uipos/m_Sprite_GiftIcon").GetComponent<UISprite>();
				m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
				m_GameObject_GiftTipsPos = gameObject.transform.FindChild("m_uipos/m_GameObject_GiftTipsPos").gameObject;
	}
	
}
