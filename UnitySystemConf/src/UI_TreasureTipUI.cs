/*
 * Binds a tip panel's m_uipos object and its one label, found by path under this object's
 * transform when InitView runs.
 */
using UnityEngine;

public class UI_TreasureTipUI : UIScriptInfo
{
    public GameObject m_uipos;
	
	public UILabel m_Label_TreasureAddDec;
	
	public override void InitView ()
	{
		// A destroyed or absent object also compares equal to null, so neither lookup runs.
		if (gameObject == null)
			return;
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Label_TreasureAddDec = gameObject.transform.FindChild ("m_uipos/m_Label_TreasureAddDec").GetComponent<UILabel> ();
	}
}
