/// <summary>
/// Request codes of the union war screens; each equals its MessageKind code.
/// </summary>
public enum CSPKG_CMD
{
    CS_CG_CHANGE_GROUP_DEF = 1237,
    CS_CG_UNIONPVPFINAL_START = 1246,
}
