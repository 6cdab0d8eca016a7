//auto build,don't edit
using UnityEngine;

/// <summary>
/// Holds node references for another pass panel whose widgets are grouped differently. Like the
/// other classes here, its fields stay at their defaults until InitView resolves them relative to
/// this object.
/// </summary>
public class HardTypePassFrameUI : UIScriptInfo {

	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	/// <summary>
	/// The close node here is named m_Button_Close, while EctypePassFrameUI's is named m_Close. The
	/// two panels cannot share one lookup path for it.
	/// </summary>
	public GameObject m_Button_Close;
	public UILabel m_Label_Title;
	/// <summary>
	/// m_Title is bound as a bare GameObject, and the flag-title label below is its child.
	/// </summary>
	public GameObject m_Title;
	public UILabel m_Label_FlagTitle;
	public GameObject m_EnemylineupGroup;
	public GameObject m_Reward;
	public UISprite m_RewardItemGroup;
	public UISprite m_Sprite_RewardGot;
	public UISprite m_Sprite_RewardBlack;
	public GameObject m_Button_Enter;
	public GameObject m_GameObject_After;
	public GameObject m_Button_EnterAfter;
	public GameObject m_Button_Rush;
	public UILabel m_Label_LevelTitle;
	public GameObject m_EctypeMenuPos;
	public UILabel m_Label_Descript;
	/// <summary>
	/// There are three challenge entries, each a group paired with a label. Each is found by its
	/// own numbered name, so the count is fixed at three.
	/// </summary>
	public GameObject m_GameObject_ChallengeDec1;
	public UILabel m_Label_ChallengeDec1;
	public GameObject m_GameObject_ChallengeDec2;
	public UILabel m_Label_ChallengeDec2;
	public GameObject m_GameObject_ChallengeDec3;
	public UILabel m_Label_ChallengeDec3;
	public GameObject m_PassItemGroup;
	public GameObject m_GameObject_FirstWinRewadPos;

	/// <summary>
	/// Each path is resolved from this transform in the same way as the other classes. A missing
	/// node makes the chained call throw and halts the remaining assignments. A missing component
	/// leaves only that field null.
	/// </summary>
	public override void InitView()
	{
		if(this.gameObject == null){
			return;
		}
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
		m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		// The level-info fields sit under Anchor_Bottom/GameObject_LeveInt. That segment must
		// match the node name exactly, or every lookup through it fails.
		m_Title = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title").gameObject;
		m_Label_FlagTitle = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title/m_Label_FlagTitle").GetComponent<UILabel>();
		m_EnemylineupGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_EnemylineupGroup").gameObject;
		m_Reward = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward").gameObject;
		// The reward group, the got sprite and the black sprite are all fetched as UISprite. Each
		// of those nodes needs that component for its field to be non-null.
		m_RewardItemGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_RewardItemGroup").GetComponent<UISprite>();
		m_Sprite_RewardGot = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_Sprite_RewardGot").GetComponent<UISprite>();
		m_Sprite_RewardBlack = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_Sprite_RewardBlack").GetComponent<UISprite>();
		m_Button_Enter = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter").gameObject;
		m_GameObject_After = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_GameObject_After").gameObject;
		// The enter-after and rush buttons are children of m_GameObject_After. Toggling that
		// group's active state toggles both buttons with it.
		m_Button_EnterAfter = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_GameObject_After/m_Button_EnterAfter").gameObject;
		m_Button_Rush = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_GameObject_After/m_Button_Rush").gameObject;
		// Unlike the fields around it, m_Label_LevelTitle sits under
		// GameObject_BG/GameObject_LevelList, outside the level-info branch.
		m_Label_LevelTitle = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_Label_LevelTitle").GetComponent<UILabel>();
		m_EctypeMenuPos = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_EctypeMenuPos").gameObject;
		m_Label_Descript = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_miniTitle1/m_Label_Descript").GetComponent<UILabel>();
		// The challenge groups share the GameObject_ChallengeDec parent, which has no field. Each
		// label path extends its group's path by one segment.
		m_GameObject_ChallengeDec1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1").gameObject;
		m_Label_ChallengeDec1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1/m_Label_ChallengeDec1").GetComponent<UILabel>();
		m_GameObject_ChallengeDec2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2").gameObject;
		m_Label_ChallengeDec2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2/m_Label_ChallengeDec2").GetComponent<UILabel>();
		m_GameObject_ChallengeDec3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3").gameObject;
		m_Label_ChallengeDec3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3/m_Label_ChallengeDec3").GetComponent<UILabel>();
		// The last two nodes hang directly under m_uipos rather than Anchor_Bottom. Changes to the
		// Anchor_Bottom branch do not affect these paths.
		m_PassItemGroup = this.gameObject.transform.FindChild("m_uipos/m_PassItemGroup").gameObject;
		m_GameObject_FirstWinRewadPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstWinRewadPos").gameObject;
	}
}
