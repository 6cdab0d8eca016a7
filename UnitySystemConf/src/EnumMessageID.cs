/// <summary>
/// Request codes of the hunter screen; each equals its MessageKind code.
/// </summary>
public enum EnumMessageID
{
    ID_CSMSG_REQUEST_HUNTER_INFO = 1202,
    ID_CSMSG_REQUEST_HUNTER_REFRESH = 1203,
}
