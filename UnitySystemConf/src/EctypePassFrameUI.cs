//auto build,don't edit
using UnityEngine;

/// <summary>
/// Each public field holds one node or widget from the hierarchy under this component's GameObject.
/// The fields keep their default values until InitView resolves them from child paths.
/// </summary>
public class EctypePassFrameUI : UIScriptInfo {

	/// <summary>
	/// Every lookup path in InitView begins at this child. Renaming or moving it breaks all of them
	/// at once, and the first failed lookup stops every later one.
	/// </summary>
	public GameObject m_uipos;
	/// <summary>
	/// The top title group holds a background sprite, a level-title label and the close node. All
	/// three are direct children of m_TopTitle.
	/// </summary>
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_LevelTitle;
	public GameObject m_Close;
	/// <summary>
	/// The fields from here down to m_Label_TodayLeft all sit under the
	/// Anchor_Bottom/GameObject_EctypePassFrame branch. Those two intermediate nodes have no field
	/// of their own.
	/// </summary>
	public GameObject m_EnemylineupGroup;
	public GameObject m_Enter;
	public UILabel m_Label_NeedPower;
	public GameObject m_GameObject_LockSweep;
	public UILabel m_Label_unlockSweep;
	/// <summary>
	/// m_Onesweep and m_sweepTimes are children of m_GameObject_Sweep, and m_Label_sweepTimes is
	/// one level deeper. Deactivating the sweep group in Unity also deactivates all three.
	/// </summary>
	public GameObject m_GameObject_Sweep;
	public GameObject m_Onesweep;
	public GameObject m_sweepTimes;
	public UILabel m_Label_sweepTimes;
	public GameObject m_GameObject_TodayLeft;
	public GameObject m_Button_TodayLeftBuy;
	public UILabel m_Label_TodayLeftPrice;
	public UILabel m_Label_Descript;
	public UILabel m_Label_FlagTitle;
	public GameObject m_PassItemGroup;
	/// <summary>
	/// m_Button_PassItem is one fixed child of m_PassItemGroup. The lock, star, title and logo
	/// widgets after it are bound to that single child by name, not to any copies of it.
	/// </summary>
	public GameObject m_Button_PassItem;
	public UISprite m_Sprite_AchievementDonePicList;
	public UISprite m_Sprite_lock;
	public UISprite m_Sprite_MapShaderLeft;
	public UISprite m_Sprite_MapShaderRight;
	public UISprite m_Sprite_EctypeOn;
	public UISprite m_Sprite_EctypeBG;
	public UISprite m_Sprite_EctypeHead;
	/// <summary>
	/// Each of the three star sprites is found by its own numbered name. There are exactly three
	/// star fields, so a fourth star would need both a new field and a new lookup line.
	/// </summary>
	public UISprite m_Sprite_star1;
	public UISprite m_Sprite_star2;
	public UISprite m_Sprite_star3;
	public UILabel m_Title;
	public UISprite m_Sprite_starlost;
	public UISprite m_Sprite_EctypeBossLogo;
	/// <summary>
	/// Each reward sprite is a child of its matching reward label. Moving a label in the hierarchy
	/// therefore also changes the path its sprite needs.
	/// </summary>
	public GameObject m_Reward;
	public UILabel m_Label_Reward1;
	public UISprite m_Sprite_Reward1;
	public UILabel m_Label_Reward2;
	public UISprite m_Sprite_Reward2;
	public UILabel m_Label_Reward3;
	public UISprite m_Sprite_Reward3;
	/// <summary>
	/// m_RewardItemGroup is typed as a sprite, so its node must carry a UISprite component. Without
	/// one, GetComponent yields a value equal to null and no error is raised here.
	/// </summary>
	public UISprite m_RewardItemGroup;
	public UISprite m_Sprite_AchievementDonePicInfo;
	public GameObject m_GameObject_HardType;
	public GameObject m_EctypeMenuPos;
	/// <summary>
	/// m_GameObject_RewardReady is nested under m_Sprite_baoxiang, and m_Sprite_light1 is nested
	/// under that. The light sits three levels deep from the frame node.
	/// </summary>
	public UISprite m_Sprite_baoxiang;
	public GameObject m_GameObject_RewardReady;
	public UISprite m_Sprite_light1;
	public GameObject m_GameObject_LeftTime;
	public UILabel m_Label_TodayLeft;

