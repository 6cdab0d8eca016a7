/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgNtfAwardEnd : Wrapper
{
    public byte m_ucReason;
    public int m_iGold;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucReason = pack.GetByte();
        m_iGold = pack.GetInt();
    }
}
