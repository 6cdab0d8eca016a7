//auto build,don't edit
using UnityEngine;

/// <summary>
/// Binds the nodes of a map screen, including two Camera components, to public fields. Paths start
/// directly under this object, with no shared m_uipos root.
/// </summary>
public class MapFrameUI : UIScriptInfo {

	/// <summary>
	/// The difficulty group holds two type buttons and a sprite. That sprite's label and
	/// reward-ready subtree are nested inside it.
	/// </summary>
	public GameObject m_DifficulteSel;
	public GameObject m_Button_NomalType;
	public GameObject m_Button_HardType;
	public UISprite m_Sprite_baoxiang;
	public UILabel m_Label_baoxiang;
	public GameObject m_GameObject_RewardReady;
	public UISprite m_Sprite_light1;
	/// <summary>
	/// The map-list group holds a toggle button with its label and an m_MapButton subtree. That
	/// subtree contains the go-map button, a selection node and a close node.
	/// </summary>
	public GameObject m_GameObject_MapList;
	public GameObject m_Button_ShowMapList;
	public UILabel m_Label_ShowMapList;
	public GameObject m_MapButton;
	public UISprite m_Sprite_GoMapBG;
	public GameObject m_Button_GoMap;
	public UISprite m_Background_GoMap;
	public UILabel m_Label_GoMap;
	public UISprite m_Sprite_GoMapFrame;
	public GameObject m_GoMapLocked;
	public GameObject m_MapSel;
	public GameObject m_Button_CloseMapChange;
	public GameObject m_BackHome;
	/// <summary>
	/// m_Three_Root groups the camera holder with the flag and info nodes. The two camera fields
	/// are typed Camera, not GameObject.
	/// </summary>
	public GameObject m_Three_Root;
	public GameObject m_Manage_Camera;
	public Camera m_3D_Camera;
	public Camera m_UI_2D_Info;
	public GameObject m_Flag;
	public GameObject m_Info;
	public GameObject m_EctypeMenuPos;
	/// <summary>
	/// The blood-feast and event-tip buttons each have a background sprite and a limit-time label
	/// as direct children.
	/// </summary>
	public GameObject m_Button_BloodFeast;
	public UISprite m_Background_BloodFeast;
	public UILabel m_Label_BloodFeastLimitTime;
	public GameObject m_Button_EventTip;
	public UISprite m_Background_EventTip;
	public UILabel m_Label_EventLimitTime;
	public GameObject m_GameObject_HoldGrop;
	public GameObject m_GameObject_AreaName;
	public UILabel m_Label_AreaName;
	public UISprite m_Sprite_TopSlider;
	public UISprite m_Sprite_BottomSlider;

