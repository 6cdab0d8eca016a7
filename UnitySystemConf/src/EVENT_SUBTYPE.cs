/// <summary>
/// Task close types (TaskFrame.RefreshTask) that activity events count towards; taking the
/// territory's gathering counts as gold gathering.
/// </summary>
public enum EVENT_SUBTYPE
{
    EVENT_ACTIVITY = (int)TaskFrame.TaskCloseType.getGold,
}
