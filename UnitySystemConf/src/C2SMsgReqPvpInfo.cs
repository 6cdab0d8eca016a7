/// <summary>
/// Asks for the arena info; the message has no fields.
/// </summary>
public class C2SMsgReqPvpInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
