/// <summary>
/// Effect IDs of the flight-type states that replace one another. 10 is the float effect, the one
/// that StateLogic keeps and refreshes while the unit is flying (effect 10 with value 30).
/// </summary>
public enum SpecialType
{
    AT_FLOAT = 10,     // 浮空
    AT_BREAKDOWN = 11, // 击倒
    AT_CRANNING = 12,  // 击飞
}
