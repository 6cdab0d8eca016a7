/*
 * InitView caches the talk sprite and the UILabel on its child node, both found by path from the
 * root; a null root skips both.
 */
using UnityEngine;

public class UI_StoryLineTalkUI : UIScriptInfo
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
