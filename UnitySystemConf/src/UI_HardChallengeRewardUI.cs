/*
 * Binds two sprites and two plain nodes that sit directly under the root gameObject, so each path
 * has a single segment. InitView does nothing when gameObject is null and throws when a node is
 * missing.
 */
using UnityEngine;

public class UI_HardChallengeRewardUI : UIScriptInfo {
	public UISprite m_Sprite_RewardBgBlack;
	public UISprite m_Sprite_RewardItemBG1;
	public GameObject m_RewardTitleEffPos;
	public GameObject m_RewardItemPos;
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		m_Sprite_RewardBgBlack = gameObject.transform.FindChild("m_Sprite_RewardBgBlack").GetComponent<UISprite>();
		m_Sprite_RewardItemBG1 = gameObject.transform.FindChild("m_Sprite_RewardItemBG1").GetComponent<UISprite>();
		m_RewardTitleEffPos = gameObject.transform.FindChild("m_RewardTitleEffPos").gameObject ;
		m_RewardItemPos = gameObject.transform.FindChild("m_RewardItemPos").gameObject ;
	}


}
