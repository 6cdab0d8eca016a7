/*
 * Runs a post-battle reward panel where the player turns over up to four cards, each holding an
 * item. On activation it shows preview icons for the items in TurnCardItemInfos, then counts down
 * and shuffles the cards, either when the confirm button is pressed or when the nFst countdown
 * ends. It then counts down nSec while the player picks cards. Each pick sends a turn-card request
 * to the server, and the public ShowOneReward and ShowAllReward methods place the rewarded items
 * into free slots. The flags bTurnCardOver, bWaitTurnCardOver, bCloseView and bGoHome, together
 * with CurOpenNum, are shared by the click handlers, the coroutines and Update, and they decide
 * when the panel closes and loads the main city scene.
 */
using System;
using Game;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

class CRandomReward : UIBasePanel
{

    //UI界面
    public GameObject m_UIView;
    /// <summary>
    /// Filled from the panel's root object in Initialization; every other method reaches the card
    /// sprites, buttons and labels through it.
    /// </summary>
    public UI_RandomRewardUI m_UIInfo;

    /// <summary>
    /// Parent objects for item icons, one per slot; index 0 to 3 is the slot number used across all
    /// the per-slot arrays.
    /// </summary>
    private GameObject[] RewardPos;
    /// <summary>
    /// Price line objects per slot, hidden in ShowOneReward once that slot is opened.
    /// </summary>
    private GameObject[] RewardPrice = null;
    /// <summary>
    /// Per-slot flags, recreated as all false in ShowUI; ShowAllReward places each item into the
    /// first slot still false.
    /// </summary>
    private bool[] RewardHasGet = null;

    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();		//记录每种道具数量
    /// <summary>
    /// Keys are the icon objects currently on screen and values their item IDs; the keys are
    /// destroyed and the map is cleared whenever the icons are replaced.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();	//记录所有道具UI
    /// <summary>
    /// Maps each of the four pay buttons to its slot index, so OnCloose and ShowOneReward can
    /// translate between button and slot.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemBtnInfos = new Dictionary<GameObject, int>();	//记录每个BtnID

    /// <summary>
    /// Number of cards opened in this round; ShowMoney prices the next card from it, and at 4 the
    /// pay buttons are removed.
    /// </summary>
    public int CurOpenNum = 0;		//记录打开个数
    public int nIndex = -1;
    /// <summary>
    /// Seconds left before the cards shuffle on their own; ActiveComplete resets it to 33.
    /// </summary>
    public int nFst = 33;
    /// <summary>
    /// Seconds left for picking after the shuffle; ActiveComplete resets it to 30.
    /// </summary>
    public int nSec = 30;
    /// <summary>
    /// Seconds before an automatic close once a close is pending; ActiveComplete resets it to 3,
    /// not 5.
    /// </summary>
    public int nCloseTime = 5;
    /// <summary>
    /// Time.time of the last countdown tick, so Update only ticks once per second.
    /// </summary>
    private float fTimeTemp = 0;
    /// <summary>
    /// Time.time of the last tick of the close countdown.
    /// </summary>
    private float fTimeTemp_Close = 0;
    /// <summary>
    /// Set once no more cards can be turned; it stops the countdowns and sends OnBtnClose down its
    /// closing branch.
    /// </summary>
    public bool bTurnCardOver = true;
    /// <summary>
    /// False while waiting to shuffle (the nFst phase), true once the shuffle has started (the nSec
    /// phase).
    /// </summary>
    public bool bWaitTurnCardOver = true;
    private bool bHasSoul = false;
    public bool bCloseView = false;
    public bool bGoHome = false;

    string _ClosecardEffectName = "common_ui_card_01";
    string _OpencardEffectName = "common_ui_card_02";
    string _SoulCardEffect = "common_ui_card_01";
    private UISprite[] ClosePic;
    private UISprite[] OpenPic;
    private UISprite[] SoulCardPic;
    /// <summary>
    /// Server time at activation; Update ends turning once more than 60 seconds of server time have
    /// passed since then.
    /// </summary>
    private uint uiTimeSever = 0;

    /// <summary>
    /// Per-slot instances of the closed-card effect, created lazily by PlayEff; entries stay null
    /// until then.
    /// </summary>
    public GameObject[] m_effect_ClosePic = new GameObject[4];
    /// <summary>
    /// Per-slot instances of the effect shown for items whose config m_Type is 5, created lazily by
    /// PlaySoulCardEff.
    /// </summary>
    public GameObject[] m_effect_SoulCardPic = new GameObject[4];
    /// <summary>
    /// Open-card sprite that the next PlayEffStart callback attaches its effect to; it is set just
    /// before the load request.
    /// </summary>
    private GameObject CurSprite;
    /// <summary>
    /// Set once the m_Type 5 effects exist, so ShowUI knows it can refresh them.
    /// </summary>
    private bool effectOK = false;

