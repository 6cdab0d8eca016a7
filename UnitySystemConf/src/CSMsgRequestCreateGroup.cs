/// <summary>
/// Creates a union: the name and the declaration travel as fixed-size byte blocks, then the icon.
/// </summary>
public class CSMsgRequestCreateGroup : Wrapper
{
    public byte[] m_szName;
    public byte[] m_szDeclare;
    public byte m_ucIcon;

    public override void Serialize(Packet pack)
    {
        pack.PutBytes(m_szName);
        pack.PutBytes(m_szDeclare);
        pack.PutByte(m_ucIcon);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
