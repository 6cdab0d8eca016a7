/*
 * Looks up the parts of a player-info popup in InitView and stores them in public fields. These
 * are a close button, a head icon with nested sprites, three labels under Playerinfo, and three
 * action buttons at the root. Lookups run from the panel's own transform, so every path must match
 * the prefab hierarchy.
 */
using UnityEngine;

public class UI_ChatPlayerInfoUI : UIScriptInfo 
{
	public GameObject m_Button_close ;
	public UISprite m_Playerinfo_HeadIcon ;
	public UISprite m_Playerinfo_HeadWide ;
	public UISprite m_Playerinfo_Vippos ;
	public UISprite m_VipFlash2 ;
	public UISprite m_Sprite_diamondbg2 ;
	public UILabel m_Label_theplayername ;
	public UILabel m_Label_theplayerlevel ;
	public UILabel m_Label_theplayerjuntuan ;
	public GameObject m_Button_FriendAdd ;
	public GameObject m_Button_siliao ;
	public GameObject m_Button_lahei ;
	public override void InitView()
	{
		// Returns early when no object is bound, leaving every field as it was.
		if (gameObject == null)
		{
			return;
		}
		// FindChild returns null for a missing path, and reading .gameObject on that null throws,
		// which ends InitView with the later fields unset.
		m_Button_close = gameObject.transform.FindChild("m_Button_close").gameObject;
		// GetComponent yields null, without throwing, if the found child has no UISprite.
		m_Playerinfo_HeadIcon = gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon").GetComponent<UISprite>();
		m_Playerinfo_HeadWide = gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_HeadWide").GetComponent<UISprite>();
		m_Playerinfo_Vippos = gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos").GetComponent<UISprite>();
		m_VipFlash2 = gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos/m_VipFlash2").GetComponent<UISprite>();
		m_Sprite_diamondbg2 = gameObject.transform.FindChild("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos/m_Sprite_diamondbg2").GetComponent<UISprite>();
		m_Label_theplayername = gameObject.transform.FindChild("Playerinfo/m_Label_theplayername").GetComponent<UILabel>();
		m_Label_theplayerlevel = gameObject.transform.FindChild("Playerinfo/m_Label_theplayerlevel").GetComponent<UILabel>();
		m_Label_theplayerjuntuan = gameObject.transform.FindChild("Playerinfo/m_Label_theplayerjuntuan").GetComponent<UILabel>();
		m_Button_FriendAdd = gameObject.transform.FindChild("m_Button_FriendAdd").gameObject;
		m_Button_siliao = gameObject.transform.FindChild("m_Button_siliao").gameObject;
		m_Button_lahei = gameObject.transform.FindChild("m_Button_lahei").gameObject;
	}
}
