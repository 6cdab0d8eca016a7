using UnityEngine;

/// <summary>
/// The system tip dialog (FRAME_SYSTEMTIP): shows a SystemTipData's text with a confirm button,
/// and a cancel button for SimpleTxt_ConfirmAndCancel. A press closes the tip and then calls the
/// button's method with the tip's data.
/// </summary>
class CSystemTip : UIBasePanel
{
    private static CSystemTip _install = null;

    private UI_SystemTipUI m_UIInfo;
    private SystemTipData m_data;
    private string m_strConfirm = string.Empty;
    private string m_strCancel = string.Empty;

    public CSystemTip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _install = this;
    }

    /// <summary>
    /// The tip registered by UIMgr.InitPreUI, or else one made and registered now.
    /// </summary>
    public static CSystemTip Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new CSystemTip(FrameID.FRAME_SYSTEMTIP, Enum_PrefabName.UI_SystemTip, eUIPrioType.Prio_Default);
                Mgr.UI.AddFrame(FrameID.FRAME_SYSTEMTIP, _install);
            }
            return _install;
        }
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_SystemTipUI>();
        m_strConfirm = m_UIInfo.m_Label_confirm.text;
        m_strCancel = m_UIInfo.m_Label_cancel.text;
        UIEventListener.Get(m_UIInfo.m_Button_confirm).onClick = OnConfirm;
        UIEventListener.Get(m_UIInfo.m_Button_cancel).onClick = OnCancel;
    }

    /// <summary>
    /// Builds the view when missing and clears what the last tip left on it.
    /// </summary>
    public override void ResetView()
    {
        base.ResetView();
        m_data = null;
        if (m_UIInfo == null)
            return;
        m_UIInfo.m_Label_Tip.text = string.Empty;
        m_UIInfo.m_Label_confirm.text = m_strConfirm;
        m_UIInfo.m_Label_cancel.text = m_strCancel;
        m_UIInfo.m_Button_cancel.SetActive(false);
    }

    public override void Active(object arg)
    {
        m_data = arg as SystemTipData;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        if (m_data == null)
            return;
        m_UIInfo.m_Label_Tip.text = m_data.strContent;
        m_UIInfo.m_Label_confirm.text = string.IsNullOrEmpty(m_data.strCmd) ? m_strConfirm : m_data.strCmd;
        m_UIInfo.m_Label_cancel.text = string.IsNullOrEmpty(m_data.strCancel) ? m_strCancel : m_data.strCancel;
        m_UIInfo.m_Button_cancel.SetActive(m_data.type == eSystemTipType.SimpleTxt_ConfirmAndCancel);
    }

    void OnConfirm(GameObject go)
    {
        SystemTipData data = m_data;
        Mgr.UI.DeActive(FrameID.FRAME_SYSTEMTIP);
        if (data != null && data.onConfirm != null)
            data.onConfirm(data.data);
    }

    void OnCancel(GameObject go)
    {
        SystemTipData data = m_data;
        Mgr.UI.DeActive(FrameID.FRAME_SYSTEMTIP);
        if (data != null && data.onCancel != null)
            data.onCancel(data.data);
    }
}
