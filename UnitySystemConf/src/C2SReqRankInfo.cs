/*
 * Rank-list request that writes the rank type, then the request type, as one byte each; eReqType
 * lists request values 0 to 2.
 */
using UnityEngine;

class C2SReqRankInfo : Wrapper
{
	//数据排行榜请求消息
	public byte m_ucRankType;	    //排行类型
	public byte m_ucReqType;	    //请求类型

	public override void Serialize(Packet pack)
	{
		//打包
		pack.PutByte(m_ucRankType);
		pack.PutByte(m_ucReqType);
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
	
	public enum eReqType
	{
		eReqType_Rank = 0,          //请求个人排名
		eReqType_Fame = 1,          //请求战功
		eReqType_All  = 2,          //请求所有
		eReqType_Cnt  = 3,
	};
};
