/// <summary>
/// Buys more arena fights; the message has no fields.
/// </summary>
public class C2SMsgBuyPVPCount : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
