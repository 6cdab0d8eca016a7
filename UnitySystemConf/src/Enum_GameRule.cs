/// <summary>
/// Rule pages of the read-me screen (FRAME_README): 2 spring hunting, 9 hunter home, 16 no man's
/// land.
/// </summary>
public enum Enum_GameRule
{
    VortexRule = 15,
}
