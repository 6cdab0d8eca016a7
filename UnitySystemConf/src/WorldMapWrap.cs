/*
 * Decodes map progress from a packet: a type byte and a flag, an optional block of two award
 * bytes, a byte array and PassInfo records, then an id and a list of unsigned ids that are always
 * present.
 */
using UnityEngine;

internal class WorldMapWrap : Wrapper
{
	public byte[] m_vecPassData;
	
	public PassInfo[] m_vecElitePassData;
	
	public uint[] m_vecBoxID;
	
	public byte m_ucAward;
	
	public byte m_ucEliteAward;
	
	public int m_uiCasleID;
	
	public byte m_ucMapType;
	
	public bool m_bIsSendMapData;
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucMapType = pack.GetByte();
		m_bIsSendMapData = pack.GetBool();
		// When the flag is false the optional block is skipped and those fields keep their earlier
		// values, null on a fresh object.
		if (m_bIsSendMapData)
		{
			m_ucAward = pack.GetByte();
			m_ucEliteAward = pack.GetByte();
			m_vecPassData = new byte[pack.GetShort()];
			for (int i = 0; i < m_vecPassData.Length; i++)
			{
				m_vecPassData[i] = pack.GetByte();
			}
			m_vecElitePassData = new PassInfo[pack.GetShort()];
			for (int j = 0; j < m_vecElitePassData.Length; j++)
			{
				PassInfo passInfo = new PassInfo();
				passInfo.UnSerialize(pack);
				m_vecElitePassData[j] = passInfo;
			}
		}
		m_uiCasleID = pack.GetInt();
		m_vecBoxID = new uint[pack.GetShort()];
		for (int k = 0; k < m_vecBoxID.Length; k++)
		{
			m_vecBoxID[k] = pack.GetUInt();
		}
	}
}
