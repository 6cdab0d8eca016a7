/// <summary>
/// CData_Monster m_MonsterSelected: Second puts the monster in the second enemy list of its wave.
/// </summary>
public enum MonsterSel
{
    MonsterSel_First = 0,
    MonsterSel_Second = 1,
}
