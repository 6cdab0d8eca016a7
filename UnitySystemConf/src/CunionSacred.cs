/*
 * Drives a full-screen panel built around a boss: a 3D model on the UI layer, an exp bar with its
 * level, a feed button that sends a feed request to the server, a scrolling feed log, and a column
 * of boss skill rows with upgrade buttons. ActiveComplete calls InitSacredData, which wires the
 * buttons, starts the async resource loads and fills the exp, log and skill views. All of these
 * read the shared UnitySystemConf.SystemData.m_UnionSacredInfo record. UpdateExp2, ShowSkillUpUI
 * and ShowCrit are public entry points that change the view after it is built, and Update moves
 * the exp bar after a short delay. DeActive destroys every spawned object this panel tracks.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using System;

class CunionSacred : UIBasePanel
{
    /// <summary>
    /// Passes the frame id, prefab and priority straight to UIBasePanel, then turns on the base
    /// flags bFullScreenUI and bHistory.
    /// </summary>
    public CunionSacred(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bFullScreenUI = true;
        bHistory = true;
    }

    /// <summary>
    /// Guards the one-time capture of m_TopBGVec3. DeActive does not reset it, so the captured base
    /// position outlives a close and reopen.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopBGVec3 = Vector3.zero;

    /// <summary>
    /// Looks the component up on every access and gives null when FrameObj is missing.
    /// SetScreenAdapt is the only method here that tests the result, so the rest assume the frame
    /// is loaded.
    /// </summary>
    public UI_UnionSacredUI UnionSacredInfo
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_UnionSacredUI>() : null; }
    }

    /// <summary>
    /// Maps a skill type to the first table element met for that type in UpdateBossSkill. DeActive
    /// clears it, but UpdateBossSkill does not, so entries seen first stay in place across rebuilds
    /// within one activation.
    /// </summary>
    private Dictionary<int, CData_UnionSkill_Element> m_BossSkillsByLvl = new Dictionary<int, CData_UnionSkill_Element>();
    /// <summary>
    ///  <type,prefab>;
    /// </summary>
    public Dictionary<int, GameObject> m_SkillObjs = new Dictionary<int, GameObject>();
    /// <summary>
    /// <type,btn>
    /// </summary>
    public Dictionary<int, GameObject> m_SkillBtns = new Dictionary<int, GameObject>();

    //动态列表
    public List<GameObject> m_FeedList = new List<GameObject>();

    /// <summary>
    /// Feed-button effect, created once the bag covers the feed cost and destroyed only in
    /// DeActive.
    /// </summary>
    private GameObject m_FeedEff = null;
    /// <summary>
    /// Add-exp effect, replaced on every load by GetBossAddExpCallBack.
    /// </summary>
    private GameObject m_AddExpEff = null;
    private GameObject m_bgEff1 = null;
    private GameObject m_bgEff2 = null;
    /// <summary>
    /// Boss model and its animator stay null until GetBossCallBack runs. UpdateExp2 tests bossAnim
    /// before using it.
    /// </summary>
    private GameObject bossObj = null;
    private RoleAnimation bossAnim = null;



    /// <summary>
    /// Color tag prefixes for labels. Every text that opens with one closes it with "[-]".
    /// </summary>
    private string green = "[29b609]";
    private string red = "[FF0000]";
    // 字符串
    private string bosslvlup = "common_ui_lorduptitle";
    private string bossaddexp = "common_ui_LevelupUnlock_Star";
    private string feedEff = "common_ui_pvpmorehero_baoxiangkeep";
    private string skillup = "common_ui_pvpmorehero_openreward";
    private string bgEff1 = "pet_getsuccess_star";
    private string bgEff2 = "common_ui_EffectPosNight1";
    private string boss = "boss_seaturtle01";
    /// <summary>
    /// Prefix for the tip text keys. OnClickBoss appends a number from 1 to 5 to it.
    /// </summary>
    private string talk = "UnionScaredCall";
    /// <summary>
    /// Looping idle clip. It is also the clip every one-shot boss animation returns to.
    /// </summary>
    private string idle = "fight_idle";
    private string feedAnim = "attack4";

    /// <summary>
    /// State for the delayed bar move in Update: the target ratio, whether a move is pending, and
    /// the countdown in seconds before the bar jumps.
    /// </summary>
    private float slideValue = 0.0f;
    private bool isRefresh = false;
    private float waitTime = 0.8f;

    
    /// <summary>
    /// Runs the base view setup first, then places the title for the current screen.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        SetScreenAdapt();
    }

    /// <summary>
    /// Moves the top title down or up by the adapter's Y delta, measured from its first captured
    /// position.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (UnionSacredInfo == null)
        {
            return;
        }

        //需要特殊处理
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // Screens that use the camera FOV without full screen need no title offset.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            //不需要适应
            return;
        }

        // The title's base position is captured only once. Later adapt calls then offset from that
        // base instead of adding the delta again.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = UnionSacredInfo.m_TopTitle.transform.localPosition;
        }



        // Example: captured y 300 with delta 40 gives 340. A second call with the same delta still
        // gives 340, not 380.
        float vec3_x = m_TopBGVec3.x;
        float vec3_y = m_TopBGVec3.y + adapt.m_fAdaptDeltaY;
        float vec3_z = m_TopBGVec3.z;

        UnionSacredInfo.m_TopTitle.transform.localPosition = new Vector3(vec3_x, vec3_y, vec3_z);
    }

    /// <summary>
    /// Runs after the base activation completes, so the data is rebuilt on every activation.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitSacredData();
    }

    #region whole ui data

    /// <summary>
    /// Destroys the cloned log labels. Destroy is deferred to the end of the frame, but the list is
    /// emptied at once, so a rebuild in the same frame starts from an empty list.
    /// </summary>
    private void ClearFeedData()
    {
        for (int i = 0; i<m_FeedList.Count; i++)
        {
            UnityEngine.Object.Destroy(m_FeedList[i]);
        }
        m_FeedList.Clear();
    }

    /// <summary>
    /// Destroys every skill row object. m_SkillBtns only holds buttons found on those rows, so its
    /// entries are simply dropped.
    /// </summary>
    private void ClearBossSkillData()
    {
        foreach(var pair in m_SkillObjs)
        {
            UnityEngine.Object.Destroy(pair.Value);
        }

        m_SkillObjs.Clear();
        m_SkillBtns.Clear();
    }

    /// <summary>
    /// Runs the base deactivation, then destroys skill rows, log labels, the boss model and the
    /// tracked effects. Each field is nulled so the load callbacks create fresh instances next
    /// time.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ClearBossSkillData();
        m_BossSkillsByLvl.Clear();
        ClearFeedData();
        if (bossObj)
        {
            UnityEngine.Object.Destroy(bossObj);
        }
        bossObj = null;
        bossAnim = null;
        ClearAddExpEff();

        if(m_FeedEff)
        {
            UnityEngine.Object.Destroy(m_FeedEff);
        }
        m_FeedEff = null;
        if(m_bgEff1)
        {
            UnityEngine.Object.Destroy(m_bgEff1);
        }
        m_bgEff1 = null;
        if(m_bgEff2)
        {
            UnityEngine.Object.Destroy(m_bgEff2);
        }
        m_bgEff2 = null;
    }

    /// <summary>
    /// Destroys the add-exp effect and nulls the field, only when one exists.
    /// </summary>
    private void ClearAddExpEff()
    {
        if(m_AddExpEff)
        {
            UnityEngine.Object.Destroy(m_AddExpEff);
            m_AddExpEff = null;
        }
    }

    /// <summary>
    /// Example: after a feed the bar sits at 0.25 with slideValue 0.5. About 0.8 seconds later, one
    /// frame sets the bar to 0.5. The next frame finds the bar caught up, clears isRefresh and
    /// rearms the 0.8 countdown.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if(isRefresh)
        {
            waitTime -= Time.deltaTime;
            if(waitTime <= 0)
            {
                // After a level-up UpdateUIExp has already set the bar to 0, so the new ratio is
                // above it and the bar still moves.
                if (UnionSacredInfo.m_Union_sacred_EXP.value < slideValue)
                {
                    UnionSacredInfo.m_Union_sacred_EXP.value = slideValue;
                }
                else
                {
                    isRefresh = false;
                    waitTime = 0.8f;
                }
            }
        }
    }
    /// <summary>
    /// Wires the buttons, hides the templates, and starts the async loads. The boss model and
    /// effects arrive later through their callbacks.
    /// </summary>
    private void InitSacredData()
    {
        //关闭按钮
        UIEventListener.Get(UnionSacredInfo.m_Button_Close).onClick = OnBack;
        //帮助按钮
        UIEventListener.Get(UnionSacredInfo.m_Button_SacredHelp).onClick = OnHelp;
        //喂养按钮
        UIEventListener.Get(UnionSacredInfo.m_Button_Sacredfeed).onClick = OnFeed;
        // Tapping the boss area plays a random tip and animation. The list button opens the
        // separate feed-list frame.
        UIEventListener.Get(UnionSacredInfo.m_Sprite_Clickboss.gameObject).onClick = OnClickBoss;
        UIEventListener.Get(UnionSacredInfo.m_Button_feedlistName).onClick = OnFeedList;
        // The red point stays hidden until UpdateUIExp compares the bag against the feed cost.
        UnionSacredInfo.m_Sprite_SacredFeedPoint.gameObject.SetActive(false);
        UnionSacredInfo.m_Label_feedlistText.gameObject.SetActive(false);
        // This label is the template that UpdateFeedNews clones. Clearing and hiding it gives
        // every clone the same starting state.
        UnionSacredInfo.m_Label_feedlistText.text = string.Empty;
        // The boss model arrives asynchronously, so bossAnim is still null until GetBossCallBack
        // runs.
        ResourceManager.Instance.AddTaskLoad(boss, GetBossCallBack);
        UnionSacredInfo.m_Sprite_ClickTips.gameObject.SetActive(false);
        // With default arguments the bar snaps to the current ratio and no delayed move is queued.
        UpdateUIExp();

        ResourceManager.Instance.AddTaskLoad(bgEff1, GetBgEff1CallBack);
        ResourceManager.Instance.AddTaskLoad(bgEff2, GetBgEff2CallBack);

        UpdateFeedNews();
        // Skill rows are built after the exp UI, from the stored guardian level.
        UpdateBossSkill(UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel);

    }

    /// <summary>
    /// refresh leaves the main bar for Update to move, and isLvlup zeroes the bar first and loads
    /// the level-up effect. With no shared record nothing changes. With a failed table lookup only
    /// the level and exp labels change.
    /// </summary>
    private void UpdateUIExp(bool refresh = false,bool isLvlup = false)
    {
        if (UnitySystemConf.SystemData.m_UnionSacredInfo != null)
        {
            UnionSacredInfo.m_Label_SacredLevelNum.text = UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel.ToString();

            UnionSacredInfo.m_Label_UnionSacredEXPNum1.text = UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp.ToString();
            // Looks up the table row for the stored level. Its m_exp is the denominator of every
            // ratio below.
            CData_UnionSacred_Element data = CData_UnionSacred.GetInstance().GetValue_Bylv(UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel);
            if (!data.GetError())
            {
                // Shows the level's exp requirement after a slash, next to the current exp label.
                UnionSacredInfo.m_Label_UnionSacredEXPNum2.text = "/" + data.m_exp.ToString();
                if (isLvlup)
                {
                    UnionSacredInfo.m_Union_sacred_EXP.value = 0;
                    ResourceManager.Instance.AddTaskLoad(bosslvlup, GetBossLvlupCallBack);
                }
                
                if (!refresh)
                {
                    // A full refresh snaps the bar straight to the new ratio. On a feed refresh
                    // the bar is left alone, so Update can move it after the delay. Example: exp
                    // 300 of 1200 gives 0.25.
                    UnionSacredInfo.m_Union_sacred_EXP.value = (float)UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp / data.m_exp;
                }
                
                // slideValue is the target Update moves the bar to. The yellow bar always shows
                // the new ratio at once, so the gap between the two bars is the gained share. A
                // zero m_exp in the table would give infinity or NaN here.
                slideValue = (float)UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp / data.m_exp;
                UnionSacredInfo.m_Union_sacred_EXPYello.value = (float)UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp / data.m_exp;
                // A delayed move is queued only on a feed refresh. A full refresh cancels any
                // pending one.
                isRefresh = refresh;

                CData_AttributeName_Element attr = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionText97");
                if(!attr.GetError())
                {
                    // The table text is formatted with the per-feed item count.
                    UnionSacredInfo.m_Label_SacredFeedDes.text = string.Format(attr.m_Name ,data.m_OneTimeUseItemNum);
                }
                
                // Example: 3 in the bag with a cost of 5 gives red and no red point. 5 with a cost
                // of 5 gives green, shows the point, and loads the feed effect if none exists yet.
                int itemNum = StaticMethod.GetItemNumInBag(data.m_ItemId);
                string itemColor = green;
                if ((itemNum - data.m_OneTimeUseItemNum) < 0)
                {
                    itemColor = red;
                }
                else if(m_FeedEff == null)
	            {
                    // The feed effect is loaded only while m_FeedEff is null, and never in the red
                    // case.
                    ResourceManager.Instance.AddTaskLoad(feedEff, GetFeedEffCallBack);
	            }
                UnionSacredInfo.m_Label_SacredFeedStuffCount.text = itemColor + itemNum + "[-]";
                // The red point shows exactly when the bag holds at least the per-feed cost. This
                // is the same test OnFeed uses before sending the request.
                UnionSacredInfo.m_Sprite_SacredFeedPoint.gameObject.SetActive(!((itemNum - data.m_OneTimeUseItemNum) < 0));
            }

        }
    }

    /// <summary>
    /// Parents the first background effect under the effect holder at the origin with unit scale,
    /// ordered against the ground sprite.
    /// </summary>
    private void GetBgEff1CallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // Reuses the existing instance when the load completes again, so reopening the screen does
        // not stack effects.
        if (m_bgEff1 == null)
        {
            m_bgEff1 = UnityEngine.Object.Instantiate(obj) as GameObject;
        }

        if (m_bgEff1)
        {
            m_bgEff1.SetActive(true);
            m_bgEff1.transform.parent = UnionSacredInfo.m_GameObject_SacredEffect.transform;
            m_bgEff1.transform.localPosition = Vector3.zero;
            m_bgEff1.transform.localScale = Vector3.one;
            ChangeRenderQueue.SetGoBeforeTarget(m_bgEff1, UnionSacredInfo.m_Sprite_SacredGround);
        }
    }

    /// <summary>
    /// Same as the first background effect, for the second one, under the same holder.
    /// </summary>
    private void GetBgEff2CallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        if (m_bgEff2 == null)
        {
            m_bgEff2 = UnityEngine.Object.Instantiate(obj) as GameObject;
        }

        if (m_bgEff2)
        {
            m_bgEff2.SetActive(true);
            m_bgEff2.transform.parent = UnionSacredInfo.m_GameObject_SacredEffect.transform;
            m_bgEff2.transform.localPosition = Vector3.zero;
            m_bgEff2.transform.localScale = Vector3.one;
            ChangeRenderQueue.SetGoBeforeTarget(m_bgEff2, UnionSacredInfo.m_Sprite_SacredGround);
        }
    }

    /// <summary>
    /// Places the boss model under its anchor at the origin, sets up layer and render order, and
    /// starts the idle loop.
    /// </summary>
    private void GetBossCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // Each callback adds a new boss instance. Only the latest is tracked in bossObj and
        // destroyed in DeActive.
        bossObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        bossObj.transform.parent = UnionSacredInfo.m_GameObject_BOSSPos.transform;
        bossObj.transform.parent = UnionSacredInfo.m_GameObject_BOSSPos.transform;
        bossObj.transform.localPosition = Vector3.zero;
        // The model is scaled up 200 times and tilted so the 3D asset displays at UI size. It is
        // moved to the GameUI layer so the UI camera renders it.
        bossObj.transform.localScale = new Vector3(200, 200, 200);

        bossObj.transform.localRotation = Quaternion.Euler(60, 180, 0);
        ChangeRenderQueue.SetGoBeforeTarget(bossObj, UnionSacredInfo.m_Sprite_SacredGround);

        // Looks up the GameUI layer by name and moves the model onto it through
        // ComFunc.ChangeLayer.
        int pLay = LayerMask.NameToLayer("GameUI");
        ComFunc.ChangeLayer(bossObj, false, pLay);

        // The animator is added here, so the model needs no RoleAnimation of its own. Idle loops
        // until a one-shot clip replaces it.
        bossAnim = bossObj.AddComponent<RoleAnimation>();
        bossAnim.PlayOnceAnimation(idle, WrapMode.Loop);
    }

    /// <summary>
    /// Parents the level-up effect under its holder and orders it against the yellow exp ground.
    /// </summary>
    private void GetBossLvlupCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // This instance is kept only in a local, so DeActive does not destroy it. It stays as a
        // child of the level-up holder.
        GameObject LvUpEff = UnityEngine.Object.Instantiate(obj) as GameObject;
        
        if (LvUpEff)
        {
            LvUpEff.SetActive(true);
            LvUpEff.transform.parent = UnionSacredInfo.m_GameObject_sacred_LvUpEffect.transform;
            LvUpEff.transform.localPosition = Vector3.one;
            ChangeRenderQueue.SetGoBeforeTarget(LvUpEff, UnionSacredInfo.m_ground_UnionSacredAddEXPYello);
        }
    }

    /// <summary>
    /// Places the add-exp effect, replacing any previous one.
    /// </summary>
    private void GetBossAddExpCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Clearing first means the null test below always passes, so each load replaces the old
        // effect instead of stacking a second one.
        ClearAddExpEff();

        if(m_AddExpEff == null)
        {
            m_AddExpEff = UnityEngine.Object.Instantiate(obj) as GameObject;
        }

        if (m_AddExpEff)
        {
            m_AddExpEff.SetActive(true);
            m_AddExpEff.transform.parent = UnionSacredInfo.m_GameObject_sacred_LvAddEffect.transform;
            m_AddExpEff.transform.localPosition = Vector3.zero;
            m_AddExpEff.transform.localScale = Vector3.one;
            ChangeRenderQueue.SetGoBeforeTarget(m_AddExpEff, UnionSacredInfo.m_ground_UnionSacredAddEXPYello);
        }
    }

    /// <summary>
    /// Stores the new instance in m_FeedEff. UpdateUIExp checks that field before loading again,
    /// and DeActive destroys it.
    /// </summary>
    private void GetFeedEffCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        
        m_FeedEff = UnityEngine.Object.Instantiate(obj) as GameObject;
        
        if (m_FeedEff)
        {
            m_FeedEff.SetActive(true);
            m_FeedEff.transform.parent = UnionSacredInfo.m_GameObject_sacredfeedstuffEffect.transform;
            m_FeedEff.transform.localPosition = Vector3.one;
            ChangeRenderQueue.SetGoBeforeTarget(m_FeedEff, UnionSacredInfo.m_GameObject_sacredfeedstufficon);
        }
    }

    /// <summary>
    /// Set by ShowSkillUpUI and read later by GetSkillUpCallBack, so the skill effect goes to
    /// whichever row was set last before the load completed.
    /// </summary>
    private GameObject skillLvlupParent;
    private UISprite skillLvlupRend;
    private Transform skillNumObj;

    /// <summary>
    /// Without a stored parent the effect stays at the scene root. Without a stored target no
    /// render order is set.
    /// </summary>
    private void GetSkillUpCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        GameObject SkillLvUpEff = UnityEngine.Object.Instantiate(obj) as GameObject;

        if (SkillLvUpEff)
        {
            SkillLvUpEff.SetActive(true);
            if (skillLvlupParent)
            {
                SkillLvUpEff.transform.parent = skillLvlupParent.transform;
            }
            SkillLvUpEff.transform.localPosition = Vector3.one;
            if (skillLvlupRend)
            {
                ChangeRenderQueue.SetGoBeforeTarget(SkillLvUpEff, skillLvlupRend);
            }
        }
    }

    /// <summary>
    /// Applies a new exp and level. The stored level must be compared before it is overwritten,
    /// because the comparison reads the old value. Example: stored 3 and lvl 4 rebuild the skill
    /// rows for 4, zero the bar and play the level-up effect. A stored level equal to lvl only
    /// queues the bar move.
    /// </summary>
    public void UpdateExp2(uint exp, byte lvl,byte critLevel)
    {
        if (bossAnim != null)
        {
            bossAnim.PlayNormalAnimation(feedAnim, idle);
        }
        bool update = false;
        // Skill rows are rebuilt only when the level actually rises, so newly reached unlock
        // levels take effect.
        if(UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel < lvl)
        {
            update = true;
            UpdateBossSkill(lvl);
        }

        // The shared record is written before UpdateUIExp because that method reads level and exp
        // from it.
        UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel = lvl;
        UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiExp = exp;
        UpdateUIExp(true, update);
        // The add-exp effect is loaded on every call, with or without a level-up.
        ResourceManager.Instance.AddTaskLoad(bossaddexp, GetBossAddExpCallBack);
    }

    /// <summary>
    /// Rebuilds every skill row for guardian level lvl. Old rows are destroyed, one row is made per
    /// skill type, then server levels are applied.
    /// </summary>
    public void UpdateBossSkill(int lvl)
    {
        ClearBossSkillData();

        // GetAll yields groups of entries. Only the first entry enumerated for each m_type is
        // kept.
        var skilldata = CData_UnionSkill.GetInstance().GetAll();

        foreach (var type in skilldata)
        {
            foreach (var left in type.Value)
            {
                if(!m_BossSkillsByLvl.ContainsKey(left.Value.m_type))
                {
                    m_BossSkillsByLvl.Add(left.Value.m_type, left.Value);
                }
            }
        }

        int i = 0;

        // Rows stack 136 units apart from y = 90 at x = -339: row 0 at 90, row 1 at -46, row 2 at
        // -182.
        foreach (var left in m_BossSkillsByLvl)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionSacredSkill, null);
            if (go)
            {
                UI_UnionSacredSkillUI ui = go.GetComponent<UI_UnionSacredSkillUI>();
                go.SetActive(true);
                go.transform.parent = UnionSacredInfo.m_GameObject_skillscrollpanel.transform;
                go.transform.localPosition = new Vector3(-339, -136 * i + 90, 0);
                go.transform.localScale = Vector3.one;

                // Add would throw on a repeated key, but ClearBossSkillData emptied both maps and
                // the source map has unique keys.
                m_SkillObjs.Add(left.Key, go);
                m_SkillBtns.Add(left.Key, ui.m_Button_SacredSkillUp);

                ui.m_Label_SacredSkillProp2.text = string.Empty;
                ui.m_GameObject_SacredSkillProperty.SetActive(true);
                ui.m_Label_SacredSkillProp4.gameObject.SetActive(false);
                ui.m_Lable_Sacredskilllvmax.gameObject.SetActive(false);

                // The row starts from the table level and is locked while the guardian level is
                // below the skill's unlock level. Unlocked skills are overwritten with the
                // server's levels in the loop below.
                UpdateSkillInfo(left.Key, left.Value.m_lv, left.Value.m_sacred_lv, !(lvl >= left.Value.m_sacred_lv));
                i++;
            }
        }

        // Server-known skills are shown unlocked at their stored level. Each key must already have
        // a row, or the indexer in UpdateSkillInfo throws.
        foreach(var left in UnitySystemConf.SystemData.m_UnionSacredInfo.m_BossSkillIfo)
        {
            // The one-argument form passes only the lock flag as obj[0].
            UpdateSkillInfo(left.Key, left.Value,false);
        }
    }

    /// <summary>
    /// Rebuilds the log labels from the shared feed list. Stale clones are destroyed first.
    /// </summary>
    public void UpdateFeedNews()
    {
        // The feed log is sorted by time, newest first, and written back to the shared list.
        // OnFeed relies on index 0 holding the latest time.
        ClearFeedData();
        // Sorting ascending and then reversing gives newest first. List.Sort is not stable, so
        // entries with equal times can come out in any order.
        UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Sort(delegate(GroupBossNews rt1, GroupBossNews rt2)
        {
            return rt1.m_uiTime.CompareTo(rt2.m_uiTime);

        });
        UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Reverse();

        List<GroupBossNews> news = UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews;
        for (int i = 0; i < news.Count;i++)
        {
            GroupBossNews left = news[i];
            // Each entry clones the hidden template, so it must be activated after parenting.
            GameObject go = UnityEngine.GameObject.Instantiate(UnionSacredInfo.m_Label_feedlistText.gameObject) as GameObject;
            go.transform.parent = UnionSacredInfo.m_GameObject_FeedListScroll.transform;
            go.SetActive(true);
            // Entries are placed 215 units apart going down from y = -54. Each one tweens in from
            // 144 units above its final spot.
            go.transform.localPosition = new Vector3(-146, -54 + (-215) * i, 0);
            go.transform.localScale = Vector3.one;
            m_FeedList.Add(go);

            // Example: entry 1 ends at (-146, -269) and tweens from (-146, -125).
            TweenPosition text = go.GetComponent<TweenPosition>();
            if(text)
            {
                text.from = new Vector3(go.transform.localPosition.x, 144 + go.transform.localPosition.y, go.transform.localPosition.z);
                text.to = go.transform.localPosition;
                text.ResetToBeginning();
                text.PlayForward();
            }

            SetDesc(left, go.GetComponent<UILabel>()); 
        }
    }

    /// <summary>
    /// Builds one log line in this order: time, name, crit text if any, exp and contribution, then
    /// one formatted piece per reward item. Items whose data or message fails to load are left out.
    /// </summary>
    public void SetDesc(GroupBossNews bossNews, UILabel lab)
    {
        string item = string.Empty;
        List<ItemAward> items = bossNews.m_rewardItems;
        CData_ShowMessage_Element showMsg = CData_ShowMessage.GetInstance().GetValue_ByID(12009);
        for(int i = 0; i < items.Count; i ++)
        {
            CData_Item_Element itemdata = CData_Item.GetInstance().GetValue_ByItemID((int)items[i].m_uiItemID);
            if(!itemdata.GetError() && !showMsg.GetError() )
            {
                // Each item name is wrapped in its quality color tag and closed with "[-]".
                string color = CTools.Instance().GetColorByQuality(itemdata.m_Quality);

                item += string.Format(showMsg.m_Message, "[" + color + "]" + itemdata.m_ItemName + "[-]", items[i].m_uiNum);



            }
        }

        string crit = string.Empty;
        showMsg = CData_ShowMessage.GetInstance().GetValue_ByID(12007);
        if(!showMsg.GetError())
        {
            // Maps m_ucCrit to the number given to message 12007: 1 gives 2, 2 gives 3, 3 gives
            // 10. Any other positive value keeps 1.
            int num = 1;
            if (bossNews.m_ucCrit > 0)
            {
                switch(bossNews.m_ucCrit)
                {
                    case 1:
                    {
                        num = 2;
                    }
                    break;
                    case 2:
                    {
                        num = 3;
                    }
                    break;
                    case 3:
                    {
                        num = 10;
                    }
                    break;

                }
                // Crit text exists only when m_ucCrit is above 0 and message 12007 loaded.
                // Otherwise the line skips it.
                crit = string.Format(showMsg.m_Message, num);
            }
        }

        // Converts the stored time through GameTimeMgr and prints month-day hour:minute followed
        // by a space.
        string info = GameTimeMgr.Instance.FormatTime(bossNews.m_uiTime).ToString("MM-dd HH:mm") + " ";
        string addexp = string.Empty;
        showMsg = CData_ShowMessage.GetInstance().GetValue_ByID(12008);
        if(!showMsg.GetError())
        {
            // Message 12008 takes the exp gained first and the contribution second.
            addexp = string.Format(showMsg.m_Message, bossNews.m_uiExp, bossNews.m_uiContribution);
        }

        string name = string.Empty;
        showMsg = CData_ShowMessage.GetInstance().GetValue_ByID(12006);
        if(!showMsg.GetError())
        {
            name = string.Format(showMsg.m_Message, CTools.Instance().GetStrTextTrim(bossNews.m_szName));
        }
        // showMsg still holds message 12006 here, the name format, so these calls repeat the name
        // text built above. If that message failed to load, m_Message is read from the error
        // element.
        string last = string.Empty;
        if(string.IsNullOrEmpty(crit))
        {
            last = info + string.Format(showMsg.m_Message, CTools.Instance().GetStrTextTrim(bossNews.m_szName)) + addexp + item;
        }
        else
        {
            last = info + string.Format(showMsg.m_Message, CTools.Instance().GetStrTextTrim(bossNews.m_szName)) + crit + addexp + item;
        }
        
        lab.text = last;
    }

    /// <summary>
    /// Fills one skill row for type at level lvl. obj is either {unlockLevel, locked} or {locked}.
    /// With no rows it returns at once. A type without a row throws from the indexer.
    /// </summary>
    public void UpdateSkillInfo(int type,int lvl, params object[] obj)
    {
        if (m_SkillObjs.Count == 0)
        {
            return;
        }
        GameObject go = m_SkillObjs[type];
        if (go)
        {
            UI_UnionSacredSkillUI ui = go.GetComponent<UI_UnionSacredSkillUI>();
            // A failed lookup skips the current-level part, but the next-level part below still
            // runs.
            CData_UnionSkill_Element data = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
            bool canLvlup = false;
            if (!data.GetError())
            {
                bool islock = true;
                int sacredlvl = 0;
                // Locked rows from the two-argument form also get the unlock text. The
                // one-argument form leaves that label unchanged.
                if (obj.Length > 1)
                {
                    islock = (bool)obj[1];
                    sacredlvl = (int)obj[0];
                    if (islock)
                    {
                        CData_AttributeName_Element attrinstance = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionText100");
                        if(!attrinstance.GetError())
                        {
                            ui.m_Lable_Ssunlocklv.text = string.Format(attrinstance.m_Name, sacredlvl);
                        }
                        
                    }
                }
                else
                {
                    islock = islock = (bool)obj[0];
                }
                ui.m_sprite_Sacredskilllocked.gameObject.SetActive(islock);
                ui.m_Sprite_SacredSkillUpPoint.gameObject.SetActive(false);

                ui.m_Sprite_SacredskillIcon.spriteName = data.m_pic;
                ui.m_Label_SacredskillBuffName.text = data.m_name;
                ui.m_Label_SacredSkillLevelNum.text = lvl.ToString();
                
                
                // Cost comes from item1 when it is set, otherwise from item2. If neither is set,
                // the item id is 0.
                int itemid = 0;
                int itemnum = 0;
                if (data.m_item1_id != 0)
                {
                    itemid = data.m_item1_id;
                    itemnum = data.m_item1_count;
                }
                else if (data.m_item2_id != 0)
                {
                    itemid = data.m_item2_id;
                    itemnum = data.m_item2_count;
                }
                // An item id of 0 is still passed to the bag query when neither cost slot is set.
                int itemExist = StaticMethod.GetItemNumInBag(itemid);
                ui.m_Label_SacredSkillUpStuffNu1.text = itemnum.ToString();
                string itemColor = green;
                if ((itemExist - itemnum) < 0)
                {
                    itemColor = red;
                }

                // Shows the owned count after a slash. Example: a need of 3 with 2 owned gives red
                // "/2".
                ui.m_Label_SacredSkillUpStuffNu2.text = itemColor + "/" + itemExist + "[-]";
                // Every row shares one handler. SkillLevelUp tells rows apart by the clicked
                // button.
                UIEventListener.Get(ui.m_Button_SacredSkillUp).onClick = SkillLevelUp;
                // Levels start at 0, so the top level is the entry count minus one. Example: 5
                // entries make level 4 the maximum.
                bool isLvlMax = lvl == (CData_UnionSkill.GetInstance().GetValue_Bytype(type).Count - 1);
                // Example: level 2 of 5 entries with enough items can level up. Level 4 of 5
                // cannot, whatever the bag holds.
                canLvlup = !isLvlMax && !((itemExist - itemnum) < 0);
                ui.m_Sprite_SacredSkillUpPoint.gameObject.SetActive(canLvlup);

                if(isLvlMax)
                {
                    // At max level the row's button is hidden through m_SkillBtns, which holds the
                    // same button as ui.m_Button_SacredSkillUp.
                    m_SkillBtns[type].gameObject.SetActive(false);
                    ui.m_Lable_Sacredskilllvmax.gameObject.SetActive(true);
                }

                // Only the last nonzero attribute stays on the label, because each pass overwrites
                // the text rather than appending to it.
                for (int i = 0; i < data.m_EnumAttr.Length; i++ )
                {
                    if (data.m_EnumAttr[i] != 0)
                    {
                        string enumName = ((CData_UnionSkill_Element.emAttr)i).ToString().Replace("EA_", string.Empty);

                        ui.m_Label_SacredSkillProp1.text = DataHelper.GetValue_ByIndex_AttributeName(enumName).m_Name + "+" + data.m_EnumAttr[i] + "\n";
                    }
                }
            }
            // lvl now names the next level. When it equals the entry count, the current level is
            // the maximum and the next-level panel is hidden.
            lvl++;
            if (CData_UnionSkill.GetInstance().GetValue_Bytype(type).Count == lvl)
            {
                ui.m_GameObject_SacredSkillProperty.SetActive(false);
                ui.m_Label_SacredSkillProp4.gameObject.SetActive(true);

                return;
            }
            // Fills the next-level attribute label, which UpdateBossSkill cleared. As above, the
            // last nonzero attribute wins.
            CData_UnionSkill_Element next = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
            if (!next.GetError())
            {
                for (int i = 0; i < next.m_EnumAttr.Length; i++)
                {
                    if (next.m_EnumAttr[i] != 0)
                    {
                        string enumName = ((CData_UnionSkill_Element.emAttr)i).ToString().Replace("EA_", string.Empty);

                        ui.m_Label_SacredSkillProp2.text = DataHelper.GetValue_ByIndex_AttributeName(enumName).m_Name + "+" + next.m_EnumAttr[i] + "\n";
                    }
                }
            }
        }

    }

    /// <summary>
    /// Builds green text from every nonzero attribute of the given level and records the row's
    /// effect targets. It then pops the text over the row's next-level label and loads the skill
    /// effect. A type without a row throws from the indexer.
    /// </summary>
    public void ShowSkillUpUI(int type,int lvl)
    {
        CData_UnionSkill_Element data = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
        string skillAttr = string.Empty;
        if (!data.GetError())
        {
            for (int i = 0; i < data.m_EnumAttr.Length; i++)
            {
                if (data.m_EnumAttr[i] != 0)
                {
                    string enumName = ((CData_UnionSkill_Element.emAttr)i).ToString().Replace("EA_", string.Empty);

                    skillAttr += DataHelper.GetValue_ByIndex_AttributeName(enumName).m_Name + "+" + data.m_EnumAttr[i] + "\n";
                }
            }
        }
        GameObject go = m_SkillObjs[type];
        if (go)
        {
            UI_UnionSacredSkillUI ui = go.GetComponent<UI_UnionSacredSkillUI>();
            skillLvlupParent = ui.m_GameObject_SacredSkillLvUpEffect;
            skillLvlupRend = ui.m_GameObject_skillupstufficon;
            skillNumObj = ui.m_Label_SacredSkillProp2.transform;
        }
        // skillLvlupRend keeps its value from an earlier call if this row has no object, so the
        // number popup can use stale targets.
        if (skillLvlupRend)
        {
            UINumber.CreatUINumber(skillNumObj, "[3eff00]" + skillAttr + "[-]", 0);
        }

        ResourceManager.Instance.AddTaskLoad(skillup, GetSkillUpCallBack);

    }

    /// <summary>
    /// Tears the panel down before asking the UI manager to return to the previous link and close
    /// this frame.
    /// </summary>
    private void OnBack(GameObject go)
    {
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }

    /// <summary>
    /// Opens the readme frame with a fixed index.
    /// </summary>
    private void OnHelp(GameObject go)
    {
        int index = 13;
        Mgr.UI.Active(FrameID.FRAME_README, index);
    }

    /// <summary>
    /// Sends a feed request when the bag covers the cost for the stored level. If the record or the
    /// level row is missing, nothing happens.
    /// </summary>
    private void OnFeed(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionSacredInfo == null)
        {
            return;
        }
        CData_UnionSacred_Element data = CData_UnionSacred.GetInstance().GetValue_Bylv(UnitySystemConf.SystemData.m_UnionSacredInfo.m_ucLevel);
        if (!data.GetError())
        {
            int itemExist = StaticMethod.GetItemNumInBag(data.m_ItemId);
            if ((itemExist - data.m_OneTimeUseItemNum) >= 0)
            {
                CSMsgReqFeedGroupBoss msg = new CSMsgReqFeedGroupBoss();
                // Passes the stored m_uiNo back as the last known number.
                msg.m_uiLastNo = UnitySystemConf.SystemData.m_UnionSacredInfo.m_uiNo;
                // Sends the last known feed number and the newest log time. An empty log sends 0,
                // which lets the server decide which entries are new. Nothing is sent unless the
                // bag covers the per-feed cost. Otherwise the item-source screen opens.
                msg.m_uiTime = UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Count == 0 ? 0 : UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews[0].m_uiTime;
                object[] param = new object[] { msg };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS, param);
            }
            else
            {
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, data.m_ItemId);
            }
        }
    }

    private void SkillLevelUp(GameObject go)
    {
        // Finds the skill type whose button was clicked. Rows share a single handler, so the
        // button object is the only way to tell them apart.
        foreach(var pair in m_SkillBtns)
        {
            if(pair.Value.Equals(go))
            {
                if (IsCanLvlUp(pair.Key))
                {
                    CSMsgReqUpGroupBossSkill msg = new CSMsgReqUpGroupBossSkill();
                    msg.m_usSkillType = (ushort)pair.Key;
                    object[] param = new object[] { msg };
                    AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL, param);
                }
            }
        }
    }

    /// <summary>
    /// Prefers the level stored from the server for this type. Otherwise it falls back to the
    /// table's starting level, and an unknown type gives false.
    /// </summary>
    private bool IsCanLvlUp(int type)
    {
        foreach(var left in UnitySystemConf.SystemData.m_UnionSacredInfo.m_BossSkillIfo)
        {
            if(left.Key == type)
            {
                return CheckLvlUp(type, left.Value);
            }
        }

        if(m_BossSkillsByLvl.ContainsKey(type))
        {
            return CheckLvlUp(type, m_BossSkillsByLvl[type].m_lv);
        }

        return false;
    }

    /// <summary>
    /// Checks the cost of the entry at the current level, so a row at level 2 is priced by level
    /// 2's items. Example: a need of 3 with 1 owned opens the item source and returns false.
    /// </summary>
    private bool CheckLvlUp(int type, int lvl)
    {
        CData_UnionSkill_Element data = CData_UnionSkill.GetInstance().GetValue_BytypeAndlv(type, lvl);
        if(!data.GetError())
        {
            int itemid = 0;
            int itemnum = 0;
            if (data.m_item1_id != 0)
            {
                itemid = data.m_item1_id;
                itemnum = data.m_item1_count;
            }
            else if (data.m_item2_id != 0)
            {
                itemid = data.m_item2_id;
                itemnum = data.m_item2_count;
            }
            int itemExist = StaticMethod.GetItemNumInBag(itemid);
            // A shortfall opens the item-source screen as a side effect of the check.
            if ((itemExist - itemnum) < 0)
            {
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, itemid);
            }
            return (itemExist - itemnum) >= 0;
        }
        return false;
    }

    /// <summary>
    /// Shows the crit sprite and restarts its scale and alpha tweens from the start. Both tween
    /// components are expected on the sprite.
    /// </summary>
    public void ShowCrit()
    {
        UnionSacredInfo.m_Sprite_FeedCrit.gameObject.SetActive(true);
        TweenScale scale = UnionSacredInfo.m_Sprite_FeedCrit.GetComponent<TweenScale>();
        scale.ResetToBeginning();
        scale.PlayForward();
        TweenAlpha alpha = UnionSacredInfo.m_Sprite_FeedCrit.GetComponent<TweenAlpha>();
        alpha.ResetToBeginning();
        alpha.PlayForward();
    }

    /// <summary>
    /// Plays a random tip and boss animation on tap. The same rand value drives both choices, so
    /// each tip text comes with a fixed clip.
    /// </summary>
    private void OnClickBoss(GameObject go)
    {
        TweenScale text = UnionSacredInfo.m_Sprite_ClickTips.GetComponent<TweenScale>();
        // A click is ignored while the previous tip's tween is still running.
        if(text.isActiveAndEnabled)
        {
            return;
        }
        // Random.Range with int bounds excludes the upper bound, so rand is 1 to 5. Each value
        // picks both a tip text key and a matching animation.
        int rand = UnityEngine.Random.Range(1, 6);
        CData_AttributeName_Element attr = CData_AttributeName.GetInstance().GetValue_ByIndex(talk + rand);
        if(!attr.GetError())
        {
            UnionSacredInfo.m_Sprite_ClickTips.gameObject.SetActive(true);
            if (text)
            {
                text.ResetToBeginning();
                text.PlayForward();
            }
            UnionSacredInfo.m_Label_ClickTips.text = attr.m_Name;
        }

        // Maps rand to a clip: 1 attack1, 2 attack3, 3 attack, 4 run, 5 attack5. Each clip returns
        // to idle afterwards.
        string action = "attack1";
        switch(rand)
        {
            case 1:
            {
                action = "attack1";
            }
            break;
            case 2:
            {
                action = "attack3";
            }
            break;
            case 3:
            {
                action = "attack";
            }
            break;
            case 4:
            {
                action = "run";
            }
            break;
            case 5:
            {
                action = "attack5";
            }
            break;
        }
        bossAnim.PlayNormalAnimation(action, idle);
    }

    /// <summary>
    /// Opens the separate feed-list frame with no argument.
    /// </summary>
    private void OnFeedList(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_FEEDLIST, null);
    }
    #endregion
}
