/*
 * Runs the full-screen hunter panel: a level and experience header, up to three task slots with
 * star ratings and reward icons, a paid refresh of the task list, a level-up popup and a
 * completion animation after a won battle. Active stores how the panel was reached, ActiveComplete
 * wires the buttons and sends the info request, and the public HunterHome then fills the header
 * and either replays the snapshot taken before battle with a completion animation or rebuilds the
 * slots from SystemData.m_HunterEctypeInfo. Every spawned object (star clones, five-star effects,
 * reward icons) is kept in a list so Clear can destroy it. Clear also stops both coroutines, and
 * it runs on DeActive and before each rebuild.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySystemConf;
using Game;

/// <summary>
/// 猎人系统信息
/// </summary>
class UI_HunterHome : UIBasePanel
{
    /// <summary>
    /// Records how the panel was opened; Battle is the only value that lets HunterHome replay the
    /// completed-task animation.
    /// </summary>
    private enum BackView
    {
        Normal = 1,
        Battle,
    }

    /// <summary>
    /// Set from Active's argument and put back to Normal by OnRefreshTask once a completion has
    /// been shown.
    /// </summary>
    private BackView backView = BackView.Normal;

    /// <summary>
    /// Holds one List&lt;GameObject&gt; per filled slot, as returned by LoadGoods; Clear casts each
    /// entry back and destroys its objects.
    /// </summary>
    private ArrayList itemItemList = new ArrayList();

    /// <summary>
    /// Extra star sprites cloned from each slot's template star; the template itself is not in this
    /// list.
    /// </summary>
    private List<GameObject> starSpriteList = new List<GameObject>();

    /// <summary>
    /// Every five-star effect instance created by EffectCallBack, destroyed by Clear.
    /// </summary>
    private List<GameObject> starEffectList = new List<GameObject>();

    /// <summary>
    /// Background of the most recent slot found to be five-star; EffectCallBack reads it when the
    /// async load finishes, so it parents the effect to whatever slot was last assigned here.
    /// </summary>
    private GameObject EffectParentObj = null;

    /// <summary>
    /// Once set by EffectCallBack it stops SetInfo from requesting the effect again; Clear resets
    /// it to null so the next rebuild loads a new one.
    /// </summary>
    private GameObject starEffect = null;

    /// <summary>
    /// Reward icons created by HunterLvlPanel; ToRewardShop and Clear destroy them.
    /// </summary>
    private List<GameObject> LvlRewardGoodsList = new List<GameObject>();

    /// <summary>
    /// Snapshot of the task list taken in UpdateNewHunterInfo; after a battle, HunterHome rebuilds
    /// the slots from it and TaskComplete searches it for completeTaskId.
    /// </summary>
    private List<SystemData.HunterEctypeInfo> copyData = new List<SystemData.HunterEctypeInfo>();

    /// <summary>
    /// Ectype id of the task last started through Fight; TaskComplete compares it with copyData
    /// entries, and OnRefreshTask sets it back to 0.
    /// </summary>
    public int completeTaskId = 0;

    /// <summary>
    /// Public and read by HunterHome to choose between the completion replay and a normal rebuild.
    /// </summary>
    public bool isWin = false;
    /// <summary>
    /// When true, SetHunterHomeInfo opens the level-up popup; DeActive and CloseLvlInfoPanel reset
    /// it.
    /// </summary>
    public bool IsLvlUp = false;

    /// <summary>
    /// Label of the slot marked complete by TaskComplete; HunterNewInfo hides it again after the
    /// refresh animation.
    /// </summary>
    private UILabel taskComplited = null;

    /// <summary>
    /// Coroutine handles are kept so Clear can stop them when the panel closes or is rebuilt.
    /// </summary>
    private IEnumerator hunterNewInfoCo = null;
    private IEnumerator taskCompleteCo = null;

    #region ---------------UI_base---------------
    /// <summary>
    /// Marks the panel as kept in the navigation history and as full screen.
    /// </summary>
    public UI_HunterHome(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Looks the component up on every access and gives null while FrameObj is null; only
    /// SetScreenAdapt checks for that, so the other methods assume the frame is loaded.
    /// </summary>
    UI_HunterHomeUI hunterInfo
    {
        get { return FrameObj != null ? FrameObj.GetComponent<UI_HunterHomeUI>() : null; }
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int: the cast throws for null or any other type, and 1 or 2
        // selects Normal or Battle.
        backView = (UI_HunterHome.BackView)(int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Header and buttons are set up before the request is sent; slots are filled later, when
        // HunterHome is called.
        base.ActiveComplete();

        SetHunterInfo();

        SendReqInfo();
    }

    public override void DeActive()
    {
        base.DeActive();

        // isWin is not reset here, so a win recorded before closing still decides the next
        // HunterHome call.
        IsLvlUp = false;

        // Stops coroutines and destroys all spawned slot, star, effect and reward objects.
        Clear();
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        SetScreenAdapt();

        // The double-event label appears only when this event row loads and its multiplier differs
        // from 1.
        CData_ActiveDouble_Element activeInfo = CData_ActiveDouble.GetInstance().GetValue_ByActiveID((int)ActiveBtn.ListItem.HUNTER);

        if (!activeInfo.GetError())
        {
            hunterInfo.m_Label_DoubleMarkDec.text = activeInfo.m_ActiveDes;
            hunterInfo.m_Label_DoubleMarkDec.gameObject.SetActive(activeInfo.m_Multiple != 1);
        }
    }

    /// <summary>
    /// Keeps the title's first position so repeated adapt calls add the offset to that base instead
    /// of stacking it.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    public override void SetScreenAdapt()
    {
        if (hunterInfo == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // Nothing moves when full-screen mode is off and camera-FOV adaptation is on.
        if (!sa.m_bUseFullScreen)
        {
            if (sa.m_bUseCameraFov)
            {
                return;
            }
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = hunterInfo.m_TopTitle.transform.localPosition;
        }
        float x = m_TopTitleVec3.x;
        // Example: base y 300 and m_fAdaptDeltaY 20 give 320 on every call, not 340 on the second
        // one.
        float y = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        hunterInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    #endregion

    #region ---------------SetInfo---------------

    /// <summary>
    /// 任务显示
    /// </summary>
    private void SetHunterInfo()
    {
        // Both popups are hidden and both bars zeroed before server data arrives.
        hunterInfo.m_GameObject_HunterDec.SetActive(false);
        hunterInfo.m_GameObject_HunterLevelup.SetActive(false);

        hunterInfo.m_HunterEXP.value = 0;
        hunterInfo.m_HunterTitleEXP.value = 0;

        //UI事件
        UIEventListener.Get(hunterInfo.m_CloseButton).onClick = ReturnBeforePanel;
        UIEventListener.Get(hunterInfo.m_Button_HunterShop).onClick = OpenHunterShop;
        UIEventListener.Get(hunterInfo.m_Button_Refresh).onClick = RefreshTask;

        UIEventListener.Get(hunterInfo.m_Button_HunterTitlePic).onClick = OpenInfoPanel;
        UIEventListener.Get(hunterInfo.m_Button_CloseDec).onClick = CloseInfoPanel;
        UIEventListener.Get(hunterInfo.m_Button_HLConfirm).onClick = CloseLvlInfoPanel;

        hunterInfo.m_Label_HunterTaskTimeNum.text = string.Empty;

        // All three accept buttons share Fight, which learns the chosen task from the button's
        // name that SetInfo sets to the ectype id.
        UIEventListener.Get(hunterInfo.m_Button_AcceptTask0).onClick = Fight;
        UIEventListener.Get(hunterInfo.m_Button_AcceptTask1).onClick = Fight;
        UIEventListener.Get(hunterInfo.m_Button_AcceptTask2).onClick = Fight;
        UIEventListener.Get(hunterInfo.m_Button_GotoReward).onClick = ToRewardShop;

        UIEventListener.Get(hunterInfo.m_Button_BuyConfirm).onClick = OnSureRefresh;
        UIEventListener.Get(hunterInfo.m_Button_BuyClose).onClick = OnCloseRefresh;

        UIEventListener.Get(hunterInfo.m_Button_HunterHelp).onClick = OnClickHunterHelp;

        // Switches the resource bar to the hunter-shop coin; ReturnBeforePanel switches it back to
        // CT_NULL.
        CResourceBar resMgr = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        resMgr.ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);

        //红点.
        hunterInfo.m_Sprite_HShopRedPoint.gameObject.SetActive(UIShop.RedPointShow(UIShop.ShopSource.HunterShop));
    }

    /// <summary>
    /// Fills slot index (only 0, 1 and 2 have widgets) with one task's name, description, stars and
    /// reward icons.
    /// </summary>
    private void SetInfo(SystemData.HunterEctypeInfo hInfo, int index)
    {
        GameObject starSprite = null;
        GameObject starPos = null;

        GameObject taskStarPos = null;

        // If the ectype row is missing, it logs a warning and leaves the slot as it was.
        CData_EctypeCfg_Element eInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)hInfo.uiEctypeId);

        if (!eInfo.GetError())
        {
            switch (index)
            {
                case 0:
                    starSprite = hunterInfo.m_Sprite_TaskStar0_0.gameObject;
                    taskStarPos = hunterInfo.m_GameObject_TaskStar0_0.gameObject;
                    starPos = hunterInfo.m_RewardPos0.gameObject;
                    // The button name carries the ectype id, which Fight parses back into an int.
                    hunterInfo.m_Button_AcceptTask0.name = hInfo.uiEctypeId.ToString();

                    hunterInfo.m_Label_HunterTaskNam0.text = eInfo.m_EctypName;
                    hunterInfo.m_Label_HunterTaskDec0.text = eInfo.m_EctypeGroupDescript;
                    break;
                case 1:
                    starSprite = hunterInfo.m_Sprite_TaskStar1_0.gameObject;
                    taskStarPos = hunterInfo.m_GameObject_TaskStar1_0.gameObject;
                    starPos = hunterInfo.m_RewardPos1.gameObject;
                    hunterInfo.m_Button_AcceptTask1.name = hInfo.uiEctypeId.ToString();

                    hunterInfo.m_Label_HunterTaskNam1.text = eInfo.m_EctypName;
                    hunterInfo.m_Label_HunterTaskDec1.text = eInfo.m_EctypeGroupDescript;
                    break;
                case 2:
                    starSprite = hunterInfo.m_Sprite_TaskStar2_0.gameObject;
                    taskStarPos = hunterInfo.m_GameObject_TaskStar2_0.gameObject;
                    starPos = hunterInfo.m_RewardPos2.gameObject;
                    hunterInfo.m_Button_AcceptTask2.name = hInfo.uiEctypeId.ToString();

                    hunterInfo.m_Label_HunterTaskNam2.text = eInfo.m_EctypName;
                    hunterInfo.m_Label_HunterTaskDec2.text = eInfo.m_EctypeGroupDescript;
                    break;
            }
        }
        else { ILog.Warn("WarnException SetInfo" + hInfo.uiEctypeId); return; }

        // Resets the star row's x to 0, because a reused slot may still be offset from a previous
        // task.
        taskStarPos.transform.localPosition = new Vector3(0, taskStarPos.transform.localPosition.y, taskStarPos.transform.localPosition.z);

        // The reward row chosen by uiRewardIndex gives the star count and the items shown.
        CData_EctypeHunterReward_Element hRewardInfo = CData_EctypeHunterReward.GetInstance().GetValue_ByID((int)hInfo.uiRewardIndex);

        if (!hRewardInfo.GetError())
        {
            // A rating of 1 needs no clones; the template sprite is always the first star.
            if (hRewardInfo.m_Star > 1)
            {
                // Five-star tasks get a background effect, whose load is requested only while no
                // effect exists yet.
                if (hRewardInfo.m_Star == 5)
                {
                    if (index == 0)
                    {
                        EffectParentObj = hunterInfo.m_Sprite_HBg0.gameObject;
                    }
                    else if (index == 1)
                    {
                        EffectParentObj = hunterInfo.m_Sprite_HBg1.gameObject;
                    }
                    else if (index == 2)
                    {
                        EffectParentObj = hunterInfo.m_Sprite_HBg2.gameObject;
                    }
                    if (starEffect == null)
                    {
                        Game.ResourceManager.Instance.AddTaskLoad("common_ui_hunter5star", EffectCallBack);
                    }
                }
                // Clones m_Star - 1 stars at 40-unit steps to the right of the template, each at
                // half scale.
                for (int i = 0; i < hRewardInfo.m_Star - 1; i++)
                {
                    if (starSprite != null)
                    {
                        GameObject prefab = UnityEngine.Object.Instantiate(starSprite) as GameObject;
                        prefab.transform.parent = starSprite.transform.parent;
                        prefab.transform.localPosition = new Vector3(starSprite.transform.localPosition.x + ((i + 1) * 40), starSprite.transform.localPosition.y, starSprite.transform.localPosition.z);
                        prefab.transform.localScale = Vector3.one * 0.5f;

                        starSpriteList.Add(prefab);
                    }
                }

                // Centres the row: for m_Star 3 the stars sit at 0, 40 and 80, so the row shifts
                // by (3-1)*-20 = -40.
                taskStarPos.transform.localPosition = new Vector3((hRewardInfo.m_Star - 1 )* -20, taskStarPos.transform.localPosition.y, taskStarPos.transform.localPosition.z);
            }

            // A temporary icon template is passed to LoadGoods and destroyed right after; only the
            // returned objects are kept for Clear.
            GameObject uiItemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);

            List<GameObject> itemList = BaseGenerate.LoadGoods(hRewardInfo.m_ShowReward, null, 100f, starPos.transform, uiItemObj, DescTipType.Item);

            UnityEngine.Object.Destroy(uiItemObj);
            itemItemList.Add(itemList);
        }
    }

    /// <summary>
    /// 刷新任务
    /// </summary>
    private void OnRefreshTask()
    {
        // Runs when the completion tween ends; it clears the win state so later HunterHome calls
        // rebuild normally, then plays the refresh animation.
        isWin = false;
        completeTaskId = 0;
        backView = UI_HunterHome.BackView.Normal;
        MonoMethodUtil.Instance.StartCoroutine(hunterNewInfoCo = HunterNewInfo());
    }

    /// <summary>
    /// 刷新任务动作
    /// </summary>
    private IEnumerator HunterNewInfo()
    {
        hunterInfo.m_UI_BuyTaskRefresh.SetActive(false);
        // Every TweenPosition on the sprite is replayed from the start, as are the two alpha
        // tweens.
        TweenPosition[] tp = hunterInfo.m_Sprite_ShopReFresh.GetComponents<TweenPosition>();

        TweenAlpha ta = hunterInfo.m_Sprite_ShopReFresh.GetComponent<TweenAlpha>();

        TweenAlpha ta1 = hunterInfo.m_GameObject_HunterTask.GetComponent<TweenAlpha>();

        hunterInfo.m_Sprite_box1.gameObject.SetActive(true);

        if (tp.Length > 0)
        {
            for (int i = 0; i < tp.Length; i++)
            {
                tp[i].enabled = true;
                tp[i].ResetToBeginning();
                tp[i].PlayForward();
            }
        }
        // Unity's bool conversion is false for a missing component, so a panel without the tween
        // skips it.
        if (ta)
        {
            ta.enabled = true;
            ta.ResetToBeginning();
            ta.PlayForward();
        }
        if (ta1)
        {
            ta1.enabled = true;
            ta1.ResetToBeginning();
            ta1.PlayForward();
        }

        // The slots are rebuilt only after the half-second animation, so the old tasks stay
        // visible while it plays.
        yield return new WaitForSeconds(0.5f);

        if (taskComplited)
        {
            taskComplited.gameObject.SetActive(false);
        }

        // Rebuilds the slots from the current SystemData task list.
        UpdateNewHunterInfo();
    }

    /// <summary>
    /// Runs when the async effect load completes; a null result leaves the slot without an effect.
    /// </summary>
    private void EffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null) { return; }

        // The instance stays inactive while it is moved under the slot background, reset in place
        // and scale, and given a render queue behind that sprite; it is shown only afterwards.
        starEffect = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;

        starEffect.transform.parent = hunterInfo.m_uipos.transform;

        starEffect.SetActive(false);

        starEffect.transform.parent = EffectParentObj.transform;
        starEffect.transform.localPosition = Vector3.zero;
        starEffect.transform.localScale = Vector3.one;

        ChangeRenderQueue.SetGoBehindTarget(starEffect, EffectParentObj.GetComponent<UISprite>());

        starEffect.SetActive(true);

        starEffectList.Add(starEffect);
    }

    /// <summary>
    /// 猎人主页UI显示
    /// </summary>
    private void SetHunterHomeInfo()
    {
        //猎人等级经验
        int m_hLvl = UnitySystemConf.SystemData.m_HunterLv;

        // lastExp is the threshold from the current level row and curMaxExp the one from the row
        // the bar fills toward.
        int lastExp = 0;
        int curMaxExp = 0; ;

        CData_EctypeHunterExp_Element hInfo = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(m_hLvl);

        if (!hInfo.GetError())
        {
            lastExp = hInfo.m_Exp;

            hunterInfo.m_Label_HunterTitle.text = hInfo.m_Name;

            // Refreshes left = m_Number - m_HunterRefreshTime; the count turns red at 0, the same
            // case in which Fight refuses to start.
            hunterInfo.m_Label_HunterTaskTimeNum.text = (hInfo.m_Number - UnitySystemConf.SystemData.m_HunterRefreshTime).ToString();

            if ((hInfo.m_Number - UnitySystemConf.SystemData.m_HunterRefreshTime) == 0)
            {
                hunterInfo.m_Label_HunterTaskTimeNum.color = Color.red;
            }
            else { hunterInfo.m_Label_HunterTaskTimeNum.color = Color.white; }

            UIDyAtlas.Instance.SetAtlas(hunterInfo.m_Background_HunterTitlePic, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
            hunterInfo.m_Background_HunterTitlePic.spriteName = hInfo.m_HunterBadgeName;

            // Once experience reaches the current row's threshold, the bar is measured against the
            // next level's row.
            if (UnitySystemConf.SystemData.m_HunterExp >= hInfo.m_Exp)
            { ++m_hLvl; }

            hInfo = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(m_hLvl);

            if (!hInfo.GetError())
            {
                curMaxExp = hInfo.m_Exp;

                // Example: level 3 threshold 100, level 4 threshold 250, experience 160 give a bar
                // of 60/150 = 0.4 and labels 60 and 150.
                hunterInfo.m_HunterTitleEXP.value = (UnitySystemConf.SystemData.m_HunterExp - lastExp) * 1.0f / (curMaxExp - lastExp);
                hunterInfo.m_Label_HunterExpNum1.text = (UnitySystemConf.SystemData.m_HunterExp - lastExp).ToString();
                hunterInfo.m_Label_HunterExpNum2.text = (curMaxExp - lastExp).ToString();
            }

            // At max level the bar is forced full whatever the ratio above gave.
            if (IsMaxLvl(UnitySystemConf.SystemData.m_HunterLv))
            {
                //经验条和数值显示
                hunterInfo.m_HunterTitleEXP.value = 1;
            }
        }

        // Money and level labels are written only for a level above 0 and otherwise keep their
        // previous text.
        if (UnitySystemConf.SystemData.m_HunterLv > 0)
        {
            hunterInfo.m_Label_HunterExpNum.text = UnitySystemConf.SystemData.m_HunterMoney.ToString();
            hunterInfo.m_Label_HunterLevelNum.text = UnitySystemConf.SystemData.m_HunterLv.ToString();
        }

        //升级面板
        if (IsLvlUp) { HunterLvlPanel(); }
    }

    /// <summary>
    /// 刷新任务进来的任务显示
    /// </summary>
    /// <param name="isRefresh"></param>
    public void HunterHome(bool isRefresh = false)
    {
        // Public entry point: fills the header first, then picks how the slots are filled.
        SetHunterHomeInfo();

        if (isWin)
        {
            // After a won battle the slots are rebuilt from the pre-battle snapshot, so the
            // finished task can still be found and marked; a win with a Normal back view rebuilds
            // nothing.
            if (backView == UI_HunterHome.BackView.Battle)
            {
                for (int j = 0; j < copyData.Count; j++)
                {
                    SetInfo(copyData[j], j);
                }

                MonoMethodUtil.Instance.StartCoroutine(taskCompleteCo = TaskComplete());
            }
        }
        else
        {
            if (isRefresh)
            {
                // A refresh plays the slide animation before rebuilding; otherwise the slots are
                // rebuilt at once.
                MonoMethodUtil.Instance.StartCoroutine(hunterNewInfoCo = HunterNewInfo());
            }
            else
            {
                UpdateNewHunterInfo();
            }
        }
    }

    /// <summary>
    /// 显示刷新任务
    /// </summary>
    private void UpdateNewHunterInfo()
    {
        // Clear runs first so the new slots do not pile up on the objects of the last build.
        Clear();
        copyData.Clear();

        hunterInfo.m_Sprite_box1.gameObject.SetActive(false);
        
        for (int i = 0; i < UnitySystemConf.SystemData.m_HunterEctypeInfo.Count; i++)
        {
            // The snapshot stores the same entries in their current order, which TaskComplete
            // relies on to map a task to a slot index.
            copyData.Add(UnitySystemConf.SystemData.m_HunterEctypeInfo[i]);

            SetInfo(UnitySystemConf.SystemData.m_HunterEctypeInfo[i], i);
        }
    }

    /// <summary>
    /// 关卡完成界面
    /// </summary>
    private IEnumerator TaskComplete()
    {
        // The half-second delay lets the rebuilt slots appear before the completed one is marked.
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < copyData.Count; i++)
        {
            if (copyData[i].uiEctypeId == completeTaskId)
            {
                // Slot 0 and 1 use their own labels; any later index falls through to slot 2's
                // label.
                if (i == 0)
                { taskComplited = hunterInfo.m_Label_TaskComplited0; }
                else if (i == 1)
                { taskComplited = hunterInfo.m_Label_TaskComplited1; }
                else { taskComplited = hunterInfo.m_Label_TaskComplited2; }

                TweenScale taskTs = taskComplited.GetComponent<TweenScale>();
                taskTs.ResetToBeginning();
                taskTs.PlayForward();
                taskComplited.gameObject.SetActive(true);

                // When the scale tween finishes, OnRefreshTask resets the win state and plays the
                // refresh animation.
                EventDelegate.Add(taskTs.onFinished, OnRefreshTask);
            }
        }
    }

    private bool IsMaxLvl(int lvl)
    {
        // Counts as max when the level equals the number of experience rows, so levels run from 1
        // to that count.
        return lvl == CData_EctypeHunterExp.GetInstance().GetAll().Count;
    }

    /// <summary>
    /// 任务属性加成
    /// </summary>
    private void HuntInfoPanel()
    {
        // Opens the detail popup with the stats of the current level and, if configured, of the
        // next milestone.
        hunterInfo.m_GameObject_HunterDec.SetActive(true);

        hunterInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;

        int m_hLvl = UnitySystemConf.SystemData.m_HunterLv;

        if (m_hLvl > 0)
        {
            hunterInfo.m_Label_HunterExpNumD.text = UnitySystemConf.SystemData.m_HunterMoney.ToString();
            hunterInfo.m_Label_HunterDecLevelNum.text = m_hLvl.ToString();
        }

        CData_EctypeHunterExp_Element curHInfo = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(m_hLvl);

        if (!curHInfo.GetError())
        {
            hunterInfo.m_Label_HunterPowerNum1.text = curHInfo.m_Number.ToString();
            // Chances are stored in hundredths of a percent: 2550 shows as 25.5%.
            hunterInfo.m_Label_HunterPowerNum2.text = (curHInfo.m_TaskChance1 / 100.0f) + "%";
            hunterInfo.m_Label_HunterPowerNum3.text = (curHInfo.m_TaskChance2 / 100.0f) + "%";
            hunterInfo.m_Label_HunterPowerNum4.text = (curHInfo.m_TaskChance3 / 100.0f) + "%";
            hunterInfo.m_Label_HunterPowerNum5.text = (curHInfo.m_TaskChance4 / 100.0f) + "%";
            hunterInfo.m_Label_HunterPowerNum6.text = (curHInfo.m_TaskChance5 / 100.0f) + "%";

            hunterInfo.m_Label_HunterTitleD.text = curHInfo.m_Name;
            UIDyAtlas.Instance.SetAtlas(hunterInfo.m_Sprite_HunterTitleD, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
            hunterInfo.m_Sprite_HunterTitleD.spriteName = curHInfo.m_HunterBadgeName;

            // m_ShowNextName is used as a level number; the popup's second section appears only
            // when that level has a row.
            CData_EctypeHunterExp_Element nextHInfo = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(curHInfo.m_ShowNextName);

            if (!nextHInfo.GetError())
            {
                hunterInfo.m_GameObject_Dec2.SetActive(true);

                // Levels still needed: current 4 and milestone 6 show 2.
                hunterInfo.m_Label_HunterPowerNDecNum.text = (curHInfo.m_ShowNextName - m_hLvl).ToString();

                hunterInfo.m_Label_HunterPowerNumN1.text = nextHInfo.m_Number.ToString();
                hunterInfo.m_Label_HunterPowerNumN2.text = (nextHInfo.m_TaskChance1 / 100.0f) + "%";
                hunterInfo.m_Label_HunterPowerNumN3.text = (nextHInfo.m_TaskChance2 / 100.0f) + "%";
                hunterInfo.m_Label_HunterPowerNumN4.text = (nextHInfo.m_TaskChance3 / 100.0f) + "%";
                hunterInfo.m_Label_HunterPowerNumN5.text = (nextHInfo.m_TaskChance4 / 100.0f) + "%";
                hunterInfo.m_Label_HunterPowerNumN6.text = (nextHInfo.m_TaskChance5 / 100.0f) + "%";
            }
        }

        // The popup's bar copies the value the header computed in SetHunterHomeInfo.
        hunterInfo.m_HunterEXP.value = hunterInfo.m_HunterTitleEXP.value;

        CData_Hero_Element mainHeroInfo = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.MainHeroID);

        if (!mainHeroInfo.GetError())
        {
            // The head icon is set only when the main hero's config row exists.
            StaticMethod.SetPlayHeadPic(hunterInfo.m_Hero_HeadIcon, SystemData.m_ucHeadID);
        }
    }

    /// <summary>
    /// 显示猎人升级面板
    /// </summary>
    public void HunterLvlPanel()
    {
        // Shows the popup for the level stored in SystemData and, when that level has an unlock,
        // its reward.
        hunterInfo.m_GameObject_HunterLevelup.SetActive(true);
        
        int m_hLvl = SystemData.m_HunterLv;

        hunterInfo.m_Label_Congrats2Num.text = m_hLvl.ToString();

        CData_EctypeHunterExp_Element curHInfo = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(m_hLvl);

        if (!curHInfo.GetError())
        {
            hunterInfo.m_Label_Congrats1Name.text = curHInfo.m_Name;
            UIDyAtlas.Instance.SetAtlas(hunterInfo.m_Sprite_HLUP, Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
            hunterInfo.m_Sprite_HLUP.spriteName = curHInfo.m_HunterBadgeName;

            if (curHInfo.m_UnlockAch > 0)
            {
                hunterInfo.m_GameObject_Unlock.SetActive(true);

                CData_ShopAchevement_Element goodInfo = CData_ShopAchevement.GetInstance().GetValue_ByTypeAndGoodsID((int)GoodsType.Achievement, curHInfo.m_UnlockAch);

                // The name is read before GetError is checked, so it is set even from a row
                // flagged as an error.
                hunterInfo.m_Label_RewardName.text = goodInfo.m_GoodsName.ToString();

                if (!goodInfo.GetError())
                {
                    // The icon is parented to the popup's reward position; a failed spawn or
                    // component add returns, leaving the unlock section shown without an icon.
                    GameObject uiItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, hunterInfo.m_GameObject_RewardPos);

                    if (null == uiItem) { return; }

                    UIEquipPro itemPro = uiItem.AddComponent<UIEquipPro>();

                    if (null == itemPro) { return; }

                    // A diamond reward takes priority; an item is shown only when no diamonds are
                    // set and the item row exists.
                    if (goodInfo.m_RewardDiamond > 0)
                    {
                        itemPro.SetItemPro((int)MoneyID.Money_ID_Diamond);

                        itemPro.ShowNum(goodInfo.m_RewardDiamond, true);
                    }
                    else if (goodInfo.m_RewardItem > 0)
                    {
                        CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID(goodInfo.m_RewardItem);

                        if (!itemInfo.GetError())
                        {
                            itemPro.SetItemPro(goodInfo.m_RewardItem);

                            itemPro.ShowNum(goodInfo.m_RewardItemNum, true);
                        }
                    }

                    // Kept so ToRewardShop and Clear can destroy the icon.
                    LvlRewardGoodsList.Add(uiItem);
                }
            }
            else
            {
                hunterInfo.m_GameObject_Unlock.SetActive(false);
            }
        }
    }
    #endregion

    #region ---------------Action---------------

    private void RefreshTask(GameObject go)
    {
        // When the player can pay and any current task is five-star, a confirm dialog appears
        // instead of refreshing at once.
        if (SystemData.m_uiDamond >= (int)HunterBuyType.Normal)
        {
            for (int i = 0; i < UnitySystemConf.SystemData.m_HunterEctypeInfo.Count; i++)
            {
                CData_EctypeHunterReward_Element hInfo = CData_EctypeHunterReward.GetInstance().GetValue_ByID((int)UnitySystemConf.SystemData.m_HunterEctypeInfo[i].uiRewardIndex);
                if (!hInfo.GetError() && hInfo.m_Star > 1)
                {
                    if (hInfo.m_Star == 5)
                    {
                        hunterInfo.m_UI_BuyTaskRefresh.SetActive(true);
                        return;
                    }
                }
            }
        }

        // Reached when the player is short of diamonds or no five-star task is listed; SendRefresh
        // checks the cost again.
        SendRefresh();
    }

    private void OnSureRefresh(GameObject go)
    {
        SendRefresh();
    }

    private void OnCloseRefresh(GameObject go)
    {
        hunterInfo.m_UI_BuyTaskRefresh.SetActive(false);
    }

    private void SendRefresh()
    {
        // The int value of HunterBuyType.Normal is used as the diamond cost; a short balance opens
        // the recharge frame instead.
        if (SystemData.m_uiDamond < (int)HunterBuyType.Normal)
        {
            Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
            return;
        }

        //发送刷新信息.
        CSMsgRequestHunterRefresh msg = new CSMsgRequestHunterRefresh();
        object[] param = { msg };
        AppInvoker.CallServer((int)EnumMessageID.ID_CSMSG_REQUEST_HUNTER_REFRESH, param);
    }

    private void OnClickHunterHelp(GameObject go)
    {
        int readmeID = 9;

        Mgr.UI.Active(FrameID.FRAME_README, readmeID, true);
    }

    /// <summary>
    /// 打开猎人商店
    /// </summary>
    private void OpenHunterShop(GameObject go)
    {
        // The shop source is set before activation so the shop opens on the hunter section.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HunterShop;
        Mgr.UI.Active(FrameID.FRAME_SHOP, null, true);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(6, true);
    }

    /// <summary>
    /// 返回上一界面
    /// </summary>
    private void ReturnBeforePanel(GameObject go)
    {
        CResourceBar resMgr = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);

        // Puts the resource bar back before closing, undoing the change in SetHunterInfo.
        resMgr.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);

        DeActive();

        // After this panel clears itself, the manager shows the previous panel in the link chain.
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }

    /// <summary>
    /// 猎人信息面板打开
    /// </summary>
    private void OpenInfoPanel(GameObject go)
    {
        HuntInfoPanel();
    }

    /// <summary>
    /// 猎人信息面板关闭
    /// </summary>
    private void CloseInfoPanel(GameObject go)
    {
        hunterInfo.m_GameObject_HunterDec.SetActive(false);
    }

    /// <summary>
    /// 猎人升级界面关闭
    /// </summary>
    private void CloseLvlInfoPanel(GameObject go)
    {
        // Both flags are cleared, so the next HunterHome call rebuilds slots normally and skips
        // the popup.
        isWin = false;
        IsLvlUp = false;
        hunterInfo.m_GameObject_HunterLevelup.SetActive(false);
        // A real button click starts the completion animation; ToRewardShop passes null to skip
        // it.
        if (go)
        {
            MonoMethodUtil.Instance.StartCoroutine(taskCompleteCo = TaskComplete());
        }
    }

    /// <summary>
    /// 点击按钮打开出征界面
    /// </summary>
    private void Fight(GameObject go)
    {
        //出征.
        int passId = 0;
        try
        {
            // The button name holds the ectype id written by SetInfo; an unparsable name or 0
            // leaves without starting anything.
            passId = int.Parse(go.name);
        }
        catch (FormatException e)
        {
            ILog.Warn("WarnException UI_HunterHome:Fight " + e.Message + ":" + go.name);
            passId = 0;
        }

        if (passId == 0) { return; }

        CData_EctypeHunterExp_Element curHInfo = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(SystemData.m_HunterLv);

        if (!curHInfo.GetError())
        {
            // When no refreshes are left, a message tip appears and no battle starts.
            if (curHInfo.m_Number == SystemData.m_HunterRefreshTime)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 31);
                return;
            }
        }

        // Stored before leaving so TaskComplete can find this slot after the battle.
        completeTaskId = passId;

        Mgr.Prop.WorldMap.SetPassID(passId);

        EctypePassFrame ectypePassFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);

        ectypePassFrame.PassID = passId;

        // The panel and the war-enter frame close, and hero selection opens, only when the pass
        // frame reports readiness.
        if (ectypePassFrame.IsReadyToEctype())
        {
            DeActive();

            Mgr.UI.DeActive(FrameID.FRAME_WARENTER);
            Mgr.UI.Active(FrameID.SELHERO_FRAME, null, true);
        }
    }

    /// <summary>
    /// 打开悬赏商店
    /// </summary>
    private void ToRewardShop(GameObject go)
    {
        // Closes the level-up popup without starting the completion animation, then destroys its
        // reward icons.
        CloseLvlInfoPanel(null);

        for (int i = 0; i < LvlRewardGoodsList.Count; i++)
        {
            UnityEngine.Object.Destroy(LvlRewardGoodsList[i]);
        }
        LvlRewardGoodsList.Clear();

        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HunterShop;
        // Opens the hunter shop with a preferred tab index passed as the argument.
        Mgr.UI.Active(FrameID.FRAME_SHOP, (int)PreferSelIndex.HUNTEREXAM, true);
    }
    #endregion

    #region ---------------Send---------------
    private void SendReqInfo()
    {
        // Requests hunter data; the shown code fills the slots only through HunterHome.
        CSMsgRequestHunterInfo msg = new CSMsgRequestHunterInfo();

        object[] param = { msg };

        AppInvoker.CallServer((int)EnumMessageID.ID_CSMSG_REQUEST_HUNTER_INFO, param);
    }
    #endregion

    /// <summary>
    /// Stops both coroutines, destroys every tracked object and empties the lists; copyData and the
    /// win fields are left untouched.
    /// </summary>
    private void Clear()
    {
        if (hunterNewInfoCo != null)
        {
            MonoMethodUtil.Instance.StopCoroutine(hunterNewInfoCo);
            hunterNewInfoCo = null;
        }

        if (taskCompleteCo != null)
        {
            MonoMethodUtil.Instance.StopCoroutine(taskCompleteCo);
            taskCompleteCo = null;
        }

        for (int i = 0; i < itemItemList.Count; i++)
        {
            List<GameObject> itemObjs=itemItemList[i] as List<GameObject>;
            foreach (var itemObj in itemObjs)
            {
                UnityEngine.Object.Destroy(itemObj);
            }
        }

        itemItemList.Clear();

        foreach (GameObject item in starSpriteList)
        {
            UnityEngine.Object.Destroy(item);
        }
        starSpriteList.Clear();

        foreach (GameObject item in starEffectList)
        {
            UnityEngine.Object.Destroy(item);
        }
        starEffectList.Clear();

        // Without this reset the next five-star slot would not load a new effect, because SetInfo
        // checks for null.
        starEffect = null;

        for (int i = 0; i < LvlRewardGoodsList.Count; i++)
        {
            UnityEngine.Object.Destroy(LvlRewardGoodsList[i]);
        }

        LvlRewardGoodsList.Clear();
    }
}
