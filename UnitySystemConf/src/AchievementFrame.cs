/*
 * Drives the achievement list panel, with one pooled row for each entry in
 * SystemData.achievesInfo. Achievement type t (1-based, matching AchType) maps to array index t -
 * 1, and its tiers come from CData_Achievement keyed 1..Count; ucIndex is the zero-based current
 * tier and ucIsReceive marks that tier's reward as claimed. AchieveItemUpdate first recomputes
 * progress through ClientSetAchieveData, then moves past claimed tiers and fills the row, then
 * calls ShowCanGetReward, which sets the red dots and has AchievementSort reorder the rows.
 * InitView builds the rows once per activation, guarded by isRefresh, which DeActive clears.
 * ReqAchieveAwardData and UpdateData change the shared tier data from outside and pass it on to
 * the server or to the open panels.
 */
using System.Collections.Generic;
using UnityEngine;

internal class AchievementFrame : UIBasePanel
{
    public AchievementFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
    }

    /// <summary>
    /// Highest summed attack seen by SaveAttackHeroAbilityMaxValue; it starts at int.MinValue so
    /// that any first sum above that replaces it.
    /// </summary>
    public static int m_AttackHeroAbilityMax = int.MinValue;

    /// <summary>
    /// Member values are the 1-based achievement type numbers, so type t lives at achievesInfo[t -
    /// 1] and is also the key passed to CData_Achievement.GetValue_ByType; the member order must
    /// follow those numbers.
    /// </summary>
    public enum AchType
    {
        none,
        m_ucLevel,
        m_ucCommandLv,
        PlunderCastleCount,                //连续掠夺次数
        HeroCount,                         //拥有武将数量
        cityLv,                     //跑马圈地等级
        comboCount,                        //最大连击
        counterCount,               //最大反击
        DragonLarCount,             //龙潭虎穴击杀数
        ZhanHeroQuality,                    //战力最高武将品质
        arenaStar,
        payNum,
        SuitCharmLv,
        YuanLiZhiDian,               //最低装备强化
        WangZheZhiShi,           //攻击队伍能力
        GunKing,
        StarGod,
    }

    /// <summary>
    /// The component is looked up on every access and is null while FrameObj is unset, which
    /// SetScreenAdapt and ShowTaskFnshCue check before use.
    /// </summary>
    private UI_AchievementUI Script
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_AchievementUI>() : null; }
    }

    /// <summary>
    /// Row widgets indexed by type - 1; static so that the static AchieveItemUpdate and
    /// AchievementSort can reach them.
    /// </summary>
    static UI_AchievementInfoUI[] m_achieveInfo;

    /// <summary>
    /// Set once InitView has built and filled the rows, so RefreshShow skips a second update pass;
    /// DeActive clears it so the next InitView builds the rows again.
    /// </summary>
    bool isRefresh;
    /// <summary>
    /// Together with m_TopTitleVec3, caches the title's original position on the first adaptation,
    /// so repeated SetScreenAdapt calls add the delta to the same base instead of stacking it.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    /// <summary>
    /// On activation, restarts this frame's link history, refreshes the rows and dots, scrolls the
    /// list to the top and opens the resource bar that DeActive may close again.
    /// </summary>
    protected override void ActiveComplete()
    {
        UILinkMgr.Instance.ReStartHistory(frameID);
        base.ActiveComplete();
        RefreshShow();

        (Script.m_ScrollBar.GetComponent<UIScrollBar>() as UIProgressBar).value = 0f;

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }


    protected override void InitView()
    {
        // Reallocated on every InitView, so its length always follows the current achievesInfo
        // length.
        m_achieveInfo = new UI_AchievementInfoUI[UnitySystemConf.SystemData.achievesInfo.Length];

        if (!isRefresh)
        {
            isRefresh = true;
            for (int i = 0; i < UnitySystemConf.SystemData.achievesInfo.Length; i++)
            {
                // Each row comes from the prefab pool under m_Panel; the initial y of i * 120 is
                // replaced once AchievementSort lays the rows out.
                GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_AchievementInfo, Script.m_Panel);
                item.SetActive(true);
                item.transform.localPosition = new Vector3(0, i * 120, 0);
                UI_AchievementInfoUI uiInfo = item.GetComponent<UI_AchievementInfoUI>();
                m_achieveInfo[i] = uiInfo;
                // nType is declared inside the loop, so each click handler captures its own type
                // number rather than the last value of i; the third row, for example, uses 3.
                int nType = i + 1;
                AchieveItemUpdate(nType);
                UIEventListener.Get(uiInfo.m_ButtonGet).onClick = (GameObject o) =>
                    {
                        // The claim request carries the type number cast to a byte.
                        Mgr.RPC.Remote.achieveAward((byte) nType);
                    };

                UIEventListener.Get(uiInfo.m_ButtonGo).onClick = (GameObject o) =>
                {
                    GoToAchieve(nType);
                };
            }
        }

        // The default button sound is turned off because the handler below plays the back sound
        // itself.
        UIEventListener.Get(Script.m_Back_Achievement).bPlayBtnMusic = false;

        UIEventListener.Get(Script.m_Back_Achievement).onClick = (GameObject o) =>
            {
                MusicPlayer.StartPlayMusic(   
                    CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
                Mgr.UI.ShowLastLinkAndClosePanel(frameID);
            };

            (Script.m_ScrollBar.GetComponent<UIScrollBar>() as UIProgressBar).value = 0f;

            // Applied at the end of InitView so the title offset matches the current screen before
            // the panel shows.
            SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        if (Script == null)
            return;
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        //边框延伸不延伸，要看镜头的视野扩散比率，因为是透视摄像机
        if (!adapt.m_bUseFullScreen &&
            adapt.m_bUseCameraFov)
            return;

        if(!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = Script.m_TopTitle.transform.localPosition;
        }
        float x = m_TopTitleVec3.x;
        // With a cached y of 300 and m_fAdaptDeltaY of 40, the title sits at 340 however many
        // times this runs.
        float y = m_TopTitleVec3.y+adapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        Script.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    //任务完成数量显示：主界面成就
    public void ShowCanGetReward()
    {
        // The task dot is on when the task frame reports any of its five completion flags; it
        // stays off when that frame is not found.
        bool bHasTask = false;
        TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (task != null)
        {
            bHasTask = task.IsHasTaskComplete() ||
                       task.IsHasMonthCardComplete() ||
                       task.IsHasPowerComplete() ||
                       task.GetAddPower2Flag() ||
                       task.IsHasDailyBoxComplete();
        }
        // Dots and row order change only while the panel's object is active.
        if (Script.gameObject.activeSelf)
        {
            Script.m_Sprite_AchievementPoint.gameObject.SetActive(IsHasAchieveComplete());
            Script.m_Sprite_TaskPoint.gameObject.SetActive(bHasTask);
            AchievementSort();
        }       
    }


    public override void DeInitView()
    {
        base.DeInitView();
    }

    public void RefreshShow()
    {
        // Rows are updated here only when InitView has not just built them in this activation,
        // that is while isRefresh is false.
        if (Script != null && !isRefresh)
        {
            for (int i = 0; i < m_achieveInfo.Length; i++)
            {
                AchieveItemUpdate(i + 1);
            }
        }

        if (Script)
        {
            UIEventListener.Get(Script.m_Button_Task).onClick = OnBtnTask;
            (Script.m_ScrollBar.GetComponent<UIScrollBar>() as UIProgressBar).value = 0f;
        }
        //主界面UI动画
        UI_CityMainLogic.Instance().MoveMoneyInfo(Script.m_uipos.transform);
        // Passing 0 hides the task-done effect on every refresh.
        ShowCanGetReward();
        ShowTaskFnshCue(0);
    }

	public void OnBtnTask(GameObject go)
    {
        // This frame closes before the task frame opens; GoToAchieve reuses this handler for the
        // level achievement.
        DeActive();
        Mgr.UI.Active(FrameID.TASK_FRAME, null);
    }

    public bool IsHasAchieveComplete()
    {
        bool hasComplete = false;
        // Scans types 1..Length and stops at the first whose current tier (ucIndex + 1) exists, is
        // reached by the stored uiNowNum and is unclaimed; for example ucIndex 2, uiNowNum 50,
        // tier 3 value 50 and ucIsReceive 0 return true.
        for (int i = 1; i <= UnitySystemConf.SystemData.achievesInfo.Length; i++)
        {
            UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[i - 1];
            CData_Achievement_Element elem = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(i, data.ucIndex + 1);
            if (!elem.GetError())
            {
                if (data.uiNowNum >= elem.m_Value && data.ucIsReceive != 1)
                {
                    hasComplete = true;
                    break;
                }
            }
        }
        return hasComplete;
    }

	public override void DeActive()
    {
		base.DeActive ();

        // Cleared so the next InitView builds and fills the rows again.
        isRefresh = false;

        // The ectype menu recomputes its own reward dots when it is showing.
        MapEctypeMenu menu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (menu.Actived)
        {
            menu.ShowCanGetReward();
        }

		// Outside the main city, the resource bar opened in ActiveComplete is closed unless the
		// map's main list is open.
		if(UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
            return;
        }
    }

    /// <summary>
    /// Refreshes one row: updates the progress first, then hides, completes or fills the row from
    /// the current tier, and ends by refreshing the dots and the row order.
    /// </summary>
    static void AchieveItemUpdate(int type)
    {
        // 强制刷新任务计数器
        ClientSetAchieveData(type);

        UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[type - 1];

        Dictionary<int, CData_Achievement_Element> dicAchieve = CData_Achievement.GetInstance().GetValue_ByType(type);
        // A type with no tiers in the table gets a hidden row.
        if (dicAchieve.Count == 0)
        {
            m_achieveInfo[type - 1].gameObject.SetActive(false);
            return;
        }

        UI_AchievementInfoUI infoUI = m_achieveInfo[type - 1];
        // ucIndex + 1 is the 1-based tier key; a key past the last tier hides the row.
        if (data.ucIndex + 1 > dicAchieve.Count)
        {
            if (infoUI != null)
            {
                infoUI.gameObject.SetActive(false);
            }
            return;
        }

        CData_Achievement_Element achieve = dicAchieve[data.ucIndex + 1];

        CData_ParameterConfig_Element parameter = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");
        // Level tiers above the MaxLordLevel parameter are hidden and the rows re-sorted so no gap
        // stays; with MaxLordLevel 80 and a next tier of 85 the row disappears.
        if (type == 1 && achieve.m_Value > int.Parse(parameter.m_Value) && infoUI != null)
        {
            infoUI.gameObject.SetActive(false);
            AchievementFrame f = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
            if (f != null)
            {
                f.AchievementSort();
            }
            return;
        }

        int count = dicAchieve.Count;

        // A claimed tier with another after it moves to the next tier, unclaimed, in both the
        // local data and the array entry; with 4 tiers, claimed ucIndex 1 becomes unclaimed
        // ucIndex 2, so only the last tier can stay claimed.
        if (data.ucIsReceive == 1 && data.ucIndex + 1 < count)
        {
            data.ucIsReceive = 0;
            data.ucIndex += 1;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex += 1;
    }

        // A tier still claimed here is the last one, so the row shows the complete mark with no
        // buttons, progress bar or value labels.
        if (data.ucIsReceive == 1)
        {
            if (data.ucIndex + 1 >= count)
            {
                infoUI.m_Sprite_Complete.gameObject.SetActive(true);
                infoUI.m_ButtonGet.gameObject.SetActive(false);
                infoUI.m_ButtonGo.SetActive(false);
            }
            else
            {
                infoUI.m_Sprite_Complete.gameObject.SetActive(false);
                infoUI.m_ButtonGet.gameObject.SetActive(false);
            }

            infoUI.m_Achievemening.gameObject.SetActive(false);
            infoUI.m_Label_value.gameObject.SetActive(false);
            infoUI.m_Label_valuebg.gameObject.SetActive(false);

        }
        else
        {            
            bool isRed = false;
            // Type 9 is ZhanHeroQuality, whose progress is stored as quality minus 10, so the tier
            // value is lowered by 10 as well; quality 13 stores 3 and meets a tier value of 13.
            if (type == 9)
            {
                isRed = data.uiNowNum >= (achieve.m_Value - 10) ? true : false;
            }
            else
            {
                isRed = data.uiNowNum >= achieve.m_Value ? true : false;
            }
            
            infoUI.m_Achievemening.gameObject.SetActive(!isRed);
            infoUI.m_Label_value.gameObject.SetActive(!isRed);
            infoUI.m_Label_valuebg.gameObject.SetActive(!isRed);
            // A reached tier shows the Get button instead of Go and the progress; AchievementSort
            // reads this button to put the row first.
            infoUI.m_ButtonGet.gameObject.SetActive(isRed);
             infoUI.m_Sprite_BgOk.gameObject.SetActive(isRed);
            infoUI.m_Sprite_Complete.gameObject.SetActive(false);
            infoUI.m_ButtonGo.SetActive(!isRed);
        }

        infoUI.m_Label_name.text = achieve.m_Name;
        infoUI.m_Label_Describe.text = achieve.m_Describe;

        float KeyNum = 0f;

        if (type == (int)AchType.payNum)
        {
            infoUI.m_Label_value.text = data.uiNowNum + "/" + (achieve.m_Value + KeyNum);
        }
        else if (type == (int)AchType.ZhanHeroQuality)
        {
            // The quality target is shown minus 10 to match the stored progress, so tier value 13
            // with quality 13 reads "3/3".
            infoUI.m_Label_value.text = data.uiNowNum + "/" + (achieve.m_Value + KeyNum - 10);
        }
        else
        {
            infoUI.m_Label_value.text = data.uiNowNum + "/" + (achieve.m_Value + KeyNum);
        }

        if (type == (int)AchType.ZhanHeroQuality)
        {
            // Bar fill is progress over target, so 30 of 120 gives 0.25; the quality type uses the
            // same minus-10 target.
            infoUI.m_Achievemening.value = (float)data.uiNowNum / (float)(achieve.m_Value - 10);
        }
        else
        {
            infoUI.m_Achievemening.value = (float)data.uiNowNum / (float)achieve.m_Value;
        }
         
        int itemId = achieve.m_AchievePic;
        CData_Item_Element itemCfg = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        // The atlas is swapped only when its name is known; the sprite name is set either way.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemCfg.m_atlas))
        {
            infoUI.m_RewardItemPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemCfg.m_atlas];
        }

        infoUI.m_RewardItemPos.spriteName = itemCfg.m_Icon;

        infoUI.m_Sprite_Iconquality.spriteName = "iconquality_" + itemCfg.m_Quality;
        // Item type 5 replaces the quality frame with the "nopicture" sprite.
        if (itemCfg.m_Type == 5)
        {
            infoUI.m_Sprite_Iconquality.spriteName = "nopicture";
        }
            

        // Each reward adds a "name×count，" piece, with item 50 giving the name for the diamond
        // amount; the Substring below drops the final full-width comma.
        string rewardStr = string.Empty;
        if (achieve.m_RewardItem != 0)
        {
            CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(achieve.m_RewardItem);
            rewardStr = rewardStr + item.m_ItemName + "×" + achieve.m_RewardItemNum + "，";
        }

        if (achieve.m_RewardDiamond != 0)
        {
            CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID(50);
            rewardStr = rewardStr + element.m_ItemName + "×" + achieve.m_RewardDiamond + "，";
        }
        infoUI.m_Label_RewardVolue.text = rewardStr.Substring(0, rewardStr.Length - 1); ;
        
        // After each row update, the open frame refreshes its dots and the row order.
        AchievementFrame frame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (frame != null)
        {
            frame.ShowCanGetReward();
        }
    }

    // Fill SystemData
    public static void ClientSetAchieveData(int type)
    {
        // Nothing is computed until hero data exists; types outside 1..Length are logged and
        // ignored.
        if (UnitySystemConf.SystemData.m_heroInfos == null)
        {
            return;
        }
        if ((type <= 0) || (type > UnitySystemConf.SystemData.achievesInfo.Length))
        {
            ILog.Warn("msg error,type=" + type);
            return;
        }

        // Starts from the stored progress, so the types with no branch that assigns it, such as
        // PlunderCastleCount, cityLv, comboCount, counterCount and DragonLarCount, keep whatever
        // value was stored before.
        int value = UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum;
        switch ((AchType)type)
        {
            case AchType.none:
                break;
            case AchType.m_ucLevel:
                value = UnitySystemConf.SystemData.m_ucLevel;
                break;
            case AchType.m_ucCommandLv:
                value = UnitySystemConf.SystemData.m_ucCommandLv;
                break;
            case AchType.PlunderCastleCount:
                break;
            case AchType.HeroCount:
                if (UnitySystemConf.SystemData.m_heroInfos == null)
                {
                    ILog.Warn("Error---SystemData.m_heroInfos = null");
                    break;
                }
                else
                {
                    value = UnitySystemConf.SystemData.m_heroInfos.Count;
                }
                break;
            case AchType.cityLv:
                break;
            case AchType.comboCount:
                break;
            case AchType.counterCount:
                break;
            case AchType.DragonLarCount:
                break;
            case AchType.ZhanHeroQuality:
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                {
                    // Stored as the main hero's quality minus 10, so quality 13 stores 3; without
                    // a main hero entry the old value stays.
                    value = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroQuality - 10;
                }
                break;
            case AchType.arenaStar:
                value = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;
            break;
            case AchType.payNum:
                value = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
                break;
            case AchType.SuitCharmLv:
                // SuitCharmLv progress is always set to 0.
                value = 0;
                break;
            case AchType.YuanLiZhiDian:
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                {
                    // Progress is the lowest intensify level across the main hero's equipment, so
                    // levels 5, 3 and 7 give 3; an empty list leaves int.MaxValue.
                    int[] arrEquipIntensify = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroEquipIntensify.ToArray();
                    int minIntensifyLv = int.MaxValue;

                    for (int i = 0; i < arrEquipIntensify.Length; i++)
                    {
                        if (minIntensifyLv > arrEquipIntensify[i])
                        {
                            minIntensifyLv = arrEquipIntensify[i];
                        }
                    }
                    value = minIntensifyLv;
                }
                break;
            case AchType.WangZheZhiShi:
                value = Data_HeroProperty.GetData().TotalAbility();
                break;
            case AchType.GunKing:
                value = GunSkillData.GetInstance().GetAllGunLV();
                break;
            case AchType.StarGod:
                value = LeadSummon.Instance().SummonMaxLv();
                break;
            default:
                break;
        }
        UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum = value;
    }

    /// <summary>
    /// Opens the screen where the type's progress is earned; several branches close this frame
    /// first, while none and SuitCharmLv do nothing.
    /// </summary>
    void GoToAchieve(int typeg)
    {
        switch ((AchType)typeg)
        {
            case AchType.none:
                break;
            case AchType.m_ucLevel:
                OnBtnTask(null);
                break;
            case AchType.m_ucCommandLv:
                // Opens only when the lord button feature is unlocked; otherwise the click has no
                // effect.
                if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton))
                    Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, (object)eRoleFrameSubType.Type_Lord);

                break;
            case AchType.PlunderCastleCount://连续掠夺奖杯数
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                UI_CityMainLogic.Instance().ShowFightPlace();
                break;
            case AchType.HeroCount:
                UI_CityMainLogic.Instance().ShowBar();
                break;
            case AchType.cityLv:
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GotoBloodPos(null);
                break;
            case AchType.comboCount://最大连击
                UI_CityMainLogic.Instance().OpenMissionScreen(null);
                break;
            case AchType.counterCount://最大反击
                UI_CityMainLogic.Instance().OpenMissionScreen(null);
                break;
            case AchType.DragonLarCount:
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null);
                break;
            case AchType.ZhanHeroQuality:
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroEvolution();
                break;
            case AchType.arenaStar:
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                UI_CityMainLogic.Instance().ShowFightPlace();
                break;
            case AchType.payNum:
                Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
                break;
            case AchType.SuitCharmLv:
                break;
            case AchType.YuanLiZhiDian:
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroIntensify();
                break;
            case AchType.WangZheZhiShi:
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                UI_CityMainLogic.Instance().LinkHeroList(null);
                break;
            case AchType.GunKing:
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                Mgr.UI.Active(FrameID.FRAME_GUNSKILLMAIN, null);
                break;
            case AchType.StarGod:
                // The summon frame opens before this frame closes.
                Mgr.UI.Active(FrameID.FRAME_SUMMON, null);
                Mgr.UI.DeActive(FrameID.ACHIEVEMENT_FRAME);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Splits visible rows into claimable ones (Get button shown) and the rest, keeping array order
    /// within each group, then stacks the claimable rows first, 120 units apart and downward.
    /// </summary>
    public void AchievementSort()
    {
        List<UI_AchievementInfoUI> listGoPointAchieve = new List<UI_AchievementInfoUI>();    //list1 已完成
        List<UI_AchievementInfoUI> listGoToAchieve = new List<UI_AchievementInfoUI>();       //list2 进行中

        for (int i = 0; i < m_achieveInfo.Length; i++)
        {
            UI_AchievementInfoUI info = m_achieveInfo[i];
            // Missing or hidden rows are skipped, so the layout leaves no gaps for them.
            if(info == null || !info.gameObject.activeSelf)
            {
                continue;
            }
            if (info.m_ButtonGet.activeSelf)
            {
                listGoPointAchieve.Add(info);
            }
            else
            {
                listGoToAchieve.Add(info);
            }
        }

        // With rows 0, 1 and 2 where only row 2 is claimable, row 2 goes to y 0, row 0 to -120 and
        // row 1 to -240.
        int n = 0;
	    foreach(UI_AchievementInfoUI info in listGoPointAchieve)
	    {
		    info.transform.localPosition = new Vector3(3, -n * 120, 0);
		    n++;
	    }
        foreach(UI_AchievementInfoUI info in listGoToAchieve)
	    {
		    info.transform.localPosition = new Vector3(3, -n * 120, 0);
		    n++;
        }
    }
    /// <summary>
    /// Adds up the attack of each hero ID, each cast to int, and keeps the largest total seen;
    /// totals 1200 and then 1000 leave 1200.
    /// </summary>
    public static void SaveAttackHeroAbilityMaxValue(int[] curAttackHero)
    {
        int Att = 0;

        for (int i = 0; i < curAttackHero.Length; i++)
        {
            Att += (int)Class_HeroProperty.Att(curAttackHero[i]);
        }

        if (Att > m_AttackHeroAbilityMax)
        {
            m_AttackHeroAbilityMax = Att;
        }
    }

    public static void ReqAchieveAwardData(int type, int number)
    {
        // Only a number above the stored progress is applied and sent, so this path never lowers
        // progress.
        if (UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum < number)
        {
            Dictionary<int, CData_Achievement_Element> dicAchieve = CData_Achievement.GetInstance().GetValue_ByType(type);
            // The table is keyed 1..Count, so the key equal to Count is the last tier; the
            // reported progress is capped at that tier's value, e.g. number 130 with a last tier
            // of 100 sends 100, and number 30 sends 30.
            int maxValue = dicAchieve[dicAchieve.Count].m_Value;//奖赏必须领到最后一个才会结束
            UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[type - 1];
            data.uiNowNum = number >= maxValue ? maxValue : number;

            // Follows the same tier advance as AchieveItemUpdate: a claimed tier with another
            // after it becomes the next tier, unclaimed.
            if (data.ucIsReceive == 1 && data.ucIndex + 1 < dicAchieve.Count)
            {
                data.ucIndex += 1;
                data.ucIsReceive = 0;
            }
            // The changed data is written back to the array before its capped progress is sent
            // with achieveAwardData.
            UnitySystemConf.SystemData.achievesInfo[type - 1] = data;
            Mgr.RPC.Remote.achieveAwardData((byte)type, UnitySystemConf.SystemData.achievesInfo[type - 1].uiNowNum);
        }
    }

    /// <summary>
    /// Marks the type's current tier as claimed, then moves to the next unclaimed tier if one
    /// exists; with 3 tiers, ucIndex 2 stays claimed and the row later shows as complete.
    /// </summary>
    public static void UpdateData(int type)
    {
        int index = type - 1;
        UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = 1;
        Dictionary<int, CData_Achievement_Element> dicAchieve = CData_Achievement.GetInstance().GetValue_ByType(type);
        if (UnitySystemConf.SystemData.achievesInfo[index].ucIndex + 1 < dicAchieve.Count)
        {
            UnitySystemConf.SystemData.achievesInfo[index].ucIndex += 1;
            UnitySystemConf.SystemData.achievesInfo[index].ucIsReceive = 0;
        }

        // The row is redrawn only while the achievement panel is active.
        if (Mgr.UI.GetPanel<AchievementFrame>(FrameID.ACHIEVEMENT_FRAME).actived)
            AchieveItemUpdate(type);

        // For type 1, the level-up panel plays its animation if it is showing.
        if (Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).actived
            && type == 1)
        {
            Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).PlayAchieveLvUp();
        }

        // For payNum, the bus achievement panel redraws itself if it is showing.
        if (Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).actived
            && type == (int)AchType.payNum)
        {
            Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).ShowUI();
        }
    }

    public void ShowTaskFnshCue(byte con)
    {
        if (null == Script)
        {
            return;
        }
        if (null != Script.m_GameObject_EffTextTaskDone)
        {

            // A positive value shows the effect and replays every tween under it from the start; 0
            // hides it.
            Script.m_GameObject_EffTextTaskDone.SetActive(con > 0);
            if (con > 0)
            {
                GameObject gameObject_temp = Script.m_GameObject_EffTextTaskDone.gameObject;
                UITweener[] uITweeners = gameObject_temp.GetComponentsInChildren<UITweener>();
                foreach (UITweener tw in uITweeners)
                {
                    tw.ResetToBeginning();
                    tw.PlayForward();
                }
            }

        }
    } 
}
