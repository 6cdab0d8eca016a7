/// <summary>
/// Asks for the holiday activity state; the message has no fields.
/// </summary>
public class CSMsgRequestGetHoliday : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
