/// <summary>
/// Asks for the hunter info; the message has no fields.
/// </summary>
public class CSMsgRequestHunterInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
