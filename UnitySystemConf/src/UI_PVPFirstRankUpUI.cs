/*
 * Caches nine nodes under m_uipos in public fields, plus m_uipos itself. The effect positions,
 * reward position and buttons are kept as GameObjects and the two rank labels as UILabel
 * components.
 */
using UnityEngine;

public class UI_PVPFirstRankUpUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public UILabel m_Label_PVPRank ;
        public GameObject m_effectpos1 ;
        public GameObject m_effectpos2 ;
        public GameObject m_effectpostitle ;
        public UILabel m_Label_UpPVPRank ;
        public GameObject m_RewardIconPos ;
        public GameObject m_Button_Confirm ;
        public GameObject m_GameObject_effpos ;
        public GameObject m_Button_Share ;
	
	public override void InitView()
	{
		// A null or destroyed root skips all lookups.
		if(gameObject == null) return;
		
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_Label_PVPRank = gameObject.transform.FindChild("m_uipos/m_Label_PVPRank").GetComponent<UILabel>();
				// The three effect-position nodes sit under uiposbg, which has no field of its
				// own.
				m_effectpos1 = gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpos1").gameObject;
				m_effectpos2 = gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpos2").gameObject;
				m_effectpostitle = gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpostitle").gameObject;
				m_Label_UpPVPRank = gameObject.transform.FindChild("m_uipos/m_Label_UpPVPRank").GetComponent<UILabel>();
				// GameObject_Reward is likewise only a path step toward m_RewardIconPos.
				m_RewardIconPos = gameObject.transform.FindChild("m_uipos/GameObject_Reward/m_RewardIconPos").gameObject;
				m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
				m_GameObject_effpos = gameObject.transform.FindChild("m_uipos/m_GameObject_effpos").gameObject;
				m_Button_Share = gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
	}
	
}
