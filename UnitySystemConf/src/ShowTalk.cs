using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A conversation (FRAME_TALK): the Talk table's stages of one talk ID, one after another, each
/// with the speaker's name and line on the left (m_ModelPos 1) or the right side. A click on the
/// screen shows the next stage; after the last the screen closes and the caller's OnTalkFinish
/// runs with the talk ID.
/// </summary>
class ShowTalk : UIBasePanel
{
    public delegate void OnTalkFinish(int talkId);

    private static ShowTalk m_Instance = null;

    private UI_TalkUI m_UIInfo;
    private int m_talkId = 0;
    private List<CData_Talk_Element> m_stages = new List<CData_Talk_Element>();
    private int m_stage = 0;
    private OnTalkFinish m_onFinish = null;

    public ShowTalk(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
        bHistory = false;
    }

    public static ShowTalk Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// Opens talk talkId; false (and nothing shown) when the Talk table has no stage of it.
    /// </summary>
    public bool Start(int talkId, OnTalkFinish onFinish)
    {
        Dictionary<int, CData_Talk_Element> talk = CData_Talk.GetInstance().GetValue_ByTalkID(talkId);
        if (talk == null || talk.Count == 0)
            return false;
        m_stages = new List<CData_Talk_Element>(talk.Values);
        m_stages.Sort(delegate(CData_Talk_Element a, CData_Talk_Element b) { return a.m_TalkStage.CompareTo(b.m_TalkStage); });
        m_talkId = talkId;
        m_stage = 0;
        m_onFinish = onFinish;
        Mgr.UI.Active(frameID);
        return true;
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_TalkUI>();
        UIEventListener.Get(m_UIInfo.m_Sprite_bg.gameObject).onClick = OnClickNext;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowStage();
    }

    void ShowStage()
    {
        if (m_UIInfo == null || m_stage >= m_stages.Count)
            return;
        CData_Talk_Element elem = m_stages[m_stage];
        bool bLeft = elem.m_ModelPos == 1;
        m_UIInfo.m_TalkGroup1.SetActive(bLeft);
        m_UIInfo.m_TalkGroup2.SetActive(!bLeft);
        if (bLeft)
        {
            m_UIInfo.m_Label_name.text = elem.m_Name;
            m_UIInfo.m_Label_text.text = elem.m_TalkString;
        }
        else
        {
            m_UIInfo.m_Label_name2.text = elem.m_Name;
            m_UIInfo.m_Label_text2.text = elem.m_TalkString;
        }
    }

    void OnClickNext(GameObject go)
    {
        m_stage++;
        if (m_stage < m_stages.Count)
        {
            ShowStage();
            return;
        }
        OnTalkFinish onFinish = m_onFinish;
        m_onFinish = null;
        Mgr.UI.DeActive(frameID);
        if (onFinish != null)
            onFinish(m_talkId);
    }
}
