/// <summary>
/// Request codes of the festival screen; each equals its MessageKind code.
/// </summary>
public enum eCommand
{
    REQ_ACT_SHOP = 1196,
    REQ_GET_HOLIDAY_REWARD = 1230,
    REQ_GET_HOLIDAY = 1231,
}
