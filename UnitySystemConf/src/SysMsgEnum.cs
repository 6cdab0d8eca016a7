/// <summary>
/// IDs of the messages that MessageTip shows from the client's own checks.
/// </summary>
public enum SysMsgEnum
{
    ERROR_UNIONPVPFINALMAP_6 = 606,     //出战英雄战力不足
}
