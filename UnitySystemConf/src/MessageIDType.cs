/// <summary>
/// Message-table ids of shop tips, passed to MessageTip.Creat as the tip id.
/// </summary>
public static class MessageIDType
{
    public const ushort Msg_BagAlreadyFull = 10009;
    public const ushort Msg_GameCoinInsufficient = 10006;
    public const ushort Msg_HomeCoinInsufficient = 10005;
}
