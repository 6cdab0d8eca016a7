/*
 * Outgoing request carrying only the account ID as one uint; unserializing reads nothing.
 */
using UnityEngine;

class C2SMsgEnterGradeMatch : Wrapper
{
	public uint m_uiAccountID;
	
	public override void Serialize(Packet pack)
	{
		pack.PutUInt(m_uiAccountID);
	}
	
	public override void UnSerialize(Packet pack)
	{
		
	}
};
