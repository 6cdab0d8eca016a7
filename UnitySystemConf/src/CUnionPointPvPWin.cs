/*
 * Shows the union point PvP win screen and counts up two point figures: a fixed base from the
 * level table, then the extra points passed to Active. ShowUI sets the targets and step sizes and
 * starts phase one. Update advances whichever phase is running once more than 0.06 seconds have
 * passed, and when the base total is reached it switches to phase two and reveals its labels. With
 * a battle multiple above 1 the extra points are split, with the count covering one share and the
 * rest shown as a trailing "+ n". OK closes the screen and opens the random reward panel.
 */
using UnityEngine;

class CUnionPointPvPWin : UIBasePanel
{
    /// <summary>
    /// Set in InitView and read by ShowUI and Update.
    /// </summary>
    public UI_UnionPointPvPWinUI m_UIInfo;

    int nBasePoint;
    int nExtraPoint;
    int nExtraPointEx;
    /// <summary>
    /// Phase flags: 1 counts base points and 2 counts extra points.
    /// </summary>
    bool bTimeStart1;
    bool bTimeStart2;
    /// <summary>
    /// Time of the last tick, used to pace both phases.
    /// </summary>
    float fTimeTemp;
    /// <summary>
    /// Current step for whichever phase is running.
    /// </summary>
    int nAddVaule;
    /// <summary>
    /// Share of the extra points shown as the "+ n" bonus.
    /// </summary>
    int nAddValueEx;
    int nOldPoint1;
    int nOldPoint2;

    public CUnionPointPvPWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int, since unboxing any other type throws.
        nExtraPoint = (int)arg;
        base.Active(arg);

        // Starting the timer here makes the first tick wait more than 0.06 seconds.
        fTimeTemp = Time.time;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        {
            ShowUI();
        }
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_UnionPointPvPWinUI>();

