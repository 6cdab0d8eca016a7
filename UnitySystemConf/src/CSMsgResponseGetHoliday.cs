/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseGetHoliday : Wrapper
{
    public int m_iHolidayMoney1;
    public int m_iHolidayMoney2;
    public byte m_ucHolidayFlag1;
    public uint m_uiHolidayFlag2;
    public uint m_uiHolidayFlag3;
    public uint m_uiHolidayCash;
    public ushort m_usCashFlag;

    /// <summary>
    /// Writes nothing; this type is only read from the server.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Each Get call takes the next value from pack, so these reads must keep the sender's
        // field order; one misplaced read corrupts all later fields.
        m_iHolidayMoney1 = pack.GetInt();
        m_iHolidayMoney2 = pack.GetInt();
        m_ucHolidayFlag1 = pack.GetByte();
        m_uiHolidayFlag2 = pack.GetUInt();
        m_uiHolidayFlag3 = pack.GetUInt();
        m_uiHolidayCash = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}
