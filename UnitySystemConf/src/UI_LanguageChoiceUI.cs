/*
 * Binds the widgets of a language choice screen: a background object, a button container, a single
 * country button with its name sprite, background and selection sprite, and a back button.
 * InitView finds each by a fixed path from the root and stores it in a public field.
 */
using UnityEngine;

public class UI_LanguageChoiceUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_LanguageMainbgm;
    public GameObject m_Buttonpos;
    public GameObject m_Button_CountryName;
    public UISprite m_Sprite_CountryName;
    public UISprite m_Background_CountryName;
    public UISprite m_Background_Select;
    public GameObject m_Back;
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
                m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_LanguageMainbgm = this.gameObject.transform.FindChild("m_uipos/m_LanguageMainbgm").gameObject;
        m_Buttonpos = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos").gameObject;
        // Only one country button is bound. If m_Buttonpos holds several children named
        // m_Button_CountryName, FindChild returns just the first, and the three sprites below come
        // from that same child.
        m_Button_CountryName = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName").gameObject;
        m_Sprite_CountryName = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName/m_Sprite_CountryName").GetComponent<UISprite>();
        m_Background_CountryName = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName/m_Background_CountryName").GetComponent<UISprite>();
        m_Background_Select = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos/m_Button_CountryName/m_Background_Select").GetComponent<UISprite>();
        // The back button sits directly under m_uipos, outside the button container.
        m_Back = this.gameObject.transform.FindChild("m_uipos/m_Back").gameObject;
    }
}
