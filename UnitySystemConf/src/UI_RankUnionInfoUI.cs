/*
 * Binds a union rank entry's prefab nodes to fields: InitView finds m_uipos under this GameObject,
 * then the icon and frame sprites, the level, name and rank labels and the background node beneath
 * it. It returns early if the GameObject is null or destroyed.
 */
using UnityEngine;

public class UI_RankUnionInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_UnionIcon;
	public UISprite m_Sprite_UnionFrame;
	public UILabel m_Label_UnionLvNum;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_RankNum;
	public GameObject m_GameObject_Bg;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_UnionIcon = m_uipos.transform.FindChild("UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
		m_Sprite_UnionFrame = m_uipos.transform.FindChild("UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
		m_Label_UnionLvNum = m_uipos.transform.FindChild("m_Label_UnionLvNum").GetComponent<UILabel>();
		m_Label_UnionName = m_uipos.transform.FindChild("m_Label_UnionName").GetComponent<UILabel>();
		m_Label_RankNum = m_uipos.transform.FindChild("GameObject_RankNum/m_Label_RankNum").GetComponent<UILabel>();
		m_GameObject_Bg = m_uipos.transform.FindChild("m_GameObject_Bg").gameObject;
		
	}
}
