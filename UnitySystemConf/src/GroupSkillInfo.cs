/// <summary>
/// One guild boss skill: its type and level, each a ushort.
/// </summary>
public class GroupSkillInfo : Wrapper
{
    public ushort m_usSkillType;
    public ushort m_usLevel;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usSkillType);
        pack.PutUShort(m_usLevel);
    }

    public override void UnSerialize(Packet pack)
    {
        m_usSkillType = pack.GetUShort();
        m_usLevel = pack.GetUShort();
    }
}
