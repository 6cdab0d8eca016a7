/*
 * Caches two buttons, two amount labels and a backing sprite in InitView, each looked up by a path
 * below the root object.
 */
using UnityEngine;
 
public class UI_GetGoldHandConfirmUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_BuyGold;
	public GameObject m_Button_BuyGoldCancel;
	public UILabel m_Label_ConsumeDiamon;
	public UILabel m_Label_GetGold;
	public UISprite m_Sprite_bgblack;


	public override void InitView ()
	{
		if (this.gameObject == null) 
			return;
		this.m_uipos = this.gameObject.transform.FindChild ("m_uipos").gameObject;
		this.m_Button_BuyGold = this.gameObject.transform.FindChild ("m_uipos/m_Button_BuyGold").gameObject;
		this.m_Button_BuyGoldCancel = this.gameObject.transform.FindChild ("m_uipos/m_Button_BuyGoldCancel").gameObject;
		// Each amount label sits two levels below nodes that have no fields:
		// Label_BuyGoldConsume/Sprite_ConsumeDiamon for this one and
		// Label_BuyGoldLeastGet/Sprite_GetGold for the next.
		this.m_Label_ConsumeDiamon = this.gameObject.transform.FindChild ("m_uipos/Label_BuyGoldConsume/Sprite_ConsumeDiamon/m_Label_ConsumeDiamon").GetComponent< UILabel > ();
		this.m_Label_GetGold = this.gameObject.transform.FindChild ("m_uipos/Label_BuyGoldLeastGet/Sprite_GetGold/m_Label_GetGold").GetComponent< UILabel > ();
		// This path starts at GameObject_bgm, a sibling of m_uipos rather than a child of it.
		this.m_Sprite_bgblack = this.gameObject.transform.FindChild ("GameObject_bgm/m_Sprite_bgblack").GetComponent< UISprite > ();
	}
}
