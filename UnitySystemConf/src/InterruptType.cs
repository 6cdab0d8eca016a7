/// <summary>
/// What tries to break a unit's skill; compared with the sing and channel break types of the skill
/// (m_SingBrackType, m_ChanBrackType) by BaseUnitAI.CheckInteruptSkill.
/// </summary>
public enum InterruptType
{
    Control = 1,     // 控制效果
    AttackSkill = 2, // 伤害技能
    Buff = 3,        // buff技能
}
