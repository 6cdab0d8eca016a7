/*
 * Looks up the widgets under m_uipos and stores them in public fields. These are a label and a
 * UITexture from each of the Activity and Updata branches, a background sprite under NoticeBG, a
 * close button and two nodes under tog.
 */
using UnityEngine;

public class UI_NoticeUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public UISprite m_Sprite_BlackBG ;
        public UILabel m_Label_ActText ;
        public UITexture m_actTxture ;
        public UILabel m_Label_UpdataText ;
        public UITexture m_updateTxture ;
        public GameObject m_Button_Close ;
        public GameObject m_tog_Act ;
        public GameObject m_tog_Updata ;
	
	public override void InitView()
	{
		// A null or destroyed root skips every lookup and leaves the fields unset.
		if(gameObject == null) return;
		
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_Sprite_BlackBG = gameObject.transform.FindChild("m_uipos/NoticeBG/m_Sprite_BlackBG").GetComponent<UISprite>();
				// Each label sits one level deeper than its texture, inside its own text-panel
				// node, so the two paths in a branch differ in depth.
				m_Label_ActText = gameObject.transform.FindChild("m_uipos/Activity/ActTextPanel/m_Label_ActText").GetComponent<UILabel>();
				m_actTxture = gameObject.transform.FindChild("m_uipos/Activity/m_actTxture").GetComponent<UITexture>();
				m_Label_UpdataText = gameObject.transform.FindChild("m_uipos/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent<UILabel>();
				m_updateTxture = gameObject.transform.FindChild("m_uipos/Updata/m_updateTxture").GetComponent<UITexture>();
				m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
				m_tog_Act = gameObject.transform.FindChild("m_uipos/tog/m_tog_Act").gameObject;
				m_tog_Updata = gameObject.transform.FindChild("m_uipos/tog/m_tog_Updata").gameObject;
	}
	
}
