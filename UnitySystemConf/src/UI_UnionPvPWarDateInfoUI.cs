/*
 * Caches references to the widgets of one panel so other code can fill them in. InitView walks a
 * slash-separated path from the root object to each named child and stores either the GameObject
 * or its UISprite or UILabel component in a public field. Every path starts at m_uipos. The last
 * four widgets sit one level deeper, under an OtherPlayer node that is not cached itself.
 */
using UnityEngine;
using LuaInterface;

public class UI_UnionPvPWarDateInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_Win;
	public UISprite m_Sprite_lose;
	public UILabel m_Label_Dec3;
	public UILabel m_Label_RockNum;
	public UILabel m_Label_WarTime1;
	public GameObject m_GameObject_heroPos;
	public UISprite m_Sprite_PlayerIcon;
	public UISprite m_Sprite_PlayerQuility;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_UnionName;

	public override void InitView()
	{
		// With no root object the method returns before any lookup, so every field keeps its
		// current value, which is null unless something else assigned it.
		if(this.gameObject == null)
		{
			return ;
		}
		
		// FindChild returns null for a path that does not exist, and reading .gameObject or
		// calling GetComponent on that null throws. Any field after the failing line then stays
		// unassigned.
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
		this.m_Sprite_Win = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Win").GetComponent<UISprite>();
		this.m_Sprite_lose = this.gameObject.transform.FindChild("m_uipos/m_Sprite_lose").GetComponent<UISprite>();
		this.m_Label_Dec3 = this.gameObject.transform.FindChild("m_uipos/m_Label_Dec3").GetComponent<UILabel>();
		this.m_Label_RockNum = this.gameObject.transform.FindChild("m_uipos/m_Label_RockNum").GetComponent<UILabel>();
		this.m_Label_WarTime1 = this.gameObject.transform.FindChild("m_uipos/m_Label_WarTime1").GetComponent<UILabel>();
		this.m_GameObject_heroPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heroPos").gameObject;
		this.m_Sprite_PlayerIcon = this.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Sprite_PlayerIcon").GetComponent<UISprite>();
		this.m_Sprite_PlayerQuility = this.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Sprite_PlayerQuility").GetComponent<UISprite>();
		this.m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Label_PlayerName").GetComponent<UILabel>();
		this.m_Label_UnionName = this.gameObject.transform.FindChild("m_uipos/OtherPlayer/m_Label_UnionName").GetComponent<UILabel>();
	}
	
	
}
