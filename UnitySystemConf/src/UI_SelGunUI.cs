/*
 * Binds the gun selection view's prefab children to public fields in InitView: a list panel with
 * one gun button and its sprite, level label and evolution logo, close and confirm buttons, and a
 * background group with two line sprites. Every lookup is a path under m_uipos relative to this
 * object's transform.
 */
using UnityEngine;

public class UI_SelGunUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_GameObject_GunListPanel;
    public GameObject m_Button_Gun;
    public UISprite m_Sprite_Gun;
    public UILabel m_Label_GunLevel;
    public UISprite m_Sprite_GunEvoLogo;
    public GameObject m_Button_Close;
    public GameObject m_Button_confirm;
    public UILabel m_Label_confirm;
    public GameObject m_GameObject_Sbg;
    public UISprite m_Sprite_Line1;
    public UISprite m_Sprite_Line2;
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        // GameObject_GunList is only a step in the path and has no field.
        m_GameObject_GunListPanel = gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel").gameObject;
        // Only one child named m_Button_Gun is resolved; FindChild takes the first match for each
        // path segment, so same-named siblings are not reached.
        m_Button_Gun = gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun").gameObject;
        m_Sprite_Gun = gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun/m_Sprite_Gun").GetComponent<UISprite>();
        m_Label_GunLevel = gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun/m_Label_GunLevel").GetComponent<UILabel>();
        m_Sprite_GunEvoLogo = gameObject.transform.FindChild("m_uipos/GameObject_GunList/m_GameObject_GunListPanel/m_Button_Gun/m_Sprite_GunEvoLogo").GetComponent<UISprite>();
        // Close and confirm buttons are direct children of m_uipos, outside the gun list.
        m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Button_confirm = gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
        m_Label_confirm = gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
        m_GameObject_Sbg = gameObject.transform.FindChild("m_uipos/m_GameObject_Sbg").gameObject;
        m_Sprite_Line1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Sbg/m_Sprite_Line1").GetComponent<UISprite>();
        m_Sprite_Line2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Sbg/m_Sprite_Line2").GetComponent<UISprite>();
    }
}
