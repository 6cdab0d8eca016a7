using UnityEngine;

/// <summary>
/// One challenge of the no-man's-land: its stage, the attribute boost of its monsters and the
/// score a win brings. Opened with the challenge's slot (0 to 2 in
/// SystemData.m_NomanlandEctypeInfo) or, coming back from hero selection, with its stage ID. Enter
/// records the stage and opens hero selection; AddScore books the challenge's score after a win.
/// </summary>
class CNoManLandInfo : UIBasePanel
{
    private UI_EctypeNoManLandInfoUI m_UIInfo;
    private int m_nSlot = -1;

    public CNoManLandInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        m_nSlot = FindSlot((int)arg);
        base.Active(arg);
    }

    /// <summary>
    /// The slot of a stage ID, else the argument itself when it is a slot number.
    /// </summary>
    static int FindSlot(int arg)
    {
        UnitySystemConf.SystemData.NomanlandEctypeInfo[] infos = UnitySystemConf.SystemData.m_NomanlandEctypeInfo;
        for (int i = 0; i < infos.Length; i++)
        {
            if (infos[i] != null && infos[i].m_uiEctypeId == arg)
                return i;
        }
        return (arg >= 0 && arg < infos.Length) ? arg : -1;
    }

    UnitySystemConf.SystemData.NomanlandEctypeInfo CurInfo
    {
        get
        {
            if (m_nSlot < 0)
                return null;
            return UnitySystemConf.SystemData.m_NomanlandEctypeInfo[m_nSlot];
        }
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_EctypeNoManLandInfoUI>();
        UIEventListener.Get(m_UIInfo.m_Close).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Enter).onClick = OnEnter;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    void ShowUI()
    {
        UnitySystemConf.SystemData.NomanlandEctypeInfo info = CurInfo;
        if (info == null)
            return;
        CData_EctypeCfg_Element cfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)info.m_uiEctypeId);
        if (!cfg.GetError())
        {
            m_UIInfo.m_Label_EctypeName.text = cfg.m_EctypName;
            m_UIInfo.m_Label_Descript.text = cfg.m_EctypeGroupDescript;
        }
        CData_EctypeNoManLandAddValueCfg_Element addValue = CData_EctypeNoManLandAddValueCfg.GetInstance().GetValue_ByAddValueID(info.m_ucAddValueID);
        m_UIInfo.m_Label_AddValueProperty.text = addValue.GetError() ? string.Empty : addValue.m_AddValueText;
        m_UIInfo.m_Label_KillScore.text = info.m_uiScore.ToString();
        m_UIInfo.m_Label_MonsterDiffType1.gameObject.SetActive(m_nSlot == 0);
        m_UIInfo.m_Label_MonsterDiffType2.gameObject.SetActive(m_nSlot == 1);
        m_UIInfo.m_Label_MonsterDiffType3.gameObject.SetActive(m_nSlot == 2);
    }

    /// <summary>
    /// The attribute boost of the challenge's monsters (EctypeNoManLandAddValueCfg).
    /// </summary>
    public int GetAddVaLueID()
    {
        UnitySystemConf.SystemData.NomanlandEctypeInfo info = CurInfo;
        return info == null ? 0 : info.m_ucAddValueID;
    }

    /// <summary>
    /// Books the challenge's score after it is won.
    /// </summary>
    public void AddScore()
    {
        UnitySystemConf.SystemData.NomanlandEctypeInfo info = CurInfo;
        if (info != null)
            UnitySystemConf.SystemData.m_uiNoManLandScore += info.m_uiScore;
    }

    void OnEnter(GameObject go)
    {
        UnitySystemConf.SystemData.NomanlandEctypeInfo info = CurInfo;
        if (info == null)
            return;
        DeActive();
        Mgr.Prop.WorldMap.SetPassID((int)info.m_uiEctypeId);
        Mgr.UI.Active(FrameID.SELHERO_FRAME, null);
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}
