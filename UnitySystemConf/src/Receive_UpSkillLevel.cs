/// <summary>
/// Reply from the server; the fields are read in the order declared.
/// </summary>
public class Receive_UpSkillLevel : Wrapper
{
    /// <summary>
    /// Values that m_ucRet can take. m_ucRet is stored as a byte, so cast it before comparing:
    /// (RetType)m_ucRet == RetType.Ret_Success holds for 0.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Enough_HeroLv = 1,
        Ret_Enough_Money = 2,
        Ret_Enough_Item = 3,
        Ret_Enough_Stage = 4,
        Ret_No_Skill_ID = 5,
        Ret_Enough_SKill_Points = 6,
        Ret_Error = 7,
    }

    public byte m_ucRet;
    public byte m_ucHeroID;
    public uint m_uiSkillID;
    public byte m_ucSkillLv;

    /// <summary>
    /// Writes nothing, so this type only decodes replies.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_uiSkillID = pack.GetUInt();
        m_ucSkillLv = pack.GetByte();
    }
}
