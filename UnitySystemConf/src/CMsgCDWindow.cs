using UnityEngine;

/// <summary>
/// The wait shown while a request that expects an answer is out (the message IDs of
/// GameAllEx.MsgIDMap): opened by GameBaseAll.SendData with the message ID, closed by
/// GameAllEx.IsCanUnLock when the answer arrives. It keeps the message's ID and, until the send
/// completes, its packet, which is sent again after a reconnection in battle.
/// </summary>
class CMsgCDWindow : UIBasePanel
{
    public int nSendMsgID = 0;
    public Packet stSendMsgData = null;

    private UI_ReLoadingUI m_UIInfo;

    public CMsgCDWindow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    public override void Active(object arg)
    {
        nSendMsgID = (int)arg;
        base.Active(arg);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_ReLoadingUI>();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        m_UIInfo.m_Retry.SetActive(false);
        m_UIInfo.m_Exit.SetActive(false);
        m_UIInfo.m_Waiting.SetActive(true);
    }

    /// <summary>
    /// Keeps the packet of the request, in case it must be sent again.
    /// </summary>
    public void InitMsgData(Packet stMsg)
    {
        stSendMsgData = stMsg;
    }

    /// <summary>
    /// bAll false: the request went out, its packet is dropped; bAll true: the answer came, the ID
    /// is dropped too.
    /// </summary>
    public void ClearMsg(bool bAll)
    {
        stSendMsgData = null;
        if (bAll)
            nSendMsgID = 0;
    }

    public void Close()
    {
        Mgr.UI.DeActive(frameID);
    }
}
