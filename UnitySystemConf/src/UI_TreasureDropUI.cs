/*
 * Binds the fields of a treasure drop panel to named children when InitView runs. The confirm
 * button and its background and label sit at the root. Everything else sits under m_uipos: the
 * light sprite, two title labels, an item icon position and icon sprite, the treasure name, a
 * black background and three effect position objects. Each lookup uses a full path from this
 * object's transform, so the order of the lines has no effect.
 */
using UnityEngine;

public class UI_TreasureDropUI : UIScriptInfo
{
	public GameObject m_Button_Confirm;
	
	public UISprite m_Background_Confirm;
	
	public UILabel m_Label_Confirm;
	
	public GameObject m_uipos;
	
	public UISprite m_Sprite_Light;
	
	public UILabel m_Label_Title1;
	
	public UILabel m_Label_Title2;
	
	public GameObject m_ItemIconPos;
	
	public GameObject m_TreasureDrop;
	
	public UILabel m_Label_TreasureName;
	
	public GameObject m_effectpostitle;
	
	public GameObject m_effectposfire;
	
	public GameObject m_effectposcircle;
	
	public UISprite m_BlackBG;
	
	public UISprite m_ItemIconPic;
	
	public override void InitView ()
	{
		// Unity's == also reports a destroyed object as null, so no lookup runs on a torn-down
		// view.
		if (gameObject == null)
			return;
		// FindChild returns null for a missing path, and the .gameObject or GetComponent call that
		// follows then throws. Every later field stays unassigned.
		m_Button_Confirm = gameObject.transform.FindChild ("m_Button_Confirm").gameObject;
		m_Background_Confirm = gameObject.transform.FindChild ("m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite> ();
		m_Label_Confirm = gameObject.transform.FindChild ("m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel> ();
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Sprite_Light = gameObject.transform.FindChild ("m_uipos/m_Sprite_Light").GetComponent<UISprite> ();
		m_Label_Title1 = gameObject.transform.FindChild ("m_uipos/m_Label_Title1").GetComponent<UILabel> ();
		m_Label_Title2 = gameObject.transform.FindChild ("m_uipos/m_Label_Title2").GetComponent<UILabel> ();
		m_ItemIconPos = gameObject.transform.FindChild ("m_uipos/m_ItemIconPos").gameObject;
		m_TreasureDrop = gameObject.transform.FindChild ("m_uipos/m_TreasureDrop").gameObject;
		m_Label_TreasureName = gameObject.transform.FindChild ("m_uipos/m_TreasureDrop/m_Label_TreasureName").GetComponent<UILabel> ();
		// These three lookups go through an uiposbg node that has no field of its own. Renaming or
		// moving that node breaks all three.
		m_effectpostitle = gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectpostitle").gameObject;
		m_effectposfire = gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectposfire").gameObject;
		m_effectposcircle = gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectposcircle").gameObject;
		m_BlackBG = gameObject.transform.FindChild ("m_uipos/m_BlackBG").GetComponent<UISprite> ();
		m_ItemIconPic = gameObject.transform.FindChild ("m_uipos/m_ItemIconPic").GetComponent<UISprite> ();
	}
}
