/// <summary>
/// Activity reward result: the result, the activity type, then the position.
/// </summary>
public class S2CMsgActivity : Wrapper
{
    public enum ActRes
    {
        ar_success = 0,
    }

    public enum ActType
    {
        AT_firstcash = 0,
        AT_cash = 1,
        AT_smc = 2,
        AT_bmc = 3,
        AT_vippack = 4,
        AT_vipweek = 5,
        AT_foundation = 6,
        AT_cashcount = 7,
        AT_daycash = 8,
        AT_dayconsume = 9,
        AT_dayfatigue = 10,
    }

    /// <summary>
    /// Bit positions in the everyday activity flags.
    /// </summary>
    public enum ActDay
    {
        DAY_SMC = 0,
        DAY_BMC = 1,
    }

    public ushort m_usResultID;
    public ushort m_usType;
    public ushort m_usPos;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_usType = pack.GetUShort();
        m_usPos = pack.GetUShort();
    }
}
