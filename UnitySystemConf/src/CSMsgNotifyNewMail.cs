/// <summary>
/// New-mail notice; the message has no fields.
/// </summary>
public class CSMsgNotifyNewMail : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
