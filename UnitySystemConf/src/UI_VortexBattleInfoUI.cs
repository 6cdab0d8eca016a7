
/// <summary>
/// Binds the nodes of a battle-info panel to public fields. InitView checks that gameObject exists,
/// then resolves each field by its path from the root, starting at m_uipos. Nodes are kept as
/// GameObjects, or as their UISprite or UILabel component. Only the title bar and m_PassItemGroup
/// are reached without passing through m_uipos/Anchor_Bottom. Under that anchor, the level info,
/// level list, challenge descriptions, monster positions and sweep controls form separate branches.
/// </summary>
public class UI_VortexBattleInfoUI : UIScriptInfo
{
	/// <summary>
	/// Top container; every path in InitView begins with its name.
	/// </summary>
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public UnityEngine.GameObject m_Button_Close;
	public UILabel m_Label_Title;
	public UnityEngine.GameObject m_Title;
	public UILabel m_Label_FlagTitle;
	public UnityEngine.GameObject m_EnemylineupGroup;
	public UnityEngine.GameObject m_Reward;
	public UISprite m_RewardItemGroup;
	public UnityEngine.GameObject m_Button_Enter;
	public UILabel m_Label_LevelTitle1;
	public UnityEngine.GameObject m_GameObject_star;
	public UISprite m_Sprite_star1;
	public UISprite m_Sprite_star2;
	public UISprite m_Sprite_star3;
	public UILabel m_Label_LevelTitle2;
	public UnityEngine.GameObject m_EctypeMenuPos;
	public UnityEngine.GameObject m_GameObject_ChallengeDec1;
	public UILabel m_Label_ChallengeDec1;
	public UnityEngine.GameObject m_GameObject_ChallengeDec2;
	public UILabel m_Label_ChallengeDec2;
	public UnityEngine.GameObject m_GameObject_ChallengeDec3;
	public UILabel m_Label_ChallengeDec3;
	public UnityEngine.GameObject m_MonsterMainPos;
	public UnityEngine.GameObject m_MonsterAlternatePos;
	public UnityEngine.GameObject m_GameObject_Sweep;
	public UILabel m_Label_sweeptitle;
	public UnityEngine.GameObject m_Button_sweep1time;
	public UnityEngine.GameObject m_Button_sweep10time;
	public UILabel m_Label_sweep10time;
	public UnityEngine.GameObject m_PassItemGroup;

	// Use this for initialization  
	public override void InitView()
	{
		// Returns before any lookup when there is no root, so no field changes.
		if (null == gameObject)
		{
			return ;
		}
			// Lookups are independent, each starting from the root transform; a missing node makes
			// FindChild yield null and the chained call throw, which stops the method and leaves
			// every later field unassigned.
			m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
			m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
			m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
			m_Button_Close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
			m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
			// Anchor_Bottom and GameObject_LeveInt are only path segments with no fields; both
			// must match the hierarchy names exactly as spelled here.
			m_Title = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title").gameObject;
			m_Label_FlagTitle = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title/m_Label_FlagTitle").GetComponent<UILabel>();
			m_EnemylineupGroup = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_EnemylineupGroup").gameObject;
			m_Reward = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward").gameObject;
			// Stored as the UISprite on m_RewardItemGroup, not as the GameObject, so the field is
			// null if that node carries no UISprite.
			m_RewardItemGroup = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_RewardItemGroup").GetComponent<UISprite>();
			m_Button_Enter = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter").gameObject;
			// The level list is reached through GameObject_BG, a sibling of GameObject_LeveInt, so
			// these labels and stars are not inside the level info branch.
			m_Label_LevelTitle1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_Label_LevelTitle1").GetComponent<UILabel>();
			m_GameObject_star = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star").gameObject;
			// The three stars are bound to separate fields with the same parent,
			// m_GameObject_star.
			m_Sprite_star1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star/m_Sprite_star1").GetComponent<UISprite>();
			m_Sprite_star2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star/m_Sprite_star2").GetComponent<UISprite>();
			m_Sprite_star3 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star/m_Sprite_star3").GetComponent<UISprite>();
			m_Label_LevelTitle2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_Label_LevelTitle2").GetComponent<UILabel>();
			m_EctypeMenuPos = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_EctypeMenuPos").gameObject;
			// Three description slots follow the same pattern, each a GameObject with one UILabel
			// child whose name repeats its number 1 to 3.
			m_GameObject_ChallengeDec1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1").gameObject;
			m_Label_ChallengeDec1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1/m_Label_ChallengeDec1").GetComponent<UILabel>();
			m_GameObject_ChallengeDec2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2").gameObject;
			m_Label_ChallengeDec2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2/m_Label_ChallengeDec2").GetComponent<UILabel>();
			m_GameObject_ChallengeDec3 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3").gameObject;
			m_Label_ChallengeDec3 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3/m_Label_ChallengeDec3").GetComponent<UILabel>();
			// Both monster positions are plain GameObjects directly under Anchor_Bottom, with no
			// component fetched.
			m_MonsterMainPos = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_MonsterMainPos").gameObject;
			m_MonsterAlternatePos = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_MonsterAlternatePos").gameObject;
			m_GameObject_Sweep = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep").gameObject;
			m_Label_sweeptitle = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Label_sweeptitle").GetComponent<UILabel>();
			// Both sweep buttons sit under m_GameObject_Sweep; only the ten-time button has a
			// label bound beneath it.
			m_Button_sweep1time = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep1time").gameObject;
			m_Button_sweep10time = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep10time").gameObject;
			m_Label_sweep10time = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep10time/m_Label_sweep10time").GetComponent<UILabel>();
			// Sits directly under m_uipos, outside Anchor_Bottom, so its path is the shortest
			// after the title bar's.
			m_PassItemGroup = gameObject.transform.FindChild("m_uipos/m_PassItemGroup").gameObject;
	}
}
