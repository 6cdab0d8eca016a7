/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgNotifyHolidayFlag3 : Wrapper
{
    public uint m_uiHolidayFlag3;
    public uint m_uiHolidayCash;
    public ushort m_usCashFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiHolidayFlag3 = pack.GetUInt();
        m_uiHolidayCash = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}
