/*
 * Runs a panel where holding one of three item buttons feeds configured exp items to a summon.
 * While a button is held, Update consumes an item every gap interval and tracks predicted bag
 * counts and exp, spawning an icon that flies to an end point. When an icon lands, the shown exp
 * and bag count advance. An icon flagged to send issues one use-item request for the whole batch
 * it closes. The public ReceiveRefresh and ReceiveLvUp reload counts, model and labels from
 * current data. Models and effects load asynchronously, and their callbacks check the frame is
 * still active.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class UISummonLvUp : UIBasePanel
{
    private UI_SummonLevelupUI m_UIInfo;

    private CData_Pet_Element m_curSummonCfg = new CData_Pet_Element();

    public int m_SummonId;

    private CCSMsgResponsePetInfo.PetInfo m_petInfo;

    private GameObject m_model;

    private GameObject m_effect;

    private GameObject m_lvUpEffect;

    /// <summary>
    /// Item id per button, read from parameter config in InitButton; the array index matches the
    /// button index.
    /// </summary>
    private int[] m_itemId = new int[3];

    /// <summary>
    /// Exp granted by one item of the matching button, added once per spawned icon (prediction) and
    /// once per landed icon (display).
    /// </summary>
    private int[] m_itemAddExp = new int[3];

    private GameObject[] m_lvUpButton;

    private UISprite[] m_lvUpButtonItemIcon;

    private UILabel[] m_lvUpButtonItemNum;

    private UILabel[] m_lvUpButtonItemExp;

    private UISprite[] m_FlyPic;

    private bool bePress;

    private float m_curPressTime;

    private int m_curPressIndex;

    private GameObject m_StarEffect;

    /// <summary>
    /// Exp within the current level as shown. It is seeded from pet data or the label text and
    /// raised as icons land.
    /// </summary>
    private float m_proExp;

    /// <summary>
    /// Exp span of the current level: the next level's PetExp minus this level's. The bar value is
    /// m_proExp divided by this.
    /// </summary>
    private int m_proNeedExp;

    /// <summary>
    /// Distance from each fly sprite to the end point, captured once in InitButton; divided by
    /// m_speed it gives the tween duration.
    /// </summary>
    private float[] m_distance = new float[3];

    /// <summary>
    /// Seconds between consumed items while a button is held.
    /// </summary>
    private float m_gapTime = 0.1f;

    /// <summary>
    /// Fly speed in world units per second, used both by MoveTowards and for tween durations, so
    /// fades end on arrival.
    /// </summary>
    private float m_speed = 1.6f;

    /// <summary>
    /// Predicted exp that also counts spawned icons not yet landed; it decides when a batch must be
    /// sent because it reaches the level.
    /// </summary>
    private float m_curFakeExp;

    private string m_StarEffectName = "pet_getsuccess_star";

    private List<GameObject> m_FlyObj = new List<GameObject>();

    private List<GameObject> m_FlyEndObj = new List<GameObject>();

    /// <summary>
    /// Set when exp reaches the level's need; RefreshLvUpEffect reads it and clears it.
    /// </summary>
    private bool m_beLvUp;

    private string m_ButtonEffectName = "SummonAddExpItemPress_";

    private string m_FlyEndEffectName = "SummonAddExpProLight";

    private string m_LvUpEffectName = "SummonLevelUp";

    /// <summary>
    /// True while one accepted hold is running; it blocks a second hold and tells release whether
    /// to flush the batch.
    /// </summary>
    private bool m_beCanUse;

    /// <summary>
    /// Newest in-flight icon. New icons chain their count from it, and release flags it to send. It
    /// is cleared when it lands.
    /// </summary>
    private GameObject m_lastFlyObj;

    /// <summary>
    /// Items per button consumed since the last request and not yet reported.
    /// </summary>
    private int[] _preItemPool = new int[3];

    /// <summary>
    /// Bag count per button as shown, lowered when an icon lands.
    /// </summary>
    private int[] _bagPool = new int[3];

    /// <summary>
    /// Predicted bag count per button, lowered when an icon spawns; at zero the hold stops.
    /// </summary>
    private int[] _preBagPool = new int[3];

    private List<GameObject> _effectPool = new List<GameObject>();

    private GameObject _lvUpMusicObj;

    private string _addExpMusic = "Sounds/UI/addpetexp";

    private List<GameObject> _addExpMusicObj = new List<GameObject>();

    private string _lvUpMusic = "Sounds/UI/playerlevelup";

    private bool bInitScreenAdapt;

    /// <summary>
    /// Original local position of the model anchor, saved on the first adaptation so the Y offset
    /// is applied once and does not stack.
    /// </summary>
    private Vector3 m_GameObject_SummonModelVec3;

    public UISummonLvUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        // Marks the panel for history; ClosedView removes that entry before deactivating.
        this.bHistory = true;
    }

    protected override void InitView()
    {
        base.InitView();
        this.m_UIInfo = this.FrameObj.GetComponent<UI_SummonLevelupUI>();
        // SetScreenAdapt returns early while m_UIInfo is null, so it must follow the assignment
        // above.
        this.SetScreenAdapt();
        // Parallel arrays let one button index address its button, icon, count label, exp label
        // and fly sprite.
        this.m_lvUpButton = new GameObject[]
        {
            this.m_UIInfo.m_Button_LevelItem0,
            this.m_UIInfo.m_Button_LevelItem1,
            this.m_UIInfo.m_Button_LevelItem2
        };
        this.m_lvUpButtonItemIcon = new UISprite[]
        {
            this.m_UIInfo.m_Background_LevelItem0,
            this.m_UIInfo.m_Background_LevelItem1,
            this.m_UIInfo.m_Background_LevelItem2
        };
        this.m_lvUpButtonItemNum = new UILabel[]
        {
            this.m_UIInfo.m_Label_LevelItem0,
            this.m_UIInfo.m_Label_LevelItem1,
            this.m_UIInfo.m_Label_LevelItem2
        };
        this.m_lvUpButtonItemExp = new UILabel[]
        {
            this.m_UIInfo.m_Label_AddexpValue0,
            this.m_UIInfo.m_Label_AddexpValue1,
            this.m_UIInfo.m_Label_AddexpValue2
        };
        this.m_FlyPic = new UISprite[]
        {
            this.m_UIInfo.m_Background_LevelFlyPic0,
            this.m_UIInfo.m_Background_LevelFlyPic1,
            this.m_UIInfo.m_Background_LevelFlyPic2
        };
        // InitButton writes the exp labels and reads the fly sprites, so the arrays must exist
        // first.
        this.InitButton();
    }

    public override void Active(object arg)
    {
        // The cast throws if arg is not a boxed int summon id.
        this.m_SummonId = (int)arg;
        this.m_petInfo = LeadSummon.Instance().m_SummonInfo[this.m_SummonId];
        this.m_curSummonCfg = LeadSummon.Instance().Pet(this.m_SummonId);
        base.Active(arg);
        // The summon panel is opened underneath when not already active, because RefreshSummonView
        // only updates it while it is active.
        IFrame panel = Mgr.UI.GetFrame(FrameID.FRAME_SUMMON);
        if (!panel.Actived)
        {
            panel.Active(null);
        }
    }

    protected override void ActiveComplete()
    {
        // Atlases for item and fly sprites are assigned before base completion, and the level-up
        // cue starts hidden.
        this.LoadAtlas();
        base.ActiveComplete();
        this.showLvupCue(false);
    }

    public override void DeActive()
    {
        // Destroys every spawned model, effect, sound and fly icon and resets hold state, so a
        // reopened panel begins with no hold in progress.
        base.DeActive();
        if (this.m_model != null)
        {
            UnityEngine.Object.Destroy(this.m_model);
            this.m_model = null;
        }
        if (this.m_effect != null)
        {
            UnityEngine.Object.Destroy(this.m_effect);
            this.m_effect = null;
        }
        if (this.m_StarEffect != null)
        {
            UnityEngine.Object.Destroy(this.m_StarEffect);
            this.m_StarEffect = null;
        }
        foreach (GameObject current in this._effectPool)
        {
            if (current != null)
            {
                UnityEngine.Object.Destroy(current);
            }
        }
        this._effectPool.Clear();
        foreach (GameObject current2 in this._addExpMusicObj)
        {
            if (current2 != null)
            {
                UnityEngine.Object.Destroy(current2);
            }
        }
        this._addExpMusicObj.Clear();
        if (this._lvUpMusicObj != null)
        {
            UnityEngine.Object.Destroy(this._lvUpMusicObj);
            this._lvUpMusicObj = null;
        }
        // The level-up effect is also held in _effectPool and was destroyed above; only the
        // reference is dropped here.
        this.m_lvUpEffect = null;
        foreach (GameObject current3 in this.m_FlyObj)
        {
            if (current3 != null)
            {
                UnityEngine.Object.Destroy(current3);
            }
        }
        this.m_FlyObj.Clear();
        this.m_FlyEndObj.Clear();
        this.m_lastFlyObj = null;
        this.bePress = false;
        this.m_beCanUse = false;
        // Unsent batch counts are discarded; InitBagPool reloads the bag pools on the next
        // refresh.
        Array.Clear(this._preItemPool, 0, this._preItemPool.Length);
    }

    public override void RefreshView()
    {
        base.RefreshView();
        this.PlayTween();
        this.CreateModel();
        this.ShowSummonInfo();
        // Bag pools are reset last, so shown and predicted counts both start at the bag count.
        this.InitBagPool();
    }

    private void InitBagPool()
    {
        for (int i = 0; i < this.m_lvUpButtonItemNum.Length; i++)
        {
            // Shown and predicted counts start equal and diverge during a hold: _preBagPool drops
            // at spawn, _bagPool at landing.
            this._bagPool[i] = (this._preBagPool[i] = StaticMethod.GetItemNumInBag(this.m_itemId[i]));
        }
    }

    /// <summary>
    /// Reloads bag pools, model and exp display from current pet data.
    /// </summary>
    public void ReceiveRefresh()
    {
        this.InitBagPool();
        this.CreateModel();
        this.ShowSummonInfo();
    }

    private void PlayTween()
    {
        TweenScale component = base.frameObj.GetComponent<TweenScale>();
        // Resetting first makes the open animation replay from the start on every refresh.
        component.ResetToBeginning();
        component.PlayForward();
    }

    private void InitButton()
    {
        UIEventListener.Get(this.m_UIInfo.m_Button_Close).onClick = new UIEventListener.VoidDelegate(this.ClosedView);
        for (int i = 0; i < this.m_itemId.Length; i++)
        {
            // Config keys are numbered from 1, so button i reads PetLevelUpItem(i+1) and
            // PetLevelUpItemValue(i+1); int.Parse throws on a non-numeric value.
            CData_ParameterConfig_Element value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PetLevelUpItem" + (i + 1));
            this.m_itemId[i] = int.Parse(value_ByIndex.m_Value);
            value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PetLevelUpItemValue" + (i + 1));
            this.m_itemAddExp[i] = int.Parse(value_ByIndex.m_Value);
            CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("SummonLvUpItemExp" + (i + 1));
            // value_ByIndex now holds the exp-value entry, so %d becomes that amount: a template
            // "Exp +%d" with value 50 reads "Exp +50".
            this.m_lvUpButtonItemExp[i].text = value_ByIndex_AttributeName.m_Name.Replace("%d", value_ByIndex.m_Value);
            // onPress fires on both press and release, and both go to CallExpAddOnPress.
            UIEventListener.Get(this.m_lvUpButton[i]).onPress = new UIEventListener.BoolDelegate(this.CallExpAddOnPress);
            // The template sprite stays hidden; PlayIllation clones it and activates only the
            // clone.
            this.m_FlyPic[i].gameObject.SetActive(false);
            this.m_distance[i] = Vector3.Distance(this.m_FlyPic[i].transform.position, this.m_UIInfo.m_GameObject_FlyPicEndPos.transform.position);
        }
    }

    private void LoadAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(this.m_UIInfo.m_Background_LevelItem0, Enum_PrefabName.UI_Atlas_Summon, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_UIInfo.m_Background_LevelItem1, Enum_PrefabName.UI_Atlas_Summon, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_UIInfo.m_Background_LevelItem2, Enum_PrefabName.UI_Atlas_Summon, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_UIInfo.m_Background_LevelFlyPic0, Enum_PrefabName.UI_Atlas_Summon, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_UIInfo.m_Background_LevelFlyPic1, Enum_PrefabName.UI_Atlas_Summon, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(this.m_UIInfo.m_Background_LevelFlyPic2, Enum_PrefabName.UI_Atlas_Summon, string.Empty, null);
    }

    public override void SetScreenAdapt()
    {
        if (this.m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No offset applies when the adapter is not in full screen and uses camera FOV.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.m_GameObject_SummonModelVec3 = this.m_UIInfo.m_GameObject_SummonModel.transform.localPosition;
        }
        float x = this.m_GameObject_SummonModelVec3.x;
        // Y is always derived from the saved original: original y 40 with delta 12 gives 28 on
        // every call.
        float y = this.m_GameObject_SummonModelVec3.y - screenAdapt.m_fAdaptDeltaY;
        float z = this.m_GameObject_SummonModelVec3.z;
        this.m_UIInfo.m_GameObject_SummonModel.transform.localPosition = new Vector3(x, y, z);
    }

    private void ClosedView(GameObject go)
    {
        UILinkMgr.Instance.RemoveHistory(FrameID.FRAME_SUMMONLEVELUP, eUIPrioType.Prio_Default);
        this.DeActive();
    }

    /// <summary>
    /// While a button is held, only its collider stays enabled so the other buttons cannot start a
    /// second hold; on release all three are enabled again.
    /// </summary>
    private void SetCollider(GameObject go, bool isPressed)
    {
        bool flag = false;
        GameObject[] array = this.m_lvUpButton;
        for (int i = 0; i < array.Length; i++)
        {
            GameObject gameObject = array[i];
            if (go.collider != null)
            {
                if (isPressed)
                {
                    flag = (go == gameObject);
                }
                else
                {
                    flag = !isPressed;
                }
                if (gameObject.collider.enabled != flag)
                {
                    gameObject.collider.enabled = flag;
                }
            }
        }
    }

    private void CallExpAddOnPress(GameObject go, bool isPressed)
    {
        // bePress drives the RefreshUpDate timer; it is set before the checks and cleared again if
        // the hold is refused.
        this.bePress = isPressed;
        this.SetCollider(go, isPressed);
        if (isPressed)
        {
            // A press during an already accepted hold is ignored.
            if (this.m_beCanUse)
            {
                return;
            }
            this.m_beCanUse = true;
            // Starting the timer at the gap makes the first item fire on the next Update instead
            // of after a full interval.
            this.m_curPressTime = this.m_gapTime;
            this.m_curPressIndex = 0;
            this.m_beLvUp = false;
            // Exp is read back from the label, which AddExp keeps current, so a new hold continues
            // from icons that have already landed.
            this.m_proExp = (float)int.Parse(this.m_UIInfo.m_Label_SummonExp.text);
            CData_PetExp_Element value_ByPetLv = CData_PetExp.GetInstance().GetValue_ByPetLv((int)this.m_petInfo.m_ucPetLevel);
            CData_PetExp_Element value_ByPetLv2 = CData_PetExp.GetInstance().GetValue_ByPetLv((int)(this.m_petInfo.m_ucPetLevel + 1));
            // A hold is refused when the account level is below the current pet level's limit or
            // when no next pet level exists; the tip shown depends on which case applies.
            bool flag = value_ByPetLv.m_AccountLvLimit > UnitySystemConf.SystemData.m_ucLevel;
            if (flag || value_ByPetLv2.GetError())
            {
                this.bePress = false;
                this.m_beCanUse = false;
                if (value_ByPetLv2.GetError())
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10204, null);
                }
                else if (flag)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10202, new object[]
					{
						value_ByPetLv.m_AccountLvLimit
					});
                }
                return;
            }
            // The pressed button's index selects which item the hold consumes.
            for (int i = 0; i < this.m_lvUpButton.Length; i++)
            {
                if (go == this.m_lvUpButton[i])
                {
                    this.m_curPressIndex = i;
                    break;
                }
            }
        }
        else
        {
            // On release, unsent items are flushed by flagging the newest in-flight icon, so the
            // request goes out when that icon lands.
            if (this.m_beCanUse && this._preItemPool[this.m_curPressIndex] != 0 && this.m_lastFlyObj != null)
            {
                SummonExpAddInfo component = this.m_lastFlyObj.GetComponent<SummonExpAddInfo>();
                component.m_beCallExp = true;
            }
            this.m_beCanUse = false;
        }
    }

    private void PlayIllation(int index, bool beCall)
    {
        // The clone is parented to the button and named by its index, which MoveFlyObj parses back
        // from the name.
        GameObject gameObject = NGUITools.AddChild(this.m_lvUpButton[index], this.m_FlyPic[index].gameObject);
        gameObject.name = index.ToString();
        gameObject.SetActive(true);
        // Tween time equals travel time: distance 0.8 at speed 1.6 gives 0.5 s, during which alpha
        // eases to 0.6 and scale shrinks to two thirds.
        float num = this.m_distance[index] / this.m_speed;
        TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, num, 0.6f);
        tweenAlpha.method = UITweener.Method.EaseInOut;
        Vector3 localScale = this.m_FlyPic[index].gameObject.transform.localScale;
        Vector3 to = localScale / 1.5f;
        gameObject.transform.localScale = localScale;
        TweenScale.Begin(gameObject, num, to);
        SummonExpAddInfo summonExpAddInfo = gameObject.AddComponent<SummonExpAddInfo>();
        summonExpAddInfo.m_itemId = this.m_itemId[index];
        summonExpAddInfo.m_beCallExp = beCall;
        summonExpAddInfo.m_curNum = 1;
        // Counts chain along consecutive icons of the same item and restart at 1 after an icon
        // flagged to send. With icons counting 1, 2, 3 and the third flagged, that request covers
        // 3 items.
        if (this.m_lastFlyObj != null)
        {
            SummonExpAddInfo component = this.m_lastFlyObj.GetComponent<SummonExpAddInfo>();
            if (component.m_itemId == summonExpAddInfo.m_itemId && !component.m_beCallExp)
            {
                summonExpAddInfo.m_curNum = component.m_curNum + 1;
            }
        }
        this.m_lastFlyObj = gameObject;
        this.m_FlyObj.Add(gameObject);

        // The effect name carries the index, which CreateButtonEffect recovers from the loaded
        // object's name.
        ResourceManager.Instance.AddTaskLoad(this.m_ButtonEffectName + index, new Action<UnityEngine.Object>(this.CreateButtonEffect));
    }

    private void CreateButtonEffect(UnityEngine.Object obj)
    {
        // Nothing is created if the load failed or the panel closed before the callback.
        if (!obj || !this.FrameObj.activeSelf)
        {
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(obj) as GameObject;
        // A loaded object named SummonAddExpItemPress_2 places its effect on button 2, so the
        // asset must keep the requested name.
        int num = int.Parse(obj.name.Replace(this.m_ButtonEffectName, string.Empty));
        gameObject.transform.parent = this.m_lvUpButtonItemIcon[num].transform;
        gameObject.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(gameObject, this.m_lvUpButtonItemExp[num]);
        this._effectPool.Add(gameObject);
    }

    /// <summary>
    /// Runs every frame after the press timer: it advances icons, applies exp for arrivals, sends
    /// flagged batches, then destroys the arrived icons.
    /// </summary>
    private void MoveFlyObj()
    {
        foreach (GameObject current in this.m_FlyObj)
        {
            int num = int.Parse(current.name);
            Vector3 vector = current.transform.position;
            Vector3 position = this.m_UIInfo.m_GameObject_FlyPicEndPos.transform.position;
            // Each icon moves at m_speed world units per second toward the end point.
            current.transform.position = Vector3.MoveTowards(vector, position, Time.deltaTime * this.m_speed);
            // Arrival is tested on the position before this frame's move, so an icon is handled
            // one frame after it reaches the target.
            if (Vector3.Distance(vector, position) <= 0.001f)
            {
                // Once the newest icon lands, the next spawned icon starts its count at 1, and
                // release finds no icon to flag.
                if (this.m_lastFlyObj == current)
                {
                    this.m_lastFlyObj = null;
                }
                // Arrived icons are collected here and removed after the loop, since the list
                // cannot change inside foreach.
                this.m_FlyEndObj.Add(current);
                SummonExpAddInfo component = current.GetComponent<SummonExpAddInfo>();
                this.AddExp(component, num);
                if (component.m_beCallExp)
                {
                    int num2 = StaticMethod.GetNum_ItemOrMoney(component.m_itemId);
                    // The request count is capped by the owned quantity: m_curNum 5 with 3 owned
                    // sends 3.
                    int num3 = (component.m_curNum <= num2) ? component.m_curNum : num2;
                    this.CallExpAdd(component.m_itemId, num3);
                    // Icons of the same item still in flight belong to the next batch, so the
                    // pending count becomes whatever the newest of them has counted.
                    this._preItemPool[num] = 0;
                    if (this.m_lastFlyObj != null)
                    {
                        SummonExpAddInfo component2 = this.m_lastFlyObj.GetComponent<SummonExpAddInfo>();
                        if (component2.m_itemId == component.m_itemId)
                        {
                            this._preItemPool[num] = component2.m_curNum;
                        }
                    }
                }
            }
        }
        foreach (GameObject current2 in this.m_FlyEndObj)
        {
            this.m_FlyObj.Remove(current2);
            UnityEngine.Object.Destroy(current2);
            // Loads one end-point effect per arrived icon.
            ResourceManager.Instance.AddTaskLoad(this.m_FlyEndEffectName, new Action<UnityEngine.Object>(this.CreateFlyEndEffect));
        }
        if (this.m_FlyEndObj.Count > 0)
        {
            this.m_FlyEndObj.Clear();
        }
    }

    /// <summary>
    /// Applies one landed item: it lowers the shown bag count and adds its exp to the label and
    /// bar. Exp 200 of 500 plus 50 gives 250 and a bar of 0.5; a ratio of 1 or more marks a pending
    /// level-up.
    /// </summary>
    private void AddExp(SummonExpAddInfo addInfo, int index)
    {
        this._bagPool[index]--;
        this.m_proExp += (float)this.m_itemAddExp[index];
        float num = this.m_proExp / (float)this.m_proNeedExp;
        if (num >= 1f)
        {
            this.m_beLvUp = true;
        }
        this.m_UIInfo.m_Label_SummonExp.text = this.m_proExp.ToString();
        this.m_UIInfo.m_SummonExp.value = num;
        int num2 = this._bagPool[index];
        this.m_lvUpButtonItemNum[index].text = num2.ToString();
        // Each sound object is kept so DeActive can destroy it.
        GameObject item = MusicPlayer.StartPlayMusic(this._addExpMusic, false, 1f, true);
        this._addExpMusicObj.Add(item);
    }

    /// <summary>
    /// Acts only when landed exp reached the level's need. It reloads the effect, shows the cue,
    /// restarts the level-up sound and clears the flag.
    /// </summary>
    private void RefreshLvUpEffect()
    {
        if (!this.m_beLvUp)
        {
            return;
        }
        if (this.m_lvUpEffect)
        {
            UnityEngine.Object.Destroy(this.m_lvUpEffect);
            this.m_lvUpEffect = null;
        }
        ResourceManager.Instance.AddTaskLoad(this.m_LvUpEffectName, new Action<UnityEngine.Object>(this.CreateLvUpExpEffect));
        this.showLvupCue(true);
        if (this._lvUpMusicObj)
        {
            UnityEngine.Object.Destroy(this._lvUpMusicObj);
            this._lvUpMusicObj = null;
        }
        this._lvUpMusicObj = MusicPlayer.StartPlayMusic(this._lvUpMusic, false, 1f, true);
        this.m_beLvUp = false;
    }

    private void CreateLvUpExpEffect(UnityEngine.Object obj)
    {
        // Only one instance is kept; RefreshLvUpEffect clears the field first so each level-up can
        // create a new one.
        if (!obj || !this.FrameObj.activeSelf || this.m_lvUpEffect != null)
        {
            return;
        }
        this.m_lvUpEffect = (UnityEngine.Object.Instantiate(obj) as GameObject);
        this.m_lvUpEffect.transform.parent = this.m_UIInfo.m_GameObject_SummonLvUpEffPos.transform;
        this.m_lvUpEffect.transform.localPosition = Vector3.zero;
        // Drawn in front of the exp label of the button last held.
        ChangeRenderQueue.SetGoBeforeTarget(this.m_lvUpEffect, this.m_lvUpButtonItemExp[this.m_curPressIndex]);
        this._effectPool.Add(this.m_lvUpEffect);
    }

    private void CreateFlyEndEffect(UnityEngine.Object obj)
    {
        if (!obj || !this.FrameObj.activeSelf)
        {
            return;
        }
        // Parented at the end point; it stays in _effectPool until DeActive.
        GameObject gameObject = UnityEngine.Object.Instantiate(obj) as GameObject;
        gameObject.transform.parent = this.m_UIInfo.m_GameObject_FlyPicEndPos.transform;
        gameObject.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(gameObject, this.m_lvUpButtonItemExp[this.m_curPressIndex]);
        this._effectPool.Add(gameObject);
    }

    private void CallExpAdd(int itemId, int num)
    {
        C2SMsgUseItem c2SMsgUseItem = new C2SMsgUseItem();
        // Summon id and use count are narrowed to byte, so a batch count must stay within 0 to
        // 255; PlayEatExp flags a batch to send once it reaches 255 items.
        c2SMsgUseItem.m_ucHeroID = (byte)this.m_SummonId;
        c2SMsgUseItem.m_uiItemID = (uint)itemId;
        c2SMsgUseItem.m_usUseCount = (byte)num;
        object[] param = new object[]
		{
			c2SMsgUseItem
		};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
    }

    private void ShowSummonInfo()
    {
        this.m_UIInfo.m_Label_SummonName.text = this.m_curSummonCfg.m_Name;
        this.m_UIInfo.m_Label_SummonLevelNum.text = this.m_petInfo.m_ucPetLevel.ToString();
        CData_PetExp_Element value_ByPetLv = CData_PetExp.GetInstance().GetValue_ByPetLv((int)this.m_petInfo.m_ucPetLevel);
        CData_PetExp_Element value_ByPetLv2 = CData_PetExp.GetInstance().GetValue_ByPetLv((int)(this.m_petInfo.m_ucPetLevel + 1));
        bool flag = false;
        bool flag2 = value_ByPetLv.m_AccountLvLimit > UnitySystemConf.SystemData.m_ucLevel;
        // When capped by account level or at the last pet level, the current entry stands in for
        // the next one, and the next-level attribute and skill panels are hidden.
        if (flag2 || value_ByPetLv2.GetError())
        {
            value_ByPetLv2 = CData_PetExp.GetInstance().GetValue_ByPetLv((int)this.m_petInfo.m_ucPetLevel);
            flag = true;
        }
        // SetActive runs only when the visibility must change.
        if (this.m_UIInfo.m_GameObject_NextSummonAtt.activeSelf == flag)
        {
            this.m_UIInfo.m_GameObject_NextSummonAtt.SetActive(!flag);
        }
        if (this.m_UIInfo.m_GameObject_NextSkill.activeSelf == flag)
        {
            this.m_UIInfo.m_GameObject_NextSkill.SetActive(!flag);
        }
        // The pet's exp minus the current level's PetExp gives progress within the level. Exp
        // 1200, threshold 1000 and next 1500 give 200 of 500 and a bar of 0.4.
        this.m_proExp = (float)((long)((ulong)this.m_petInfo.m_uiPetExp - (ulong)value_ByPetLv.m_PetExp));
        // Predicted exp restarts from the confirmed value.
        this.m_curFakeExp = this.m_proExp;
        this.m_proNeedExp = value_ByPetLv2.m_PetExp - value_ByPetLv.m_PetExp;
        this.m_UIInfo.m_Label_SummonExp.text = this.m_proExp.ToString();
        this.m_UIInfo.m_Label_SummonNextExp.text = this.m_proNeedExp.ToString();
        this.m_UIInfo.m_SummonExp.value = this.m_proExp / (float)this.m_proNeedExp;
        CData_Skill_Element value_BySkillID = CData_Skill.GetInstance().GetValue_BySkillID(this.m_curSummonCfg.m_AddPetSkill);
        this.m_UIInfo.m_Label_SummonSkillName.text = value_BySkillID.m_SkillName;
        this.m_UIInfo.m_Sprite_SummonSkillIcon.spriteName = value_BySkillID.m_SkillIcon;
        this.m_UIInfo.m_Label_SummonSkillDec.text = StaticMethod.ShowSkillAllTip(this.m_curSummonCfg.m_AddPetSkill, (int)this.m_petInfo.m_ucPetLevel);
        this.m_UIInfo.m_Label_NextSkillAttNum.text = UIHeroSkills.GetInstance().CreatSkillDes(this.m_curSummonCfg.m_AddPetSkill, this.m_petInfo.m_ucPetLevel + 1, true);
        // Count labels come straight from the bag, not from the pools.
        for (int i = 0; i < this.m_lvUpButtonItemNum.Length; i++)
        {
            int itemNumInBag = StaticMethod.GetItemNumInBag(this.m_itemId[i]);
            this.m_lvUpButtonItemNum[i].text = itemNumInBag.ToString();
        }
        // Both callbacks skip duplicates: the effect by name, the star when one already exists.
        ResourceManager.Instance.AddTaskLoad(this.m_curSummonCfg.m_ModelEffect, new Action<UnityEngine.Object>(this.CreateSummonEffect));
        ResourceManager.Instance.AddTaskLoad(this.m_StarEffectName, new Action<UnityEngine.Object>(this.CreateStarEffect));
    }

    /// <summary>
    /// Updates only the count labels; the shown and predicted pools are left unchanged.
    /// </summary>
    public void RefreshItemNum()
    {
        for (int i = 0; i < this.m_lvUpButtonItemNum.Length; i++)
        {
            this.m_lvUpButtonItemNum[i].text = StaticMethod.GetItemNumInBag(this.m_itemId[i]).ToString();
        }
    }

    private void RefreshSummonView()
    {
        // The attack text copied over is set by CreateModel, so this must run after
        // ReceiveRefresh.
        UISummon panel = Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON);
        if (panel.Actived)
        {
            panel.RefreshSummonList(this.m_SummonId);
            panel.RefreshShow(this.m_SummonId);
            panel.m_UIInfo.m_Label_SAttNum1.text = this.m_UIInfo.m_Label_AttNum1.text;
        }
    }

    /// <summary>
    /// Data is refreshed first, then the summon panel, then the level-up effect.
    /// </summary>
    public void ReceiveLvUp()
    {
        this.ReceiveRefresh();
        this.RefreshSummonView();
        this.RefreshLvUpEffect();
    }

    private void CreateStarEffect(UnityEngine.Object obj)
    {
        // Only one star effect is kept; it is drawn in front of m_Sprite_bgc5.
        if (obj == null || !this.FrameObj.activeSelf || this.m_StarEffect)
        {
            return;
        }
        this.m_StarEffect = (UnityEngine.Object.Instantiate(obj) as GameObject);
        this.m_StarEffect.transform.parent = this.m_UIInfo.m_GameObject_EffectPosBGStar.transform;
        this.m_StarEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(this.m_StarEffect, this.m_UIInfo.m_Sprite_bgc5);
    }

    private void CreateModel()
    {
        CData_Skill_Element value_BySkillID = CData_Skill.GetInstance().GetValue_BySkillID(this.m_curSummonCfg.m_AddHeroSkill);
        // Without the hero skill the labels and model stay unchanged.
        if (value_BySkillID.GetError())
        {
            string msg = "error---cannot find skill id=" + this.m_curSummonCfg.m_AddHeroSkill;
            ILog.Debug(msg);
            return;
        }
        // Level defaults to 1 when the pet is missing from the summon info map.
        int num = 1;
        if (LeadSummon.Instance().m_SummonInfo.ContainsKey(this.m_curSummonCfg.m_PetID))
        {
            CCSMsgResponsePetInfo.PetInfo petInfo = LeadSummon.Instance().m_SummonInfo[this.m_curSummonCfg.m_PetID];
            num = (int)petInfo.m_ucPetLevel;
        }
        // Monster rows are laid out by level from m_SummonSkill: 3000 at level 4 gives the current
        // monster 2999 + 4 = 3003 and the next 3004.
        CData_Monster_Element value_ByID = CData_Monster.GetInstance().GetValue_ByID(value_BySkillID.m_SummonSkill - 1 + num);
        CData_Monster_Element value_ByID2 = CData_Monster.GetInstance().GetValue_ByID(value_BySkillID.m_SummonSkill + num);
        CData_MonsterModle_Element value_ByModleID = CData_MonsterModle.GetInstance().GetValue_ByModleID(value_ByID.m_ModleID);
        if (value_ByID.GetError() || value_ByModleID.GetError())
        {
            ILog.WarnFormat("error---cannot find monster id={0}", new object[]
			{
				value_BySkillID.m_SummonSkill
			});
            return;
        }
        CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("Att");
        this.m_UIInfo.m_Label_AttName1.text = value_ByIndex_AttributeName.m_Name;
        this.m_UIInfo.m_Label_AttNum1.text = value_ByID.m_Att.ToString();
        this.m_UIInfo.m_Label_NextAttNum1.text = value_ByID2.m_Att.ToString();
        // The model is placed later by CreateSummonModel when the load finishes.
        ResourceManager.Instance.AddTaskLoad(value_ByModleID.m_UnitName, new Action<UnityEngine.Object>(this.CreateSummonModel));
    }

    private void CreateSummonModel(UnityEngine.Object obj)
    {
        if (!obj)
        {
            ILog.WarnFormat("CreateSummonModel call-back error", new object[0]);
            return;
        }
        if (this.m_model != null)
        {
            // If the same model is already shown it is kept, so repeated refreshes do not rebuild
            // it.
            if (this.m_model.name == obj.name)
            {
                return;
            }
            UnityEngine.Object.Destroy(this.m_model);
            this.m_model = null;
        }
        this.m_model = (UnityEngine.Object.Instantiate(obj) as GameObject);
        this.m_model.name = obj.name;
        Transform[] componentsInChildren = this.m_model.GetComponentsInChildren<Transform>();
        // Every child goes on the GameUI layer so the model renders with the UI.
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            Transform transform = componentsInChildren[i];
            transform.gameObject.layer = (int)GameLayer.GameUI;
        }
        // Scale is the UI root scale times the configured scale: 0.01 times 50 gives 0.5.
        this.m_model.transform.localScale = this.m_UIInfo.transform.localScale * this.m_curSummonCfg.m_ModelScale;
        this.m_model.transform.parent = this.m_UIInfo.m_GameObject_SummonModel.transform;
        this.m_model.transform.localPosition = Vector3.zero;
        this.m_model.transform.localRotation = Quaternion.Euler(new Vector3(0f, this.m_curSummonCfg.m_ModelAngle, 0f));
        this.m_model.transform.animation.Play("fight_idle");
        this.m_model.transform.animation.wrapMode = WrapMode.Loop;
        // Drawn behind the exp bar background.
        ChangeRenderQueue.SetGoBehindTarget(this.m_model, this.m_UIInfo.m_SummonExp_Background);
    }

    private void CreateSummonEffect(UnityEngine.Object obj)
    {
        if (!obj)
        {
            ILog.WarnFormat("CreateSummonModel call-back error", new object[0]);
            return;
        }
        // An effect with the same name is kept; a different one is replaced.
        if (this.m_effect)
        {
            if (obj.name == this.m_effect.name)
            {
                return;
            }
            UnityEngine.Object.Destroy(this.m_effect);
        }
        // Created tilted by -15 degrees around X and placed on the model anchor.
        this.m_effect = (UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.Euler(new Vector3(-15f, 0f, 0f))) as GameObject);
        this.m_effect.name = obj.name;
        Transform[] componentsInChildren = this.m_effect.GetComponentsInChildren<Transform>();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            Transform transform = componentsInChildren[i];
            transform.gameObject.layer = (int)GameLayer.GameUI;
        }
        this.m_effect.transform.parent = this.m_UIInfo.m_GameObject_SummonModel.transform;
        this.m_effect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBehindTarget(this.m_effect, this.m_UIInfo.m_SummonExp_Background);
    }

    public override void Update()
    {
        base.Update();
        // The timer runs before icons move, so an icon spawned this frame starts moving at once.
        this.RefreshUpDate();
        this.MoveFlyObj();
    }

    private void RefreshUpDate()
    {
        if (this.bePress)
        {
            this.m_curPressTime += Time.deltaTime;
            // At most one item per frame, with the timer restarting at 0; a 0.1 s gap gives about
            // ten items per second.
            if (this.m_curPressTime >= this.m_gapTime)
            {
                this.m_curPressTime = 0f;
                this.PlayEatExp();
            }
        }
    }

    private void PlayEatExp()
    {
        // The predicted count is used, so items whose icons are still in flight are not spent
        // twice.
        int num = this._preBagPool[this.m_curPressIndex];
        if (num <= 0)
        {
            // With none left, the hold ends and the item source frame opens for this item.
            this.bePress = false;
            this.m_beCanUse = false;
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, this.m_itemId[this.m_curPressIndex], true, eUIPrioType.Prio_Default);
            return;
        }
        this._preItemPool[this.m_curPressIndex]++;
        this._preBagPool[this.m_curPressIndex]--;
        this.m_curFakeExp += (float)this.m_itemAddExp[this.m_curPressIndex];
        this.m_beLvUp = false;
        // An icon is flagged to send when predicted exp reaches the level's need, when the
        // predicted bag runs out, or when the batch reaches 255, the most the byte count carries.
        if (this.m_curFakeExp >= (float)this.m_proNeedExp || this._preBagPool[this.m_curPressIndex] <= 0 || this._preItemPool[this.m_curPressIndex] >= 255)
        {
            if (this.m_curFakeExp >= (float)this.m_proNeedExp)
            {
                this.m_beLvUp = true;
            }
            this.PlayIllation(this.m_curPressIndex, true);
        }
        else
        {
            this.PlayIllation(this.m_curPressIndex, false);
        }
    }

    private void showLvupCue(bool show)
    {
        // Returns quietly before InitView or when the cue label is missing.
        if (null == this.m_UIInfo || null == this.m_UIInfo.m_Label_SummonLvUpEff)
        {
            return;
        }
        this.m_UIInfo.m_Label_SummonLvUpEff.gameObject.SetActive(show);
        if (show)
        {
            GameObject gameObject = this.m_UIInfo.m_Label_SummonLvUpEff.gameObject;
            // Every tweener under the label replays from the start.
            UITweener[] componentsInChildren = gameObject.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                UITweener uITweener = componentsInChildren[i];
                uITweener.ResetToBeginning();
                uITweener.PlayForward();
            }
        }
    }
}
