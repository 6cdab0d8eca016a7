/// <summary>
/// Request codes of the create-player, bag and gold-hand screens; each equals its MessageKind code.
/// </summary>
public enum NetCmd
{
    MSG_REQUEST_REGISTER = 1004,
    MSG_USE_ITEM = 1115,
    USEHANDGOLD = 1122,
}
