/*
 * InitView binds three nodes of a rank-list prefab, the root, background sprite and name label, to
 * public fields, leaving them null without a root.
 */
using UnityEngine;

public class UI_RankListInfo_SpringHuntingUI : UIScriptInfo
{
	public override void InitView()
	{
		if ( gameObject == null )
		return ;
		
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
		m_Label_Name = gameObject.transform.FindChild("m_uipos/PlayerName/m_Label_Name").GetComponent<UILabel>();
	}
	
	public GameObject m_uipos;
	public UISprite m_Sprite_BG;
	public UILabel m_Label_Name;
	
}