        UIEventListener.Get(m_UIInfo.m_ButtoneOK).onClick = OnBtnOK;
    }

    private void ShowUI()
    {
        CData_UnionMatchNum_Element nums = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        // If the level has no table entry, nBasePoint keeps its earlier value.
        if (nums != null)
        {
            nBasePoint = nums.m_FixIntegral;
        }

        m_UIInfo.m_Label_UnionPointPvPGetNumRegular.text = "0";
        m_UIInfo.m_Label_UnionPointPvPGetNum.text = "0";
        nOldPoint1 = 0;
        nOldPoint2 = 0;
        // Each step is a tenth of the target with a minimum of 1, so the count takes about ten
        // ticks. A base of 50 counts 5, 10, and so on up to 50.
        nAddVaule = nBasePoint / 10;
        if (nAddVaule == 0)
        {
            nAddVaule = 1;
        }
        // A zero multiple is written back as 1 on the shared SystemData, which keeps the division
        // below from dividing by zero.
        if (UnitySystemConf.SystemData.m_ucGroupBattleMultiple == 0)
        {
            UnitySystemConf.SystemData.m_ucGroupBattleMultiple = 1;
        }
        // For example, 90 extra points with a multiple of 3 give nAddValueEx = 90 * 2 / 3 = 60 and
        // nExtraPointEx = 30. The label then counts to 30 and ends as "30 + 60".
        nAddValueEx = nExtraPoint * (UnitySystemConf.SystemData.m_ucGroupBattleMultiple - 1) / UnitySystemConf.SystemData.m_ucGroupBattleMultiple;
        nExtraPointEx = nExtraPoint - nAddValueEx;
        // The extra-points labels stay hidden until phase one finishes.
        m_UIInfo.m_Label_UnionPointPvPWinText2.gameObject.SetActive(false);
        m_UIInfo.m_Label_UnionPointPvPGetNum.gameObject.SetActive(false);
        bTimeStart1 = true;
    }

    void GoToMainCity(OnSwitchComplete callBack)
    {
        // Stops both counters before the screen closes, then clears the link stack and loads the
        // main city scene with the callback.
        bTimeStart1 = false;
        bTimeStart2 = false;
        DeActive();
        UILinkMgr.Instance.Clear();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, callBack, null);
    }

    private void OnBtnOK(GameObject go)
    {
        {
            bTimeStart1 = false;
            bTimeStart2 = false;
            DeActive();
            UILinkMgr.Instance.Clear();
            Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD, null, true, eUIPrioType.Prio_Default);
        }
    }

    private void OpenUnionPVP(SceneType type)
    {
        // Ignores the scene type and opens the union PvP panel with no argument.
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVP, null, true, eUIPrioType.Prio_Default);
    }

    public override void Update()
    {
        if (bTimeStart1 == true)
        {
            if (Time.time - fTimeTemp > 0.06f)
            {
                // On reaching the target, the value is clamped, phase two starts with its own step
                // and its labels appear. The clamped value is still drawn on this tick.
                if (nOldPoint1 >= nBasePoint)
                {
                    nOldPoint1 = nBasePoint;
                    bTimeStart1 = false;
                    bTimeStart2 = true;
                    nAddVaule = nExtraPointEx / 10;
                    if (nAddVaule == 0)
                    {
                        nAddVaule = 1;
                    }
                    m_UIInfo.m_Label_UnionPointPvPWinText2.gameObject.SetActive(true);
                    m_UIInfo.m_Label_UnionPointPvPGetNum.gameObject.SetActive(true);
                }
                if (bTimeStart1 == true)
                {
                    nOldPoint1 += nAddVaule;
                }

                m_UIInfo.m_Label_UnionPointPvPGetNumRegular.text = nOldPoint1.ToString();
                // The label's layout is refreshed before its width is read, so the background is
                // placed 47 units past the end of the new text.
                m_UIInfo.m_Label_UnionPointPvPGetNumRegular.UpdateAnchors();
                float width1 = m_UIInfo.m_Label_UnionPointPvPGetNumRegular.transform.localPosition.x + m_UIInfo.m_Label_UnionPointPvPGetNumRegular.width + 47.0f;
                float height1 = m_UIInfo.m_Background_UnionPointPvPGetNumRegular.transform.localPosition.y;
                float z1 = m_UIInfo.m_Background_UnionPointPvPGetNumRegular.transform.localPosition.z;

                m_UIInfo.m_Background_UnionPointPvPGetNumRegular.transform.localPosition = new Vector3(width1, height1, z1);

                fTimeTemp = Time.time;
            }
        }

        if (bTimeStart2 == true)
        {
            if (Time.time - fTimeTemp > 0.06f)
            {
                // When phase two ends, the bonus share is appended only if the multiple is above
                // 1.
                if (nOldPoint2 >= nExtraPointEx)
                {
                    nOldPoint2 = nExtraPointEx;
                    bTimeStart2 = false;
                }
                string msg = string.Empty;
                if (bTimeStart2 == true)
                {
                    nOldPoint2 += nAddVaule;
                    msg = nOldPoint2.ToString();
                }
                else
                {
                    if (UnitySystemConf.SystemData.m_ucGroupBattleMultiple > 1)
                    {
                        msg = nOldPoint2.ToString() + " + " + nAddValueEx.ToString();
                    }
                    else
                    {
                        msg = nOldPoint2.ToString();
                    }
                }

                m_UIInfo.m_Label_UnionPointPvPGetNum.text = msg;
                m_UIInfo.m_Label_UnionPointPvPGetNum.UpdateAnchors();
                float width2 = m_UIInfo.m_Label_UnionPointPvPGetNum.transform.localPosition.x + m_UIInfo.m_Label_UnionPointPvPGetNum.width + 47.0f;
                float height2 = m_UIInfo.m_Background_UnionPointPvPGetNumGetNum.transform.localPosition.y;
                float z2 = m_UIInfo.m_Background_UnionPointPvPGetNumGetNum.transform.localPosition.z;

                m_UIInfo.m_Background_UnionPointPvPGetNumGetNum.transform.localPosition = new Vector3(width2, height2, z2);

                fTimeTemp = Time.time;
            }
        }
    }
}
