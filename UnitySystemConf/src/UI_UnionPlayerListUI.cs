/*
 * Resolves the widgets of a union player list window and stores them in public fields. InitView
 * looks each one up by a fixed path under this object's transform and returns early when
 * gameObject is null. The list container m_PlayerListPos is only located here; nothing in this
 * class fills it.
 */
using UnityEngine;

public class UI_UnionPlayerListUI : UIScriptInfo
{
	public GameObject m_uipos;

	public GameObject m_PlayerListPos;

	public UILabel m_Label_PlayrerNum1;

	public UILabel m_Label_PlayrerNum2;

	public UISprite m_Sprite_Bg3;

	public GameObject m_TopTitle;

	public UISprite m_Sprite_TopBG;

	public UILabel m_Label_Title;

	public GameObject m_Button_Close;

	public GameObject m_Button_AbilityRank;

	public GameObject m_Button_ContriRank;

	public override void InitView()
	{
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_PlayerListPos = this.gameObject.transform.FindChild("m_uipos/m_PlayerListPos").gameObject;
        // Both count labels live under GameObject_OnlineNum, which has no field, and the Playrer
        // spelling must match the child names exactly.
        m_Label_PlayrerNum1 = this.gameObject.transform.FindChild("m_uipos/GameObject_OnlineNum/m_Label_PlayrerNum1").GetComponent<UILabel>();
        m_Label_PlayrerNum2 = this.gameObject.transform.FindChild("m_uipos/GameObject_OnlineNum/m_Label_PlayrerNum2").GetComponent<UILabel>();
        m_Sprite_Bg3 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg3").GetComponent<UISprite>();
        m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
        // The close button is nested under m_TopTitle, not directly under m_uipos like the two
        // rank buttons below.
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
        m_Button_AbilityRank = this.gameObject.transform.FindChild("m_uipos/m_Button_AbilityRank").gameObject;
        m_Button_ContriRank = this.gameObject.transform.FindChild("m_uipos/m_Button_ContriRank").gameObject;
	}
}
