/*
 * Gathers the pieces of a two-button tip view, meaning title, tip text, confirm and cancel, by
 * looking up fixed child paths below this transform. InitView must run before the fields are read.
 * Each button is cached as a GameObject and its text as a separate UILabel under that button.
 */
using UnityEngine;

public class UI_SystemTipUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_GameObject_Bg;
    public UnityEngine.GameObject m_GameObject_Title;
    public UILabel m_Label_Title;
    public UILabel m_Label_Tip;
    public UnityEngine.GameObject m_Button_confirm;
    public UILabel m_Label_confirm;
    public UnityEngine.GameObject m_Button_cancel;
    public UILabel m_Label_cancel;

    public UI_SystemTipUI()
    {

    }

    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        // Every FindChild call starts at this transform. A path that no longer matches the tree
        // gives null, and .gameObject then throws.
        this.m_uipos = this.transform.FindChild("m_uipos").gameObject;
        this.m_GameObject_Bg = this.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
        this.m_GameObject_Title = this.transform.FindChild("m_uipos/m_GameObject_Title").gameObject;
        this.m_Label_Title = this.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_Title").GetComponent<UILabel>();
        // GameObject_Tip is a path step with no field of its own.
        this.m_Label_Tip = this.transform.FindChild("m_uipos/GameObject_Tip/m_Label_Tip").GetComponent<UILabel>();
        this.m_Button_confirm = this.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
        // Each button label is nested under its own button node, so moving a label out of its
        // button breaks this path.
        this.m_Label_confirm = this.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
        this.m_Button_cancel = this.transform.FindChild("m_uipos/m_Button_cancel").gameObject;
        this.m_Label_cancel = this.transform.FindChild("m_uipos/m_Button_cancel/m_Label_cancel").GetComponent<UILabel>();
    }
}
