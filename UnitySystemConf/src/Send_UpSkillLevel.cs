/// <summary>
/// Request sent to the server; the fields go out in the order declared.
/// </summary>
public class Send_UpSkillLevel : Wrapper
{
    public byte m_ucHeroID;
    public uint m_uiSkillID;
    public byte m_ucIsLevelToMax;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
        pack.PutUInt(m_uiSkillID);
        pack.PutByte(m_ucIsLevelToMax);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