	/// <summary>
	/// Binds every field by walking a slash-separated path from this object's transform. If a path
	/// is missing, FindChild gives null, and the following .gameObject or GetComponent call throws
	/// a NullReferenceException, so the remaining assignments never run. If the node exists but
	/// lacks the component, only that one field ends up null.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded equality reports a destroyed object as null. Binding on a torn-down
		// object therefore returns here and leaves every field as it was.
		if(this.gameObject == null){
			return;
		}
		// Paths are relative to this transform and do not include its own name. For example,
		// "m_uipos/m_TopTitle" finds m_TopTitle under m_uipos, which is under this object.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Label_LevelTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_LevelTitle").GetComponent<UILabel>();
		m_Close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close").gameObject;
		// Each path repeats the full chain from this object, so no line depends on another line's
		// result. Their order matters only for which fields are already set when a lookup throws.
		m_EnemylineupGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_EnemylineupGroup").gameObject;
		m_Enter = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Enter").gameObject;
		m_Label_NeedPower = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Enter/m_Label_NeedPower").GetComponent<UILabel>();
		m_GameObject_LockSweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LockSweep").gameObject;
		m_Label_unlockSweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LockSweep/m_Label_unlockSweep").GetComponent<UILabel>();
		m_GameObject_Sweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep").gameObject;
		m_Onesweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep/m_Onesweep").gameObject;
		m_sweepTimes = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep/m_sweepTimes").gameObject;
		m_Label_sweepTimes = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep/m_sweepTimes/m_Label_sweepTimes").GetComponent<UILabel>();
		m_GameObject_TodayLeft = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_TodayLeft").gameObject;
		m_Button_TodayLeftBuy = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_TodayLeft/m_Button_TodayLeftBuy").gameObject;
		m_Label_TodayLeftPrice = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_TodayLeft/m_Label_TodayLeftPrice").GetComponent<UILabel>();
		m_Label_Descript = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Label_Descript").GetComponent<UILabel>();
		m_Label_FlagTitle = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Label_FlagTitle").GetComponent<UILabel>();
		m_PassItemGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup").gameObject;
		m_Button_PassItem = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem").gameObject;
		// From here to m_Sprite_EctypeBossLogo, every path extends through
		// m_PassItemGroup/m_Button_PassItem. Renaming either node breaks all of those lookups
		// together.
		m_Sprite_AchievementDonePicList = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_AchievementDonePicList").GetComponent<UISprite>();
		m_Sprite_lock = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_lock").GetComponent<UISprite>();
		// The two map-shader sprites live under m_Sprite_lock, not directly under the pass item.
		// Deactivating the lock node also deactivates both of them.
		m_Sprite_MapShaderLeft = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_lock/m_Sprite_MapShaderLeft").GetComponent<UISprite>();
		m_Sprite_MapShaderRight = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_lock/m_Sprite_MapShaderRight").GetComponent<UISprite>();
		m_Sprite_EctypeOn = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeOn").GetComponent<UISprite>();
		m_Sprite_EctypeBG = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeBG").GetComponent<UISprite>();
		m_Sprite_EctypeHead = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeHead").GetComponent<UISprite>();
		m_Sprite_star1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_star1").GetComponent<UISprite>();
		m_Sprite_star2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_star2").GetComponent<UISprite>();
		m_Sprite_star3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_star3").GetComponent<UISprite>();
		m_Title = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Title").GetComponent<UILabel>();
		m_Sprite_starlost = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_starlost").GetComponent<UISprite>();
		m_Sprite_EctypeBossLogo = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeBossLogo").GetComponent<UISprite>();
		m_Reward = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward").gameObject;
		m_Label_Reward1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward1").GetComponent<UILabel>();
		// This path is the m_Label_Reward1 path plus one segment. The same pattern is repeated for
		// reward slots 2 and 3 below.
		m_Sprite_Reward1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward1/m_Sprite_Reward1").GetComponent<UISprite>();
		m_Label_Reward2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward2").GetComponent<UILabel>();
		m_Sprite_Reward2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward2/m_Sprite_Reward2").GetComponent<UISprite>();
		m_Label_Reward3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward3").GetComponent<UILabel>();
		m_Sprite_Reward3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward3/m_Sprite_Reward3").GetComponent<UISprite>();
		// The node is named like a group but is fetched as a UISprite. A plain container without
		// that component leaves this field null.
		m_RewardItemGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_RewardItemGroup").GetComponent<UISprite>();
		m_Sprite_AchievementDonePicInfo = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_AchievementDonePicInfo").GetComponent<UISprite>();
		m_GameObject_HardType = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_HardType").gameObject;
		m_EctypeMenuPos = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_EctypeMenuPos").gameObject;
		m_Sprite_baoxiang = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_baoxiang").GetComponent<UISprite>();
		// The chain runs baoxiang, then RewardReady, then light1. Deactivating
		// m_GameObject_RewardReady also deactivates m_Sprite_light1.
		m_GameObject_RewardReady = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_baoxiang/m_GameObject_RewardReady").gameObject;
		m_Sprite_light1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_baoxiang/m_GameObject_RewardReady/m_Sprite_light1").GetComponent<UISprite>();
		m_GameObject_LeftTime = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LeftTime").gameObject;
		// This is the final lookup. If any earlier line threw, this field is never assigned.
		m_Label_TodayLeft = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LeftTime/m_Label_TodayLeft").GetComponent<UILabel>();
	}
}
