/// <summary>
/// Performance level, saved as an int under "PreformanceLv"; a higher value is a higher level.
/// </summary>
public enum ePreformanceLv
{
    Default,
    Low,
    Middle,
    High,
}
