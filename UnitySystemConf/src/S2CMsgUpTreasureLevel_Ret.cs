/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgUpTreasureLevel_Ret : Wrapper
{
    public byte m_ucTreasureID;
    public byte m_ucTreasureLevel;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucTreasureID = pack.GetByte();
        m_ucTreasureLevel = pack.GetByte();
    }
}
