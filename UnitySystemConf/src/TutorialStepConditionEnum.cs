/// <summary>
/// First number of a Tutorial table step's m_condition for battle guides, after the numbers of
/// CTutorial.OnTutorCondition: [1] the pass ID, [2] the battle guide kind.
/// </summary>
public enum TutorialStepConditionEnum
{
    Battle = 6,     //战斗: 关卡ID, 战斗引导类型
}
