/*
 * Binds the widgets of one reward cell: a today highlight, the item icon with count, quality, day
 * and corner overlays, two claimed-state sprites, and the VIP requirement sprite and labels. All
 * paths are relative to the cell's own root, so the same class binds any instance of the cell
 * prefab that keeps this hierarchy.
 */
using UnityEngine;

public class UI_MonthRewardItemUI : UIScriptInfo
{
    public UnityEngine.GameObject m_TodayItem;
    public UISprite m_ItemIcon;
    public UILabel m_num;
    public UISprite m_quality;
    public UILabel m_Label_day;
    public UISprite m_corner;
    public UISprite m_Sprite_GetComplate;
    public UISprite m_Sprite_GetComplatevip;
    public UISprite m_Sprite_GetVipItem;
    public UISprite m_Sprite_VipNeed;
    public UILabel m_Label_VipNeedText;
    public UILabel m_Label_VipNeed;
    public UISprite m_Sprite_ReplaceSign;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_TodayItem = this.gameObject.transform.FindChild("m_TodayItem").gameObject;
        // The count, quality, day and corner widgets are children of m_ItemIcon. Deactivating the
        // icon's GameObject therefore also hides them, under Unity's hierarchy rules.
        this.m_ItemIcon = this.gameObject.transform.FindChild("m_ItemIcon").GetComponent<UISprite>();
        this.m_num = this.gameObject.transform.FindChild("m_ItemIcon/m_num").GetComponent<UILabel>();
        this.m_quality = this.gameObject.transform.FindChild("m_ItemIcon/m_quality").GetComponent<UISprite>();
        this.m_Label_day = this.gameObject.transform.FindChild("m_ItemIcon/m_Label_day").GetComponent<UILabel>();
        this.m_corner = this.gameObject.transform.FindChild("m_ItemIcon/m_corner").GetComponent<UISprite>();
        // m_Sprite_GetComplate and m_Sprite_GetComplatevip are separate sibling sprites, so each
        // can be shown or hidden on its own.
        this.m_Sprite_GetComplate = this.gameObject.transform.FindChild("m_Sprite_GetComplate").GetComponent<UISprite>();
        this.m_Sprite_GetComplatevip = this.gameObject.transform.FindChild("m_Sprite_GetComplatevip").GetComponent<UISprite>();
        this.m_Sprite_GetVipItem = this.gameObject.transform.FindChild("m_Sprite_GetVipItem").GetComponent<UISprite>();
        // The VIP requirement sprite and its two labels are siblings at the root rather than
        // nested. Showing or hiding them as a unit means toggling all three.
        this.m_Sprite_VipNeed = this.gameObject.transform.FindChild("m_Sprite_VipNeed").GetComponent<UISprite>();
        this.m_Label_VipNeedText = this.gameObject.transform.FindChild("m_Label_VipNeedText").GetComponent<UILabel>();
        this.m_Label_VipNeed = this.gameObject.transform.FindChild("m_Label_VipNeed").GetComponent<UILabel>();
        this.m_Sprite_ReplaceSign = this.gameObject.transform.FindChild("m_Sprite_ReplaceSign").GetComponent<UISprite>();
    }
}
