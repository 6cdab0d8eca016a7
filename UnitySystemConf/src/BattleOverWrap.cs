/// <summary>
/// The server's battle-over notice; it carries no fields.
/// </summary>
public class BattleOverWrap : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
