/*
 * Fills public fields with the objects and widgets of one screen by walking slash-separated paths
 * from the root object, each starting at m_uipos. Most paths run through m_Anchor_BottomCenter, so
 * that node's name appears in fifteen of the strings. The last four paths point at nodes directly
 * under m_uipos.
 */
using UnityEngine;

public class UI_PVPEnterUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public GameObject m_TopTitle ;
        public GameObject m_Button_close ;
        public UISprite m_Sprite_topbg ;
        public GameObject m_Anchor_BottomCenter ;
        public GameObject m_GameObject_bg1 ;
        public UISprite m_Sprite_bgc1 ;
        public UISprite m_Sprite_bgc2 ;
        public GameObject m_GameObject_Title ;
        public UISprite m_Sprite_Title1 ;
        public UILabel m_Label_Title1 ;
        public UILabel m_Label_PVP_Season ;
        public UILabel m_Label_PVP_Lefttime ;
        public UISprite m_Sprite_Title2 ;
        public UILabel m_Label_Title2 ;
        public UISprite m_Sprite_Title3 ;
        public GameObject m_ChoiceBox ;
        public GameObject m_sPanel ;
        public UISprite m_Sprite_bg ;
        public UISprite m_Sprite_bgblack ;
        public GameObject m_Famous ;
        public UISprite m_Sprite_Famous ;
	
	public override void InitView()
	{
		// A null or destroyed root leaves every field untouched.
		if(gameObject == null) return;
		
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
				m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
				m_Sprite_topbg = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
				// Everything from here through m_sPanel is nested in this anchor node, and
				// renaming it means editing all of those paths.
				m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
				m_GameObject_bg1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1").gameObject;
				m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc1").GetComponent<UISprite>();
				m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc2").GetComponent<UISprite>();
				m_GameObject_Title = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title").gameObject;
				// GameObject_Title1, GameObject_Title2 and GameObject_Title3 are grouping nodes
				// without fields. Title1 holds four widgets, Title2 two and Title3 one.
				m_Sprite_Title1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Sprite_Title1").GetComponent<UISprite>();
				m_Label_Title1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_Title1").GetComponent<UILabel>();
				m_Label_PVP_Season = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_PVP_Season").GetComponent<UILabel>();
				m_Label_PVP_Lefttime = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_PVP_Lefttime").GetComponent<UILabel>();
				m_Sprite_Title2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Sprite_Title2").GetComponent<UISprite>();
				m_Label_Title2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Label_Title2").GetComponent<UILabel>();
				m_Sprite_Title3 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title3/m_Sprite_Title3").GetComponent<UISprite>();
				// m_sPanel is kept as a bare GameObject, one level under m_ChoiceBox.
				m_ChoiceBox = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox").gameObject;
				m_sPanel = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel").gameObject;
				// These four paths skip the anchor. If a node above fails to resolve, the throw
				// stops the method before these lines run.
				m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
				m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
				m_Famous = gameObject.transform.FindChild("m_uipos/m_Famous").gameObject;
				m_Sprite_Famous = gameObject.transform.FindChild("m_uipos/m_Famous/m_Sprite_Famous").GetComponent<UISprite>();
	}
	
}
