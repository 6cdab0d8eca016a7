using UnityEngine;

/// <summary>
/// The black bars over the battle while a boss is born or the opening story plays, with a skip
/// label. One shared instance; its prefab is made on Create and hidden on Close.
/// </summary>
public class BossBornBlackLine
{
    /// <summary>
    /// The tween group of the bar tweens to play; NoSequence is the bars' own group 0.
    /// </summary>
    public enum TweenGroup
    {
        NoSequence = 0,
        Sequence1 = 1,
        Sequence2 = 2,
    }

    private static BossBornBlackLine s_Instance = null;

    private GameObject m_Obj = null;
    private UI_BossBornBlackLineUI m_UI = null;

    /// <summary>
    /// Set when the story is skipped, so the closing bar tween is played once more by the story.
    /// </summary>
    public bool SkipAnim { get; set; }

    public static BossBornBlackLine GetInstance()
    {
        if (s_Instance == null)
            s_Instance = new BossBornBlackLine();
        return s_Instance;
    }

    /// <summary>
    /// Shows the bars, making them the first time; the skip label starts hidden.
    /// </summary>
    public void Create()
    {
        if (m_Obj == null)
        {
            m_Obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BossBornBlackLine, Mgr.UI.Root.gameObject);
            if (m_Obj == null)
                return;
            m_UI = m_Obj.GetComponent<UI_BossBornBlackLineUI>();
            if (m_UI == null)
                m_UI = m_Obj.AddComponent<UI_BossBornBlackLineUI>();
            m_UI.InitView();
        }
        m_Obj.SetActive(true);
        SetSkipButtonVisible(false);
    }

    public void Close()
    {
        if (m_Obj != null)
            m_Obj.SetActive(false);
    }

    /// <summary>
    /// Plays from the start the bar tweens of group.
    /// </summary>
    public void SetPosPlay(TweenGroup group)
    {
        if (m_UI == null)
            return;
        playGroup(m_UI.m_Sprite_topbg, (int)group);
        playGroup(m_UI.m_Sprite_downbg, (int)group);
    }

    private static void playGroup(UIWidget bar, int group)
    {
        if (bar == null)
            return;
        TweenPosition[] tweens = bar.GetComponents<TweenPosition>();
        for (int i = 0; i < tweens.Length; i++)
        {
            if (tweens[i].tweenGroup != group)
                continue;
            tweens[i].ignoreTimeScale = false;
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
    }

    /// <summary>
    /// Plays the skip label's own tweens from the start.
    /// </summary>
    public void PlaySkipLabelAnim()
    {
        if (m_UI == null || m_UI.m_SkipAnimation_lable == null)
            return;
        UITweener[] tweens = m_UI.m_SkipAnimation_lable.GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
    }

    public void SetSkipButtonVisible(bool visible)
    {
        if (m_UI == null || m_UI.m_SkipAnimation_lable == null)
            return;
        m_UI.m_SkipAnimation_lable.gameObject.SetActive(visible);
    }
}
