/// <summary>
/// Writes the uint client version, then user-name bytes, then password bytes, in that order;
/// UnSerialize reads nothing.
/// </summary>
internal class C2SMsgLoginReq : Wrapper
{
    public uint m_uiClientVersion;
    public byte[] m_szUserName;
    public byte[] m_szUserPwd;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiClientVersion);
        pack.PutBytes(m_szUserName);
        pack.PutBytes(m_szUserPwd);
    }

    public override void UnSerialize(Packet pack)
    { }
}
