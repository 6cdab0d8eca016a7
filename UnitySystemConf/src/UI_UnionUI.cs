
/// <summary>
/// Binds the nodes of a union panel's hierarchy to public fields. InitView checks that gameObject
/// exists, then looks each field up by its full path from the root. Containers and buttons are kept
/// as GameObjects, and sprites and labels as their UISprite or UILabel component. Apart from the
/// title bar, everything is reached through m_uipos/m_Anchor_Center. The first-step subtree and the
/// join-success subtree are separate branches of that anchor.
/// </summary>
public class UI_UnionUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public UnityEngine.GameObject m_CloseButton;
	/// <summary>
	/// Parent of all content below the title bar; every later path goes through it.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Center;
	public UnityEngine.GameObject m_GameObject_Bg;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg;
	public UnityEngine.GameObject m_Button_CreateUnion;
	public UnityEngine.GameObject m_Button_SearchUnion;
	public UILabel m_Label_SearchUnion;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UnityEngine.GameObject m_GameObject_UnionList;
	public UnityEngine.GameObject m_Button_BackPage;
	public UnityEngine.GameObject m_Button_NextPage;
	public UnityEngine.GameObject m_UnionList;
	public UnityEngine.GameObject m_SearchUnionList;
	public UnityEngine.GameObject m_Button_UnionList;
	public UILabel m_Label_InputUnionName;
	public UnityEngine.GameObject m_GameObject_UnionJoinSuccess;
	public UnityEngine.GameObject m_GameObject_charge;
	public UnityEngine.GameObject m_Button_SuccessConfirm;

	// Use this for initialization  
	public override void InitView()
	{
		// Returns before any lookup when there is no root, so every field keeps its previous
		// value.
		if (null == gameObject)
		{
			return ;
		}
			// Every path is resolved from the root on its own, so a missing node throws at that
			// line and leaves all following fields unassigned, while earlier ones stay bound.
			m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
			m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
			m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
			m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
			m_Anchor_Center = gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
			m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Bg").gameObject;
			m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Bg/m_Sprite_bg1").GetComponent<UISprite>();
			m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_Bg/m_Sprite_bg").GetComponent<UISprite>();
			// GameObject_UnionFirstStep and ButtonList are only path segments with no fields; both
			// must match the hierarchy names exactly.
			m_Button_CreateUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_CreateUnion").gameObject;
			m_Button_SearchUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_SearchUnion").gameObject;
			m_Label_SearchUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_SearchUnion/m_Label_SearchUnion").GetComponent<UILabel>();
			m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_Sprite_bgc1").GetComponent<UISprite>();
			m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_Sprite_bgc2").GetComponent<UISprite>();
			m_GameObject_UnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList").gameObject;
			// The page buttons and m_UnionList share the parent m_GameObject_UnionList, whereas
			// m_SearchUnionList is a sibling of that parent under GameObject_UnionListMain.
			m_Button_BackPage = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList/m_Button_BackPage").gameObject;
			m_Button_NextPage = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList/m_Button_NextPage").gameObject;
			m_UnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_GameObject_UnionList/m_UnionList").gameObject;
			m_SearchUnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_SearchUnionList").gameObject;
			m_Button_UnionList = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_UnionListMain/m_SearchUnionList/m_Button_UnionList").gameObject;
			// Reached through GameObject_InputSearch, which has no field; only the UILabel on this
			// node is bound.
			m_Label_InputUnionName = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/GameObject_InputSearch/m_Label_InputUnionName").GetComponent<UILabel>();
			// This subtree hangs directly under m_Anchor_Center, outside
			// GameObject_UnionFirstStep, so its path skips that step.
			m_GameObject_UnionJoinSuccess = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionJoinSuccess").gameObject;
			m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionJoinSuccess/m_GameObject_charge").gameObject;
			// The confirm button is nested under m_GameObject_charge, two levels below the success
			// container.
			m_Button_SuccessConfirm = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionJoinSuccess/m_GameObject_charge/m_Button_SuccessConfirm").gameObject;
	}
}
