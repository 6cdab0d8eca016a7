/*
 * Shows a guide-talk prompt when the panel finishes activating, unless a SweepInfo panel exists
 * with CreateFlag set. In that case it sets that panel's HaveGuideTalk flag and hides its own
 * frame instead. Otherwise cancel deactivates the panel and clears m_IsHaveGuildTalk. OK does the
 * same, then activates FRAME_WARACTDARKHUNTING and deactivates ECTYPEPASS_FRAME.
 */
using UnityEngine;

internal class GuideTalk : UIBasePanel
{
    private GameObject m_guideTalk;
    private UI_GuideTalkUI m_uiGuideTalk;
    public bool m_IsHaveGuildTalk;

    public GuideTalk(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Create runs on every activation. The onClick handlers are assigned rather than added, so
        // repeated activations replace them instead of stacking callbacks.
        Create();
    }

    public void Create()
    {
        SweepInfo sweepInfo = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if(sweepInfo != null && sweepInfo.CreateFlag)
        {
            sweepInfo.HaveGuideTalk = true;
            FrameObj.SetActive(false);
            return;
        }
        this.m_guideTalk = this.FrameObj;
        if (null == this.m_guideTalk)
        {
            return;
        }
        this.m_uiGuideTalk = this.m_guideTalk.GetComponent<UI_GuideTalkUI>();
        if (null == this.m_uiGuideTalk)
        {
            return;
        }

        UIEventListener.Get(this.m_uiGuideTalk.m_Button_Cancel).onClick = CloseGuideTalk;
        UIEventListener.Get(this.m_uiGuideTalk.m_Button_Ok).onClick = OpenWarHunting;
    }

    public void CloseGuideTalk(GameObject go)
    {
        DeActive();
        m_IsHaveGuildTalk = false;
    }

    public void OpenWarHunting(GameObject go)
    {
        // The argument is ignored by CloseGuideTalk, so null is passed.
        CloseGuideTalk(null);
        Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null);
        Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
    }

}
