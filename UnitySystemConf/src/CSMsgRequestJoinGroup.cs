/// <summary>
/// Applies to join a union; the id is four bytes despite its name.
/// </summary>
public class CSMsgRequestJoinGroup : Wrapper
{
    public uint m_usID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_usID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
