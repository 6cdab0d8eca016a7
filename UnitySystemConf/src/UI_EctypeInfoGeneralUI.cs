/*
 * Binds widgets spread across several grouping nodes (BGs, Introduce, EnemyTitle, RewardTitle)
 * that are never stored. It also binds the close and enter objects and the title label found at
 * the root. No m_uipos container is used, so no single parent toggles the whole panel.
 */
using UnityEngine;

public class UI_EctypeInfoGeneralUI : UIScriptInfo {
	
	
	
	public UISprite m_Sprite_TopBG							;
	public GameObject m_Close								;
	public UILabel m_Label_Descript							;
	public GameObject m_EnemyLineup							;
	public GameObject m_RewardItem							;
	public GameObject m_Enter								;
	public UILabel m_Label_Title							;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_Sprite_TopBG 							= gameObject.transform.FindChild("BGs/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Close 								= gameObject.transform.FindChild("m_Close").gameObject;
		m_Label_Descript 						= gameObject.transform.FindChild("Introduce/m_Label_Descript").GetComponent<UILabel>();
		m_EnemyLineup 							= gameObject.transform.FindChild("EnemyTitle/m_EnemyLineup").gameObject;
		m_RewardItem 							= gameObject.transform.FindChild("RewardTitle/m_RewardItem").gameObject;
		m_Enter 								= gameObject.transform.FindChild("m_Enter").gameObject;
		m_Label_Title 							= gameObject.transform.FindChild("m_Label_Title").GetComponent<UILabel>();
	}

}
