/*
 * Looks up the widgets of a union point PvP win panel and caches them in public fields when
 * InitView runs, doing nothing if gameObject is null. Each lookup is a fixed path from this
 * object's transform, and a missing path makes the call throw partway through.
 */
using UnityEngine;

public class UI_UnionPointPvPWinUI : UIScriptInfo
{
	public GameObject m_uipos;

	public UISprite m_Sprite_BG;

	public GameObject m_ButtoneOK;

	public UILabel m_Label_UnionPointPvPWinText2;

	public UILabel m_Label_UnionPointPvPGetNumRegular;

	public UISprite m_Background_UnionPointPvPGetNumRegular;

	public UILabel m_Label_UnionPointPvPGetNum;

	public UISprite m_Background_UnionPointPvPGetNumGetNum;

	public GameObject m_WinHeadBG;

	public UILabel m_Label_VictoryTitle1;

	public override void InitView()
	{
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_BG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
        m_ButtoneOK = this.gameObject.transform.FindChild("m_uipos/m_ButtoneOK").gameObject;
        m_Label_UnionPointPvPWinText2 = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPWinText2").GetComponent<UILabel>();
        m_Label_UnionPointPvPGetNumRegular = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNumRegular").GetComponent<UILabel>();
        // Each background sprite is a child of its label rather than a sibling, so its path runs
        // through the label's name.
        m_Background_UnionPointPvPGetNumRegular = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNumRegular/m_Background_UnionPointPvPGetNumRegular").GetComponent<UISprite>();
        m_Label_UnionPointPvPGetNum = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNum").GetComponent<UILabel>();
        m_Background_UnionPointPvPGetNumGetNum = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPointPvPGetNum/m_Background_UnionPointPvPGetNumGetNum").GetComponent<UISprite>();
        // The header is searched from the root rather than under m_uipos, so it sits outside the
        // m_uipos subtree.
        m_WinHeadBG = this.gameObject.transform.FindChild("m_WinHeadBG").gameObject;
        m_Label_VictoryTitle1 = this.gameObject.transform.FindChild("m_WinHeadBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
	}
}
