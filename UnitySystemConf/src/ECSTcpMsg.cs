/// <summary>
/// Request codes of the growth-fund screen; each equals its MessageKind code.
/// </summary>
public enum ECSTcpMsg
{
    E_CSMSG_ACTIVITY = 1161,
    E_CSMSG_REQUEST_ALLCHARGENUM = 1180,
}
