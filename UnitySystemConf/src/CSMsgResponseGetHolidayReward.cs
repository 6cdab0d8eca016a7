/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseGetHolidayReward : Wrapper
{
    public byte m_ucHolidayFlag1;
    public uint m_uiHolidayFlag2;
    public ushort m_usCashFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHolidayFlag1 = pack.GetByte();
        m_uiHolidayFlag2 = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}
