/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class Receive_ChangeMoney : Wrapper
{
    public byte m_ucMoneyID;
    public uint m_uiBaseMoneyNum;
    public int m_iChangeNum;
    public byte m_ucReason;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucMoneyID = pack.GetByte();
        m_uiBaseMoneyNum = pack.GetUInt();
        m_iChangeNum = pack.GetInt();
        m_ucReason = pack.GetByte();
    }
}
