/// <summary>
/// Request codes of the recharge screens; each equals its MessageKind code.
/// </summary>
public enum PacketDefine
{
    ECMD_MSG_ACTIVITY = 1161,
    ECMD_MSG_GET_RECHARGE_ORDER = 1175,
}
