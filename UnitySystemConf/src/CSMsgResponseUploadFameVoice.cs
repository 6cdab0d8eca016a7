/// <summary>
/// Voice upload done; the message has no fields.
/// </summary>
public class CSMsgResponseUploadFameVoice : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
