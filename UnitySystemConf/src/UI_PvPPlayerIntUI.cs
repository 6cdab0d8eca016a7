/*
 * Binds the panel's widgets, all under m_uipos, into public fields when InitView runs on an
 * attached object. Besides plain labels, it caches three groups. One is a team branch,
 * m_GameObject_Team1, with its group, summon subgroup and fight label. The others are three
 * sibling background objects, and the chat and friend buttons.
 */
using UnityEngine;

public class UI_PvPPlayerIntUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_bgblack;
	public GameObject m_PlayerIcon;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PlayerLevel;
	public UILabel m_Label_Union;
	public GameObject m_Button_Close;
	/// <summary>
	/// Only team index 1 is bound. Every Team1 field resolves beneath m_GameObject_Team1, so that
	/// object is the parent of the group, the summon subgroup and the fight label.
	/// </summary>
	public GameObject m_GameObject_Team1;
	public GameObject m_TeamGroup1;
	public GameObject m_TeamSummon1;
	/// <summary>
	/// The summon level label and icon are children of m_TeamSummon1, so they are hidden whenever
	/// it is.
	/// </summary>
	public UILabel m_Label_SummonLvNum1;
	public UISprite m_Sprite_SummonIcon1;
	public UILabel m_Label_PlayerFight1;
	public UILabel m_Label_PlayerNum;
	/// <summary>
	/// The three bg objects are separate siblings directly under m_uipos. They are not inside
	/// GameObject_bg, which serves only as a path segment for the m_Label_PlayerNum lookup.
	/// </summary>
	public GameObject m_GameObject_bg1;
	public GameObject m_GameObject_bg2;
	public GameObject m_GameObject_bg3;
	public UILabel m_Label_PlayerDan;
	public UILabel m_Label_PlayerLord;
	public UISprite m_Sprite_PlayerLord;
	public GameObject m_Button_Chat;
	public GameObject m_Button_FriendAdd;

	public UI_PvPPlayerIntUI () {}
	public override void InitView()
	{
		// An unattached instance returns at once and leaves every field unassigned.
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_PlayerIcon = gameObject.transform.FindChild("m_uipos/m_PlayerIcon").gameObject;
		m_Label_PlayerName = gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PlayerLevel = gameObject.transform.FindChild("m_uipos/m_Label_PlayerLevel").GetComponent<UILabel>();
		m_Label_Union = gameObject.transform.FindChild("m_uipos/m_Label_Union").GetComponent<UILabel>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_GameObject_Team1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1").gameObject;
		m_TeamGroup1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamGroup1").gameObject;
		m_TeamSummon1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamSummon1").gameObject;
		m_Label_SummonLvNum1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamSummon1/m_Label_SummonLvNum1").GetComponent<UILabel>();
		m_Sprite_SummonIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamSummon1/m_Sprite_SummonIcon1").GetComponent<UISprite>();
		m_Label_PlayerFight1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_Label_PlayerFight1").GetComponent<UILabel>();
		// Reached through two containers that are not cached, GameObject_bg and GameObject_RankBg.
		m_Label_PlayerNum = gameObject.transform.FindChild("m_uipos/GameObject_bg/GameObject_RankBg/m_Label_PlayerNum").GetComponent<UILabel>();
		m_GameObject_bg1 = gameObject.transform.FindChild("m_uipos/m_GameObject_bg1").gameObject;
		m_GameObject_bg2 = gameObject.transform.FindChild("m_uipos/m_GameObject_bg2").gameObject;
		m_GameObject_bg3 = gameObject.transform.FindChild("m_uipos/m_GameObject_bg3").gameObject;
		m_Label_PlayerDan = gameObject.transform.FindChild("m_uipos/GameObject_PlayerDan/m_Label_PlayerDan").GetComponent<UILabel>();
		// This label and m_Sprite_PlayerLord share the GameObject_PlayerLord container, while
		// m_Label_PlayerDan has its own GameObject_PlayerDan.
		m_Label_PlayerLord = gameObject.transform.FindChild("m_uipos/GameObject_PlayerLord/m_Label_PlayerLord").GetComponent<UILabel>();
		m_Sprite_PlayerLord = gameObject.transform.FindChild("m_uipos/GameObject_PlayerLord/m_Sprite_PlayerLord").GetComponent<UISprite>();
		m_Button_Chat = gameObject.transform.FindChild("m_uipos/m_Button_Chat").gameObject;
		m_Button_FriendAdd = gameObject.transform.FindChild("m_uipos/m_Button_FriendAdd").gameObject;
	}
}
