/*
 * Keeps each friend's chat history in memory, keyed by account ID, and stores it through JsonMgr
 * under FriendChat plus the current user's uID. Init reads that record back: the stored JSON byte
 * array becomes a Packet, which UnSerializeLocal decodes. Every add or delete path updates the
 * dictionary and then calls SaveMsgToLocal, which may evict and trim, serializes into a Packet and
 * writes the bytes back as JSON. Clear empties only memory; the stored record stays until the next
 * save.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CFriendChatSystem
{
    public static CFriendChatSystem Instance = new CFriendChatSystem();

    /// <summary>
    /// Each value holds the friend's base data and a message list kept in arrival order, so the
    /// last element is the newest.
    /// </summary>
    public Dictionary<uint, CCSMsgResOfflineFriendMsg> m_friendMsg = new Dictionary<uint, CCSMsgResOfflineFriendMsg>();

    public void Init()
    {
        JsonMgr.Init();
        InitHistoryChat();
    }

    public void Clear()
    {
        m_friendMsg.Clear();
    }

    public void SerializeLocal(Packet pack)
    {
        // The ushort count prefix is what UnSerializeLocal reads back to know how many entries
        // follow.
        pack.PutUShort((ushort)m_friendMsg.Count);//好友聊天记录
        foreach (var item in m_friendMsg)
        {
            item.Value.SerializeLocal(pack);
        }
    }

    public void UnSerializeLocal(Packet pack)
    {
        var num = pack.GetUShort();
        for (int i = 0; i < num; ++i)
        {
            var item = new CCSMsgResOfflineFriendMsg();
            item.UnSerialize(pack, false);
            // If the stored data holds the same account ID twice, the later entry replaces the
            // earlier one.
            var id = item.m_friendBaseData.m_uiAccountID;
            if (m_friendMsg.ContainsKey(id))
            {
                m_friendMsg[id] = item;
            }
            else
            {
                m_friendMsg.Add(id, item);
            }
        }
    }

    public void AddNewMsgOffLine(CCSMsgResOfflineFriendMsg msg)
    {
        uint userId = msg.m_friendBaseData.m_uiAccountID;
        if (!m_friendMsg.ContainsKey(userId))
        {
            // The incoming object itself is stored, so later messages for this friend are appended
            // to its list.
            m_friendMsg.Add(userId, msg);
        }
        else
        {

            // Base data is refreshed and the new messages are appended at the end. This keeps the
            // newest message last, which the eviction in SaveMsgToLocal relies on.
            m_friendMsg[userId].m_friendBaseData = msg.m_friendBaseData;
            List<ChatMsgClient> list= m_friendMsg[userId].m_vecOfflineMsgs;
            for (int i = 0; i < msg.m_vecOfflineMsgs.Count; i++)
            {
                list.Add(msg.m_vecOfflineMsgs[i]);
            }
        }
        //主动存储
        SaveMsgToLocal();
    }


    public void AddNewMsgMine(CCSMsgResSendMsgToFriend msg, FriendAccBaseData friendBaseData)
    {
        ChatMsgClient chatMsg = new ChatMsgClient();
        chatMsg.m_szChatMsg = msg.m_szChatMsg;
        // The timestamp is the server time when the message is recorded here, not a value taken
        // from the response.
        chatMsg.m_uiTimeStamp = CTools.Instance().GetSeverTime();
        // A value of 0 marks a message sent by this player; received ones use 1.
        chatMsg.m_ucChatFrom = 0; //自己的消息
        uint userId = msg.m_uiAccountID;
        if (!m_friendMsg.ContainsKey(userId))
        {
            CCSMsgResOfflineFriendMsg msg1 = new CCSMsgResOfflineFriendMsg();
            msg1.m_friendBaseData = friendBaseData;
            msg1.m_vecOfflineMsgs.Add(chatMsg);
            m_friendMsg.Add(userId, msg1);
        }
        else
        {
            m_friendMsg[userId].m_friendBaseData = friendBaseData;
            m_friendMsg[userId].m_vecOfflineMsgs.Add(chatMsg);
        }
        //主动存储
        SaveMsgToLocal();
    }

    public void AddNewMsgOppo(CCSMsgNtfRecvMsgFromFriend msg)
    {
        ChatMsgClient chatMsg = new ChatMsgClient();
        chatMsg.m_szChatMsg = msg.m_szChatMsg;
        chatMsg.m_uiTimeStamp = CTools.Instance().GetSeverTime();
        chatMsg.m_ucChatFrom = 1;  //对方的消息
        uint userId = msg.m_friendBaseData.m_uiAccountID;
        if (!m_friendMsg.ContainsKey(userId))
        {
            CCSMsgResOfflineFriendMsg msg1 = new CCSMsgResOfflineFriendMsg();
            msg1.m_friendBaseData = msg.m_friendBaseData;
            msg1.m_vecOfflineMsgs.Add(chatMsg);
            m_friendMsg.Add(userId, msg1);
        }
        else
        {
            m_friendMsg[userId].m_friendBaseData = msg.m_friendBaseData;
            m_friendMsg[userId].m_vecOfflineMsgs.Add(chatMsg);
        }
        //主动存储
        SaveMsgToLocal();
    }

    //删除好友
    public void DeleteFriend(uint accId)
    {
        if (m_friendMsg.ContainsKey(accId))
        {
            m_friendMsg.Remove(accId);
        }
        //主动存储
        SaveMsgToLocal();
    }


    public CCSMsgResOfflineFriendMsg GetHistoryChat(uint accId)
    {
        if (m_friendMsg.ContainsKey(accId))
        {
            return m_friendMsg[accId];
        }
        // An unknown ID gets a fresh empty object that is not added to the dictionary, so changes
        // made to it are not kept.
        return new CCSMsgResOfflineFriendMsg();
    }

    private void InitHistoryChat()
    {
        LitJson.JsonData jsonData = JsonMgr.GetJsonData(JsonHashIDs.FriendChat + UnitySystemConf.SystemData.uID);
        if (jsonData != null)
        {
            // The "value" field holds the JSON byte array written by SaveMsgToLocal.
            string data = jsonData["value"].ToString();
            byte[] bytes = LitJson.JsonMapper.ToObject<byte[]>(data);
            Packet pack = new Packet(bytes);
            UnSerializeLocal(pack);
        }
    }

    //本地存储聊天记录
    private void SaveMsgToLocal()
    {
        if (m_friendMsg.Count > 50)
        {
            // Once more than 50 conversations are stored, the one whose last message is oldest is
            // dropped. Dictionary order is no guide: a new entry takes the slot a removed one freed.
            uint userId = 0;
            // Starting at the maximum means the first entry is always taken as the first
            // candidate. An empty conversation counts as time 0, so it goes first. For example,
            // with last stamps of 500, 300 and one empty list, the empty one is removed.
            uint lastTime = uint.MaxValue;
            foreach (var item in m_friendMsg)
            {
                List<ChatMsgClient> msgs = item.Value.m_vecOfflineMsgs;
                uint time = msgs.Count > 0 ? msgs[msgs.Count - 1].m_uiTimeStamp : 0;
                if (time < lastTime)
                {
                    lastTime = time;
                    userId = item.Key;
                }
            }
            // Only one conversation is removed per save, so the count drops back to 50 when adds
            // arrive one at a time.
            m_friendMsg.Remove(userId);
            foreach (var item in m_friendMsg)
            {
                // Trimming runs only when the conversation count went over 50. It keeps the last
                // 50 messages, which are the latest appended, so the oldest ones go. For
                // example, 60 messages become messages 10 to 59.
                if (item.Value.m_vecOfflineMsgs.Count > 50)
                {
                    List<ChatMsgClient> keptMsgs=new List<ChatMsgClient>();
                    for (int i = item.Value.m_vecOfflineMsgs.Count - 50; i < item.Value.m_vecOfflineMsgs.Count; i++)
                    {
                        keptMsgs.Add(item.Value.m_vecOfflineMsgs[i]);
                    }
                    item.Value.m_vecOfflineMsgs = keptMsgs;
                }
               
            }
        }
        // The 1 MB buffer is scratch space. Only the first Position bytes that were actually
        // written are copied out below.
        Packet pack = new Packet(1 * 1024 * 1024);     //申请的流的大小不能完全确定、可能会很大，这里不过生成多大的pack
        SerializeLocal(pack);
        byte[] bytes = new byte[pack.Position];
        System.Array.Copy(pack.Buffer, bytes, pack.Position);
        // The byte array is stored as a JSON array, which InitHistoryChat turns back into bytes.
        string chatMsg = LitJson.JsonMapper.ToJson(bytes);
        JsonData data = JsonMgr.StringToJsonData(chatMsg);
        JsonMgr.SetJsonData(JsonHashIDs.FriendChat + UnitySystemConf.SystemData.uID, data);
    }

}
