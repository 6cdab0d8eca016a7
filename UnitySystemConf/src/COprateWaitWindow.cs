/// <summary>
/// A wait shown while an operation runs (FrameID.UI_OprateWait, on the reloading prefab): the
/// waiting spinner only.
/// </summary>
class COprateWaitWindow : UIBasePanel
{
    private UI_ReLoadingUI m_UIInfo;

    public COprateWaitWindow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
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
}
