/*
 * Binds the widgets of a union PvP reward panel to public fields by walking the prefab hierarchy
 * in InitView, storing each node as a GameObject or as its UILabel or UISprite component. Two
 * subtrees are searched. m_Sprite_RewardView holds a reward entry with its item slot, completion
 * sprite and get button. m_uipos holds the frame, the close button and a score readout. The fields
 * stay unset until InitView runs on an existing gameObject.
 */
using UnityEngine;

public class UI_UnionPvPRewardUI : UIScriptInfo
{

	/// <summary>
	/// Stored as a GameObject as found; it is the top of the reward subtree that the first twelve
	/// lookups descend through.
	/// </summary>
	public GameObject m_Sprite_RewardView;
	public GameObject m_GameObject_RewardPos;
	public GameObject m_RewardInfo;
	public UISprite m_Sprite_InfoBg;
	public GameObject m_GameObject_ItemInfo;
	public GameObject m_RewardItemPos;
	public GameObject m_GetItemGroup;
	public UISprite m_Sprite_Complete;
	/// <summary>
	/// The get button and the completion sprite are siblings under m_GetItemGroup.
	/// </summary>
	public GameObject m_ButtonGet;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public GameObject m_InfoName;
	public UILabel m_Label_InfoName;
	public GameObject m_uipos;
	public GameObject m_Button_Close;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_title;
	public UISprite m_Sprite_bgblack;
	public GameObject m_GameObject_MyScore;
	public UILabel m_Label_MyScoreNum;
	/// <summary>
	/// Paths are relative to this gameObject. A missing node makes the .gameObject or GetComponent
	/// call on a null Transform throw, leaving every later field unassigned.
	/// </summary>
	public override void InitView ()
	{
				if (gameObject == null)
						return;
				// The deepest reward lookup, m_Label_ButtonGet, runs through seven path segments,
				// so any renamed node along that chain breaks it.
				m_Sprite_RewardView = gameObject.transform.FindChild ("m_Sprite_RewardView").gameObject;
		m_GameObject_RewardPos = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos").gameObject;
		m_RewardInfo = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo").gameObject;
		m_Sprite_InfoBg = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_Sprite_InfoBg").GetComponent<UISprite> ();
		m_GameObject_ItemInfo = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo").gameObject;
		m_RewardItemPos = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_RewardItemPos").gameObject;
		m_GetItemGroup = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup").gameObject;
		m_Sprite_Complete = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_Sprite_Complete").GetComponent<UISprite> ();
		m_ButtonGet = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet").gameObject;
		m_Background_ButtonGet = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite> ();
		m_Label_ButtonGet = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel> ();
		m_InfoName = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_InfoName").gameObject;
		m_Label_InfoName = gameObject.transform.FindChild ("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_InfoName/m_Label_InfoName").GetComponent<UILabel> ();
		// The frame and close-button paths match those in the ranking panel's InitView, under
		// m_uipos and bgpos.
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Button_Close = gameObject.transform.FindChild ("m_uipos/m_Button_Close").gameObject;
		m_Sprite_bg1 = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite> ();
		m_Sprite_bg2 = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite> ();
		m_Sprite_bg4 = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite> ();
		m_Sprite_title = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite> ();
		m_Sprite_bgblack = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite> ();
		// The score group and its label are the last lookups, so any earlier missing node leaves
		// them unset.
		m_GameObject_MyScore = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyScore").gameObject;
		m_Label_MyScoreNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyScore/m_Label_MyScoreNum").GetComponent<UILabel> ();
	}
	
}
