/// <summary>
/// Request codes of the no-man's-land screen; each equals its MessageKind code.
/// </summary>
public enum ClientMessageDefine
{
    CMSG_NOMANLAND_Info = 1276,
    CMSG_NOMANLAND_REFRESH = 1277,
    CMSG_NOMANLAND_BUYTIMES = 1278,
    CMSG_NOMANLAND_RANK = 1279,
}
