/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class CSMsgResponseVerifySign : Wrapper
{
    public enum RetType
    {
        eCR_Success = 0,
        eCR_Error = 1,
    }

    public ushort m_usResultID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }
}
