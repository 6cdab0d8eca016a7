/// <summary>
/// Sends one dragon ID byte for a skill upgrade; UnSerialize reads nothing.
/// </summary>
internal class C2SMsgUpDragonSkill_Req : Wrapper
{
    public byte m_ucDragonID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDragonID);
    }

    public override void UnSerialize(Packet pack)
    { }
}
