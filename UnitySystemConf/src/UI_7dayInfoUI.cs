/*
 * Looks up the parts of one reward entry under this.gameObject and stores them in public fields,
 * each found by a fixed path from the root. GameObject fields keep the node, while UISprite,
 * UILabel and UISlider fields take that component from it.
 */
using UnityEngine;

public class UI_7dayInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_Bg;
	public GameObject m_RewardItemPos;
	public UILabel m_Label_name;
	public GameObject m_GetItemGroup;
	public UISprite m_Sprite_Complete;
	public UILabel m_Label_value;
	public UISlider m_Achievemening;
	public GameObject m_ButtonGet;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public GameObject m_ButtonRecharge;
	public GameObject m_ButtonGoto;
	public GameObject m_NeedPre;

	public override void InitView()
	{
		// If there is no gameObject, the method returns at once and no field changes.
		if (this.gameObject == null)
		{
			return;
		}
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
		this.m_RewardItemPos = this.gameObject.transform.FindChild("m_uipos/m_RewardItemPos").gameObject;
		// 7dayAchievementName is walked through without a field, so only its label is kept.
		this.m_Label_name = this.gameObject.transform.FindChild("m_uipos/7dayAchievementName/m_Label_name").GetComponent<UILabel>();
		// The completion sprite, value label, slider, the three buttons and m_NeedPre all sit
		// under m_GetItemGroup, so deactivating that one object hides all of them together.
		this.m_GetItemGroup = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup").gameObject;
		this.m_Sprite_Complete = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_Sprite_Complete").GetComponent<UISprite>();
		this.m_Label_value = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_Label_value").GetComponent<UILabel>();
		this.m_Achievemening = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_Achievemening").GetComponent<UISlider>();
		this.m_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGet").gameObject;
		this.m_Background_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
		this.m_Label_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
		this.m_ButtonRecharge = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonRecharge").gameObject;
		this.m_ButtonGoto = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGoto").gameObject;
		this.m_NeedPre = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_NeedPre").gameObject;
	}
}
