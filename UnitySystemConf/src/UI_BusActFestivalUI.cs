/*
 * Caches a festival panel's reward box with its inner m_Panel, a VIP button, and a diamond sprite
 * with its amount label, all under m_uipos. It also caches the four-child background group that
 * sits beside m_uipos, the same layout the challenge and day-well panels use.
 */
using UnityEngine;

public class UI_BusActFestivalUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public GameObject m_Button_vip;
    public UISprite m_Sprite_diamond1;
    public UILabel m_Label_num;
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
        // Each lookup throws on a missing node, because .gameObject and GetComponent are called on
        // the null that FindChild returns, which halts the method at that field.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        m_Button_vip = gameObject.transform.FindChild("m_uipos/m_Button_vip").gameObject;
        m_Sprite_diamond1 = gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
        m_Label_num = gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
        // The background paths begin at the root, so hiding m_uipos does not hide them.
        m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
