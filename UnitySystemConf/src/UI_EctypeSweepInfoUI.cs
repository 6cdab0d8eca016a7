/*
 * Binds the dungeon sweep window's widgets. InitView resolves fixed paths under the root object
 * and stores each node, or its UISprite or UILabel component, in a public field. All of them sit
 * beneath one m_uipos node, grouped into a sweep list panel, a set of background sprites and an
 * item description block. Fields stay null until InitView has run on a non-null root.
 */
using UnityEngine;

/// <summary>
/// 
///     副本扫荡
/// 
/// </summary>
public class UI_EctypeSweepInfoUI : UIScriptInfo
{
    /// <summary>
    /// InitView fills every field below. Until then each field is null.
    /// </summary>
    public GameObject   m_uipos                                             ;// UnityEngine.GameObject
    public GameObject   m_GameObject_SweepFinish                            ;// UnityEngine.GameObject
    public GameObject   m_Button_Close                                      ;// UnityEngine.GameObject
    public GameObject   m_GameObject_SweepListPanel                         ;// UnityEngine.GameObject
    public GameObject   m_GameObject_SweepPoint                             ;// UnityEngine.GameObject
    public UISprite     m_Sprite_bg                                         ;// UISprite
    public UISprite     m_Sprite_bg1                                        ;// UISprite
    public UISprite     m_Sprite_bg2                                        ;// UISprite
    public UISprite     m_Sprite_bg4                                        ;// UISprite
    public UISprite     m_Sprite_title                                      ;// UISprite
    public UISprite     m_Sprite_bgblack                                    ;// UISprite
    public GameObject   m_GameObject_ItemDec                                ;// UnityEngine.GameObject
    public UILabel      m_Label_ItemNum1                                    ;// UILabel
    public UILabel      m_Label_ItemNowNum1                                 ;// UILabel
    public UILabel      m_Label_ItemDec                                     ;// UILabel

    public override void InitView()
    {
        // A destroyed root also compares equal to null here. In that case no lookup runs and the
        // fields keep their earlier values.
        if (gameObject == null)
            return;
        // Every path in this method begins with m_uipos. Renaming that node breaks all fifteen
        // lookups, and the first failed .gameObject read throws.
        m_uipos                               = gameObject.transform.FindChild("m_uipos").gameObject;
        m_GameObject_SweepFinish              = gameObject.transform.FindChild("m_uipos/m_GameObject_SweepFinish").gameObject;
        m_Button_Close                        = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_GameObject_SweepListPanel           = gameObject.transform.FindChild("m_uipos/m_GameObject_SweepListPanel").gameObject;
        // m_GameObject_SweepPoint is nested inside the list panel. Hiding the panel hides it as
        // well.
        m_GameObject_SweepPoint               = gameObject.transform.FindChild("m_uipos/m_GameObject_SweepListPanel/m_GameObject_SweepPoint").gameObject;
        // bgpos is only a container that is passed through. No field holds it, while its six
        // sprites each get their own field.
        m_Sprite_bg                           = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bg1                          = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2                          = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4                          = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_title                        = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite>();
        m_Sprite_bgblack                      = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
        m_GameObject_ItemDec                  = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec").gameObject;
        // The three labels share the m_GameObject_ItemDec parent. Deactivating that group hides
        // all of them together.
        m_Label_ItemNum1                      = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_Label_ItemNum1").GetComponent<UILabel>();
        m_Label_ItemNowNum1                   = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_Label_ItemNowNum1").GetComponent<UILabel>();
        m_Label_ItemDec                       = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_Label_ItemDec").GetComponent<UILabel>();
    }
}
