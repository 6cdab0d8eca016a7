/*
 * Caches one GameObject and six sprites in InitView, all direct children of the root object found
 * by a single name each. Because no lookup uses a path, moving any of these nodes under another
 * parent makes its lookup fail.
 */
using UnityEngine;
 
public class UI_FightShowUI : UIScriptInfo
{
	public GameObject m_GameObject_effectpos;
	public UISprite m_Sprite_FightShowBG;
	public UISprite m_Sprite_FightShowTextFly;
	public UISprite m_Sprite_FightShowHeroHead;
	public UISprite m_Sprite_FightShowTextSkyHit;
	public UISprite m_Sprite_FightShowTextCrane;
	public UISprite m_Sprite_FightShowTextBreakdown;


	public override void InitView ()
	{
		if (this.gameObject == null) 
			return;
		// This is the only entry kept as a GameObject; the other six take the UISprite component
		// of their node.
		this.m_GameObject_effectpos = this.gameObject.transform.FindChild ("m_GameObject_effectpos").gameObject;
		this.m_Sprite_FightShowBG = this.gameObject.transform.FindChild ("m_Sprite_FightShowBG").GetComponent< UISprite > ();
		this.m_Sprite_FightShowTextFly = this.gameObject.transform.FindChild ("m_Sprite_FightShowTextFly").GetComponent< UISprite > ();
		this.m_Sprite_FightShowHeroHead = this.gameObject.transform.FindChild ("m_Sprite_FightShowHeroHead").GetComponent< UISprite > ();
		this.m_Sprite_FightShowTextSkyHit = this.gameObject.transform.FindChild ("m_Sprite_FightShowTextSkyHit").GetComponent< UISprite > ();
		this.m_Sprite_FightShowTextCrane = this.gameObject.transform.FindChild ("m_Sprite_FightShowTextCrane").GetComponent< UISprite > ();
		this.m_Sprite_FightShowTextBreakdown = this.gameObject.transform.FindChild ("m_Sprite_FightShowTextBreakdown").GetComponent< UISprite > ();
	}
}
