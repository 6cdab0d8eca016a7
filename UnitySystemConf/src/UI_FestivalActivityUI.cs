/*
 * Caches the widgets of a window in InitView, looking each one up by its path below the root and
 * storing it in a public field. Every path starts at m_uipos. Beneath it sit a title bar with a
 * close button, a background group, a reward box with an inner panel, two coin groups, text labels
 * and a button with its sprites. The fields stay null until InitView has run.
 */
using UnityEngine;

 
public class UI_FestivalActivityUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public GameObject m_RewardBox;
	public GameObject m_Panel;
	public GameObject m_GameObject_Coin1;
	public UILabel m_Label_Coin1;
	public GameObject m_GameObject_Coin2;
	public UILabel m_Label_Coin2;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_Dec1;
	public UILabel m_Label_LastTime;
	public GameObject m_GameObject_ButtonPos;
	public GameObject m_Button_ActInfo;
	public UISprite m_Background_ActInfo;
	public UILabel m_Label_ActInfo;
	public UISprite m_Sprite_Point;
	public UISprite m_Sprite_SelOn;
	public UILabel m_Label_Countdown;

	public override void InitView ()
	{
		// Returns without touching any field when there is no root object. An unmatched path
		// further down throws instead and leaves the remaining fields unset.
		if (this.gameObject == null) 
			return;
		this.m_uipos = this.gameObject.transform.FindChild ("m_uipos").gameObject;
		this.m_TopTitle = this.gameObject.transform.FindChild ("m_uipos/m_TopTitle").gameObject;
		this.m_Button_close = this.gameObject.transform.FindChild ("m_uipos/m_TopTitle/m_Button_close").gameObject;
		this.m_Sprite_TopBG = this.gameObject.transform.FindChild ("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent< UISprite > ();
		// These three lookups go through GameObject_bg, a node with no field of its own. Renaming
		// or removing that node breaks all three, even though no field refers to it.
		this.m_Label_bg1 = this.gameObject.transform.FindChild ("m_uipos/GameObject_bg/m_Label_bg1").GetComponent< UILabel > ();
		this.m_Sprite_bg2 = this.gameObject.transform.FindChild ("m_uipos/GameObject_bg/m_Sprite_bg2").GetComponent< UISprite > ();
		this.m_Sprite_bg4 = this.gameObject.transform.FindChild ("m_uipos/GameObject_bg/m_Sprite_bg4").GetComponent< UISprite > ();
		this.m_RewardBox = this.gameObject.transform.FindChild ("m_uipos/m_RewardBox").gameObject;
		this.m_Panel = this.gameObject.transform.FindChild ("m_uipos/m_RewardBox/m_Panel").gameObject;
		this.m_GameObject_Coin1 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_Coin1").gameObject;
		this.m_Label_Coin1 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_Coin1/m_Label_Coin1").GetComponent< UILabel > ();
		this.m_GameObject_Coin2 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_Coin2").gameObject;
		this.m_Label_Coin2 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_Coin2/m_Label_Coin2").GetComponent< UILabel > ();
		this.m_Sprite_bg = this.gameObject.transform.FindChild ("m_uipos/m_Sprite_bg").GetComponent< UISprite > ();
		this.m_Label_Dec1 = this.gameObject.transform.FindChild ("m_uipos/m_Label_Dec1").GetComponent< UILabel > ();
		this.m_Label_LastTime = this.gameObject.transform.FindChild ("m_uipos/m_Label_LastTime").GetComponent< UILabel > ();
		this.m_GameObject_ButtonPos = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonPos").gameObject;
		// The button's background, label, point sprite and selection sprite are all children of
		// m_Button_ActInfo, so the prefab must keep all four under it.
		this.m_Button_ActInfo = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo").gameObject;
		this.m_Background_ActInfo = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Background_ActInfo").GetComponent< UISprite > ();
		this.m_Label_ActInfo = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Label_ActInfo").GetComponent< UILabel > ();
		this.m_Sprite_Point = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Sprite_Point").GetComponent< UISprite > ();
		this.m_Sprite_SelOn = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Sprite_SelOn").GetComponent< UISprite > ();
		this.m_Label_Countdown = this.gameObject.transform.FindChild ("m_uipos/m_Label_Countdown").GetComponent< UILabel > ();
	}
}
