/*
 * Binds the widgets of an item purchase dialog. These are confirm, cancel and close buttons, a
 * quantity stepper with one-step and ten-step buttons and a count label, an item icon with name,
 * count, quality and corner overlays, two price rows each with a money background and a price
 * label, and name and bag-count labels. InitView resolves them all by fixed paths from the root in
 * one pass and stores them in public fields. It sets no text and handles no clicks.
 */
using UnityEngine;

public class UI_ItemBuyInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_Button_confirm;
    public GameObject m_Button_cancel;
    public GameObject m_GameObject_ChangeNum;
    public GameObject m_Button_reduce;
    public GameObject m_Button_add;
    public GameObject m_Button_add10;
    public GameObject m_Button_reduce10;
    public UILabel m_Label_BuyNum;
    public GameObject m_GameObject_ItemPos;
    public UISprite m_ItemIcon;
    public UILabel m_name;
    public UILabel m_num;
    public UISprite m_quality;
    public UISprite m_corner;
    public GameObject m_GameObject_Price1;
    public UISprite m_Sprite_moneybg1;
    public UILabel m_Label_BuyPrice1;
    public GameObject m_GameObject_Price2;
    public UISprite m_Sprite_moneybg2;
    public UILabel m_Label_BuyPrice2;
    public GameObject m_GameObject_ItemName;
    public UILabel m_Label_ItemName;
    public UILabel m_Label_ItemBagNum;
    public GameObject m_Button_close;
    public override void InitView()
    {
        // With no root object there is nothing to search, so every field keeps whatever value it
        // held before the call.
        if(this.gameObject == null)
        {
            return;
        }
                // Paths are slash-separated and relative to the root, so renaming or moving a node
                // in the prefab breaks its lookup: FindChild returns null, the chained access
                // throws, and the fields after it stay unassigned.
                m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
        m_Button_cancel = this.gameObject.transform.FindChild("m_uipos/m_Button_cancel").gameObject;
        m_GameObject_ChangeNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum").gameObject;
        // The four step buttons and the count label all sit under m_GameObject_ChangeNum, so
        // deactivating that group hides the whole stepper.
        m_Button_reduce = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_reduce").gameObject;
        m_Button_add = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_add").gameObject;
        m_Button_add10 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_add10").gameObject;
        m_Button_reduce10 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Button_reduce10").gameObject;
        m_Label_BuyNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeNum/m_Label_BuyNum").GetComponent<UILabel>();
        m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos").gameObject;
        // The name, count, quality and corner widgets are nested one level deeper, under the icon
        // sprite itself, so they move and hide together with the icon.
        m_ItemIcon = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon").GetComponent<UISprite>();
        m_name = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_name").GetComponent<UILabel>();
        m_num = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_num").GetComponent<UILabel>();
        m_quality = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_quality").GetComponent<UISprite>();
        m_corner = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos/m_ItemIcon/m_corner").GetComponent<UISprite>();
        // Each price row is a group holding its own background sprite and price label, so either
        // row can be shown or hidden as a unit.
        m_GameObject_Price1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price1").gameObject;
        m_Sprite_moneybg1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price1/m_Sprite_moneybg1").GetComponent<UISprite>();
        m_Label_BuyPrice1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price1/m_Label_BuyPrice1").GetComponent<UILabel>();
        m_GameObject_Price2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price2").gameObject;
        m_Sprite_moneybg2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price2/m_Sprite_moneybg2").GetComponent<UISprite>();
        m_Label_BuyPrice2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Price2/m_Label_BuyPrice2").GetComponent<UILabel>();
        m_GameObject_ItemName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemName").gameObject;
        m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemName/m_Label_ItemName").GetComponent<UILabel>();
        // The bag-count label hangs directly under m_uipos, outside the item-name group.
        m_Label_ItemBagNum = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemBagNum").GetComponent<UILabel>();
        m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
    }
}
