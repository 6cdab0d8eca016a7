/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgResLuckDraw : Wrapper
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}
