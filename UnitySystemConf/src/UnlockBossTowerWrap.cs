/*
 * Encodes a byte, then a 16-bit length and that many 32-bit ids; UnSerialize reads the fields back
 * in the same order.
 */
using UnityEngine;

internal class UnlockBossTowerWrap : Wrapper
{
	public byte m_ucBossTowerRefeshCount;
	
	public int[] m_vecBossTowerPassID;
	
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucBossTowerRefeshCount);
		// A null array is written as a zero count, so it reads back as an empty array rather than
		// null.
		if (m_vecBossTowerPassID == null)
		{
			pack.PutShort(0);
		}
		else
		{
			pack.PutShort((short)m_vecBossTowerPassID.Length);
			for (int i = 0; i < m_vecBossTowerPassID.Length; i++)
			{
				pack.PutInt(m_vecBossTowerPassID[i]);
			}
		}
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucBossTowerRefeshCount = pack.GetByte();
		m_vecBossTowerPassID = new int[pack.GetShort()];
		for (int i = 0; i < m_vecBossTowerPassID.Length; i++)
		{
			m_vecBossTowerPassID[i] = pack.GetInt();
		}
	}
}
