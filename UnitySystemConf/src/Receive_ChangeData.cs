/// <summary>
/// An experience change of a hero or of the player: the kind of change, the hero, the value
/// before the change, then the signed change.
/// </summary>
public class Receive_ChangeData : Wrapper
{
    /// <summary>
    /// Experience table types, as the level lookup takes them.
    /// </summary>
    public enum enumAT
    {
        enum_hero = 2,
    }

    public byte m_ucChangeType;
    public byte m_ucHeroID;
    public uint m_uiBaseNum;
    public int m_iChangeNum;

    public Receive_ChangeData()
    {
    }

    public Receive_ChangeData(byte changeType, byte heroID, uint baseNum, int changeNum)
    {
        m_ucChangeType = changeType;
        m_ucHeroID = heroID;
        m_uiBaseNum = baseNum;
        m_iChangeNum = changeNum;
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucChangeType = pack.GetByte();
        m_ucHeroID = pack.GetByte();
        m_uiBaseNum = pack.GetUInt();
        m_iChangeNum = pack.GetInt();
    }
}
