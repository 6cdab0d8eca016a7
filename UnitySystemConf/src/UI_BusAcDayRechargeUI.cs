/*
 * Caches the parts of a recharge panel: its buttons, amount labels, a free-reward group and a
 * notice toggle, all found under m_uipos. InitView resolves each part by path in declaration
 * order. GameObject_freegettitle is passed through for three labels but is never stored, so its
 * children are the only handles on that group.
 */
using UnityEngine;

public class UI_BusAcDayRechargeUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_introductionbg;
    public GameObject m_Button_Recharge;
    public UISprite m_Sprite_diamond1;
    public UILabel m_Label_num;
    public GameObject m_Button_Close;
    public UISprite m_Sprite_ItemGot;
    public UILabel m_Label_num2;
    public GameObject m_GetItem_Pos;
    public GameObject m_Button_GotItem;
    public GameObject m_Sprite_bg;
    public UISprite m_Sprite_bgblack;
    public UILabel m_Label_freetitle;
    public UILabel m_Label_freeValue;
    public UILabel m_Label_FreeDimond;
    public GameObject m_GameObject_NoticeToday;
    public UISprite m_Sprite_NoticeToday;

    public override void InitView()
    {
        if (gameObject == null)
        {
            // Returning here leaves all seventeen fields as they were.
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_introductionbg = gameObject.transform.FindChild("m_uipos/m_Label_introductionbg").GetComponent<UILabel>();
        m_Button_Recharge = gameObject.transform.FindChild("m_uipos/m_Button_Recharge").gameObject;
        m_Sprite_diamond1 = gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
        // GetComponent yields null rather than throwing when the node exists but has no UILabel,
        // so a wrong component type only shows up later, at first use.
        m_Label_num = gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
        m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Sprite_ItemGot = gameObject.transform.FindChild("m_uipos/m_Sprite_ItemGot").GetComponent<UISprite>();
        m_Label_num2 = gameObject.transform.FindChild("m_uipos/m_Label_num2").GetComponent<UILabel>();
        m_GetItem_Pos = gameObject.transform.FindChild("m_uipos/m_GetItem_Pos").gameObject;
        m_Button_GotItem = gameObject.transform.FindChild("m_uipos/m_Button_GotItem").gameObject;
        // This field is stored as a GameObject rather than a UISprite, so code that needs a sprite
        // component here must fetch it from this object.
        m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").gameObject;
        // The path runs through m_Sprite_bg, so hiding that object also hides m_Sprite_bgblack.
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Label_freetitle = gameObject.transform.FindChild("m_uipos/GameObject_freegettitle/m_Label_freetitle").GetComponent<UILabel>();
        m_Label_freeValue = gameObject.transform.FindChild("m_uipos/GameObject_freegettitle/m_Label_freeValue").GetComponent<UILabel>();
        m_Label_FreeDimond = gameObject.transform.FindChild("m_uipos/GameObject_freegettitle/m_Label_FreeDimond").GetComponent<UILabel>();
        // The notice sprite is a child of this object, so toggling m_GameObject_NoticeToday shows
        // or hides both together.
        m_GameObject_NoticeToday = gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday").gameObject;
        m_Sprite_NoticeToday = gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday/m_Sprite_NoticeToday").GetComponent<UISprite>();
    }
}
