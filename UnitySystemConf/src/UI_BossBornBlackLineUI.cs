/*
 * Caches the top and bottom sprites and a skip-animation label, each a direct child of this
 * object. A missing child makes FindChild return null, and the GetComponent call on it then
 * throws.
 */
using UnityEngine;

public class UI_BossBornBlackLineUI : UIScriptInfo
{
    public UISprite m_Sprite_topbg;
    public UISprite m_Sprite_downbg;
    public UILabel m_SkipAnimation_lable;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_Sprite_topbg = gameObject.transform.FindChild("m_Sprite_topbg").GetComponent<UISprite>();
        m_Sprite_downbg = gameObject.transform.FindChild("m_Sprite_downbg").GetComponent<UISprite>();
        m_SkipAnimation_lable = gameObject.transform.FindChild("m_SkipAnimation_lable").GetComponent<UILabel>();
    }
}
