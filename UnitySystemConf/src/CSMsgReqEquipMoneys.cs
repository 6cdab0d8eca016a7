/// <summary>
/// Asks for the two equipment currencies; the message has no fields.
/// </summary>
public class CSMsgReqEquipMoneys : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
