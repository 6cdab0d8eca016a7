/// <summary>
/// Turn-card notice; the message has no fields.
/// </summary>
public class S2CMsgNotifyTurnCard : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
