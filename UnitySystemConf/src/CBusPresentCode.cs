using UnityEngine;

/// <summary>
/// The gift code page of the activity screen: the player types a code and sends it for checking
/// (ID_C2S_REQ_CARD_VERIFY). A good code's items arrive through the usual item messages and the
/// success box shows (ShowOkRet); a bad one shows the failure box (ShowErrorRet). bViewShow is true
/// while the page shows, so the items it brings are not also shown by the usual get-item effect.
/// </summary>
class CBusPresentCode : UIBasePanel
{
    public bool bViewShow = false;

    private UI_BusPresentCodeUI m_UIInfo;

    public CBusPresentCode(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusPresentCodeUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Enter).onClick = OnBtnEnter;
        UIEventListener.Get(m_UIInfo.m_Sprite_CodeFailBack.gameObject).onClick = OnCloseFail;
        UIEventListener.Get(m_UIInfo.m_Sprite_CodeOkBack.gameObject).onClick = OnCloseOk;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        bViewShow = true;
        m_UIInfo.m_CodeOk.SetActive(false);
        m_UIInfo.m_CodeFail.SetActive(false);
    }

    public override void DeActive()
    {
        base.DeActive();
        bViewShow = false;
    }

    /// <summary>
    /// The server took the code; its items came with the usual item messages.
    /// </summary>
    public void ShowOkRet()
    {
        if (m_UIInfo == null || !actived)
            return;
        m_UIInfo.m_CodeOk.SetActive(true);
    }

    /// <summary>
    /// The server refused the code.
    /// </summary>
    public void ShowErrorRet()
    {
        if (m_UIInfo == null || !actived)
            return;
        m_UIInfo.m_CodeFail.SetActive(true);
    }

    void OnBtnEnter(GameObject go)
    {
        UIInput input = m_UIInfo.m_Label_CodeInput.GetComponentInParent<UIInput>();
        string code = input != null ? input.value : m_UIInfo.m_Label_CodeInput.text;
        code = code == null ? string.Empty : code.Trim();
        if (code.Length == 0)
            return;
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_CARD_VERIFY, new object[] { code });
    }

    void OnCloseFail(GameObject go)
    {
        m_UIInfo.m_CodeFail.SetActive(false);
    }

    void OnCloseOk(GameObject go)
    {
        m_UIInfo.m_CodeOk.SetActive(false);
    }

    public void Close()
    {
        DeActive();
    }
}
