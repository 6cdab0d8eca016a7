/*
 * Links a dialogue view to its parts: left and right model positions, a background sprite, and two
 * talk groups, each with a name label and a text label. InitView fills them by fixed paths from
 * this transform and does nothing when there is no game object.
 */
using UnityEngine;

public class UI_TalkUI : UIScriptInfo
{
    public UnityEngine.GameObject m_LeftModelOutPos;
    public UnityEngine.GameObject m_RightModelOutPos;
    public UISprite m_Sprite_bg;
    public UnityEngine.GameObject m_TalkGroup1;
    public UILabel m_Label_name;
    public UILabel m_Label_text;
    public UnityEngine.GameObject m_TalkGroup2;
    public UILabel m_Label_name2;
    public UILabel m_Label_text2;

    public UI_TalkUI()
    {

    }

    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        // The lookups are independent of each other, each starting at this transform. A missing
        // child makes the .gameObject access throw.
        this.m_LeftModelOutPos = this.transform.FindChild("m_LeftModelOutPos").gameObject;
        this.m_RightModelOutPos = this.transform.FindChild("m_RightModelOutPos").gameObject;
        this.m_Sprite_bg = this.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
        this.m_TalkGroup1 = this.transform.FindChild("m_TalkGroup1").gameObject;
        // SpeakerName and SpeakerName2 are path steps only. Their labels are reached through them,
        // so renaming either step breaks the lookup.
        this.m_Label_name = this.transform.FindChild("m_TalkGroup1/SpeakerName/m_Label_name").GetComponent<UILabel>();
        this.m_Label_text = this.transform.FindChild("m_TalkGroup1/m_Label_text").GetComponent<UILabel>();
        this.m_TalkGroup2 = this.transform.FindChild("m_TalkGroup2").gameObject;
        this.m_Label_name2 = this.transform.FindChild("m_TalkGroup2/SpeakerName2/m_Label_name2").GetComponent<UILabel>();
        this.m_Label_text2 = this.transform.FindChild("m_TalkGroup2/m_Label_text2").GetComponent<UILabel>();
    }
}
