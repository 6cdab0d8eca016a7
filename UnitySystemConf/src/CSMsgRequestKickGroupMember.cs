/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class CSMsgRequestKickGroupMember : Wrapper
{
    public uint m_uiAccountID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
