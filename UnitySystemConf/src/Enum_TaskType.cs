/// <summary>
/// Task close types (TaskFrame.RefreshTask); the gold hand counts as getting gold.
/// </summary>
public enum Enum_TaskType
{
    TaskType_QianKun_GetGold = (int)TaskFrame.TaskCloseType.getGold,
}
