/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgGetGoldFlag : Wrapper
{
    public uint m_uiGoldFlag;
    public uint m_uiSMCTime;
    public uint m_uiBMCTime;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiGoldFlag = pack.GetUInt();
        m_uiSMCTime = pack.GetUInt();
        m_uiBMCTime = pack.GetUInt();
    }
}
