/*
 * Binds a union player-info panel to its child hierarchy. InitView looks up fixed child paths and
 * stores nodes and UILabel or UISprite components in public fields. These cover the hero icon,
 * power, invitation buttons, union details, name, level and power give/get buttons. It only holds
 * references, and InitView must run on a live gameObject before the fields are read.
 */
using UnityEngine;

public class UI_UnionPlayerInfoUI : UIScriptInfo
{
	
    public GameObject m_uipos;

	//背景三
	public UISprite m_Sprite_Bg3;

	/// <summary>
	/// The level background, head icon and quality sprite are children of this icon node.
	/// </summary>
	public GameObject m_HeroIconPos;
	public UISprite m_Sprite_lvbg;
	public UISprite m_Hero_HeadIcon;
	public UISprite m_Sprite_quality;
	public UILabel m_Label_PowerNum;
	/// <summary>
	/// Groups the agree and refuse buttons, which are found inside it.
	/// </summary>
	public GameObject m_GameObject_Invite;
	public GameObject m_Button_Agree;
	public GameObject m_Button_Refuse;
	/// <summary>
	/// Holds the last-time, contribution and position labels as its children.
	/// </summary>
	public GameObject m_GameObject_UnionDec;
	public UILabel m_Label_LastTimeNum;
	public UILabel m_Label_ContributionNUm;
	public UILabel m_Label_UnionPositionName;
	public UILabel m_Label_PlayerName;
	public GameObject m_Button_PlayerInfo;
	public GameObject m_GameObject_NextLeaderChoice;
	public UILabel m_Label_lv;
	public GameObject m_Button_UnionGivePower;
	public GameObject m_Button_UnionGetPower;


    /// <summary>
    /// Resolves each path from the panel root. A missing node makes the chained .gameObject or
    /// GetComponent call throw, while a node lacking the component leaves its field null.
    /// </summary>
    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }

        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;

        //背景三
		m_Sprite_Bg3 = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>();

		m_HeroIconPos = gameObject.transform.FindChild("m_uipos/m_HeroIconPos").gameObject;
		m_Sprite_lvbg = gameObject.transform.FindChild("m_uipos/m_HeroIconPos/m_Sprite_lvbg").GetComponent< UISprite >();
		m_Hero_HeadIcon = gameObject.transform.FindChild("m_uipos/m_HeroIconPos/m_Hero_HeadIcon").GetComponent< UISprite >();
		m_Sprite_quality = gameObject.transform.FindChild("m_uipos/m_HeroIconPos/m_Sprite_quality").GetComponent< UISprite >();
		// The power label sits under GameObject_Power, a group that is not stored in any field.
		m_Label_PowerNum = gameObject.transform.FindChild("m_uipos/GameObject_Power/m_Label_PowerNum").GetComponent< UILabel >();
		m_GameObject_Invite = gameObject.transform.FindChild("m_uipos/m_GameObject_Invite").gameObject;
		m_Button_Agree = gameObject.transform.FindChild("m_uipos/m_GameObject_Invite/m_Button_Agree").gameObject;
		m_Button_Refuse = gameObject.transform.FindChild("m_uipos/m_GameObject_Invite/m_Button_Refuse").gameObject;
		m_GameObject_UnionDec = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec").gameObject;
		m_Label_LastTimeNum = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec/m_Label_LastTimeNum").GetComponent< UILabel >();
		m_Label_ContributionNUm = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec/m_Label_ContributionNUm").GetComponent< UILabel >();
		m_Label_UnionPositionName = gameObject.transform.FindChild("m_uipos/m_GameObject_UnionDec/m_Label_UnionPositionName").GetComponent< UILabel >();
		m_Label_PlayerName = gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent< UILabel >();
		m_Button_PlayerInfo = gameObject.transform.FindChild("m_uipos/m_Button_PlayerInfo").gameObject;
		m_GameObject_NextLeaderChoice = gameObject.transform.FindChild("m_uipos/m_GameObject_NextLeaderChoice").gameObject;
		m_Label_lv = gameObject.transform.FindChild("m_uipos/m_Label_lv").GetComponent< UILabel >();
		m_Button_UnionGivePower = gameObject.transform.FindChild("m_uipos/m_Button_UnionGivePower").gameObject;
		m_Button_UnionGetPower = gameObject.transform.FindChild("m_uipos/m_Button_UnionGetPower").gameObject;
	}
}
