/*
 * Binds the mail content window's widgets. InitView takes one UISprite from the root itself and
 * resolves the rest through fixed paths under m_uipos. The stored nodes include separate old-mail
 * and new-mail title backgrounds and an icon with a quality sprite. Fields stay null until
 * InitView runs on a non-null root.
 */
using UnityEngine;

/// <summary>
/// 
///     邮件内容界面
/// 
/// </summary>
public class UI_EmailInfoUI : UIScriptInfo
{
    public UISprite     m_UI_EmailInfo           ;// UISprite
    public GameObject   m_uipos                  ;// UnityEngine.GameObject
    public GameObject   m_ButtonGo               ;// UnityEngine.GameObject
    public UILabel      m_Label_MailInfoTop20    ;// UILabel
    public UILabel      m_Label_MailTime         ;// UILabel
    public UILabel      m_Label_MailTimebg       ;// UILabel
    public GameObject   m_Sprite_BgOldMail       ;// UnityEngine.GameObject
    public UILabel      m_Label_OldMailTitle     ;// UILabel
    public GameObject   m_Sprite_BgNewMail       ;// UnityEngine.GameObject
    public UILabel      m_Label_NewMailTitle     ;// UILabel
    public UISprite     m_Sprite_Icon            ;// UISprite
    public UISprite     m_Sprite_Iconquality     ;// UISprite

    public override void InitView()
    {
        if (gameObject == null)
            return;
        // Unlike every other assignment, this one reads a component from the root itself instead
        // of looking up a child. If the root has no UISprite, the field becomes null rather than
        // throwing.
        m_UI_EmailInfo          = gameObject.GetComponent<UISprite>();
        m_uipos                 = gameObject.transform.FindChild("m_uipos").gameObject;
        m_ButtonGo              = gameObject.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
        m_Label_MailInfoTop20   = gameObject.transform.FindChild("m_uipos/m_Label_MailInfoTop20").GetComponent<UILabel>();
        m_Label_MailTime        = gameObject.transform.FindChild("m_uipos/m_Label_MailTime").GetComponent<UILabel>();
        m_Label_MailTimebg      = gameObject.transform.FindChild("m_uipos/m_Label_MailTimebg").GetComponent<UILabel>();
        // The old-mail and new-mail backgrounds are separate nodes, each with its own title label
        // as a child. Each pair is stored in its own fields.
        m_Sprite_BgOldMail      = gameObject.transform.FindChild("m_uipos/m_Sprite_BgOldMail").gameObject;
        m_Label_OldMailTitle    = gameObject.transform.FindChild("m_uipos/m_Sprite_BgOldMail/m_Label_OldMailTitle").GetComponent<UILabel>();
        m_Sprite_BgNewMail      = gameObject.transform.FindChild("m_uipos/m_Sprite_BgNewMail").gameObject;
        m_Label_NewMailTitle    = gameObject.transform.FindChild("m_uipos/m_Sprite_BgNewMail/m_Label_NewMailTitle").GetComponent<UILabel>();
        m_Sprite_Icon           = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
        // The quality sprite is a child of the icon sprite. Hiding the icon hides it too.
        m_Sprite_Iconquality    = gameObject.transform.FindChild("m_uipos/m_Sprite_Icon/m_Sprite_Iconquality").GetComponent<UISprite>();
    }
}
