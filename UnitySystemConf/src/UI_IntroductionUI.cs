/*
 * Binds the widgets of an introduction panel by looking up fixed child paths under the root object
 * and caching the found objects or their sprite components in public fields. InitView fills them
 * in one pass and overwrites any earlier values, so other code should read the fields after it has
 * run.
 */
using UnityEngine;

public class UI_IntroductionUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public GameObject m_Panel;
    public GameObject m_Button_Close;
    public GameObject m_Button_Rule1;
    public GameObject m_Button_Rule2;
    public GameObject m_ScrollBar;
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
                // Every path is relative to the root; if a child is missing, FindChild returns
                // null and the chained .gameObject or GetComponent access throws, which stops the
                // binding partway.
                m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Panel = this.gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Button_Rule1 = this.gameObject.transform.FindChild("m_uipos/m_Button_Rule1").gameObject;
        m_Button_Rule2 = this.gameObject.transform.FindChild("m_uipos/m_Button_Rule2").gameObject;
        // Unlike the other widgets, the scroll bar is looked up directly under the root, not under
        // m_uipos.
        m_ScrollBar = this.gameObject.transform.FindChild("m_ScrollBar").gameObject;
    }
}
