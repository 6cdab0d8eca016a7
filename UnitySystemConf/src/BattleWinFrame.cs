/*
 * The victory screen after a won stage: it reveals stars, experience bars and rewards on a timer,
 * then routes the player to the next scene. ActiveComplete calls Create, which on first build
 * loads the stage config for the current pass id and binds the three buttons. Create also resets
 * every widget through InitFrameUI, then starts the Show coroutine after invokeTime. Show hands
 * off to ShowPoint (Castle, Activity18) or ShowPass (other types); each ends by showing the Next
 * and Main City buttons. Update animates the bars stored in m_bar. GoNext loads a scene chosen by
 * the stage type, and OnSwitchComplete opens that type's follow-up frame once loading ends;
 * DeInitView empties the dictionaries and destroys the effect objects this panel holds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

internal class BattleWinFrame : UIBasePanel
{
    /// <summary>
    /// Fetched in Create from Script.m_Offset; holds the star sprites, condition labels and reward
    /// widgets used by the reveal steps.
    /// </summary>
    public BattleWinScript battleWinOffsetScript;
    public BattleWinHeroHeadScript heroHeadScript;
    /// <summary>
    /// Config row for the current pass id, read in Create and read again in GoNext; every
    /// stage-type branch here switches on its m_EctypeDifficulty.
    /// </summary>
    CData_EctypeCfg_Element m_cfgElement = null;
    /// <summary>
    /// Read by InitPos together with the Activity18 check to decide whether the list groups are
    /// shifted left, shifted right or left alone.
    /// </summary>
    bool bLeftOff = false;
    /// <summary>
    /// When true and m_getHeroId is nonzero, both reveal coroutines end by opening the get-hero
    /// frame and then clear this flag; it also stops the level-up panel in WinSurfaceDropItem.
    /// </summary>
    public bool m_beShowGetHero;

    public BattleWinFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)                                 
    {
        bHistory = false;
    }

    /// <summary>
    /// Calls GetComponent on every access and yields null while FrameObj is missing, so
    /// SetScreenAdapt checks it before use.
    /// </summary>
    UI_EctypeResultWinUI Script
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_EctypeResultWinUI>() : null; }
    }

    /// <summary>
    /// Set from outside before the reveal: ShowPass plays this many star animations, adds the flash
    /// effect at exactly 3, and playKeepEff places one hold effect per star.
    /// </summary>
    public int StarLevel { get; set; }

    /// <summary>
    /// Create runs before base.ActiveComplete, so the widgets are looked up and reset before the
    /// base class finishes activation.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        if (m_beShowGetHero == false)
        {
            // Zeroing the id keeps an id left over from an earlier showing from opening the
            // get-hero frame when the flag is off.
            m_getHeroId = 0;
        }

        // A positive id starts that tutorial now, and WinSurfaceDropItem later returns before
        // opening the level-up panel while it stays positive.
        bGuideId = CTutorial.BattleCanGuide();
        if (bGuideId > 0)
        {
            CTutorial.Begin(bGuideId);
        }

    }

    public void Create()    
    {
        // BeCreate comes from the base panel; while it is set, a repeat activation reuses the
        // built UI and does not start a second Show coroutine.
        if (!BeCreate)    
        {
            m_cfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)Mgr.Prop.WorldMap.PassID);
            // Both helper scripts must be assigned before InitFrameUI, which reads
            // battleWinOffsetScript for the stars and conditions.
            battleWinOffsetScript = Script.m_Offset.GetComponent<BattleWinScript>();
            heroHeadScript = Script.m_HeroHead.GetComponent<BattleWinHeroHeadScript>();

            // InitFrameUI hides the stars, buttons, reward group and head template that Show
            // reveals later, so it has to run before the coroutine starts.
            InitFrameUI();          
            // The coroutine runs on Mgr.Instance; the wait of invokeTime (0.01 s) puts the first
            // reveal step after this frame's setup.
            Mgr.Instance.StartCoroutine(Show(invokeTime)); 

            UIEventListener.Get(Script.m_ButtoneNext).onClick = GoNext;
            UIEventListener.Get(Script.m_Button_GoBackCityMain).onClick = GotoMainCity;
            UIEventListener.Get(Script.m_Button_BattleData).onClick = ClickBattleData;
            SetScreenAdapt();
        }
    }
       
     /// <summary>
     /// Waits in seconds: [0] before the stars in ShowPass, [1] before the experience bars, [2]
     /// before the reward icons, [3] before the get-hero panel.
     /// </summary>
     float[] m_showTime = new float[4] { 1.4f, 0.6f, 1.0f, 1.0f };
    bool bInitScreenAdapt = false;
     /// <summary>
     /// Two effect slots; DeInitView destroys any object in them and sets each back to null.
     /// </summary>
     GameObject[] m_effect = new GameObject[2];
    /// <summary>
    /// Bars keyed by hero id, with the account bar under MainHeroID; Update ticks each one, and
    /// Dictionary.Add throws on a key already present, so DeInitView clears it between showings.
    /// </summary>
    Dictionary<int, HeroBarBase> m_bar = new Dictionary<int, HeroBarBase>();
    /// <summary>
    /// Fixed stage rewards, currency type to amount, filled in WinSurfaceDropItem and drawn as
    /// icons in enumeration order.
    /// </summary>
    Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();
    /// <summary>
    /// Hunter-stage rewards, currency type to amount, drawn after the fixed rewards and sharing the
    /// same running icon index.
    /// </summary>
    Dictionary<int, int> m_HunterRewardDic = new Dictionary<int, int>();
    float invokeTime = 0.01f;
     string m_winEffectName = "common_ui_VictoryWings";
     string m_star3EffectName = "common_ui_BattleWin_3StarFlash";
    string m_Effect2 = "common_ui_shengji_02";
     /// <summary>
     /// Effect objects made by the Create*Effect callbacks; DeInitView destroys and clears them.
     /// </summary>
     List<GameObject> m_cacheObj = new List<GameObject>();
     public int m_getHeroId;
     /// <summary>
     /// The Main City button's local position before any adapt delta, captured on the first
     /// SetScreenAdapt call.
     /// </summary>
     Vector3 m_Button_GoBackCityMainVec3;
    public int bGuideId = -1;

                  /// <summary>
                  /// Returns early when the adapter does not use full screen but does use camera
                  /// FOV. Otherwise it offsets the Main City button by the adapter's deltas from
                  /// its first-seen position, so calling it again does not stack the shift.
                  /// Example: base x 300 with delta 40 gives 340 on every call, never 380.
                  /// </summary>
                  public override void SetScreenAdapt()
                  {
                    if(  Script == null ){return ;}
                    ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
                     if (adapt.m_bUseFullScreen == false && adapt.m_bUseCameraFov == true)
                     {
                        return;
                     }
                
                     if (bInitScreenAdapt == false)
                     {
                        bInitScreenAdapt = true;  
                        // Only the first call records the position; later calls must start from
                        // this saved base, not from the already shifted one.
                        m_Button_GoBackCityMainVec3  = Script.m_Button_GoBackCityMain.transform.localPosition ;
                     }
                     
                       
                     ////过关界面
                     float x = m_Button_GoBackCityMainVec3.x + adapt.m_fAdaptDeltaX ;
                     float y = m_Button_GoBackCityMainVec3.y + adapt.m_fAdaptDeltaY;
                     float z = m_Button_GoBackCityMainVec3.z ; 
                     Script.m_Button_GoBackCityMain.transform.localPosition = new Vector3(x,y,z);
                                                  
                  }

    /// <summary>
    /// Runs every frame: the base update first, then each registered bar, then the hunter bar's
    /// stepwise fill.
    /// </summary>
    public override void Update()
    {
        base.Update();
        foreach (HeroBarBase bar in m_bar.Values)
        {
            bar.Update();
        }
        UpdateHunterExp();
    }

     /// <summary>
     /// Castle and Activity18 go to ShowPoint, which has no stars or hero model; Flag and all other
     /// types fall through to ShowPass.
     /// </summary>
     IEnumerator Show(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.Castle:
            case EctypeType.Activity18:
                Mgr.Instance.StartCoroutine(ShowPoint()); 
                break;
            case EctypeType.Flag:
            default:
                Mgr.Instance.StartCoroutine(ShowPass());
                break;
       }
    }

    /// <summary>
    /// Indices of 3 and above and missing sprites are ignored. The star is shown, all its tweens
    /// are enabled, and the callback for index i is hooked on the tween with the longest duration,
    /// so the hit effect plays when the star's slowest animation ends. Example: tweens of 0.3 s and
    /// 0.5 s hook the 0.5 s one; with only zero-length tweens none is chosen and no callback is
    /// set.
    /// </summary>
    void performStarEffect(int i)
    {
        float maxAni = 0f;

        if (i >= 3)	return;

        UISprite star = battleWinOffsetScript.Sprite_Star[i]; 

        if (star == null)	return;

		star.gameObject.SetActive(true);

		UITweener maxTween = null;
		foreach (UITweener tween in star.GetComponents<UITweener> ())
		{
			tween.enabled = true;
			if (tween.duration > maxAni) {
				maxTween = tween;
				maxAni = tween.duration;
			}
		}

		//判断动画结束callback
		if (maxTween != null) {
			// Index 0, 1 and 2 map to onStarActionFinished1, 2 and 3, which call playHitEff with
			// the same index.
			if (i == 0) {
				maxTween.SetOnFinished (new EventDelegate.Callback (onStarActionFinished1));

			} else if (i == 1) {
                maxTween.SetOnFinished(new EventDelegate.Callback(onStarActionFinished2));

			} else if (i == 2) {
                maxTween.SetOnFinished(new EventDelegate.Callback(onStarActionFinished3));
			}
		}
    }

    /// <summary>
    /// Public for outside access but hidden in the Unity inspector; loaded in ShowPass and passed
    /// to PlayEffStart.
    /// </summary>
    [HideInInspector]
    public  string _keepStarStartEffectName = "common_ui_zhandoujieshu";
    /// <summary>
    /// Loaded once StarLevel stars have played; CreateKeepEff places one copy on each earned star.
    /// </summary>
    [HideInInspector]
    public  string _keepStarHoldEffectName = "common_ui_zhandoujieshu_02";
    string m_effHitExpo = "common_ui_zhandoujieshu_03";
    string m_effGunFire = "common_ui_zhandoujieshu_GunFire";
    /// <summary>
    /// One slot per star, filled by playKeepEff and destroyed by ClearEffect.
    /// </summary>
    GameObject[] m_effHold = new GameObject[3];
    /// <summary>
    /// The reveal for Castle and Activity18: after m_showTime[1] the account and hero bars appear,
    /// after m_showTime[2] the reward icons, then the optional get-hero panel, and last the two
    /// exit buttons.
    /// </summary>
    IEnumerator ShowPoint()
    {
        yield return new WaitForSeconds(m_showTime[1]);
        WinSurfaceExperienceBar();
        yield return new WaitForSeconds(m_showTime[2]);
        WinSurfaceDropItem();

        if (m_beShowGetHero == true && m_getHeroId != 0)
        {
            yield return new WaitForSeconds(m_showTime[3]);
            HeroGetInfo param = new HeroGetInfo();
            param.m_nHeroID = m_getHeroId;
            param.m_bIsNewHero = false;
            // The panel opens with the won hero's id and is marked not new; the flag is cleared
            // after it opens, so the panel opens once per showing.
            Mgr.UI.Active(FrameID.FRAME_GETHERO,param,true);
            m_beShowGetHero = false;
        }
        Script.m_ButtoneNext.SetActive(true);
        Script.m_Button_GoBackCityMain.SetActive(true);
    }  
    
    
    
     /// <summary>
     /// Load callback for the main hero prefab: the elite-achieve panel builds the animated model
     /// under this frame's m_HeroPos child, with star 0 and the listed scale and clip names passed
     /// as they stand.
     /// </summary>
     void CreateModel(UnityEngine.Object obj)
    {
        Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).CreatHeroAnimationModel(obj, Script.gameObject.transform.FindChild("m_HeroPos"), this.battleWinOffsetScript.Sprite_Star[0].gameObject, 1.65f, "ectype_clear", "ectype_clear_idle");
    }
     /// <summary>
     /// The reveal for all other types. The model and effect loads are queued at once and arrive
     /// through their callbacks whenever loading ends, independent of the waits below. Example with
     /// StarLevel 3: stars start at 1.4 s, 0.2 s apart, the hold effect is queued 0.6 s after the
     /// loop (2.6 s), bars follow 0.6 s later, rewards 1.0 s after that, and the get-hero panel 1.0
     /// s later.
     /// </summary>
     IEnumerator ShowPass()
    {
         string tempName = Data_HeroProperty.MainHeroName;
        Game.ResourceManager.Instance.TryGetResObj(tempName, CreateModel, null, true, true,
                                                       ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        Game.ResourceManager.Instance.AddTaskLoad(m_Effect2,new System.Action<UnityEngine.Object>(CreateEffect2));
        Game.ResourceManager.Instance.AddTaskLoad(_keepStarStartEffectName,new System.Action<UnityEngine.Object>(CreateStarStartEffect));
		// Condition labels are filled right away, while the stars are still hidden.
		WinSurfacePassHead();     
	    Game.ResourceManager.Instance.AddTaskLoad(m_winEffectName,new System.Action<UnityEngine.Object>(CreateWinEffect));                                           
        yield return new WaitForSeconds(m_showTime[0]);
        // Each star is started 0.2 s after the last; its hit effect comes later, from its own
        // tween's finish callback.
        for (int i = 0; i < StarLevel; i++)
        {
            performStarEffect(i);
            yield return new WaitForSeconds(0.2f);
        }

        yield return new WaitForSeconds(0.6f);
        // The flash effect is reserved for a full three-star result.
        if (StarLevel == 3)
        {
            Game.ResourceManager.Instance.AddTaskLoad(m_star3EffectName, new System.Action<UnityEngine.Object>(CreaateStar3Effect));
        }
        
        Game.ResourceManager.Instance.AddTaskLoad(_keepStarHoldEffectName,new System.Action<UnityEngine.Object>(CreateKeepEff));

        yield return new WaitForSeconds(m_showTime[1]);
        ////玩家属性条
        if (m_cfgElement.m_EctypeDifficulty == (int)EctypeType.Activity21)
        {
            // Hunter stages (Activity21) show the hunter level bar and plain hero heads instead of
            // the account and hero experience bars.
            WinHunterExperienceBar();
        }
        else
        {
            WinSurfaceExperienceBar();
        }
        yield return new WaitForSeconds(m_showTime[2]);
        WinSurfaceDropItem();

        // Same get-hero step as in ShowPoint: it runs only when a hero id was set and the flag is
        // still on.
        if (m_beShowGetHero == true && m_getHeroId != 0)
        {
            yield return new WaitForSeconds(m_showTime[3]);
            HeroGetInfo param = new HeroGetInfo();
            param.m_nHeroID = m_getHeroId;
            param.m_bIsNewHero = false;
            Mgr.UI.Active(FrameID.FRAME_GETHERO, param, true);
            m_beShowGetHero = false;
        }
        Script.m_ButtoneNext.SetActive(true);
        Script.m_Button_GoBackCityMain.SetActive(true);
    }
     
     /// <summary>
     /// Uses StarLevel as it is when the load finishes, giving one hold effect per earned star.
     /// </summary>
     void CreateKeepEff(Object obj)
     {
		//附加星星背景效果
		playKeepEff(StarLevel,obj);
     }
                     
      /// <summary>
      /// Load callback for the star start effect, queued at the beginning of ShowPass.
      /// </summary>
      void CreateStarStartEffect(Object obj)
     {
                PlayEffStart(obj);	//星际启动效果 
     }
     
	void WinSurfacePointHead()
    {
    }
    
  
    /// <summary>
    /// Ensures the head template has a BattleWinHeroHeadScript and copies the frame's widget
    /// references onto it, so heads cloned from m_HeroHead carry a filled component.
    /// </summary>
    private  void InitHead()
    {
        BattleWinHeroHeadScript comp = Script.m_HeroHead.GetComponent<BattleWinHeroHeadScript>();
        if (comp == null)
        {
            comp = Script.m_HeroHead.AddComponent<BattleWinHeroHeadScript>();
        }

		comp.m_ExpGroup = Script.m_ExpGroup;
		comp.m_HeroDead = Script.m_HeroDead;
		comp.m_HeroExp = Script.m_HeroExp;
		comp.m_HeroHP = Script.m_HeroHP;
		comp.m_HPGroup = Script.m_HPGroup;
		comp.m_Label_HeroExp = Script.m_Label_HeroExp;
		comp.m_Label_HeroHP = Script.m_Label_HeroHP;
		comp.m_Label_HeroLv = Script.m_Label_HeroLv;
		comp.m_Sprite_Head = Script.m_Sprite_Head;
		comp.m_Sprite_HeadQuality = Script.m_Sprite_HeadQuality;
		comp.m_Sprite_HeroStarLV = Script.m_Sprite_HeroStarLV;
		comp.m_LvUpText = Script.m_Label_LvupText;
		comp.m_Label_HeroExpMax = Script.m_Label_HeroExpMax;
    }

     /// <summary>
     /// PVP and Activity18 hide the extra star backgrounds, the star offset group, the hero
     /// experience bar and its labels; all other types show them. Each write happens only when the
     /// current state differs from the wanted one.
     /// </summary>
     void InitBloodView()
    {
        bool hideStarAndExp = m_cfgElement.m_EctypeDifficulty == (int)EctypeType.PVP || m_cfgElement.m_EctypeDifficulty == (int)EctypeType.Activity18;
        if (Script.m_Sprite_starBG3.enabled == hideStarAndExp)
        {
            Script.m_Sprite_starBG3.enabled = !hideStarAndExp;
        }
        if (Script.m_Sprite_starBG4.enabled == hideStarAndExp)
        {
            Script.m_Sprite_starBG4.enabled = !hideStarAndExp;
        }
        if (Script.m_Sprite_starBG5.enabled == hideStarAndExp)
        {
            Script.m_Sprite_starBG5.enabled = !hideStarAndExp;
        }
        if (Script.m_Offset.activeSelf == hideStarAndExp)
        {
            Script.m_Offset.SetActive(!hideStarAndExp);
        }
        if (Script.m_HeroExp.gameObject.activeSelf == hideStarAndExp)
        {
            Script.m_HeroExp.gameObject.SetActive(!hideStarAndExp);
        }
        if (Script.m_Label_EXP1.enabled == hideStarAndExp)
        {
            Script.m_Label_EXP1.enabled = !hideStarAndExp;
        }
        if (Script.m_Label_HeroExp.enabled == hideStarAndExp)
        {
            Script.m_Label_HeroExp.enabled = !hideStarAndExp;
        }
    }
     /// <summary>
     /// Activity18 moves the hero list, item list, head background and wing effect 135 units left
     /// unless bLeftOff is already set; other types move them 135 right only when bLeftOff is set.
     /// Example: an Activity18 stage with bLeftOff false moves x 0 to -135.
     /// </summary>
     void InitPos()
     {
         bool isBlood = m_cfgElement.m_EctypeDifficulty == (int)EctypeType.Activity18;
         Vector3 offset = Vector3.zero;
         if (isBlood && bLeftOff == false)
         {
             offset = new Vector3(-135, 0, 0);
         }
         else if(isBlood == false && bLeftOff == true)
         {
             offset = new Vector3(135, 0, 0);
         }
         if (offset != Vector3.zero)
         {
             Script.m_HeroList.transform.localPosition += offset;
             Script.m_ItemList.transform.localPosition += offset;
             Script.m_WinHeadBG.transform.localPosition += offset;
             Script.m_Eff_VictoryWing.transform.localPosition += offset;
         }

     }

     /// <summary>
     /// Shows one label per condition index in the stage config with that condition's description;
     /// empty label slots are skipped, and the label array must be at least as long as the config's
     /// condition list.
     /// </summary>
     void WinSurfacePassHead()
    {
        for (int i = 0; i < m_cfgElement.m_Condition.Length; i++)
        {
			if (battleWinOffsetScript.Condition [i] == null) 
			{
				continue;
			}
			battleWinOffsetScript.Condition [i].gameObject.SetActive (true);
			CData_EctypeCondition_Element condition = CData_EctypeCondition.GetInstance ().GetValue_ByConditionIndex (m_cfgElement.m_Condition [i]);
			battleWinOffsetScript.Condition [i].text = condition.m_ConditionDescript;
        }

    }
    
    /// <summary>
    /// Shows the reward group and registers the account bar under MainHeroID. It then clones the
    /// head template once for each fielded hero other than the main hero, with an HP bar on
    /// Activity18 or an experience bar otherwise. The template is hidden when done.
    /// </summary>
    void WinSurfaceExperienceBar()
    {
        battleWinOffsetScript.RewardObj.SetActive(true);
        BattleWinHeroBar playerBar = new BattleWinHeroBar();
        Receive_ChangeData player = ChangeData.getPlayerData();
        playerBar.Init(player, Script.m_AccountExp, Script.m_Label_EXP, Script.m_AccountExp2, battleWinOffsetScript.Label_AccountLv, battleWinOffsetScript.Label_EXPPercent);
        m_bar.Add(Data_HeroProperty.MainHeroID, playerBar);
        battleWinOffsetScript.Label_AccountExp.text = "+" + player.m_iChangeNum;
        // The gain label shows "+N" and is hidden when the account gained nothing.
        battleWinOffsetScript.Label_AccountExp.gameObject.SetActive(player.m_iChangeNum != 0);
        //玩家头像
                
        Script.m_HeroHead.SetActive(true);
        GameObject HeroHead = Script.m_HeroHead;
        List<SystemGlobal.stBattleHero> battleHeroList = SystemGlobal.GetInstance().m_BattleHero;
        // When the stage has a companion hero, or is a tutorial battle whose heroes the player may
        // not have yet, heroes from m_comBattleHero, and heroes missing from m_heroInfos, are
        // dropped first. This keeps later m_heroInfos lookups from failing on them.
        if (m_cfgElement.m_ComHeroID != 0 || SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            List<SystemGlobal.stBattleHero> list = new List<SystemGlobal.stBattleHero>();
            foreach (SystemGlobal.stBattleHero avtar in battleHeroList)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(avtar.nHeroId) == true &&  SystemGlobal.GetInstance().m_comBattleHero.Contains(avtar.nHeroId) == false)
                {
                    list.Add(avtar);
                }
            }
            battleHeroList = list;
        }

        // Only the first Count minus bench-size entries get heads. Example: 5 listed with 2 on the
        // bench leaves entries 0 to 2.
        int position = (battleHeroList.Count - SystemGlobal.s_PvpBenchHeros.Count);

        // The x step counts down from position - 2 and falls only for heads that are drawn.
        // Example: position 4 with the main hero first gives offsets of 0.8, 0.4 and 0 world
        // units.
        int heroIndex = position - 2;
        for (int i = 0; i < position; i++)
        {
           int heroID = battleHeroList[i].nHeroId;
            if (heroID == Data_HeroProperty.MainHeroID)
            {
                continue;
            }
            
            // The position is in world space, 0.4 units per step from the template, and is set
            // before the clone is reparented under m_HeroList.
            GameObject go = (GameObject)Object.Instantiate(HeroHead, HeroHead.transform.position + new Vector3(heroIndex * 0.4f, 0, 0), Quaternion.identity);
            go.SetActive(true);
            go.transform.parent = Script.m_HeroList.transform;
            go.transform.localScale = Vector3.one;
            BattleWinHeroHeadScript scrpit = go.GetComponent<BattleWinHeroHeadScript>();
            CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroID);
            // On Activity18 the head shows HP in place of experience; each group is toggled only
            // when its state differs.
            bool isBlood = m_cfgElement.m_EctypeDifficulty == (int)EctypeType.Activity18;
            if (scrpit.m_ExpGroup.activeSelf == isBlood)
            {
                scrpit.m_ExpGroup.SetActive(!isBlood);
            }
            if (scrpit.m_HPGroup.activeSelf != isBlood)
            {
                scrpit.m_HPGroup.SetActive(isBlood);
            }

            //设置血量
            if (isBlood == true)
            {
                float MaxHP = Class_HeroProperty.MaxHP(heroID);
                // The hurt value is taken as parts of 1000. Example: 250 gives 0.75, shown as
                // "75%"; values above 1 are capped to 1, and 0 or less shows the dead marker with
                // no HP group.
                float percent = 1f - UnitySystemConf.SystemData.m_heroInfos[heroID].m_uiBossTowerHurtHP / 1000f;
                if (percent > 0)
                {
                    if (scrpit.m_HeroDead.activeSelf)
                    {
                        scrpit.m_HeroDead.SetActive(false);
                    }
                    if (percent > 1f)
                    {
                        percent = 1f;
                    }
                    scrpit.m_HeroHP.value = percent;
                    scrpit.m_Label_HeroHP.text = (int)(percent * 100) + "%";
                }
                else
                {
                    if (scrpit.m_HPGroup.activeSelf)
                    {
                        scrpit.m_HPGroup.SetActive(false);
                    }
                    if (scrpit.m_HeroDead.activeSelf == false)
                    {
                        scrpit.m_HeroDead.SetActive(true);
                    }
                }
            }
            
            // Each hero's bar is fed that hero's change data and stored under its id for Update to
            // animate.
            Receive_ChangeData data = ChangeData.getHeroData(hero.m_ID);
            BattleWinHeroBar bar = new BattleWinHeroBar();
            bar.Init(data, scrpit.m_HeroExp, null, null, scrpit.m_Label_HeroLv, scrpit.m_Sprite_Head);
            m_bar.Add(heroID, bar);
            scrpit.m_Sprite_Head.spriteName = hero.m_HeadPic;
            // The star sprite index is the hero stage minus one, e.g. stage 3 uses
            // battleUI_star_2.
            scrpit.m_Sprite_HeroStarLV.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[hero.m_ID].m_heroStage - 1);
            scrpit.m_Sprite_HeadQuality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[hero.m_ID].m_heroQuality);

            scrpit.m_Label_HeroExp.text = "+" + data.m_iChangeNum;
            scrpit.m_Label_HeroExp.gameObject.SetActive(data.m_iChangeNum != 0);
            // With no experience gained the "+N" label is hidden and the max label shown in its
            // place.
            scrpit.m_Label_HeroExpMax.gameObject.SetActive(data.m_iChangeNum == 0);
            // Level-up text shows when the level computed from base experience is lower than the
            // one computed from base plus gain. Example: a gain that moves the level from 9 to 10
            // turns it on.
            int startLv = StaticMethod.GetNowLevelByExp(data.m_uiBaseNum, (int)Receive_ChangeData.enumAT.enum_hero);
            int endLv = StaticMethod.GetNowLevelByExp(data.m_uiBaseNum + data.m_iChangeNum, (int)Receive_ChangeData.enumAT.enum_hero);
            bool bShowLvUp = (startLv < endLv ? true : false);
            if (scrpit.m_LvUpText.gameObject.activeSelf != bShowLvUp)
                scrpit.m_LvUpText.gameObject.SetActive(bShowLvUp);
            heroIndex--;
        }
        HeroHead.SetActive(false);
    }

    /// <summary>
    /// Hero heads for the hunter result: the same fielded-hero filtering, limited to stages with a
    /// companion hero, with no bars registered. Each clone shows the hero's level, has its
    /// experience group and level-up text hidden, and sits at local x -280 + 130 × step, y -100.
    /// Example: step 2 gives x -20.
    /// </summary>
    private void SetBattleHeroInfo()
    {
        GameObject HeroHead = Script.m_HeroHead;
        List<SystemGlobal.stBattleHero> battleHeroList = SystemGlobal.GetInstance().m_BattleHero;
        if (m_cfgElement.m_ComHeroID != 0)
        {
            List<SystemGlobal.stBattleHero> list = new List<SystemGlobal.stBattleHero>();
            foreach (SystemGlobal.stBattleHero avtar in battleHeroList)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(avtar.nHeroId) == true && SystemGlobal.GetInstance().m_comBattleHero.Contains(avtar.nHeroId) == false)
                {
                    list.Add(avtar);
                }
            }
            battleHeroList = list;
        }
        int position = (battleHeroList.Count - SystemGlobal.s_PvpBenchHeros.Count);
        int heroIndex = position - 2;
        for (int i = 0; i < position; i++)
        {
            int heroID = battleHeroList[i].nHeroId;
            if (heroID == Data_HeroProperty.MainHeroID)
            {
                continue;
            }

            GameObject go = (GameObject)Object.Instantiate(HeroHead);
            go.SetActive(true);
            go.transform.parent = Script.m_HeroList.transform;
            go.transform.localPosition = new Vector3(-280f + heroIndex * 130f, -100f, 0f);
            go.transform.localScale = Vector3.one;
            BattleWinHeroHeadScript scrpit = go.GetComponent<BattleWinHeroHeadScript>();
            CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroID);

            scrpit.m_Sprite_Head.spriteName = hero.m_HeadPic;
            scrpit.m_Sprite_HeroStarLV.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[hero.m_ID].m_heroStage - 1);
            scrpit.m_Sprite_HeadQuality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[hero.m_ID].m_heroQuality);
            scrpit.m_Label_HeroLv.text = UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroLevel.ToString();
            scrpit.m_ExpGroup.SetActive(false);
            scrpit.m_LvUpText.gameObject.SetActive(false);
            heroIndex--;
        }

        HeroHead.SetActive(false);

    }
    /// <summary>
    /// Lays out reward icons left to right with one running index: fixed currency rewards first,
    /// then hunter rewards, then battle drops. The gap is 120 units, or 100 when the battle-begin
    /// answer holds five items. Afterwards, unless a hero reward is pending, a pending level-up
    /// opens its panel and may start a tutorial.
    /// </summary>
    void WinSurfaceDropItem()
	{
		int index = 0;
		float itemGap = 120f;
		//如果有新手项物品数量是五个位置，要调整
		if ( SystemGlobal.m_battleAtt.m_BattleBeginWrap != null 
          && SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo.Length == 5)// 新手项物品2015.1.27
		{
			itemGap = 100f;
		}
       // Dictionary.Add throws on a repeated key; the catch logs the message as a warning, and the
       // entries added before the throw still get icons below.
       try
       {
            //奖励固定列表
            if (m_cfgElement.m_CoinReward > 0)
            {
                if (m_cfgElement.m_EctypeDifficulty == (int)EctypeType.Activity18)
                {   //1.5倍金币
                    if (UnitySystemConf.SystemData.m_ucVipLv >= 10)
                    {
                        // On Activity18 a VIP level of 10 or more multiplies coins by 1.5,
                        // truncated: 333 becomes 499.
                        m_GoldDic.Add((int)(MoneyType.coin), (int)(m_cfgElement.m_CoinReward * 1.5));
                    }
                    else
                    {
                        m_GoldDic.Add((int)(MoneyType.coin), m_cfgElement.m_CoinReward);
                    }
                }
                else
                {
                    m_GoldDic.Add((int)(MoneyType.coin), m_cfgElement.m_CoinReward);
                }
            }
            if (m_cfgElement.m_DiamondReward > 0)
            {
                m_GoldDic.Add((int)(MoneyType.diamond), m_cfgElement.m_DiamondReward);
            }
            if (m_cfgElement.m_MedalReward > 0)
            {
                m_GoldDic.Add((int)(MoneyType.medal), m_cfgElement.m_MedalReward);
            }
            if (m_cfgElement.m_BrandReward > 0)
            {
                // Brand is doubled when today's weekday is listed in the friend-copy double
                // activity and that activity's multiple is not 1. The multiple only switches the
                // bonus on; the factor is always 2.
                int weekday = GameUtility.GetInstance().GetWeekDayToday();
                CData_ActiveDouble_Element singleActiveData = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(
                    (int)ActiveDouble_ActiveType.ActiveDouble_ActiveType_FriendCopy);
                bool bTodayIsActive = false;
                if (singleActiveData.GetError() == false)
                {
                    for (int i = 0; i < singleActiveData.m_Week.Length; i++)
                    {
                        bTodayIsActive = bTodayIsActive || (singleActiveData.m_Week[i] == weekday
                                                     && singleActiveData.m_Multiple != 1.0f);
                    }
                }

                int rewardMultiple = bTodayIsActive ? 2 : 1;
                m_GoldDic.Add((int)(MoneyType.brand), m_cfgElement.m_BrandReward * rewardMultiple);
            }
        }
        catch (System.Exception ex)
        {
            ILog.Warn(ex.Message);
        }
        //通关动态添加物品
        foreach (int key in m_GoldDic.Keys)
        {
            int value = m_GoldDic[key];
            SetIconData(index, itemGap, key, value);
            index++;
        }

        if (m_cfgElement.m_EctypeDifficulty == (int)EctypeType.Activity21)//狩猎关卡奖励
        {
            // Each hunter entry for the current pass adds its reward row's diamond, coin and
            // hunter-experience amounts, then draws every entry in m_HunterRewardDic.
            for (int i = 0; i < UnitySystemConf.SystemData.m_HunterEctypeInfo.Count; i++)
            {
                if (UnitySystemConf.SystemData.m_HunterEctypeInfo[i].uiEctypeId == Mgr.Prop.WorldMap.PassID)
                {
                    int rewardIndex = (int)(UnitySystemConf.SystemData.m_HunterEctypeInfo[i].uiRewardIndex);
                    CData_EctypeHunterReward_Element element = CData_EctypeHunterReward.GetInstance().GetValue_ByID(rewardIndex);
                    if (element.GetError() == false)
                    {
                        if (element.m_DiamondReward > 0)
                        {
                            m_HunterRewardDic.Add((int)(MoneyType.diamond), element.m_DiamondReward);
                        }
                        if (element.m_CoinReward > 0)
                        {
                            m_HunterRewardDic.Add((int)(MoneyType.coin), element.m_CoinReward);
                        }
                        if (element.m_HunterExp > 0)
                        {
                            m_HunterRewardDic.Add((int)(MoneyType.HunterExp), element.m_HunterExp);
                        }

                        foreach (int key in m_HunterRewardDic.Keys)
                        {
                            int value = m_HunterRewardDic[key];
                            SetIconData(index, itemGap, key, value);
                            index++;
                        }
                    }
                }
            }
        }
        
        //通关物品掉落 (a tutorial battle has no battle-begin answer, so no drops, as BetterMain.distrDropitems reads it)
		if (SystemGlobal.s_BattleType != BattleType.BaType_PVP && SystemGlobal.m_battleAtt.m_BattleBeginWrap != null)
		{
			AwardItemInfoWrap[] items = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
            for (int i = 0; i < items.Length; i++)
			{
				int itemID = (int)items[i].m_uiItemID;
				int itemNum = (int)items[i].m_uiItemNum;
				SetIconData(index, itemGap, (int)itemID, (int)itemNum);
				index++;
			}
		}

        // A pending hero reward clears the level-up flag, so the level-up panel and its tutorial
        // are skipped this time.
        if (m_beShowGetHero == true && m_getHeroId !=0)
        {
            OpenLevelup.Instance().m_IsLeveUp = false;
        }
        if (OpenLevelup.Instance().m_IsLeveUp)
        {
			Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).SetModelPosZ();
		
            // The star hold effects are hidden, not destroyed, while the level-up panel shows;
            // ClearEffect destroys them later.
            for (int i = 0; i < m_effObjList.Count; i++)
            {
                m_effObjList[i].gameObject.SetActive(false);
            }
            OpenLevelup.Instance().m_IsLeveUp = false;
            // With a battle tutorial running, the level-up flag is consumed but no level-up panel
            // opens.
            if(bGuideId>0 ){return; }            
            LevelupData para;
            para.m_Vc3 = new Vector3(150f, 0, 0);
            Mgr.UI.Active(FrameID.FRFRAME_LEVEUP, para, true);
            int leveId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_LevelUP,
                UnitySystemConf.SystemData.m_ucLevel);
			Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).SetModelPosZ();
			// Once the tutorial condition is met, the level-up panel stays open only when a
			// level-up tutorial id exists at or past the current guide id; otherwise the panel is
			// closed and the method returns before the sounds play.
			if (CTutorial.CheckIsDoneCondition())
            {

                if (leveId > 0)
                {
                    if (leveId >= CTutorial.GetGuideId())
                    {
                        CTutorial.Begin(leveId);
                    }
                    else
                    {
                        Mgr.UI.DeActive(FrameID.FRFRAME_LEVEUP);
                        return;
                    }
                }
                else
                {
                    Mgr.UI.DeActive(FrameID.FRFRAME_LEVEUP);
                    return;
                }
            }
            else
            {
                // Before the condition is met the panel always stays open, and the tutorial starts
                // only for an id at or past the current guide id.
                if (leveId > 0 && leveId >= CTutorial.GetGuideId())
                {
                    CTutorial.Begin(leveId);
                }
            }
            MusicPlayer.StartPlayMusic("Sounds/UI/playerlevelup", false);
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_MAINROLE_LEVELUP);
        }

	}
    
    /// <summary>
    /// Takes a pooled icon under m_ItemGroup at x = index × gap, names it after the item id, and
    /// tweens its scale from 0 to 1 over 0.2 s after a delay of 0.1 s × index, so icons pop in one
    /// after another. Example: index 3 with gap 120 sits at x 360 and starts after 0.3 s.
    /// </summary>
    void SetIconData(int index, float itemGap, int uiItemID, int itemNum)
    {
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, Script.m_ItemGroup);
        obj.transform.localPosition = new Vector3((index) * itemGap, 0f, 0f);
        obj.SetActive(true);
        obj.name = uiItemID.ToString();
        obj.transform.localScale = Vector3.zero;
        UIEquipPro script = obj.AddComponent<UIEquipPro>();

        script.SetItemPro(uiItemID);
        script.ShowNum(itemNum);

        TweenScale ts = obj.AddComponent<TweenScale>();
        ts.from = Vector3.zero;
        ts.to = Vector3.one;
        ts.duration = 0.2f;
        ts.delay = 0.1f * index;
        UIEventListener.Get(obj).onPress = IconPress;
    }
    
    /// <summary>
    /// Pressing shows the tip for the item id stored in the icon's UIEquipPro; releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Next button handler: the scene load starts first, then the panel is deactivated and its view
    /// torn down.
    /// </summary>
    public void GoNext(GameObject go)
    {
        GoNext();
        DeActive();
        DeInitView();
    }
    
    /// <summary>
    /// Turns map auto-load on and the mark animation off, stops the battle music and clears the
    /// link manager. It reads the stage config again, then loads the main city or the current world
    /// map by stage type. PVP, PVPMoreHero, UnionPVPMoreHero, UnionPvpFinal, Castle and the
    /// non-challenge Flag case pass OnSwitchComplete as StartLoadScene's third argument; the other
    /// listed types pass it as the fourth. Unlisted types start no load.
    /// </summary>
    public void GoNext()
    {
        (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).AutoLoad = true;
        (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).PlayMarkAnim = false;
        BetterMain main = BetterMain.s_BattleInst;
        if (main && main.goMusic != null)
        {
            MusicPlayer.DestoryMusic(main.goMusic);
        }
        UILinkMgr.Instance.Clear();
        m_cfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)Mgr.Prop.WorldMap.PassID);
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.PVP:               // PVP pass
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, 
					true, OnSwitchComplete, null);
            break;
            case EctypeType.PVPMoreHero:     // PVPMoreHero pass
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, 
					true, OnSwitchComplete, null);
            break;
            case EctypeType.UnionPVPMoreHero:     // UnionPVP pass
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, 
					true, OnSwitchComplete, null);
            break;
            // Castle keeps the map from auto-loading and goes back to the current world map.
            case EctypeType.Castle:
                (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).AutoLoad = false;
                // A won feast leaves the map: its saved pass id goes to 0.
                if (!Mgr.UI.GetPanel<BattleLoseFrame>(FrameID.BATTLELOSE_FRAME).m_bBloodFail)
                    (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).RemoveBloodParty();
                UISceneLoading.Instance.StartLoadScene("worldmap_" + Mgr.Prop.WorldMap.MapID, 
					true, OnSwitchComplete, null);
            break;
            case EctypeType.Flag:
                CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_cfgElement.m_EctypeID);
                // Ability 3 sends the player to the main city, where OnSwitchComplete reopens the
                // challenge frames; any other Flag stage returns to its world map.
                if (ectypeStoryCfg.m_EctypeAbility == 3)	// 挑战强敌	
                {
					UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, 
						true, null, OnSwitchComplete);
                }
                else
                {
					UISceneLoading.Instance.StartLoadScene("worldmap_" + Mgr.Prop.WorldMap.MapID, 
						true, OnSwitchComplete, null);
                }
                break;
            case EctypeType.Activity14:
            case EctypeType.Activity15:
            case EctypeType.Activity16:
            case EctypeType.Activity17:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
                    true, null, OnSwitchComplete);
                break;
            case EctypeType.Activity18://回到主城		  
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
                    true, null, OnSwitchComplete);
                break;
	        case EctypeType.Activity21:         //通关狩猎
		        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
			        true, null, OnSwitchComplete);
		        break;
            case EctypeType.UnionPvpFinal:     // unionPvpFinal
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
                    true, OnSwitchComplete, null);
                break;
            case EctypeType.Vortex:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
                    true, null, OnSwitchComplete);
                break;
            case EctypeType.NomanLand:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
                    true, null, OnSwitchComplete);
                break;
            default:
            break;
        }   
    }




    /// <summary>
    /// Does nothing for SceneType.none. Otherwise it opens the follow-up frame for the stage type
    /// of the m_cfgElement that GoNext just read, e.g. the PVP rank frame, the hunter home or the
    /// map's surface.
    /// </summary>
    public void OnSwitchComplete(SceneType type)
    {
        if (type == SceneType.none)
        {
            return;
        }
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.PVP:
                Mgr.UI.Active(FrameID.FRAME_PVPRANKACT, false); 
                break;
            case EctypeType.PVPMoreHero:
                Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO);
                break;
            case EctypeType.UnionPVPMoreHero:
                Mgr.UI.Active(FrameID.FRAME_UNITIONPVP);
                break;
            case EctypeType.UnionPvpFinal:
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINAL);
                break;
            case EctypeType.Flag:
                CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_cfgElement.m_EctypeID);
                if (ectypeStoryCfg.m_EctypeAbility == 3)	// 挑战强敌	
                {
					Mgr.UI.Active(FrameID.FRAME_WARENTER);
					Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
                }
                else
                {
                    Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).AutoOpenSurface();
                }
                break;
            case EctypeType.Activity14:
            case EctypeType.Activity15:
            case EctypeType.Activity16:
            case EctypeType.Activity17:
				Mgr.UI.Active(FrameID.FRAME_WARENTER);
				Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
                break;
            case EctypeType.Activity18:
				Mgr.UI.Active(FrameID.FRAME_WARENTER);
				bool bIsNeedPlayAnim = false;
				// The spring-hunting frame gets its own last bIsNeedPlayAnim back, or false when
				// the panel does not exist.
				SpringHunting panel = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
				if (panel != null)
				{
					bIsNeedPlayAnim = panel.bIsNeedPlayAnim;
				}
				Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, bIsNeedPlayAnim);
                break;
	        case EctypeType.Castle:
		        // After Castle, the stage info frame opens only when the lose frame's blood-fail
		        // flag is set, and the flag is cleared here so it fires once.
		        BattleLoseFrame bf = Mgr.UI.GetPanel<BattleLoseFrame>(FrameID.BATTLELOSE_FRAME);
		        if (bf.m_bBloodFail)
		        {
			        bf.m_bBloodFail = false;
			        Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME);
		        }
		        break;
            case EctypeType.Activity21:
		        Mgr.UI.Active(FrameID.FRAME_WARENTER);
                Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, (int)EctypeSingleType.EctypeType_Hunter);
		        break;
            case EctypeType.Vortex:
                Mgr.UI.Active(FrameID.FRAME_VORTEX);
                break;
            case EctypeType.NomanLand:
                Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLAND);
                // The no-man's-land frame is opened before its info request is sent.
                Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).SendGetNomanlandInfoMsg();
                break;
            default:
            break;
        }
    }

    private void ClickBattleData(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BATTLEDATA);
    }
    
    
    /// <summary>
    /// Clears the fight flag, stops battle music, tears down the view before deactivating, and
    /// loads the main city with no completion callback, so no follow-up frame opens.
    /// </summary>
    public void GotoMainCity(GameObject go)
    {
        GameAllEx.isStartFight = false;
        BetterMain main = BetterMain.s_BattleInst;
        if (main && main.goMusic != null)
        {
            MusicPlayer.DestoryMusic(main.goMusic);
        }
        DeInitView();
        DeActive();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName,
            true, null, null);
    }

    /// <summary>
    /// The hero model held by the elite-achieve panel is deleted before the base deactivation.
    /// </summary>
    public override void DeActive()
    {
        Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).DeleteModel();
        base.DeActive();
    }

    /// <summary>
    /// Empties both progress bars and disables every star tween, so stars stay still until
    /// performStarEffect enables them. Conditions, reward group, head template, buttons and hunter
    /// group are hidden and the player name is set. The stage-specific visibility, head references
    /// and positions follow.
    /// </summary>
    private void InitFrameUI()
    {
        Script.m_AccountExp2.value = 0f;
        Script.m_HunterExp.value = 0;
        for (int i = 0; i < battleWinOffsetScript.Sprite_Star.Length; i++)
        {
            UITweener[] tweens = battleWinOffsetScript.Sprite_Star[i].GetComponents<UITweener>();
            foreach (UITweener tween in tweens)
            {
                tween.enabled = false;
            }
            battleWinOffsetScript.Sprite_Star[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < battleWinOffsetScript.Condition.Length; i++)
        {
            if (battleWinOffsetScript.Condition[i] != null)
                battleWinOffsetScript.Condition[i].gameObject.SetActive(false);
        }
        battleWinOffsetScript.RewardObj.SetActive(false);
        Script.m_HeroHead.SetActive(false);
        Script.m_ButtoneNext.SetActive(false);
        Script.m_Button_GoBackCityMain.SetActive(false);
        Script.m_Hunter.SetActive(false);
        Script.m_Label_Name.text = UnitySystemConf.SystemData.m_strName;
        InitBloodView();
        InitHead();
        InitPos();
    }
    
    /// <summary>
    /// Clearing the three dictionaries lets the next showing add the same keys again without
    /// Dictionary.Add throwing. The cached effects and both slots are destroyed, and the change
    /// data is reset. The star hold effects go only while Script is present, and the base teardown
    /// comes last.
    /// </summary>
    public override void DeInitView()
    {
        m_bar.Clear();
        m_GoldDic.Clear();
        m_HunterRewardDic.Clear();
        foreach(GameObject obj in m_cacheObj)
        {
            GameObject.Destroy(obj);
        }
        m_cacheObj.Clear();
        for (int i = 0; i < m_effect.Length; i++)
        {
            if (m_effect[i] != null)
            {
                GameObject.Destroy(m_effect[i]);
            }
            m_effect[i] = null;
        }
        ChangeData.DeInit();
        if (Script)
            ClearEffect();
        base.DeInitView();
    }

    /// <summary>
    /// A failed load (null) is ignored. The wing effect becomes a child of the wing anchor, ordered
    /// before the victory title label, and is kept for DeInitView.
    /// </summary>
    void CreateWinEffect(Object obj)
    {
        if (obj == null)
            return;        
        GameObject effect = NGUITools.AddChild(Script.m_Eff_VictoryWing, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effect, Script.m_Label_VictoryTitle1);
        m_cacheObj.Add(effect);        
    }
    /// <summary>
    /// The three-star flash goes under its own anchor, ordered before the light background, and is
    /// kept for DeInitView.
    /// </summary>
    void CreaateStar3Effect(Object obj)
    {
        if (obj == null)
            return;
        GameObject effect = NGUITools.AddChild(Script.m_Eff_3StarFlash, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effect, Script.m_Sprite_lightBG);
        m_cacheObj.Add(effect);
    }

    void CreateEffect1(Object obj)
    {
        if (obj == null)
            return;
        GameObject effect = NGUITools.AddChild(Script.m_Sprite_lightBG.gameObject, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effect, Script.m_Sprite_lightBG);
        m_cacheObj.Add(effect);
    }
    /// <summary>
    /// Load callback queued in ShowPass; the effect is parented to the light background, ordered
    /// before it, and kept for DeInitView.
    /// </summary>
    void CreateEffect2(Object obj)
    {
        if (obj == null)
            return;
        GameObject effect = NGUITools.AddChild(Script.m_Sprite_lightBG.gameObject, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effect, Script.m_Sprite_lightBG);
        m_cacheObj.Add(effect);
    }

    /// <summary>
    /// Finish callbacks hooked by performStarEffect on each star's longest tween.
    /// </summary>
    public void onStarActionFinished1()
    {
        playHitEff(0);
    }
    public void onStarActionFinished2()
    {
        playHitEff(1);
    }
    public void onStarActionFinished3()
    {
        playHitEff(2);
    }
    /// <summary>
    /// Queues the gun-fire effect; CreateGunFire places it once it is loaded.
    /// </summary>
    public void PlayGunFire()
    {
        Game.ResourceManager.Instance.AddTaskLoad(m_effGunFire, CreateGunFire);
    }
    void CreateGunFire(Object obj) 
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_zhandoujieshu_GunFire failed!");
            return;
        }
        // Spawned at the gun anchor's world position and then parented under it.
        GameObject go = Object.Instantiate(obj, Script.m_GunEffPos.transform.position, Quaternion.identity) as GameObject;
        go.transform.parent = Script.m_GunEffPos.transform;
        ChangeRenderQueue.SetTargetRenderQueue(go, 4801);//4500 特效层 4801分割线
    }

    /// <summary>
    /// Star index for the next hit effect: playHitEff sets it before queueing the load, and
    /// CreateHitEff reads it when the load completes, not when it was requested.
    /// </summary>
    int m_HitEffIdx = 0;
    void CreateHitEff(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_dachengchengjiu failed!");
            return;
        }
        
        // The hit effect spawns on the star's position, becomes its child and keeps unit scale.
        GameObject pos = battleWinOffsetScript.Sprite_Star[m_HitEffIdx].gameObject;
        GameObject go = Object.Instantiate(obj, pos.transform.position, Quaternion.identity) as GameObject;
        go.transform.parent = battleWinOffsetScript.Sprite_Star[m_HitEffIdx].gameObject.transform;
        go.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetTargetRenderQueue(go, 4800);//4500 特效层 4800分割线
    }

    /// <summary>
    /// For a valid star index it records the index, queues the hit effect, and shakes the UI
    /// camera, adding ShakeCamera when missing. The victory-star sound plays for any index.
    /// </summary>
    void playHitEff(int idx)
    {
        if (idx < battleWinOffsetScript.Sprite_Star.Length) {// 星星被击中特效
            m_HitEffIdx = idx;
            Game.ResourceManager.Instance.AddTaskLoad(m_effHitExpo, CreateHitEff);
            if (Mgr.UI.Root.ui_2D_Camera != null)
            {
                ShakeCamera shakeC = Mgr.UI.Root.ui_2D_Camera.GetComponent<ShakeCamera>();
                if (shakeC == null)
                {
                    shakeC = Mgr.UI.Root.ui_2D_Camera.AddComponent<ShakeCamera>();
                }
                shakeC.UICamShake = true;
                shakeC.StartShake(2);
            }
        }
        MusicPlayer.StartPlayMusic("Sounds/UI/victorystar", false);
    }

  
    /// <summary>
    /// The start effect is placed at star 1's position with render queue 5000; it is not parented
    /// or added to any list here.
    /// </summary>
    public void PlayEffStart(Object obj)//触发星型启动效果
    {
        if (obj == null)
        {
            return;
        }
        GameObject star = Object.Instantiate(obj, battleWinOffsetScript.Sprite_Star[1].transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetTargetRenderQueue(star, 5000);
    }
    /// <summary>
    /// Every hold effect spawned by playKeepEff; WinSurfaceDropItem hides them on level-up and
    /// ClearEffect empties the list.
    /// </summary>
    public List<GameObject> m_effObjList = new List<GameObject>();      
    /// <summary>
    /// A null load is ignored. One hold effect is spawned on each of the first starlv stars and
    /// stored both in the list and in that star's m_effHold slot, ordered before the star sprite;
    /// empty star slots are skipped.
    /// </summary>
    public void playKeepEff(int starlv,Object obj)
    {
        if (obj == null)
        {
            return;
        }
        for (int i = 0; i < starlv; i++)
		{
			if( battleWinOffsetScript.Sprite_Star[i] == null)
			{
				continue;
			}
            GameObject pos = battleWinOffsetScript.Sprite_Star[i].gameObject;
            GameObject effHold = Object.Instantiate(obj, pos.transform.position, Quaternion.identity) as GameObject;
            m_effObjList.Add(effHold);
            m_effHold[i] = effHold;
            ChangeRenderQueue.SetGoBeforeTarget(effHold, battleWinOffsetScript.Sprite_Star[i]);
        }
    }
    /// <summary>
    /// Destroys the objects in the three hold slots and empties m_effObjList.
    /// </summary>
    public void ClearEffect()
    {
        for (int i = 0; i < m_effHold.Length; i++)
        {
            if (m_effHold[i] != null)
            {
                GameObject.Destroy(m_effHold[i]);
            }
        }
        m_effObjList.Clear();
    }


    /// <summary>
    /// Target fill of the hunter bar, 0 to 1, set by WinHunterExperienceBar.
    /// </summary>
    float finalValue;
    bool isRefresh = false;
    /// <summary>
    /// Fill added to the hunter bar on each Update while isRefresh is set.
    /// </summary>
    float barPer = 0.1f;
    /// <summary>
    /// While isRefresh is set, each frame adds barPer to the slider until it is no longer below
    /// finalValue, and stops refreshing once the two are equal.
    /// </summary>
    void UpdateHunterExp()
    {
        if (isRefresh)
        {
            if (Script.m_HunterExp.value < finalValue)
            {
                Script.m_HunterExp.value += barPer;
            }
            if (Script.m_HunterExp.value == finalValue)
            {
                isRefresh = false;
            }
        }
    }

    /// <summary>
    /// 狩猎关卡通关相关属性条
    /// </summary>
    void WinHunterExperienceBar()
    {
        int nowExp = 0;
        int nextNeedExp = 0;
        // Marks the hunter home as returning from a win, swaps the reward and head groups for the
        // hunter group, and reads the row for the current hunter level.
        Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME).isWin = true;
        battleWinOffsetScript.RewardObj.SetActive(false);
        Script.m_HeroHead.SetActive(false);
        Script.m_Hunter.SetActive(true);
        int hunterLv = UnitySystemConf.SystemData.m_HunterLv;
        CData_EctypeHunterExp_Element element = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(hunterLv);
        if (element.GetError() == false)
        {
            nowExp = element.m_Exp;
            string strTitle = element.m_Name;
            // When experience passes this level's threshold, the next level's threshold becomes
            // the top of the bar; otherwise nextNeedExp stays 0.
            if (UnitySystemConf.SystemData.m_HunterExp > element.m_Exp)
            {
                hunterLv++;
                element = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(hunterLv);
                if (element.GetError() == false)
                {
                    nextNeedExp = element.m_Exp;
                    if (element.m_Exp > UnitySystemConf.SystemData.m_HunterExp)
                    {
                        // The next level's name is used only while experience is still below that
                        // level's threshold.
                        strTitle = element.m_Name;
                    }
                }
            }
            
            // The fill is progress between the two thresholds. Example: 100 and 200 with 150
            // experience gives 0.5, shown as "50%"; a result of exactly 0 is shown as a full bar.
            finalValue = (float)(UnitySystemConf.SystemData.m_HunterExp - nowExp )/ (float)(nextNeedExp - nowExp);
            if (finalValue == 0)
            {
                finalValue = 1;
            }
            isRefresh = true;
            Script.m_Label_HunterTitleName.text = strTitle;
            // The label shows the stored hunter level, not the incremented local one.
            Script.m_Label_HunterLvNum.text = UnitySystemConf.SystemData.m_HunterLv.ToString();
            Script.m_HunterExp.value = finalValue;
            Script.m_Label_HunterEXP.text = (int)(finalValue * 100) + "%";
        }
        // Hero heads are drawn even when the hunter level row is missing.
        SetBattleHeroInfo();
    }
}
