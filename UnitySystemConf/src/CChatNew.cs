/*
 * Builds chat text and sends chat messages through one lazily created shared instance. Names and
 * channel labels are wrapped in colour markup of the form "[colour]text[-]", with colours and
 * labels taken from configuration tables. SendMsgWithString packs a channel type, destination and
 * UTF-8 content into a talk request and passes it to the server call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

class CChatNew
{
    public static CChatNew _ChatNew;

    /// <summary>
    /// Message lists per channel type and per numeric key; nothing in the code here adds to them.
    /// </summary>
    public Dictionary<ChatInfoType, List<ChatInfo>> chatInfoMap = new Dictionary<ChatInfoType, List<ChatInfo>>();
    public Dictionary<uint, List<ChatInfo>> chatInfoPrivateMap = new Dictionary<uint, List<ChatInfo>>();

    public CChatNew()
    {
    }

    /// <summary>
    /// Creates the instance on first call and returns the same one afterwards.
    /// </summary>
    public static CChatNew Instance()
    {
        if (null == _ChatNew)
        {
            _ChatNew = new CChatNew();
        }

        return _ChatNew;
    }

    /// <summary>
    /// "Bob" becomes "[66cbff][Bob]: [-]", a coloured bracketed name followed by a colon.
    /// </summary>
    public string GetPlayerName(string strName)
    {
        return "[66cbff][" + CTools.Instance().GetStrTextTrim(strName) + "]: [-]";
    }

    public string GetChatChannelName(ChatInfoType ct, int nServerID = 0)
    {
        // A server ID of 0 means the server currently chosen on the login panel.
        if (nServerID == 0)
        {
            nServerID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        }

        string strColor = String.Empty;
        string strName = String.Empty;
        switch (ct)
        {
            case ChatInfoType.PrivateChat:
                strColor = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniPrivate").m_Value;
                strName = CData_AttributeName.GetInstance().GetValue_ByIndex("chatsiliao").m_Name;
                break;
            case ChatInfoType.Armychat:
                strColor = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniUnion").m_Value;
                strName = CData_AttributeName.GetInstance().GetValue_ByIndex("chatjuntuan").m_Name;
                break;
            case ChatInfoType.WorldChat:
                strColor = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniWorld").m_Value;

                // World chat is labelled with the server name's text up to its first space.
                string serverName = Mgr.Instance.initServer.serverConfig.GetServerNameByID(nServerID);
                string[] strValue = serverName.Split(new char[] {' '});
                strName = strValue[0];
                break;
            default:
                strName = CData_AttributeName.GetInstance().GetValue_ByIndex("chatsystem").m_Name;
                break;
        }

        // For world chat with colour "ff0000" and server name "S1 East", the result is
        // "[ff0000]S1[-]".
        return "[" + strColor + "]" + strName + "[-]";
    }

    public void SendMsgWithString(ChatInfoType cs, string str,uint iDstServerID=0,uint uiDstAccID=0)
    {
        CCSMsgRequestKTalk msg = new CCSMsgRequestKTalk();
        // The channel enum is sent as a single byte.
        msg.m_ucType = (byte)cs;
        msg.m_iDstServerID = iDstServerID;
        msg.m_uiDstAccID = uiDstAccID;
        string szContent = str;
        byte[] content = System.Text.Encoding.UTF8.GetBytes(szContent);
        // The length is the UTF-8 byte count, not the character count; "你好" gives 6, and counts
        // above 65535 wrap in the ushort cast.
        ushort Lenth = (ushort)System.Text.Encoding.UTF8.GetByteCount(szContent);
        msg.m_usContentLen = Lenth;
        msg.m_szContent = System.Text.Encoding.UTF8.GetString(content);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_KTALK, new object[] { msg });
    }
}
