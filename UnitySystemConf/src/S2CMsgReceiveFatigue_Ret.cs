/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgReceiveFatigue_Ret : Wrapper
{
    public enum ActRes
    {
        ACT_OK = 0,
    }

    public byte m_ucRet;
    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucID = pack.GetByte();
    }
}
