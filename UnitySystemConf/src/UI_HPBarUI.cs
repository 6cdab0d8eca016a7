/*
 * Binds a slider, its background and foreground sprites, and two labels, all found under the
 * m_HPBar node of the root gameObject. InitView must run before the fields are read, and a missing
 * node throws.
 */
using UnityEngine;

public class UI_HPBarUI : UIScriptInfo {
	public UISlider m_HPBar;
	public UISprite m_Background_HPBar;
	public UISprite m_Foreground_HPBar;
	public UILabel m_Label_name;
	public UILabel m_Label_lv;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_HPBar = gameObject.transform.FindChild("m_HPBar").GetComponent<UISlider>();
		m_Background_HPBar = gameObject.transform.FindChild("m_HPBar/m_Background_HPBar").GetComponent<UISprite>();
		m_Foreground_HPBar = gameObject.transform.FindChild("m_HPBar/m_Foreground_HPBar").GetComponent<UISprite>();
		m_Label_name = gameObject.transform.FindChild("m_HPBar/m_Label_name").GetComponent<UILabel>();
		m_Label_lv = gameObject.transform.FindChild("m_HPBar/m_Label_lv").GetComponent<UILabel>();
	}


}
