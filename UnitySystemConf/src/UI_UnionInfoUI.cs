/*
 * Binds the union-info panel's labels, icon sprites and apply button to public fields through
 * fixed child paths under the root object's "m_uipos" node. InitView resolves each path in turn
 * and keeps the GameObject or its UILabel/UISprite component, so the prefab hierarchy must match
 * these strings.
 */
using UnityEngine;
using LitJson;

public class UI_UnionInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_UnionName;
    public UILabel m_Label_UnionLvNum;
    public UILabel m_Label_UnionDec;
    public UILabel m_Label_UnionPlayerNum1;
    public UILabel m_Label_UnionPlayerNum2;
    public UISprite m_Sprite_UnionIcon;
    public UISprite m_Sprite_UnionFrame;
    public GameObject m_Button_Apply;
    public UILabel m_Label_Applying;
    public UILabel m_Label_Full;

    /// <summary>
    /// Returns at once without binding anything when there is no root object. Otherwise a path that
    /// does not match makes t.gameObject or GetComponent be called on null and throw, which stops
    /// the remaining lookups.
    /// </summary>
    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos");
            m_uipos = t.gameObject;
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_UnionName");
            m_Label_UnionName  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_UnionLvNum");
            m_Label_UnionLvNum  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_UnionDec");
            m_Label_UnionDec  = t.GetComponent<UILabel> ();
        }

        {
            // The two player-count values are separate labels, each with its own child node.
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_UnionPlayerNum1");
            m_Label_UnionPlayerNum1  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_UnionPlayerNum2");
            m_Label_UnionPlayerNum2  = t.GetComponent<UILabel> ();
        }

        {
            // Uses the same "UnionIcon/..." subpaths as the creation panel, so both prefabs need
            // that icon-and-frame layout.
            Transform t = gameObject.transform.FindChild ("m_uipos/UnionIcon/m_Sprite_UnionIcon");
            m_Sprite_UnionIcon  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/UnionIcon/m_Sprite_UnionFrame");
            m_Sprite_UnionFrame  = t.GetComponent<UISprite> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Button_Apply");
            m_Button_Apply = t.gameObject;
        }

        {
            // The applying and full labels are looked up unconditionally, so both nodes must exist
            // in the prefab even when only one is meant to be shown.
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_Applying");
            m_Label_Applying  = t.GetComponent<UILabel> ();
        }

        {
            Transform t = gameObject.transform.FindChild ("m_uipos/m_Label_Full");
            m_Label_Full  = t.GetComponent<UILabel> ();
        }

    }
}
