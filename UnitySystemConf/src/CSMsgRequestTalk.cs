/*
 * Handles chat messages: text talk requests and replies, voice upload and download, and two horn
 * notifications. Requests write their fields in a fixed order and replies read them back in that
 * same order. Text is sent both as a ushort length and as a string, with the length taken from the
 * caller rather than computed. The two horn notices share the CHornInfo layout, and the second
 * adds a union id and name at the end of each entry.
 */
using System;
using System.Text;

//请求聊天
internal class CSMsgRequestTalk : Wrapper
{
    const int MAXCHATCONTENTLEN = 60;

    public byte m_ucType;
    public UInt32 m_uiDstAccID;
    public UInt16 m_usContentLen;
    public string m_szContent;

    public override void Serialize(Packet pack)
    {
        // Fields go out as type, target account, length, then content, and this order must match
        // the reader's layout.
        pack.PutByte(m_ucType);
        pack.PutUInt(m_uiDstAccID);
        pack.PutUShort(m_usContentLen);
        pack.PutString(m_szContent);
    }
    public override void UnSerialize(Packet pack)
    {
        
    }
}
//请求聊天返回
internal class CSMsgResponseTalk : Wrapper
{
    const int MAXCHATCONTENTLEN = 60;
    //成功返回
    public UInt16 m_usResultID;
    public byte m_ucType;
    public UInt32 m_uiDstAccID;
    public UInt16 m_usContentLen;
    public string m_szContent;
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The result is a ushort here, not a byte as in the mail replies, and the echoed fields
        // are read whatever its value.
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_uiDstAccID = pack.GetUInt(); ;
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}
//请求语音聊天
internal class CSMsgRequestUploadVoice : Wrapper
{
    const int MAXVOICECONTENTLEN = 7168;
    public UInt32 m_uiVoiceSize;
    public UInt32 m_uiDstAccID;
    public byte[] m_szVoiceData;
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiDstAccID);
        pack.PutUInt(m_uiVoiceSize);
        // The size is set by the caller, not taken from m_szVoiceData.Length, and the bytes follow
        // it directly.
        pack.PutBytes(m_szVoiceData);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}
//请求语音聊天返回
internal class CSMsgResponseUploadVoice : Wrapper
{
    const int MAXVOICECONTENTLEN = 40960;

    //成功返回
    public UInt32 m_uiVoiceID;
    public UInt32 m_uiDstAccID;
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // The destination is read before the voice id, the reverse of the field declaration order.
        m_uiDstAccID = pack.GetUInt();
        m_uiVoiceID = pack.GetUInt();
    }
}
//下载聊天语音
internal class CSMsgRequestDownloadVoice : Wrapper
{
    public UInt32 m_uiVoiceID;
    public override void Serialize(Packet pack)
    {
        // Only the voice id is sent; the reply below returns the id, the size and the data.
        pack.PutUInt(m_uiVoiceID);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}
//下载聊天语音返回
internal class CSMsgResponseDownloadVoice : Wrapper
{
    const int MAXVOICECONTENTLEN = 40960;
    //成功返回
    public UInt32 m_uiVoiceID;
    public UInt32 m_uiVoiceSize;
    public byte[] m_szVoiceData;
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_szVoiceData = new byte[m_uiVoiceSize];
        m_uiVoiceID = pack.GetUInt();
        m_uiVoiceSize = pack.GetUInt();
        // Sizes above 40960 bytes are rejected: a size of 50000, for example, yields size 0 and an
        // empty array, and no voice bytes are read, so anything after them stays unread.
        if (m_uiVoiceSize > MAXVOICECONTENTLEN)
        {
            m_uiVoiceSize = 0;
            m_szVoiceData = new byte[0];
            return;
        }
        // The array is sized to the received count, so GetBytes is given a buffer of exactly that
        // length.
        m_szVoiceData = new byte[m_uiVoiceSize];
        pack.GetBytes(m_szVoiceData);
    }
}

//小喇叭消息
//通知客户端: 显示小喇叭的个数及小喇叭的信息
internal class CSMsgNotifyHorn : Wrapper
{
    public UInt16 m_usHornNum;
    public CHornInfo[] m_astHornInfo;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usHornNum = pack.GetUShort();
        // The array and all its CHornInfo objects are created before any field is read; a zero
        // count gives an empty array.
        m_astHornInfo = new CHornInfo[m_usHornNum];
        for(int i=0; i<m_usHornNum; ++i)
            m_astHornInfo[i] = new CHornInfo();

        for (UInt16 i = 0; i < m_usHornNum; ++i)
        {
            m_astHornInfo[i].m_ucSrcLvl = pack.GetByte();
            m_astHornInfo[i].m_ucSrcVIP = pack.GetByte();
            m_astHornInfo[i].m_ucFlag1 = pack.GetByte();
            m_astHornInfo[i].m_ucFlag2 = pack.GetByte();
            m_astHornInfo[i].m_uiTalkID = pack.GetUInt();
            m_astHornInfo[i].m_uiSrcAccountID = pack.GetUInt();
            m_astHornInfo[i].m_szSrcName = pack.GetString();
            m_astHornInfo[i].m_usContentLen = pack.GetUShort();
            m_astHornInfo[i].m_szContent = pack.GetString();
        }
    }
}

//小喇叭消息2
//通知客户端: 显示小喇叭的个数及小喇叭的信息
//带工会信息
internal class CSMsgNotifyHorn2 : Wrapper
{
    public UInt16 m_usHornNum;
    public CHornInfo[] m_astHornInfo;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_usHornNum = pack.GetUShort();
        m_astHornInfo = new CHornInfo[m_usHornNum];
        for (int i = 0; i < m_usHornNum; ++i)
            m_astHornInfo[i] = new CHornInfo();

        for (UInt16 i = 0; i < m_usHornNum; ++i)
        {
            m_astHornInfo[i].m_ucSrcLvl = pack.GetByte();
            m_astHornInfo[i].m_ucSrcVIP = pack.GetByte();
            m_astHornInfo[i].m_ucFlag1 = pack.GetByte();
            m_astHornInfo[i].m_ucFlag2 = pack.GetByte();
            m_astHornInfo[i].m_uiTalkID = pack.GetUInt();
            m_astHornInfo[i].m_uiSrcAccountID = pack.GetUInt();
            m_astHornInfo[i].m_szSrcName = pack.GetString();
            m_astHornInfo[i].m_usContentLen = pack.GetUShort();
            m_astHornInfo[i].m_szContent = pack.GetString();
            // These two fields are the only difference from CSMsgNotifyHorn, so the two messages
            // cannot be decoded with each other's layout.
            m_astHornInfo[i].m_uiUnionID = pack.GetUInt();
            m_astHornInfo[i].m_unionName = pack.GetString();
        }
    }
}    
