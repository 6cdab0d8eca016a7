/*
 * Fixed-size ring buffer of ReturnMsg with volatile read and write indices and no locks; Push
 * moves only the write index and Pop only the read index. One slot always stays empty so full can
 * be told apart from empty, which means at most 999 messages fit.
 */
using System;

namespace UnitySystemConf
{
	public class MsgRecvQueue
	{
		public const Int32 MaxMsgNum = 1000;	//环型队列的最大数量
		private volatile Int32 m_ReadIndex = 0;	//读取的查询
		private volatile Int32 m_WriteIndex = 0;//写的索引
		private ReturnMsg[] m_MsgNode = new ReturnMsg[MaxMsgNum];
		public MsgRecvQueue()
		{

		}
		/// <summary>
		/// 队列中消息的数量
		/// </summary>
		/// <returns>The count.</returns>
		public Int32 Count()
		{
			// Example: write 2, read 998 gives (2 + 1000 - 998) % 1000 = 4 queued.
			return (m_WriteIndex + MaxMsgNum - m_ReadIndex) % MaxMsgNum;
		}

		/// <summary>
		/// 将消息压入队列 
		/// 对列不写复制消息
		/// </summary>
		/// <param name="msg">Message.</param>
		public bool Push(ReturnMsg msg) 
		{                 
			Int32 tmpIndex = (m_WriteIndex + 1) % MaxMsgNum; 
			if(tmpIndex == m_ReadIndex) 
			{                    
				// When full, the message is rejected rather than overwriting the oldest one.
				return false; 
			}
			m_MsgNode[m_WriteIndex] = msg;                
			m_WriteIndex = tmpIndex; 
			return true; 
		} 

		/// <summary>
		/// 从队列中弹出消息
		/// 返回中需要释放消息
		/// </summary>
		/// <returns>The pop.</returns>
		public ReturnMsg Pop()
		{                 
			if(m_ReadIndex == m_WriteIndex) 
			{                    
				return null; 
			}
			Int32 tmpIndex = m_ReadIndex; 
			m_ReadIndex = (m_ReadIndex+1) % MaxMsgNum;                                  
			return m_MsgNode[tmpIndex];
		}
	}
}
