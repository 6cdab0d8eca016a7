/// <summary>
/// Asks for the lucky-draw bar info; the message has no fields.
/// </summary>
public class CSMsgReqDrawInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
