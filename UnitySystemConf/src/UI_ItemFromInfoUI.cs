/*
 * Binds the widgets of an item-source window: an item name label, four background sprites, a back
 * button, a slot object for the item picture and a panel for the source list. InitView resolves
 * each by a fixed path from the root and stores it in a public field.
 */
using UnityEngine;

public class UI_ItemFromInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_ItemName;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Button_FromBack;
    public GameObject m_View_ItemPicPos;
    public GameObject m_panel_ItemFrom;
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
                m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
        // These three are reached through the intermediate ui_ItemFromPanel node, which has no
        // field of its own; the list panel sits one level further down, under
        // GameObject_ItemFromPanel.
        m_Button_FromBack = this.gameObject.transform.FindChild("m_uipos/ui_ItemFromPanel/m_Button_FromBack").gameObject;
        m_View_ItemPicPos = this.gameObject.transform.FindChild("m_uipos/ui_ItemFromPanel/m_View_ItemPicPos").gameObject;
        m_panel_ItemFrom = this.gameObject.transform.FindChild("m_uipos/ui_ItemFromPanel/GameObject_ItemFromPanel/m_panel_ItemFrom").gameObject;
    }
}
