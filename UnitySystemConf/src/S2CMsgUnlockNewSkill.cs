/// <summary>
/// New skill unlocked; the client reads no field.
/// </summary>
public class S2CMsgUnlockNewSkill : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
