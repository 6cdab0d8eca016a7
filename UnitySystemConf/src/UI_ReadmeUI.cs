/*
 * Binds the readme dialog's nodes to fields: under m_uipos, InitView finds the close node, the
 * title label, two background sprites and the text label.
 */
using UnityEngine;

public class UI_ReadmeUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Close_Readme;
	public UILabel m_Label_ReadmeTitle;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UILabel m_Label_ReadmeText;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Close_Readme = m_uipos.transform.FindChild("m_Close_Readme").gameObject;
		m_Label_ReadmeTitle = m_uipos.transform.FindChild("m_Label_ReadmeTitle").GetComponent<UILabel>();
		m_Sprite_bg1 = m_uipos.transform.FindChild("m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = m_uipos.transform.FindChild("m_Sprite_bg2").GetComponent<UISprite>();
		// Unlike its siblings, which are found directly under m_uipos, the text label sits inside
		// an unstored GameObject_TextPanel node.
		m_Label_ReadmeText = m_uipos.transform.FindChild("GameObject_TextPanel/m_Label_ReadmeText").GetComponent<UILabel>();
		
	}
}
