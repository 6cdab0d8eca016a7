/// <summary>
/// Result IDs of CSMsgNotifyShowMsg that the client treats apart from showing their text.
/// </summary>
public enum eShowMsgType
{
    NoPlayer = 1,   //账号下没有角色
}
