/// <summary>
/// Activity flag positions and request types.
/// </summary>
public class Activity
{
    /// <summary>
    /// Bit positions in SystemData.m_usCashFlag.
    /// </summary>
    public enum PlayerFirstCashEnum
    {
        ePlayerFirstCashEnum_RechargeGift = 0,
    }

    /// <summary>
    /// C2SMsgActivity.m_usType of the timed activities; the VIP gift is the VIP pack
    /// (S2CMsgActivity.ActType.AT_vippack).
    /// </summary>
    public enum TimerActivityEnum
    {
        eTimerActivityEnum_GetGift = (int)S2CMsgActivity.ActType.AT_vippack,
    }
}
