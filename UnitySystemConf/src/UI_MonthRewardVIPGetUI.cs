/*
 * Binds a VIP reward confirmation view: an item group with its position anchor, a confirm button
 * with its label, and four background sprites. The content lives under m_uipos, while the
 * backgrounds sit under a separate uibgpos node that has no field of its own.
 */
using UnityEngine;

public class UI_MonthRewardVIPGetUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_GameObject_GetItem;
    public UnityEngine.GameObject m_GameObject_ItemPos;
    public UnityEngine.GameObject m_Button_Confirm;
    public UILabel m_Label;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_GameObject_GetItem = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
        this.m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
        this.m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
        this.m_Label = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label").GetComponent<UILabel>();
        // Unlike the first five lookups, these four start at uibgpos. Moving the backgrounds under
        // m_uipos in the prefab would mean changing all four paths.
        this.m_Sprite_bg1 = this.gameObject.transform.FindChild("uibgpos/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Sprite_bg2 = this.gameObject.transform.FindChild("uibgpos/m_Sprite_bg2").GetComponent<UISprite>();
        this.m_Sprite_bg4 = this.gameObject.transform.FindChild("uibgpos/m_Sprite_bg4").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.gameObject.transform.FindChild("uibgpos/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
