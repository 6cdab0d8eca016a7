/// <summary>
/// What the system tip shows: its text, its buttons' captions and what each button calls. data is
/// handed back to the called method.
/// </summary>
class SystemTipData
{
    public eSystemTipType type = eSystemTipType.none;
    public string strContent = string.Empty;
    /// <summary>
    /// Caption of the confirm button; empty keeps the view's own caption.
    /// </summary>
    public string strCmd = string.Empty;
    /// <summary>
    /// Caption of the cancel button; empty keeps the view's own caption.
    /// </summary>
    public string strCancel = string.Empty;
    public object data = null;
    public OnLogicDelegate onConfirm = null;
    public OnLogicDelegate onCancel = null;

    public static SystemTipData ParseData(eSystemTipType type, string content, OnLogicDelegate confirm, OnLogicDelegate cancel = null)
    {
        SystemTipData tip = new SystemTipData();
        tip.type = type;
        tip.strContent = content;
        tip.onConfirm = confirm;
        tip.onCancel = cancel;
        return tip;
    }
}
