/*
 * Holds one chat message read from a network Packet. Each Serialize method reads one section with
 * sequential Get calls, so the caller picks the sections a message carries and calls them in the
 * packet's order. None of these methods sets type, server ID, time or the voice flag.
 */
using System;
using System.Text;

/// <summary>
/// 聊天的消息对象
/// </summary>
public class ChatInfo
{
    //聊天类型 0：世界聊天 1：私聊 2:战盟聊天 3军团聊天 4:公告传闻 5:邮件 6:黑名单 7:屏蔽列表
    public byte type;

    public UInt32 m_iSrcServerID;           //发送者的ServerID
    public byte m_ucSrcLvl;                 //发送者的等级
    public byte m_ucSrcVIP;                 //发送者的VIP等级
    public byte m_ucFlag1;                  //发送者的自定义标记1
    public byte m_ucFlag2;                  //发送者的自定义标记2
    public UInt32 m_uiTalkID;               //对话ID
    public UInt32 m_uiSrcAccountID;         //发送者的账号ID
    public string m_szSrcName;              //发送者的名字
    public ushort m_usContentLen;           //消息的长度
    public string m_szContent;              //消息内容
    public string m_Time;                   // 消息发出的时间
    public byte m_ucIsVoice;                //是否是声音 0 否 1 是
    public UInt32 m_uiUnionID;              //联盟的ID
    public string m_unionName;              //联盟的名字

    public void Serialize_1(Packet pack)
    {
        // Reads four single bytes in order: level, VIP level, then the two flags.
        m_ucSrcLvl = pack.GetByte();
        m_ucSrcVIP = pack.GetByte();
        m_ucFlag1 = pack.GetByte();
        m_ucFlag2 = pack.GetByte();
    }
    public void Serialize(Packet pack)
    {
        m_uiTalkID = pack.GetUInt();
        m_uiSrcAccountID = pack.GetUInt();
        m_szSrcName = pack.GetString();
    }

    public void Serialize_Text(Packet pack)
    {
        // The length is read as its own field, and the content string is then read separately by
        // GetString.
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
    public void Serialize_Union(Packet pack)
    {
        m_uiUnionID = pack.GetUInt();
        m_unionName = pack.GetString();
    }
   
}
