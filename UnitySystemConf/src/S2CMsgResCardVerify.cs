/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class S2CMsgResCardVerify : Wrapper
{
    public enum RetType
    {
        eCR_Success = 0,
        eCR_Error = 1,
        eCR_NeedWait = 2,
        eCR_Have = 3,
        eCR_Invalid = 4,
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
