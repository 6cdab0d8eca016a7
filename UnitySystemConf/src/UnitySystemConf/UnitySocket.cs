/*
 * Runs one TCP client link and the message framing on top of it. ConnectServer picks the address
 * family, creates the socket and starts an asynchronous connect. ConnectCB then starts a receive
 * chain: ReadData arms BeginReceive, and ReceiveCallback splits the bytes into length-prefixed
 * messages, pushes accepted bodies onto SystemData.m_msgQueue and calls ReadData again. SendData
 * puts a Msgheader in front of a body and sends it asynchronously. Closed, Disconnect, the
 * stale-read check and the queue pushes all lock SystemData.m_msgQueue, so these sections never
 * run at the same time.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace UnitySystemConf
{
    public class UnitySocket
    {

        #region Mehod
        private UnitySocket(string ip,int port)
        {
            this.m_strServerIP = ip;
            this.m_nServerPort = port;
        }

        /// <summary>
        /// Each call builds a new instance and stores it in m_unitySocket; an existing instance is
        /// neither reused nor closed.
        /// </summary>
        public static UnitySocket GetSocket(string ip,int port)
        {
            m_unitySocket = new UnitySocket(ip, port);
            return m_unitySocket;
        }


        /// <summary>
        /// Connected reflects the state as of the socket's last operation. A null socket, before
        /// connecting or after Closed, counts as not connected.
        /// </summary>
        public bool IsConnet()
        {
            return m_clientSocket != null && m_clientSocket.Connected;
        }


        /// <summary>
        /// Starts from IPv4 and the given address. Only when SdkConector.GetIPv6 returns text whose
        /// second '&amp;&amp;'-separated piece is exactly "ipv6" does it take the first piece as
        /// the host and switch to IPv6. For example, "X&amp;&amp;ipv6" gives host "X" with
        /// InterNetworkV6, while "X&amp;&amp;ipv4" keeps the inputs.
        /// </summary>
        private void GetIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType) {

            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;

            try
            {
                string mIPv6 = SdkConector.GetIPv6(serverIp, serverPorts);
                ILog.Warn("mIPv6 is " + mIPv6);

                if (string.IsNullOrEmpty(mIPv6) == false)
                {
                    string[] m_StrTemp = System.Text.RegularExpressions.Regex.Split(mIPv6, "&&");

                    if (m_StrTemp != null && m_StrTemp.Length >= 2)
                    {
                        ILog.Warn("m_StrTemp[0] is " + m_StrTemp[0]);
                        ILog.Warn("m_StrTemp[1] is " + m_StrTemp[1]);

                        string tempGetType = m_StrTemp[1];

                        if (tempGetType == "ipv6")
                        {
                            newServerIp = m_StrTemp[0];//ip
                            mIPType = AddressFamily.InterNetworkV6;
                        }

                    }
                }
            }
            catch (Exception exc1)
            {
                // Any exception from the lookup leaves the IPv4 defaults set at the top.
                ILog.Warn("GetIPv6 error:" + exc1);
            }
        }

        public void SetCloseCallback(CloseCallback callback)
        {
            m_CloseCallback = callback;
        }

        /// <summary>
        /// The socket and its address family are chosen on the first call and again after Closed
        /// has cleared the socket; other calls reconnect the same socket. Always returns 0, and the
        /// connect result is reported through the callback.
        /// </summary>
        public int ConnectServer(ConnectCallBack callBack)
        {
            this.m_ConnectCBRet = callBack;
            if (null == m_clientSocket)
            {
                string newServerIp = string.Empty;
                AddressFamily mIPType = AddressFamily.InterNetwork;

                GetIPType(m_strServerIP, m_nServerPort.ToString(), out newServerIp, out mIPType);

                // An empty result keeps the configured address. Otherwise the chosen host replaces
                // m_strServerIP, so later reconnects, and the lookup after a later Closed, start
                // from that host.
                if (string.IsNullOrEmpty(newServerIp) == false)
                {
                    m_strServerIP = newServerIp;
                }

                // The socket is created only after GetIPType, so that its address family matches
                // the host that BeginConnect resolves.
                m_clientSocket = new Socket(mIPType, SocketType.Stream, ProtocolType.Tcp);
                ILog.Warn("Socket AddressFamily :" + mIPType.ToString() + " ServerIp:" + m_strServerIP);

                m_clientSocket.Blocking = true;
            }


            try
            {
                // The socket is passed as state; ConnectCB does not read it and checks Connected
                // instead.
                m_clientSocket.BeginConnect(m_strServerIP, m_nServerPort, new AsyncCallback(this.ConnectCB), m_clientSocket);
            }
            catch (System.Exception e)
            {
                ILog.WarnFormat("Network Connect Exception: {0} / {1}", e.ToString(), e.Message);
                // A failure here is reported through the close callback, and callBack is not
                // invoked.
                this.Closed();
            }


            return 0;
        }

        /// <summary>
        /// Success is judged only from Connected. On failure, Closed fires the close callback and
        /// callBack is never called with false.
        /// </summary>
        private void ConnectCB(IAsyncResult ar)
        {
            if (this.IsConnet() == false)
            {
                ILog.WarnFormat("Init Socket Connect Fail!");
                this.Closed();
                return;
            }

            m_ConnectCBRet(true);
            // Reset clears any cursor state left by an earlier link before the first read is
            // armed.
            this.m_msgBuffer.Reset();
            this.ReadData();
        }

        /// <summary>
        /// Moves the unread bytes to the front. With StartPos 70000 and RecvBytes 10, bytes
        /// 70000–70009 move to 0–9 and StartPos becomes 0. With nothing unread it leaves StartPos
        /// as it is; in that case ReceiveCallback resets it to 0 itself.
        /// </summary>
        private void MoveBuffer()
        {
            if ((this.m_msgBuffer.RecvBytes > 0) && (this.m_msgBuffer.StartPos > 0))
            {
                ILog.WarnFormat("Debug Info: MoveBuffer: We move {0} bytes from pos {1} to buffer_begin.", this.m_msgBuffer.RecvBytes, this.m_msgBuffer.StartPos);
                Buffer.BlockCopy(this.m_msgBuffer.Buffer, this.m_msgBuffer.StartPos, this.m_msgBuffer.Buffer, 0, this.m_msgBuffer.RecvBytes);
                this.m_msgBuffer.StartPos = 0;
            }
        }

        private void ReadData()
        {
            if (this.IsConnet() == false)
            {
                this.Closed();
                return;
            }

            // Moving the data once StartPos reaches 64 KiB keeps room for the next receive at the
            // end of the 81920-byte array.
            if (this.m_msgBuffer.StartPos >= MsgRecvBuffer.MaxStartPos)
            {
                ILog.WarnFormat("Debug Info: ReadData: Buffer StartPos {0} > MaxStartPos {1}", this.m_msgBuffer.StartPos,
                         MsgRecvBuffer.MaxStartPos);
                this.MoveBuffer();
            }

            // Appends after the unread bytes. Example: StartPos 60000 and RecvBytes 100 give
            // offset 60100 and count min(81920 − 60100, 65536) = 21820.
            this.m_clientSocket.BeginReceive(
                 this.m_msgBuffer.Buffer,
                 this.m_msgBuffer.StartPos + this.m_msgBuffer.RecvBytes,
                 Math.Min(
                   this.m_msgBuffer.Buffer.Length - this.m_msgBuffer.RecvBytes - this.m_msgBuffer.StartPos,           // raw buffer len
                   MsgRecvBuffer.MaxMsgLength   // max msg len
                 ),
                 SocketFlags.None, new AsyncCallback(this.ReceiveCallback), m_clientSocket);

        }

        private void ReceiveCallback(IAsyncResult asyncReceive)
        {
            // A read still pending on a socket that Disconnect or Closed has closed ends here, so it
            // cannot close the link connected after it; the lock waits for that close to finish.
            lock (SystemData.m_msgQueue)
            {
                if (asyncReceive.AsyncState != this.m_clientSocket)
                {
                    return;
                }
            }

            if (this.IsConnet() == false)
            {
                this.Closed();
                return;
            }

            SocketError errCode;

            try
            {
                // A bytesRead of 0 means the peer ended the stream or the receive failed; both go
                // to the else branch, which closes the link.
                int bytesRead = this.m_clientSocket.EndReceive(asyncReceive, out errCode);
                if (bytesRead > 0)
                {
                    this.m_msgBuffer.RecvBytes += bytesRead;

                    // Four bytes are needed to read the length prefix, which is the header's
                    // uLength field because that field sits at offset 0.
                    while (this.m_msgBuffer.RecvBytes >= 4)
                    {
                        this.m_msgBuffer.MsgLength = BitConverter.ToInt32(this.m_msgBuffer.Buffer, this.m_msgBuffer.StartPos);

                        // A length below the 15-byte header or above the 81920-byte buffer can't
                        // be framed, so the link is closed instead of searching for the next
                        // message.
                        if (this.m_msgBuffer.MsgLength < Marshal.SizeOf(typeof(UnityBasePackage.Msgheader)) ||
                            this.m_msgBuffer.MsgLength > MsgRecvBuffer.RecvBufferLength)
                        {
                            ILog.WarnFormat("ReceiveCallback: Invalid message, MsgLength = {0}", this.m_msgBuffer.MsgLength);
                            this.Closed();
                            return;
                        }

                        // Only a fully received message is parsed. Otherwise the loop breaks with
                        // MsgLength still holding the pending length.
                        if (this.m_msgBuffer.RecvBytes >= this.m_msgBuffer.MsgLength)
                        {
                            UnityBasePackage.Msgheader stPackHead = new UnityBasePackage.Msgheader();
                            stPackHead.UnSerlize(this.m_msgBuffer.Buffer, this.m_msgBuffer.StartPos);

                            int pki_head_size = Marshal.SizeOf(typeof(UnityBasePackage.Msgheader));

                            if (stPackHead.uLength <= 0)
                            {
                                ILog.WarnFormat("ReceiveCallback: Invalid message, stPackHead.uLength = {0}", stPackHead.uLength);
                                this.Closed();
                                return;
                            }

                            byte[] buffer_data = null;
                            // The body length is the header length minus 15: uLength 100 gives 85
                            // bytes, and uLength 400 gives 385.
                            int DataLength = (int)stPackHead.uLength - pki_head_size;

                            if (DataLength > 0)
                            {
                                // Bodies over 256 bytes get an array of exactly their size;
                                // smaller ones use a buffer from BufferPool.
                                if (DataLength > 256)
                                {
                                    buffer_data = new byte[DataLength];
                                }
                                else
                                {
                                    buffer_data = BufferPool.GetBuffer();
                                }
                            }
                            else if (DataLength < 0)
                            {
                                ILog.WarnFormat("ReceiveCallback: Invalid message, DataLength = {0}", DataLength);
                                this.Closed();
                                return;
                            }
                            else
                            {
                                //// DataLength == 0
                                ILog.WarnFormat("ReceiveCallback: Invalid message, nBufferLength = {0}", DataLength);
                                // A header-only message is consumed but never queued, and the loop
                                // checks again whether four more bytes remain.
                                this.m_msgBuffer.RecvBytes -= m_msgBuffer.MsgLength;
                                this.m_msgBuffer.StartPos += this.m_msgBuffer.MsgLength;
                                continue;
                            }

                            System.Array.Copy(this.m_msgBuffer.Buffer, this.m_msgBuffer.StartPos + pki_head_size, buffer_data, 0,
                                stPackHead.uLength - pki_head_size);

                            ReturnMsg msgReturn = new ReturnMsg(stPackHead.uType, buffer_data);
                            // Login and logout responses carry the session values that SendData
                            // copies into every outgoing header.
                            if ((stPackHead.uType == (ushort)MessageKind.ID_S2C_RESPONSELOGIN) ||
                                 (stPackHead.uType == (ushort)MessageKind.ID_S2C_RESPONSELOGOUT))
                            {
                                SystemData.uID = stPackHead.uID;
                                SystemData.shDialogID = stPackHead.shDialogID;

                                if (stPackHead.uType == (ushort)MessageKind.ID_S2C_RESPONSELOGIN)
                                {
                                    // From this point on, messages of every other type are queued
                                    // too.
                                    SystemData.g_bIsBigLoginOk = true;
                                }

                                lock (SystemData.m_msgQueue)
                                {
                                    SystemData.m_msgQueue.Push(msgReturn);
                                }

                            }
                            else if (SystemData.g_bIsBigLoginOk || (stPackHead.uType == (ushort)MessageKind.ID_S2C_RES_VERIFYSIGN) ||
                                 (stPackHead.uType == (ushort)MessageKind.ID_S2C_NOTIFYSERVERKICK)) //大登录成功才接受消息 或者是获取引导包
                            {
                                // Before login succeeds, only verify-sign and server-kick messages
                                // are queued. Other types are still removed from the buffer but
                                // dropped.
                                lock (SystemData.m_msgQueue)
                                {
                                    SystemData.m_msgQueue.Push(msgReturn);
                                }
                            }


                            // Advancing by MsgLength matches the header because MsgLength and
                            // uLength are read from the same four bytes.
                            this.m_msgBuffer.RecvBytes -= this.m_msgBuffer.MsgLength;
                            this.m_msgBuffer.StartPos += this.m_msgBuffer.MsgLength;

                            if (this.m_msgBuffer.RecvBytes >= 4)
                            {
                                continue;
                            }

                            // One to three leftover bytes stay at StartPos until the next receive
                            // completes their length prefix.
                            if (this.m_msgBuffer.RecvBytes > 0)
                            {
                                this.m_msgBuffer.MsgLength = 0;
                            }
                            else if (this.m_msgBuffer.RecvBytes == 0)
                            {
                                // With nothing left, the next receive starts again at offset 0.
                                this.m_msgBuffer.StartPos = 0;
                                this.m_msgBuffer.MsgLength = 0;
                            }
                            else
                            {
                                ILog.WarnFormat("ReceiveCallback: Buffer recv size error, RecvBytes = {0}, StartPos = {1}", this.m_msgBuffer.RecvBytes,
                                        this.m_msgBuffer.StartPos);
                                this.Closed();
                                return;
                            }

                            break;
                        }

                        break;
                    }


                    // A pending message that can't fit between StartPos and the end of the buffer
                    // forces the data to the front. For example, StartPos 70000 with MsgLength
                    // 20000 exceeds 81920 − 70000 = 11920. After all messages are consumed
                    // MsgLength is 0, so nothing moves.
                    if ((this.m_msgBuffer.MsgLength) > (MsgRecvBuffer.RecvBufferLength - this.m_msgBuffer.StartPos))
                    {
                        ILog.WarnFormat("Debug Info: ReceiveCallback: Not enough buffer size: " + "MsgLength {0} > (buffer total size {1} - " + "buffer StartPos {2})",
                                 this.m_msgBuffer.MsgLength, MsgRecvBuffer.RecvBufferLength, this.m_msgBuffer.StartPos);
                        this.MoveBuffer();
                    }

                }
                else
                {
                    ILog.WarnFormat("Network recv byte: {0}, errorCode:{1}", bytesRead, errCode.ToString());
                    this.Closed();
                    return;
                }

                // The next receive is armed only after parsing, so each ReceiveCallback sees the
                // cursors exactly as the previous one left them.
                this.ReadData();
            }
            catch (Exception exc1)
            {
                // Any exception ends the link and stops the receive chain.
                this.Closed();
                ILog.WarnFormat("Network ReceiveCallback Exception: {0} / {1}", exc1.ToString(), exc1.Message);
            }
        }

        /// <summary>
        /// 将struct转化为byte[]
        /// </summary>
        /// <param name="structObj">要转换的结构</param>
        /// <returns>转换后的byte[]</returns>
        public byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            byte[] result;
            // The finally block frees the unmanaged memory even when StructureToPtr throws. The
            // bytes follow the marshaled layout, so a Pack=1 Msgheader yields exactly 15 bytes.
            try
            {
                //将结构体拷到分配好的内存空间
                Marshal.StructureToPtr(structObj, structPtr, false);
                //创建byte数组
                byte[] bytes = new byte[size];
                //从内存空间拷到byte数组
                Marshal.Copy(structPtr, bytes, 0, size);
                result = bytes;
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }

            //返回byte数组
            return result;
        }

        /// <summary>
        /// The state is the message id boxed by SendData. A send that completes after Closed has
        /// cleared the socket returns before EndSend.
        /// </summary>
        private void sendCallback(IAsyncResult asyncSend)
        {
            try
            {
                if (m_clientSocket == null || m_clientSocket.Connected == false)
                {
                    return;
                }

                ushort iMsgId = (ushort)asyncSend.AsyncState;
                int bytesSend = this.m_clientSocket.EndSend(asyncSend);

                // Hello sends leave the CMsgCDWindow panel alone; any other completed send calls
                // its ClearMsg(false) when the panel is open.
                bool bIsHello = (iMsgId == (int)MessageKind.ID_C2S_REQUESTHELLO);
                if (bytesSend > 0 && bIsHello == false)
                {
                    CMsgCDWindow window = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW);
                    if (window != null)
                    {
                        window.ClearMsg(false);
                    }
                }

            }
            catch (Exception exc1)
            {
                ILog.Warn("sendCallback exception: " + exc1.Message);
            }

        }

        /// <summary>
        /// Can run more than once per link. It copes with a null socket, but it resets the buffer
        /// and fires the close callback on every call. Clearing m_clientSocket makes the next
        /// ConnectServer create a new socket and redo the address lookup, and the close callback
        /// runs while the queue lock is held.
        /// </summary>
        public void Closed()
        {
            lock (SystemData.m_msgQueue)
            {
                try
                {
                    ILog.Debug("UnitySocket Closed");
                    if (this.m_clientSocket != null)
                    {
                        // Shutdown is tried only on a connected socket; if it throws, the
                        // exception is logged and Close still runs.
                        if (this.m_clientSocket.Connected)
                        {
                            try
                            {
                                this.m_clientSocket.Shutdown(SocketShutdown.Both);
                            }
                            catch (System.Exception e)
                            {
                                ILog.WarnFormat("socket shutdown exception, msg: " + e.Message);
                            }
                        }
                        this.m_clientSocket.Close();
                        this.m_clientSocket = null;
                    }
                }
                catch (System.Exception e)
                {
                    ILog.Warn("Closed exception: " + e.Message);
                }


                if (this.m_msgBuffer != null)
                {
                    this.m_msgBuffer.Reset();
                }

                if (m_CloseCallback != null)
                {
                    m_CloseCallback();
                }
            }

        }

        public void SendData(MessageKind iMsgID, Packet stMsg)
        {
            // A send made while disconnected is dropped without notice.
            if (IsConnet() == false)
            {
                return;
            }

            // uLength starts at 1 and is overwritten below once the body size is known. uID and
            // shDialogID come from the last login or logout response, and shObjID and uLine are
            // fixed at 1.
            UnityBasePackage.Msgheader head = new UnityBasePackage.Msgheader(1, SystemData.uID, (ushort)iMsgID,
                          SystemData.shDialogID, 1, 1);

            int bodylen = stMsg.GetData().Length;
            int headlen = Marshal.SizeOf(head);
            // Example: a 20-byte body gives uLength 35, and totalBytes holds the 15-byte header
            // followed by the body.
            head.uLength = (uint)(bodylen + headlen);

            Byte[] totalBytes = new Byte[head.uLength];
            Byte[] headBytes = StructToBytes(head);
            Byte[] bodyBytes = stMsg.GetData();

            Array.Copy(headBytes, 0, totalBytes, 0, headlen);
            Array.Copy(bodyBytes, 0, totalBytes, headlen, bodylen);

            try
            {
                ushort iTempMsgId = (ushort)iMsgID;

                // The message id is passed as the async state so that sendCallback can recognize
                // hello sends.
                IAsyncResult result = m_clientSocket.BeginSend(totalBytes, 0, (int)head.uLength, SocketFlags.None,
              new System.AsyncCallback(this.sendCallback), (object)iTempMsgId);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                ILog.Warn("SendData sock exception: " + e.Message);
                return;
            }
            catch (Exception exc1)
            {
                ILog.Warn("SendData exception: " + exc1.Message);
                return;
            }
        }

        /// <summary>
        /// Does nothing unless connected, and any exception is only logged.
        /// </summary>
        public void Disconnect()
        {
            if (IsConnet() == false)
            {
                return;
            }

            try
            {
                // Shutdown needs the connection, so it comes before Disconnect. The lock holds back
                // the read that this ends until the socket is closed and cleared.
                lock (SystemData.m_msgQueue)
                {
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Disconnect(false);
                    ILog.Debug("Disconnect socket close");
                    Closed();
                }
            }
            catch (SocketException e)
            {
                ILog.Warn("SocketException " + e.Message);
            }
            catch (Exception e)
            {
                ILog.Warn("Exception " + e.Message);
            }

        }


        #endregion


        #region Data


        public delegate void ConnectCallBack(bool bSuccess);
        /// <summary>
        /// Null before the first ConnectServer and after Closed. ReceiveCallback compares each
        /// read's state against this field to spot reads from an earlier socket.
        /// </summary>
        private Socket m_clientSocket = null;
        private ConnectCallBack m_ConnectCBRet = null;
        private static UnitySocket m_unitySocket = null;
        /// <summary>
        /// Reused across connections; ConnectCB and Closed reset its cursors.
        /// </summary>
        private MsgRecvBuffer m_msgBuffer = new MsgRecvBuffer();
        public delegate void CloseCallback();
        /// <summary>
        /// Invoked by every call to Closed, from inside the queue lock.
        /// </summary>
        private CloseCallback m_CloseCallback = null;
        /// <summary>
        /// May be replaced by the host that ConnectServer chooses.
        /// </summary>
        private string m_strServerIP = "";
        private int m_nServerPort = 0;


        #endregion
    }
}
