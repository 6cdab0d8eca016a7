/// <summary>
/// Sent with no fields, which asks for the whole join-application list.
/// </summary>
public class CSMsgRequestJoinGroupApplyProc : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
