/// <summary>
/// Asks for the union red-point flags; the message has no fields.
/// </summary>
public class CSMsgReqGetGroupTip : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
