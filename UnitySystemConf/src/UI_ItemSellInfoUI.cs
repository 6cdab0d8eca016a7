/*
 * Binds the widgets of an item sale dialog. These are confirm and close buttons, a quantity
 * stepper with reduce, add and max buttons and three count labels, a money sprite, an item icon
 * with name, count, quality and corner overlays, item name, owned-count and sell-price labels, and
 * two background sprites. InitView resolves each by a fixed path from the root in a single pass.
 */
using UnityEngine;

public class UI_ItemSellInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_Button_confirm;
    public UILabel m_Label_confirm;
    public GameObject m_Button_close;
    public GameObject m_Button_reduce;
    public GameObject m_Button_add;
    public GameObject m_Button_max;
    public UILabel m_Label_sellnum;
    public UILabel m_Label_sellmynum;
    public UILabel m_Label_sellnummax;
    public UISprite m_Sprite_moneybg2;
    public GameObject m_GameObject_ItemPos;
    public UISprite m_ItemIcon;
    public UILabel m_name;
    public UILabel m_num;
    public UISprite m_quality;
    public UISprite m_corner;
    public UILabel m_Label_ItemName;
    public UILabel m_Label_HaveNum;
    public UILabel m_Label_SellPrice;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bgblack;
    public override void InitView()
    {
        // With no root object the method returns at once, and every field keeps its previous
        // value.
        if(this.gameObject == null)
        {
            return;
        }
                m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
        // The confirm label is a child of the confirm button, so it moves and hides with the
        // button.
        m_Label_confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
        m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
        // The stepper buttons, count labels and money sprite all sit under GameObject_changenum, a
        // group with no field of its own.
        m_Button_reduce = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Button_reduce").gameObject;
        m_Button_add = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Button_add").gameObject;
        m_Button_max = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Button_max").gameObject;
        m_Label_sellnum = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Label_sellnum").GetComponent<UILabel>();
        m_Label_sellmynum = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Label_sellmynum").GetComponent<UILabel>();
        m_Label_sellnummax = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Label_sellnummax").GetComponent<UILabel>();
        m_Sprite_moneybg2 = this.gameObject.transform.FindChild("m_uipos/GameObject_changenum/m_Sprite_moneybg2").GetComponent<UISprite>();
        m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos").gameObject;
        // The icon's name, count, quality and corner widgets are nested under the icon sprite, one
        // level below m_GameObject_ItemPos.
        m_ItemIcon = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon").GetComponent<UISprite>();
        m_name = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_name").GetComponent<UILabel>();
        m_num = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_num").GetComponent<UILabel>();
        m_quality = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_quality").GetComponent<UISprite>();
        m_corner = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_corner").GetComponent<UISprite>();
        // These three labels sit directly under m_uipos, beside the icon rather than inside it.
        m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
        m_Label_HaveNum = this.gameObject.transform.FindChild("m_uipos/m_Label_HaveNum").GetComponent<UILabel>();
        m_Label_SellPrice = this.gameObject.transform.FindChild("m_uipos/m_Label_SellPrice").GetComponent<UILabel>();
        // Both backgrounds come from GameObject_bgm, which has no field. They are the last
        // lookups, so a missing node earlier leaves them unassigned.
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
