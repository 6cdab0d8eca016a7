using System.Collections.Generic;

namespace UnitySystemConf
{
    /// <summary>
    /// Reuses the receive buffers of small messages. The socket thread takes buffers and the game
    /// thread gives them back, so both go through one lock. Only buffers of the pooled size come
    /// back into the pool; a larger one handed back is left to the garbage collector.
    /// </summary>
    public static class BufferPool
    {
        /// <summary>
        /// Every pooled buffer is this long, enough for any body the socket puts in one.
        /// </summary>
        public const int BUFFER_SIZE = 256;

        private static readonly Stack<byte[]> s_freeBuffers = new Stack<byte[]>();

        public static byte[] GetBuffer()
        {
            lock (s_freeBuffers)
            {
                if (s_freeBuffers.Count > 0)
                {
                    return s_freeBuffers.Pop();
                }
            }
            return new byte[BUFFER_SIZE];
        }

        /// <summary>
        /// Takes the buffer back and clears the caller's reference, so it cannot be used again.
        /// </summary>
        public static void ReleaseBufferToPool(ref byte[] buffer)
        {
            if (buffer == null)
            {
                return;
            }
            if (buffer.Length == BUFFER_SIZE)
            {
                lock (s_freeBuffers)
                {
                    s_freeBuffers.Push(buffer);
                }
            }
            buffer = null;
        }
    }
}
