/*
 * Group-battle end report: win, gun and hero-count bytes, then that many hero bytes, then the
 * verification info.
 */
using UnityEngine;

class CCSMsgRequestGroupBattleEnd : Wrapper
{
	public byte m_ucWin;
	public byte m_ucGunID;
	public byte m_ucHeroNum;
	public byte[] m_arrHeros;
	public ClientVerifyInfo verifyinfo;

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucWin);
		pack.PutByte(m_ucGunID);
		pack.PutByte(m_ucHeroNum);
		// m_ucHeroNum must not exceed the length of m_arrHeros, or this loop throws.
		for (int i = 0; i < m_ucHeroNum; i++)
			pack.PutByte(m_arrHeros[i]);

		verifyinfo.Pack(ref pack);
	}

	public override void UnSerialize(Packet pack)
	{

	}
};
