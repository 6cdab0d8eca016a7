/// <summary>
/// Request codes passed to AppInvoker.CallServer as they are, so they are constants rather than enum members; each equals its MessageKind code.
/// </summary>
public static class eMsgOperateType
{
    public const short eMsgOpType_RequestVerifyReceipt = 1010;
    public const short eMsgOpType_SellItem = 1138;
}
