/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgCallFashion_Ret : Wrapper
{
    public byte m_ucFashionID;
    public uint m_uiFashionFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucFashionID = pack.GetByte();
        m_uiFashionFlag = pack.GetUInt();
    }
}
