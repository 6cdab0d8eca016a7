/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CCSMsgResponseGetTerritoryReward : Wrapper
{
    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }
}
