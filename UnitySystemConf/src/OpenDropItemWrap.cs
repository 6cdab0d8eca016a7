/// <summary>
/// Sends a result byte, then a 16-bit count and that many DropAwardWrap entries of eight bytes
/// each, and every entry writes and reads its own fields.
/// </summary>
class OpenDropItemWrap : Wrapper
{
    public DropAwardWrap[] m_vecItem;

    public byte ucRet;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(ucRet);
        if (null == m_vecItem)
        {
            pack.PutShort((short)0);
        }
        else
        {
            pack.PutShort((short)m_vecItem.Length);
            for(int a=0;a<m_vecItem.Length;a++)
            {
                m_vecItem[a].Serialize(pack);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        ucRet = pack.GetByte();
        short iNum = pack.GetShort();
        // The new array holds only nulls, so each slot gets a fresh wrapper filled from the
        // stream.
        m_vecItem = new DropAwardWrap[iNum];
        for(int a=0;a<m_vecItem.Length;a++)
        {
            DropAwardWrap awardItem = new DropAwardWrap();
            awardItem.UnSerialize(pack);
            m_vecItem[a] = awardItem;
        }
    }
}
