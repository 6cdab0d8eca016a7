/// <summary>
/// Request codes of the vortex screen; each equals its MessageKind code.
/// </summary>
public enum MsgID_Main_Game
{
    ID_CS_REQ_MAELSTROM_INFO = 1264,
    ID_CS_REQ_BUY_MAELSTROM_CNT = 1265,
}
