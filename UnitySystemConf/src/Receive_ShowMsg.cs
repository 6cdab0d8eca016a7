/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class Receive_ShowMsg : Wrapper
{
    public byte ucType;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucType = pack.GetByte();
    }
}
