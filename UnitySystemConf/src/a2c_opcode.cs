/// <summary>
/// Request codes of the confirm dialogs; each equals its MessageKind code.
/// </summary>
public enum a2c_opcode
{
    a2c_msg_logout_req = 1003,
    a2c_msg_use_item_req = 1115,
    a2c_msg_buyfatigue_req = 1150,
}
