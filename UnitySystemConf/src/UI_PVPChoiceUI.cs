/*
 * Resolves a screen's widgets from three subtrees of m_uipos into public fields:
 * m_GameObject_PVPTypeRank, m_Button_PVP and m_GameObject_PVPTypeMoreHero. Three more widgets are
 * direct children of m_uipos. Each lookup walks a slash-separated path from the root object. It
 * keeps either the GameObject or its first UISprite or UILabel component.
 */
using UnityEngine;

public class UI_PVPChoiceUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public UISprite m_Sprite_cup ;
        public GameObject m_GameObject_PVPTypeRank ;
        public UILabel m_Label_Rank ;
        public UILabel m_Label_RankNum ;
        public GameObject m_GameObject_FirstPlayer ;
        public UILabel m_Label_FirstPlayer ;
        public GameObject m_Button_Help ;
        public UISprite m_Sprite_shadow1 ;
        public UISprite m_Sprite_shadow2 ;
        public GameObject m_GameObject_LastTime ;
        public UILabel m_Label_LastTime ;
        public GameObject m_Button_PVP ;
        public UISprite m_Sprite_PVPRedPoint ;
        public GameObject m_GameObject_PVPTypeMoreHero ;
        public UILabel m_Label_LastTimePvpMoreHero ;
        public UILabel m_Label_LvLimit ;
        public UILabel m_Label_LastTimePvpMoreHeroText ;
        public GameObject m_GameObject_DoubleMark ;
        public UILabel m_Label_ComingSoon ;
        public UILabel m_Label_PVPmoreTroop ;
	
	public override void InitView()
	{
		// Returning on a null or destroyed root leaves every field unassigned.
		if(gameObject == null) return;
		
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_Sprite_cup = gameObject.transform.FindChild("m_uipos/m_Sprite_cup").GetComponent<UISprite>();
				m_GameObject_PVPTypeRank = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank").gameObject;
				// GameObject_Rank is a grouping node with no field of its own, so the two rank
				// labels depend on its name staying as written.
				m_Label_Rank = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_Rank/m_Label_Rank").GetComponent<UILabel>();
				m_Label_RankNum = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_Rank/m_Label_RankNum").GetComponent<UILabel>();
				m_GameObject_FirstPlayer = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_FirstPlayer").gameObject;
				m_Label_FirstPlayer = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_FirstPlayer/m_Label_FirstPlayer").GetComponent<UILabel>();
				m_Button_Help = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_Button_Help").gameObject;
				// Both shadow sprites sit under a GameObject_bg node inside
				// m_GameObject_PVPTypeRank, which is a different node from any background
				// elsewhere.
				m_Sprite_shadow1 = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_bg/m_Sprite_shadow1").GetComponent<UISprite>();
				m_Sprite_shadow2 = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_bg/m_Sprite_shadow2").GetComponent<UISprite>();
				m_GameObject_LastTime = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_LastTime").gameObject;
				// A missing node on this or any later path throws when .gameObject or GetComponent
				// is called on the null result. Fields from here down then stay unset.
				m_Label_LastTime = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_LastTime/m_Label_LastTime").GetComponent<UILabel>();
				m_Button_PVP = gameObject.transform.FindChild("m_uipos/m_Button_PVP").gameObject;
				// The red-point sprite is a child of the button node, so it moves and hides
				// together with m_Button_PVP.
				m_Sprite_PVPRedPoint = gameObject.transform.FindChild("m_uipos/m_Button_PVP/m_Sprite_PVPRedPoint").GetComponent<UISprite>();
				m_GameObject_PVPTypeMoreHero = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero").gameObject;
				// The three labels on this line and the next two all live under
				// m_GameObject_PVPTypeMoreHero. Deactivating that node hides all of them at once.
				m_Label_LastTimePvpMoreHero = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero/m_Label_LastTimePvpMoreHero").GetComponent<UILabel>();
				m_Label_LvLimit = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero/m_Label_LvLimit").GetComponent<UILabel>();
				m_Label_LastTimePvpMoreHeroText = gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero/m_Label_LastTimePvpMoreHeroText").GetComponent<UILabel>();
				m_GameObject_DoubleMark = gameObject.transform.FindChild("m_uipos/m_GameObject_DoubleMark").gameObject;
				m_Label_ComingSoon = gameObject.transform.FindChild("m_uipos/m_Label_ComingSoon").GetComponent<UILabel>();
				m_Label_PVPmoreTroop = gameObject.transform.FindChild("m_uipos/m_Label_PVPmoreTroop").GetComponent<UILabel>();
	}
	
}
