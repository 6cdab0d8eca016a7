/*
 * Outgoing grade-match result: a win byte, the account ID, then always five hero bytes, so
 * m_arrHeros needs at least five elements.
 */
using UnityEngine;

class C2SMsgGradeMatchEnd : Wrapper
{
	public byte m_ucWin;
	public uint m_uiAccountID;
	public byte[] m_arrHeros= new byte[5];
	
	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucWin);
		pack.PutUInt(m_uiAccountID);
		for(int i=0;i<5;i++)
			pack.PutByte(m_arrHeros[i]);
	}
	
	public override void UnSerialize(Packet pack)
	{
		
	}
};
