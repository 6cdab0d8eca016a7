/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgResLuckDrawInfo : Wrapper
{
    public byte m_ucNormalFreeCount;
    public uint m_uiNormalFreeLastTime;
    public uint m_uiGoldFreeLastTIme;
    public byte m_ucGoldNextLuckyCnt;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucNormalFreeCount = pack.GetByte();
        m_uiNormalFreeLastTime = pack.GetUInt();
        m_uiGoldFreeLastTIme = pack.GetUInt();
        m_ucGoldNextLuckyCnt = pack.GetByte();
    }
}
