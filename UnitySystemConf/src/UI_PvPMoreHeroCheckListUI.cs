/*
 * Binds the panel's widgets, all found beneath the GameObject_pos node, into public fields during
 * InitView. Each lookup uses a fixed path, so a prefab whose hierarchy differs makes InitView
 * throw at the first missing node and leaves the later fields unset.
 */
using UnityEngine;

public class UI_PvPMoreHeroCheckListUI : UIScriptInfo
{
	public GameObject m_FristTeamGroupPos;
	public GameObject m_BenchTeamGroupPos;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_UnionPlayerName;
	public GameObject m_Button_Close;
	public UILabel m_Label_AllPowerValue;
	public UISprite m_Sprite_bgblack;

	public UI_PvPMoreHeroCheckListUI () {}
	public override void InitView()
	{
		if (gameObject == null) {
			return;
		}
		// The two team group positions sit one level deeper, under GameObject_MoreheroFristTeam
		// and GameObject_MoreheroBenchTeam, which are traversed but not kept.
		m_FristTeamGroupPos = gameObject.transform.FindChild("GameObject_pos/GameObject_MoreheroFristTeam/m_FristTeamGroupPos").gameObject;
		m_BenchTeamGroupPos = gameObject.transform.FindChild("GameObject_pos/GameObject_MoreheroBenchTeam/m_BenchTeamGroupPos").gameObject;
		m_Label_PlayerName = gameObject.transform.FindChild("GameObject_pos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_UnionPlayerName = gameObject.transform.FindChild("GameObject_pos/m_Label_UnionPlayerName").GetComponent<UILabel>();
		m_Button_Close = gameObject.transform.FindChild("GameObject_pos/m_Button_Close").gameObject;
		m_Label_AllPowerValue = gameObject.transform.FindChild("GameObject_pos/GameObject_AllPowerValue/m_Label_AllPowerValue").GetComponent<UILabel>();
		m_Sprite_bgblack = gameObject.transform.FindChild("GameObject_pos/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}
