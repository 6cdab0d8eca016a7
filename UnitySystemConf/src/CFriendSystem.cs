/*
 * Client-side friend logic that sits between server messages and the friend UI. Each Send method
 * wraps one request object in a one-element argument array and passes it to AppInvoker.CallServer.
 * Each Receive handler unpacks a reply or notification, then updates one of three shared lists:
 * friends, recommended or searched players, and pending friend requests. Chat text goes to
 * CFriendChatSystem, and the friend dialog or main-city red point is refreshed only if that panel
 * is active. CRedPointSystem reads these same lists, so any flag changed here also changes
 * red-point state. Handlers that check m_ucRes change nothing unless the reply is ERROR_SUCCESS.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 好友系统
/// </summary>
public class CFriendSystem
{
    /// <summary>
    /// Shared instance that every handler and CRedPointSystem use. Because the field is public and
    /// not readonly, assigning a new instance would leave the other systems with different lists.
    /// </summary>
    public static CFriendSystem Instance = new CFriendSystem();
    /// <summary>
    /// Handlers update entries in this list in place: profile fields, the new-message and offline
    /// flags, and stamina state. BeRedByFriendList scans those flags for the red point. Only the
    /// friend-list reply replaces the whole list.
    /// </summary>
    public List<FriendAccDataClient> m_vecPlayerFriendsList = new List<FriendAccDataClient>();//好友  
    /// <summary>
    /// Filled by either the recommendation reply or the search reply. A successful add request or
    /// an accept notification removes the first entry with a matching id.
    /// </summary>
    public List<FriendAccDataClient> m_recomFriendsList = new List<FriendAccDataClient>();//推荐给自己的好友
    /// <summary>
    /// Any entry in this list raises the add-friend red point. The accept, deny and
    /// accept-notification handlers remove matching entries by account id.
    /// </summary>
    public List<AddFriendsInfoClient> m_addFriendsList = new List<AddFriendsInfoClient>();//请求添加自己为好友
    /// <summary>
    /// Default cap of 50 is used when the "FriendMax" parameter is missing. A failed TryParse sets
    /// MaxFriendCount to 0.
    /// </summary>
    public int MaxFriendCount = 50;

    /// <summary>
    /// Loads the friend cap from config, resets the lists, then sends the three initial requests.
    /// The server replies fill the lists later through their Receive handlers.
    /// </summary>
    public void Init()
    {
        CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("FriendMax");
        if (!value.GetError())
        {
            // TryParse writes straight into the field. For example, a config value of "80" sets
            // the cap to 80.
            Int32.TryParse(value.m_Value, out MaxFriendCount);
        }
        // Lists are cleared before the three requests go out, so data left from an earlier session
        // cannot mix with the replies.
        Clear();
        SendMsgGetFriendList();
        SendMsgRecomNewFriends();
        SendMsgAddFriendsList();
    }

    public void Clear()
    {
        m_vecPlayerFriendsList.Clear();
        m_recomFriendsList.Clear();
        m_addFriendsList.Clear();
    }

    #region 获取玩家好友
    /// <summary>
    /// 获取玩家好友
    /// </summary>
    public void SendMsgGetFriendList()
    {
        C2SReqFriendsList req = new C2SReqFriendsList();
        object[] args1 = new object[]
        {
            req
        };
        // Every request follows this pattern: the message kind id picks the server handler, and
        // the request object is passed as the only element of the argument array.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FRIENDS_LIST, args1);
    }

    public void ReceiveMsgFriendList(Packet pack)
    {
        CCSMsgResFriendsList req = new CCSMsgResFriendsList();
        req.UnSerialize(pack);
        // The list is replaced by reference, not merged. Flags set earlier on old entries, such as
        // m_bNewMsg, are lost, and any code still holding the old list keeps seeing it.
        m_vecPlayerFriendsList = req.m_vecPlayerFriendsList;//玩家好友
        // Chat history loads only after the friend list arrives, so it starts once per friend-list
        // reply. UnSerializeLocal overwrites existing entries with the same id, which avoids
        // duplicates.
        CFriendChatSystem.Instance.Init();
    }

    #endregion

    #region 请求好友离线信息
    /// <summary>
    /// Requests the stored offline messages for one friend. The reply arrives in
    /// ReceiveMsgOfflineFriendMsg.
    /// </summary>
    public void SendMsgGetOfflineFriendMsg(uint accId)
    {
        C2SMsgReqOfflineFriendMsg req= new C2SMsgReqOfflineFriendMsg();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_OFFLINE_FRIEND_MSG, args1);
    }

    public void ReceiveMsgOfflineFriendMsg(Packet pack)
    {
        CCSMsgResOfflineFriendMsg msg=new CCSMsgResOfflineFriendMsg();
        // The true flag selects the server packet layout, unlike the local-history layout used
        // when chat is loaded from disk.
        msg.UnSerialize(pack, true);
        // Linear search by account id. Only the first matching friend is updated, because of the
        // break below.
        foreach (var item in m_vecPlayerFriendsList)
        {
            if (item.m_uiAccountID == msg.m_friendBaseData.m_uiAccountID)
            {
                // Profile fields from the offline-message reply are copied onto the existing
                // friend entry, so the list shows the newest name, level, head, frame and offline
                // time.
                item.m_uiAccountID = msg.m_friendBaseData.m_uiAccountID;
                item.m_szName = msg.m_friendBaseData.m_szName;
                item.m_ucLevel = msg.m_friendBaseData.m_ucLevel;
                item.m_uiVipExp = msg.m_friendBaseData.m_uiVipExp;
                item.m_ucHeadID = msg.m_friendBaseData.m_ucHeadID;
                item.m_ucFrameID = msg.m_friendBaseData.m_ucFrameID;
                item.m_uiOfflineTimeStamp = msg.m_friendBaseData.m_uiOfflineTimeStamp;
                // The offline-message flag is cleared only once the messages have been fetched and
                // stored. The red-point check reads this flag.
                item.m_ucHasOfflineMsg = 0;
                // Setting the new-message flag makes BeRedByFriendList return true until something
                // clears it.
                item.m_bNewMsg = true;
                // Messages are stored only if the sender is still on the friend list. Offline
                // messages from a non-friend are dropped.
                CFriendChatSystem.Instance.AddNewMsgOffLine(msg);   //保存信息
                //UI刷新
                UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
                // The chat view is redrawn only when the dialog is open on the friend-list page.
                // On any other page, the stored data is updated but nothing is redrawn.
                if (dlg.actived && dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
                {
                    dlg.RefreshFriendChatView(item);
                }
                break;
            }
        }
    }
    #endregion

    #region 发送聊天消息
    //我发给对方
    public void SendMsgToFriendMsg(UInt32 accId, String chatMsg)
    {
        CCSMsgReqSendMsgToFriend req = new CCSMsgReqSendMsgToFriend();
        req.m_uiAccountID = accId;
        req.m_szChatMsg = chatMsg;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEND_MSG_TO_FRIEND, args1);
    }
    //服务器返回发送结果，记录自己的聊天记录
    public void ReceiveMsgToFriendMsg(Packet pack)
    {
        // The reply echoes the recipient id and the chat text. AddNewMsgMine takes both from it.
        CCSMsgResSendMsgToFriend msg = new CCSMsgResSendMsgToFriend();
        msg.UnSerialize(pack);
        // A failed send is dropped here, so no local history entry is made for it.
        if (msg.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            // History is written only if the recipient is in the friend list. A reply for an
            // unknown id changes nothing.
            foreach (var item in m_vecPlayerFriendsList)
            {
                if (item.m_uiAccountID == msg.m_uiAccountID)
                {
                    item.m_bNewMsg = true;
                    FriendAccBaseData friendBaseData = null;
                    // The offline timestamp is set to the current server time, not copied from the
                    // friend entry.
                    friendBaseData = new FriendAccBaseData { m_uiAccountID = msg.m_uiAccountID, m_szName = item.m_szName, m_ucFrameID = item.m_ucFrameID, m_ucHeadID = item.m_ucHeadID, m_ucLevel = item.m_ucLevel, m_uiOfflineTimeStamp = CTools.Instance().GetSeverTime(), m_uiVipExp = item.m_uiVipExp};
                    if (friendBaseData != null)
                    {
                        // The friend data built from the list entry is stored with the message and
                        // replaces any older profile saved for that conversation.
                        CFriendChatSystem.Instance.AddNewMsgMine(msg, friendBaseData);  //保存自己聊天
                    }
                    //UI刷新
                    UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
                    // Inside the dialog, the red point is refreshed on any page, but the chat view
                    // is redrawn only on the friend-list page. The main-city red point is
                    // refreshed whether or not the dialog is open.
                    if (dlg.actived)
                    {
                        if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
                        {
                            dlg.RefreshFriendChatView(item);
                        }
                        dlg.RefreshRedPoint();
                    }
                    RefreshRedPointMainCity();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the main-city friends red point, but only while that panel is active. Nearly every
    /// handler that can change red-point state calls this at its end.
    /// </summary>
    public void RefreshRedPointMainCity()
    {
        UI_CityMainLogic mainLogic = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (mainLogic.actived)
        {
            mainLogic.RefreshRedFriends();
        }
    }


    //好友发给我的消息
    public void ReceiveMsgFromFriendMsg(Packet pack)
    {
        // The notification carries both the text and the sender's profile data. AddNewMsgOppo
        // stores both.
        CCSMsgNtfRecvMsgFromFriend msg = new CCSMsgNtfRecvMsgFromFriend();
        msg.UnSerialize(pack);
        // A friend's message is stored before the friend-list lookup, so history is kept even for
        // ids not in the list.
        CFriendChatSystem.Instance.AddNewMsgOppo(msg);   //保存信息
        // Only the new-message flag is set here; profile fields are not copied into the list
        // entry. If the sender is not in the list, no flag changes, but the history has already
        // been saved.
        foreach (var item in m_vecPlayerFriendsList)
        {
            if (item.m_uiAccountID == msg.m_friendBaseData.m_uiAccountID)
            {
                item.m_bNewMsg = true;
                break;
            }
        }
        //UI刷新
        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        if (dlg.actived)
        {
            if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
            {
                // Unlike the other chat handlers, this one redraws the open chat by account id
                // rather than passing the list entry. This works even when the sender has no list
                // entry.
                dlg.RefreshCurChat(msg.m_friendBaseData.m_uiAccountID);
            }
            dlg.RefreshRedPoint();
        }
        RefreshRedPointMainCity();
    }
    #endregion



    #region 请求推荐好友
    /// <summary>
    /// 请求推荐好友
    /// </summary>
    public void SendMsgRecomNewFriends()
    {
        // Asks for recommended players. The reply goes to ReceiveMsgRecomNewFriends.
        C2SMsgReqRecomNewFriends req = new C2SMsgReqRecomNewFriends();
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_RECOM_NEW_FRIENDS, args1);
    }

    public void ReceiveMsgRecomNewFriends(Packet pack)
    {
        CCSMsgResRecomNewFriends req = new CCSMsgResRecomNewFriends();
        // The reply's list replaces m_recomFriendsList wholesale.
        req.UnSerialize(pack);
        // The recommendation list and the search results share one list, so each reply replaces
        // what the other showed.
        m_recomFriendsList = req.m_vecFriends;//推荐的玩家
        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        if (dlg.actived)
        {
            if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
            {
                // The recommendation view is redrawn only on the add-friend page. The red points
                // are refreshed either way.
                dlg.RefreshRecomFriendList();
            }
            dlg.RefreshRedPoint();
        }
        RefreshRedPointMainCity();
    }
    #endregion

    #region 申请添加好友列表
    /// <summary>
    /// 申请添加好友列表
    /// </summary>
    public void SendMsgAddFriendsList()
    {
        // Asks for the pending friend requests sent to the player.
        C2SMsgReqAddFriendsList req = new C2SMsgReqAddFriendsList();
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ADD_FRIENDS_LIST, args1);
    }

    public void ReceiveMsgAddFriendsList(Packet pack)
    {
        CCSMsgResAddFriendsList req = new CCSMsgResAddFriendsList();
        req.UnSerialize(pack);
        // Pending requests are replaced wholesale. After this, BeRedByAddFriend depends only on
        // whether the reply was empty.
        m_addFriendsList = req.m_vecAddFriendsInfo;//玩家发来的好友请求
        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        if (dlg.actived)
        {
            if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
            {
                dlg.RefreshApplyFriendList();
            }
            dlg.RefreshRedPoint();
        }
        RefreshRedPointMainCity();
    }
    #endregion

    #region 请求添加好友
    /// <summary>
    /// 请求添加好友
    /// </summary>
    public void SendMsgAddFriend(UInt32 accId)
    {
        // Sends a friend request to the given account. The friend list does not change until an
        // accept notification arrives.
        C2SMsgReqAddNewFriend req = new C2SMsgReqAddNewFriend();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ADD_NEW_FRIEND, args1);
    }

    public void ReceiveMsgAddFriend(Packet pack)
    {
        CCSMsgResAddNewFriend req = new CCSMsgResAddNewFriend();
        req.UnSerialize(pack);
        if (req.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            // On success, the requested player is removed from the recommendation or search list
            // so the same player is not shown again. Only the first matching entry is removed.
            for (int i = 0; i < m_recomFriendsList.Count; i++)
            {
                if (m_recomFriendsList[i].m_uiAccountID == req.m_uiAccountID)
                {
                    m_recomFriendsList.RemoveAt(i);
                    break;
                }
            }
            // A tip is shown only on success. A failed reply shows nothing and leaves the lists
            // unchanged.
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14001, null);
            UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            if (dlg.actived)
            {
                if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
                {
                    dlg.RefreshRecomFriendList();
                }
                dlg.RefreshRedPoint();
            }
            RefreshRedPointMainCity();
        }
    }

    /// <summary>
    /// 请求添加好友列表的通知
    /// </summary>
    /// <param name="pack"></param>
    public void ReceiveMsgNtfAddFriend(Packet pack)
    {
        // Sent by the server when another player asks to become a friend. The request data is in
        // m_addFriendsInfo.
        CCSMsgNtfAddFriendApply req = new CCSMsgNtfAddFriendApply();
        req.UnSerialize(pack);
        // A repeated request from the same account is appended again, with no duplicate check.
        m_addFriendsList.Add(req.m_addFriendsInfo);

        // The new request raises the add-friend red point right away, both in the dialog and on
        // the main city.
        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        if (dlg.actived)
        {
            if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
            {
                dlg.RefreshApplyFriendList();
            }
            dlg.RefreshRedPoint();
        }
        RefreshRedPointMainCity();
    }
    #endregion


    #region 同意添加好友
    /// <summary>
    /// 同意添加好友
    /// </summary>

    public void SendMsgAcceptAddFriend(UInt32 accId)
    {
        // Accepts the pending request from the given account. The reply is handled by
        // ReceiveMsgAcceptAddFriend.
        C2SMsgReqAcceptAddFriend req = new C2SMsgReqAcceptAddFriend();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND, args1);
    }

    public void ReceiveMsgAcceptAddFriend(Packet pack)
    {
        CCSMsgResAcceptAddFriend req = new CCSMsgResAcceptAddFriend();
        req.UnSerialize(pack);
        if (req.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            // The match uses the id in the reply's friend data, not the id that was sent. The same
            // friend data object is then added to the friend list.
            for (int i = 0; i < m_addFriendsList.Count; i++)
            {
                if (m_addFriendsList[i].m_uiAccountID == req.m_friendData.m_uiAccountID)
                {
                    m_addFriendsList.RemoveAt(i);
                    // The accepted friend is added only if a matching request was still listed. A
                    // success reply without one changes no list.
                    m_vecPlayerFriendsList.Add(req.m_friendData);
                    break;
                } 
            }

            // The success tip shows the new friend's name, even when no pending request matched.
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14002, new object[] { req.m_friendData.m_szName});
            UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            if (dlg.actived)
            {
                if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
                {
                    dlg.RefreshApplyFriendList();
                }
                dlg.RefreshRedPoint();
            }
            RefreshRedPointMainCity();
        }
    }

    // 同意添加好友通知
    public void ReceiveMsgNtfAcceptAddFriend(Packet pack)
    {
        // Sent when another player accepts the player's request. It adds that player to the friend
        // list and removes the player's id from both other lists.
        CCSMsgNtfAcceptAddFriend req = new CCSMsgNtfAcceptAddFriend();
        req.UnSerialize(pack);
        // This is added without a duplicate check. If the accept reply already added this id, the
        // friend list will contain it twice.
        m_vecPlayerFriendsList.Add(req.m_friendData);

        uint accId = req.m_friendData.m_uiAccountID;
        // The new friend is dropped from recommendations so the player cannot be asked to add them
        // again. Only the first match is removed.
        for (int i = 0; i < m_recomFriendsList.Count; i++)
        {
            if (m_recomFriendsList[i].m_uiAccountID == accId)
            {
                m_recomFriendsList.RemoveAt(i);
                break;
            }
        }
        // The loop also removes any pending request from the same account, since that request is
        // settled once the two are friends.
        for (int i = 0; i < m_addFriendsList.Count; i++)
        {
            if (m_addFriendsList[i].m_uiAccountID ==accId)
            {
                m_addFriendsList.RemoveAt(i);
                break;
            }
        }

        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        if (dlg.actived)
        {
            // Only the pending-request view is redrawn here, and only on the add-friend page. The
            // friend-list view is not refreshed by this notification.
            if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
            {
                dlg.RefreshApplyFriendList();
            }
            dlg.RefreshRedPoint();
        }
        RefreshRedPointMainCity();
    }
    #endregion

    #region 拒绝添加好友
    /// <summary>
    /// 拒绝添加好友
    /// </summary>
    public void SendMsgDenyAddFriend(UInt32 accId)
    {
        // Rejects the pending request from the given account.
        CCSMsgReqDenyAddFriend req = new CCSMsgReqDenyAddFriend();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DENY_ADD_FRIEND, args1);
    }

    public void ReceiveMsgDenyAddFriend(Packet pack)
    {
        CCSMsgResDenyAddFriend req = new CCSMsgResDenyAddFriend();
        req.UnSerialize(pack);
        // Pending entries are removed only on success. A failed deny leaves the request listed and
        // its red point still on.
        if (req.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            for (int i = 0; i < m_addFriendsList.Count; i++)
            {
                if (m_addFriendsList[i].m_uiAccountID == req.m_uiAccountID)
                {
                    m_addFriendsList.RemoveAt(i);
                    break;
                }
            }
            // This is a second pass over the same list with the same id. It removes one more
            // matching entry if a duplicate request was listed.
            for (int i = 0; i < m_addFriendsList.Count; i++)
            {
                if (m_addFriendsList[i].m_uiAccountID == req.m_uiAccountID)
                {
                    m_addFriendsList.RemoveAt(i);
                    break;
                }
            }
            // Both red points are refreshed after removal, since an empty pending list turns the
            // add-friend red point off.
            UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            if (dlg.actived)
            {
                if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
                {
                    dlg.RefreshApplyFriendList();
                }
                dlg.RefreshRedPoint();
            }
            RefreshRedPointMainCity();
        }
    }
    #endregion

    #region 删除好友
    /// <summary>
    /// 删除好友
    /// </summary>
    public void SendMsgDeleteFriend(UInt32 accId)
    {
        // Asks the server to remove a friend. The friend list does not change until the reply
        // confirms it.
        C2SMsgReqDeleteFriend req = new C2SMsgReqDeleteFriend();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DEL_FRIEND, args1);
    }

    //删除好友响应
    public void ReceiveMsgDeleteFriend(Packet pack)
    {
        S2CMsgResDeleteFriend req = new S2CMsgResDeleteFriend();
        req.UnSerialize(pack);
        if (req.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            // Only the first entry with the id is removed. If the id is not in the list, nothing
            // happens, including the UI refresh.
            for (int i = 0; i < m_vecPlayerFriendsList.Count; i++)
            {
                if (m_vecPlayerFriendsList[i].m_uiAccountID == req.m_uiAccountID)
                {
                    m_vecPlayerFriendsList.RemoveAt(i);
                    // Local chat history is deleted only after the server confirms, and only when
                    // the id was in the friend list.
                    CFriendChatSystem.Instance.DeleteFriend(req.m_uiAccountID);
                    UI_Friend_Dlg dlg1 = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
                    if (dlg1.actived)
                    {
                        if (dlg1.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
                        {
                            // After a removal, the friend-list page reopens its default view, so
                            // it does not keep showing the removed friend's chat.
                            dlg1.InitOpenView();   //默认打开上一个记录最新的那个
                        }
                    }
                    break;
                }
            }
        }
    }
    // 删除好友通知
    public void ReceiveMsgNtfDeleteFriend(Packet pack)
    {
        // Sent when the other side ends the friendship. It has no result code, so a matching entry
        // is always removed.
        S2CMsgNtfDeleteFriend req = new S2CMsgNtfDeleteFriend();
        req.UnSerialize(pack);
        for (int i = 0; i < m_vecPlayerFriendsList.Count; i++)
        {
            if (m_vecPlayerFriendsList[i].m_uiAccountID == req.m_uiAccountID)
            {
                m_vecPlayerFriendsList.RemoveAt(i);
                // Chat history for that friend is dropped, and the chat system saves the change to
                // local storage at once.
                CFriendChatSystem.Instance.DeleteFriend(req.m_uiAccountID);
                UI_Friend_Dlg dlg1 = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
                if (dlg1.actived)
                {
                    if (dlg1.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
                    {
                        dlg1.InitOpenView();   //默认打开上一个记录最新的那个
                    }
                }
                break;
            }
        }
    }
    #endregion

    #region 赠送体力
    /// <summary>
    /// 赠送体力
    /// </summary>
    public void SendMsgSendFriendFatigue(UInt32 accId)
    {
        // Sends stamina to a friend. The reply marks the friend entry as already sent.
        C2SReqSendFriendFatigue req = new C2SReqSendFriendFatigue();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE, args1);
    }

    //赠送体力响应
    public void ReceiveMsgSendFriendFatigue(Packet pack)
    {
        S2CResSendFriendFatigue req = new S2CResSendFriendFatigue();
        req.UnSerialize(pack);
        // The sent flag is set only on success, and only on the first matching entry. Only that
        // friend's row is redrawn.
        if (req.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            for (int i = 0; i < m_vecPlayerFriendsList.Count; i++)
            {
                if (m_vecPlayerFriendsList[i].m_uiAccountID == req.m_uiAccountID)
                {
                    // A value of 1 matches EnumFriendFatigueSend.eFFSend_already.
                    m_vecPlayerFriendsList[i].m_ucSendFatigue = 1;
                    break;
                }
            }
            UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            if (dlg.actived)
            {
                if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
                {
                    dlg.RefreshFriendInfoByID(req.m_uiAccountID);
                }
            }
        }
    }
    //赠送体力通知
    public void ReceiveMsgNtfSendFriendFatigue(Packet pack)
    {
        // Sent when a friend gives stamina to the player. It makes the stamina waiting to be
        // collected.
        S2CNtfFriendSendFatigue req = new S2CNtfFriendSendFatigue();
        req.UnSerialize(pack);
        for (int i = 0; i < m_vecPlayerFriendsList.Count; i++)
        {
            if (m_vecPlayerFriendsList[i].m_uiAccountID == req.m_uiAccountID)
            {
                // A friend sent the player stamina: it waits to be collected.
                m_vecPlayerFriendsList[i].m_ucRecvFatigue = (byte)CTypeEnum.EnumFriendFatigueRecv.eFFRecv_notget;
                break;
            }
        }
        // Only the friend's row in the dialog is redrawn. The red points are not refreshed here;
        // they update on the next handler that refreshes them.
        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        if (dlg.actived)
        {
            if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
            {
                dlg.RefreshFriendInfoByID(req.m_uiAccountID);
            }
        }
    }
    #endregion 

    #region 领取赠送的体力
    /// <summary>
    /// 领取赠送体力
    /// </summary>
    public void SendMsgGetFriendFatigue(UInt32 accId)
    {
        // Collects the stamina a friend sent. A successful reply moves the entry to the collected
        // state.
        C2SReqGetFriendFatigue req = new C2SReqGetFriendFatigue();
        req.m_uiAccountID = accId;
        object[] args1 = new object[]
        {
            req
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_FRIEND_FATIGUE, args1);
    }

    //领取赠送体力响应
    public void ReceiveMsgGetFriendFatigue(Packet pack)
    {
        S2CResGetFriendFatigue req = new S2CResGetFriendFatigue();
        req.UnSerialize(pack);
        // On a failed reply, the entry stays uncollected, so its red point stays on.
        if (req.m_ucRes == (byte)(MessageDefineClient.ErrorCodeType.ERROR_SUCCESS))
        {
            for (int i = 0; i < m_vecPlayerFriendsList.Count; i++)
            {
                if (m_vecPlayerFriendsList[i].m_uiAccountID == req.m_uiAccountID)
                {
                    // A value of 2 matches EnumFriendFatigueRecv.eFFRecv_get: collected.
                    m_vecPlayerFriendsList[i].m_ucRecvFatigue = 2;
                    break;
                }
            }
            // Only the affected friend's row is redrawn. The red points are not refreshed here.
            UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            if (dlg.actived)
            {
                if (dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.FriendList)
                {
                    dlg.RefreshFriendInfoByID(req.m_uiAccountID);
                }
            }
        }
    }

    #endregion

    #region 请求查询玩家信息
    /// <summary>
    /// 请求查询玩家信息
    /// </summary>
    /// <param name="friName"></param>
    public void SendMsgSearchFriend(string friName)
    {
        // The search text is sent as typed. The server does the matching, and the reply goes to
        // ReceiveMsgSearchFriend.
        CCSMsgReqSearchFriendInfo pack = new CCSMsgReqSearchFriendInfo();
        pack.m_strSearch = friName;
        object[] args1 = new object[] { pack };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEARCH_FRIEND_INFO, args1);
    }

    /// <summary>
    /// 处理查询返回
    /// </summary>
    /// <param name="pack"></param>
    public void ReceiveMsgSearchFriend(Packet pack)
    {
        CCSMsgResSearchFriendInfo resPack = new CCSMsgResSearchFriendInfo();
        resPack.UnSerialize(pack);
        // Search results overwrite the same list that recommendations use, so the recommendation
        // view now shows these results.
        m_recomFriendsList = resPack.m_vecFriendsInfoList;//查询到的玩家
        UI_Friend_Dlg dlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
        // This runs only when the add-friend page is open. If not, the results are still stored
        // and shown the next time that view redraws.
        if (dlg.actived && dlg.m_curPage == UI_Friend_Dlg.PageBtnEnum.AddFriend)
        {
            // The refresh button is hidden before the list is redrawn with the search results.
            dlg.ShowRefreshBtn(false);
            dlg.RefreshRecomFriendList();
        }
    }

    #endregion

}
