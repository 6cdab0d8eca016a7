using System.Collections.Generic;

/// <summary>
/// The story line's 2D talks: each C2DTalk opens the talk animation screen (FRAME_TALKANIMATION)
/// with its text once the story time passes its start, and closes it when its duration is over.
/// </summary>
public class TalkAnimMgr
{
    private List<C2DTalk> m_lTalk = new List<C2DTalk>();
    private C2DTalk m_curTalk = null;

    public void AddTalkAnim(C2DTalk talk)
    {
        if (!m_lTalk.Contains(talk))
            m_lTalk.Add(talk);
    }

    /// <summary>
    /// Drops every talk and closes the one shown.
    /// </summary>
    public void RemoveAll()
    {
        m_lTalk.Clear();
        if (m_curTalk != null)
        {
            m_curTalk = null;
            Mgr.UI.DeActive(FrameID.FRAME_TALKANIMATION);
        }
    }

    /// <summary>
    /// time: seconds since the story line started.
    /// </summary>
    public void Update(float time)
    {
        if (m_curTalk != null && time > m_curTalk.startTm + m_curTalk.durTm)
        {
            m_curTalk = null;
            Mgr.UI.DeActive(FrameID.FRAME_TALKANIMATION);
        }
        for (int i = 0; i < m_lTalk.Count; i++)
        {
            C2DTalk talk = m_lTalk[i];
            if (time > talk.startTm)
            {
                m_lTalk.RemoveAt(i);
                m_curTalk = talk;
                Mgr.UI.Active(FrameID.FRAME_TALKANIMATION, talk.talkID);
                break;
            }
        }
    }
}
