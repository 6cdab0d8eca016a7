/*
 * Drives the opening story screen through two countdowns that ActiveComplete loads from the
 * parameter config. When the effect delay runs out, the background effect is requested from the
 * resource manager and created in a callback. When the display time runs out, the game moves on to
 * player creation and the pre-act labels fade in. Deactivating the panel resets the black-line
 * panel and activates it in auto-play mode. The countdowns are polled in Update, so nothing
 * happens while Update is not called.
 */
using System;
using UnityEngine;

internal class GameStoryStart : UIBasePanel
{
    /// <summary>
    /// Seconds left before player creation starts; zero or less means the countdown is not running.
    /// </summary>
    private float m_storyShowTm;

    private UnityEngine.GameObject m_startEffect;

    private UI_GamestartUI m_uiGameStaoryStart;

    private string startEffect = "EctypeActUnlockBG_GameStart";

    /// <summary>
    /// Seconds left before the start effect is requested; at zero or below no request is pending.
    /// </summary>
    private float m_effectDelay;

    public GameStoryStart(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default) : base(id, _resName, _impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Both parameters must load. If either row reports an error, the method returns early, and for
    /// the second row the delay is already set but the number tweens never start. float.Parse
    /// throws on a value that is not a number.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        CData_ParameterConfig_Element effectDelayParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LoginSceneEffDelay");
        if (effectDelayParam.GetError())
        {
            return;
        }
        this.m_effectDelay = float.Parse(effectDelayParam.m_Value);
        CData_ParameterConfig_Element durationParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LoginSceneDuration");
        if (durationParam.GetError())
        {
            return;
        }
        this.m_storyShowTm = float.Parse(durationParam.m_Value);
        this.m_uiGameStaoryStart.m_GameObject_PreAct.SetActive(false);
        this.PlayShowNumberEffect();
        // After the tweens are restarted, the four labels' alpha is set to 0 so they begin hidden.
        this.m_uiGameStaoryStart.m_gamestart1.alpha = 0f;
        this.m_uiGameStaoryStart.m_gamestart2.alpha = 0f;
        this.m_uiGameStaoryStart.m_gamestart3.alpha = 0f;
        this.m_uiGameStaoryStart.m_gamestart4.alpha = 0f;
    }

    protected override void InitView()
    {
        base.InitView();
        // Caches the view component that ActiveComplete, Update and the effect methods use; it is
        // only assigned here.
        this.m_uiGameStaoryStart = this.FrameObj.GetComponent<UI_GamestartUI>();
        this.m_uiGameStaoryStart.m_GameObject_PreAct.SetActive(false);
    }

    /// <summary>
    /// Load callback. An effect already created is reactivated and the newly loaded object is
    /// ignored, so repeated loads never stack copies. Otherwise the object is instantiated at the
    /// origin and set to render in front of the black overlay.
    /// </summary>
    private void CreateEffect(UnityEngine.Object obj)
    {
        if (this.m_startEffect)
        {
            this.m_startEffect.SetActive(true);
            return;
        }
        if (obj == null)
        {
            return;
        }
        this.m_startEffect = (UnityEngine.Object.Instantiate(obj, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(this.m_startEffect, this.m_uiGameStaoryStart.m_black);
        this.m_startEffect.SetActive(true);
        this.m_startEffect.transform.localScale = UnityEngine.Vector3.one;
    }

    public override void DeActive()
    {
        // Resets the black-line panel before activating it, then runs the base teardown.
        UI_BlackLinePanel.Instance.ResetView();
        Mgr.UI.Active(FrameID.FRAME_BLACKLINE, BlackLineTweenGroup.AutoPlay, true, eUIPrioType.Prio_Default);
        base.DeActive();
    }

    public void PlayPreActEffect()
    {
        TweenAlpha nameTween = this.m_uiGameStaoryStart.m_Label_PreActName.GetComponent<TweenAlpha>();
        if (nameTween)
        {
            nameTween.ResetToBeginning();
            nameTween.PlayForward();
        }
        TweenAlpha numTween = this.m_uiGameStaoryStart.m_Label_PreActNum.GetComponent<TweenAlpha>();
        if (numTween)
        {
            numTween.ResetToBeginning();
            numTween.PlayForward();
        }
    }

    public void PlayShowNumberEffect()
    {
        TweenAlpha[] components = this.m_uiGameStaoryStart.m_gamestart1.GetComponents<TweenAlpha>();
        int num = 0;
        for (num = 0; num < components.Length; num++)
        {
            components[num].ResetToBeginning();
            components[num].PlayForward();
        }
        components = this.m_uiGameStaoryStart.m_gamestart2.GetComponents<TweenAlpha>();
        num = 0;
        while (num < components.Length)
        {
            components[num].ResetToBeginning();
            components[num].PlayForward();
            num++;
        }
        components = this.m_uiGameStaoryStart.m_gamestart3.GetComponents<TweenAlpha>();
        num = 0;
        while (num < components.Length)
        {
            components[num].ResetToBeginning();
            components[num].PlayForward();
            num++;
        }
        components = this.m_uiGameStaoryStart.m_gamestart4.GetComponents<TweenAlpha>();
        num = 0;
        while (num < components.Length)
        {
            components[num].ResetToBeginning();
            components[num].PlayForward();
            num++;
        }
        components = this.m_uiGameStaoryStart.m_black.GetComponents<TweenAlpha>();
        num = 0;
        while (num < components.Length)
        {
            components[num].ResetToBeginning();
            components[num].PlayForward();
            num++;
        }
    }

    public override void Update()
    {
        base.Update();
        if (!this.FrameObj)
        {
            return;
        }
        // Each countdown fires once: after it crosses zero the > 0 guard stops further action.
        // Example: a delay of 0.5 with frames of 0.2 s goes to 0.3, then 0.1, then -0.1, and fires
        // on the third frame.
        if (this.m_storyShowTm > 0f)
        {
            this.m_storyShowTm -= UnityEngine.Time.deltaTime;
            if (this.m_storyShowTm <= 0f)
            {
                GameAllEx.Instance.GoToCreatePlayer();
                this.m_uiGameStaoryStart.m_GameObject_PreAct.SetActive(true);
                this.PlayPreActEffect();
            }
        }
        if (this.m_effectDelay > 0f)
        {
            this.m_effectDelay -= UnityEngine.Time.deltaTime;
            if (this.m_effectDelay <= 0f)
            {
                // Loading is asynchronous; CreateEffect runs when the resource is ready.
                Game.ResourceManager.Instance.AddTaskLoad(this.startEffect, new Action<UnityEngine.Object>(this.CreateEffect));
            }
        }
    }
}
