/*
 * Binds a list panel's root, its m_PlayerListPos container, a background sprite and a close button
 * by fixed paths, and skips all of them when gameObject is null.
 */
using UnityEngine;

public class UI_UnionPvPFinalPlayerListUI :UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_PlayerListPos;
	public UISprite m_Sprite_Bg3;
	public GameObject m_Button_Close;
	public override void InitView()
	{
		if(gameObject == null)
			return;
		m_uipos = gameObject.transform.Find("m_uipos").gameObject; 
		m_PlayerListPos = gameObject.transform.Find("m_uipos/m_PlayerListPos").gameObject; 
		m_Sprite_Bg3 = gameObject.transform.Find("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>(); 
		m_Button_Close = gameObject.transform.Find("m_uipos/m_Button_Close").gameObject; 
	}
}
