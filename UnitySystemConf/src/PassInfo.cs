/*
 * Reads three single-byte values from a packet in field order; its Serialize leaves the packet
 * unchanged.
 */
using UnityEngine;

internal class PassInfo : Wrapper
{
	public byte m_ucStar;
	
	public byte m_ucBattleCount;
	
	public byte m_ucAchieve;
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_ucStar = pack.GetByte();
		m_ucBattleCount = pack.GetByte();
		m_ucAchieve = pack.GetByte();
	}
}
