/// <summary>
/// Logout request; the message has no fields.
/// </summary>
public class C2SMsgReqLogout : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
