/// <summary>
/// Decodes a forbid notice in wire order: a type byte, an int forbid time, a uint end time, then
/// the reason string; Serialize writes nothing.
/// </summary>
internal class CCSMsgNotifyForbid : Wrapper
{
    public byte m_ucType;
    public int m_iForbidTime;
    public uint m_uiEndTime;
    public string m_strReason;
    public override void Serialize(Packet pack)
    { }

    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_iForbidTime = pack.GetInt();
        m_uiEndTime = pack.GetUInt();
        m_strReason = pack.GetString();
    }
}
