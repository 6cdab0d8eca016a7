/// <summary>
/// Asks for a hunter quest refresh; the message has no fields.
/// </summary>
public class CSMsgRequestHunterRefresh : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
