/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class C2SMsgComposeEquip_Req : Wrapper
{
    public uint m_uiItemID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiItemID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
