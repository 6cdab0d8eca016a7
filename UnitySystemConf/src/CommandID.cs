/// <summary>
/// Request codes of the sign-in and mall screens; each equals its MessageKind code.
/// </summary>
public enum CommandID
{
    COMD_SIGN = 1125,
    COMD_RECEIVEVIPSIGNAWARD = 1137,
    COMD_RETROACTIVESIGN = 1139,
    CMD_REQ_BUY_MALLITEM = 1262,
}
