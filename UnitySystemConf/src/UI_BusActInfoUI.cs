/*
 * Caches an activity info header when InitView runs, with every part found under m_uipos. The
 * parts are a time-left background with a limit label, a time-left label, an info button with its
 * background and label, and a point sprite.
 */
using UnityEngine;

public class UI_BusActInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Sprite_BusActTimeLeftBG;
    public UILabel m_Label_Limit;
    public UILabel m_Label_BusActTimeLeft;
    public GameObject m_Button_BusActInfo;
    public UISprite m_Background_BusActInfo;
    public UILabel m_Label_BusActInfo;
    public UISprite m_Sprite_Point;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_BusActTimeLeftBG = gameObject.transform.FindChild("m_uipos/m_Sprite_BusActTimeLeftBG").GetComponent<UISprite>();
        // m_Label_Limit is a child of the time-left background, so it hides along with
        // m_Sprite_BusActTimeLeftBG. m_Label_BusActTimeLeft is a sibling of that background and
        // does not.
        m_Label_Limit = gameObject.transform.FindChild("m_uipos/m_Sprite_BusActTimeLeftBG/m_Label_Limit").GetComponent<UILabel>();
        m_Label_BusActTimeLeft = gameObject.transform.FindChild("m_uipos/m_Label_BusActTimeLeft").GetComponent<UILabel>();
        m_Button_BusActInfo = gameObject.transform.FindChild("m_uipos/m_Button_BusActInfo").gameObject;
        // The button's background and label are cached separately from the button's GameObject.
        m_Background_BusActInfo = gameObject.transform.FindChild("m_uipos/m_Button_BusActInfo/m_Background_BusActInfo").GetComponent<UISprite>();
        m_Label_BusActInfo = gameObject.transform.FindChild("m_uipos/m_Button_BusActInfo/m_Label_BusActInfo").GetComponent<UILabel>();
        m_Sprite_Point = gameObject.transform.FindChild("m_uipos/m_Sprite_Point").GetComponent<UISprite>();
    }
}