	/// <summary>
	/// Resolves each field from this transform by path. A missing node makes the chained call throw
	/// and stops every later assignment. A node lacking the requested component leaves only that
	/// field null.
	/// </summary>
	public override void InitView()
	{
		// A destroyed object compares equal to null under Unity's overloaded equality, so binding
		// is skipped and the fields stay unchanged.
		if(this.gameObject == null){
			return;
		}
		// Top-level paths begin with the node's own name. For example, "m_DifficulteSel" is a
		// direct child of this object.
		m_DifficulteSel = this.gameObject.transform.FindChild("m_DifficulteSel").gameObject;
		m_Button_NomalType = this.gameObject.transform.FindChild("m_DifficulteSel/m_Button_NomalType").gameObject;
		m_Button_HardType = this.gameObject.transform.FindChild("m_DifficulteSel/m_Button_HardType").gameObject;
		m_Sprite_baoxiang = this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang").GetComponent<UISprite>();
		m_Label_baoxiang = this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang/m_Label_baoxiang").GetComponent<UILabel>();
		// m_GameObject_RewardReady is under m_Sprite_baoxiang, and m_Sprite_light1 is one level
		// below it. Deactivating the reward-ready node also hides the light.
		m_GameObject_RewardReady = this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang/m_GameObject_RewardReady").gameObject;
		m_Sprite_light1 = this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang/m_GameObject_RewardReady/m_Sprite_light1").GetComponent<UISprite>();
		m_GameObject_MapList = this.gameObject.transform.FindChild("m_GameObject_MapList").gameObject;
		m_Button_ShowMapList = this.gameObject.transform.FindChild("m_GameObject_MapList/m_Button_ShowMapList").gameObject;
		m_Label_ShowMapList = this.gameObject.transform.FindChild("m_GameObject_MapList/m_Button_ShowMapList/m_Label_ShowMapList").GetComponent<UILabel>();
		m_MapButton = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton").gameObject;
		m_Sprite_GoMapBG = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Sprite_GoMapBG").GetComponent<UISprite>();
		// m_Button_GoMap is one level below m_MapButton. Its background, label, frame and lock
		// marker are one level below the button.
		m_Button_GoMap = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap").gameObject;
		m_Background_GoMap = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_Background_GoMap").GetComponent<UISprite>();
		m_Label_GoMap = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_Label_GoMap").GetComponent<UILabel>();
		m_Sprite_GoMapFrame = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_Sprite_GoMapFrame").GetComponent<UISprite>();
		m_GoMapLocked = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_GoMapLocked").gameObject;
		m_MapSel = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_MapSel").gameObject;
		m_Button_CloseMapChange = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_CloseMapChange").gameObject;
		m_BackHome = this.gameObject.transform.FindChild("m_BackHome").gameObject;
		m_Three_Root = this.gameObject.transform.FindChild("m_Three_Root").gameObject;
		m_Manage_Camera = this.gameObject.transform.FindChild("m_Three_Root/m_Manage_Camera").gameObject;
		// Both cameras are looked up on nodes under m_Manage_Camera. GetComponent<Camera> yields
		// null rather than throwing when a found node has no Camera.
		m_3D_Camera = this.gameObject.transform.FindChild("m_Three_Root/m_Manage_Camera/m_3D_Camera").GetComponent<Camera>();
		m_UI_2D_Info = this.gameObject.transform.FindChild("m_Three_Root/m_Manage_Camera/m_UI_2D_Info").GetComponent<Camera>();
		m_Flag = this.gameObject.transform.FindChild("m_Three_Root/m_Flag").gameObject;
		m_Info = this.gameObject.transform.FindChild("m_Three_Root/m_Info").gameObject;
		// m_EctypeMenuPos is found directly under this object. In the two pass panels, the node of
		// that name sits deeper in the hierarchy.
		m_EctypeMenuPos = this.gameObject.transform.FindChild("m_EctypeMenuPos").gameObject;
		m_Button_BloodFeast = this.gameObject.transform.FindChild("m_Button_BloodFeast").gameObject;
		m_Background_BloodFeast = this.gameObject.transform.FindChild("m_Button_BloodFeast/m_Background_BloodFeast").GetComponent<UISprite>();
		m_Label_BloodFeastLimitTime = this.gameObject.transform.FindChild("m_Button_BloodFeast/m_Label_BloodFeastLimitTime").GetComponent<UILabel>();
		m_Button_EventTip = this.gameObject.transform.FindChild("m_Button_EventTip").gameObject;
		m_Background_EventTip = this.gameObject.transform.FindChild("m_Button_EventTip/m_Background_EventTip").GetComponent<UISprite>();
		m_Label_EventLimitTime = this.gameObject.transform.FindChild("m_Button_EventTip/m_Label_EventLimitTime").GetComponent<UILabel>();
		// The hold group contains the area-name subtree and two slider sprites. All four paths
		// here start with m_GameObject_HoldGrop.
		m_GameObject_HoldGrop = this.gameObject.transform.FindChild("m_GameObject_HoldGrop").gameObject;
		m_GameObject_AreaName = this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_GameObject_AreaName").gameObject;
		m_Label_AreaName = this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_GameObject_AreaName/m_Label_AreaName").GetComponent<UILabel>();
		m_Sprite_TopSlider = this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_Sprite_TopSlider").GetComponent<UISprite>();
		// This is the final lookup. It runs only if every earlier path resolved without throwing.
		m_Sprite_BottomSlider = this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_Sprite_BottomSlider").GetComponent<UISprite>();
	}
}
