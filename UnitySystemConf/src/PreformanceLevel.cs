/// <summary>
/// Performance threshold that BattleNumber compares with PreformanceStrategy.customPreformanceLv:
/// the levels above it (Middle and High) get the shrink and fade animations.
/// </summary>
public static class PreformanceLevel
{
    public const ePreformanceLv Height = ePreformanceLv.Low;
}
