/*
 * Caches a daily panel with an amount label and a diamond sprite, two buttons and a reward box
 * under m_uipos, plus a background group at the root. InitView resolves each of its twelve fields
 * by a slash-separated path in declaration order.
 */
using UnityEngine;

public class UI_BusActDayWellUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_num;
    public UISprite m_Sprite_diamond1;
    public GameObject m_Button_vip;
    public GameObject m_Button_diamond;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if (gameObject == null)
        {
            // If gameObject is null, nothing is looked up and every field keeps its prior value.
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_num = gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
        m_Sprite_diamond1 = gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
        // Both buttons are stored as bare GameObjects, so any component on them has to be fetched
        // from these objects.
        m_Button_vip = gameObject.transform.FindChild("m_uipos/m_Button_vip").gameObject;
        m_Button_diamond = gameObject.transform.FindChild("m_uipos/m_Button_diamond").gameObject;
        m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        // The background group sits beside m_uipos, not inside it.
        m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        m_Label_bg1 = gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
