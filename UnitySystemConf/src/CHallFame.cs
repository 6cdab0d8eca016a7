/*
 * Runs a full-screen hall-of-fame panel that shows up to five ranked players from m_PlayerInfos,
 * keyed by rank starting at 1. When the panel activates, ShowUI clears old models and builds one
 * card per rank with AddHallHero. It then starts two asynchronous load chains: ShowModel and
 * CreatModel for character models, and ShowFootEffect and ShowEffect for foot effects. Each chain
 * advances a shared counter and requests the next load from its own callback. Buttons send praise,
 * motto-edit and voice upload or download requests to the server. selectRoleRank, KudoText and
 * MyTalkText carry the clicked rank forward to RefKudoNu, SetMyTalk and the voice methods.
 * DeActive destroys everything the panel created and resets the counters.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnitySystemConf;

internal class CHallFame : UIBasePanel
{
    /// <summary>
    /// Marks the panel as full-screen.
    /// </summary>
    public  CHallFame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bFullScreenUI = true;
    }

    /// <summary>
    /// Maps each instantiated player card to its rank. DeActive destroys every key here before
    /// clearing the map.
    /// </summary>
    private Dictionary<GameObject, int> mHallHero = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each card's praise button to its rank. OnBtnPraise uses it to find the rank, and
    /// ShowEffect uses it to find the sprite that a foot effect is drawn before.
    /// </summary>
    private Dictionary<GameObject, int> mHallBtnPraise = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each card's praise-count label to its rank, so OnBtnPraise can pick the label that
    /// RefKudoNu later increments.
    /// </summary>
    private Dictionary<GameObject, int> mHallNemLabelPraise = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each card's word bubble to a zero-based slot index (rank - 1), unlike the other maps,
    /// which store the rank itself.
    /// </summary>
    private Dictionary<GameObject, int> mHallWorld = new Dictionary<GameObject, int>();

    /// <summary>
    /// Holds one character model per slot, indexed by rank - 1, for the five displayed ranks.
    /// </summary>
    private GameObject[] m_model = new GameObject[5];
    /// <summary>
    /// Cursor of the model load chain. It is reset to 1 on each activation and advanced once per
    /// rank by ShowModel or CreatModel.
    /// </summary>
    private int nRankForModel = 1;
    /// <summary>
    /// Rank last chosen by a praise or input click. GetAccoutUID, the voice methods, SetMyTalk and
    /// the praise effect all read it.
    /// </summary>
    private int selectRoleRank = 1;

    //全服排名信息
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// The first adapt pass caches the original positions, so later passes add offsets to those
    /// cached values instead of stacking offsets on an already moved position.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    private Vector3 m_Sprite_Bg_blackVec3;

    private UI_HallFameUI m_UIinfo;
    GameObject[] GameObjectPlayer;
    GameObject[] ModPos;

    /// <summary>
    /// Word-bubble label chosen by OpenInput. It stays null until an input button has been clicked,
    /// and SetMyTalk needs it.
    /// </summary>
    GameObject MyTalkText;
    /// <summary>
    /// Praise-count label chosen by OnBtnPraise. RefKudoNu needs it and parses its text as an
    /// integer.
    /// </summary>
    GameObject KudoText;

    /// <summary>
    /// Limit of praises that SystemGlobal.m_activity.m_ucGiveKudoCnt is compared against.
    /// </summary>
    int allPraseCnt = 5;//总赞数
    //没上榜的遮罩
    List<GameObject> NoInRankList = new List<GameObject>();
    //脚底特效开始索引
    int footEffectIndex = 1;
    //需要删除的脚底特效
    List<GameObject> effectList = new List<GameObject>();

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Restarts the model chain from rank 1 before ShowUI, because the previous activation may have
    /// left the cursor past rank 5.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        nRankForModel = 1;
        ShowUI();
    }
    /// <summary>
    /// Tears down in a fixed order: it stops coroutines, then removes the praise effect, the cards
    /// and their lookup maps, the models and the foot effects. Finally it resets the counters, so
    /// the next activation starts again from rank 1 and effect 1.
    /// </summary>
    public override void DeActive()
    {
        MonoMethodUtil.Instance.StopAllCoroutine();

        // Uses Unity's object truthiness, so an already destroyed effect is skipped.
        if (praiseEffObj)
        {
            UnityEngine.Object.Destroy(praiseEffObj);
        }

        selectRoleRank = 1;

        foreach (GameObject go in mHallHero.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        mHallHero.Clear();
        mHallBtnPraise.Clear();
        mHallNemLabelPraise.Clear();
        mHallWorld.Clear();

        MonoMethodUtil.Instance.StopAllCoroutine();
        base.DeActive();

        for (int i = 0; i < m_model.Length; i++)
        {
            UnityEngine.Object.Destroy(m_model[i]);
            m_model[i] = null;
        }
        Mgr.UI.GCMemory();

        for (int i = 0; i < effectList.Count; i++)
        {
            UnityEngine.Object.Destroy(effectList[i]);
        }

        effectList.Clear();
        footEffectIndex = 1;
    }

    public void Close()
    {
        this.DeActive();
    }

    /// <summary>
    /// Runs when the view is built. It gathers the five card slots and five model anchors. Index i
    /// of GameObjectPlayer, ModPos and NoInRankList all belong to rank i + 1.
    /// </summary>
    protected override void InitView()
    {
        m_UIinfo = FrameObj.GetComponent<UI_HallFameUI>();
        GameObjectPlayer = new GameObject[]{ m_UIinfo.m_GameObject_Player0, m_UIinfo.m_GameObject_Player1, 
            m_UIinfo.m_GameObject_Player2,m_UIinfo.m_GameObject_Player3,m_UIinfo.m_GameObject_Player4 };

        ModPos = new GameObject[]{ m_UIinfo.m_GameObject_ModPos0, m_UIinfo.m_GameObject_ModPos1, 
            m_UIinfo.m_GameObject_ModPos2,m_UIinfo.m_GameObject_ModPos3,m_UIinfo.m_GameObject_ModPos4 };

        UIEventListener.Get(m_UIinfo.m_Button_Rank).onClick = OpenRank;
        UIEventListener.Get(m_UIinfo.m_Button_Confirm).onClick = OnBtnInput;
        UIEventListener.Get(m_UIinfo.m_CloseButton).onClick = OnBtnClose;
        UIEventListener.Get(m_UIinfo.m_Button_VoiceInput).onClick = ClickChangeVoice;
        UIEventListener.Get(m_UIinfo.m_Button_WordInput).onClick = ClickChangeInput;
        UIEventListener.Get(m_UIinfo.m_Button_InputVoice).onPress = PressVoice;
        UIEventListener.Get(m_UIinfo.m_Button_PlayVoice).onClick = ClickPlayVoice;
        m_UIinfo.m_GameObject_Player.SetActive(false);
        m_UIinfo.m_Button_PlayVoice.SetActive(false);
        m_UIinfo.m_GameObject_Recording.gameObject.SetActive(false);
        
        SetScreenAdapt();

        // Clones one hidden "not in rank" mask into each slot, keeping the template's y offset.
        // AddHallHero later toggles these masks by rank - 1.
        foreach (GameObject go in GameObjectPlayer)
        {
            GameObject mask = (GameObject)GameObject.Instantiate(m_UIinfo.m_GameObject_NoInListxx);
            mask.transform.parent = go.transform;
            mask.transform.localScale = Vector3.one;
            mask.transform.localPosition = new Vector3(0, m_UIinfo.m_GameObject_NoInListxx.transform.localPosition.y, 0);
            mask.SetActive(false);
            NoInRankList.Add(mask);
        }
        // Hides the template only after cloning, so the clones keep the template's own active
        // state until SetActive(false) is called on them.
        m_UIinfo.m_GameObject_NoInListxx.SetActive(false);

     }

    /// <summary>
    /// Shifts the title and background for full-screen layouts. It does nothing until InitView has
    /// set m_UIinfo, or when camera-FOV adaptation is used without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null)
            return;

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (screenAdapt.m_bUseFullScreen == false && screenAdapt.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
            m_Sprite_Bg_blackVec3 = m_UIinfo.m_Sprite_Bg_black.transform.localPosition;
        }


        float x;
        float y;
        float z;

        // The title moves by both deltas, while the background moves down by DeltaY only. Example:
        // a cached title at (0,300,0) with deltas (10,20) goes to (10,320,0), and a background
        // cached at y -100 goes to y -120.
        x = m_TopTitleVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        x = m_Sprite_Bg_blackVec3.x;
        y = m_Sprite_Bg_blackVec3.y - screenAdapt.m_fAdaptDeltaY;
        z = m_Sprite_Bg_blackVec3.z;
        m_UIinfo.m_Sprite_Bg_black.transform.localPosition = new Vector3(x, y, z);

    }
    /// <summary>
    /// 获得玩家ID
    /// </summary>
    /// <returns></returns>
    public int GetAccoutUID()
    {
        // Looks up the account of selectRoleRank. This throws if that rank is not a key in
        // m_PlayerInfos, and the uint ID is cast to int.
        return (int)m_PlayerInfos[selectRoleRank].m_uiAccountID;
    }

    /// <summary>
    /// Values run from 1 to 5 with eRankType_End as 6. Only eRankType_AllPower (5) is sent by this
    /// panel.
    /// </summary>
    public enum RankType
    {
        eRankType_Power = 1, //角色战力排行榜
        eRankType_EctypeStar, //角色副本星数排行 
        eRankType_CommondLv,//角色主角等级排行 
        eRankType_Crusade,  //远征排行榜
        eRankType_AllPower, //全服战力排行榜
        eRankType_End
    }

    public void ShowUI()
    {
        // Shows the remaining praises over the limit. Example: with 2 praises given, the labels
        // read "3" and "/5".
        m_UIinfo.m_Label_LastPraiseTime.text = (allPraseCnt - SystemGlobal.m_activity.m_ucGiveKudoCnt).ToString();
        m_UIinfo.m_Label_TotalPraiseTime.text = "/" + allPraseCnt;
        //Show Hero
        for (int i = 0; i < m_model.Length; i++)
        {
            UnityEngine.Object.Destroy(m_model[i]);
            m_model[i] = null;
        }

        int j = 0;
        // Takes the first five keys in dictionary enumeration order. AddHallHero ignores any rank
        // outside 1 to 5, so a gap in the keys leaves a slot empty.
        foreach (int rank in m_PlayerInfos.Keys)
        {
            if (j >= 5)
            {
                break;
            }
            AddHallHero(rank);
            j = j + 1;
        }

        // Both calls only start asynchronous loads. The models and effects appear later in
        // CreatModel and ShowEffect.
        ShowModel();
        ShowFootEffect();

        m_UIinfo.m_GameObject_InputWord.SetActive(false);
    }

    /// <summary>
    /// Requests the current foot effect, but only when there is at least one ranked player.
    /// ShowEffect continues the chain.
    /// </summary>
    private void ShowFootEffect()
    {
        if (m_PlayerInfos.Count > 0)
        {
            string tempStr = ("common_HallFame") + footEffectIndex;
            Game.ResourceManager.Instance.AddTaskLoad(tempStr, ShowEffect);
        }

    }
    /// <summary>
    /// 播放本地下载的語音
    /// </summary>
    private void PlayLocalVoice()
    {
        // Writes the cached voice bytes to a new .amr file, named after the current file time, and
        // asks VoiceManager to play it. Nothing is written or played when the stored size is 0.
        UnitySystemConf.SystemData.HallVoiceInfo hallVoiceInfo = UnitySystemConf.SystemData.m_VoiceData[GetAccoutUID()];
        string path = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
        if (hallVoiceInfo.m_uiVoiceSize > 0)
        {
            using (System.IO.FileStream sendFS = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
            {
                sendFS.Write(hallVoiceInfo.m_szVoiceData, 0, (int)hallVoiceInfo.m_uiVoiceSize);
            }
            VoiceManager.RecordStartPlayRequest(path, string.Empty, string.Empty,
                (data) =>
                {
                    if (data.result == 0)
                    {
                        ILog.Debug("play success");
                    }
                    else
                    {
                        ILog.Debug("play failure");
                    }
                }
                );
        }


    }
    /// <summary>
    /// 点击点击播放文字上面的按钮
    /// </summary>
    /// <param name="go"></param>
    private void ClickPlayVoice(GameObject go)
    {
        // Plays the cached clip when one exists for the selected account. Otherwise it sends a
        // download request for the AllPower rank of selectRoleRank.
        if (UnitySystemConf.SystemData.m_VoiceData.Count > 0 && UnitySystemConf.SystemData.m_VoiceData.ContainsKey(GetAccoutUID()))
        {
            PlayLocalVoice();
        }
        else
        {
            CSMsgResDownloadFameVoice msgTmp = new CSMsgResDownloadFameVoice();
            msgTmp.m_ucRankType = (byte)RankType.eRankType_AllPower;
            msgTmp.m_usRank = (short)selectRoleRank;
            msgTmp.m_uiAccountID = m_PlayerInfos[selectRoleRank].m_uiAccountID;
            object[] parameter ={ msgTmp };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE, parameter);
        }


    }

    /// <summary>
    /// 按钮按下录音啊
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isPress"></param>
    private void PressVoice(GameObject go, bool isPress)
    {
        // Pressing mutes music with two SetMusicPlay calls, shows the recording indicator and
        // records to a fixed temp.amr. Releasing stops the recording, hands the result to
        // StopRecordResponse and restores both music calls with true.
        string path = string.Format("{0}/temp.amr", Application.persistentDataPath);
        if (isPress)
        {
            MusicPlayer.SetMusicPlay(true, false);
            MusicPlayer.SetMusicPlay(false, false);
            m_UIinfo.m_GameObject_Recording.gameObject.SetActive(true);
            VoiceManager.RecordStartRequest(path, string.Empty);
        }
        else
        {
            VoiceManager.RecordStopRequest(StopRecordResponse);
            m_UIinfo.m_GameObject_Recording.gameObject.SetActive(false);

            MusicPlayer.SetMusicPlay(true, true);
            MusicPlayer.SetMusicPlay(false, true);
        }
    }

    /// <summary>
    /// Reads the recorded file named in the stop response and uploads its full bytes as the
    /// AllPower voice.
    /// </summary>
    private void StopRecordResponse(VoiceRecordStopResp data)
    {
        int dwLen = 0;
        byte[] dwData;
        using (System.IO.FileStream sendFS = new System.IO.FileStream(data.strfilepath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        {
            dwLen = (int)sendFS.Length;
            dwData = new byte[dwLen];
            int nLength = 0;
            int nRead = 0;
            // Read may return fewer bytes than asked, so the loop keeps reading until it returns
            // 0, filling the buffer sized from the file length.
            while ((nRead = sendFS.Read(dwData, nLength, dwLen - nLength)) > 0)
            {
                nLength += nRead;
            }
        }

        CCSMsgRequestUploadFameVoice pMsg = new CCSMsgRequestUploadFameVoice();
        pMsg.m_ucRankType = (byte)RankType.eRankType_AllPower;
        // The message buffer is sized exactly to the file length, and all dwLen bytes are copied
        // into it.
        pMsg.m_uiVoiceSize = (uint)dwLen;
        pMsg.m_szVoiceData = new byte[dwLen];
        Array.Copy(dwData, pMsg.m_szVoiceData, dwLen);

        object[] parameter = { pMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UPLOAD_FAME_VOICE, parameter);
    }

    /// <summary>
    /// 点击修改战言
    /// </summary>
    /// <param name="go"></param>
    private void ClickChangeInput(GameObject go)
    {
        m_UIinfo.m_Sprite_InputWord.gameObject.SetActive(true);
        m_UIinfo.m_Label_InputWord.gameObject.SetActive(true);
        m_UIinfo.m_Button_WordInput.SetActive(false);
        m_UIinfo.m_Button_InputVoice.SetActive(false);
    }

    /// <summary>
    /// 点击修改录音
    /// </summary>
    /// <param name="go"></param>
    private void ClickChangeVoice(GameObject go)
    {
        m_UIinfo.m_Button_VoiceInput.SetActive(false);
        m_UIinfo.m_Sprite_InputWord.gameObject.SetActive(false);
        m_UIinfo.m_Label_InputWord.gameObject.SetActive(false);
        m_UIinfo.m_Button_WordInput.SetActive(true);
        m_UIinfo.m_Button_InputVoice.SetActive(true);
    }

    /// <summary>
    /// Reveals the play button so a recorded voice can be played through ClickPlayVoice.
    /// </summary>
    public void UpVoiceSuccess()
    {
        m_UIinfo.m_Button_PlayVoice.SetActive(true);
    }

    private void OnBtnClose(GameObject go)
    {
        Close();
    }

    /// <summary>
    /// Steps through ranks 1 to 5, recursing past any rank whose fashion suit lookup fails. It
    /// stops beyond rank 5 or beyond Count. Ranks are assumed to be the contiguous keys 1 to Count,
    /// otherwise the indexer throws.
    /// </summary>
    public void ShowModel()
    {
        if (nRankForModel > 5 || nRankForModel > m_PlayerInfos.Count)
        {
            return;
        }

        int FashionID = m_PlayerInfos[nRankForModel].m_ucFashionID;

        CData_Suit_Element pElement = CData_Suit.GetInstance().GetValue_BySuitID(FashionID);
        if (pElement.GetError())
        {
            nRankForModel = nRankForModel + 1;
            ShowModel();
            return;
        }

        // The load is asynchronous. CreatModel builds the model, then advances nRankForModel and
        // calls back into this method.
        Game.ResourceManager.Instance.AddTaskLoad(pElement.m_UnitName, CreatModel);
    }

    /// <summary>
    /// Builds the foot effect for slot footEffectIndex - 1, but only for the first three slots. It
    /// returns without advancing when the load failed or the panel is hidden, which ends the chain.
    /// </summary>
    private void ShowEffect(UnityEngine.Object obj)
    {
        if (obj == null)
            return;

        if (!frameObj.activeSelf)
            return;

        GameObject effect = UnityEngine.Object.Instantiate(obj) as GameObject;
        // Example: footEffectIndex 1 gives slot 0 and the anchor GameObject_EffPos0. The index
        // then becomes 2, and the loading repeats until it reaches 4.
        int tempIndex = footEffectIndex - 1;
        if (tempIndex < 3)
        {
            effect.transform.parent = GameObjectPlayer[tempIndex].transform.Find("GameObject_EffPos" + tempIndex).transform;
            effect.transform.localPosition = Vector3.one;
            effectList.Add(effect);

            UISprite sp = null;
            // Praise-button values are ranks, so this picks the button of the rank equal to
            // footEffectIndex. If no card exists for that rank, sp stays null.
            foreach (var item in mHallBtnPraise)
            {
                if (footEffectIndex == item.Value)
                {
                    sp = item.Key.transform.Find("Background_Praise").GetComponent<UISprite>();
                }
            }
            ComFunc.ChangeLayer(effect, false, 11);
            ChangeRenderQueue.SetGoBeforeTarget(effect, sp);

            footEffectIndex++;
            if (footEffectIndex < 4)
            {
                ShowFootEffect();
            }
        }
    }

    /// <summary>
    /// Fills slot nRank - 1 with a card cloned from the template. Ranks outside 1 to the slot count
    /// are ignored. Each found child is registered in the rank maps and given its click handler.
    /// </summary>
    public void AddHallHero(int nRank)
    {
        if (nRank > GameObjectPlayer.Length || nRank < 1)
        {
            return;
        }
        NoInRankList[nRank - 1].SetActive(false);
        // An account ID of 0 counts as an empty slot: the slot's mask is shown, and no card or map
        // entry is created.
        bool isMe = m_PlayerInfos[nRank].m_uiAccountID == 0;
        if (isMe)
        {
            NoInRankList[nRank - 1].SetActive(true);
            return;
        }
        GameObject go = (GameObject)GameObject.Instantiate(m_UIinfo.m_GameObject_Player);
        go.transform.parent = GameObjectPlayer[nRank - 1].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, 105, 0);

        go.SetActive(true);

        mHallHero.Add(go, nRank);

        GameObject labelGo = go.transform.Find("Label_PlayerRankNum").gameObject;
        GameObject pic_one = labelGo.transform.FindChild("GameObject_No1").gameObject;
        GameObject pic_two = labelGo.transform.FindChild("GameObject_No2").gameObject;
        GameObject pic_three = labelGo.transform.FindChild("GameObject_No3").gameObject;

        // Only ranks 1 to 3 get a medal badge. Other ranks hide all three badges.
        if (nRank == 1)
        {
            pic_one.SetActive(true);
            pic_two.SetActive(false);
            pic_three.SetActive(false);
        }
        else if (nRank == 2)
        {
            pic_one.SetActive(false);
            pic_two.SetActive(true);
            pic_three.SetActive(false);
        }
        else if (nRank == 3)
        {
            pic_one.SetActive(false);
            pic_two.SetActive(false);
            pic_three.SetActive(true);
        }
        else
        {
            pic_one.SetActive(false);
            pic_two.SetActive(false);
            pic_three.SetActive(false);
        }

        UIButton Button_Praise = go.transform.FindChild("Button_Praise").GetComponent<UIButton>();
        if (Button_Praise != null)
        {
            mHallBtnPraise.Add(Button_Praise.gameObject, nRank);
            UIEventListener.Get(Button_Praise.gameObject).onClick = OnBtnPraise;
        }

        UILabel Label_Name = go.transform.FindChild("m_Label_PlayerName").GetComponent<UILabel>();
        if (Label_Name != null)
        {
            Label_Name.text = m_PlayerInfos[nRank].m_szSrcName;
        }
        UILabel Label_Union = go.transform.FindChild("m_Label_UnionName").GetComponent<UILabel>();
        if (Label_Union != null)
        {
            // Fills the "%d" placeholder of the localized "UnionName" template with the trimmed
            // group name. If the template lookup fails, the label keeps its text. An empty group
            // name clears it.
            string groupname = CTools.Instance().GetStrTextTrim(m_PlayerInfos[nRank].m_strGroupName);
            if (!string.IsNullOrEmpty(groupname))
            {
                CData_AttributeName_Element tmpAttributeName = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionName");
                if (!tmpAttributeName.GetError())
                {
                    Label_Union.text = tmpAttributeName.m_Name.Replace("%d", groupname);
                }
            }
            else
            {
                Label_Union.text = string.Empty;
            }
        }

        UILabel Label_RankNum = go.transform.FindChild("Label_PlayerRankNum").GetComponent<UILabel>();
        if (Label_RankNum != null)
        {
            Label_RankNum.text = nRank.ToString();
        }

        UILabel Label_PowerNum = go.transform.FindChild("Label_PlayerPowerNum").GetComponent<UILabel>();
        if (Label_PowerNum != null)
        {
            Label_PowerNum.text = m_PlayerInfos[nRank].m_uiPower.ToString();
        }

        UILabel Label_PraiseNum = go.transform.FindChild("Label_PlayerPraiseNum").GetComponent<UILabel>();
        if (Label_PraiseNum != null)
        {
            mHallNemLabelPraise.Add(Label_PraiseNum.gameObject, nRank);
            Label_PraiseNum.text = m_PlayerInfos[nRank].m_uiKudoCnt.ToString();
        }

        UIButton LabelInput = go.transform.FindChild("Button_input").GetComponent<UIButton>();
        if (LabelInput != null)
        {
            LabelInput.gameObject.SetActive(false);
            // Stores the rank in the button's name, because OpenInput recovers the rank by parsing
            // this name.
            LabelInput.name = nRank.ToString();
            UIEventListener.Get(LabelInput.gameObject).onClick = OpenInput;
        }

        GameObject world = go.transform.FindChild("GameObject_Word").gameObject;
        if (world == null)
        {
            return;
        }
        TweenScale ts = world.GetComponent<TweenScale>();
        ts.enabled = false;
        // Stores rank - 1, which OpenInput matches against selectRoleRank - 1.
        mHallWorld.Add(world, nRank - 1);
    }

    /// <summary>
    /// Endlessly cycles through a snapshot of the word bubbles. For each live bubble it waits 1 s,
    /// shows it, plays its tweenGroup 0 tweens, waits 3 s, then plays its tweenGroup 1 tweens. That
    /// is 4 s per bubble, so five bubbles take 20 s per round. Bubbles added after the snapshot are
    /// not included.
    /// </summary>
    IEnumerator SetWorldAnimation()
    {
        List<GameObject> buffer = new List<GameObject>(mHallWorld.Keys);
        while (true)
        {
            foreach (GameObject go in buffer)
            {
                //if world deleted
                if (go == null)
                {
                    continue;
                }
                yield return new WaitForSeconds(1);
                TweenScale[] ts = go.GetComponents<TweenScale>();

                go.SetActive(true);
                for (int i = 0; i < ts.Length; i++)
                {
                    if (ts[i].tweenGroup == 0)
                    {
                        ts[i].enabled = true;
                        ts[i].ResetToBeginning();
                        ts[i].PlayForward();
                    }
                }
                yield return new WaitForSeconds(3);
                for (int i = 0; i < ts.Length; i++)
                {
                    if (ts[i].tweenGroup == 1)
                    {
                        ts[i].enabled = true;
                        ts[i].ResetToBeginning();
                        ts[i].PlayForward();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Filters the typed motto through CheckUndueWord, writes it into the bubble label picked by
    /// OpenInput and stores it as the sign of selectRoleRank. OpenInput must run first so that
    /// MyTalkText is set.
    /// </summary>
    public void SetMyTalk()
    {
        UILabel Label_Label = MyTalkText.GetComponent<UILabel>();
        if (Label_Label != null)
        {
            Label_Label.text = GameUtility.GetInstance().CheckUndueWord(m_UIinfo.m_Label_InputWord.text);
            m_PlayerInfos[selectRoleRank].m_strFameSign = Label_Label.text;
        }
    }

    /// <summary>
    /// 赞成功 执行
    /// </summary>
    public void RefKudoNu()
    {
        // Loads the praise effect only if none exists yet. It adds 1 to the number shown on
        // KudoText and refreshes the remaining-praise label. ClickPlayVoice(null) then plays or
        // requests the praised player's voice.
        if (praiseEffObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad("common_ui_HallFame_dianzan", GetPraiseEffectCallBack);
        }
        UILabel Label_Label = KudoText.GetComponent<UILabel>();
        if (Label_Label != null)
        {
            // The label holds a number written earlier from m_uiKudoCnt, so parsing, adding 1 and
            // writing it back updates the display without a new server query.
            int temp = Int32.Parse(Label_Label.text);
            temp++;

            Label_Label.text = temp.ToString();
        }
        m_UIinfo.m_Label_LastPraiseTime.text = (allPraseCnt - SystemGlobal.m_activity.m_ucGiveKudoCnt).ToString();

        ClickPlayVoice(null);
    }

    /// <summary>
    /// Load callback for rank nRankForModel. It returns without advancing when the panel is hidden,
    /// the rank is missing or the hero lookup fails, and each of these ends the chain.
    /// </summary>
    private void CreatModel(UnityEngine.Object obj)
    {
        if (!frameObj.activeSelf)
            return;

        if (!m_PlayerInfos.ContainsKey(nRankForModel))
            return;
        //Get Base Info
        int HeroID = m_PlayerInfos[nRankForModel].m_ucHeroID;

        CData_Hero_Element pElement = CData_Hero.GetInstance().GetValue_ByID(HeroID);
        if (pElement.GetError())
        {
            return;
        }
        //创建纸娃娃
        int modelIndex = nRankForModel - 1;
        if (m_model.Length <= modelIndex)
        {
            return;
        }
        // An already filled slot gets no new model, but the chain still advances to the next rank.
        if (m_model[modelIndex] == null)
        {
            // The model is scaled to 0.8, placed at (0,-210,-50) under its anchor and turned by
            // the hero's configured angle. All its children are moved to the GameUI layer and
            // drawn before the background sprite.
            Vector3 scaler = Vector3.one * 0.8f;
            if (obj != null)
            {
                Vector3 angle = new Vector3(0.0f, pElement.m_GetHeroModel360, 0.0f);
                m_model[modelIndex] = UnityEngine.Object.Instantiate(obj) as GameObject;
                m_model[modelIndex].transform.localScale = scaler;
                m_model[modelIndex].transform.parent = ModPos[modelIndex].transform;
                m_model[modelIndex].transform.localPosition = new Vector3(0, -210, -50);
                m_model[modelIndex].transform.localEulerAngles = angle;
                this.PlayModelAnimation(modelIndex);
                m_model[modelIndex].name = (pElement.m_Name + pElement.m_UnitName);

                Transform[] ts = m_model[modelIndex].GetComponentsInChildren<Transform>(true);
                int i;
                for (i = 0; i < ts.Length; i++)
                {
                    ts[i].gameObject.layer = (int)GameLayer.GameUI;
                }

                ChangeRenderQueue.SetGoBeforeTarget(m_model[modelIndex], m_UIinfo.m_Sprite_Bg);

            }
        }

        nRankForModel = nRankForModel + 1;
        ShowModel();

    }

    /// <summary>
    /// Plays idle animations only when the model has a "specialidle" clip; otherwise it changes
    /// nothing. That clip runs once, and only on a click. A looping idle is then queued, so it
    /// starts after the special idle, or at once when nothing is playing.
    /// </summary>
    void PlayModelAnimation(int index, bool isclick = false)
    {
        if (index < 0 || index >= m_model.Length)
        {
            return;
        }
        GameObject pModel = m_model[index];
        if (pModel == null || pModel.animation == null)
            return;
        // While the special idle is playing, a click is ignored, so repeated praises do not
        // restart it.
        if (isclick && pModel.animation.IsPlaying("specialidle"))
            return;
        AnimationState pSpecialIdle = pModel.animation["specialidle"];
        if (pSpecialIdle)
        {
            pModel.animation.Stop();
            pSpecialIdle.wrapMode = WrapMode.Once;
            if (isclick)
                pModel.animation.Play("specialidle");

            string idleName = string.Empty;

            idleName = "city_idle";
            bool bPlay = false;

            //优先播放城镇待机
            foreach (AnimationState iter in pModel.animation)
            {
                if (iter.name == idleName)
                {
                    bPlay = true;
                    break;
                }
            }
            //如果没有就播放战斗待机
            if (bPlay == false)
            {
                idleName = "fight_idle";
            }

            AnimationState pTmp = pModel.animation[idleName];
            if (pTmp)
            {
                pTmp.wrapMode = WrapMode.Loop;
                pModel.animation.PlayQueued(idleName);
            }
        }
    }

    /// <summary>
    /// Recovers the rank from the button name set in AddHallHero. The first UILabel of that rank's
    /// bubble becomes MyTalkText, and any saved sign is shown as the input text.
    /// </summary>
    private void OpenInput(GameObject go)
    {
        selectRoleRank = int.Parse(go.name);
        foreach (var item in mHallWorld)
        {
            if (item.Value == selectRoleRank - 1)
            {
                UILabel[] wordLabels = item.Key.GetComponentsInChildren<UILabel>(true);
                if (wordLabels.Length > 0)
                {
                    MyTalkText = wordLabels[0].gameObject;
                }
            }
        }
        string input = m_PlayerInfos[selectRoleRank].m_strFameSign;
        if (!string.IsNullOrEmpty(input))
        {
            m_UIinfo.m_Label_InputWord.text = input;
        }
        TweenScale ts = m_UIinfo.m_GameObject_InputWord.GetComponent<TweenScale>();
        ts.ResetToBeginning();
        ts.PlayForward();
        // Toggling the panel means a second click on the same button closes it again, though the
        // tween is replayed either way.
        m_UIinfo.m_GameObject_InputWord.SetActive(!m_UIinfo.m_GameObject_InputWord.activeSelf);
        ClickChangeInput(null);
    }

    /// <summary>
    /// Asks the shared rank list panel to request the AllPower ranking.
    /// </summary>
    private void OpenRank(GameObject go)
    {
        byte currentType = (byte)RankType.eRankType_AllPower;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(currentType);
    }

    private void OnBtnInput(GameObject go)
    {
        string talkText = m_UIinfo.m_Label_InputWord.text;
        // The motto goes into a fixed 50-byte buffer. UTF-8 bytes beyond 50 are cut at a character
        // boundary, so about 16 CJK characters at 3 bytes each is the upper limit.
        byte[] data = System.Text.Encoding.UTF8.GetBytes(talkText.Trim());      

        CSMsgRequestEditFameSign msg = new CSMsgRequestEditFameSign();
        msg.m_ucType = (byte)RankType.eRankType_AllPower;
        msg.m_szFameSign = new byte[50];

        int copyLen = Math.Min(data.Length, msg.m_szFameSign.Length);
        // A byte with (b & 0xC0) == 0x80 is a UTF-8 continuation byte, so the cut steps back until
        // the next byte starts a character. Example: 17 CJK characters make 51 bytes. copyLen goes
        // from 50 to 49, then to 48, where data[48] is a lead byte. That copies 48 bytes, which is
        // 16 characters.
        while (copyLen > 0 && copyLen < data.Length && (data[copyLen] & 0xC0) == 0x80)
        {
            copyLen--;
        }
        // Bytes past copyLen stay zero in the 50-byte buffer.
        Array.Copy(data, msg.m_szFameSign, copyLen);
        ////发送战宣请求
        object[] parameter = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN, parameter);

        // The input panel closes right after sending, without waiting for a reply.
        m_UIinfo.m_GameObject_InputWord.SetActive(false);
    }

    public bool bIsHallFame = false;
    /// <summary>
    /// Sends CPVPEnter's message with the arguments 4 and 0, then sets bIsHallFame. Nothing in this
    /// class clears the flag.
    /// </summary>
    public void SendGetHallFameInfoMsg()
    {
        CPVPEnter.Instance().SendGetPVPMsg(4, 0);
        bIsHallFame = true;
    }

    /// <summary>
    /// Records the clicked rank and picks the matching praise label for RefKudoNu. The special-idle
    /// animation plays while praises remain. When the given count equals allPraseCnt, a tip is
    /// shown and no request is sent. Example: with 5 of 5 used, only the tip appears.
    /// </summary>
    private void OnBtnPraise(GameObject go)
    {
        int rank = mHallBtnPraise[go];
        selectRoleRank = rank;
        foreach (GameObject praiseGO in mHallNemLabelPraise.Keys)
        {
            int rankNum = mHallNemLabelPraise[praiseGO];

            if (rankNum == rank)
            {
                KudoText = praiseGO;
                break;
            }

        }

        if (SystemGlobal.m_activity.m_ucGiveKudoCnt < allPraseCnt)
        {
            this.PlayModelAnimation(rank - 1, true);
        }

        if (SystemGlobal.m_activity.m_ucGiveKudoCnt == allPraseCnt)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 100);
            return;
        }
        CSMsgRequestAddKudo msg = new CSMsgRequestAddKudo();
        msg.m_uiAccountID = m_PlayerInfos[rank].m_uiAccountID;
        object[] parameter = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ADD_KUDO, parameter);


    }

    private GameObject praiseEffObj;

    /// <summary>
    /// Attaches the loaded praise effect to Sprite_EffectPos of the first card whose rank equals
    /// selectRoleRank, rendered behind that sprite. It is kept in praiseEffObj, so RefKudoNu does
    /// not load it again and DeActive destroys it.
    /// </summary>
    private void GetPraiseEffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
            return;

        if (!frameObj.activeSelf)
            return;

        GameObject tempPlayerGO = null;
        foreach (GameObject go in mHallHero.Keys)
        {
            if (mHallHero[go] == selectRoleRank && tempPlayerGO == null)
            {
                tempPlayerGO = go;
            }
        }
        praiseEffObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(praiseEffObj, tempPlayerGO.transform.FindChild("Sprite_EffectPos").GetComponent<UISprite>());
        praiseEffObj.transform.parent = tempPlayerGO.transform.FindChild("Sprite_EffectPos").transform;
        praiseEffObj.transform.localPosition = Vector3.zero;
        praiseEffObj.transform.localScale = Vector3.one;
        praiseEffObj.SetActive(true);
    }
}
