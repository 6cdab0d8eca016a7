/*
 * Caches the parts of a system mail view by looking up fixed child paths under this transform in
 * InitView. It stores GameObjects for containers and buttons, a UILabel for the empty-mail text,
 * and UISprite components for the title and background pieces. Every path begins at m_uipos, so
 * any change to that hierarchy must be matched here.
 */
using UnityEngine;

public class UI_SystemEmailUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Back_SystemEmail;
    public UnityEngine.GameObject m_Panel;
    public UILabel m_Label_NoMail;
    public UISprite m_Sprite_Title;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;
    public UnityEngine.GameObject m_Button_GetAll;
    public UnityEngine.GameObject m_GameObject_WaitTime;

    public UI_SystemEmailUI()
    {

    }

    public override void InitView()
    {
        // Returning here keeps all fields at their earlier values. Until InitView succeeds,
        // nothing here is assigned.
        if (this.gameObject == null)
            return;
        // Paths are read from this transform each time, not from the m_uipos just stored, so the
        // order of the lines does not matter.
        this.m_uipos = this.transform.FindChild("m_uipos").gameObject;
        this.m_Back_SystemEmail = this.transform.FindChild("m_uipos/m_Back_SystemEmail").gameObject;
        // Emailinfo_panel is only a step in the path, and the panel object is reached through it.
        this.m_Panel = this.transform.FindChild("m_uipos/Emailinfo_panel/m_Panel").gameObject;
        this.m_Label_NoMail = this.transform.FindChild("m_uipos/m_Label_NoMail").GetComponent<UILabel>();
        // GameObject_bg groups the five sprites but is not cached itself. A missing UISprite gives
        // null, not an exception.
        this.m_Sprite_Title = this.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_Title").GetComponent<UISprite>();
        this.m_Sprite_bg1 = this.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Sprite_bg2 = this.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg2").GetComponent<UISprite>();
        this.m_Sprite_bg4 = this.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgblack").GetComponent<UISprite>();
        this.m_Button_GetAll = this.transform.FindChild("m_uipos/m_Button_GetAll").gameObject;
        this.m_GameObject_WaitTime = this.transform.FindChild("m_uipos/m_GameObject_WaitTime").gameObject;
    }
}
