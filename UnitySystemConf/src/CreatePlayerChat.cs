/*
 * Runs the chat panel for three channels: world, army and private. Each incoming or sent message
 * becomes a row cloned from a template, and each channel's row list stays index-aligned with the
 * matching SystemData message list. Active records which tab to open, ActiveComplete calls Create,
 * and Create calls InitShow, which binds the widgets once the frame object exists. AddChatMsg also
 * calls InitShow, so rows can be built before the panel is opened. Sending goes through local
 * debug commands, GM detection, empty-text checks and world-chat level and cooldown checks. Update
 * drives the cooldown label and the unread-message bar, and m_DicLaHei holds account IDs, saved to
 * PlayerPrefs, whose world messages are dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
/******************************************************************/
/// <summary>
/// 由于NGUI自身只支持一套属性的上下文切换，
/// 所以暂时对于此包含滚动条及多标签元素的UI，暂不支持以对象池进行循环利用；
/// 
/// 
/// 目前设计最大存储maxchatNum则会删除之前存储的数据；
/// 
/// </summary>
/******************************************************************/

class CreatePlayerChat : UIBasePanel
{
    #region TYPE

    // 聊天状态：表明对聊天内容的处理方式（文本／语音）
    // Text：语言框里有文本已编辑时的状态
    // Voice：语言框里无文本未编辑时的状态，点击时进行语音录制
    public enum ChatState
    {
        Text,
        Voice,
    }
    /// <summary>
    /// SendMsgWithString casts these numeric values to byte and sends them as the message type, so
    /// changing a number changes what the server receives. Active also casts its boxed argument to
    /// this enum.
    /// </summary>
    public enum ChatType
    {
        NULL = 0,
        PrivateChat = 1,
        Armychat = 7,
        WorldChat = 3,
        StartReceiveChat = 4,
        DoNotReceiveChat = 5,
        GM = 6,
        NewGet = 8
    }

    /// <summary>
    /// Picks which of the three sub-layouts in a cloned row AddChatMsg fills and shows: other
    /// player, own message, or system message.
    /// </summary>
    public enum ChatOwner
    {
        OtherPeopleChat = 1,
        MyChat = 2,
        SystemChat = 3
    }

    #endregion



    #region VARIABLE

    /// <summary>
    /// Stays null until InitShow binds it, and InitShow uses that null as its "not yet initialised"
    /// test.
    /// </summary>
    GameObject m_goPlayerChat;
    UI_PlayerChatUI m_uiPlayerChat;

    //保存所有的聊天窗口
    List<GameObject> m_lWorldChat = new List<GameObject>();
    /// <summary>
    /// Row i of each list shows message i of the matching SystemData list. DelExtraChat,
    /// DestroyLaHei, OnHeroHeadIconClicked, OnWorldLaHeiClicked and ShowLaHeiButton all use one
    /// index i on both lists, so any add or remove must be done to both.
    /// </summary>
    List<GameObject> m_lPrivateChat = new List<GameObject>();
    List<GameObject> m_lArmyChat = new List<GameObject>();

    /// <summary>
    /// Vertical gap between rows. Row i sits at the template's y minus i times this value, so row 3
    /// sits 270 units below the template.
    /// </summary>
    float m_ITEMSPACE = 90f;
    int m_NOCOOLDOWNCHAT = 10;		// 预留级别
    /// <summary>
    /// Per-channel row caps. When an add makes a list reach 201, DelExtraChat removes the oldest
    /// row and its message.
    /// </summary>
    public int m_WORLDCHATMAXCHATNUM = 200;
    public int m_ARMYCHATMAXCHATNUM = 200;
    public int m_PRIVATECHATMAXCHATNUM = 200;

    /// <summary>
    /// Set to true at the end of Create and to false by CloseChatView.
    /// </summary>
    bool m_bChatShow = false;
    /// <summary>
    /// Each flag flips on every row added to its channel, so rows in a channel alternate between
    /// the BG1 and BG2 backgrounds.
    /// </summary>
    public bool m_bShowWorldBG = false;
    public bool m_bShowArmyBG = false;
    public bool m_bShowPrivateBG = false;
    /// <summary>
    /// The tab that is currently selected. It decides which new rows stay visible, where the send
    /// button sends, and whether unread dots or counts appear. OnHeroHeadIconClicked also changes
    /// it.
    /// </summary>
    ChatType m_ctCurChatType = ChatType.Armychat;
    int m_MINCHATVIPLV = 1;
    List<uint> m_lLaHei = new List<uint>();
    /// <summary>
    /// Maps account ID to player name. AddChatMsg and DestroyLaHei check it, and
    /// SaveForbittenAccountToClient persists it per logged-in user.
    /// </summary>
    Dictionary<uint, string> m_DicLaHei = new Dictionary<uint, string>();
    /// <summary>
    /// Index of the last clicked head icon within the message list of m_ctCurChatType.
    /// OnLaHeiClicked reads it.
    /// </summary>
    int m_curSelHeroHead = 0;
    /// <summary>
    /// Account ID used as the destination of private messages. OnHeroHeadIconClicked and
    /// WisperToArmyMember set it.
    /// </summary>
    uint m_uicurChatID = 0;
    /// <summary>
    /// Server ID of the private target. A value of 0 sends private messages through
    /// CSMsgRequestTalk; any other value sends them through CChatNew.
    /// </summary>
    uint m_uiDestServerID = 0;
    string m_sCurChatName = "";
    /// <summary>
    /// ChatMesasge is a reference type, so this points at the entry inside the SystemData list that
    /// was clicked. SetPrivateChatInfo writes into that same object.
    /// </summary>
    UnitySystemConf.SystemData.ChatMesasge m_curPrivateChatInfo = null;
    List<UnitySystemConf.SystemData.ChatMesasge> m_lPrivateChatInfo = new List<UnitySystemConf.SystemData.ChatMesasge>();
    /// <summary>
    /// Number shown on the new-message bar. SetUnreadChatNum is the only place that changes it.
    /// </summary>
    private int m_curChatUnreadNum = 0;
    /// <summary>
    /// Cooldown length in seconds: the configured ChatCD plus 1, so a config value of "5" gives 6.
    /// It stays 0 if the config entry is missing.
    /// </summary>
    private float m_worldChatCD = 0.0f;
    /// <summary>
    /// Seconds elapsed since the last world message was sent. A value of -1 means no cooldown is
    /// running. UpdateCurWorldChatCd advances it and Update resets it.
    /// </summary>
    private float m_curWorldChatCD = -1.0f;
    static CreatePlayerChat m_Instance;
    bool m_bStartVoiceRec = false;
    /// <summary>
    /// Makes the first OnChatClicked skip ClearUnreadChatNum; every later tab switch clears that
    /// channel's unread counter.
    /// </summary>
    private bool bFirstOpen = true;

    #endregion


    #region FRAME FUNCTION
    /// <summary>
    /// Every construction also overwrites m_Instance, so the most recently built panel becomes the
    /// one GetInstance returns.
    /// </summary>
    public CreatePlayerChat(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
        bHistory = false;

        // float.Parse throws if the configured value is not a number. A config error leaves the
        // cooldown at 0.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatCD");
        if (!element.GetError())
        {
            m_worldChatCD = float.Parse(element.m_Value) + 1.0f;
        }
        m_curWorldChatCD = -1.0f;
    }

