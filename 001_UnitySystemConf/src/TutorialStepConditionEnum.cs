/// <summary>
/// First number of a Tutorial table step's m_condition: what starts the step.
/// </summary>
public enum TutorialStepConditionEnum
{
    Battle = 1,     //战斗中: 关卡ID, 波次
}
