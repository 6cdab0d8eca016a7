/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgAddDrakTuntRandEctype : Wrapper
{
    public uint m_uiEctypeID1;
    public uint m_uiEctypeID2;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiEctypeID1 = pack.GetUInt();
        m_uiEctypeID2 = pack.GetUInt();
    }
}