    /// <summary>
    /// Builds the panel lazily on first use with the chat frame ID and prefab.
    /// </summary>
    public static CreatePlayerChat GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CreatePlayerChat(FrameID.FRAME_CREATEPLAERCHAT, Enum_PrefabName.UI_PlayerChat, eUIPrioType.Prio_Default);
        }

        return m_Instance;
    }
    ChatType m_openChat = ChatType.WorldChat;
    /// <summary>
    /// The argument must be a boxed ChatType. A WorldChat request is replaced by the last selected
    /// tab, which starts as Armychat. A null argument keeps the previous m_openChat.
    /// </summary>
    public override void Active(object arg)
    {
        if (null != arg)
        {
            m_openChat = (ChatType)arg;
            if(m_openChat == ChatType.WorldChat)
            {
                m_openChat = m_ctCurChatType;
            }
        }
        base.Active(arg);
    }
    /// <summary>
    /// Create runs only after the base activation finishes, because InitShow needs the loaded frame
    /// object.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Create();
    }
    public bool IsLaHei(uint AccID)
    {
        return m_DicLaHei.ContainsKey(AccID);
    }
    /// <summary>
    /// Saves to PlayerPrefs even when the ID was not in the set.
    /// </summary>
    public void RemoveLaHei(uint AccID)
    {
        if (m_DicLaHei.ContainsKey(AccID))
        {
            m_DicLaHei.Remove(AccID);
        }
        SaveForbittenAccountToClient();
    }

    public List<uint> GetLaHei()
    {
        return m_lLaHei;
    }

    /// <summary>
    /// Returns the live dictionary. Changes a caller makes are not written to PlayerPrefs until
    /// SaveForbittenAccountToClient runs.
    /// </summary>
    public Dictionary<uint, string> GetLaiHeiNew()
    {
        return m_DicLaHei;
    }

	/// <summary>
	/// InitShow hooks this to the close button's tween onFinished, so the panel hides only after
	/// the closing animation ends.
	/// </summary>
	public void CloseChatView()
	{
		m_goPlayerChat.SetActive(false);
		m_bChatShow = false;
		this.DeActive();
	}

    public bool ChatIsShow
    {
        get { return m_bChatShow; }
        set { m_bChatShow = value; }
    }

	/// <summary>
	/// Closes the emoji picker first, then sends to whichever tab is selected.
	/// </summary>
	public void OnEnterChatMsgClicked(GameObject go)
	{
		//关闭表情框
		Mgr.UI.DeActive(FrameID.FRAME_EMOJ);

		SendMsg(m_ctCurChatType);
	}

	/// <summary>
	/// Appends to the input's value, which is the text SendMsg later reads through the input label.
	/// </summary>
	public void AddEmojToStr(string emoj)
	{
		m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value += emoj;
	}

	/// <summary>
	/// Resets the send label and hides all three unread dots. AddChatMsg calls this on every row,
	/// then shows again only the dot for the channel it just added to.
	/// </summary>
	public void ShowChatCtl()
	{
        m_uiPlayerChat.m_Sprite_ChatMoney2.gameObject.SetActive(false);
        m_uiPlayerChat.m_Label_EnterChat.GetComponent<UILabel>().text = DataHelper.GetValue_ByIndex_AttributeName("chatenter").m_Name;
        m_uiPlayerChat.m_Sprite_chatPoint1.gameObject.SetActive(false);
        m_uiPlayerChat.m_Sprite_chatPoint2.gameObject.SetActive(false);
        m_uiPlayerChat.m_Sprite_chatPoint3.gameObject.SetActive(false);
        ShowFloatWindowBackground();
    }

	/// <summary>
	/// Binds buttons and layout only once, on the first call after the frame object exists. If the
	/// frame has not loaded yet, it requests activation, deactivates the frame at once, and returns
	/// false so Create stops. AddChatMsg calls it without checking the result.
	/// </summary>
	public bool InitShow()
	{
		if (!m_goPlayerChat)
		{
            if (null == frameObj)
            {
                Active(null);
                Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
                return false;
            }
		    m_goPlayerChat = FrameObj;
			m_uiPlayerChat = m_goPlayerChat.GetComponent<UI_PlayerChatUI>();
			UIEventListener.Get(m_uiPlayerChat.m_Button_EnterChat).onClick = OnEnterChatMsgClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_ArmyChatRoom).onClick = OnChatClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_PlayerChatRoom).onClick = OnChatClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_WorldChatRoom).onClick = OnChatClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_Emotion).onClick = OnButtonEmotionClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_Chat).onClick = OnCloseClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_VoiceChat).onClick = OnVoiceClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_WordChat).onClick = OnWordClicked;
			UIEventListener.Get(m_uiPlayerChat.m_Button_InputVoice).onPress = GetInstance().OnPressVoice;
            UIEventListener.Get(m_uiPlayerChat.m_Button_ListenMyChat).onClick = OnListenMyChatClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_ListenChat).onClick = OnListenMyChatClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_ListenSystemChat).onClick = OnListenMyChatClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_FloatingWindow1).onClick = OnFloatingWindowClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_NewMessegeBar).onClick = OnNewMessageBarClicked;
            UIEventListener.Get(m_uiPlayerChat.m_Button_BlackList).onClick = OnBtnBlackList;

			// Closing is driven by the close button's tween, so CloseChatView is chained onto its
			// finish event.
			UIPlayTween pt = m_uiPlayerChat.m_Button_Chat.GetComponent<UIPlayTween>();
			EventDelegate.Add(pt.onFinished, CloseChatView);

			// Moves the panel under the UI root and resets its scale to 1.
			m_goPlayerChat.transform.parent = Mgr.UI.Root.transform;
			m_goPlayerChat.transform.localScale = Vector3.one;
			// World starts with its tab disabled, which marks it as the selected tab.
			// OnChatClicked later disables whichever tab was clicked.
			m_uiPlayerChat.m_Button_ArmyChatRoom.GetComponent<UIButton>().isEnabled = true;
			m_uiPlayerChat.m_Button_PlayerChatRoom.GetComponent<UIButton>().isEnabled = true;
			m_uiPlayerChat.m_Button_WorldChatRoom.GetComponent<UIButton>().isEnabled = false;
			// m_GameChatMain is the row template that AddChatMsg clones, and it is kept hidden.
			m_uiPlayerChat.m_GameChatMain.SetActive(false);

            SetScreenAdapt();
		}
		return true;
	}

    private void OnBtnBlackList(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_PLAYERCHATBLACKLIST);
    }

    /// <summary>
    /// Clears the unread count, which also hides the bar, then recomputes the scrollbars and resets
    /// the scroll view position.
    /// </summary>
    public void OnNewMessageBarClicked(GameObject go)
    {
        SetUnreadChatNum(0);
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();
        
    }

    /// <summary>
    /// Exactly one of the two backgrounds is shown, chosen by whether ChatAct currently shows the
    /// floating chat icon.
    /// </summary>
    public void ShowFloatWindowBackground()
    {
        bool isShowChatIcon = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).IsChatIconShow();
        m_uiPlayerChat.m_Background_FloatingWindow1.gameObject.SetActive(isShowChatIcon);
        m_uiPlayerChat.m_Background_FloatingWindow2.gameObject.SetActive(!isShowChatIcon);
    }

    /// <summary>
    /// Toggles the icon setting. If the icon was shown, it saves 0; otherwise it saves 1, closes
    /// this panel and shows ChatAct's tip. The background is refreshed last so it matches the new
    /// state.
    /// </summary>
    public void OnFloatingWindowClicked(GameObject go)
    {
        bool isShowChatIcon = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).IsChatIconShow();
        int showChatIconValue = 0;
        if (!isShowChatIcon)
        {
            showChatIconValue = 1; 
        }
        
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).SaveChatIconShowInfo(showChatIconValue);
        Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
        if (showChatIconValue == 1)
        {
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
            Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).ShowOpenTip();
        }

        ShowFloatWindowBackground();
    }

    private bool bInitScreenAdapt = false;
    private Vector3 frameObjVec3 = new Vector3 ();
    /// <summary>
    /// Does nothing when the camera-FOV adaptation is used without full screen. The first call
    /// caches the original local position, so later calls always shift from that position rather
    /// than adding up. For example, an original x of 100 with an adapt delta of 20 gives 80 every
    /// time.
    /// </summary>
    public override void SetScreenAdapt()
    {
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float fx = frameObjVec3.x - sa.m_fAdaptDeltaX;
        float fy = frameObjVec3.y;
        float fz = frameObjVec3.z;

        frameObj.transform.localPosition = new Vector3(fx,fy,fz);
    }

    #endregion


