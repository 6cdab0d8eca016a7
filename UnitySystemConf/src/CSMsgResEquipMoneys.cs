/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResEquipMoneys : Wrapper
{
    public uint m_uiEquipMoney1;
    public uint m_uiEquipMoney2;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiEquipMoney1 = pack.GetUInt();
        m_uiEquipMoney2 = pack.GetUInt();
    }
}
