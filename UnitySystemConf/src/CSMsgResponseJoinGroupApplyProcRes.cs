/// <summary>
/// Result of handling a join application; the account id is four bytes despite its name.
/// </summary>
public class CSMsgResponseJoinGroupApplyProcRes : Wrapper
{
    public byte m_ucRes;
    public uint m_ucAccountID;
    public byte m_ucOp;
    public byte m_ucFull;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_ucAccountID = pack.GetUInt();
        m_ucOp = pack.GetByte();
        m_ucFull = pack.GetByte();
    }
}
