/// <summary>
/// Writes two bytes, the type and then the well ID; UnSerialize reads nothing.
/// </summary>
internal class C2SMsgReqBusActReward : Wrapper
{
    public byte m_ucType;
    public byte m_ucWellID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutByte(m_ucWellID);
    }

    public override void UnSerialize(Packet pack)
    { }
}
