/*
 * Declares widget slots for a search panel. As a plain MonoBehaviour with no lookup code, it
 * assigns none of them, so each stays null unless set elsewhere.
 */
using UnityEngine;
using LuaInterface;

public class UI_UnionSearchUI : MonoBehaviour
{
	public GameObject m_UI_UnionSearch;
	public GameObject m_uipos;
	public UISprite m_Sprite_Inputbg1;
	public UILabel m_Label_InputUnionName;
	public GameObject m_Button_Search;
	public UISprite m_Background_Search;
	public UILabel m_Label_Search;
	public UILabel m_Label_UPlayerNum;
	public UILabel m_Label_UDec;
	public UILabel m_Label_UName;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc;
	public GameObject m_UnionList;
}
