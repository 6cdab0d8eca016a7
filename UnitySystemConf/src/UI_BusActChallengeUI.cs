/*
 * Caches a challenge panel: a reward box with its inner m_Panel and a glory-sum label under
 * m_uipos, plus a background group rooted directly at this object. InitView fills the fields by
 * path in declaration order.
 */
using UnityEngine;

public class UI_BusActChallengeUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public UILabel m_Label_GlorySum;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        // m_Panel is looked up by its full path from the root, so it must stay a direct child of
        // m_RewardBox.
        m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        m_Label_GlorySum = gameObject.transform.FindChild("m_uipos/m_Label_GlorySum").GetComponent<UILabel>();
        // The background lookups start at the root, outside m_uipos, so deactivating m_uipos
        // leaves m_Sprite_bg and its four children visible.
        m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
