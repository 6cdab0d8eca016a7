/*
 * Looks up a number label, a child label and two sprites from this object's hierarchy when the
 * view initialises.
 */
using UnityEngine;

public class BattleNumberUI : UIScriptInfo {

	public UILabel m_BattleNumber;
	public UILabel m_Label;

	public UISprite m_Sprite_double_own;
	public UISprite m_Sprite_double_enemy;

	public override void InitView()
	{
		if (this.gameObject == null) {
			return;
		}

		// The number label sits on this object itself; the other three are direct children found
		// by exact name, so each named child must exist or the GetComponent call fails.
		m_BattleNumber = this.gameObject.GetComponent<UILabel>();
		m_Label = this.gameObject.transform.FindChild("m_Label").GetComponent<UILabel>();
		m_Sprite_double_own = this.gameObject.transform.FindChild("m_Sprite_double_own").GetComponent<UISprite>();
		m_Sprite_double_enemy = this.gameObject.transform.FindChild("m_Sprite_double_enemy").GetComponent<UISprite>();
	}



}
