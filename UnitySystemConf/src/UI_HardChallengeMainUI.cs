/*
 * Binds the public fields to nodes of a fixed prefab hierarchy through InitView, which overrides
 * the UIScriptInfo base. Every path starts under m_uipos in the root gameObject. Several paths
 * pass through nodes that have no field of their own: AllModelPos, TimeLeft and Pnl_MapChange.
 * InitView must run after gameObject is set and before the fields are read, and a missing node
 * throws NullReferenceException.
 */
using UnityEngine;

public class UI_HardChallengeMainUI : UIScriptInfo {
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Close_HardChallengeMain;
	public UISprite m_Sprite_TopBG;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	public GameObject m_FlagSelArea;
	public GameObject m_SelAreaPanel;
	/// <summary>
	/// This path is three levels deep, so a rename of m_FlagSelArea or m_SelAreaPanel breaks it
	/// too.
	/// </summary>
	public GameObject m_Button_Flag;
	public UISprite m_ModelPos1;
	public UISprite m_ModelPos2;
	public UISprite m_ModelPos3;
	public UISprite m_ModelPos4;
	public UISprite m_ModelPos5;
	public GameObject m_Button_ChangeFlagLeft;
	public GameObject m_Button_ChangeFlagRight;
	public UILabel m_Label_TimeLeftNum;
	public GameObject m_Button_Shop;
	public UISprite m_Sprite_MapChangeCurtain;
	public GameObject m_GameObject_BadgeCoin;
	public UILabel m_Label_BadgeCoinNum;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject ;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject ;
		m_Close_HardChallengeMain = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_HardChallengeMain").gameObject ;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_FlagSelArea = gameObject.transform.FindChild("m_uipos/m_FlagSelArea").gameObject ;
		m_SelAreaPanel = gameObject.transform.FindChild("m_uipos/m_FlagSelArea/m_SelAreaPanel").gameObject ;
		m_Button_Flag = gameObject.transform.FindChild("m_uipos/m_FlagSelArea/m_SelAreaPanel/m_Button_Flag").gameObject ;
		// The five ModelPos fields are typed UISprite, so each of those nodes needs a UISprite
		// component. Without one, GetComponent returns null and the field stays null without any
		// error at this point.
		m_ModelPos1 = gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos1").GetComponent<UISprite>();
		m_ModelPos2 = gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos2").GetComponent<UISprite>();
		m_ModelPos3 = gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos3").GetComponent<UISprite>();
		m_ModelPos4 = gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos4").GetComponent<UISprite>();
		m_ModelPos5 = gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos5").GetComponent<UISprite>();
		m_Button_ChangeFlagLeft = gameObject.transform.FindChild("m_uipos/m_Button_ChangeFlagLeft").gameObject ;
		m_Button_ChangeFlagRight = gameObject.transform.FindChild("m_uipos/m_Button_ChangeFlagRight").gameObject ;
		m_Label_TimeLeftNum = gameObject.transform.FindChild("m_uipos/TimeLeft/m_Label_TimeLeftNum").GetComponent<UILabel>();
		m_Button_Shop = gameObject.transform.FindChild("m_uipos/m_Button_Shop").gameObject ;
		// Pnl_MapChange is only a path segment here; renaming it in the prefab breaks this lookup.
		m_Sprite_MapChangeCurtain = gameObject.transform.FindChild("m_uipos/Pnl_MapChange/m_Sprite_MapChangeCurtain").GetComponent<UISprite>();
		m_GameObject_BadgeCoin = gameObject.transform.FindChild("m_uipos/m_GameObject_BadgeCoin").gameObject ;
		m_Label_BadgeCoinNum = gameObject.transform.FindChild("m_uipos/m_GameObject_BadgeCoin/m_Label_BadgeCoinNum").GetComponent<UILabel>();
	}


}
