/*
 * InitView caches three title groups under m_uipos: m_Title1, m_Title2 and m_TitleLowQuality, each
 * a GameObject paired with the UILabel on its child. Lookups start at the root transform, so every
 * named node must exist, and a null root skips all of them.
 */
using UnityEngine;

public class UI_ShowSkillNameUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Title1;
	public UILabel m_Label_ShowSkillName;
	public GameObject m_Title2;
	public UILabel m_Label_ShowSkillName2;
	public GameObject m_TitleLowQuality;
	public UILabel m_Label_ShowSkillName_LQ;

	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Title1 = gameObject.transform.FindChild("m_uipos/m_Title1").gameObject;
		m_Label_ShowSkillName = gameObject.transform.FindChild("m_uipos/m_Title1/m_Label_ShowSkillName").GetComponent<UILabel>();
		m_Title2 = gameObject.transform.FindChild("m_uipos/m_Title2").gameObject;
		m_Label_ShowSkillName2 = gameObject.transform.FindChild("m_uipos/m_Title2/m_Label_ShowSkillName2").GetComponent<UILabel>();
		m_TitleLowQuality = gameObject.transform.FindChild("m_uipos/m_TitleLowQuality").gameObject;
		m_Label_ShowSkillName_LQ = gameObject.transform.FindChild("m_uipos/m_TitleLowQuality/m_Label_ShowSkillName_LQ").GetComponent<UILabel>();
	}
}
