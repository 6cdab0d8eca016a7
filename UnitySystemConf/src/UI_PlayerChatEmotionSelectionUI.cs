/*
 * Stores three widgets from fixed paths when InitView runs, and the close sprite is a direct child
 * of the root, outside m_EmotionPanel, so hiding the panel leaves it visible.
 */
using UnityEngine;
public class UI_PlayerChatEmotionSelectionUI : UIScriptInfo
{
	 public GameObject m_EmotionPanel;
	 public GameObject m_Button_EmotionIcon;
	 public UISprite m_Sprite_TuchClose;
public override void InitView ()
	{
		if (this.gameObject == null) return;
		m_EmotionPanel = this.gameObject.transform.FindChild("m_EmotionPanel").gameObject;
		m_Button_EmotionIcon = this.gameObject.transform.FindChild("m_EmotionPanel/m_Button_EmotionIcon").gameObject;
		m_Sprite_TuchClose = this.gameObject.transform.FindChild("m_Sprite_TuchClose").GetComponent<UISprite>();
	}
}
