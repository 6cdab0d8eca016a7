/*
 * Defines the friend-system messages as classes that read or write their fields on a Packet in a
 * fixed order, plus a helper that fills placeholders in configured text. Request classes only
 * write an account ID, chat text, search text or a list of IDs, and leave UnSerialize empty. Most
 * response and notify classes only read, often building nested records such as
 * AddFriendsInfoClient, FriendAccBaseData or ChatMsgClient one after another from the same packet.
 * Lists arrive as a ushort count followed by that many records, so each read must consume exactly
 * what its writer produced or every later field shifts. Offline chat history also has a local
 * format, written by SerializeLocal and read back by UnSerialize with beMsg false.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One add-friend application entry: the same profile fields as FriendAccBaseData but without the
/// offline timestamp.
/// </summary>
public class AddFriendsInfoClient
{
    public uint m_uiAccountID; //ID
    public string m_szName;
    public byte m_ucLevel;
    public uint m_uiVipExp;       // Vip  (vip )
    public byte m_ucHeadID;
    public byte m_ucFrameID;

    public AddFriendsInfoClient()
    {

    }

    /// <summary>
    /// Reads in the exact order the server writes; reordering these lines misaligns every later
    /// field of the enclosing message, such as the following entries of CCSMsgResAddFriendsList.
    /// </summary>
    public void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szName = pack.GetString();
        m_ucLevel = pack.GetByte();
        m_uiVipExp = pack.GetUInt();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
    }	
       
}

public class CCSMsgResAddFriendsList : Wrapper
{
    public List<AddFriendsInfoClient> m_vecAddFriendsInfo = new List<AddFriendsInfoClient>();
    public CCSMsgResAddFriendsList() { }

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Reads a ushort count, then that many entries back to back; a count of 0 adds nothing.
    /// Entries are appended without clearing, so unserializing twice into one instance keeps the
    /// earlier entries.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        ushort num = pack.GetUShort();
        for (int i = 0; i < num; i++)
        {
            AddFriendsInfoClient stAddFriendsInfo = new AddFriendsInfoClient();
            stAddFriendsInfo.UnSerialize(pack);
            m_vecAddFriendsInfo.Add(stAddFriendsInfo);
        }
    }
}

public class CCSMsgNtfAddFriendApply : Wrapper
{
    public AddFriendsInfoClient m_addFriendsInfo = new AddFriendsInfoClient();
    public CCSMsgNtfAddFriendApply() { }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // Replaces the record instead of refilling it, so any reference taken from an earlier read
        // keeps its old values.
        m_addFriendsInfo = new AddFriendsInfoClient();
        m_addFriendsInfo.UnSerialize(pack);
    }
}

public class C2SMsgReqAcceptAddFriend : Wrapper
{
    public uint m_uiAccountID;     // ID
    public C2SMsgReqAcceptAddFriend() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CCSMsgResAcceptAddFriend
{
    public byte m_ucRes;
    public FriendAccDataClient m_friendData;
    public CCSMsgResAcceptAddFriend() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        // The result byte comes first, then a full FriendAccDataClient record, which is read
        // whatever the result value is.
        m_ucRes = pack.GetByte();
        m_friendData = new FriendAccDataClient();
        m_friendData.UnSerialize(pack);
    }
} 

public class CCSMsgNtfAcceptAddFriend
{
    public FriendAccDataClient m_friendData;
    public CCSMsgNtfAcceptAddFriend() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        m_friendData = new FriendAccDataClient();
        m_friendData.UnSerialize(pack);
    }
}

public class CCSMsgReqDenyAddFriend : Wrapper
{
    public uint m_uiAccountID;
    public CCSMsgReqDenyAddFriend() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class CCSMsgResDenyAddFriend
{
    public byte m_ucRes;
    public uint m_uiAccountID;
    public CCSMsgResDenyAddFriend() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        // Result code first, then the account ID the reply refers to.
        m_ucRes = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
    }

}

public class C2SMsgReqDeleteFriend : Wrapper
{
    public uint m_uiAccountID;
    public C2SMsgReqDeleteFriend() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {

    }  
}

public class S2CMsgResDeleteFriend : Wrapper
{
    public byte m_ucRes;
    public uint m_uiAccountID;
    public S2CMsgResDeleteFriend() { }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
    }

}

public class S2CMsgNtfDeleteFriend : Wrapper
{
    public uint m_uiAccountID;
    public S2CMsgNtfDeleteFriend() { }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
    }
}

public class C2SMsgReqOfflineFriendMsg : Wrapper
{
    public uint m_uiAccountID;
    public C2SMsgReqOfflineFriendMsg() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

/// <summary>
/// A chat line with text, timestamp and source byte; the server format carries only text and
/// timestamp, while the local format also stores the source byte.
/// </summary>
public class ChatMsgClient
{
    public string m_szChatMsg;
    public uint m_uiTimeStamp;
    public byte m_ucChatFrom;

    /// <summary>
    /// Server format: the source is not read from the packet but taken from the caller, defaulting
    /// to 0; CCSMsgResOfflineFriendMsg passes eCHAT_TYPE.M_Friend here.
    /// </summary>
    public void UnSerialize(Packet pack, byte ucChatFrom = 0) //just for friend
    {
        m_szChatMsg = pack.GetString();
        m_uiTimeStamp = pack.GetUInt();
        m_ucChatFrom = ucChatFrom;
    }

    /// <summary>
    /// Local format writes text, timestamp and the stored m_ucChatFrom, in the order
    /// UnSerializeLocal reads them back.
    /// </summary>
    public void SerializeLocal(Packet pack, byte ucChatFrom = 0)
    {
        pack.PutString(m_szChatMsg);
        pack.PutUInt(m_uiTimeStamp);
        pack.PutByte(m_ucChatFrom);
    }

    public void UnSerializeLocal(Packet pack)
    {
        m_szChatMsg = pack.GetString();
        m_uiTimeStamp = pack.GetUInt();
        m_ucChatFrom = pack.GetByte();
    }
}

/// <summary>
/// Profile of a friend sent with chat and offline messages, and also written into locally stored
/// offline history.
/// </summary>
public class FriendAccBaseData
{
    public uint m_uiAccountID; //ID
    public string m_szName;
    public byte m_ucLevel;
    public uint m_uiVipExp;       // VIP /(    VIP )
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public uint m_uiOfflineTimeStamp;

    public FriendAccBaseData() { }
    /// <summary>
    /// Writes the fields in the same order UnSerialize reads them;
    /// CCSMsgResOfflineFriendMsg.SerializeLocal calls it first when storing offline history.
    /// </summary>
    public void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
        pack.PutStringNoZeroEnd(m_szName);
        pack.PutByte(m_ucLevel);
        pack.PutUInt(m_uiVipExp);
        pack.PutByte(m_ucHeadID);
        pack.PutByte(m_ucFrameID);
        pack.PutUInt(m_uiOfflineTimeStamp);
    }

    public void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_szName = pack.GetString();
        // The name goes through CLanguage.getLanStr right after reading, so m_szName holds the
        // converted text, not the raw packet string.
        m_szName = CLanguage.getLanStr(m_szName);
        m_ucLevel = pack.GetByte();
        m_uiVipExp = pack.GetUInt();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_uiOfflineTimeStamp = pack.GetUInt();
    }

}

/// <summary>
/// Offline messages from one friend: the friend's profile, then a ushort count and that many chat
/// lines.
/// </summary>
public class CCSMsgResOfflineFriendMsg
{
    public List<ChatMsgClient> m_vecOfflineMsgs = new List<ChatMsgClient>();
    public FriendAccBaseData m_friendBaseData = new FriendAccBaseData();
    public CCSMsgResOfflineFriendMsg() { }

    /// <summary>
    /// Writes the local format: profile, count, then each line through SerializeLocal. The count is
    /// cast to ushort, so the reader sees the same count only while the list holds at most 65535
    /// lines.
    /// </summary>
    public void SerializeLocal(Packet pack)
    {
        m_friendBaseData.Serialize(pack);
        pack.PutUShort((ushort)m_vecOfflineMsgs.Count);
        for (int i = 0; i < m_vecOfflineMsgs.Count; i++)
        {
            m_vecOfflineMsgs[i].SerializeLocal(pack);
        }
    }

    /// <summary>
    /// beMsg selects the layout of each chat line: true reads server lines with the source set to
    /// the friend chat type, false reads lines stored by SerializeLocal with their own source byte.
    /// Both profile and list are replaced rather than appended to.
    /// </summary>
    public void UnSerialize(Packet pack, bool beMsg = true)
    {
        m_friendBaseData = new FriendAccBaseData();
        m_friendBaseData.UnSerialize(pack);
        m_vecOfflineMsgs = new List<ChatMsgClient>();
        ushort num = pack.GetUShort();
        for (int i = 0; i < num; i++)
        {
            ChatMsgClient stMsgServer = new ChatMsgClient();
            // 服务器下的聊天记录封装在此处 自己的对离线的好友
            if (beMsg)
                stMsgServer.UnSerialize(pack, (byte)eCHAT_TYPE.M_Friend);
            else  //本地存储的离线
            {
                stMsgServer.UnSerializeLocal(pack);
            }
            m_vecOfflineMsgs.Add(stMsgServer);
        }
    }

}

public class CCSMsgReqSendMsgToFriend : Wrapper
{
    public uint m_uiAccountID;
    public string m_szChatMsg;
    public CCSMsgReqSendMsgToFriend() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
        pack.PutString(m_szChatMsg);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// Serialize and UnSerialize use the same order (result, account ID, text), so a reply written here
/// reads back unchanged.
/// </summary>
public class CCSMsgResSendMsgToFriend 
{
    public byte m_ucRes;
    public uint m_uiAccountID;
    public string m_szChatMsg;
    public CCSMsgResSendMsgToFriend() { }

    public void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRes);
        pack.PutUInt(m_uiAccountID);
        pack.PutString(m_szChatMsg);
    }

    public void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
        m_szChatMsg = pack.GetString();
    }
}

public class CCSMsgNtfRecvMsgFromFriend 
{
    public string m_szChatMsg;
    public FriendAccBaseData m_friendBaseData = new FriendAccBaseData();
    public CCSMsgNtfRecvMsgFromFriend() { }

    public void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// The profile precedes the chat text in the packet.
    /// </summary>
    public void UnSerialize(Packet pack)
    {
        m_friendBaseData = new FriendAccBaseData();
        m_friendBaseData.UnSerialize(pack);
        m_szChatMsg = pack.GetString();
    }

}


public class CCSMsgReqLastTalkFriendsSt : Wrapper
{
    public List<uint> m_vecTalkAccs = new List<uint>();
    public CCSMsgReqLastTalkFriendsSt() { }

    /// <summary>
    /// Writes a ushort count, then each account ID; an empty list writes only a zero count.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutUShort((ushort)m_vecTalkAccs.Count);
        foreach(uint temp in m_vecTalkAccs)
        {
            pack.PutUInt(temp);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// An account ID and its offline time, read in that order as one entry of
/// CCSMsgResLastTalkFriendsSt.
/// </summary>
public class LastTalkAccSt
{
    public uint m_uiAccountID;
    public uint m_uiOfflineTime;

    public LastTalkAccSt() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
        m_uiOfflineTime = pack.GetUInt();
    }
}

public class CCSMsgResLastTalkFriendsSt
{
    public List<LastTalkAccSt> m_vecLastTalkAccSt = new List<LastTalkAccSt>();
    public CCSMsgResLastTalkFriendsSt() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        // Count-prefixed list like the others; entries are appended to whatever the list already
        // holds.
        ushort usSize = pack.GetUShort();
        for (ushort usIndex = 0; usIndex < usSize; ++usIndex)
        {
            LastTalkAccSt stLastTalkAccSt = new LastTalkAccSt();
            stLastTalkAccSt.UnSerialize(pack);
            m_vecLastTalkAccSt.Add(stLastTalkAccSt);
        }
    }

}

public class CCSMsgReqSearchFriendInfo : Wrapper
{
    public string m_strSearch;
    public CCSMsgReqSearchFriendInfo() { }

    public override void Serialize(Packet pack)
    {
        pack.PutString(m_strSearch);
    }

    public override void UnSerialize(Packet pack)
    {
    } 
}


public class CCSMsgResSearchFriendInfo
{
    public List<FriendAccDataClient> m_vecFriendsInfoList = new List<FriendAccDataClient>();
    public CCSMsgResSearchFriendInfo() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        // Each search result is a full FriendAccDataClient read in sequence after the ushort
        // count; a count of 0 adds nothing.
        ushort usSize = pack.GetUShort();
        for (ushort usIndex = 0; usIndex < usSize; ++usIndex)
        {
            FriendAccDataClient stFriendAccDataClient = new FriendAccDataClient();
            stFriendAccDataClient.UnSerialize(pack);
            m_vecFriendsInfoList.Add(stFriendAccDataClient);
        }
    }
}

//哥们体力相关===================================

public class C2SReqSendFriendFatigue : Wrapper
{
    public uint m_uiAccountID;
    public C2SReqSendFriendFatigue() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}


public class S2CResSendFriendFatigue 
{
    public byte m_ucRes;
    public uint m_uiAccountID;
    public S2CResSendFriendFatigue() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        // Result byte, then the friend's account ID: the same shape as the delete-friend response.
        m_ucRes = pack.GetByte();
        m_uiAccountID = pack.GetUInt();
    }
}

public class S2CNtfFriendSendFatigue 
{
    public uint m_uiAccountID;
    public S2CNtfFriendSendFatigue() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        m_uiAccountID = pack.GetUInt();
    }
}

public class C2SReqGetFriendFatigue : Wrapper
{
    public uint m_uiAccountID;
    public C2SReqGetFriendFatigue() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}


public class S2CResGetFriendFatigue 
{
    public byte m_ucRes;
    public uint m_uiAccountID;
    public S2CResGetFriendFatigue() { }

    public void Serialize(Packet pack)
    {

    }

    public void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
        m_uiAccountID = pack.GetUInt();

    }
}

/// <summary>
/// Builds display text by splitting a configured template on caller-given separators and placing
/// values between the pieces.
/// </summary>
public class ParsedString
{
    public ParsedString()
    {
    }

    static string[] Split(string[] _split, string _original)
    {
        // Looks up the attribute-name entry for _original and splits its m_Name;
        // StringSplitOptions.None keeps empty pieces, so a separator at the start or end still
        // yields a piece and the indexes stay aligned.
        CData_AttributeName_Element data_AttributeName = DataHelper.GetValue_ByIndex_AttributeName(_original);
        return data_AttributeName.m_Name.Split(_split, System.StringSplitOptions.None);
    }

    static string[] Split2(string[] _split, int _relationID, int _relationLv)
    {
        // Same as Split, but the template is the relationship text chosen by relation ID and
        // level.
        CData_RelationShip_Element data_RelationShip = CData_RelationShip.GetInstance().
            GetValue_ByRelationIDAndRelationLv(_relationID, _relationLv);
        return data_RelationShip.m_RelationInfo.Split(_split, System.StringSplitOptions.None);
    }
    //---------------
    public static string OneValue(string _original, string[] _split, string _value)
    {
        // Needs at least two pieces: with separator "#", the template "Gain # gold" splits into
        // "Gain " and " gold", and _value "5" gives "Gain 5 gold". Pieces beyond the second are
        // dropped.
        string[] _s = Split(_split, _original);
        return _s[0] + _value + _s[1];
    }

    public static string TwoValue(string _original, string[] _split, string _value1, string _value2)
    {
        // Needs at least three pieces, and ThreeValue needs four; with fewer, indexing throws
        // IndexOutOfRangeException.
        string[] _s = Split(_split, _original);
        return _s[0] + _value1 + _s[1] + _value2 + _s[2];
    }

    public static string ThreeValue(string _original, string[] _split, string _value1, string _value2, string _value3)
    {
        string[] _s = Split(_split, _original);
        return _s[0] + _value1 + _s[1] + _value2 + _s[2] + _value3 + _s[3];
    }

    /// <summary>
    /// Alternates template pieces with every entry of _values, giving s0+v0+s1+v1+s2..., so the
    /// template needs Length+1 pieces.
    /// </summary>
    public static string Values2(int _relationID, int _relationLv, string[] _split, string[] _values)
    {
        string[] _s = Split2(_split, _relationID, _relationLv);
        string _str = _s[0];
        for (int i = 0; i < _values.Length; i++)
        {
            // For values "a","b" and pieces "x","y","z" the string grows "x", then "xay", then
            // "xaybz".
            _str += _values[i] + _s[i + 1];
        }
        return _str;
    }

}
