/*
 * Caches the parts of a daily award view under this transform: an item group and its item
 * position, confirm and close buttons, a text label, and title and background pieces. Most paths
 * start at m_uipos, while the last four start at GameObject_bgm, which is a sibling branch.
 */
using UnityEngine;

public class UI_TaskDailyAwardUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_GameObject_GetItem;
    public UnityEngine.GameObject m_GameObject_ItemPos;
    public UnityEngine.GameObject m_Button_Confirm;
    public UISprite m_Background_Confirm;
    public UILabel m_Label_Confirm;
    public UnityEngine.GameObject m_Button_Close;
    public UILabel m_Label_taskdailyunionreward;
    public UISprite m_Sprite_title;
    public UISprite m_Sprite_bgblack;
    public UILabel m_Label_Title;
    public UILabel m_Label_text;

    public UI_TaskDailyAwardUI()
    {

    }

    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        // Every lookup is made from this transform, so the order of assignments makes no
        // difference.
        this.m_uipos = this.transform.FindChild("m_uipos").gameObject;
        this.m_GameObject_GetItem = this.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
        this.m_GameObject_ItemPos = this.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
        this.m_Button_Confirm = this.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
        // The confirm button's background sprite and label are found by full paths that pass
        // through the button node.
        this.m_Background_Confirm = this.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
        this.m_Label_Confirm = this.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
        this.m_Button_Close = this.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        this.m_Label_taskdailyunionreward = this.transform.FindChild("m_uipos/m_Label_taskdailyunionreward").GetComponent<UILabel>();
        // These four come from the GameObject_bgm branch, not from m_uipos, so they do not depend
        // on the m_uipos subtree.
        this.m_Sprite_title = this.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
        this.m_Label_Title = this.transform.FindChild("GameObject_bgm/m_Label_Title").GetComponent<UILabel>();
        this.m_Label_text = this.transform.FindChild("GameObject_bgm/m_Label_text").GetComponent<UILabel>();
    }
}
