/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class Receive_WearHeroEquip : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,
        Ret_HasEquip = 1,
        Ret_NoHero = 2,
        Ret_NoEquip = 3,
        Ret_Error = 4,
    }

    public byte m_ucRet;
    public byte m_ucHeroID;
    public byte m_ucIndex;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }
}
