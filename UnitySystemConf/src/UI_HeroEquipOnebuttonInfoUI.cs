/*
 * Caches a small confirm panel's widgets in public fields by looking up fixed child paths under
 * m_UI_pos in InitView, keeping nodes as GameObject and labels or sprites as components. InitView
 * must run before the fields are read, and a missing path throws partway through, leaving the
 * later fields unassigned.
 */
using UnityEngine;
public class UI_HeroEquipOnebuttonInfoUI : UIScriptInfo
{
	public GameObject m_UI_pos;
	
	public GameObject m_Button_close;
	
	public GameObject m_Button_Confirm;
	
	public UISprite m_Background_Confirm;
	
	public UILabel m_Label_Confirm;
	
	public GameObject m_ItemIcon_List;
	
	public UISprite m_Sprite_title;
	
	public UISprite m_Sprite_bgblack;
	
	public UILabel m_Label_titletext;
	
	public UILabel m_Label_textbg1;
	
	/// <summary>
	/// Typed GameObject despite the Sprite in its name; the gold label beneath it is cached in
	/// m_Labell_NeedGold.
	/// </summary>
	public GameObject m_Sprite_SellGold;
	
	public UILabel m_Labell_NeedGold;
	
	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}
		m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject;
		m_Button_close = gameObject.transform.FindChild("m_UI_pos/m_Button_close").gameObject;
		m_Button_Confirm = gameObject.transform.FindChild("m_UI_pos/m_Button_Confirm").gameObject;
		m_Background_Confirm = gameObject.transform.FindChild("m_UI_pos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = gameObject.transform.FindChild("m_UI_pos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_ItemIcon_List = gameObject.transform.FindChild("m_UI_pos/m_ItemIcon_List").gameObject;
		// The title and black background come from GameObject_bgm and the text labels from
		// Sprite_bgpos; neither wrapper node is cached.
		m_Sprite_title = gameObject.transform.FindChild("m_UI_pos/GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_UI_pos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_titletext = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Label_titletext").GetComponent<UILabel>();
		m_Label_textbg1 = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Label_textbg1").GetComponent<UILabel>();
		m_Sprite_SellGold = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_SellGold").gameObject;
		m_Labell_NeedGold = gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_SellGold/m_Labell_NeedGold").GetComponent<UILabel>();
	}
}
