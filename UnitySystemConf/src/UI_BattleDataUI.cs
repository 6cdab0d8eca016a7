/*
 * Binds a UIScriptInfo view to its prefab: InitView caches twelve nodes under m_uipos, split into
 * a left branch for hero data and a right branch for enemy data. The two damage bars are read as
 * UISlider components, so each node must carry one or the field ends up null.
 */
using UnityEngine;
public class UI_BattleDataUI : UIScriptInfo {
	public GameObject m_uipos;
    public UISprite m_Sprite_bgblack;
	public GameObject m_Button_BuyClose;
	public GameObject m_LeftData;
	public GameObject m_HeroData;
	public GameObject m_HeroHead;
	public UISlider m_HeroDamageBar;
	public UILabel m_Label_HeroName;
	public GameObject m_RightData;
	public GameObject m_EnemyData;
	public UISlider m_EnemyDamageBar;
	public UILabel m_Label_EnemyName;
	public override void InitView(){
		if(null == gameObject)
			return;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_Button_BuyClose").gameObject;
		m_LeftData = gameObject.transform.FindChild("m_uipos/m_LeftData").gameObject;
		// The branches differ: only the hero side has a head node, so code treating both sides
		// alike must allow for m_HeroHead having no enemy counterpart.
		m_HeroData = gameObject.transform.FindChild("m_uipos/m_LeftData/m_HeroData").gameObject;
		m_HeroHead = gameObject.transform.FindChild("m_uipos/m_LeftData/m_HeroData/m_HeroHead").gameObject;
		m_HeroDamageBar = gameObject.transform.FindChild("m_uipos/m_LeftData/m_HeroData/m_HeroDamageBar").GetComponent<UISlider>();
		m_Label_HeroName = gameObject.transform.FindChild("m_uipos/m_LeftData/m_HeroData/m_Label_HeroName").GetComponent<UILabel>();
		m_RightData = gameObject.transform.FindChild("m_uipos/m_RightData").gameObject;
		m_EnemyData = gameObject.transform.FindChild("m_uipos/m_RightData/m_EnemyData").gameObject;
		m_EnemyDamageBar = gameObject.transform.FindChild("m_uipos/m_RightData/m_EnemyData/m_EnemyDamageBar").GetComponent<UISlider>();
		m_Label_EnemyName = gameObject.transform.FindChild("m_uipos/m_RightData/m_EnemyData/m_Label_EnemyName").GetComponent<UILabel>();
	}
}
