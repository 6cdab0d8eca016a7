/*
 * Binds the union-creation panel's widgets to public fields by looking up fixed child paths under
 * the panel's root object. InitView does all the work: each block resolves one path with
 * Transform.FindChild, then keeps either the child's GameObject or its UILabel/UISprite component.
 * Every path starts at "m_uipos", so the field names, the path strings and the prefab hierarchy
 * must stay in step. Fields are filled in source order, so a failed lookup leaves the ones after
 * it unset.
 */
using UnityEngine;
using LitJson;

public class UI_UnionCreateUI : UIScriptInfo
{
    /// <summary>
    /// Root container for the whole panel; every other lookup in InitView goes through this child.
    /// </summary>
    public GameObject m_uipos;
    public UISprite m_Sprite_UnionIcon;
    public UISprite m_Sprite_UnionFrame;
    public GameObject m_Button_ChangeLogo;
    public UILabel m_Label_InputUnionName;
    public UILabel m_Label_InputUnionIntDec;
    public GameObject m_GameObject_CreateUnion;
    public GameObject m_Button_CreateUnion;
    public UILabel m_Label_CreatePriceNum;
    public UILabel m_Label_CreateUnionVipLimit;
    public GameObject m_Button_ChangeBack;
    public GameObject m_Button_ChangeNext;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_title;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Button_Close;
    public GameObject m_GameObject_ChangeLogoPicMain;
    public GameObject m_GameObject_UnionIconList;
    public GameObject m_UnionIconListIcon;
    public GameObject m_Button_CloseChangeLogo;

    /// <summary>
    /// If the script has no root object yet, this returns before any lookup and leaves every field
    /// as it was.
    /// </summary>
    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }

        {
            // FindChild returns null when no child matches the path, so t.gameObject then throws a
            // NullReferenceException and ends InitView before the later fields are bound.
            Transform t = gameObject.transform.FindChild ("m_uipos");
            m_uipos = t.gameObject;
        }

        {
            // Slash-separated paths are walked one name per level; "UnionIcon" is an intermediate
            // node that gets no field of its own. GetComponent returns null rather than throwing
            // if the node has no UISprite.
            Transform t = gameObject.transform.FindChild ("m_uipos/UnionIcon/m_Sprite_UnionIcon");
            m_Sprite_UnionIcon  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/UnionIcon/m_Sprite_UnionFrame");
            m_Sprite_UnionFrame  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Button_ChangeLogo");
            m_Button_ChangeLogo = t.gameObject;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_InputUnionName");
            m_Label_InputUnionName  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_InputUnionIntDec");
            m_Label_InputUnionIntDec  = t.GetComponent<UILabel> ();
        }

        {
            // The container and the button and labels inside it are bound separately, so the group
            // can be handled as a whole while its children stay reachable on their own.
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_CreateUnion");
            m_GameObject_CreateUnion = t.gameObject;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_CreateUnion/m_Button_CreateUnion");
            m_Button_CreateUnion = t.gameObject;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_CreateUnion/m_Label_CreatePriceNum");
            m_Label_CreatePriceNum  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_CreateUnion/m_Label_CreateUnionVipLimit");
            m_Label_CreateUnionVipLimit  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Button_ChangeBack");
            m_Button_ChangeBack = t.gameObject;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Button_ChangeNext");
            m_Button_ChangeNext = t.gameObject;
        }

        {
            // Background sprites sit under an unstored "bgpos" node; renaming that node breaks all
            // five lookups in this run.
            Transform t = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg1");
            m_Sprite_bg1  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg2");
            m_Sprite_bg2  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg4");
            m_Sprite_bg4  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_title");
            m_Sprite_title  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bgblack");
            m_Sprite_bgblack  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Button_Close");
            m_Button_Close = t.gameObject;
        }

        {
            // The logo-change group and the nodes below it are resolved through
            // "GameObject_ChangeLogoPic", which also gets no field.
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_ChangeLogoPicMain");
            m_GameObject_ChangeLogoPicMain = t.gameObject;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_ChangeLogoPicMain/GameObject_ChangeLogoPic/m_GameObject_UnionIconList");
            m_GameObject_UnionIconList = t.gameObject;
        }

        {
            // This is the deepest path, four levels below m_uipos, so renaming any ancestor in the
            // prefab makes this lookup fail.
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_ChangeLogoPicMain/GameObject_ChangeLogoPic/m_GameObject_UnionIconList/m_UnionIconListIcon");
            m_UnionIconListIcon = t.gameObject;
        }

        {
            // The close button for the logo group hangs directly under
            // m_GameObject_ChangeLogoPicMain, not under m_uipos like m_Button_Close.
            Transform t = gameObject.transform.FindChild ("m_uipos/m_GameObject_ChangeLogoPicMain/m_Button_CloseChangeLogo");
            m_Button_CloseChangeLogo = t.gameObject;
        }

    }
}
