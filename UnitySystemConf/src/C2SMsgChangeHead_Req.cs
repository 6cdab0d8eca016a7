/*
 * Client request to change head or frame: writes the type byte, then the ID byte, and reads
 * nothing back.
 */
using UnityEngine;

class C2SMsgChangeHead_Req : Wrapper
{
	//客户端发送给GateServer的请求消息
	public byte m_ucHeadType;	//	0头像 1头像框
	public byte m_ucHeadID;		//	不同类型的ID

	public override void Serialize(Packet pack)
	{
		pack.PutByte(m_ucHeadType);
		pack.PutByte(m_ucHeadID);
	}
	
	public override void UnSerialize(Packet pack)
	{
		
	}
};
