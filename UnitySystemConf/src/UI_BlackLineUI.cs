/*
 * Caches the three sprites that sit directly under this object when InitView runs. The early
 * return leaves them unset if gameObject is null.
 */
using UnityEngine;

public class UI_BlackLineUI : UIScriptInfo
{
    public UISprite m_Sprite_topbg;
    public UISprite m_Sprite_downbg;
    public UISprite m_Sprite_bg;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_Sprite_topbg = gameObject.transform.FindChild("m_Sprite_topbg").GetComponent<UISprite>();
        m_Sprite_downbg = gameObject.transform.FindChild("m_Sprite_downbg").GetComponent<UISprite>();
        m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
    }
}
