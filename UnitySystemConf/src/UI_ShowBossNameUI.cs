/*
 * Caches the boss name label, its shadow label and two effect anchor nodes, all children of
 * m_uipos, using FindChild paths from the root; InitView does nothing when the root gameObject is
 * null.
 */
using UnityEngine;

public class UI_ShowBossNameUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_BossName;
	public UILabel m_Label_BossNameShadow;
	public GameObject m_UI_effect_pos1;
	public GameObject m_UI_effect_pos2;

	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_BossName = gameObject.transform.FindChild("m_uipos/m_Label_BossName").GetComponent<UILabel>();
		m_Label_BossNameShadow = gameObject.transform.FindChild("m_uipos/m_Label_BossNameShadow").GetComponent<UILabel>();
		m_UI_effect_pos1 = gameObject.transform.FindChild("m_uipos/m_UI_effect_pos1").gameObject;
		m_UI_effect_pos2 = gameObject.transform.FindChild("m_uipos/m_UI_effect_pos2").gameObject;
	}
}
