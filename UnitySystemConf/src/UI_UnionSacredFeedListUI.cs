/*
 * InitView resolves the four widgets of a list panel by path under the root. m_Label_SFDec is
 * nested inside m_SFList, and the close button is kept as a bare GameObject rather than a
 * component.
 */
using UnityEngine;
using LuaInterface;

public class UI_UnionSacredFeedListUI : UIScriptInfo
{
	public GameObject m_uipos_SacredFeedList;
	public GameObject m_SFList;
	public UILabel m_Label_SFDec;
	public GameObject m_Button_CloseSFL;

	public override void InitView()
	{
		if(this.gameObject == null)
		{
			return ;
		}
		
		this.m_uipos_SacredFeedList = this.gameObject.transform.FindChild("m_uipos_SacredFeedList").gameObject;
		this.m_SFList = this.gameObject.transform.FindChild("m_uipos_SacredFeedList/m_SFList").gameObject;
		this.m_Label_SFDec = this.gameObject.transform.FindChild("m_uipos_SacredFeedList/m_SFList/m_Label_SFDec").GetComponent<UILabel>();
		this.m_Button_CloseSFL = this.gameObject.transform.FindChild("m_uipos_SacredFeedList/m_Button_CloseSFL").gameObject;
	}
	
	
}
