/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseJoinGroup : Wrapper
{
    public byte m_ucRes;
    public uint m_uiID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_uiID = pack.GetUInt();
    }
}
