/*
 * Resolves a small player badge: a container node m_uipos and six sprites and labels beneath it,
 * two of them nested inside m_Sprite_Vip. InitView does nothing when gameObject is null, and each
 * path must match the hierarchy exactly.
 */
using UnityEngine;

public class UI_PlayerIconUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_Baner1;
	public UISprite m_Sprite_PlayerHead;
	public UILabel m_Label_LvNum;
	public UISprite m_Sprite_Vip;
	public UISprite m_VipFlash2;
	public UISprite m_Sprite_diamondbg2;
	
	public override void InitView()
	{
		if(null == gameObject)
		{
			return;
		}
		
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_Baner1 = gameObject.transform.FindChild("m_uipos/m_Sprite_Baner1").GetComponent<UISprite>();
		m_Sprite_PlayerHead = gameObject.transform.FindChild("m_uipos/m_Sprite_PlayerHead").GetComponent<UISprite>();
		m_Label_LvNum = gameObject.transform.FindChild("m_uipos/m_Label_LvNum").GetComponent<UILabel>();
		// m_Sprite_Vip is also the parent node of the next two sprites, so both of their paths
		// pass through it.
		m_Sprite_Vip = gameObject.transform.FindChild("m_uipos/m_Sprite_Vip").GetComponent<UISprite>();
		m_VipFlash2 = gameObject.transform.FindChild("m_uipos/m_Sprite_Vip/m_VipFlash2").GetComponent<UISprite>();
		m_Sprite_diamondbg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_Vip/m_Sprite_diamondbg2").GetComponent<UISprite>();
	}
}
