/*
 * Binds a confirm dialog's parts: a buy-diamond button with its label, a cancel button, the
 * message text and a dark backdrop sprite, all found by path under m_uipos.
 */
using UnityEngine;

public class UI_MessageConfirmUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Button_BuyDiamond;
    public UILabel m_Label_BuyDiamond;
    public UnityEngine.GameObject m_Button_BuyCancel;
    public UILabel m_Label_MessageConfirmText;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Button_BuyDiamond = this.gameObject.transform.FindChild("m_uipos/m_Button_BuyDiamond").gameObject;
        this.m_Label_BuyDiamond = this.gameObject.transform.FindChild("m_uipos/m_Button_BuyDiamond/m_Label_BuyDiamond").GetComponent<UILabel>();
        this.m_Button_BuyCancel = this.gameObject.transform.FindChild("m_uipos/m_Button_BuyCancel").gameObject;
        this.m_Label_MessageConfirmText = this.gameObject.transform.FindChild("m_uipos/m_Label_MessageConfirmText").GetComponent<UILabel>();
        // The backdrop sits under an intermediate GameObject_bgm node that gets no field of its
        // own. That node must stay on the path, or this lookup throws.
        this.m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
