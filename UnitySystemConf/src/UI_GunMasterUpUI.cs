/*
 * Binds the widgets of a prefab to public fields in InitView: a confirm button, a title, current
 * and next rows, and three effect position nodes. Lookups run top to bottom from the root and stop
 * early only when gameObject itself is null.
 */
using UnityEngine;
    public class UI_GunMasterUpUI : UIScriptInfo
    {
	    public UnityEngine.GameObject m_Button_Confirm;
	    public UISprite m_Background_Confirm;
	    public UILabel m_Label_Confirm;
	    public UnityEngine.GameObject m_uipos;
	    public UILabel m_Label_Title1;
	    public UISprite m_Sprite_Titlebg2;
	    public UnityEngine.GameObject m_CurPro;
	    public UILabel m_Label_CurProTitle;
	    public UILabel m_Label_CurProNum;
	    public UILabel m_Label_NextProTitle;
	    public UILabel m_Label_NextProNum;
	    public UnityEngine.GameObject m_effectpos1;
	    public UnityEngine.GameObject m_effectpos2;
	    public UnityEngine.GameObject m_effectpostitle;

	    public override void InitView()
	    {
		    if(gameObject == null)
		    {
			    return;
		    }
		    // The confirm button and its two children sit directly under the root, outside
		    // m_uipos, unlike in UI_GetItemUI and UI_GetItemNewUI, where it sits under m_uipos.
		    m_Button_Confirm = gameObject.transform.FindChild("m_Button_Confirm").gameObject;
		    m_Background_Confirm = gameObject.transform.FindChild("m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		    m_Label_Confirm = gameObject.transform.FindChild("m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		    m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		    m_Label_Title1 = gameObject.transform.FindChild("m_uipos/m_Label_Title1").GetComponent<UILabel>();
		    // The title background sprite is a child of the title label's node, so it follows that
		    // node's transform.
		    m_Sprite_Titlebg2 = gameObject.transform.FindChild("m_uipos/m_Label_Title1/m_Sprite_Titlebg2").GetComponent<UISprite>();
		    m_CurPro = gameObject.transform.FindChild("m_uipos/m_CurPro").gameObject;
		    m_Label_CurProTitle = gameObject.transform.FindChild("m_uipos/m_CurPro/m_Label_CurProTitle").GetComponent<UILabel>();
		    m_Label_CurProNum = gameObject.transform.FindChild("m_uipos/m_CurPro/m_Label_CurProNum").GetComponent<UILabel>();
		    // The next-row labels are reached through NextPro, a node without its own field.
		    m_Label_NextProTitle = gameObject.transform.FindChild("m_uipos/NextPro/m_Label_NextProTitle").GetComponent<UILabel>();
		    m_Label_NextProNum = gameObject.transform.FindChild("m_uipos/NextPro/m_Label_NextProNum").GetComponent<UILabel>();
		    // The three effect nodes share the uiposbg parent and are stored as GameObjects only.
		    m_effectpos1 = gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpos1").gameObject;
		    m_effectpos2 = gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpos2").gameObject;
		    m_effectpostitle = gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpostitle").gameObject;
	    }
    }
