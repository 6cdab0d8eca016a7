/// <summary>
/// CData_Monster m_MonsterType values; MTYPE_SURPASS is the boss kind (MonsterType.Boss, 2) that
/// gets the boss mark.
/// </summary>
public enum Enum_MonsterType
{
    MTYPE_SURPASS = 2,
}
