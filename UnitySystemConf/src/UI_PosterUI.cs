/*
 * Looks up the panel's widgets under the m_uipos root by fixed paths and caches them in public
 * fields for other code. Nothing is found until InitView runs with a gameObject attached.
 */
using UnityEngine;

public class UI_PosterUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public UISprite m_Sprite_PosterPic;
	public GameObject m_Button_Close;
	public GameObject m_ViewStep;
	public GameObject m_Step;
	public GameObject m_StepGap;

	public UI_PosterUI () {}
	public override void InitView()
	{
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BlackBG = gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
		// PosterFrame is only a path segment; no field keeps the frame itself.
		m_Sprite_PosterPic = gameObject.transform.FindChild("m_uipos/PosterFrame/m_Sprite_PosterPic").GetComponent<UISprite>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_ViewStep = gameObject.transform.FindChild("m_uipos/m_ViewStep").gameObject;
		m_Step = gameObject.transform.FindChild("m_uipos/m_ViewStep/m_Step").gameObject;
		m_StepGap = gameObject.transform.FindChild("m_uipos/m_ViewStep/m_StepGap").gameObject;
	}
}
