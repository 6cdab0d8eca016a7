/*
 * Pairs a message ID with its byte buffer; Dispose returns the buffer to BufferPool.
 */
using System;

namespace UnitySystemConf
{

	public class ReturnMsg
	{
		public Int32 messageid = 0; 		//消息的ID
		public byte[] bt;
		public ReturnMsg(Int32 msg, byte[] bts)
		{
			messageid = msg;
			bt = bts;
		}

		public void Dispose()
		{
			BufferPool.ReleaseBufferToPool (ref bt);
		}
	}
}
