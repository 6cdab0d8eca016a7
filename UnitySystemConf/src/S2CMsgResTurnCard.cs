/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgResTurnCard : Wrapper
{
    public enum RetType
    {
        Rt_Sucess = 0,
        RT_Failed = 1,
    }

    public byte ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
    }
}
