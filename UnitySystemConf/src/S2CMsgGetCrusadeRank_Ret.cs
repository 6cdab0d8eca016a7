/// <summary>
/// Crusade rank reply; the client keeps it but reads no field.
/// </summary>
public class S2CMsgGetCrusadeRank_Ret : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
