/*
 * Shows a gun master level-up popup with the current and next level's titles and promotion values.
 * Its confirm action only works once the panel has been open for m_gapTm seconds. Active resets
 * the timer and hides the confirm label, Update advances the timer each frame and reveals the
 * label, and OnConfirmClicked closes the panel after the wait.
 */
using UnityEngine;


class GunMasterUp : UIBasePanel
{
    public GunMasterUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // The widget may still be null on the first activation, because InitView assigns it.
        if(m_uiGunMasterUp)
        {
            m_uiGunMasterUp.m_Label_Confirm.gameObject.SetActive(false);
        }
        
        m_gapStartTm = 0f;
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        this.RefreshAnimation();
        this.Refresh();
    }
    protected override void InitView()
    {
        base.InitView();

        m_uiGunMasterUp = FrameObj.GetComponent<UI_GunMasterUpUI>();
        UIEventListener.Get(m_uiGunMasterUp.m_Button_Confirm).onClick = OnConfirmClicked;
    }

    public void OnConfirmClicked(GameObject go)
    {
        // Clicks during the first two seconds are ignored, which matches the window in which the
        // confirm label stays hidden.
        if(m_gapTm > this.m_gapStartTm)
        {
            return;
        }

        this.m_gapStartTm = 0f;
        DeActive();
    }

    public void RefreshAnimation()
    {
        TweenScale script = m_uiGunMasterUp.m_uipos.GetComponent<TweenScale>();
        if (script)
        {
            script.enabled = true;
            script.ResetToBeginning();
            script.PlayForward();
        }
    }
    public void Refresh()
    {
        if (!m_uiGunMasterUp)
        {
            return;
        }

        CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName("GunMainMasterLvl");
        if (!cData.GetError())
        {
            string strCur = cData.m_Name;
            // The same template is filled with level-1 for the current side and the level itself
            // for the next side. For example, master level 4 fills in 3 and 4.
            strCur = string.Format(strCur, GunSkillData.GetInstance().GetCurMasterLv() - 1);
            m_uiGunMasterUp.m_Label_CurProTitle.text = strCur;

            m_uiGunMasterUp.m_Label_CurProNum.text = GunSkillData.GetInstance().GetMasterPromotion(true, true);

            string strNext = cData.m_Name;
            strNext = string.Format(strNext, GunSkillData.GetInstance().GetCurMasterLv());
            m_uiGunMasterUp.m_Label_NextProTitle.text = strNext;

            m_uiGunMasterUp.m_Label_NextProNum.text = GunSkillData.GetInstance().GetMasterPromotion(false, true);
        }
    }



    public override void Update()
    {
        base.Update();
        // Counts time since Active and shows the confirm label once m_gapTm has passed.
        this.m_gapStartTm += UnityEngine.Time.deltaTime;
        if(m_uiGunMasterUp && this.m_gapStartTm >= m_gapTm && !m_uiGunMasterUp.m_Label_Confirm.gameObject.activeSelf)
        {
            m_uiGunMasterUp.m_Label_Confirm.gameObject.SetActive(true);
        }
    }

    private UI_GunMasterUpUI m_uiGunMasterUp;
    private float m_gapStartTm = 0f;
    /// <summary>
    /// The length of the confirm delay in seconds, which both Update and OnConfirmClicked compare
    /// against.
    /// </summary>
    private float m_gapTm = 2f;
}