#region BUTTON CLICK

    /// <summary>
    /// Voice input only shows a message tip.
    /// </summary>
    public void OnVoiceClicked(GameObject go)
    {
        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10093);
    }

    /// <summary>
    /// Switches back to the text input: hides the voice-press button and the clicked button, and
    /// shows the voice toggle again.
    /// </summary>
    public void OnWordClicked(GameObject go)
    {
        m_uiPlayerChat.m_Button_InputVoice.SetActive(false);
        m_uiPlayerChat.m_Input_ChatInputbg.SetActive(true);
        go.SetActive(false);
        m_uiPlayerChat.m_Button_VoiceChat.SetActive(true);
    }
	
	/// <summary>
	/// Closes only the emoji picker and the player-info popup. The chat panel itself closes through
	/// the close button's tween.
	/// </summary>
	public void OnCloseClicked(GameObject go)
	{
		Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
        Mgr.UI.DeActive(FrameID.FRAME_CHATPLAYERINFO);
	}


	/* 聊天系统 */
	public void ResetData()
	{
		// Clears the shared message lists and destroys the rows together, so both sides stay
		// index-aligned at zero length.
		UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Clear();
		UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Clear();
		UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg.Clear();

		ResetObj(m_lWorldChat);
		ResetObj(m_lArmyChat);
		ResetObj(m_lPrivateChat);

        m_lPrivateChatInfo.Clear();
	}

	/// <summary>
	/// Destroys every row object, then empties the list.
	/// </summary>
	public void ResetObj(List<GameObject> lObj)
	{
		foreach (GameObject go in lObj)
		{
			GameObject.Destroy(go);
		}

		lObj.Clear();
	}

	public void OnListenMyChatClicked(GameObject go)
	{}

	public void OnPressVoice(GameObject go, bool pressed)
	{}

	/// <summary>
	/// Toggles the emoji picker: closes it if it exists and is active, otherwise opens it.
	/// </summary>
	public void OnButtonEmotionClicked(GameObject go)
	{
		if (Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj &&
			Mgr.UI.GetPanel<Emoj>(FrameID.FRAME_EMOJ).FrameObj.activeSelf)
		{
			Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
		}
		else
		{
			Mgr.UI.Active(FrameID.FRAME_EMOJ);
		}
	}

	public void OnSiLiaoClicked(GameObject go)
	{
        // Switching to the private tab clears the input and selects private before the whisper
        // label is set.
        OnChatClicked(m_uiPlayerChat.m_Button_PlayerChatRoom);   //转到私聊窗口

		// Runs the label setup only when the input object has a UIInput component.
		if (m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>())
		{
			//悄悄话给某某人
			string whisperTo = string.Empty;
			CData_AttributeName_Element att = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperTo");
			if (!att.GetError())
			{
				whisperTo = att.m_Name;
				// Keeps all but the last character of the name, so a name of length n becomes n-1
				// characters. An empty name makes Substring throw.
				string strName = m_sCurChatName.Substring(0, m_sCurChatName.Length - 1);
				whisperTo = string.Format(whisperTo, strName);
			}

			// A non-empty whisper label is what makes SendMsgWithString address private messages
			// to m_uicurChatID.
			m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().isSelected = true;
			m_uiPlayerChat.m_Label_SiLiaoPlayerName.text = whisperTo;
			m_uiPlayerChat.m_Label_SiLiaoPlayerName.gameObject.SetActive(true);
		}
	}

    /// <summary>
    /// A server ID of 0 sends the whisper through the CSMsgRequestTalk path in SendMsgWithString.
    /// </summary>
    public void WisperToArmyMember(string dstName, uint dstAccountID)
    {
        m_uicurChatID = dstAccountID;
        m_uiDestServerID = 0;
        m_sCurChatName = dstName;
        OnSiLiaoClicked(null);  //为悄悄话对象赋值
    }

    public void OnLaHeiClicked(GameObject go)
	{
		//聊天拉黑
		if (m_ctCurChatType == ChatType.WorldChat)
		{
            // Only the world branch checks that the selected index is inside the message list. The
            // army and private branches index directly.
            if (UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count <= m_curSelHeroHead)
            {
                return;
            }
            SaveLahei(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[m_curSelHeroHead].m_uiSrcAccountID, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[m_curSelHeroHead].m_szSrcName);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
		}
		else if (m_ctCurChatType == ChatType.Armychat)
		{
            SaveLahei(UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[m_curSelHeroHead].m_uiSrcAccountID, UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[m_curSelHeroHead].m_szSrcName);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
		}
		else if (m_ctCurChatType == ChatType.PrivateChat)
		{
            SaveLahei(UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[m_curSelHeroHead].m_uiSrcAccountID, UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[m_curSelHeroHead].m_szSrcName);
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
		}
	}

	/// <summary>
	/// Marks rows and messages in one pass and removes them afterwards. Removing inside the index
	/// loop would shift later indices, and the loop relies on row i matching message i.
	/// </summary>
	public void DestroyLaHei(ChatType ct)
	{
		List<UnitySystemConf.SystemData.ChatMesasge> lLaheiSrcMsg = new List<UnitySystemConf.SystemData.ChatMesasge>();
		List<GameObject> lLahei = new List<GameObject>();

		switch (ct)
		{
			case ChatType.WorldChat:
				for(int i = 0; i < UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count; i++)
				{
					if (m_DicLaHei.ContainsKey(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i].m_uiSrcAccountID))
					{
						GameObject.Destroy(m_lWorldChat[i]);
						lLahei.Add(m_lWorldChat[i]);
						lLaheiSrcMsg.Add(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i]);
					}
				}

                // Removes by object reference, so each marked message and row is removed once,
                // wherever it sits now.
                foreach (UnitySystemConf.SystemData.ChatMesasge cm in lLaheiSrcMsg)
                {
                    UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Remove(cm);
                }

                foreach (GameObject go in lLahei)
                {
                    m_lWorldChat.Remove(go);
                }

                break;
			case ChatType.Armychat:
				for (int i = 0; i < UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Count; i++)
				{
					if (m_DicLaHei.ContainsKey(UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[i].m_uiSrcAccountID))
					{
						GameObject.Destroy(m_lArmyChat[i]);
						lLahei.Add(m_lArmyChat[i]);
						lLaheiSrcMsg.Add(UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[i]);
					}
				}

                foreach (UnitySystemConf.SystemData.ChatMesasge cm in lLaheiSrcMsg)
                {
                    UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Remove(cm);
                }

                foreach (GameObject go in lLahei)
                {
                    m_lArmyChat.Remove(go);
                }

				break;
			case ChatType.PrivateChat:
				for (int i = 0; i < UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg.Count; i++)
				{
					if (m_DicLaHei.ContainsKey(UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[i].m_uiSrcAccountID))
					{
						GameObject.Destroy(m_lPrivateChat[i]);
						lLahei.Add(m_lPrivateChat[i]);
						lLaheiSrcMsg.Add(UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[i]);
					}
				}

                foreach (UnitySystemConf.SystemData.ChatMesasge cm in lLaheiSrcMsg)
                {
                    UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg.Remove(cm);
                }

                foreach (GameObject go in lLahei)
                {
                    m_lPrivateChat.Remove(go);
                }

				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Builds "id,name/" for each entry, so {12:"A", 7:"B"} gives "12,A/7,B/". It URL-escapes the
	/// result and stores it under a key that ends in the current user ID, so each account keeps its
	/// own set.
	/// </summary>
	public void SaveForbittenAccountToClient()
    {
        string strAccList = null;
        string szData = null;
        foreach (KeyValuePair<uint, string> pair in m_DicLaHei)
        {
            strAccList += pair.Key + "," + pair.Value + "/";
        }

        strAccList = WWW.EscapeURL(strAccList);
        szData = JsonHashIDs.ForbittenAccount + UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetString(szData, strAccList);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Replaces the in-memory set with the stored one. It splits on '/' and then ','. Pieces with
    /// fewer than two parts, such as the empty piece after the last '/', are skipped. A non-numeric
    /// ID makes uint.Parse throw, and a repeated ID makes Dictionary.Add throw.
    /// </summary>
    public void ReadForbittenAccountFromClient()
    {
		m_DicLaHei.Clear();
        string szData = PlayerPrefs.GetString(JsonHashIDs.ForbittenAccount + UnitySystemConf.SystemData.uID);
        szData = WWW.UnEscapeURL(szData);

        string[] lstStrNum = szData.Split('/');
        for (int i = 0; i < lstStrNum.Length; i++)
        {
			string[] lPlayerInfo = lstStrNum[i].Split(',');
			if (lPlayerInfo.Length > 1)
			{
				m_DicLaHei.Add(uint.Parse(lPlayerInfo[0]), lPlayerInfo[1]);
			}
        }
    }


	public void OnOtherPlayerInfoCloseClicked(GameObject go)
	{
	}

	/// <summary>
	/// All rows share one parent, so only the chosen channel's rows stay active. The scroll view is
	/// then re-measured and reset for the new content.
	/// </summary>
	public void ShowChat(ChatType ct)
	{
		foreach (GameObject go in m_lWorldChat)
		{
			go.SetActive(ct == ChatType.WorldChat);
		}

		foreach (GameObject go in m_lArmyChat)
		{
			go.SetActive(ct == ChatType.Armychat);
		}

		foreach (GameObject go in m_lPrivateChat)
		{
			go.SetActive(ct == ChatType.PrivateChat);
		}

		m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
		m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();
	}


	/// <summary>
	/// Clears the input and shows the placeholder text, then disables only the clicked tab's button
	/// so it looks selected. A GameObject that is not one of the three tab buttons leaves the
	/// current type unchanged.
	/// </summary>
	public void OnChatClicked(GameObject go)
	{
		m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value = string.Empty;
		m_uiPlayerChat.m_Label_ChatInputbg.text = DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name;

		m_uiPlayerChat.m_Button_ArmyChatRoom.GetComponent<UIButton>().isEnabled = go != m_uiPlayerChat.m_Button_ArmyChatRoom;
		m_uiPlayerChat.m_Button_PlayerChatRoom.GetComponent<UIButton>().isEnabled = go != m_uiPlayerChat.m_Button_PlayerChatRoom;
		m_uiPlayerChat.m_Button_WorldChatRoom.GetComponent<UIButton>().isEnabled = go != m_uiPlayerChat.m_Button_WorldChatRoom;

		if (go == m_uiPlayerChat.m_Button_WorldChatRoom)
		{
			m_ctCurChatType = ChatType.WorldChat;
			ShowChat(ChatType.WorldChat);
            m_uiPlayerChat.m_Sprite_chatPoint1.gameObject.SetActive(false);
		}
		else if (go == m_uiPlayerChat.m_Button_ArmyChatRoom)
		{
			m_ctCurChatType = ChatType.Armychat;

			ShowChat(ChatType.Armychat);
            m_uiPlayerChat.m_Sprite_chatPoint3.gameObject.SetActive(false);
		}
		else if (go == m_uiPlayerChat.m_Button_PlayerChatRoom)
		{	
			m_ctCurChatType = ChatType.PrivateChat;
			ShowChat(ChatType.PrivateChat);
            m_uiPlayerChat.m_Sprite_chatPoint2.gameObject.SetActive(false);
        }

		// The whisper label is shown only on the private tab, and only once it has been given
		// text.
		if (m_uiPlayerChat.m_Label_SiLiaoPlayerName.text != string.Empty)
		{
			m_uiPlayerChat.m_Label_SiLiaoPlayerName.gameObject.SetActive(m_ctCurChatType == ChatType.PrivateChat);
		}

        // Every call after the first clears the unread counter of the newly selected channel and
        // may hide its dots elsewhere. The bar count is reset on every call.
        if(!bFirstOpen)
        {
            ClearUnreadChatNum(m_ctCurChatType);    
        }
        bFirstOpen = false;
        SetUnreadChatNum(0);    //展开被打开时，将已读条设置为0
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
        m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();

	}

	/// <summary>
	/// Order matters: bind widgets, reset controls, start the open animation, show the panel, then
	/// select a tab from m_openChat. ChatType values not listed in the switch select no tab.
	/// </summary>
	public void Create()
	{
		if (!InitShow())
		{
			return;
		}
		ShowChatCtl();
		ShowAnimation();
        
        m_goPlayerChat.SetActive(true);
        switch (m_openChat)
        {
            case ChatType.NULL:
                OnChatClicked(m_uiPlayerChat.m_Button_ArmyChatRoom);
                break;
            case ChatType.PrivateChat:
                {
                    // With unread private messages, it simulates a click on the newest private
                    // row's head icon to load that sender as the target. It then closes the info
                    // popup that click opens, sets the whisper label, and deselects the input so
                    // no keyboard pops up.
                    if (UnitySystemConf.SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum > 0 && m_lPrivateChat.Count != 0)
                    {
                        Transform tfobj = m_lPrivateChat[m_lPrivateChat.Count - 1].transform.FindChild("GameObject_ChatInfos");
                        Transform headIconTranObj = tfobj.FindChild("m_ChatInfo_HeadIcon");
                        OnHeroHeadIconClicked(headIconTranObj.gameObject);
                        Mgr.UI.DeActive(FrameID.FRAME_CHATPLAYERINFO);
                        OnSiLiaoClicked(null);
                        m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().isSelected = false;
                    }

                    OnChatClicked(m_uiPlayerChat.m_Button_PlayerChatRoom);
                    break;
                }
            case ChatType.Armychat:
                // Without union data the army request falls back to the world tab.
                if (UnitySystemConf.SystemData.m_UnionInfo == null)
                    OnChatClicked(m_uiPlayerChat.m_Button_WorldChatRoom);
                else
                    OnChatClicked(m_uiPlayerChat.m_Button_ArmyChatRoom);
                break;
            case ChatType.WorldChat:
                OnChatClicked(m_uiPlayerChat.m_Button_WorldChatRoom);
                break;
        }
		m_bChatShow = true;
	}
	/// <summary>
	/// Toggle followed by ResetToBeginning and PlayForward replays the open scale tween from its
	/// start on every open.
	/// </summary>
	public void ShowAnimation()
	{
		TweenScale ts = frameObj.GetComponent<TweenScale>();
		ts.Toggle();
		ts.ResetToBeginning();
		ts.PlayForward();
		
		//这个是解决第一次打开聊天框位置不能自动指到最下面的。
		m_uiPlayerChat.m_uipos.SetActive(false);
		m_uiPlayerChat.m_uipos.SetActive(true);
	}

	/// <summary>
	/// Builds one row for a message and appends it to its channel's list. chatType NULL or any
	/// other unlisted type gets a row at the template position that is added to no list.
	/// </summary>
	public void AddChatMsg(UnitySystemConf.SystemData.ChatMesasge ChatMsg, ChatOwner co, ChatType chatType = ChatType.NULL)
    {
        string vipValue = string.Empty;
        bool bRetVipComp = false;
        // A "#v#" marker is parsed with a greedy regex. "#v##abc#hello#" gives "abc" in group 1,
        // which is stored as the listen button's name, and "hello" in group 2, which replaces the
        // message content in place on the message object.
        if (ChatMsg.m_szContent.Contains("#v#"))
        {
            Match match = Regex.Match(ChatMsg.m_szContent, "#v##(.*)#(.*)#");
            if (match.Success)
            {
                bRetVipComp = true;
                vipValue = match.Groups[1].Value;
                ChatMsg.m_szContent = match.Groups[2].Value;
            }
        }
                
        


		InitShow();
		// World messages from a blocked account are removed from the shared world list before any
		// row is built, so that list and m_lWorldChat keep the same length.
		if (chatType == ChatType.WorldChat && m_DicLaHei.ContainsKey(ChatMsg.m_uiSrcAccountID))
		{
			UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Remove(ChatMsg);
			return;
		}

		GameObject go = (GameObject)GameObject.Instantiate(m_uiPlayerChat.m_GameChatMain);
		// Measured before the new row exists. The content's lowest point is compared with the
		// bottom of the visible clip region to decide later whether to scroll or count the message
		// as unread.
		UIPanel panel = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
		UIPanel WorldChatsv = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
		Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(WorldChatsv.transform, WorldChatsv.transform);
		float frameBottom = bound.min.y;
		float MatrixBottom = GetPanelTransformMatrix(panel);
		
		go.transform.parent = m_uiPlayerChat.m_GameChatMain.transform.parent;
		go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		// The new row's index is the channel's current row count. With 5 rows it is placed 5 × 90
		// = 450 units below the template.
		int totalSize = 0;
		switch (chatType)
		{
			case ChatType.WorldChat:
				totalSize = m_lWorldChat.Count;
				break;
			case ChatType.Armychat:
				totalSize = m_lArmyChat.Count;
				break;
			case ChatType.PrivateChat:
				totalSize = m_lPrivateChat.Count;
				break;
			default:
				break;
		}
		
		go.transform.localPosition = new Vector3(m_uiPlayerChat.m_GameChatMain.transform.localPosition.x, m_uiPlayerChat.m_GameChatMain.transform.localPosition.y - m_ITEMSPACE * (totalSize), 0);
		UILabel lbLvl = null;
		UILabel lbInfo = null;
		UILabel lbName = null;
		GameObject icon = null;
		GameObject icon_wide = null;
		GameObject icon_vip = null;
        GameObject btnListenChat = null;
        
		if (co == ChatOwner.OtherPeopleChat)
		{
			Transform OtherPeopleChat = go.transform.FindChild("GameObject_ChatInfos");
			lbLvl = OtherPeopleChat.FindChild("Label_playerlevel").GetComponent<UILabel>();
			lbInfo = OtherPeopleChat.FindChild("Label_ChatInfo").GetComponent<UILabel>();
			lbName = OtherPeopleChat.FindChild("Label_playername").GetComponent<UILabel>();
            Transform iconTran = OtherPeopleChat.FindChild("m_ChatInfo_HeadIcon");
            icon = iconTran.gameObject;
			UIEventListener.Get(icon).onClick = OnHeroHeadIconClicked;
            btnListenChat = OtherPeopleChat.FindChild("m_Button_ListenChat").gameObject;
            // The listen button is shown only for messages that carried the marker. Its name holds
            // group 1, so the click handler can read it from the button GameObject.
            if (bRetVipComp)
            {
                UIEventListener.Get(btnListenChat).onClick = OnListenMyChatClicked;
                btnListenChat.name = vipValue;
            }else
            {
                btnListenChat.SetActive(false);
            }
                
			icon_wide = iconTran.FindChild("m_ChatInfo_HeadWide").gameObject;
			icon_vip = iconTran.FindChild("ChatInfo_HeadVip").gameObject;
			iconTran.FindChild("ChatInfo_HeadVip").FindChild("m_VipFlash2").gameObject.SetActive(false);
			iconTran.FindChild("ChatInfo_HeadVip").FindChild("m_Sprite_diamondbg2").gameObject.SetActive(false);
		}
		else if (co == ChatOwner.MyChat)
		{
			Transform MyChat = go.transform.FindChild("GameObject_MyChatInfos");
			lbLvl = MyChat.FindChild("Label_Myplayerlevel").GetComponent<UILabel>();
			lbInfo = MyChat.FindChild("Label_MyChatInfo").GetComponent<UILabel>();
			lbName = MyChat.FindChild("Label_Myplayername").GetComponent<UILabel>();
			Transform iconTran = MyChat.FindChild("MyChatInfo_HeadIcon");
            icon = iconTran.gameObject;
			icon_wide = iconTran.FindChild("m_MyChatInfo_HeadWide").gameObject;
			btnListenChat = MyChat.FindChild("m_Button_ListenMyChat").gameObject;
            if (bRetVipComp)
            {
                UIEventListener.Get(btnListenChat).onClick = OnListenMyChatClicked;
                btnListenChat.name = vipValue;
            }
            else
            {
                btnListenChat.SetActive(false);
            }
            
			icon_vip = iconTran.FindChild("MyChatInfo_HeadVip").gameObject;	
			iconTran.FindChild("MyChatInfo_HeadVip").FindChild("m_VipFlash1").gameObject.SetActive(false);
			iconTran.FindChild("MyChatInfo_HeadVip").FindChild("m_Sprite_diamondbg1").gameObject.SetActive(false);
		}
        else if (co == ChatOwner.SystemChat)
        {
            Transform SystemChat = go.transform.FindChild("GameObject_SystemInfos");
            lbLvl = SystemChat.FindChild("Label_Systemlevel").GetComponent<UILabel>();
            lbInfo = SystemChat.FindChild("Label_SystemChatInfo").GetComponent<UILabel>();
            lbName = SystemChat.FindChild("Label_Systemname").GetComponent<UILabel>();
            btnListenChat = SystemChat.FindChild("m_Button_ListenSystemChat").gameObject;
            if (bRetVipComp)
            {
                UIEventListener.Get(btnListenChat).onClick = OnListenMyChatClicked;
                btnListenChat.name = vipValue;
            }
            else
            {
                btnListenChat.SetActive(false);
            }
        }

        lbLvl.text = ChatMsg.m_ucSrcLvl.ToString();

        lbInfo.onAddEmoj = new UILabel.EmojDelegate(GameUtility.GetInstance().SetEmojAtlas);
        // The displayed text goes through CheckUndueWord. The label's emoji callback is set before
        // the text so emoji in it resolve.
        lbInfo.text = GameUtility.GetInstance().CheckUndueWord(ChatMsg.m_szContent);
        lbName.text = ChatMsg.m_szSrcName;

        // In world and army, the player's own rows show the configured "My" text instead of their
        // name.
        if (chatType == ChatType.WorldChat || chatType == ChatType.Armychat)
        {
            if (co == ChatOwner.MyChat)
            {
                CData_AttributeName_Element myElement = CData_AttributeName.GetInstance().GetValue_ByIndex("My");
                if (!myElement.GetError()) { lbName.text = myElement.m_Name; }
            }
        }
		// System rows have no VIP or head icons, so those variables stay null and the checks skip
		// them.
		if (icon_vip)
		{
			icon_vip.SetActive(ChatMsg.m_ucSrcVIP > 0 && !InitServerConfig.bIosReview);
		}
		if (icon)
		{
			if (co == ChatOwner.MyChat)
			{
                StaticMethod.SetPlayHeadPic(icon.GetComponent<UISprite>(), UnitySystemConf.SystemData.m_ucHeadID);
            }
			else if (co == ChatOwner.OtherPeopleChat)
			{
                StaticMethod.SetPlayHeadPic(icon.GetComponent<UISprite>(), ChatMsg.m_ucFlag1);
			}
		}

		if (icon_wide)
		{
			if (co == ChatOwner.MyChat)
			{
				icon_wide.GetComponent<UISprite>().spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
			}
			else if (co == ChatOwner.OtherPeopleChat)
			{
				icon_wide.GetComponent<UISprite>().spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, ChatMsg.m_ucFlag2).m_HeadIcon;
			}
		}
        
		go.transform.FindChild("Label_playertime").GetComponent<UILabel>().text = ChatMsg.m_Time;
        // The flag for this channel flips, so the first world row after start shows BG1, the next
        // BG2, and so on.
        bool bShowBg = false;
        if (chatType == ChatType.WorldChat)
        {
            m_bShowWorldBG = !m_bShowWorldBG;
            bShowBg = m_bShowWorldBG;
        }
        else if (chatType == ChatType.Armychat)
        {
            m_bShowArmyBG = !m_bShowArmyBG;
            bShowBg = m_bShowArmyBG;
        }
        else if (chatType == ChatType.PrivateChat)
        {
            m_bShowPrivateBG = !m_bShowPrivateBG;
            bShowBg = m_bShowPrivateBG;
        }
		go.transform.FindChild("Sprite_Chat_BG1").gameObject.SetActive(bShowBg);
		go.transform.FindChild("Sprite_Chat_BG2").gameObject.SetActive(!bShowBg);
		go.SetActive(m_ctCurChatType == chatType || 
						(m_ctCurChatType == ChatType.WorldChat && co == ChatOwner.SystemChat));

		ShowChatCtl();
		go.transform.FindChild("GameObject_ChatInfos").gameObject.SetActive(ChatOwner.OtherPeopleChat == co);
		go.transform.FindChild("GameObject_MyChatInfos").gameObject.SetActive(ChatOwner.MyChat == co);
        go.transform.FindChild("GameObject_SystemInfos").gameObject.SetActive(ChatOwner.SystemChat == co);

		// Re-hides the template in case cloning or InitShow left it active.
		m_uiPlayerChat.m_GameChatMain.SetActive(false);

		switch (chatType)
		{
			case ChatType.WorldChat:
				m_lWorldChat.Add(go);
				DelExtraChat(m_lWorldChat, UnitySystemConf.SystemData.m_lWorldChatInfo, ChatType.WorldChat);
				break;
			case ChatType.Armychat:
				m_lArmyChat.Add(go);
				DelExtraChat(m_lArmyChat, UnitySystemConf.SystemData.m_lArmyChatInfo, ChatType.Armychat);
				break;
			case ChatType.PrivateChat:
				// A private message whose sender name equals the local player is labelled with the
				// current whisper target text. Otherwise it uses the "chatWhisperFrom" format with
				// the sender name minus its last character.
				if (ChatMsg.m_szSrcName == UnitySystemConf.SystemData.m_strName)
				{
					// 悄悄话给对方为我自己
					lbName.text = m_uiPlayerChat.m_Label_SiLiaoPlayerName.text;
				}
				else
				{
					//收到别人的悄悄话
					string whisperFrom = string.Empty;
					CData_AttributeName_Element att = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperFrom");
					if (!att.GetError())
					{
						whisperFrom = att.m_Name;
						string strName = ChatMsg.m_szSrcName.Substring(0, ChatMsg.m_szSrcName.Length - 1);
						whisperFrom = string.Format(whisperFrom, strName);
					}
					lbName.text = whisperFrom;
				}

				m_lPrivateChat.Add(go);
				DelExtraChat(m_lPrivateChat, UnitySystemConf.SystemData.m_lPrivateChatInfo, ChatType.PrivateChat);
				break;
			default :
                {
				    break;
                }
		}
        m_uiPlayerChat.m_Sprite_chatPoint1.gameObject.SetActive(chatType == ChatType.WorldChat && chatType != m_ctCurChatType);
        m_uiPlayerChat.m_Sprite_chatPoint2.gameObject.SetActive(chatType == ChatType.PrivateChat && chatType != m_ctCurChatType);
        m_uiPlayerChat.m_Sprite_chatPoint3.gameObject.SetActive(chatType == ChatType.Armychat && chatType != m_ctCurChatType);

		//新信息的情况 或 发送的情况 展开表格
		if (frameBottom > MatrixBottom || co == ChatOwner.MyChat)
		{
			m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().UpdateScrollbars();
			m_uiPlayerChat.m_uipos.GetComponent<UIScrollView>().ResetPosition();
		}
        else
        {
            if (Mgr.UI.Actived(FrameID.FRAME_CREATEPLAERCHAT) && chatType == m_ctCurChatType)//表明聊天室目前打开了并且是收到的是此类型的消息);
            {
                SetUnreadChatNum(m_curChatUnreadNum + 1);
            }
        }
		// Every row gets the add-black handler, and the button starts hidden. A world message from
		// another player triggers SetLaHei, which rescans the whole world list and may reveal
		// buttons on older rows too.
		GameObject addBlackBtn = go.transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject;
		UIEventListener.Get(addBlackBtn).onClick = OnWorldLaHeiClicked;
        addBlackBtn.SetActive(false);
		//判斷是否需要显示拉黑按鈕
		if (co == ChatOwner.OtherPeopleChat && chatType == ChatType.WorldChat)
		{
			SetLaHei();
		}

		// The row's final visibility depends only on whether its channel is the current tab.
		go.SetActive(chatType == m_ctCurChatType);
	}

	/// <summary>
	/// Finds the clicked button's row index and blocks the sender of the world message at that same
	/// index.
	/// </summary>
	public void OnWorldLaHeiClicked(GameObject go)
	{
		for (int i = 0; i < m_lWorldChat.Count; i++)
		{
			GameObject addBlackBtn = m_lWorldChat[i].transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject;
			if (addBlackBtn == go)
			{
				// 世界聊天保证了索引的ID
				if (UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count > i)
				{
					SaveLahei(UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i].m_uiSrcAccountID, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[i].m_szSrcName);
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13019);
				}
			}
		}
	}

	/// <summary>
	/// An ID that is already present is ignored, so the name stored first is kept and nothing is
	/// saved again.
	/// </summary>
	public void SaveLahei(uint id, string strName)
	{
		string str = CTools.Instance().GetStrTextTrim(strName);

		if (!m_DicLaHei.ContainsKey(id))
		{
			m_DicLaHei.Add(id, strName);
			SaveForbittenAccountToClient();
		}
	}

    /// <summary>
    /// The bar is visible exactly when the count is non-zero. The label text is updated only if the
    /// "ChatGetInfo" format exists.
    /// </summary>
    private void SetUnreadChatNum(int num)
    {
        m_curChatUnreadNum = num;
        CData_AttributeName_Element att = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatGetInfo");
        if (!att.GetError())
        {
            m_uiPlayerChat.m_NewMessegeNumLabel.text = string.Format(att.m_Name, m_curChatUnreadNum);
        }
		m_uiPlayerChat.m_Button_NewMessegeBar.SetActive(0 == m_curChatUnreadNum ? false : true);
    }

    /*
     * 计算panel是否超出显示范围
     */
    public float GetPanelTransformMatrix(UIPanel panel)
    {
        // Returns the y of the bottom edge of the panel's clip region: the clip centre minus half
        // the view height.
        Vector2 size = panel.GetViewSize() * 0.5f;
        float bottom = panel.finalClipRegion.y;
        return bottom - size.y;
    }

	/// <summary>
	/// Searches world rows, then army rows, then private rows for the row whose head icon is go.
	/// The first match sets the current type, the selected index and the private target, then opens
	/// ChatPlayerInfo. If nothing matches, nothing changes.
	/// </summary>
	public void OnHeroHeadIconClicked(GameObject go)
	{
		int curSelHeroHead = -1;
		for (int i = 0; i < m_lWorldChat.Count; i++)
		{
			Transform tfobj = m_lWorldChat[i].transform.FindChild("GameObject_ChatInfos");
			Transform headIconTranObj = tfobj.FindChild("m_ChatInfo_HeadIcon");
			// Only the world search checks that the matching message index exists.
			if (i < UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Count &&
				headIconTranObj.gameObject == go)
			{
				curSelHeroHead = i;
				m_curSelHeroHead = i;
				m_ctCurChatType = ChatType.WorldChat;

                StaticMethod.SetPlayHeadPic(m_uiPlayerChat.m_ChatInfo_HeadIcon, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag1);
                m_uiPlayerChat.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag2).m_HeadIcon;
				m_uicurChatID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_uiSrcAccountID;
                m_uiDestServerID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_iSrcServerID;

				m_sCurChatName = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_szSrcName;
                // playerInfo is filled field by field without new, so C# requires every field to
                // be assigned before use. A new field must be set in all three branches.
                playerInfo info;
                info.m_accId = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_uiSrcAccountID;
                info.mName = m_sCurChatName;
                info.mWide = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag2).m_HeadIcon;
                info.mIconID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag1;
                info.mLevel = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_ucSrcLvl;
                info.mVipLv = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_ucSrcVIP;
                info.mUnionName = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_unionName;
                info.mUnionID = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead].m_uiUnionID;

				Mgr.UI.GetPanel<ChatPlayerInfo>(FrameID.FRAME_CHATPLAYERINFO).Active(info);

				// Keeps a reference to the clicked list entry for SetPrivateChatInfo.
				m_curPrivateChatInfo = UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg[curSelHeroHead];
				return;
			}
		}

		for (int i = 0; i < m_lArmyChat.Count; i++)
		{
			Transform tfobj = m_lArmyChat[i].transform.FindChild("GameObject_ChatInfos");
			Transform headIconTranObj = tfobj.FindChild("m_ChatInfo_HeadIcon");
			if (headIconTranObj.gameObject == go)
			{
				curSelHeroHead = i;
				m_curSelHeroHead = i;
				m_ctCurChatType = ChatType.Armychat;
                StaticMethod.SetPlayHeadPic(m_uiPlayerChat.m_ChatInfo_HeadIcon, UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag1);
                m_uiPlayerChat.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag2).m_HeadIcon;
				m_uicurChatID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_uiSrcAccountID;
                m_uiDestServerID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_iSrcServerID;
				m_sCurChatName = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_szSrcName;
                playerInfo info;
                info.m_accId = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_uiSrcAccountID;
                info.mName = m_sCurChatName;
                info.mWide = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag2).m_HeadIcon;
                info.mIconID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag1;
                info.mLevel = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_ucSrcLvl;
                info.mVipLv = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_ucSrcVIP;
                info.mUnionName = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_unionName;
                info.mUnionID = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead].m_uiUnionID;

				Mgr.UI.GetPanel<ChatPlayerInfo>(FrameID.FRAME_CHATPLAYERINFO).Active(info);

				m_curPrivateChatInfo = UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg[curSelHeroHead];
				return;
			}
		}

		for (int i = 0; i < m_lPrivateChat.Count; i++)
		{
			Transform tfobj = m_lPrivateChat[i].transform.FindChild("GameObject_ChatInfos");
			Transform headIconTranObj = tfobj.FindChild("m_ChatInfo_HeadIcon");
			if (headIconTranObj.gameObject == go)
			{
				curSelHeroHead = i;
				m_curSelHeroHead = i;
				m_ctCurChatType = ChatType.PrivateChat;
                StaticMethod.SetPlayHeadPic(m_uiPlayerChat.m_ChatInfo_HeadIcon, UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag1);
                m_uiPlayerChat.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag2).m_HeadIcon;
				m_uicurChatID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_uiSrcAccountID;
                m_uiDestServerID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_iSrcServerID;
				m_sCurChatName = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_szSrcName;
                playerInfo info;
                info.m_accId = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_uiSrcAccountID;
                info.mName = m_sCurChatName;
                info.mWide = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag2).m_HeadIcon;
                info.mIconID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_ucFlag1;
                info.mLevel = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_ucSrcLvl;
                info.mVipLv = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_ucSrcVIP;
                info.mUnionName = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_unionName;
                info.mUnionID = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead].m_uiUnionID;

				Mgr.UI.GetPanel<ChatPlayerInfo>(FrameID.FRAME_CHATPLAYERINFO).Active(info);

				m_curPrivateChatInfo = UnitySystemConf.SystemData.m_lPrivateChatInfo.m_ChatMsg[curSelHeroHead];
				return;
			}
		}
	}
	
	/// <summary>
	/// Called after every add, so removing at most one oldest entry keeps the count at or below the
	/// cap. With cap 200 and 201 rows, row 0 and message 0 are removed and the remaining rows are
	/// repositioned.
	/// </summary>
	private void DelExtraChat(List<GameObject> chat, UnitySystemConf.SystemData.ChatInfo cm, ChatType chatType)
	{
		// Types without their own case use the world cap.
		int maxNumber = m_WORLDCHATMAXCHATNUM;
		switch (chatType)
		{
			case ChatType.PrivateChat:
				{
					maxNumber = m_PRIVATECHATMAXCHATNUM;
					break;
				}
			case ChatType.Armychat:
				{
					maxNumber = m_ARMYCHATMAXCHATNUM;
					break;
				}
			case ChatType.WorldChat:
				{
					maxNumber = m_WORLDCHATMAXCHATNUM;
					break;
				}
			default:
				break;
		}
		if (chat.Count > maxNumber)
		{
			GameObject.Destroy(chat[0]);
			chat.RemoveAt(0);
			cm.m_ChatMsg.RemoveAt(0);
			ResetChatPos(chat);
		}
	}
	/// <summary>
	/// Re-packs rows from the template's y downward, so after a removal the row now at index 0
	/// moves to the template position.
	/// </summary>
	public void ResetChatPos(List<GameObject> chat)
	{
		for (int i = 0; i < chat.Count; i++)
		{
			Vector3 pos = chat[i].transform.localPosition;
			chat[i].transform.localPosition = new Vector3(pos.x,
															m_uiPlayerChat.m_GameChatMain.transform.localPosition.y - i * m_ITEMSPACE,
															pos.z);
		}
	}


	public bool IsHaveArmy()
	{
		return  null != UnitySystemConf.SystemData.m_UnionInfo;
	}

	public string GetPrivateChatPlayerName()
	{
		return m_sCurChatName;
	}
	public bool IsHavePrivateChat()
	{
		return m_sCurChatName != string.Empty && null != m_sCurChatName;
	}

	/// <summary>
	/// Rejects army chat without a union and private chat without a target. Then, except for
	/// NewGet, it consumes local '@' commands and turns '/'-prefixed text into GM. It checks
	/// emptiness and world-chat limits, then routes the message.
	/// </summary>
	public void SendMsgWithString(ChatType cs, string str)
	{
		if (cs == ChatType.Armychat && !IsHaveArmy())
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 108);
			return;
		}
		else if (cs == ChatType.PrivateChat && !IsHavePrivateChat())
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13016);
			return;
		}

		string strInput = str;
        // NewGet text bypasses command handling and GM detection.
        if (cs != ChatType.NewGet)
        {
            if (OnClientStoryLineGM(strInput))
            {
                return;
            }
            if (OnClientGM(strInput))
            {
                return;
            }
            if (IsGM(strInput))
            {
                cs = ChatType.GM;
            }
        }

        // Text counts as empty when it is an empty string or its trimmed form equals the
        // placeholder text. GM and NewGet skip this check.
        if (cs == ChatType.Armychat || cs == ChatType.PrivateChat || cs == ChatType.WorldChat)
        {
            string str1 = CTools.Instance().GetStrTextTrim(strInput);
            bool bEmptyInput = (str1 == DataHelper.GetValue_ByIndex_AttributeName("ChatInputbg").m_Name || strInput == string.Empty);
            if (bEmptyInput)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10013);
                return;
            }
        }

		if (cs == ChatType.WorldChat)
		{
			// 世界聊天特殊
			CData_ParameterConfig_Element ChatLimitLv = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatLimitLv");
			// A missing level-limit config blocks world sending without any tip.
			if (ChatLimitLv.GetError())
			{
				return;
			}
			int limitLv = int.Parse(ChatLimitLv.m_Value);
			if ((int)UnitySystemConf.SystemData.m_ucLevel < limitLv)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.WorldChatLvLimit, 0, new object[] { limitLv });
				return;
			}

            //世界聊天冷却时间
            if (m_curWorldChatCD != -1 && m_curWorldChatCD < m_worldChatCD)
            {
                return;
            }

			m_curWorldChatCD = 0.0f;
			Mgr.Instance.StartCoroutine(UpdateCurWorldChatCd());
		}
		
		// Army, GM and same-server private messages go through the CSMsgRequestTalk request.
		// World, NewGet and cross-server private messages go through CChatNew.
		if (cs == ChatType.Armychat || cs == ChatType.GM
            || (cs == ChatType.PrivateChat && m_uiDestServerID == 0))
        {
			CSMsgRequestTalk msg = new CSMsgRequestTalk();
			// The enum's number becomes the type byte: 7 for army, 6 for GM, 1 for private.
			msg.m_ucType = (byte)cs;
			msg.m_uiDstAccID = 0;

            if (cs == ChatType.PrivateChat && m_uiPlayerChat.m_Label_SiLiaoPlayerName.text != string.Empty)
            {
                msg.m_uiDstAccID = m_uicurChatID;
            }
			// The length is the UTF-8 byte count, not the character count, so "你好" is sent with a
			// length of 6.
			byte[] testBytes = Encoding.UTF8.GetBytes(strInput);
			ushort strLen = (ushort)Encoding.UTF8.GetByteCount(strInput);
			
			msg.m_usContentLen = strLen;
			msg.m_szContent = Encoding.UTF8.GetString(testBytes); 
			object[] param = new object[]
				{
					msg
				};
			AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTTALK, param);
            // NewGet sends leave the input box untouched.
            if (cs != ChatType.NewGet)
            {
			    m_uiPlayerChat.m_Label_ChatInputbg.text = string.Empty;     //发送信息后显示框内容清空
                m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value = string.Empty;
            }
		}
		else
		{
			uint dstId = 0;
			uint dstServerId = 0;
            // This stays WorldChat unless a private message has a whisper target, so NewGet is
            // sent as world type with IDs 0.
            ChatInfoType ciT = ChatInfoType.WorldChat;

            if (cs == ChatType.PrivateChat && m_uiPlayerChat.m_Label_SiLiaoPlayerName.text != string.Empty)
            {
                dstId = m_uicurChatID;
                dstServerId = m_uiDestServerID;
                ciT = ChatInfoType.PrivateChat;
            }
			CChatNew.Instance().SendMsgWithString(ciT, strInput, dstServerId, dstId);
            if (cs != ChatType.NewGet)
            {
			    m_uiPlayerChat.m_Label_ChatInputbg.text = string.Empty;     //发送信息后显示框内容清空
                m_uiPlayerChat.m_Input_ChatInputbg.GetComponent<UIInput>().value = string.Empty;
            }
		}
	}

	/// <summary>
	/// Reads the input label, cuts it at the third newline, rewrites "##" sequences, then runs the
	/// full send checks.
	/// </summary>
	public void SendMsg(ChatType cs)
	{
		string str = m_uiPlayerChat.m_Label_ChatInputbg.text;		// 获取发送的信息
		str = RemoveExtraLine(str);
		str = ChangeSymbol(str);

		SendMsgWithString(cs, str);
	}
	//删除聊天的信息，最多只显示3个换行
	public string RemoveExtraLine(string chatText)
	{
		// Stops at the third '\n', so at most two newlines remain. "a\nb\nc\nd" stops at index 5
		// and returns "a\nb\nc". Text with fewer than three newlines is returned unchanged.
		string newStr = chatText;
		//聊天文本不能超过3个空白行
		int num = 0;
		int index = 0;
		
		foreach (char c in chatText)
		{
			if (c == '\n')
				num++;
			if (num == 3)
				break;

			index++;
		}
		if (index < chatText.Length)
			newStr = chatText.Substring(0, index);

		return newStr;
	}

    /// <summary>
    /// Does nothing until a head icon has been clicked. It overwrites the stored message with the
    /// local player's content, name, IDs, head, frame, level and VIP, then adds it as the player's
    /// own private row.
    /// </summary>
    public void SetPrivateChatInfo(string content)
    {
        if (null == m_curPrivateChatInfo)
            return;

        m_curPrivateChatInfo.m_szContent = content;
        m_curPrivateChatInfo.m_szSrcName = UnitySystemConf.SystemData.m_strName;
        m_curPrivateChatInfo.m_uiSrcAccountID = UnitySystemConf.SystemData.uID;
        m_curPrivateChatInfo.m_ucFlag1 = UnitySystemConf.SystemData.m_ucHeadID;
        m_curPrivateChatInfo.m_ucFlag2 = UnitySystemConf.SystemData.m_ucFrameID;
        m_curPrivateChatInfo.m_ucSrcLvl = (byte)UnitySystemConf.SystemData.m_ucLevel;
        m_curPrivateChatInfo.m_ucSrcVIP = (byte)UnitySystemConf.SystemData.m_ucVipLv;
        AddChatMsg(m_curPrivateChatInfo, ChatOwner.MyChat, ChatType.PrivateChat);
    }

	public bool OnClientStoryLineGM(string text)
	{
		if (text == "@storyline")
		{
			ILog.Warn(UnitySystemConf.SystemData.m_StoryLineLog);
			return true;
		}
		return false;
	}
	public bool OnClientGM(string text)
	{
		if (text == "@debugon")
		{
			GameAllEx.Instance.m_bShowBugList = true;
			PlayerPrefs.SetString(JsonHashIDs.DebugLog, "1");
			ILog.Info("DebugLog is Start!");
			return true;
		}
		else if( text == "@debugoff")
		{
			GameAllEx.Instance.m_bShowBugList = false;
			PlayerPrefs.SetString(JsonHashIDs.DebugLog, "0");
			return true;
		}
		else if (text == "@debugclear")
		{
            UnitySystemConf.GameBaseAll.mline.Clear();
			return true;
		}
		else if (text == "@clearVersion")
		{
			PlayerPrefs.SetString(JsonHashIDs.LocalVersion, string.Empty);
			return true;
		}
		else if (text == "@testui")
		{
			Mgr.UI.Active(FrameID.UI_RechargeGiftNew);
			return true;
		}
		else if (text == "@changelanguage0")
		{
			// Stores the language choice, then asks for confirmation to restart through
			// OnRestartApp so the setting takes effect.
			PlayerPrefs.SetString(JsonHashIDs.languageid, "0");
			CSystemTip.Instance.ResetView();
			string szContent = DataHelper.LanguageFormat("ReStartGame", string.Empty);
			SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, szContent, OnRestartApp, null);
			data.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
			Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
			return true;
		}
		else if (text == "@changelanguage1")
		{
			PlayerPrefs.SetString(JsonHashIDs.languageid, "1");
			CSystemTip.Instance.ResetView();
			string szContent = DataHelper.LanguageFormat("ReStartGame", string.Empty);
			SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, szContent, OnRestartApp, null);
			data.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
			Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
			return true;
		}
		else if (text == "@testmove")
		{
			MapFrame map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
			if (map != null && map.actived && null != map.m_Leader)
			{
				WMapLeadCtrl me = map.m_Leader.GetComponent<WMapLeadCtrl>();
				if (null != me)
				{
					me.testMove();
				}
			}
			return true;
		}
		else if(text == "@clearacc")
		{
            GameAllEx.Instance.clearLocalCatchAccount(eAccountType.eAccount_Test);
			return true;
		}
        else if (text == "@clearguest")
        {
            GameAllEx.Instance.clearLocalCatchAccount(eAccountType.eAccount_Guest);
            return true;
        }
        else if (text.IndexOf("@verpay") >= 0)
        {
            // Needs at least five space-separated parts and passes parts 1–4. Shorter input is
            // still consumed without any action.
            string[] strInfo = text.Split(' ');
            if (strInfo.Length >= 5)
            {
                ReceiptVerify.pushReceiptInfo(strInfo[1], strInfo[2], strInfo[3], strInfo[4]);
            }
            return true;
        }
        else if (CGMCmd.ProcCmd(text))
        {
            return true;
        }

        return false;
	}
	private void OnRestartApp(object obj)
	{
		ComFunc.PluginReStart();
	}

	/// <summary>
	/// Any text starting with '/' counts as GM; empty text does not.
	/// </summary>
	public bool IsGM(string text)
	{
		bool bGm = false;
		if (text.Length > 0  && text[0] == '/')
		{
			bGm = true;
		}

		return bGm;
	}

	/// <summary>
	/// Each "##" is changed to "#e" when at least three characters follow the first '#'. "ab##12"
	/// becomes "ab#e12", while "##1" stays the same because index 3 does not exist.
	/// </summary>
	public string ChangeSymbol(string text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '#')
			{
				if (i + 3 < text.Length && text[i + 1] == '#')
				{
					text = text.Remove(i + 1, 1);
					text = text.Insert(i + 1, "e");
				}
			}
		}
		return text;
	}
	// 在\n的时候会使用到此函数(删除左边的fff[],call[],25,e[])
	public string DeleteExtraString(string s)
	{
		int left = s.IndexOf("[");
		int right = s.IndexOf("]");
		if (left == 0 && right > 0 && left < right && right <= s.Length)
		{
			s = s.Substring(right + 1);
		}
		if (left == -1 || right == -1)
		{
			return null;
		}
		return s;
	}
	/// <summary>
	/// True only when the given channel is the current tab and the chat frame is active.
	/// </summary>
	public bool IsChatOpen(ChatType chatType)
	{
		bool bOpen = false;
		switch (chatType)
		{
			case ChatType.PrivateChat:
				bOpen |= (m_ctCurChatType == ChatType.PrivateChat);
				break;
			case ChatType.Armychat:
				bOpen |= (m_ctCurChatType == ChatType.Armychat);
				break;
			case ChatType.WorldChat:
				bOpen |= (m_ctCurChatType == ChatType.WorldChat);
				break;
			default:
				break;
		}
		bOpen &= Mgr.UI.Actived(FrameID.FRAME_CREATEPLAERCHAT);
		return bOpen;
	}

	/// <summary>
	/// Sets the same chat-point state on the city main view, ChatAct and the union building panel.
	/// </summary>
	public void SetArmyChat(bool bVisible)
	{
		UI_CityMainLogic.Instance().SetChatPoint(bVisible);
		Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).SetChatPoint(bVisible);
		Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).SetUnionChat(bVisible);
	}
    /// <summary>
    /// Zeroes the channel's shared unread counter. Private also closes its pop-up frame, and army
    /// also clears the chat points on the other panels.
    /// </summary>
    public void ClearUnreadChatNum(ChatType chatType)
    {
        switch (chatType)
        {
            case ChatType.PrivateChat:
                UnitySystemConf.SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum = 0;
                Mgr.UI.DeActive(FrameID.FRAME_CHATSOLEACT);
                break;
            case ChatType.Armychat:
                UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum = 0;
                SetArmyChat(false);
                break;
            case ChatType.WorldChat:
                UnitySystemConf.SystemData.m_lWorldChatInfo.m_unReadChatMsgNum = 0;
                break;
            default:
                break;
        }

    }
	
    /// <summary>
    /// Adds frame time until the elapsed value reaches the cooldown. Update then sets it back to
    /// -1, which ends the cooldown.
    /// </summary>
    IEnumerator UpdateCurWorldChatCd()
    {
        while(m_curWorldChatCD < m_worldChatCD)
        {
            m_curWorldChatCD += Time.deltaTime;

            if (m_curWorldChatCD >= m_worldChatCD)
            {
                yield break;
            }
            yield return null;
        }
    }
	/// <summary>
	/// While a cooldown runs on the world tab, the send button is disabled and the remaining whole
	/// seconds are shown. With a 6-second cooldown and 2.5 s elapsed, (int)3.5 shows 3.
	/// </summary>
	public override void Update()
	{
		base.Update();

        if (m_curWorldChatCD != -1.0f)
        {
            if (m_curWorldChatCD >= m_worldChatCD)
            {
                m_curWorldChatCD = -1.0f;
            }
            if (m_ctCurChatType == ChatType.WorldChat)
            {
                m_uiPlayerChat.m_Label_EnterChat.gameObject.SetActive(false);
                m_uiPlayerChat.m_Label_ChatCD.gameObject.SetActive(true);
                m_uiPlayerChat.m_Button_EnterChat.GetComponent<UIButton>().isEnabled = false;

                CData_AttributeName_Element att = CData_AttributeName.GetInstance().GetValue_ByIndex("ChatWorldLimitCD");
                if (!att.GetError())
                {
                    m_uiPlayerChat.m_Label_ChatCD.text = string.Format(att.m_Name, (int)(m_worldChatCD - m_curWorldChatCD));
                }
            }
            else
            {
                m_uiPlayerChat.m_Label_EnterChat.gameObject.SetActive(true);
                m_uiPlayerChat.m_Label_ChatCD.gameObject.SetActive(false);
                m_uiPlayerChat.m_Button_EnterChat.GetComponent<UIButton>().isEnabled = true;
            }

        }
        else if (null != m_uiPlayerChat)
        {
            m_uiPlayerChat.m_Label_EnterChat.gameObject.SetActive(true);
            m_uiPlayerChat.m_Label_ChatCD.gameObject.SetActive(false);
            m_uiPlayerChat.m_Button_EnterChat.GetComponent<UIButton>().isEnabled = true;
        }

        // With unread messages pending, the content bottom is measured every frame. Once all
        // content fits above the view bottom, the count is cleared.
        if (m_curChatUnreadNum == 0)
        {
            return;
        }
        UIPanel panel = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
        UIPanel WorldChatsv = m_uiPlayerChat.m_uipos.GetComponent<UIPanel>();
        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(WorldChatsv.transform, WorldChatsv.transform);
        float frameBottom = bound.min.y;
        float MatrixBottom = GetPanelTransformMatrix(panel);
        if (frameBottom > MatrixBottom)
        {
            SetUnreadChatNum(0);
        }
	}

	/// <summary>
	/// Checks each world message in turn, which reveals add-black buttons for any sender that meets
	/// the repeat rule.
	/// </summary>
	public void SetLaHei()
	{
		foreach (UnitySystemConf.SystemData.ChatMesasge ChatMsg in UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg)
		{
			IsNeedShowLaHei(ChatMsg);
		}
	}

	/// <summary>
	/// Counts copies of the same trimmed text in a row from this sender across the world list.
	/// Another message from that sender resets the count, while other senders do not interrupt it.
	/// With ChatDisableActNum set to 2, the third copy qualifies, but only if the sender's level is
	/// below 40 or their VIP is 0.
	/// </summary>
	public bool IsNeedShowLaHei(UnitySystemConf.SystemData.ChatMesasge ChatMsg)
	{
        int num = 0;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatDisableActNum");
        int chatShowNum = int.Parse(element.m_Value);
		foreach (UnitySystemConf.SystemData.ChatMesasge cm in UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg)
		{
			if (cm.m_uiSrcAccountID == ChatMsg.m_uiSrcAccountID)
			{
				if (CTools.Instance().GetStrTextTrim(cm.m_szContent) == CTools.Instance().GetStrTextTrim(ChatMsg.m_szContent))
				{
					num++;
					if (num >= chatShowNum + 1)
					{
                        // 40级4元以后不显示
                        if (ChatMsg.m_ucSrcLvl < 40 || ChatMsg.m_ucSrcVIP < 1)
                        {
                            ShowLaHeiButton(ChatMsg);
                            return true;
                        }
					}
				}
				else
				{
					num = 0;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Shows the add-black button on every world row from this sender, matching rows to messages by
	/// list index.
	/// </summary>
	public void ShowLaHeiButton(UnitySystemConf.SystemData.ChatMesasge ChatMsg)
	{
		int num = 0;
		foreach (UnitySystemConf.SystemData.ChatMesasge cm in UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg)
		{
			if (cm.m_uiSrcAccountID == ChatMsg.m_uiSrcAccountID)
			{
				if (num < m_lWorldChat.Count)
				{
					GameObject addBlackBtn = m_lWorldChat[num].transform.FindChild("GameObject_ChatInfos").FindChild("m_Button_AddBlack").gameObject;
					addBlackBtn.SetActive(true);
				}
			}
			num++;
		}
	}
	#endregion



}
