/*
 * Binds the child objects of one team entry to public fields so other code can reach its sprites,
 * labels and buttons without searching the hierarchy again. InitView does all of this work. It
 * follows slash-separated paths that start at this object's transform, and for each path it stores
 * either the GameObject it finds or that object's UISprite or UILabel component.
 */
using UnityEngine;

public class UI_UnionPvPFinalTeamInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_Bg;
	public UISprite m_Sprite_BgOn;
	public UISprite m_Sprite_BgOnGreen;
	public UISprite m_Sprite_BgOff;
	public GameObject m_GameObject_Common;
	public UILabel m_Label_PowerNum;
	public UILabel m_Label_PlayerName;
	public GameObject m_GameObject_HeroPos;
	public UILabel m_Label_TeamNum;
	public GameObject m_GameObject_FirstLeader;
	public GameObject m_Button_AddTeam;
	public GameObject m_Button_DelTeam;
	public GameObject m_Button_ShowTeam;
	public UILabel m_Label_Selected;
	public UISprite m_Sprite_ReadyArea0;
	public UISprite m_Sprite_ReadyArea1;
	public UISprite m_Sprite_ReadyArea2;

/// <summary>
/// Each lookup starts again from the root transform, so the order of these lines doesn't matter. If
/// a path no longer matches the hierarchy, FindChild yields null and the member access after it
/// throws, which ends the method and leaves every later field unset.
/// </summary>
public override void InitView()
{
	// With no object there is no transform to search, so the method returns and leaves the fields
	// as they were.
	if (gameObject == null)
	{
		return;
	}
	m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
	m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
	m_Sprite_BgOn = gameObject.transform.FindChild("m_uipos/m_Sprite_BgOn").GetComponent<UISprite>();
	// BgOnGreen is a child of BgOn, so deactivating BgOn also hides it.
	m_Sprite_BgOnGreen = gameObject.transform.FindChild("m_uipos/m_Sprite_BgOn/m_Sprite_BgOnGreen").GetComponent<UISprite>();
	m_Sprite_BgOff = gameObject.transform.FindChild("m_uipos/m_Sprite_BgOff").GetComponent<UISprite>();
	m_GameObject_Common = gameObject.transform.FindChild("m_uipos/m_GameObject_Common").gameObject;
	m_Label_PowerNum = gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_Label_PowerNum").GetComponent<UILabel>();
	m_Label_PlayerName = gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_Label_PlayerName").GetComponent<UILabel>();
	m_GameObject_HeroPos = gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_GameObject_HeroPos").gameObject;
	m_Label_TeamNum = gameObject.transform.FindChild("m_uipos/m_GameObject_Common/m_Label_TeamNum").GetComponent<UILabel>();
	m_GameObject_FirstLeader = gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader").gameObject;
	// The add, delete and show buttons all sit under FirstLeader, so turning that object off hides
	// all three together.
	m_Button_AddTeam = gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader/m_Button_AddTeam").gameObject;
	m_Button_DelTeam = gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader/m_Button_DelTeam").gameObject;
	m_Button_ShowTeam = gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader/m_Button_ShowTeam").gameObject;
	m_Label_Selected = gameObject.transform.FindChild("m_uipos/m_Label_Selected").GetComponent<UILabel>();
	// The three ReadyArea sprites, numbered 0 to 2, are separate fields with separate lookups, so
	// a fourth would need its own field and its own line.
	m_Sprite_ReadyArea0 = gameObject.transform.FindChild("m_uipos/m_Sprite_ReadyArea0").GetComponent<UISprite>();
	m_Sprite_ReadyArea1 = gameObject.transform.FindChild("m_uipos/m_Sprite_ReadyArea1").GetComponent<UISprite>();
	m_Sprite_ReadyArea2 = gameObject.transform.FindChild("m_uipos/m_Sprite_ReadyArea2").GetComponent<UISprite>();
}
}
