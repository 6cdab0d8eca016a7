/*
 * Finds the m_uipos container and the button beneath it in InitView, and stores both for other
 * code to use.
 */
using UnityEngine;

public class UI_ChatSoloActUI : UIScriptInfo 
{
	public GameObject m_uipos ;
	public GameObject m_Button_ChatSoloAct ;
	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_ChatSoloAct = gameObject.transform.FindChild("m_uipos/m_Button_ChatSoloAct").gameObject;
	}
}
