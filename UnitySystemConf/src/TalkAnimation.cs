/// <summary>
/// The story line's 2D talk line: shows the text of the Talk table row (stage 1) whose talk ID
/// it is opened with.
/// </summary>
class TalkAnimation : UIBasePanel
{
    private UI_TalkAnimationUI m_UIInfo;
    private int m_talkID;

    public TalkAnimation(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        m_talkID = (int)arg;
        base.Active(arg);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_TalkAnimationUI>();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        CData_Talk_Element talk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(m_talkID, 1);
        m_UIInfo.m_Label_talk.text = talk.GetError() ? string.Empty : talk.m_TalkString;
    }
}
