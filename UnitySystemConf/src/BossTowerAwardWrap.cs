/// <summary>
/// The server's boss tower award notice; no handler reads a field of it, so it carries none.
/// </summary>
public class BossTowerAwardWrap : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
