/*
 * Caches the unlock popup's widgets into typed fields, finding each one by a fixed path under the
 * window root when InitView runs and doing nothing if gameObject is null.
 */
using UnityEngine;

///属性：id-LevelupUnlockUI
public class UI_LevelupUnlockUI : UIScriptInfo
{
	public GameObject m_Button_Close;
	/// <summary>
	/// Held as a UISprite rather than a GameObject, so the m_uipos node in the prefab must carry
	/// that component.
	/// </summary>
	public UISprite m_uipos;
	public UISprite m_Sprite_UnlockIcon;
	public GameObject m_IconEffPos;
	public UISprite m_Sprite_UnlockLine;
	public UISprite m_Sprite_UnlockLineStar;
	public UILabel m_Label_UnLockContent;
	public UILabel m_Label_UnLockContentShadow;
	public UILabel m_Label_UnLockInfo;
	public UISprite m_bg_black;
	#region 初始化
	public override void InitView()
	{
		if(null == gameObject)
			return;
		// The close button is the only node here found directly under the root, outside m_uipos.
		m_Button_Close=gameObject.transform.FindChild("m_Button_Close").gameObject;
		m_uipos=gameObject.transform.FindChild("m_uipos").GetComponent<UISprite>();
		m_Sprite_UnlockIcon=gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockIcon").GetComponent<UISprite>();
		// Nested under the unlock icon, so it follows the icon's transform.
		m_IconEffPos=gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockIcon/m_IconEffPos").gameObject;
		m_Sprite_UnlockLine=gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockLine").GetComponent<UISprite>();
		m_Sprite_UnlockLineStar=gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockLineStar").GetComponent<UISprite>();
		// UnLockContent is only a path node holding the text label and its shadow copy.
		m_Label_UnLockContent=gameObject.transform.FindChild("m_uipos/UnLockContent/m_Label_UnLockContent").GetComponent<UILabel>();
		m_Label_UnLockContentShadow=gameObject.transform.FindChild("m_uipos/UnLockContent/m_Label_UnLockContentShadow").GetComponent<UILabel>();
		m_Label_UnLockInfo=gameObject.transform.FindChild("m_uipos/m_Label_UnLockInfo").GetComponent<UILabel>();
		m_bg_black=gameObject.transform.FindChild("m_uipos/m_bg_black").GetComponent<UISprite>();
	}
	#endregion
}
