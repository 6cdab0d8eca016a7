/// <summary>
/// A guild as the guild lists and boards show it: ID, level, icon, member counts, names, declaration,
/// war points and the player's relation to it.
/// </summary>
public class GroupSimpleInfo : Wrapper
{
    public uint m_usID;
    public byte m_ucLevel;
    public byte m_ucIcon;
    public ushort m_usMemNum;
    public ushort m_usMaxMemNum;
    public string m_szName = string.Empty;
    public string m_szLeader = string.Empty;
    public string m_szDeclare = string.Empty;
    public uint m_uiBattlePoint;
    public byte m_ucRelation;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_usID);
        pack.PutByte(m_ucLevel);
        pack.PutByte(m_ucIcon);
        pack.PutUShort(m_usMemNum);
        pack.PutUShort(m_usMaxMemNum);
        pack.PutString(m_szName);
        pack.PutString(m_szLeader);
        pack.PutString(m_szDeclare);
        pack.PutUInt(m_uiBattlePoint);
        pack.PutByte(m_ucRelation);
    }

    public override void UnSerialize(Packet pack)
    {
        m_usID = pack.GetUInt();
        m_ucLevel = pack.GetByte();
        m_ucIcon = pack.GetByte();
        m_usMemNum = pack.GetUShort();
        m_usMaxMemNum = pack.GetUShort();
        m_szName = pack.GetString();
        m_szLeader = pack.GetString();
        m_szDeclare = pack.GetString();
        m_uiBattlePoint = pack.GetUInt();
        m_ucRelation = pack.GetByte();
    }
}
