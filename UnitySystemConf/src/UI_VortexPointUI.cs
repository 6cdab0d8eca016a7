/*
 * Binds a UI view to its prefab by finding named child transforms and caching their sprites, label
 * and objects in public fields, which stay unset until InitView runs.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class UI_VortexPointUI : UIScriptInfo
{
    public UISprite m_Sprite_PointBg;
    public UISprite m_Sprite_PointBgWin;
    public GameObject m_GameObject_star;
    public UISprite m_Sprite_star1;
    public UISprite m_Sprite_star2;
    public UISprite m_Sprite_star3;
    public UILabel m_Label_EnterCondition;
    public GameObject m_BossHerdPos;

    public UISprite m_Sprite_BossPointBg;
    public UISprite m_Sprite_BossPointBgWin;
	
	public override void InitView()
	{
		// Skips all lookups when this component's object is missing or destroyed, leaving every
		// field as it was.
		if (this.gameObject == null)
			return; 
		
		// Each lookup needs a direct child with this exact name; a missing child makes FindChild
		// return null and the GetComponent call throw.
		m_Sprite_PointBg = this.gameObject.transform.FindChild("m_Sprite_PointBg").GetComponent<UISprite>();
        m_Sprite_PointBgWin = this.gameObject.transform.FindChild("m_Sprite_PointBgWin").GetComponent<UISprite>();
        m_GameObject_star = this.gameObject.transform.FindChild("m_GameObject_star").gameObject;
        // The slash path reaches the star sprites nested under the star container rather than
        // directly under the root.
        m_Sprite_star1 = this.gameObject.transform.FindChild("m_GameObject_star/m_Sprite_star1").GetComponent<UISprite>();
        m_Sprite_star2 = this.gameObject.transform.FindChild("m_GameObject_star/m_Sprite_star2").GetComponent<UISprite>();
        m_Sprite_star3 = this.gameObject.transform.FindChild("m_GameObject_star/m_Sprite_star3").GetComponent<UISprite>();
        m_Label_EnterCondition = this.gameObject.transform.FindChild("m_Label_EnterCondition").GetComponent<UILabel>();
        m_BossHerdPos = this.gameObject.transform.FindChild("m_BossHerdPos").gameObject;
        m_Sprite_BossPointBg = this.gameObject.transform.FindChild("m_Sprite_BossPointBg").GetComponent<UISprite>();
        m_Sprite_BossPointBgWin = this.gameObject.transform.FindChild("m_Sprite_BossPointBgWin").GetComponent<UISprite>();

	}
}
