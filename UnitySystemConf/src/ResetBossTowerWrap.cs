/// <summary>
/// Carries a tower reset reply: the result, the refresh count and the difficulty as single bytes,
/// then a 16-bit count and that many 32-bit pass IDs. Both methods keep this order, so two IDs take
/// 3 + 2 + 8 = 13 bytes.
/// </summary>
class ResetBossTowerWrap : Wrapper
{
    public byte m_ucRet;

    public byte m_ucBossTowerRefeshCount;

    public byte m_ucBossTowerDifficulty;

    public int[] m_vecBossTowerPassID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRet);
        pack.PutByte(m_ucBossTowerRefeshCount);
        pack.PutByte(m_ucBossTowerDifficulty);

        // A null list is sent as count 0, which UnSerialize turns into an empty array.
        if (m_vecBossTowerPassID == null)
        {
            pack.PutShort((short)0);
        }
        else
        {
            pack.PutShort((short)m_vecBossTowerPassID.Length);

            for (int i = 0; i < m_vecBossTowerPassID.Length; ++i)
            {
                pack.PutInt(m_vecBossTowerPassID[i]);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucBossTowerRefeshCount = pack.GetByte();
        m_ucBossTowerDifficulty = pack.GetByte();

        short sLength = pack.GetShort();
        m_vecBossTowerPassID = new int[sLength];

        for (int i = 0; i < sLength; ++i)
        {
            m_vecBossTowerPassID[i] = pack.GetInt();
        }

    }
}
