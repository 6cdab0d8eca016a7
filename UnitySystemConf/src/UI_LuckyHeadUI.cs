/*
 * Looks up a title sprite and a hero name label under the m_uipos child by path and stores them
 * along with m_uipos itself. If gameObject is null it returns and leaves the fields untouched.
 */
using UnityEngine;

public class UI_LuckyHeadUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UISprite m_Sprite_Title;
    public UILabel m_Label_heroname;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Sprite_Title = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Title").GetComponent<UISprite>();
        this.m_Label_heroname = this.gameObject.transform.FindChild("m_uipos/m_Label_heroname").GetComponent<UILabel>();
    }
}
