using UnityEngine;

// 喇叭消息
class CHornInfo : Wrapper
{
    public byte m_ucSrcLvl;                        // 来源等级
    public byte m_ucSrcVIP;                        // 来源VIP等级
    public byte m_ucFlag1;                         // 标记1
    public byte m_ucFlag2;                         // 标记2
    public uint m_uiTalkID;                        // 聊天ID 0为gm等系统
    public uint m_uiSrcAccountID;                  // 来源账号ID
    public string m_szSrcName;                     // 来源昵称
    public ushort m_usContentLen;                  // 内容长度
    public string m_szContent;                     // 内容
    public uint m_uiUnionID;
    public string m_unionName;

    public CHornInfo()
    {

    }

    //序列化
    //打包数据
    public override void Serialize(Packet pack)
    {
         //不需要发送给服务器
    }

    //反序列化
    //解包数据
    public override void UnSerialize(Packet pack)
    {
    }
}
