/*
 * Fetches two labels and a background sprite that sit directly under the root object, keeping them
 * in fields that stay null until InitView has run.
 */
using UnityEngine;
 
public class UI_FightEffectTextUI : UIScriptInfo
{
	public UILabel m_Label_EffectTextEnemy;
	public UILabel m_Label_EffectTextPlayer;
	public UISprite m_Sprite_textbg;


	public override void InitView ()
	{
		if (this.gameObject == null) 
			return;
		this.m_Label_EffectTextEnemy = this.gameObject.transform.FindChild ("m_Label_EffectTextEnemy").GetComponent< UILabel > ();
		this.m_Label_EffectTextPlayer = this.gameObject.transform.FindChild ("m_Label_EffectTextPlayer").GetComponent< UILabel > ();
		this.m_Sprite_textbg = this.gameObject.transform.FindChild ("m_Sprite_textbg").GetComponent< UISprite > ();
	}
}
