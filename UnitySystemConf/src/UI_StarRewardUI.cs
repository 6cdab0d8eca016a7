/*
 * InitView caches the panel's nodes, all under m_uipos, by paths from the root transform. These
 * are a close node, a reward list panel, a star count label, background sprites, two labels under
 * a title background and an effect node. A null root gameObject skips every lookup.
 */
using UnityEngine;

public class UI_StarRewardUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Close_StarReward;
	public GameObject m_GameObject_RewardListPanel;
	public UILabel m_Label_nowstarnums;
	public UISprite m_Sprite_bgblack;
	public UILabel m_Label_CustomsLevel;
	public UILabel m_Label_CustomsName;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgm8right;
	public UISprite m_Sprite_bgm8left;
	public GameObject m_GameObject_EffTextTaskDone;

	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Close_StarReward = gameObject.transform.FindChild("m_uipos/m_Close_StarReward").gameObject;
		// GameObject_RewardList, Label_nowstarnumsbg, StarBG and the two Sprite_Titlebg nodes
		// appear only inside paths and have no fields, so renaming one of them in the prefab
		// breaks each lookup that runs through it.
		m_GameObject_RewardListPanel = gameObject.transform.FindChild("m_uipos/GameObject_RewardList/m_GameObject_RewardListPanel").gameObject;
		m_Label_nowstarnums = gameObject.transform.FindChild("m_uipos/Label_nowstarnumsbg/m_Label_nowstarnums").GetComponent<UILabel>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_CustomsLevel = gameObject.transform.FindChild("m_uipos/StarBG/Sprite_Titlebg1/Sprite_Titlebg3/m_Label_CustomsLevel").GetComponent<UILabel>();
		m_Label_CustomsName = gameObject.transform.FindChild("m_uipos/StarBG/Sprite_Titlebg1/Sprite_Titlebg3/m_Label_CustomsName").GetComponent<UILabel>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgm8right = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bgm8right").GetComponent<UISprite>();
		m_Sprite_bgm8left = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bgm8left").GetComponent<UISprite>();
		m_GameObject_EffTextTaskDone = gameObject.transform.FindChild("m_uipos/m_GameObject_EffTextTaskDone").gameObject;
	}
}
