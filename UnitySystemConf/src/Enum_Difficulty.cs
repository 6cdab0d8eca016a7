/// <summary>
/// PVP difficulty against an opponent; the number ends the language key ("Difficulty" + n).
/// </summary>
public enum Enum_Difficulty
{
    DIFFICULTY_GOOD = 1,
    DIFFICULTY_BAD = 2,
    DIFFICULTY_VERYBAD = 3,
}
