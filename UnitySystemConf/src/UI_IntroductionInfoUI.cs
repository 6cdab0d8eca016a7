/*
 * Binds an introduction info panel: InitView finds m_uipos and eight nodes directly beneath it,
 * and stores each one either as a GameObject or as its UISprite or UILabel component for other
 * code to fill in.
 */
using UnityEngine;

public class UI_IntroductionInfoUI:UIScriptInfo{

	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_MyDan;
	public UILabel m_Label_PvP1;
	public UILabel m_Label_PvP2;
	public UnityEngine.GameObject m_Reward1;
	public UnityEngine.GameObject m_Reward2;
	public UILabel m_Label_Rank;
	public UILabel m_Label_RankNum;
	public UILabel m_Label_RankReward;

	public override void InitView(){
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject .transform .FindChild ("m_uipos").gameObject;
		m_Sprite_MyDan = gameObject .transform .FindChild ("m_uipos/m_Sprite_MyDan").GetComponent<UISprite>();
		m_Label_PvP1 = gameObject .transform .FindChild ("m_uipos/m_Label_PvP1").GetComponent<UILabel>();
		m_Label_PvP2 = gameObject .transform .FindChild ("m_uipos/m_Label_PvP2").GetComponent<UILabel>();
		// m_Reward1 and m_Reward2 are kept as plain GameObjects, so nothing beneath them is bound
		// here.
		m_Reward1 = gameObject .transform .FindChild ("m_uipos/m_Reward1").gameObject;
		m_Reward2 = gameObject .transform .FindChild ("m_uipos/m_Reward2").gameObject;
		m_Label_Rank = gameObject .transform .FindChild ("m_uipos/m_Label_Rank").GetComponent<UILabel>();
		m_Label_RankNum = gameObject .transform .FindChild ("m_uipos/m_Label_RankNum").GetComponent<UILabel>();
		m_Label_RankReward = gameObject .transform .FindChild ("m_uipos/m_Label_RankReward").GetComponent<UILabel>();
	}
}
