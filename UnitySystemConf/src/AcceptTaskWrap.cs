/// <summary>
/// The server's accepted-task notice; no handler reads a field of it, so it carries none.
/// </summary>
public class AcceptTaskWrap : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
