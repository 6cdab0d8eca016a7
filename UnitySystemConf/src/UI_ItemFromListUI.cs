/*
 * Binds the widgets of one row of an item-source list. There is a text label at the root and,
 * under m_uipos, several labels, a button, a picture slot, a sprite and a shop-name label.
 * InitView finds each by a fixed path from the root and stores it in a public field.
 */
using UnityEngine;

public class UI_ItemFromListUI : UIScriptInfo
{
    public UILabel m_Label_ItemFromString;
    public GameObject m_uipos;
    public UILabel m_Label_FubenTitle;
    public UILabel m_Label_FubenLevel;
    public UILabel m_Label_Untapped;
    public UILabel m_Label_Going;
    public GameObject m_Button_GoingBT;
    public GameObject m_View_MonsterPicPos;
    public UISprite m_Sprite_ActivityPos;
    public UILabel m_Label_ShopName;
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
        // This label is looked up directly under the root, outside m_uipos, so it is not moved or
        // hidden along with the rest of the row's layout.
        m_Label_ItemFromString = this.gameObject.transform.FindChild("m_Label_ItemFromString").GetComponent<UILabel>();
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_FubenTitle = this.gameObject.transform.FindChild("m_uipos/m_Label_FubenTitle").GetComponent<UILabel>();
        m_Label_FubenLevel = this.gameObject.transform.FindChild("m_uipos/m_Label_FubenLevel").GetComponent<UILabel>();
        m_Label_Untapped = this.gameObject.transform.FindChild("m_uipos/m_Label_Untapped").GetComponent<UILabel>();
        m_Label_Going = this.gameObject.transform.FindChild("m_uipos/m_Label_Going").GetComponent<UILabel>();
        m_Button_GoingBT = this.gameObject.transform.FindChild("m_uipos/m_Button_GoingBT").gameObject;
        m_View_MonsterPicPos = this.gameObject.transform.FindChild("m_uipos/m_View_MonsterPicPos").gameObject;
        m_Sprite_ActivityPos = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ActivityPos").GetComponent<UISprite>();
        // The shop-name label is reached through GameObject_ShopPos, a group that has no field of
        // its own.
        m_Label_ShopName = this.gameObject.transform.FindChild("m_uipos/GameObject_ShopPos/m_Label_ShopName").GetComponent<UILabel>();
    }
}
