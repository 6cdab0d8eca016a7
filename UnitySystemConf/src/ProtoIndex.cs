/// <summary>
/// Request codes of the pet and charm screens; each equals its MessageKind code.
/// </summary>
public enum ProtoIndex
{
    CS_MSG_REQUEST_RAND_ATTR = 1163,
    CS_MSG_REQUEST_SETPET = 1183,
    CS_MSG_REQUEST_PETINFO = 1193,
    CS_MSG_REQUEST_USE_RAND_ATTR = 1195,
}
