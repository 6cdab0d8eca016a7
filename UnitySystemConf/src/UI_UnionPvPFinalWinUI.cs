/*
 * Binds the parts of a result panel to public fields in InitView. Every path here is resolved
 * under a child named uipos, which gets no field of its own.
 */
using UnityEngine;

public class UI_UnionPvPFinalWinUI : UIScriptInfo
{
	public GameObject m_uiposWin;
	public UILabel m_Label_PlayerName1;
	public UILabel m_Label_PlayerName2;
	public UILabel m_Label_PointScoreNum;
	public GameObject m_WinHeadBG;
	public UILabel m_Label_VictoryTitle1;
	public GameObject m_ButtoneOK;
	public UISprite m_Sprite_BG;
	public GameObject m_RewardPos;

public override void InitView()
{
	if (gameObject == null)
	{
		return;
	}
	// These paths start at uipos, not at m_uipos as in the other panels. If the prefab's top child
	// has the other name, the first lookup returns null and the method throws.
	m_uiposWin = gameObject.transform.FindChild("uipos/m_uiposWin").gameObject;
	m_Label_PlayerName1 = gameObject.transform.FindChild("uipos/m_uiposWin/m_Label_PlayerName1").GetComponent<UILabel>();
	m_Label_PlayerName2 = gameObject.transform.FindChild("uipos/m_uiposWin/m_Label_PlayerName2").GetComponent<UILabel>();
	m_Label_PointScoreNum = gameObject.transform.FindChild("uipos/m_uiposWin/m_Label_PointScoreNum").GetComponent<UILabel>();
	m_WinHeadBG = gameObject.transform.FindChild("uipos/m_uiposWin/m_WinHeadBG").gameObject;
	// The title label is inside m_WinHeadBG, so hiding that object also hides the title.
	m_Label_VictoryTitle1 = gameObject.transform.FindChild("uipos/m_uiposWin/m_WinHeadBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
	// The OK button, the background sprite and the reward position are siblings of m_uiposWin, so
	// hiding m_uiposWin leaves them visible.
	m_ButtoneOK = gameObject.transform.FindChild("uipos/m_ButtoneOK").gameObject;
	m_Sprite_BG = gameObject.transform.FindChild("uipos/m_Sprite_BG").GetComponent<UISprite>();
	m_RewardPos = gameObject.transform.FindChild("uipos/m_RewardPos").gameObject;
}
}
