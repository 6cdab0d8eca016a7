/// <summary>
/// Request codes of the arena and recharge screens; each equals its MessageKind code.
/// </summary>
public enum MsgID
{
    eMsgEnterPVP = 1141,
    MsgID_Activity = 1161,
    eMsg_BuyPVPCount = 1173,
    MsgID_Charge_GetOrder_Req = 1175,
    eMsgRequestBuyPvpCD = 1190,
    eMsgRequestGetBattleReport = 1215,
}
