/*
 * Binds an info panel whose widgets all hang under GameObject_pos. Every path in InitView shares
 * that prefix, so renaming or moving that node breaks every lookup. The grouping nodes
 * RewardTitle, GameObject_MonsterDiffType and InfoTitle are only path steps and get no field.
 */
using UnityEngine;

public class UI_EctypeNoManLandInfoUI : UIScriptInfo {
	
	
	


	public UISprite m_Sprite_ModelRot						;      // 模型旋转
	public GameObject m_Close								;      // 关闭详细信息
	public UILabel m_Label_AddValueProperty					;
	public GameObject m_RewardItemPos						;
	public GameObject m_Enter								;      // 进入副本
	public UILabel m_Label_EctypeName						;
	public UILabel m_Label_MonsterLv						;
	public UILabel m_Label_MonsterDiffType1					;
	public UILabel m_Label_MonsterDiffType2					;
	public UILabel m_Label_MonsterDiffType3					;
	public UILabel m_Label_KillScore						;
	public UILabel m_Label_Descript							;
	public GameObject m_GameObject_ModelPos					;
	


	public override void InitView() {
		if(gameObject == null) { return; }

		// Lookups run in the order written, and the first path with no match throws, leaving every
		// later field unset.
		m_Sprite_ModelRot 						= gameObject.transform.FindChild("GameObject_pos/m_Sprite_ModelRot").GetComponent<UISprite>();
		m_Close 								= gameObject.transform.FindChild("GameObject_pos/m_Close").gameObject;
		m_Label_AddValueProperty 				= gameObject.transform.FindChild("GameObject_pos/m_Label_AddValueProperty").GetComponent<UILabel>();
		m_RewardItemPos 						= gameObject.transform.FindChild("GameObject_pos/RewardTitle/m_RewardItemPos").gameObject;
		m_Enter 								= gameObject.transform.FindChild("GameObject_pos/m_Enter").gameObject;
		m_Label_EctypeName 						= gameObject.transform.FindChild("GameObject_pos/m_Label_EctypeName").GetComponent<UILabel>();
		m_Label_MonsterLv 						= gameObject.transform.FindChild("GameObject_pos/m_Label_MonsterLv").GetComponent<UILabel>();
		// The three type labels are separate fields numbered 1 to 3 under one parent. Code that
		// fills them from a list has to pick each one by name, and a list longer than three has no
		// fourth label to use.
		m_Label_MonsterDiffType1 				= gameObject.transform.FindChild("GameObject_pos/GameObject_MonsterDiffType/m_Label_MonsterDiffType1").GetComponent<UILabel>();
		m_Label_MonsterDiffType2 				= gameObject.transform.FindChild("GameObject_pos/GameObject_MonsterDiffType/m_Label_MonsterDiffType2").GetComponent<UILabel>();
		m_Label_MonsterDiffType3 				= gameObject.transform.FindChild("GameObject_pos/GameObject_MonsterDiffType/m_Label_MonsterDiffType3").GetComponent<UILabel>();
		m_Label_KillScore 						= gameObject.transform.FindChild("GameObject_pos/m_Label_KillScore").GetComponent<UILabel>();
		m_Label_Descript 						= gameObject.transform.FindChild("GameObject_pos/InfoTitle/m_Label_Descript").GetComponent<UILabel>();
		m_GameObject_ModelPos 					= gameObject.transform.FindChild("GameObject_pos/m_GameObject_ModelPos").gameObject;
	}

}
