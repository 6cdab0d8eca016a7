/// <summary>
/// Request codes of the player-head screen; each equals its MessageKind code.
/// </summary>
public enum EMSG_ID
{
    EMSG_ID_USER_REGISTNAME_REQ = 1156,
    EMSG_ID_USER_CHANGEHEAD_REQ = 1157,
    EMSG_ID_REQ_BIND_ACCOUNT = 1299,
}
