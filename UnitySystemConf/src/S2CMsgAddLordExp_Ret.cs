/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgAddLordExp_Ret : Wrapper
{
    public uint m_uiAddExp;
    public byte m_ucDoubleCount;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiAddExp = pack.GetUInt();
        m_ucDoubleCount = pack.GetByte();
    }
}
