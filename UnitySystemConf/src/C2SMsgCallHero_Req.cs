/// <summary>
/// Sends a single hero ID byte; UnSerialize reads nothing.
/// </summary>
internal class C2SMsgCallHero_Req : Wrapper
{
    public byte m_ucHeroID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
    }

    public override void UnSerialize(Packet pack)
    { }
}
