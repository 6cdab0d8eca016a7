/*
 * Caches the widgets of a shop list window: a top title with its background and close button, a
 * background group, and a list group holding m_ShopList and a drag background sprite. InitView
 * fills these fields from paths under m_uipos and must run before they are read.
 */
using UnityEngine;
public class UI_ShopAllListUI : UIScriptInfo
{

    public GameObject m_uipos;

    /*[-GameObject-]*/
    public GameObject m_TopTitle;

    /*UISprite*/
    public UISprite m_Sprite_TopBG;

    /*[-GameObject-]*/
    public GameObject m_CloseButton;

    /*[-GameObject-]*/
    public GameObject m_GameObject_Bg;

    /*UISprite*/
    public UISprite m_Sprite_Bg6;

    /*[-GameObject-]*/
    public GameObject m_GameObject_ShopList;

    /*[-GameObject-]*/
    public GameObject m_ShopList;

    /*UISprite*/
    public UISprite m_Sprite_DragBg;

    /// <summary>
    /// Lookups run in declaration order; a missing node throws at .gameObject or GetComponent and
    /// leaves every later field unset.
    /// </summary>
    public override void  InitView()
    {
        if (gameObject == null) return;
        
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
        m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
        m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
        m_GameObject_ShopList = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList").gameObject;
        m_ShopList = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList/m_ShopList").gameObject;
        m_Sprite_DragBg = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList/m_Sprite_DragBg").GetComponent<UISprite>();
    }
}
