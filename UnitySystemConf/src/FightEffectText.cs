/*
 * Shows floating combat text from a fixed-size pool of clones of the panel's prefab. preInstance
 * wraps the cloning in Mgr.UI.Active and DeActive calls, adds num hidden clones under the UI root
 * and stacks them in an array. CreatUI pops one clone, projects the world point into UI space and
 * restarts it with the text, and Recycle hides a clone and pushes it back. One static instance
 * lives in _script, set by the constructor or made on demand by Instance. ClearText destroys the
 * pooled clones and drops the array, so preInstance must run again before more text can show.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

class FightEffectText : UIBasePanel
{
    public struct TextStruct
    {
        public string showText;
        public bool bPlayer;
        public Vector3 orgPos;
    }
    private TextStruct _TextStruct;

    static private FightEffectText _script;

    private GameObject _prefab;
    private Camera m_uiCamera = null;

    private List<GameObject> m_Text = new List<GameObject>();

    /// <summary>
    /// Counts the valid entries at the front of m_aryTextPool. The array works as a stack whose top
    /// is at index m_usPoolSize - 1.
    /// </summary>
    private ushort m_usPoolSize;
    private UIFightEffectTextLogic[] m_aryTextPool;

    public FightEffectText(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {
        _script = this;
    }
    public override void Active(object arg)
    {
        if (arg != null)
        {
            // A null argument keeps the previous _TextStruct, so a reactivation without data shows
            // the last stored text again.
            _TextStruct = (TextStruct)arg;
        }
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        // Each completed activation takes one clone for the stored text. If the pool is empty,
        // nothing is shown.
        CreatUI(_TextStruct);
    }
    void Create()
    {
        if (!BeCreate && FrameObj != null)
        {
            _prefab = FrameObj;
        }
    }
    static public FightEffectText Instance()
    {
        if (_script == null)
        {
            _script = new FightEffectText(FrameID.FRAME_FIGHTEFFECTTEXT, Enum_PrefabName.UI_FightEffectText);
        }
        return _script;
    }

    public void CreatUI(TextStruct arg)
    {
        string showText = arg.showText;
        bool bPlayer = arg.bPlayer;
        Vector3 orgPos = arg.orgPos;
        UIFightEffectTextLogic logic = absCreateOne();
        if (null == logic)
        {
            return;
        }

        // Uses the same half-unit downward offset as CBatiActiveText, so the text appears below
        // the given point.
        Vector3 showPos = Camera.main.WorldToScreenPoint(orgPos + new Vector3(0, -0.5f, 0));
        if (!m_uiCamera)
        {
            m_uiCamera = StaticMethod.GetUICamera();
        }
        Vector3 pos = m_uiCamera.ScreenToWorldPoint(showPos);

        logic.ReStart(showText,bPlayer, pos);
    }

    public void Recycle(UIFightEffectTextLogic text)
    {
        if (null == text)
        {
            return;
        }
        text.gameObject.SetActive(false);
        // When the stack is already full, the clone is only hidden, not stored.
        if (m_usPoolSize >= m_aryTextPool.Length)
        {
            return;
        }
        m_aryTextPool[m_usPoolSize] = text;
        ++m_usPoolSize;
    }
    private UIFightEffectTextLogic absCreateOne()
    {
        // An empty pool yields null and no new clone is made, so CreatUI quietly shows nothing.
        if (m_usPoolSize <= 0)
        {
            return null;
        }
        UIFightEffectTextLogic logic = m_aryTextPool[m_usPoolSize - 1];
        --m_usPoolSize;
        return logic;
    }

    public void ClearText()
    {
        DeInitView();
        if (null != m_aryTextPool)
        {
            // Popping does not clear the slot, so this loop reaches every slot ever filled,
            // including clones still on screen.
            for (ushort i = 0; i < m_aryTextPool.Length; ++i)
            {
                if (null == m_aryTextPool[i])
                {
                    continue;
                }
                UnityEngine.Object.DestroyImmediate(m_aryTextPool[i].gameObject, true);
            }
            m_aryTextPool = null;
            m_usPoolSize = 0;
        }
    }

    private UIFightEffectTextLogic newFightEffectText()
    {
        if (null == FrameObj)
        {
            return null;
        }
        GameObject go = NGUITools.AddChild(Mgr.UI.Root.gameObject, FrameObj);
        if (null == go)
        {
            return null;
        }
        UIFightEffectTextLogic logic = go.GetComponent<UIFightEffectTextLogic>();
        // Adds the logic component when the prefab does not carry one.
        if (null == logic)
        {
            logic = go.AddComponent<UIFightEffectTextLogic>();
        }
        return logic;
    }

    public void preInstance(ushort num)
    {
        // Zero leaves any existing pool untouched.
        if (num < 1)
        {
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT);

        m_aryTextPool = new UIFightEffectTextLogic[num];
        m_usPoolSize = 0;
        // Failed clones are skipped without retry, so the pool may hold fewer than num entries.
        // For example, num 5 with one failure gives m_usPoolSize 4 and a null last slot.
        for(ushort i = 0; i < num; ++i)
        {
            UIFightEffectTextLogic logic= newFightEffectText();
            if (null == logic)
            {
                continue;
            }
            m_aryTextPool[m_usPoolSize] = logic;
            ++m_usPoolSize;
            logic.gameObject.SetActive(false);
        }
        Mgr.UI.DeActive(FrameID.FRAME_FIGHTEFFECTTEXT);
    }
}
