/*
 * Binds the reloading overlay's nodes to fields. Under m_uipos, InitView resolves a background
 * sprite, a second sprite and a tips label, followed by three groups. m_Retry holds a tip label
 * and two buttons, m_Exit holds a tip label and one button, and m_Waiting holds its own sprite.
 */
using UnityEngine;

public class UI_ReLoadingUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public UISprite m_Sprite_juhua;
	public UILabel m_Label_Tips;
	public GameObject m_Retry;
	public UILabel m_Label_RetryTip;
	public GameObject m_Button_Retry;
	public GameObject m_Button_Exit;
	public GameObject m_Exit;
	public UILabel m_Label_ExitTip;
	public GameObject m_Button_OnlyExit;
	public GameObject m_Waiting;
	public UISprite m_Sprite_Waitingjuhua;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BlackBG = m_uipos.transform.FindChild("m_Sprite_BlackBG").GetComponent<UISprite>();
		m_Sprite_juhua = m_uipos.transform.FindChild("m_Sprite_juhua").GetComponent<UISprite>();
		m_Label_Tips = m_uipos.transform.FindChild("m_Label_Tips").GetComponent<UILabel>();
		// Each group's children are searched under the group, so the group field has to be
		// assigned first; a missing group throws and leaves the later groups unset.
		m_Retry = m_uipos.transform.FindChild("m_Retry").gameObject;
		m_Label_RetryTip = m_Retry.transform.FindChild("m_Label_RetryTip").GetComponent<UILabel>();
		m_Button_Retry = m_Retry.transform.FindChild("m_Button_Retry").gameObject;
		m_Button_Exit = m_Retry.transform.FindChild("m_Button_Exit").gameObject;
		m_Exit = m_uipos.transform.FindChild("m_Exit").gameObject;
		m_Label_ExitTip = m_Exit.transform.FindChild("m_Label_ExitTip").GetComponent<UILabel>();
		m_Button_OnlyExit = m_Exit.transform.FindChild("m_Button_OnlyExit").gameObject;
		m_Waiting = m_uipos.transform.FindChild("m_Waiting").gameObject;
		m_Sprite_Waitingjuhua = m_Waiting.transform.FindChild("m_Sprite_Waitingjuhua").GetComponent<UISprite>();
		
	}
}
