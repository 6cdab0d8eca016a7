/*
 * Holds a CMail array that starts null; both serialization methods do nothing.
 */
using UnityEngine;

public class CMailData : Wrapper//邮箱结构体
{
	public CMail[] m_arrMails;
	public CMailData()//构造函数
	{
		
	}
	public override void Serialize(Packet pack)//序列化函数
	{

	}
	public override void UnSerialize(Packet pack)//反序列化函数
	{
		
	}

}
