/// <summary>
/// Carries two single bytes, a result code and then an index, in the same order both ways.
/// </summary>
class StarAwardWrap : Wrapper
{
    public byte m_ucRet;
    public byte m_ucIndex;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRet);
        pack.PutByte(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }
}
