/*
 * Binds the month reward window: a close button, an item preview section, help and sign-in labels,
 * a VIP claim button, a panel with a scroll bar, a tip anchor, a document sub-view and a VIP hint
 * sub-view. InitView walks thirty-seven fixed paths in one pass. It stores each node either as a
 * GameObject or as the UILabel or UISprite component found on it. Names such as m_num, m_quality,
 * m_corner, m_uipos and m_Sprite_bg also appear in other view classes but point at this prefab's
 * own nodes.
 */
using UnityEngine;

public class UI_MonthRewardUI : UIScriptInfo
{
    public UnityEngine.GameObject m_Close;
    public UILabel m_Label;
    public UnityEngine.GameObject m_ItemPos;
    public UISprite m_UI_ShowItemIcon;
    public UILabel m_num;
    public UISprite m_quality;
    public UISprite m_corner;
    public UISprite m_Sprite_qualityeffect;
    public UILabel m_Label_NomalGet;
    public UILabel m_Label_VipGet;
    public UILabel m_Label_ItemName;
    public UnityEngine.GameObject m_uipos;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;
    public UnityEngine.GameObject m_Help;
    public UILabel m_Label3;
    public UILabel m_Label_SignTime;
    public UILabel m_Label_ReplaceSign;
    public UILabel m_Label_ReplaceSign1;
    public UISprite m_Sprite_ReplaceSignbg;
    public UILabel m_Label_ReplaceSign2;
    public UnityEngine.GameObject m_Button_GetVipItem;
    public UILabel m_Label_GetVipItem;
    public UnityEngine.GameObject m_Panel;
    public UnityEngine.GameObject m_ScrollBar;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UnityEngine.GameObject m_TipPosition;
    public UnityEngine.GameObject m_MonthRewardDoc;
    public UnityEngine.GameObject m_Close3;
    public UILabel m_Label_bg4;
    public UILabel m_Label_document;
    public UnityEngine.GameObject m_UI_MonthRewardVIPHint;
    public UILabel m_Label_VIPHinttext;
    public UnityEngine.GameObject m_Close4;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_Close = this.gameObject.transform.FindChild("m_Close").gameObject;
        // m_Label is the caption under the close button, not a general-purpose label.
        this.m_Label = this.gameObject.transform.FindChild("m_Close/m_Label").GetComponent<UILabel>();
        // The preview section lives under an ItemShow node that has no field. The fourteen paths
        // from here to m_Sprite_bgblack all start with it, so renaming ItemShow makes the first of
        // them throw.
        this.m_ItemPos = this.gameObject.transform.FindChild("ItemShow/m_ItemPos").gameObject;
        this.m_UI_ShowItemIcon = this.gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon").GetComponent<UISprite>();
        // The count, quality, corner and quality-effect sprites are children of m_UI_ShowItemIcon,
        // so they follow the preview icon's position and active state.
        this.m_num = this.gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_num").GetComponent<UILabel>();
        this.m_quality = this.gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_quality").GetComponent<UISprite>();
        this.m_corner = this.gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_corner").GetComponent<UISprite>();
        this.m_Sprite_qualityeffect = this.gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_Sprite_qualityeffect").GetComponent<UISprite>();
        this.m_Label_NomalGet = this.gameObject.transform.FindChild("ItemShow/m_Label_NomalGet").GetComponent<UILabel>();
        this.m_Label_VipGet = this.gameObject.transform.FindChild("ItemShow/m_Label_VipGet").GetComponent<UILabel>();
        this.m_Label_ItemName = this.gameObject.transform.FindChild("ItemShow/m_Label_ItemName").GetComponent<UILabel>();
        // Here m_uipos is the background group inside ItemShow, holding bg1, bg2, bg4 and the
        // black backdrop. It is not a root-level node as in the other views.
        this.m_uipos = this.gameObject.transform.FindChild("ItemShow/m_uipos").gameObject;
        this.m_Sprite_bg1 = this.gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Sprite_bg2 = this.gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bg2").GetComponent<UISprite>();
        this.m_Sprite_bg4 = this.gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bg4").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
        this.m_Help = this.gameObject.transform.FindChild("m_Help").gameObject;
        this.m_Label3 = this.gameObject.transform.FindChild("m_Help/m_Label3").GetComponent<UILabel>();
        // The remaining nodes are direct children of the root or of their own sub-view, no longer
        // under ItemShow.
        this.m_Label_SignTime = this.gameObject.transform.FindChild("m_Label_SignTime").GetComponent<UILabel>();
        this.m_Label_ReplaceSign = this.gameObject.transform.FindChild("m_Label_ReplaceSign").GetComponent<UILabel>();
        this.m_Label_ReplaceSign1 = this.gameObject.transform.FindChild("m_Label_ReplaceSign1").GetComponent<UILabel>();
        // m_Sprite_ReplaceSignbg is a child of m_Label_ReplaceSign1, so it follows that label's
        // position and active state.
        this.m_Sprite_ReplaceSignbg = this.gameObject.transform.FindChild("m_Label_ReplaceSign1/m_Sprite_ReplaceSignbg").GetComponent<UISprite>();
        this.m_Label_ReplaceSign2 = this.gameObject.transform.FindChild("m_Label_ReplaceSign2").GetComponent<UILabel>();
        this.m_Button_GetVipItem = this.gameObject.transform.FindChild("m_Button_GetVipItem").gameObject;
        this.m_Label_GetVipItem = this.gameObject.transform.FindChild("m_Button_GetVipItem/m_Label_GetVipItem").GetComponent<UILabel>();
        // The panel and scroll bar are kept only as GameObjects. Any component on them has to be
        // fetched from the GameObject by the caller.
        this.m_Panel = this.gameObject.transform.FindChild("m_Panel").gameObject;
        this.m_ScrollBar = this.gameObject.transform.FindChild("m_ScrollBar").gameObject;
        this.m_Sprite_bg = this.gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        this.m_Label_bg1 = this.gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        this.m_TipPosition = this.gameObject.transform.FindChild("m_TipPosition").gameObject;
        // The document sub-view and the VIP hint sub-view each carry their own close button,
        // m_Close3 and m_Close4, separate from the main m_Close.
        this.m_MonthRewardDoc = this.gameObject.transform.FindChild("m_MonthRewardDoc").gameObject;
        // The document's widgets sit under an unbound uipos2 node, which must remain in the
        // hierarchy for these three paths to resolve.
        this.m_Close3 = this.gameObject.transform.FindChild("m_MonthRewardDoc/uipos2/m_Close3").gameObject;
        this.m_Label_bg4 = this.gameObject.transform.FindChild("m_MonthRewardDoc/uipos2/m_Label_bg4").GetComponent<UILabel>();
        this.m_Label_document = this.gameObject.transform.FindChild("m_MonthRewardDoc/uipos2/m_Label_document").GetComponent<UILabel>();
        this.m_UI_MonthRewardVIPHint = this.gameObject.transform.FindChild("m_UI_MonthRewardVIPHint").gameObject;
        this.m_Label_VIPHinttext = this.gameObject.transform.FindChild("m_UI_MonthRewardVIPHint/m_Label_VIPHinttext").GetComponent<UILabel>();
        this.m_Close4 = this.gameObject.transform.FindChild("m_UI_MonthRewardVIPHint/m_Close4").gameObject;
    }
}
