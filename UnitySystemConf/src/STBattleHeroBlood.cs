/// <summary>
/// Reads a hero ID byte and then an unsigned 32-bit hurt value from a Packet.
/// </summary>
class STBattleHeroBlood : Wrapper
{
    public byte m_ucHeroID;
    public uint m_uiHurtHP;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucHeroID = pack.GetByte();
        m_uiHurtHP = pack.GetUInt();
    }
}
