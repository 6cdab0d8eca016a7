/*
 * Finds the tip's background sprite and text label under GameObject_pos and stores them. With a
 * null gameObject nothing is assigned, and both lookups throw if GameObject_pos is missing.
 */
using UnityEngine;

public class UI_MessageTipUI : UIScriptInfo
{
    public UISprite m_Background_MessageTip;
    public UILabel m_Label_MessageTip;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_Background_MessageTip = this.gameObject.transform.FindChild("GameObject_pos/m_Background_MessageTip").GetComponent<UISprite>();
        this.m_Label_MessageTip = this.gameObject.transform.FindChild("GameObject_pos/m_Label_MessageTip").GetComponent<UILabel>();
    }
}
