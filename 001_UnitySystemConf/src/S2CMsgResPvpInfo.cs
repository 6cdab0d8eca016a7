/// <summary>
/// Arena info reply; the client reads no field.
/// </summary>
public class S2CMsgResPvpInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
