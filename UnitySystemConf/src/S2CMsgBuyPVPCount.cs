/// <summary>
/// Arena fights bought; the message has no fields.
/// </summary>
public class S2CMsgBuyPVPCount : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
