/// <summary>
/// Task kinds of the task table (CData_task_Element.m_TaskType); 1 is the daily task.
/// </summary>
public enum ETaskType
{
    TYPE_DAY = (int)TaskFrame.TaskKind.day,
}
