/*
 * Binds the same two-node layout as UI_StoryLineTalkUI, a sprite and a child label, with identical
 * paths and the same early return on a null root.
 */
using UnityEngine;

public class UI_StoryLineTalk_cityUI : UIScriptInfo
{
	public UISprite m_Sprite_Storylinetalk;
	public UILabel m_Label_ChatTest;

	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_Sprite_Storylinetalk = gameObject.transform.FindChild("m_Sprite_Storylinetalk").GetComponent<UISprite>();
		m_Label_ChatTest = gameObject.transform.FindChild("m_Sprite_Storylinetalk/m_Label_ChatTest").GetComponent<UILabel>();
	}
}
