/*
 * Binds a ranking and reward panel: InitView resolves a close button, a ranking area, a block for
 * the player's own score and rank, a reward area, and two buttons with labels. The ranking area
 * nests m_GameObject_RankMain, m_GameObject_Rank and a single row object, m_RankSigle, whose four
 * labels are bound as well. Only that one row is referenced here. The reward area nests four
 * levels deep and ends in one position object and three number labels.
 */
using UnityEngine;

public class UI_EctypeNoManLandRankRewardUI : UIScriptInfo {
	
	
	
	public GameObject m_uipos									;
	public GameObject m_Button_Close						;
	public GameObject m_GameObject_RankMain					;
	public GameObject m_GameObject_Rank						;
	/// <summary>
	/// m_RankSigle is one row, and the four label fields belong to that row only. If more rows are
	/// made by copying it, the copies' labels are not tracked by these fields.
	/// </summary>
	public GameObject m_RankSigle							;
	public UILabel m_Label_PersonName						;
	public UILabel m_Label_PersonLvNum						;
	public UILabel m_Label_PersonScore						;
	public UILabel m_Label_UnionPersonRankNum				;
	public GameObject m_GameObject_Myself					;
	public UILabel m_Label_MyScore							;
	public UILabel m_Label_MyRank							;
	public UILabel m_Label_ChagneRankingRewardText			;
	public GameObject m_GameObject_RankMainRewardPos		;
	public GameObject m_GameObject_RankMainReward			;
	public GameObject m_GameObject_RankMainRewardView		;
	public GameObject m_GameObject_RankMainRewardPos1		;
	public UILabel m_Label_RankMainRewardNum1				;
	public UILabel m_Label_RankMainRewardNum				;
	public UILabel m_Label_RankMainRewardNum2				;
	public GameObject m_Button_RankList						;
	public UILabel m_Label_RankList							;
	public GameObject m_Button_RewardList					;
	public UILabel m_Label_RewardList						;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Close 							= gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_GameObject_RankMain 					= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain").gameObject;
		m_GameObject_Rank 						= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank").gameObject;
		m_RankSigle 							= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle").gameObject;
		m_Label_PersonName 						= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_PersonName").GetComponent<UILabel>();
		m_Label_PersonLvNum 					= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_PersonLvNum").GetComponent<UILabel>();
		m_Label_PersonScore 					= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_PersonScore").GetComponent<UILabel>();
		m_Label_UnionPersonRankNum 				= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMain/m_GameObject_Rank/m_RankSigle/m_Label_UnionPersonRankNum").GetComponent<UILabel>();
		// m_GameObject_Myself sits beside m_GameObject_RankMain under m_uipos, so deactivating the
		// ranking area leaves these two labels visible.
		m_GameObject_Myself 					= gameObject.transform.FindChild("m_uipos/m_GameObject_Myself").gameObject;
		m_Label_MyScore 						= gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_MyScore").GetComponent<UILabel>();
		m_Label_MyRank 							= gameObject.transform.FindChild("m_uipos/m_GameObject_Myself/m_Label_MyRank").GetComponent<UILabel>();
		m_Label_ChagneRankingRewardText 		= gameObject.transform.FindChild("m_uipos/m_Label_ChagneRankingRewardText").GetComponent<UILabel>();
		m_GameObject_RankMainRewardPos 			= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos").gameObject;
		m_GameObject_RankMainReward 			= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward").gameObject;
		// Each reward lookup repeats the full nested path. Renaming
		// m_GameObject_RankMainRewardPos, m_GameObject_RankMainReward or
		// m_GameObject_RankMainRewardView therefore breaks every lookup below it.
		m_GameObject_RankMainRewardView 		= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView").gameObject;
		m_GameObject_RankMainRewardPos1 		= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_GameObject_RankMainRewardPos1").gameObject;
		// The three number labels are bound in the order Num1, Num, Num2. All three share
		// m_GameObject_RankMainRewardView as their parent with the position object
		// m_GameObject_RankMainRewardPos1.
		m_Label_RankMainRewardNum1 				= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_Label_RankMainRewardNum1").GetComponent<UILabel>();
		m_Label_RankMainRewardNum 				= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_Label_RankMainRewardNum").GetComponent<UILabel>();
		m_Label_RankMainRewardNum2 				= gameObject.transform.FindChild("m_uipos/m_GameObject_RankMainRewardPos/m_GameObject_RankMainReward/m_GameObject_RankMainRewardView/m_Label_RankMainRewardNum2").GetComponent<UILabel>();
		// Both list buttons are searched from the root rather than under m_uipos, so deactivating
		// m_uipos leaves them active.
		m_Button_RankList 						= gameObject.transform.FindChild("m_Button_RankList").gameObject;
		m_Label_RankList 						= gameObject.transform.FindChild("m_Button_RankList/m_Label_RankList").GetComponent<UILabel>();
		m_Button_RewardList 					= gameObject.transform.FindChild("m_Button_RewardList").gameObject;
		m_Label_RewardList 						= gameObject.transform.FindChild("m_Button_RewardList/m_Label_RewardList").GetComponent<UILabel>();
	}
}
