/// <summary>
/// Task close types (TaskFrame.RefreshTask); the crusade's event boxes count as opened boxes.
/// </summary>
public enum TASK_TYPE
{
    TASK_TYPE_CRUSADE_EVENTBOX = (int)TaskFrame.TaskCloseType.getBox,
}
