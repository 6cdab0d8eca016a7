/*
 * Runs a timed result screen shown after a challenge battle, stepping through title, goal list and
 * reward icons. Active stores the win flag. ActiveComplete then runs Creat to bind the slot
 * arrays, and RefreshShow resets the screen and enters the ShowTitle stage. Update calls the
 * handler of the current m_EnumShowWinType each frame, and each handler moves the stage on and
 * calls Show to set the next delay. Loaded effects are attached through per-slot callbacks and
 * kept in m_finishEffect until DeActive destroys them. Leaving through either button runs
 * DeInitView, which clears icons and the model before deactivating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class EctypeEliteAchieveWin : UIBasePanel
{
    /// <summary>
    /// Delays in seconds for the title, condition and item stages, picked by Show. Update only
    /// checks the delay in the ShowTitle stage, so on a new display the title appears after about
    /// 0.2 s.
    /// </summary>
    private float[] m_showTime = new float[] { 0.2f, 1f, 1.8f };
    private Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();
    private List<GameObject> m_itemIcon = new List<GameObject>();
    /// <summary>
    /// Three goal slots. Creat rebinds these arrays to the UI in slot order 1, 2, 3.
    /// </summary>
    public UILabel[] m_LableConditions = new UILabel[3];
    public UISprite[] m_ConGou1 = new UISprite[3];
    /// <summary>
    /// Set from the Active argument. When true, every goal is shown as reached and the win effects
    /// and reward icons are used.
    /// </summary>
    private bool bWin;
    /// <summary>
    /// True from RefreshShow until the first ShowCondition call, which does its one-time setup.
    /// </summary>
    private bool m_BeInitTime;
    /// <summary>
    /// Per-condition elapsed time in ShowCondition. It is sized to the pass's condition count.
    /// </summary>
    private float[] m_curTime;
    private int[] nConditions;
    private float m_fFinalTriggDelayTm;
    private EnumShowWinType m_EnumShowWinType;
    public UISprite[] m_conMark;
    public UISprite[] m_conUnfinishMark;
    public int m_PassID;
    public UI_HardChallengeWinUI m_UIInfo;
    public GameObject m_Model;
    /// <summary>
    /// The condition currently being revealed. ShowCondition advances it one at a time.
    /// </summary>
    private int m_curCondition;
    private string m_winEffectName = "common_ui_VictoryWings";
    private string m_finishEffectName = "common_ui_ChallengeFinish";
    private List<GameObject> m_finishEffect = new List<GameObject>();
    /// <summary>
    /// m_delayTime is the wait after a condition appears before its tick starts to fill.
    /// m_delayTime2 is the length of that fill, so each condition takes about 0.7 s.
    /// </summary>
    private float m_delayTime = 0.5f;
    private float m_delayTime2 = 0.2f;

    public EctypeEliteAchieveWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        base.bHistory = false;
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed bool. Null or another type throws before the base panel is
        // activated.
        this.bWin = (bool) arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        this.Creat();
        base.ActiveComplete();
        this.RefreshShow();
    }

    /// <summary>
    /// Instantiates obj at Tran's world position, plays AnimationName1 once and queues
    /// AnimationName2 to loop after it. Scaling, the 105-degree turn, the UI layer, the render
    /// queue and the gun sound all happen only when both animation states exist. Otherwise the
    /// model stays as instantiated.
    /// </summary>
    public void CreatHeroAnimationModel(UnityEngine.Object obj, Transform Tran, GameObject RenderQueueTar, float Scale, string AnimationName1, string AnimationName2)
    {
        if (obj != null)
        {
            this.m_Model = UnityEngine.Object.Instantiate(obj, Tran.position, Quaternion.identity) as GameObject;
            AnimationState state = this.m_Model.animation[AnimationName1];
            if (state)
            {
                state.wrapMode = WrapMode.Once;
                this.m_Model.animation.Stop();
                this.m_Model.animation.Play(AnimationName1);
                AnimationState state2 = this.m_Model.animation[AnimationName2];
                if (state2)
                {
                    state2.wrapMode = WrapMode.Loop;
                    this.m_Model.animation.PlayQueued(AnimationName2);
                    this.m_Model.transform.localScale *= Scale;
                    this.m_Model.transform.Rotate(0f, 105f, 0f);
                    // GetComponentsInChildren with true includes inactive children, so the whole
                    // hierarchy moves to the UI layer.
                    foreach (Transform transform in this.m_Model.GetComponentsInChildren<Transform>(true))
                    {
                        transform.gameObject.layer = (int)GameLayer.GameUI;
                    }
                    ChangeRenderQueue.SetGoBeforeTarget(this.m_Model, RenderQueueTar.GetComponent<UIWidget>());
                    Mgr.Instance.StartCoroutine(this.PlayGunMusic());
                }
            }
        }
    }

    /// <summary>
    /// Parents the loaded effect to the mark sprite of slot index (0 to 2) at zero local offset and
    /// draws it behind that sprite. It is tracked so DestroyEffect can remove it later.
    /// </summary>
    private void CreaateFinishEffect(int index, UnityEngine.Object obj)
    {
        if (obj != null)
        {
            UISprite[] spriteArray = new UISprite[] { this.m_UIInfo.m_Sprite_ConMark1, this.m_UIInfo.m_Sprite_ConMark2, this.m_UIInfo.m_Sprite_ConMark3 };
            GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
            go.transform.parent = spriteArray[index].transform;
            go.transform.localPosition = Vector3.zero;
            ChangeRenderQueue.SetGoBehindTarget(go, spriteArray[index]);
            this.m_finishEffect.Add(go);
        }
    }

    /// <summary>
    /// The load callback passes only the object, so each of these three wrappers fixes one slot
    /// index.
    /// </summary>
    private void CreaateFinishEffect1(UnityEngine.Object obj)
    {
        if (obj)
        {
            this.CreaateFinishEffect(0, obj);
        }
    }

    private void CreaateFinishEffect2(UnityEngine.Object obj)
    {
        if (obj)
        {
            this.CreaateFinishEffect(1, obj);
        }
    }

    private void CreaateFinishEffect3(UnityEngine.Object obj)
    {
        if (obj)
        {
            this.CreaateFinishEffect(2, obj);
        }
    }

    /// <summary>
    /// The wing effect is added as a child of m_Eff_VictoryWing and is not tracked in
    /// m_finishEffect, so DestroyEffect does not remove it.
    /// </summary>
    private void CreateWinEffect(UnityEngine.Object obj)
    {
        GameObject prefab = obj as GameObject;
        if (prefab == null)
        {
            return;
        }
        GameObject go = NGUITools.AddChild(this.m_UIInfo.m_Eff_VictoryWing, prefab);
        ChangeRenderQueue.SetGoBehindTarget(go, this.m_UIInfo.m_Sprite_lightBG);
    }

    public void Creat()
    {
        if (!base.BeCreate)
        {
            this.m_UIInfo = base.FrameObj.GetComponent<UI_HardChallengeWinUI>();
            this.m_LableConditions[0] = this.m_UIInfo.m_Label_ChallengeCon1;
            this.m_LableConditions[1] = this.m_UIInfo.m_Label_ChallengeCon2;
            this.m_LableConditions[2] = this.m_UIInfo.m_Label_ChallengeCon3;
            this.m_conMark = new UISprite[] { this.m_UIInfo.m_Sprite_ConMark1, this.m_UIInfo.m_Sprite_ConMark2, this.m_UIInfo.m_Sprite_ConMark3 };
            this.m_ConGou1 = new UISprite[] { this.m_UIInfo.m_Sprite_ConGou1, this.m_UIInfo.m_Sprite_ConGou2, this.m_UIInfo.m_Sprite_ConGou3 };
            this.m_conUnfinishMark = new UISprite[] { this.m_UIInfo.m_Sprite_ConUnFinishMark1, this.m_UIInfo.m_Sprite_ConUnFinishMark2, this.m_UIInfo.m_Sprite_ConUnFinishMark3 };
            UIEventListener.Get(this.m_UIInfo.m_ButtoneNext).onClick = new UIEventListener.VoidDelegate(this.GoNext);
            UIEventListener.Get(this.m_UIInfo.m_Button_GoBackCityMain).onClick = new UIEventListener.VoidDelegate(this.GotoMainCity);
        }
    }

    public void DeInitView()
    {
        // Clears rewards, icons and the model before DeActive, which also destroys the finish
        // effects.
        this.m_GoldDic.Clear();
        foreach (GameObject icon in this.m_itemIcon)
        {
            UnityEngine.Object.Destroy(icon);
        }
        this.m_itemIcon.Clear();
        this.DeleteModel();
        this.DeActive();
    }

    public void DeleteModel()
    {
        UnityEngine.Object.Destroy(this.m_Model);
        this.m_Model = null;
    }

    private void DestroyEffect()
    {
        foreach (GameObject effect in this.m_finishEffect)
        {
            UnityEngine.Object.Destroy(effect);
        }
        this.m_finishEffect.Clear();
    }

    public override void DeActive()
    {
        base.DeActive();
        this.DestroyEffect();
    }

    public void GoNext(GameObject go)
    {
        this.DeInitView();
        // The next step is handed to BattleWinFrame after this screen's objects are gone.
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
    }

    private void GotoMainCity(GameObject go)
    {
        this.DeInitView();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, null);
    }

    /// <summary>
    /// WaitForSeconds follows the game time scale, so the sound and the gun fire come about 1.416 s
    /// of game time after the model starts.
    /// </summary>
    public IEnumerator PlayGunMusic()
    {
        float time = 1.416f;
        yield return new WaitForSeconds(time);
        MusicPlayer.StartPlayMusic("Sounds/UI/victorypeng", false, 1f, true);
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).PlayGunFire();
    }

    private void RefreshShow()
    {
        // Resets the goal stage so ShowCondition sets itself up again, and reads the current pass
        // from the world map.
        this.m_BeInitTime = true;
        this.m_curCondition = 0;
        this.m_PassID = Mgr.Prop.WorldMap.PassID;
        if (this.bWin)
        {
            // The wing effect loads asynchronously and appears whenever its callback runs. Next
            // stays hidden until ShowItem shows it.
            Game.ResourceManager.Instance.AddTaskLoad(this.m_winEffectName, new Action<UnityEngine.Object>(this.CreateWinEffect));
            this.m_UIInfo.m_ButtoneNext.SetActive(false);
        }
        // Both backgrounds, the goal list and the reward marker start hidden. ShowTitle later
        // shows the right background.
        this.m_EnumShowWinType = EnumShowWinType.ShowTitle;
        if (this.m_UIInfo.m_BattleWinBG.activeSelf)
        {
            this.m_UIInfo.m_BattleWinBG.SetActive(false);
        }
        if (this.m_UIInfo.m_BattleLoseBG.activeSelf)
        {
            this.m_UIInfo.m_BattleLoseBG.SetActive(false);
        }
        this.m_UIInfo.m_ChallengeCon.gameObject.SetActive(false);
        if (this.m_UIInfo.m_RewardGot.activeSelf)
        {
            this.m_UIInfo.m_RewardGot.SetActive(false);
        }
        // With the ShowTitle stage this sets the delay to 0.2 s.
        this.Show();
    }

    public void SetModelPosZ()
    {
        if (this.m_Model != null)
        {
            // Keeps the model's x and y and only sets its world z to -1.
            this.m_Model.transform.position = new Vector3(this.m_Model.transform.position.x, this.m_Model.transform.position.y, -1f);
        }
    }

    /// <summary>
    /// Maps the current stage to its delay from m_showTime. The Null stage and any other value get
    /// 0.
    /// </summary>
    public void Show()
    {
        switch (this.m_EnumShowWinType)
        {
            case EnumShowWinType.ShowTitle:
                this.m_fFinalTriggDelayTm = this.m_showTime[0];
                break;

            case EnumShowWinType.ShowCondition:
                this.m_fFinalTriggDelayTm = this.m_showTime[1];
                break;

            case EnumShowWinType.ShowItem:
                this.m_fFinalTriggDelayTm = this.m_showTime[2];
                break;

            default:
                this.m_fFinalTriggDelayTm = 0f;
                break;
        }
    }

    public void ShowCondition()
    {
        // One-time setup: hides every goal label, sizes the timers to the pass's condition count
        // and empties the tick fills.
        if (this.m_BeInitTime)
        {
            this.m_BeInitTime = false;
            this.m_UIInfo.m_ChallengeCon.gameObject.SetActive(true);
            this.nConditions = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(this.m_PassID).m_Condition;
            this.m_curTime = new float[this.nConditions.Length];
            for (int i = 0; i < this.m_LableConditions.Length; i++)
            {
                if (this.m_LableConditions[i].gameObject.activeSelf)
                {
                    this.m_LableConditions[i].gameObject.SetActive(false);
                }
            }
            for (int j = 0; j < this.m_curTime.Length; j++)
            {
                this.m_ConGou1[j].fillAmount = 0f;
            }
        }
        // Each frame, only the condition at m_curCondition reacts. On its first frame (timer still
        // 0) it is drawn. Between 0.5 and 0.7 s its tick fills. At 0.7 s or later the reveal moves
        // to the next condition.
        for (int k = 0; k < this.m_curTime.Length; k++)
        {
            if (this.m_curCondition == k)
            {
                if (this.m_curTime[k] == 0f)
                {
                    this.m_LableConditions[k].gameObject.SetActive(true);
                    // A win counts every goal as reached. A loss asks EctypeCondition for each
                    // goal's type.
                    bool reached = true;
                    string color = "[74E551]";
                    CData_EctypeCondition_Element condition = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(this.nConditions[k]);
                    if (!this.bWin)
                    {
                        reached = EctypeCondition.IsGoalReached((byte) condition.m_ConditionType);
                        if (!reached)
                        {
                            color = "[EB5A57]";
                        }
                    }
                    string descript = condition.m_ConditionDescript;
                    // The description is wrapped in an NGUI colour tag that depends on whether the
                    // goal was reached, and "[-]" closes that tag.
                    this.m_LableConditions[k].text = color + descript + "[-]";
                    // The reached and unreached marks are toggled only when their state differs,
                    // so each shows exactly one of the two.
                    if (this.m_conMark[k].gameObject.activeSelf != reached)
                    {
                        this.m_conMark[k].gameObject.SetActive(reached);
                    }
                    if (this.m_conUnfinishMark[k].gameObject.activeSelf == reached)
                    {
                        this.m_conUnfinishMark[k].gameObject.SetActive(!reached);
                    }
                    // On a win, the finish effect for this slot is requested. Only slots 0 to 2
                    // have a callback.
                    if (this.bWin)
                    {
                        switch (k)
                        {
                            case 0:
                                Game.ResourceManager.Instance.AddTaskLoad(this.m_finishEffectName, new Action<UnityEngine.Object>(this.CreaateFinishEffect1));
                                break;

                            case 1:
                                Game.ResourceManager.Instance.AddTaskLoad(this.m_finishEffectName, new Action<UnityEngine.Object>(this.CreaateFinishEffect2));
                                break;

                            case 2:
                                Game.ResourceManager.Instance.AddTaskLoad(this.m_finishEffectName, new Action<UnityEngine.Object>(this.CreaateFinishEffect3));
                                break;
                        }
                    }
                }
                else if (this.m_curTime[k] >= this.m_delayTime)
                {
                    if (this.m_curTime[k] < (this.m_delayTime + this.m_delayTime2))
                    {
                        if (this.bWin)
                        {
                            UISprite sprite2 = this.m_ConGou1[k];
                            // Adds deltaTime/0.2 per frame, so the fill goes from 0 to 1 in about
                            // 0.2 s. This happens only on a win.
                            sprite2.fillAmount += Time.deltaTime / this.m_delayTime2;
                        }
                    }
                    else
                    {
                        // Moving to the next condition lets the same loop draw it in this frame,
                        // because its timer is still 0.
                        this.m_curCondition++;
                        // Once the last condition has finished, the screen moves to the ShowItem
                        // stage, and Show sets its 1.8 s delay.
                        if (k == (this.m_curTime.Length - 1))
                        {
                            this.m_EnumShowWinType = EnumShowWinType.ShowItem;
                            this.Show();
                        }
                    }
                }
            }
            // A condition's timer starts only when its turn comes (k <= m_curCondition), so each
            // one is still 0 when shown and then waits its own delay.
            if (k <= this.m_curCondition)
            {
                this.m_curTime[k] += Time.deltaTime;
            }
        }
    }

    public void ShowItem()
    {
        // On a loss this returns without changing stage, so Update keeps calling it every frame
        // and nothing more is shown.
        if (!this.bWin)
        {
            return;
        }
        MapFrame frame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        // On a first completion the reward panel is opened instead of building icons or showing
        // Next here.
        if (frame.m_bFirstEctypeAch)
        {
            Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEREWARD, this.m_PassID, true, eUIPrioType.Prio_Default);
        }
        else
        {
            this.ShowNextButton();
            this.m_GoldDic.Clear();
            CData_EctypeCfg_Element config = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(this.m_PassID);
            // These are reward amounts keyed by item ID. The keys are passed to SetItemPro below.
            if (config.m_CoinReward > 0)
            {
                this.m_GoldDic.Add(0x33, config.m_CoinReward);
            }
            if (config.m_MedalReward > 0)
            {
                this.m_GoldDic.Add(0x37, config.m_MedalReward);
            }
            if (config.m_BrandReward > 0)
            {
                this.m_GoldDic.Add(0x36, config.m_BrandReward);
            }
            this.m_EnumShowWinType = EnumShowWinType.Null;
            // slot is shared by both loops, so battle items continue the row after the config
            // rewards.
            int slot = 0;
            foreach (int goodsID in this.m_GoldDic.Keys)
            {
                GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_UIInfo.m_ItemGroup);
                this.m_itemIcon.Add(item);
                // Icons are 100 units apart and each one's pop-in tween starts 0.1 s after the one
                // before. For example, five icons sit at x 0 to 400 with delays 0 to 0.4 s.
                item.transform.localPosition = new Vector3((float) (slot * 100), 0f, 0f);
                item.name = goodsID.ToString();
                UIEquipPro pro = item.AddComponent<UIEquipPro>();
                pro.SetItemPro(goodsID);
                pro.ShowNum(this.m_GoldDic[goodsID], true);
                UIEventListener.Get(item).onPress = new UIEventListener.BoolDelegate(Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress);
                TweenScale scale = item.AddComponent<TweenScale>();
                item.transform.localScale = Vector3.zero;
                scale.from = Vector3.zero;
                scale.to = Vector3.one;
                scale.duration = 0.2f;
                scale.delay = 0.1f * slot;
                slot++;
            }
            // These items come from the battle data held in SystemGlobal, not from the pass
            // config.
            AwardItemInfoWrap[] itemInfos = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
            for (int i = 0; i < itemInfos.Length; i++)
            {
                int itemID = (int) itemInfos[i].m_uiItemID;
                int itemNum = (int) itemInfos[i].m_uiItemNum;
                GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_UIInfo.m_ItemGroup);
                this.m_itemIcon.Add(icon);
                icon.transform.localPosition = new Vector3(slot * 100, 0f, 0f);
                icon.name = itemID.ToString();
                UIEquipPro pro2 = icon.AddComponent<UIEquipPro>();
                pro2.SetItemPro(itemID);
                pro2.ShowNum(itemNum, true);
                pro2.itemNumber = itemNum;
                UIEventListener.Get(icon).onPress = new UIEventListener.BoolDelegate(Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress);
                TweenScale scale2 = icon.AddComponent<TweenScale>();
                icon.transform.localScale = Vector3.zero;
                scale2.from = Vector3.zero;
                scale2.to = Vector3.one;
                scale2.duration = 0.2f;
                scale2.delay = 0.1f * slot;
                slot++;
            }
        }
        // The Null stage ends the sequence. Update has no case for it, and Show sets its delay to
        // 0.
        this.m_EnumShowWinType = EnumShowWinType.Null;
        this.Show();
    }

    public void ShowNextButton()
    {
        // This uses Unity's object check, so it returns if Creat has not bound m_UIInfo yet.
        if (!this.m_UIInfo)
        {
            return;
        }
        if (!this.m_UIInfo.m_ButtoneNext.activeSelf)
        {
            this.m_UIInfo.m_ButtoneNext.SetActive(true);
        }
    }

    public void ShowTitle()
    {
        // The stage moves on first, so the Show call below picks up the 1.0 s condition delay.
        this.m_EnumShowWinType = EnumShowWinType.ShowCondition;
        if (this.m_UIInfo.m_BattleWinBG.activeSelf != this.bWin)
        {
            this.m_UIInfo.m_BattleWinBG.SetActive(this.bWin);
        }
        if (this.m_UIInfo.m_BattleLoseBG.activeSelf == this.bWin)
        {
            this.m_UIInfo.m_BattleLoseBG.SetActive(!this.bWin);
        }
        GameObject background = this.bWin ? this.m_UIInfo.m_BattleWinBG : this.m_UIInfo.m_BattleLoseBG;
        // Every tween under the chosen background restarts from its start and follows the game
        // time scale.
        UITweener[] tweeners = background.GetComponentsInChildren<UITweener>();
        foreach (UITweener tweener in tweeners)
        {
            tweener.ignoreTimeScale = false;
            tweener.ResetToBeginning();
            tweener.PlayForward();
        }
        this.Show();
    }

    public override void Update()
    {
        // Nothing runs until the frame object exists.
        if ((bool) this.FrameObj)
        {
            switch (this.m_EnumShowWinType)
            {
                case EnumShowWinType.ShowTitle:
                    if (this.m_fFinalTriggDelayTm <= 0f)
                    {
                        this.ShowTitle();
                    }
                    break;

                // The condition and item stages run every frame, and ShowCondition keeps its own
                // timing in m_curTime.
                case EnumShowWinType.ShowCondition:
                    this.ShowCondition();
                    break;

                case EnumShowWinType.ShowItem:
                    this.ShowItem();
                    break;
            }
            // The delay counts down in unscaled time; at zero time scale (a pause) it waits.
            if (Time.timeScale > float.Epsilon)
                this.m_fFinalTriggDelayTm -= Time.deltaTime / Time.timeScale;
        }
    }
}
