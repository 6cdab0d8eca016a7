/// <summary>
/// One-key craft: the item ids to craft, as a counted list, in crafting order.
/// </summary>
public class C2SMsgOnKeyComposeEquip_Req : Wrapper
{
    public ushort[] m_vecItem;

    public override void Serialize(Packet pack)
    {
        PackUtil.Pack(pack, m_vecItem);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
