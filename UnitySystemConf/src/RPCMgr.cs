/*
 * Sends server calls: CallServer builds a packet from a message code and arguments, then sends it
 * with whatever callback was last assigned through MsgCallback. The manager also exposes remote
 * and client interface implementations created with it.
 */
using UnityEngine;


class RPCMgr 
{
    /// <summary>
    /// 委托
    /// </summary>
    public delegate void VoidDelegate();

    #region 连接服务器通讯

    private OnMsgRetCallback m_onMsgCallback = null;
    public OnMsgRetCallback MsgCallback
    {
        set { m_onMsgCallback = value; }
    }

    public void CallServer(short code, object[] args)
    {
        Packet packet = PackUtil.CreatePacket(code, args);
        UnitySystemConf.GameBaseAll.SendData((MessageKind)code, packet, m_onMsgCallback);
    }

    #endregion

	AppInterface _appImpl = new AppImpl();
	public AppInterface Remote
	{
		get { return _appImpl; }
	}

	ClientInterface _clientImpl = new ClientImpl();
	public ClientInterface Client
	{
		get { return _clientImpl; }
	}
}
