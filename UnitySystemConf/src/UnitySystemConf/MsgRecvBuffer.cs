/*
 * Holds one fixed 81920-byte receive array and three cursors. StartPos marks the first unparsed
 * byte, RecvBytes counts the unparsed bytes after it, and MsgLength holds the length of the
 * pending message. Reset zeroes the cursors but keeps the array.
 */
using System;

namespace UnitySystemConf
{
    public class MsgRecvBuffer
    {
        public  const int MaxMsgLength = 64 * 1024;          //64K
        public  const int RecvBufferLength = MaxMsgLength + 16 * 1024;
        /// <summary>
        /// Once StartPos reaches this offset, UnitySocket.ReadData moves the unread bytes to the
        /// front.
        /// </summary>
        public  const int MaxStartPos = MaxMsgLength;

        private byte[] m_Buffer = new byte[RecvBufferLength];
  
        public MsgRecvBuffer()
        {
           
        }

        public int RecvBytes
        { 
            get;
            set;
        }

        public int MsgLength
        { 
            get;
            set;
        }
        
        public int StartPos
        { 
            get;
            set;
        }

        public byte[] Buffer
        {
            get { return m_Buffer;  }
        }

        public void Reset()
        {
            RecvBytes = 0;
            MsgLength = 0;
            StartPos = 0;
        }
    };

}