    public CRandomReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Resets every countdown and flag on each activation, because the same panel object is reused
    /// between battles.
    /// </summary>
    protected override void ActiveComplete()
    {
        bTurnCardOver = false;
        bWaitTurnCardOver = false;
        fTimeTemp = Time.time;
        fTimeTemp_Close = Time.time;
        nSec = 30;
        nFst = 33;
        nCloseTime = 3;
        bCloseView = false;
        bGoHome = false;
        bHasSoul = false;
        // If more than 9 * 60 = 540 seconds of server time have passed since
        // m_uiTurnCardCDServerTime, the round is skipped. bTurnCardOver is set first so that
        // OnBtnClose takes its close branch; with CurOpenNum at 0 it would otherwise send a card
        // request.
        if (CTools.Instance().GetSeverTime() - UnitySystemConf.SystemData.m_uiTurnCardCDServerTime > 9 * 60)
        {
            bTurnCardOver = true;
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10078, null);
            OnBtnClose(null);
            return;
        }
        // Start point for the 60-second cap checked in Update.
        uiTimeSever = CTools.Instance().GetSeverTime();
         // Must run before ShowUI, which reads m_UIInfo and the slot arrays that Initialization
         // fills.
         Creat();
        base.ActiveComplete();
        ShowUI();
    }

    // 创建UI类和界面
    public void Creat()
    {
        // Initialization is guarded because it Adds the four buttons to m_ItemBtnInfos, and a
        // second Add with the same key throws.
        if (!this.BeCreate)
        {
            this.m_UIView = FrameObj;
            this.Initialization();
        }
        // The atlas is assigned again on every activation because DeActive deactivates it.
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover0, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg0, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover1, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg1, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover2, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg2, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover3, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg3, Enum_PrefabName.UI_Atlas_PVP);
    }

    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_RandomRewardUI>();
        // RewardPos and RewardPrice are filled in slot order 0 to 3, matching the values stored in
        // m_ItemBtnInfos.
        RewardPos = new GameObject[] { m_UIInfo.m_GameObject_RewardIcon0, m_UIInfo.m_GameObject_RewardIcon1, m_UIInfo.m_GameObject_RewardIcon2, m_UIInfo.m_GameObject_RewardIcon3 };
        RewardPrice = new GameObject[] { m_UIInfo.m_GameObject_LineBg0, m_UIInfo.m_GameObject_LineBg1, m_UIInfo.m_GameObject_LineBg2, m_UIInfo.m_GameObject_LineBg3 };

        //按钮响应
        UIEventListener.Get(m_UIInfo.m_Button_pay0).onClick = (arg) => { OnCloose(arg); };
        // All four pay buttons share OnCloose, which looks up the slot from the clicked button.
        UIEventListener.Get(m_UIInfo.m_Button_pay1).onClick = (arg) => { OnCloose(arg); };
        UIEventListener.Get(m_UIInfo.m_Button_pay2).onClick = (arg) => { OnCloose(arg); };
        UIEventListener.Get(m_UIInfo.m_Button_pay3).onClick = (arg) => { OnCloose(arg); };
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = (arg) => { OnBtnClose(arg); };
        UIEventListener.Get(m_UIInfo.m_Button_GetAll).onClick = (arg) => { OnGetAll(arg); };
        UIEventListener.Get(m_UIInfo.m_Button_confirm).onClick = (arg) => { OnStartReward(arg); };
        UIEventListener.Get(m_UIInfo.m_Button_GoHome).onClick = (arg) => { OnGoHome(arg); };

        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay0, 0);
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay1, 1);
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay2, 2);
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay3, 3);

        // Effect anchors per slot; the effect instances are parented to these sprites and
        // positioned at their origin.
        ClosePic = new UISprite[] { m_UIInfo.m_Sprite_RewardCoverEffect0, m_UIInfo.m_Sprite_RewardCoverEffect1, m_UIInfo.m_Sprite_RewardCoverEffect2, m_UIInfo.m_Sprite_RewardCoverEffect3 };
        OpenPic = new UISprite[] { m_UIInfo.m_Sprite_RewardBgEffect0, m_UIInfo.m_Sprite_RewardBgEffect1, m_UIInfo.m_Sprite_RewardBgEffect2, m_UIInfo.m_Sprite_RewardBgEffect3 };
        SoulCardPic = new UISprite[] { m_UIInfo.m_Sprite_RewardEffect0, m_UIInfo.m_Sprite_RewardEffect1, m_UIInfo.m_Sprite_RewardEffect2, m_UIInfo.m_Sprite_RewardEffect3 };
    }

    /// <summary>
    /// Resource-load callback that returns if nothing was loaded. It creates one hidden effect copy
    /// per slot that has none yet, tilted -15 degrees about X and drawn behind the slot sprite, so
    /// repeated calls do not duplicate copies. It then lets ShowSoulEffect show only the slots that
    /// need the effect.
    /// </summary>
    void PlaySoulCardEff(UnityEngine.Object obj)
    {
        if (null == obj)
            return;       
        for (int i = 0; i < m_effect_SoulCardPic.Length; i++)
        {
            if (m_effect_SoulCardPic[i] == null)
            {
                m_effect_SoulCardPic[i] = GameObject.Instantiate(obj, SoulCardPic[i].transform.position, Quaternion.Euler(new Vector3(-15.0f, 0, 0))) as GameObject;
                m_effect_SoulCardPic[i].transform.parent = SoulCardPic[i].transform;
                m_effect_SoulCardPic[i].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
	            m_effect_SoulCardPic[i].transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBehindTarget(m_effect_SoulCardPic[i], SoulCardPic[i]);
                m_effect_SoulCardPic[i].SetActive(false);
            }
        }
        effectOK = true;
        if (effectOK)
            ShowSoulEffect();
    }

    /// <summary>
    /// Resource-load callback like PlaySoulCardEff, but for the closed-card effect, drawn in front
    /// of the cover sprite and left hidden until ShowCloseEffect or ShowSoulStartEffect turns it
    /// on.
    /// </summary>
    void PlayEff(UnityEngine.Object obj)
    {
        if (null == obj)
            return;      
        for (int i = 0; i < m_effect_ClosePic.Length; i++)
        {
            if (m_effect_ClosePic[i] == null)
            {
                m_effect_ClosePic[i] = GameObject.Instantiate(obj, ClosePic[i].transform.position, Quaternion.Euler(new Vector3(-15.0f, 0, 0))) as GameObject;
                m_effect_ClosePic[i].transform.parent = ClosePic[i].transform;
                m_effect_ClosePic[i].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
	            m_effect_ClosePic[i].transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBeforeTarget(m_effect_ClosePic[i], ClosePic[i]);
                m_effect_ClosePic[i].gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Null slots are skipped, so this can be called before PlayEff has created any effect.
    /// </summary>
    void ShowCloseEffect(bool bShow)
    {
        for (int i = 0; i < m_effect_ClosePic.Length; i++)
        {
            if (m_effect_ClosePic[i] == null)
                continue;

            m_effect_ClosePic[i].gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// Toggles the closed-card effect of a single slot; an index past the array, or a slot whose
    /// effect is not yet created, is ignored.
    /// </summary>
    void ShowSoulStartEffect(int nIndex, bool bShow)
    {
        if (nIndex < m_effect_ClosePic.Length && m_effect_ClosePic[nIndex] != null)
        {
            m_effect_ClosePic[nIndex].gameObject.SetActive(bShow);
        }
    }

    /// <summary>
    /// Writes the same price text to all four cards, since every unopened card costs the same for
    /// the next turn.
    /// </summary>
    void RefMoneyNum(string strText)
    {
        m_UIInfo.m_Label_NeedMoney0.text = strText;
        m_UIInfo.m_Label_NeedMoney1.text = strText;
        m_UIInfo.m_Label_NeedMoney2.text = strText;
        m_UIInfo.m_Label_NeedMoney3.text = strText;
    }

    void RefMoneyIconPic(string strIconPic)
    {
        m_UIInfo.m_Sprite_NeedMoney0.spriteName = strIconPic; 
        m_UIInfo.m_Sprite_NeedMoney1.spriteName = strIconPic;
        m_UIInfo.m_Sprite_NeedMoney2.spriteName = strIconPic;
        m_UIInfo.m_Sprite_NeedMoney3.spriteName = strIconPic;
    }

    //点击选择牌
    void OnCloose(GameObject go)
    {
        // Once a close or a return home is pending, further clicks send no requests.
        if (bCloseView || bGoHome)
            return;

        // A null caller (timeouts, close and go-home paths) picks slot 0; ShowOneReward later uses
        // nIndex when called with no explicit slot.
        if (go != null)
            nIndex = m_ItemBtnInfos[go];
        else
            nIndex = 0;
        //请求翻牌
        C2SMsgReqTurnCard ReqTurnCardInfo = new C2SMsgReqTurnCard();
        // Sends the ordinal of the card being opened: 1 for the first card, 3 after two are
        // opened. OnGetAll sends 0 instead.
        ReqTurnCardInfo.m_ucNum = (byte)(CurOpenNum + 1);
        object[] param = new object[] { ReqTurnCardInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_TURN_CARD, param);
    }

    //翻所有牌
    void OnStartReward(GameObject go)
    {
        // Moves Update from the nFst countdown to the nSec countdown; this does the same as the
        // nFst timeout in Update.
        bWaitTurnCardOver = true;
        Mgr.Instance.StartCoroutine(PlayRandomReward2());
        m_UIInfo.m_Button_confirm.SetActive(false);
        m_UIInfo.m_GameObject_GetAll.SetActive(false);
    }

    /// <summary>
    /// Has three cases. If turning is over or a card is opened, it closes and loads the main city.
    /// If the cards are not shuffled yet, it only starts the shuffle. Otherwise it requests one
    /// card for slot 0 and sets bGoHome, so Update loads the main city after the close countdown.
    /// </summary>
    void OnGoHome(GameObject go)
    {
        if (bTurnCardOver || CurOpenNum > 0)
        {
            OnBtnClose(null);
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
        }
        else if (!bWaitTurnCardOver)
        {
            OnStartReward(null);
        }
        else
        {
            OnCloose(null);
            bGoHome = true;
        }
    }
    
    //一键领取
    void OnGetAll(GameObject go)
    {
        //请求翻牌
        C2SMsgReqTurnCard ReqTurnCardInfo = new C2SMsgReqTurnCard();
        // The value 0 sets this request apart from OnCloose's per-card ordinals, which start at 1.
        ReqTurnCardInfo.m_ucNum = (byte)0;
        object[] param = new object[] { ReqTurnCardInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_TURN_CARD, param);
    }

    public override void DeActive()
    {
        // The atlas is released only if the panel was active, mirroring the SetAtlas calls in
        // Creat.
        if (this.actived)
        {
			// 操作结束隐藏UI
			UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_PVP);
        }
		base.DeActive();
	}

    /// <summary>
    /// Once turning is over or at least one card is open, it deactivates and switches to the main
    /// city, with OnSwitchComplete as the callback. The back sound plays only for a real button
    /// press (go not null). Closing with no card open first requests one card and marks bCloseView,
    /// so Update closes later.
    /// </summary>
    public void  OnBtnClose(GameObject go)
    {
        if (bTurnCardOver || CurOpenNum > 0)
        {
            if (go != null)
                MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
			this.DeActive();
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, OnSwitchComplete); //点击关闭，直接切换到主城
        }
        else
        {
            OnCloose(null);
            bCloseView = true;
        }
    }

    /// <summary>
    /// After the main city loads, it reopens the panel that matches the ectype type of the current
    /// PassID. Types without a case open nothing.
    /// </summary>
    public void OnSwitchComplete(SceneType type)
    {
		CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		switch ((EctypeType)ectypeCfg.m_EctypeDifficulty)
		{
			case EctypeType.PVP:
				{
					Mgr.UI.Active(FrameID.FRAME_PVPRANKACT, true, true);
					break;
				}
			case EctypeType.PVPMoreHero:
				{
					Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).nGetDiamond = 0;
					Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO);
					break;
				}
			case EctypeType.Activity14:
			case EctypeType.Activity15:
			case EctypeType.Activity16:
			case EctypeType.Activity17:
				{
					Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
					break;
				}
			case EctypeType.Castle:
				{
					// For Castle, the general ectype panel opens only when the lose frame recorded
					// m_bBloodFail, and that flag is cleared so it opens only once.
					BattleLoseFrame loseFrame = Mgr.UI.GetPanel<BattleLoseFrame>(FrameID.BATTLELOSE_FRAME);
					if (loseFrame.m_bBloodFail)
					{
						loseFrame.m_bBloodFail = false;
						Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME);
					}
					break;
				}
			case EctypeType.UnionPVPMoreHero:
				{
					Mgr.UI.Active(FrameID.FRAME_UNITIONPVP);
					break;
				}
			default:
				break;
		}
    }

    /// <summary>
    /// Prepares a round in order: hides the closed effects, shows the countdown at nFst, resets the
    /// card rotations, clears the counters and slot flags, replaces the old icons with previews of
    /// this round's items, starts the opening animation and shows the price for zero opened cards.
    /// </summary>
    private void ShowUI()
    {
        ShowCloseEffect(false);
        m_UIInfo.m_Label_Countdown.gameObject.SetActive(true);
        m_UIInfo.m_GameObject_GetAll.SetActive(true);
        m_UIInfo.m_Label_Countdown.text = nFst.ToString();
        InitCard();

        CurOpenNum = 0;
        nIndex = -1;
        RewardHasGet = new bool[] { false, false, false, false };

        //清除上一场道具和打开数量
        foreach (GameObject go in m_ItemUIInfos.Keys)
        {
            GameObject.Destroy(go);        
        }
        m_ItemUIInfos.Clear();

        //创建新的道具
        for (int i = 0; i < UnitySystemConf.SystemData.TurnCardItemInfos.Length; i++)
        {
            // Entries past the four slots, or with itemId 0, get no preview; preview i goes into
            // slot i.
            if (i < RewardPos.Length && UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId != 0)
            {
                float Itemscale = 1f;
                GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                obj.transform.parent = RewardPos[i].transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                obj.transform.localScale = Vector3.one * Itemscale;
                // Registered so that PlayRandomReward2 destroys the previews when the cards
                // shuffle.
                m_ItemUIInfos.Add(obj, UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                //设置道具名称
                CData_Item_Element cItemCfg = CData_Item.GetInstance().GetValue_ByItemID(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                if (!cItemCfg.GetError())
                {
                    obj.transform.FindChild("m_name").GetComponent<UILabel>().text = cItemCfg.m_ItemName;
                }
                obj.AddComponent<UIEquipPro>().SetItemPro(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                obj.GetComponent<UIEquipPro>().ShowNum(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemNum);
                obj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId).m_ItemName;
                // Pressing an icon shows the item tip and releasing it closes the tip, through
                // IconPress.
                UIEventListener.Get(obj).onPress = IconPress;
                obj.transform.FindChild("m_name").gameObject.SetActive(true);
            }
        }

        Mgr.Instance.StartCoroutine(PlayRandomReward1()); //播放牌的动作

        // With CurOpenNum at 0, ShowMoney takes its default branch.
        ShowMoney(CurOpenNum);
        // effectOK is only true after PlaySoulCardEff has run once, so the m_Type 5 effects are
        // refreshed for the new items only when they exist.
        if (effectOK)
            ShowSoulEffect();
    }

    /// <summary>
    /// Hides all m_Type 5 effects, then shows them only for slots whose preview item has config
    /// m_Type 5. Such an item also sets bHasSoul, which PlayRandomReward2 reads to show the closed
    /// effect on every card after the shuffle.
    /// </summary>
    void ShowSoulEffect()
    {
        for (int i = 0; i < m_effect_SoulCardPic.Length; i++)
        {
            if (m_effect_SoulCardPic[i])
            {
                m_effect_SoulCardPic[i].SetActive(false);
            }
        }

        for (int i = 0; i < UnitySystemConf.SystemData.TurnCardItemInfos.Length; i++)
        {
            if (i < RewardPos.Length && UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId != 0)
            {
                CData_Item_Element cItemCfg = CData_Item.GetInstance().GetValue_ByItemID(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                if (!cItemCfg.GetError())
                {
                    if (m_effect_SoulCardPic[i])
                    {
                        m_effect_SoulCardPic[i].SetActive(cItemCfg.m_Type == 5);
                    }
                    if (cItemCfg.m_Type==5)
                    {
                        bHasSoul = true;
                    }
                }

            }
        }

    }

    /// <summary>
    /// Covers face the camera (rotation 0) and backgrounds are turned -90 degrees about Y, so each
    /// card starts with its cover showing.
    /// </summary>
    private void InitCard()
    {
        m_UIInfo.m_Sprite_RewardCover0.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        m_UIInfo.m_Sprite_RewardCover1.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        m_UIInfo.m_Sprite_RewardCover2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        m_UIInfo.m_Sprite_RewardCover3.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

        m_UIInfo.m_Sprite_RewardBg0.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
        m_UIInfo.m_Sprite_RewardBg1.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
        m_UIInfo.m_Sprite_RewardBg2.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
        m_UIInfo.m_Sprite_RewardBg3.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
    }

    //播放动画,摆开动画
    public IEnumerator PlayRandomReward1()
    {
        // For PassID 0 or 10, the win or lose header is shown from m_PVPWin, with the matching
        // sound, for 3 seconds before the cards appear.
        if (Mgr.Prop.WorldMap.PassID == 0 || Mgr.Prop.WorldMap.PassID == 10)//如果为第一章1，因为打斗比较快切换可能会有问题，所以设个延时。//
        {
            UISceneLoading.Instance.StopbattleBGMusic();
            m_UIInfo.m_uiWinPos.SetActive(UnitySystemConf.SystemData.m_PVPWin);
            m_UIInfo.m_uiLosePos.SetActive(!UnitySystemConf.SystemData.m_PVPWin);
            if (UnitySystemConf.SystemData.m_PVPWin)
            {
                MusicPlayer.StartPlayMusic("Sounds/UI/battlesucess", false);		
            }
            else
            {
                MusicPlayer.StartPlayMusic("Sounds/UI/battleover", false);	
            }
            m_UIInfo.m_uipos.SetActive(false);
            TweenScale ts = m_UIInfo.m_WinHeadBG.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.ResetToBeginning();
                ts.PlayForward();
            }
            yield return new WaitForSeconds(3.0f);
       }
        // Every pass reaches this point; it hides the header and shows the card area without the
        // pay buttons.
        m_UIInfo.m_uiWinPos.SetActive(false);
        m_UIInfo.m_uiLosePos.SetActive(false);
        m_UIInfo.m_uipos.SetActive(true);
        ShowPicUI(true);
        ShowBtnUI(false);
        yield return new WaitForSeconds(0.2f);
        
        // After a 0.2 second pause, the preview icons are shown and the spreading tween is played.
        UIPlayTween posArry = m_UIInfo.m_Button_Animation0.GetComponent<UIPlayTween>();
        foreach (GameObject go in m_ItemUIInfos.Keys)
        {
            go.SetActive(true);
        }
        if (posArry != null)
        {
            posArry.Play(true);
        }

        // The confirm button appears last, so the shuffle cannot start before the previews are
        // laid out.
        m_UIInfo.m_Button_confirm.SetActive(true);       
    }

    //关闭音乐
    public IEnumerator CloseMusic()
    {
        float fTime = 0;

        if (goMusic != null)
        {
            AudioSource aud = goMusic.GetComponent<AudioSource>();
            if (aud != null)
                fTime = aud.time;
        }

        yield return new WaitForSeconds(fTime);

        if (goMusic != null)
        {
            MusicPlayer.DestoryMusic(goMusic);
            goMusic = null;
        }
    }

    private GameObject goMusic = null;

    //播放动画,准备翻牌
    public IEnumerator PlayRandomReward2()
    {
        for (int i = 0; i < m_effect_SoulCardPic.Length; i++)
        {
            if (m_effect_SoulCardPic[i])
            {
                m_effect_SoulCardPic[i].SetActive(false);
            }
        }

        UIPlayTween posArry0 = m_UIInfo.m_Button_Animation1.GetComponent<UIPlayTween>();
        if (posArry0 != null)
        {
            posArry0.Play(true);
        }
        yield return new WaitForSeconds(0.4f);
        
        ShowCloseEffect(bHasSoul);
        //清除道具UI
        foreach (GameObject go in m_ItemUIInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_ItemUIInfos.Clear();

        UIPlayTween posArry = m_UIInfo.m_Button_Animation2.GetComponent<UIPlayTween>();
        if (posArry != null)
        {
            posArry.Play(true);
        }

        yield return new WaitForSeconds(0.25f);
        UIPlayTween posArry2 = m_UIInfo.m_Button_Animation2.GetComponent<UIPlayTween>();
        if (posArry2 != null)
        {
            posArry2.Play(true);
        }
        yield return new WaitForSeconds(0.25f);

        ShowBtnUI(true);
    }

    /// <summary>
    /// Shows or hides the four card background sprites together.
    /// </summary>
    public void ShowPicUI(bool bShow)
    {
        m_UIInfo.m_Sprite_RewardBg0.gameObject.SetActive(bShow);
        m_UIInfo.m_Sprite_RewardBg1.gameObject.SetActive(bShow);
        m_UIInfo.m_Sprite_RewardBg2.gameObject.SetActive(bShow);
        m_UIInfo.m_Sprite_RewardBg3.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Shows or hides every slot's price label, price line and pay button, together with the close
    /// button.
    /// </summary>
    public void ShowBtnUI(bool bShow)
    {
        m_UIInfo.m_Label_NeedMoney0.gameObject.SetActive(bShow);
        m_UIInfo.m_Label_NeedMoney1.gameObject.SetActive(bShow);
        m_UIInfo.m_Label_NeedMoney2.gameObject.SetActive(bShow);
        m_UIInfo.m_Label_NeedMoney3.gameObject.SetActive(bShow);

        m_UIInfo.m_GameObject_LineBg0.SetActive(bShow);
        m_UIInfo.m_GameObject_LineBg1.SetActive(bShow);
        m_UIInfo.m_GameObject_LineBg2.SetActive(bShow);
        m_UIInfo.m_GameObject_LineBg3.SetActive(bShow);

        m_UIInfo.m_Button_pay0.SetActive(bShow);
        m_UIInfo.m_Button_pay1.SetActive(bShow);
        m_UIInfo.m_Button_pay2.SetActive(bShow);
        m_UIInfo.m_Button_pay3.SetActive(bShow);

        m_UIInfo.m_Button_Close.SetActive(bShow);
    }

    /// <summary>
    /// Reads the item ID from the UIEquipPro component added when the icon was created.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        else
            ShowTip.Instance.Close();
    }

    //显示所有道具
    public void ShowAllReward(ChangeBagWrap.BagMsg[] BagChange)
    {
        //清除上一场道具和打开数量，此处为选取一键领取造成的以购买卡牌方式领取不会播放动画及附带特效
		if (CurOpenNum == 0)
		{
			foreach (GameObject go in m_ItemUIInfos.Keys)
			{
				GameObject.Destroy(go);
			}
			m_ItemUIInfos.Clear();
		}

        // All pay buttons are hidden; the close button alone stays, and confirm is hidden so no
        // shuffle can start after the rewards are shown.
        ShowBtnUI(false);
        m_UIInfo.m_Button_Close.SetActive(true);
        m_UIInfo.m_Button_confirm.SetActive(false);


        Dictionary<int, int> dictItemChangeTips = new Dictionary<int, int>();
        for (int i = 0; i < BagChange.Length; i++)
        {
            //先填空位置
            for (int j = 0; j < 4; j++)
            {
                if (!RewardHasGet[j])
                {
                    ShowOneReward(BagChange[i].usItemID, BagChange[i].iItemNum, j);
                    break;
                }
            }

            // 记录道具数量变化
            if (!dictItemChangeTips.ContainsKey(BagChange[i].usItemID))
            {
               dictItemChangeTips.Add(BagChange[i].usItemID, BagChange[i].iItemNum);
            }
            else
            {
                dictItemChangeTips[BagChange[i].usItemID] += BagChange[i].iItemNum;
            }
        }
        // Set after the loop, so the ShowOneReward calls above start CloseView only if turning had
        // already ended.
        bTurnCardOver = true;
        GameAllEx.Instance.playItemNumEffect(dictItemChangeTips);
    }

    /// <summary>
    /// Shows one rewarded item in a slot. A slot of -1 means the slot chosen by the last OnCloose.
    /// The method marks the slot taken, builds its icon, loads the open effect, hides that slot's
    /// closed effect, pay button and price, then raises CurOpenNum and reprices. If turning is
    /// over, the panel closes one second later.
    /// </summary>
    public void ShowOneReward(int nItemID, int nItemNum, int Index = -1)
    {
        if (Index == -1)
            Index = nIndex;
        RewardHasGet[Index] = true;

        //在界面显示点击处翻开的道具
        float Itemscale = 1f;
        GameObject goIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        goIcon.transform.parent = RewardPos[Index].transform;
        goIcon.transform.localPosition = Vector3.zero;
        goIcon.transform.localScale = Vector3.one * Itemscale;
        goIcon.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        goIcon.SetActive(true);


        // Tracked so the next round's ShowUI destroys this icon.
        m_ItemUIInfos.Add(goIcon, nItemID);

        CData_Item_Element cItemCfg = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!cItemCfg.GetError())
        {
            goIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = cItemCfg.m_ItemName;
            if (m_effect_SoulCardPic[Index])
            {
                m_effect_SoulCardPic[Index].SetActive(cItemCfg.m_Type == 5);
            }
        }

        goIcon.AddComponent<UIEquipPro>().SetItemPro(nItemID);
        goIcon.GetComponent<UIEquipPro>().ShowNum(nItemNum);
        UIEventListener.Get(goIcon).onPress = IconPress;
        goIcon.transform.FindChild("m_name").gameObject.SetActive(true);

        // 播放翻牌特效
        CurSprite = OpenPic[Index].gameObject;
        Game.ResourceManager.Instance.AddTaskLoad(_OpencardEffectName, PlayEffStart);

        //生成后移除卡牌特效
        if (m_effect_ClosePic[Index])
            m_effect_ClosePic[Index].gameObject.SetActive(false);
        //关闭按钮特效
        foreach (KeyValuePair<GameObject, int> info in m_ItemBtnInfos)
        {
            if (Index == info.Value)
            {
                GameObject obj = info.Key;
                obj.SetActive(false);
                UIPlayTween posArry = obj.GetComponent<UIPlayTween>();
                if (posArry != null)
                {
                    posArry.Play(true);
                }
                break;
            }
        }
        RewardPrice[Index].SetActive(false);

        CurOpenNum++;//翻牌数加1
        ShowMoney(CurOpenNum);

        if (bTurnCardOver)
        {
            Mgr.Instance.StartCoroutine(CloseView());
        }

    }

    /// <summary>
    /// Load callback for the open-card effect: it instantiates the effect at CurSprite, draws it
    /// behind that sprite and parents it there. It does nothing if the load returned null or
    /// CurSprite has no UISprite.
    /// </summary>
    void PlayEffStart(UnityEngine.Object obj)
    {
        if (null == obj)
            return;
        UISprite sp = CurSprite.GetComponent<UISprite>();
        if (sp != null)
        {
            GameObject go = GameObject.Instantiate(obj, sp.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBehindTarget(go, sp);
            go.transform.parent = sp.transform;
            go.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// By the time this runs, ShowOneReward has raised CurOpenNum, so OnBtnClose takes its close
    /// branch.
    /// </summary>
    public IEnumerator CloseView()
    {
        yield return new WaitForSeconds(1f);
        OnBtnClose(null);
    }

    //买牌和买道具价格
    public void ShowMoney(int nCurOpenNum)
    {
        CData_DrawTheFlop_Element DrawTheFlopCfg = CData_DrawTheFlop.GetInstance().GetValue_ByRewordTypeAndLv(1, UnitySystemConf.SystemData.m_ucLevel);
        if (!DrawTheFlopCfg.GetError())
        {
            int Money = 0;
            int Type = 0;

            //按钮的钱
            int PriceAll = 0;
            RefMoneyIconPic("item_zero");
            switch (nCurOpenNum)
            {
                case 1:
                    Money = DrawTheFlopCfg.m_CoinNeed2;
                    Type = 1;
                    // PriceAll is the diamond cost of the remaining paid cards. For example, with
                    // Need3 = 20 and Need4 = 30, it shows 50 until three cards are open, then 30.
                    PriceAll = DrawTheFlopCfg.m_DiamondNeed3 + DrawTheFlopCfg.m_DiamondNeed4;
                    RefMoneyIconPic("item_gold");
                    break;
                case 2:
                    Money = DrawTheFlopCfg.m_DiamondNeed3;
                    Type = 2;
                    PriceAll = DrawTheFlopCfg.m_DiamondNeed3 + DrawTheFlopCfg.m_DiamondNeed4;
                    RefMoneyIconPic("item_diamond");
                    break;
                case 3:
                    Money = DrawTheFlopCfg.m_DiamondNeed4;
                    Type = 2;
                    PriceAll = DrawTheFlopCfg.m_DiamondNeed4;
                    RefMoneyIconPic("item_diamond");
                    break;
                default:
                    PriceAll = DrawTheFlopCfg.m_DiamondNeed3 + DrawTheFlopCfg.m_DiamondNeed4;
                    break;

            }
            // The label key is RandomReward0, RandomReward1 or RandomReward2, following Type; for
            // paid cards, %d in its text is replaced with Money.
            string strAttributeIndex = "RandomReward" + Type;
            CData_AttributeName_Element m_AttributeName = DataHelper.GetValue_ByIndex_AttributeName(strAttributeIndex);
            if (!m_AttributeName.GetError())
            {
                if (Type > 0)
                {
                    RefMoneyNum(SystemTextManager.ModifyString(m_AttributeName.m_Name, "%d", Money));
                }
                else
                {
                    RefMoneyNum(m_AttributeName.m_Name);
                }

            }

            m_UIInfo.m_Label_GetAllCostPrice.text = PriceAll.ToString();
            m_UIInfo.m_Label_GetAllPrice.text = DrawTheFlopCfg.m_SpecDiamondNeed.ToString();
        }

        // With all four cards open, only the close button stays.
        if (nCurOpenNum == 4)
        {
            ShowBtnUI(false);
            m_UIInfo.m_Button_Close.SetActive(true);
            m_UIInfo.m_GameObject_GetAll.SetActive(false);
        }
    }

    /// <summary>
    /// Runs two countdowns. The first ticks once per second while nSec is above 0 and turning is
    /// not over. With the reset values, nFst counts from 33 to 0 before the cards shuffle on their
    /// own; after the shuffle, nSec counts from 30 to 0.
    /// </summary>
    public override void Update()
    {
        if (Time.time - fTimeTemp > 1.0f && nSec > 0 && !bTurnCardOver)
        {
            // A 60-second server-time cap from activation ends turning, even if the nSec countdown
            // is still running.
            if (CTools.Instance().GetSeverTime() - uiTimeSever > 60)
            {
                bTurnCardOver = true;
            }
            if (bWaitTurnCardOver)
            {
                nSec--;
                m_UIInfo.m_Label_Countdown.text = nSec.ToString();
                if (0 >= nSec)
                {
                    m_UIInfo.m_Label_Countdown.gameObject.SetActive(false);
                    bTurnCardOver = true;
                    // When picking time runs out with no card open, one card is requested for slot
                    // 0; otherwise the panel closes.
                    if (CurOpenNum == 0)
                    {
                        OnCloose(null);
                    }
                    else
                    {
                        OnBtnClose(null);
                    }                    
                }
            }
            else
            {
                nFst--;
                m_UIInfo.m_Label_Countdown.text = nFst.ToString();
                // When nFst reaches 0, this does the same as OnStartReward.
                if (0 >= nFst && !bTurnCardOver)
                {
                    bWaitTurnCardOver = true;
                    Mgr.Instance.StartCoroutine(PlayRandomReward2());
                    m_UIInfo.m_Button_confirm.SetActive(false);
                    m_UIInfo.m_GameObject_GetAll.SetActive(false);
                }
            }
            fTimeTemp = Time.time;
        }

        // Once a close, a return home or the end of turning is pending, nCloseTime counts down
        // once per second from the value set in ActiveComplete, and at 0 the panel closes. For a
        // pending return home, the main city scene is also loaded.
        if (bCloseView || bGoHome || bTurnCardOver)
        {
            if (Time.time - fTimeTemp_Close > 1.0f)
            {
                nCloseTime--;
                m_UIInfo.m_Label_Countdown.text = nSec.ToString();
                if (0 >= nCloseTime)
                {
                    OnBtnClose(null);
                    if (bGoHome)
                        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
                }
                fTimeTemp_Close = Time.time;
            }
        }
    }

}
