/// <summary>
/// How much one activity event adds to its task count (TaskFrame.RefreshTask).
/// </summary>
public enum eActivityEventDef
{
    eState_Territory = 1,
}
