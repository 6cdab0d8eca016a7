/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class Receive_UpdateQuality : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Enough_Equip = 1,
        Ret_NoHero = 2,
        Ret_LvFull = 3,
        Ret_Error = 4,
        Ret_Enough_Money = 5,
    }

    public byte m_ucRet;
    public byte m_ucType;
    public byte m_ucHeroID;
    public byte m_ucQuality;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucType = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucQuality = pack.GetByte();
    }
}
