/// <summary>
/// Kinds of business activity wells, as CBusAct.BusActWellType numbers them: the festival page is
/// the daily recharge well, the challenge page the YongYe well.
/// </summary>
public static class UnitDefine
{
    public static class BusActWellType
    {
        public const int BUSACT_FESTIVAL = (int)CBusAct.BusActWellType.BAW_recharge;
        public const int BUSACT_CHALLENGE = (int)CBusAct.BusActWellType.BAW_YongYe;
    }
}
