/// <summary>
/// One-key craft done; the message has no fields.
/// </summary>
public class S2CMsgOnKeyComposeEquip_Ret : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
