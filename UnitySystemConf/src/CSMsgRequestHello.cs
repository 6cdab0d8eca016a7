/// <summary>
/// Keep-alive; the message has no fields.
/// </summary>
public class CSMsgRequestHello : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
