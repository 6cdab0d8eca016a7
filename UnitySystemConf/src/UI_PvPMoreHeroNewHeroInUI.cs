/*
 * InitView finds three children under GameObject_pos and caches them in public fields: the m_Pos
 * container, its m_Label_text label, and the separate m_TargetPos object.
 */
using UnityEngine;

public class UI_PvPMoreHeroNewHeroInUI : UIScriptInfo
{
	public GameObject m_Pos;
	public UILabel m_Label_text;
	public GameObject m_TargetPos;

	public UI_PvPMoreHeroNewHeroInUI () {}
	public override void InitView()
	{
		if (gameObject == null) {
			return;
		}
		m_Pos = gameObject.transform.FindChild("GameObject_pos/m_Pos").gameObject;
		m_Label_text = gameObject.transform.FindChild("GameObject_pos/m_Pos/m_Label_text").GetComponent<UILabel>();
		m_TargetPos = gameObject.transform.FindChild("GameObject_pos/m_TargetPos").gameObject;
	}
}
