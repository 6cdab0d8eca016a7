/// <summary>
/// Award request codes; each equals its MessageKind code.
/// </summary>
public enum MSG_MACRO
{
    MSG_C2S_RECEIVE_STAR_AWARD_REQ = 1108,
    MSG_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ = 1171,
}
