/*
 * Gathers references to one screen's objects and widgets into public fields, so other code can use
 * them without searching the hierarchy. InitView resolves a fixed list of slash-separated paths
 * relative to the root object, each starting at the child m_uipos. For each path it stores either
 * the GameObject found or its UISprite or UILabel component.
 */
using UnityEngine;

public class UI_NewServerActivityUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public GameObject m_TopTitle ;
        public GameObject m_Button_close ;
        public UISprite m_Sprite_TopBG ;
        public UILabel m_Label_bg1 ;
        public UISprite m_Sprite_bg2 ;
        public UISprite m_Sprite_bg4 ;
        public GameObject m_RewardBox ;
        public GameObject m_Panel ;
        public UISprite m_Sprite_bg ;
        public UILabel m_Label_Dec1 ;
        public GameObject m_GameObject_ButtonPos ;
        public GameObject m_Panel_Label ;
        public GameObject m_Button_ActInfo ;
        public UISprite m_Background_ActInfo ;
        public UILabel m_Label_ActInfo ;
        public UISprite m_Sprite_Point ;
        public UISprite m_Sprite_SelOn ;
        public UILabel m_Label_Countdown ;
        public UILabel m_Label_count ;
        public UILabel m_Label_num ;
        public UISprite m_Sprite_diamond1 ;
	
	/// <summary>
	/// Lookups run top to bottom. Each path spells out every node from m_uipos down, so a node
	/// renamed or moved in the hierarchy must be changed in the string here too.
	/// </summary>
	public override void InitView()
	{
		// Unity's null test is also true for a destroyed object. Returning here leaves every field
		// as it was.
		if(gameObject == null) return;
		
				// If a path finds no node, the lookup gives null and the following .gameObject or
				// GetComponent call throws. That stops the method and leaves the remaining fields
				// unassigned.
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
				m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
				m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
				// GameObject_bg is only a grouping node on the way to these three widgets and has
				// no field, so renaming it means editing three paths.
				m_Label_bg1 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Label_bg1").GetComponent<UILabel>();
				m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg2").GetComponent<UISprite>();
				m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>();
				m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
				m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
				m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
				m_Label_Dec1 = gameObject.transform.FindChild("m_uipos/m_Label_Dec1").GetComponent<UILabel>();
				m_GameObject_ButtonPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos").gameObject;
				m_Panel_Label = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label").gameObject;
				// m_Button_ActInfo and the four widgets below it share this four-node prefix, so
				// moving the button means editing five strings.
				m_Button_ActInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo").gameObject;
				m_Background_ActInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Background_ActInfo").GetComponent<UISprite>();
				m_Label_ActInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Label_ActInfo").GetComponent<UILabel>();
				m_Sprite_Point = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Sprite_Point").GetComponent<UISprite>();
				m_Sprite_SelOn = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Panel_Label/m_Button_ActInfo/m_Sprite_SelOn").GetComponent<UISprite>();
				m_Label_Countdown = gameObject.transform.FindChild("m_uipos/m_Label_Countdown").GetComponent<UILabel>();
				m_Label_count = gameObject.transform.FindChild("m_uipos/m_Label_count").GetComponent<UILabel>();
				m_Label_num = gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
				m_Sprite_diamond1 = gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
	}
	
}
