/*
 * Caches the single talk label under this transform when InitView runs, unless there is no game
 * object.
 */
using UnityEngine;

public class UI_TalkAnimationUI : UIScriptInfo
{
    public UILabel m_Label_talk;

    public UI_TalkAnimationUI()
    {

    }

    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        this.m_Label_talk = this.transform.FindChild("m_Label_talk").GetComponent<UILabel>();
    }
}
