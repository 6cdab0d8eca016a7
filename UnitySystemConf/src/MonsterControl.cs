/// <summary>
/// CData_Monster m_Control: StaticDraw monsters are immune to control effects.
/// </summary>
public enum MonsterControl
{
    MonsterControl_Normal = 0,
    MonsterControl_StaticDraw = 1,
}
