/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequestGetHolidayReward : Wrapper
{
    public byte ucType;
    public byte ucIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucType);
        pack.PutByte(ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
