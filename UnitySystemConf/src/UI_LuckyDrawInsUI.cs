/*
 * Binds the named children of a prefab under its Pos node to public fields: an item icon with
 * quality and corner marks, a caption, a background and a close button. InitView finds each one by
 * a fixed hierarchy path, so renaming or moving a node in the prefab means editing the matching
 * path string here.
 */
using UnityEngine;

public class UI_LuckyDrawInsUI : UIScriptInfo
{
    public UILabel m_Label_ReplaceSign1;
    public UISprite m_Sprite_ReplaceSignbg;
    public UnityEngine.GameObject m_Panel;
    public UnityEngine.GameObject m_UIGrid;
    public UISprite m_ItemIcon;
    public UISprite m_quality;
    public UISprite m_corner;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UnityEngine.GameObject m_Button_Close;

    public override void InitView()
    {
        // With no gameObject, every field keeps its prior value instead of being cleared.
        if (this.gameObject == null)
        {
            return;
        }
        // A node missing from the hierarchy makes FindChild return null, and the chained
        // GetComponent or gameObject call then throws, so the fields after it stay unassigned. A
        // node that exists but lacks the component just yields null.
        this.m_Label_ReplaceSign1 = this.gameObject.transform.FindChild("Pos/m_Label_ReplaceSign1").GetComponent<UILabel>();
        this.m_Sprite_ReplaceSignbg = this.gameObject.transform.FindChild("Pos/m_Label_ReplaceSign1/m_Sprite_ReplaceSignbg").GetComponent<UISprite>();
        this.m_Panel = this.gameObject.transform.FindChild("Pos/m_Panel").gameObject;
        this.m_UIGrid = this.gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid").gameObject;
        // Only the grid child named m_ItemIcon is bound. Its quality and corner sprites are found
        // beneath it, so any other icons in the grid are not reachable through these fields.
        this.m_ItemIcon = this.gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid/m_ItemIcon").GetComponent<UISprite>();
        this.m_quality = this.gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid/m_ItemIcon/m_quality").GetComponent<UISprite>();
        this.m_corner = this.gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid/m_ItemIcon/m_corner").GetComponent<UISprite>();
        this.m_Sprite_bg = this.gameObject.transform.FindChild("Pos/m_Sprite_bg").GetComponent<UISprite>();
        this.m_Label_bg1 = this.gameObject.transform.FindChild("Pos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        this.m_Button_Close = this.gameObject.transform.FindChild("Pos/m_Button_Close").gameObject;
    }
}
