/*
 * Binds this UIScriptInfo view's single label, found as a direct child of the root, in InitView.
 */
using UnityEngine;
public class UI_BatiActiveTextUI : UIScriptInfo {
	public UILabel m_Label_BatiActive;
	public override void InitView(){
		if(null == gameObject)
			return;
		m_Label_BatiActive = gameObject.transform.FindChild("m_Label_BatiActive").GetComponent<UILabel>();
	}
}
