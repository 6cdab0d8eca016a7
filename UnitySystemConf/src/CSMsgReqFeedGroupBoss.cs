/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgReqFeedGroupBoss : Wrapper
{
    public uint m_uiLastNo;
    public uint m_uiTime;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiLastNo);
        pack.PutUInt(m_uiTime);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
