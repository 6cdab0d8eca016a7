/*
 * Drives the friend dialog, which has a friend list with a chat pane and an add-friend page with
 * recommended players and pending requests. After the panel is shown, ActiveComplete calls
 * InitOpenView, which calls ChangePage; ChangePage switches the tab highlights and page roots,
 * then RefreshCurPage rebuilds the visible lists from the shared CFriendSystem data. Each list
 * draws into a pool of cloned row objects that grows when needed and is never shrunk: rows past
 * the current data count are only hidden. A row's index is also the index into the friend system
 * list, so rows and data must stay in the same order. Nearly every visibility change checks
 * activeSelf first and calls SetActive only when the state actually differs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Friend_Dlg : UIBasePanel
{
    /// <summary>
    /// Component holding every widget reference; InitView sets it, and the other methods assume it
    /// is already set.
    /// </summary>
    public UI_FriendUI m_UIInfo;
    /// <summary>
    /// Page shown now; ChangePage may replace the requested page with AddFriend when the friend
    /// list is empty.
    /// </summary>
    public UI_Friend_Dlg.PageBtnEnum m_curPage;
    /// <summary>
    /// Account of the friend whose chat is open; Delete, EnterChat and RefreshCurChat all use it.
    /// It stays at the default 0 until SeleOnFriend runs.
    /// </summary>
    uint _curSeleAccId;
    #region ScreenAdapt
    /// <summary>
    /// Set on the first adaptation, so the anchors' layout positions are captured only once.
    /// </summary>
    bool bInitScreenAdapt;
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;
    #endregion
    /// <summary>
    /// Row pools, one per list. Each list's entry i is reused for data item i, and entries beyond
    /// the data count are hidden, not destroyed.
    /// </summary>
    List<GameObject> _friendObjList = new List<GameObject>();
    /// <summary>
    /// The two chat pools are filled by separate counters but placed along one shared vertical
    /// offset.
    /// </summary>
    List<GameObject> _chatOppoList = new List<GameObject>();
    List<GameObject> _chatMineList = new List<GameObject>();
    List<GameObject> _recomList = new List<GameObject>();
    List<GameObject> _addList = new List<GameObject>();

    public UI_Friend_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {

    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    public override void DeActive()
    {
        base.DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs after activation finishes, so every open starts on the friend list tab (or on the
        // add page when there are no friends) with fresh red points.
        InitOpenView();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // Can be called before InitView has bound the widgets; in that case nothing can be
        // positioned yet.
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // In windowed mode with camera FOV adaptation, the anchors are left where they are.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // The layout positions are cached on the first call. Each later call then adds the current
        // deltas to those cached values rather than to the already shifted positions, so repeated
        // calls do not stack: with a top base y of 300 and DeltaY 20, the anchor lands at 320 on
        // every call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        {
            // Top and bottom anchors move vertically by DeltaY, left and right anchors move
            // horizontally by DeltaX, and corners move on both axes, each outward from the centre.
            m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0);
            m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
            m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
            m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -screenAdapt.m_fAdaptDeltaY, 0);
            m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
            m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
            m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0);
            m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0);
        }
    }

    protected override void InitView()
    {
        base.InitView();

        // All later handlers read widgets through m_UIInfo, so it has to be bound before any
        // listener can fire.
        m_UIInfo = this.FrameObj.GetComponent<UI_FriendUI>();

        // onClick is assigned, not added to, so binding again replaces the old handler instead of
        // stacking a second one.
        UIEventListener.Get(m_UIInfo.m_Button_GivePower.gameObject).onClick = UI_Friend_OnClick_Button_GivePower;

        UIEventListener.Get(m_UIInfo.m_Button_GetPower.gameObject).onClick = UI_Friend_OnClick_Button_GetPower;

        UIEventListener.Get(m_UIInfo.m_Button_Qiecuo.gameObject).onClick = UI_Friend_OnClick_Button_Qiecuo;

        UIEventListener.Get(m_UIInfo.m_Button_More.gameObject).onClick = UI_Friend_OnClick_Button_More;

        UIEventListener.Get(m_UIInfo.m_Button_Delete.gameObject).onClick = UI_Friend_OnClick_Button_Delete;

        UIEventListener.Get(m_UIInfo.m_Button_EnterChat.gameObject).onClick = UI_Friend_OnClick_Button_EnterChat;

        UIEventListener.Get(m_UIInfo.m_Button_Emotion.gameObject).onClick = UI_Friend_OnClick_Button_Emotion;

        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_Friend_OnClick_Button_Close;

        UIEventListener.Get(m_UIInfo.m_Button_Seek.gameObject).onClick = UI_Friend_OnClick_Button_Seek;

        UIEventListener.Get(m_UIInfo.m_Button_FriendAdd.gameObject).onClick = UI_Friend_OnClick_Button_FriendAdd;

        UIEventListener.Get(m_UIInfo.m_Button_Yes.gameObject).onClick = UI_Friend_OnClick_Button_Yes;

        UIEventListener.Get(m_UIInfo.m_Button_No.gameObject).onClick = UI_Friend_OnClick_Button_No;

        UIEventListener.Get(m_UIInfo.m_Button_Replace.gameObject).onClick = UI_Friend_OnClick_Button_Replace;

        UIEventListener.Get(m_UIInfo.m_Button_chat.gameObject).onClick = UI_Friend_OnClick_Button_chat;


        // Each tab button shares one handler, which finds the page from the button's position in
        // m_Button_List.
        foreach (GameObject btn in m_UIInfo.m_Button_List)
        {
            UIEventListener.Get(btn).onClick = OnBtnClickChangePage;
        }
        // Applied here because the earlier call from the base class may have run while m_UIInfo
        // was still null.
        SetScreenAdapt();
    }


    #region Click Event

    void UI_Friend_OnClick_Button_chat(GameObject go)
    {

    }

    void UI_Friend_OnClick_Button_Replace(GameObject go)
    {
        CFriendSystem.Instance.SendMsgRecomNewFriends();
    }
    void UI_Friend_OnClick_Button_Seek(GameObject go)
    {
        // The label shows a hint text when nothing has been typed, so both empty text and the hint
        // itself are ignored.
        string accName = m_UIInfo.m_Label_Seek.text;
        CData_AttributeName_Element seekHint = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatInputbg");
        if (!(string.IsNullOrEmpty(accName)) && accName != seekHint.m_Name)
        {
            CFriendSystem.Instance.SendMsgSearchFriend(accName);
        }
    }
    void UI_Friend_OnClick_Button_FriendAdd(GameObject go)
    {

    }

    void UI_Friend_OnClick_Button_Yes(GameObject go)
    {

    }
    void UI_Friend_OnClick_Button_No(GameObject go)
    {

    }


    void UI_Friend_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }
    void UI_Friend_OnClick_Button_GivePower(GameObject go)
    {
    }

    void UI_Friend_OnClick_Button_GetPower(GameObject go)
    {
    }

    void UI_Friend_OnClick_Button_Qiecuo(GameObject go)
    {
    }

    void UI_Friend_OnClick_Button_More(GameObject go)
    {
        bool isShow = m_UIInfo.m_GameObject_More.activeSelf;
        ShowMoreBtn(!isShow);
    }

    void UI_Friend_OnClick_Button_Delete(GameObject go)
    {
        // Opens the shared confirm dialog for the friend whose chat is open now.
        MessageConfirm confirm = Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BackLogin) as MessageConfirm;
        confirm.ShowDeleteFriend(_curSeleAccId);
    }

    void UI_Friend_OnClick_Button_EnterChat(GameObject go)
    {
        string content = m_UIInfo.m_Label_ChatInputbg.text;
        string putTipContent = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;
        // Sends only when the text is real input, not empty and not the placeholder that
        // RefreshFriendChatView puts back; otherwise it shows a message tip.
        if (!string.IsNullOrEmpty(content) && content != putTipContent)
        {
            CFriendSystem.Instance.SendMsgToFriendMsg(_curSeleAccId, content);
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10013);
        }
    }

    void UI_Friend_OnClick_Button_Emotion(GameObject go)
    {
        // The Unity object truth test skips a panel whose frame has never been created, so this
        // toggles: it hides the emoji panel if it is visible and shows it otherwise.
        if (Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj
            && (Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj).activeSelf)
        {
            Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_EMOJ);
        }
    }
    #endregion Click Event

    public void RefreshFriendsList()
    {
        List<FriendAccDataClient> friendList = CFriendSystem.Instance.m_vecPlayerFriendsList;

        // Shows the count against the cap, for example 12/50.
        m_UIInfo.m_Label_FriendNumber.text = friendList.Count + "/" + CFriendSystem.Instance.MaxFriendCount;

        for (int i = 0; i < friendList.Count; ++i)
        {
            // Clones a new row only when the pool is smaller than the data; row i sits at y = -100
            // * i, so the fourth row (i = 3) is at -300.
            if (i >= _friendObjList.Count)
            {
                GameObject pkg = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_Friendxx) as GameObject;

                pkg.transform.SetParent(m_UIInfo.m_GameObject_FriendPos.transform);
                pkg.transform.localScale = Vector3.one;
                pkg.transform.localPosition = new Vector3(0f, -100f * i, 0f);
                _friendObjList.Add(pkg);
            }
            RefreshFriendInfo(_friendObjList[i], friendList[i], i);
        }

        // Hides pooled rows left over from a longer earlier list.
        for (int i = 0; i < _friendObjList.Count; ++i)
        {
            bool bShow = i < friendList.Count;
            if (_friendObjList[i].activeSelf != bShow)
            {
                _friendObjList[i].SetActive(bShow);
            }
        }
    }

    private void RefreshFriendInfo(GameObject go, FriendAccDataClient accData, int index)
    {
        UI_FriendUI.UI_FriendGameObject_Friend ui = go.GetComponent<UI_FriendUI.UI_FriendGameObject_Friend>();

        // Stores the row's index so SeleOnFriend can find the matching entry in the friend list
        // later.
        ui.m_nUserData = index;
        InitPlayerHead(ui.m_GameObject_PlayerIconPos, accData);

        ui.m_Label_FriendName.text = accData.m_szName;
        // Both uint.MaxValue and 0 as the offline timestamp count as online; any other value shows
        // the offline label.
        bool isOnLineState = accData.m_uiOfflineTimeStamp == uint.MaxValue
            || accData.m_uiOfflineTimeStamp == 0;
        GameObject labelGo = ui.m_Label_FriendStateOn.gameObject;
        if (labelGo.activeSelf != isOnLineState)
        {
            labelGo.SetActive(isOnLineState);
        }

        labelGo = ui.m_Label_FriendStateOff.gameObject;
        if (labelGo.activeSelf == isOnLineState)
        {
            labelGo.SetActive(!isOnLineState);
        }

        UIEventListener.Get(ui.m_Sprite_BG.gameObject).onClick = SeleOnFriend;

        // The account id is copied into a local so each row's closure keeps its own friend's id.
        uint accId = accData.m_uiAccountID;
        // Sends the give request and then, if the FriendText1 attribute entry loads without error,
        // an automatic chat message with that entry's text.
        UIEventListener.Get(ui.m_Button_GivePower.gameObject).onClick = (GameObject o) =>
            {
                CFriendSystem.Instance.SendMsgSendFriendFatigue(accId);

                CData_AttributeName_Element chatText = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendText1");
                if (!(chatText.GetError()))
                {
                    CFriendSystem.Instance.SendMsgToFriendMsg(accId, chatText.m_Name);
                }
            };

        // Same pattern as giving, using the FriendText2 entry for the message.
        UIEventListener.Get(ui.m_Button_GetPower.gameObject).onClick = (GameObject o) =>
            {
                CFriendSystem.Instance.SendMsgGetFriendFatigue(accId);

                CData_AttributeName_Element chatText = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendText2");
                if (!(chatText.GetError()))
                {
                    CFriendSystem.Instance.SendMsgToFriendMsg(accId, chatText.m_Name);
                }
            };

        // A send flag of 1 hides the give button and shows the given marker; any other value does
        // the reverse.
        bool isSendPowerOver = accData.m_ucSendFatigue == 1;
        if (ui.m_Button_GivePower.activeSelf == isSendPowerOver)
        {
            ui.m_Button_GivePower.SetActive(!isSendPowerOver);
        }

        if (ui.m_GivePowerOver.activeSelf != isSendPowerOver)
        {
            ui.m_GivePowerOver.SetActive(isSendPowerOver);
        }


        #region Get Power

        // notget shows the claim button, get shows the claimed marker, and notany or any value not
        // in the switch leaves both hidden.
        bool isGetPwBtnShow = false;
        bool isGetPowerOver = false;
        switch ((CTypeEnum.EnumFriendFatigueRecv)accData.m_ucRecvFatigue)
        {
            case CTypeEnum.EnumFriendFatigueRecv.eFFRecv_notany:
                break;
            case CTypeEnum.EnumFriendFatigueRecv.eFFRecv_notget:
                isGetPwBtnShow = true;
                break;
            case CTypeEnum.EnumFriendFatigueRecv.eFFRecv_get:
                isGetPowerOver = true;
                break;
        }

        if (ui.m_Button_GetPower.activeSelf != isGetPwBtnShow)
        {
            ui.m_Button_GetPower.SetActive(isGetPwBtnShow);
        }

        if (ui.m_GetPowerOver.activeSelf != isGetPowerOver)
        {
            ui.m_GetPowerOver.SetActive(isGetPowerOver);
        }
        #endregion Get Power
    }



    /// <summary>
    /// Uses the friend list index as the row index, so the rows must already have been built from
    /// the list in its current order; a missing id does nothing.
    /// </summary>
    public void RefreshFriendInfoByID(uint accId)
    {
        List<FriendAccDataClient> friendList = CFriendSystem.Instance.m_vecPlayerFriendsList;

        for (int i = 0; i < friendList.Count; ++i)
        {
            if (friendList[i].m_uiAccountID == accId)
            {
                RefreshFriendInfo(_friendObjList[i], friendList[i], i);
                break;
            }
        }
    }

    /// <summary>
    /// Reuses a head child named PlayerHead under the parent if one exists, and otherwise takes one
    /// from the prefab pool and names it, so repeated refreshes never add a second head.
    /// </summary>
    void InitPlayerHead(GameObject parent, FriendAccDataClient accData)
    {
        string prefabName = "PlayerHead";
        Transform new_PlayerIcon = parent.transform.FindChild(prefabName);
        if (new_PlayerIcon == null)
        {
            GameObject cheak = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon,
                parent);
            cheak.name = prefabName;
            new_PlayerIcon = cheak.transform;
        }
        var cheakIcon = new_PlayerIcon.GetComponent<UI_PlayerIconUI>();
        StaticMethod.SetPlayHeadPic(cheakIcon.m_Sprite_PlayerHead, accData.m_ucHeadID);

        // Looks up the frame sprite with head type 2 and the friend's frame id.
        string headSpName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, accData.m_ucFrameID).m_HeadIcon;
        cheakIcon.m_Sprite_Baner1.spriteName = headSpName;
        cheakIcon.m_Label_LvNum.text = accData.m_ucLevel.ToString();


        // The VIP mark needs a positive VIP exp and is always hidden while the iOS review flag is
        // set.
        bool isShowVip = accData.m_uiVipExp > 0 && !InitServerConfig.bIosReview;
        var vipGo = cheakIcon.m_Sprite_Vip.gameObject;
        if (vipGo.activeSelf != isShowVip)
        {
            vipGo.SetActive(isShowVip);
        }
    }

    /// <summary>
    /// Copies the base fields into a temporary client record so the main overload can draw it; VIP
    /// exp is not copied and keeps whatever a new record holds.
    /// </summary>
    void InitPlayerHead(GameObject parent, FriendAccBaseData baseData)
    {
        var accData = new FriendAccDataClient();
        accData.m_szName = baseData.m_szName;
        accData.m_ucFrameID = baseData.m_ucFrameID;
        accData.m_ucHeadID = baseData.m_ucHeadID;
        accData.m_ucLevel = baseData.m_ucLevel;
        accData.m_uiAccountID = baseData.m_uiAccountID;
        accData.m_uiOfflineTimeStamp = baseData.m_uiOfflineTimeStamp;
        InitPlayerHead(parent, accData);
    }

    /// <summary>
    /// Like the base data overload, but the offline timestamp is not copied either.
    /// </summary>
    void InitPlayerHead(GameObject parent, AddFriendsInfoClient addData)
    {
        var accData = new FriendAccDataClient();
        accData.m_szName = addData.m_szName;
        accData.m_ucFrameID = addData.m_ucFrameID;
        accData.m_ucHeadID = addData.m_ucHeadID;
        accData.m_ucLevel = addData.m_ucLevel;
        accData.m_uiAccountID = addData.m_uiAccountID;

        InitPlayerHead(parent, accData);
    }

    /// <summary>
    /// The loop body runs at most once: it selects row 0 when any row exists and does nothing when
    /// the pool is empty.
    /// </summary>
    private void InitSeleFriend()
    {
        for (int i = 0; i < _friendObjList.Count; ++i)
        {
            SeleOnFriend(_friendObjList[0]);
            break;
        }
    }

    void SeleOnFriend(GameObject go)
    {
        List<FriendAccDataClient> friendList = CFriendSystem.Instance.m_vecPlayerFriendsList;
        // Searches upward because the click comes from the row's background sprite, a child of the
        // row object.
        var ui = go.GetComponentInParent<UI_FriendUI.UI_FriendGameObject_Friend>();
        // Moves the shared selection highlight onto the clicked row in world space.
        m_UIInfo.m_Sprite_BGOn.transform.position = ui.transform.position;
        int index = ui.m_nUserData;
        FriendAccDataClient accData = friendList[index];
        _curSeleAccId = accData.m_uiAccountID;
        RefreshFriendChatView(accData);
    }

    public void RefreshCurChat(uint accId)
    {
        // Updates for other friends are ignored because only one chat pane is shown.
        if (accId != _curSeleAccId)
        {
            return;
        }
        List<FriendAccDataClient> friendList = CFriendSystem.Instance.m_vecPlayerFriendsList;
        foreach (FriendAccDataClient accData in friendList)
        {
            if (accData.m_uiAccountID == accId)
            {
                RefreshFriendChatView(accData);
                break;
            }
        }
    }

    public void RefreshFriendChatView(FriendAccDataClient accData)
    {
        // Opening the chat marks the friend's messages as read.
        accData.m_bNewMsg = false;
        // 请求离线消息
        if (accData.m_ucHasOfflineMsg != 0)
        {
            CFriendSystem.Instance.SendMsgGetOfflineFriendMsg(accData.m_uiAccountID);
        }
        InitPlayerHead(m_UIInfo.m_GameObject_PlayerIconOnPos, accData);

        m_UIInfo.m_Label_PlayerNameOn.text = accData.m_szName;
        // Clears the input and puts the hint back into the label; Seek and EnterChat compare
        // against this same hint to tell it apart from typed text.
        m_UIInfo.m_Input_ChatInputbg.GetComponent<UIInput>().value = string.Empty;
        m_UIInfo.m_Label_ChatInputbg.text = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;
        // 刷新聊天信息
        RefreshChatList(accData.m_uiAccountID);
    }

    private void RefreshChatList(uint accId)
    {
        CCSMsgResOfflineFriendMsg offlinMsg = CFriendChatSystem.Instance.GetHistoryChat(accId);
        // hisChatCount is the running height shared by both chat types, while mineCount and
        // otherCount index their own pools.
        int hisChatCount = 0, mineCount = 0, otherCount = 0;
        for (int i = 0; i < offlinMsg.m_vecOfflineMsgs.Count; ++i)
        {
            // A sender value of 0 marks a message as the player's own; any other value is the
            // friend's.
            bool IsFromMe = offlinMsg.m_vecOfflineMsgs[i].m_ucChatFrom == 0;
            if (IsFromMe)
            {
                RefreshMineChat(offlinMsg, i, mineCount, ref hisChatCount);
                mineCount++;
            }
            else
            {
                RefreshOppoChat(offlinMsg, i, otherCount, ref hisChatCount);
                otherCount++;
            }
        }

        // Hides pooled bubbles of each type beyond this conversation's count.
        for (int i = 0; i < _chatMineList.Count; ++i)
        {
            var bShow = i < mineCount;
            if (_chatMineList[i].activeSelf != bShow)
            {
                _chatMineList[i].SetActive(bShow);
            }
        }

        for (int i = 0; i < _chatOppoList.Count; ++i)
        {
            var bShow = i < otherCount;
            if (_chatOppoList[i].activeSelf != bShow)
            {
                _chatOppoList[i].SetActive(bShow);
            }
        }
        // Scrolls back to the top after the bubbles are laid out again.
        m_UIInfo.m_GameObject_ChatPanel.GetComponent<UIScrollView>().ResetPosition();
    }

    private void RefreshMineChat(CCSMsgResOfflineFriendMsg data, int dataIndex, int index, ref int offsetY)
    {
        if (index >= _chatMineList.Count)
        {
            GameObject pkg = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_MyChatInfosxx) as GameObject;
            pkg.transform.SetParent(m_UIInfo.m_GameObject_ChatMainPos.transform);
            pkg.transform.localScale = Vector3.one;
            _chatMineList.Add(pkg);
        }

        var ui = _chatMineList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_MyChatInfos>();
        // The head drawn here comes from the conversation's friend base data.
        InitPlayerHead(ui.m_ChatInfo_MyHeadIconPos, data.m_friendBaseData);

        ui.m_Label_Myplayername.text = UnitySystemConf.SystemData.m_strName;

        ChatMsgClient mineChat = data.m_vecOfflineMsgs[dataIndex];

        ui.m_Label_MyChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
        ui.m_Label_MyChatInfo.text = EmojText(mineChat.m_szChatMsg);
        // Updates the label so its height reflects the new text before that height is read for
        // layout.
        ui.m_Label_MyChatInfo.UpdateNGUIText();
        ui.m_Label_Myplayertime.text = CTools.Instance().GetTimeTextEx(mineChat.m_uiTimeStamp, "yyyy/MM/dd HH:mm:ss");
        // Each bubble takes the time label plus message heights, but at least 135. For example,
        // heights 30 + 60 = 90 become 135, so a first bubble ends at offset 135 and sits at y =
        // -135; a next bubble of 40 + 120 = 160 moves the offset to 295.
        int nOffsetY = ui.m_Label_Myplayertime.height + ui.m_Label_MyChatInfo.height;
        nOffsetY = nOffsetY > 135 ? nOffsetY : 135;
        offsetY += nOffsetY;
        ui.transform.localPosition = new Vector3(0f, -offsetY, 0f);
    }
    string EmojText(string msg)
    {
        // Every "##" becomes "#e" before the word check, so "a##b" becomes "a#eb".
        msg = msg.Replace("##", "#e");
        return GameUtility.GetInstance().CheckUndueWord(msg);
    }

    /// <summary>
    /// Mirrors RefreshMineChat for the friend's messages, using the other pool and the friend's
    /// name.
    /// </summary>
    private void RefreshOppoChat(CCSMsgResOfflineFriendMsg data, int dataIndex, int index, ref int offsetY)
    {
        if (index >= _chatOppoList.Count)
        {
            GameObject pkg = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ChatInfosxx) as GameObject;
            pkg.transform.SetParent(m_UIInfo.m_GameObject_ChatMainPos.transform);
            pkg.transform.localScale = Vector3.one;
            _chatOppoList.Add(pkg);
        }
        var ui = _chatOppoList[index].GetComponent<UI_FriendUI.UI_FriendGameObject_ChatInfos>();
        InitPlayerHead(ui.m_ChatInfo_HeadIconPos, data.m_friendBaseData);

        ui.m_Label_playername.text = data.m_friendBaseData.m_szName;

        ChatMsgClient mineChat = data.m_vecOfflineMsgs[dataIndex];
        ui.m_Label_ChatInfo.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
        ui.m_Label_ChatInfo.text = EmojText(mineChat.m_szChatMsg);
        ui.m_Label_ChatInfo.UpdateNGUIText();
        ui.m_Label_playertime.text = CTools.Instance().GetTimeTextEx(mineChat.m_uiTimeStamp, "yyyy/MM/dd HH:mm:ss");
        int nOffsetY = ui.m_Label_playertime.height + ui.m_Label_ChatInfo.height;
        nOffsetY = nOffsetY > 135 ? nOffsetY : 135;
        offsetY += nOffsetY;
        ui.transform.localPosition = new Vector3(0f, -offsetY, 0f);
    }

    //打开界面时调用，打开的时候有些按钮的状态需要切换初始化
    public void InitOpenView()
    {
        // Always asks for the friend list; ChangePage redirects to AddFriend when there are no
        // friends.
        m_curPage = PageBtnEnum.FriendList;
        ChangePage((int)m_curPage, false);
        RefreshRedPoint();
        CFriendSystem.Instance.RefreshRedPointMainCity();
    }
    #region ToggleBtn

    void OnBtnClickChangePage(GameObject go)
    {
        // The position of the clicked button in m_Button_List is the page number; a button not in
        // the list is ignored.
        int clickIndex = -1;
        for (int i = 0; i < m_UIInfo.m_Button_List.Length; ++i)
        {
            if (go == m_UIInfo.m_Button_List[i])
            {
                clickIndex = i;
                break;
            }
        }
        if (clickIndex < 0)
        {
            return;
        }

        ChangePage(clickIndex, true);
    }

    void ChangePage(int tagPage, bool beClick)
    {

        // The tip is shown only when the user clicks the tab, not when the view opens; in both
        // cases an empty friend list lands on the add page.
        m_curPage = (PageBtnEnum)tagPage;
        if (tagPage == (int)PageBtnEnum.FriendList)
        {
            List<FriendAccDataClient> friendList = CFriendSystem.Instance.m_vecPlayerFriendsList;
            if (friendList.Count <= 0)
            {
                m_curPage = PageBtnEnum.AddFriend;
                tagPage = (int)m_curPage;
                if (beClick)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14000);
                }
            }
        }
        // m_Sprite_ListOn is indexed for every tab button, so it needs at least as many entries as
        // m_Button_List.
        for (int i = 0; i < m_UIInfo.m_Button_List.Length; ++i)
        {
            bool isOn = i == tagPage;
            var goOn = m_UIInfo.m_Sprite_ListOn[i].gameObject;
            if (goOn.activeSelf != isOn)
            {
                goOn.SetActive(isOn);
            }
        }

        // Only two page roots exist, so choosing Near (2) hides both.
        GameObject[] pages = { m_UIInfo.m_GameObject_FriendList,
                               m_UIInfo.m_GameObject_FriendAdd };
        for (int i = 0; i < pages.Length; ++i)
        {
            bool bShow = i == tagPage;
            if (pages[i].activeSelf != bShow)
            {
                pages[i].SetActive(bShow);
            }
        }
        RefreshCurPage();
    }

    void RefreshCurPage()
    {
        // Switches on m_curPage, which may differ from the tab that was clicked after the redirect
        // above.
        switch (m_curPage)
        {
            case PageBtnEnum.FriendList:
                RefreshFriendListView();
                break;
            case PageBtnEnum.AddFriend:
                RefreshAddView();
                break;
            case PageBtnEnum.Near:
                break;
        }
        // The More popup closes on every page change.
        ShowMoreBtn(false);
    }


    public void RefreshRedPoint()
    {
        // The spot index is cast straight to PageBtnEnum; Near and any higher index never show a
        // red point.
        for (int i = 0; i < m_UIInfo.m_Sprite_ListSpot.Length; ++i)
        {
            bool isBeRead = false;
            switch ((PageBtnEnum)i)
            {
                case PageBtnEnum.FriendList:
                    isBeRead = CRedPointSystem.BeRedByFriendList();
                    break;
                case PageBtnEnum.AddFriend:
                    isBeRead = CRedPointSystem.BeRedByAddFriend();
                    break;
                case PageBtnEnum.Near:
                    break;
                default:
                    break;
            }

            GameObject newGo = m_UIInfo.m_Sprite_ListSpot[i].gameObject;
            if (newGo.activeSelf != isBeRead)
            {
                newGo.SetActive(isBeRead);
            }
        }
    }

    void RefreshFriendListView()
    {
        RefreshFriendsList();
        InitSeleFriend();
    }

    void RefreshAddView()
    {
        var recomList = CFriendSystem.Instance.m_recomFriendsList;
        // Asks for recommendations only when none are cached, then draws whatever lists are cached
        // now.
        if (recomList.Count <= 0)
        {
            CFriendSystem.Instance.SendMsgRecomNewFriends();
        }
        ShowRefreshBtn(true);
        RefreshRecomFriendList();
        RefreshApplyFriendList();
    }


    /// <summary>
    /// The swap button and the search result label are never visible together: showing one hides
    /// the other.
    /// </summary>
    public void ShowRefreshBtn(bool beShow)
    {
        if (m_UIInfo.m_Button_Replace.activeSelf != beShow)
        {
            m_UIInfo.m_Button_Replace.SetActive(beShow);
        }

        var seekResult = m_UIInfo.m_Label_SeekResult.gameObject;
        if (seekResult.activeSelf == beShow)
        {
            seekResult.SetActive(!beShow);
        }
    }

    public void RefreshRecomFriendList()
    {
        List<FriendAccDataClient> recomList = CFriendSystem.Instance.m_recomFriendsList;

        for (int i = 0; i < recomList.Count; ++i)
        {
            if (i >= _recomList.Count)
            {
                GameObject pkg = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_Playerxx) as GameObject;

                pkg.transform.SetParent(m_UIInfo.m_GameObject_PlayerPos.transform);
                pkg.transform.localScale = Vector3.one;
                pkg.transform.localPosition = new Vector3(0f, -100f * i, 0f);
                _recomList.Add(pkg);
            }
            var ui = _recomList[i].GetComponent<UI_FriendUI.UI_FriendGameObject_Player>();

            var accId = recomList[i].m_uiAccountID;
            InitPlayerHead(ui.m_GameObject_PlayerHeadPos, recomList[i]);
            ui.m_Label_AddPlayerName.text = recomList[i].m_szName;
            // The friend cap is checked on the client when clicked; at or over the cap it shows a
            // tip instead of sending the request.
            UIEventListener.Get(ui.m_Button_FriendAdd).onClick = (GameObject o) =>
            {
                if (CFriendSystem.Instance.m_vecPlayerFriendsList.Count >= CFriendSystem.Instance.MaxFriendCount)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14003);
                }
                else
                {
                    CFriendSystem.Instance.SendMsgAddFriend(accId);
                }
            };
        }

        for (int i = 0; i < _recomList.Count; ++i)
        {
            bool bShow = i < recomList.Count;
            if (_recomList[i].activeSelf != bShow)
            {
                _recomList[i].SetActive(bShow);
            }
        }
    }


    public void RefreshApplyFriendList()
    {
        List<AddFriendsInfoClient> addFriends = CFriendSystem.Instance.m_addFriendsList;

        // The empty-requests label is shown only when there are no pending requests.
        bool noShow = addFriends.Count <= 0;
        var noneGo = m_UIInfo.m_Label_FriendPleaseTips.gameObject;
        if (noneGo.activeSelf != noShow)
        {
            noneGo.SetActive(noShow);
        }

        for (int i = 0; i < addFriends.Count; ++i)
        {
            if (i >= _addList.Count)
            {
                GameObject pkg = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_FriendPleasexx) as GameObject;

                pkg.transform.SetParent(m_UIInfo.m_GameObject_FriendPleasePos.transform);
                pkg.transform.localScale = Vector3.one;
                pkg.transform.localPosition = new Vector3(0f, -100f * i, 0f);
                _addList.Add(pkg);
            }

            var ui = _addList[i].GetComponent<UI_FriendUI.UI_FriendGameObject_FriendPlease>();

            InitPlayerHead(ui.m_GameObject_FriendPleaseHeadPos, addFriends[i]);
            ui.m_Label_FriendPleaseName.text = addFriends[i].m_szName;

            var accId = addFriends[i].m_uiAccountID;
            // Accept and deny are both bound to this row's own captured account id.
            UIEventListener.Get(ui.m_Button_Yes).onClick = (GameObject o) =>
                {
                    CFriendSystem.Instance.SendMsgAcceptAddFriend(accId);
                };

            UIEventListener.Get(ui.m_Button_No).onClick = (GameObject o) =>
            {
                CFriendSystem.Instance.SendMsgDenyAddFriend(accId);
            };
        }

        for (int i = 0; i < _addList.Count; ++i)
        {
            bool bShow = i < addFriends.Count;
            if (_addList[i].activeSelf != bShow)
            {
                _addList[i].SetActive(bShow);
            }
        }
    }


    #endregion ChatToggle

    #region MoreBtns

    public void ShowMoreBtn(bool beshow)
    {
        if (m_UIInfo.m_GameObject_More.activeSelf != beshow)
        {
            m_UIInfo.m_GameObject_More.SetActive(beshow);
        }
    }

    #endregion MoreBtns
    /// <summary>
    /// The values 0, 1, 2 must match the order of the tab buttons, highlight sprites, red spots and
    /// page roots.
    /// </summary>
    public enum PageBtnEnum : int
    {
        FriendList,
        AddFriend,
        Near,
    }
}
