/*
 * Shows summon halo level-up notices one at a time from a queue. Active takes a list of summon ids
 * and restarts the queue, and RefreshShowHaloUp shows the entry at m_curIndex and then advances
 * it. Update adds frame time, and every m_gapTime seconds it either closes the panel once the
 * index has passed the end of the list, or re-activates this frame with a null argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神迹等级提升
/// </summary>
class UISummonHaloUp : UIBasePanel
{
    public UI_SummonHaloLvUpUI m_UIInfo;
    private List<int> m_SummonId = new List<int>();
    private int m_curIndex = 0;
    private float m_curShowTime = 0;
    /// <summary>
    /// Seconds between checks for the next notice.
    /// </summary>
    private float m_gapTime = 4;
    public UISummonHaloUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

    public override void Active(object arg)
    {
        // A null argument, as passed from UpdateView, keeps the current queue and position.
        if (arg != null)
        {
            m_SummonId = (List<int>)arg;
            m_curIndex = 0;
            m_curShowTime = 0;
        }
        base.Active(arg);
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    private void ShowHaloUp(int summonId)
    {
        CData_Pet_Element ukItem = LeadSummon.Instance().Pet(summonId);
        m_UIInfo.m_Background_SummonHead.spriteName = ukItem.m_PetHeadPic;
        m_UIInfo.m_Label_SummonName.text = ukItem.m_Name;
        CData_AttributeName_Element data = DataHelper.GetValue_ByIndex_AttributeName("SummonHaloLvUpInfo");
        // The pet's m_AttLv replaces the "%d" placeholder in the text.
        string info = data.m_Name.Replace("%d",ukItem.m_AttLv.ToString());
        m_UIInfo.m_Label_SummonInfo.text = info;
        var tween = m_UIInfo.m_uipos.GetComponent<TweenScale>();
        // Resetting before playing replays the scale animation for each notice.
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    /// <summary>
    /// 显示hud提示
    /// </summary>
    private void RefreshShowHaloUp()
    {
        // Shows only the entry at m_curIndex. Once the index reaches Count, nothing is shown.
        for (int i = 0; i < m_SummonId.Count; i++)
        {
            if (i == m_curIndex)
            {
                ShowHaloUp(m_SummonId[i]);
                m_curIndex++;
                break;
            }
        }
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    public override void RefreshView()
    {
        base.RefreshView();
        RefreshShowHaloUp();
    }
    public override void Update()
    {
        base.Update();
        UpdateView();
    }

    private void UpdateView()
    {
        m_curShowTime += Time.deltaTime;
        // With three ids and a gap of 4, the first check after m_curIndex reaches 3 closes the
        // panel.
        if (m_curShowTime >= m_gapTime)
        {
            if (m_curIndex >= m_SummonId.Count)
            {
                DeActive();
            }
            else
            {
                // The timer is reset only when another notice follows.
                m_curShowTime = 0;
                Mgr.UI.Active(FrameID.FRAME_SUMMONHALOUP, null, true, eUIPrioType.Prio_Default);
            }
        }
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_SummonHaloLvUpUI>();
    }
}
