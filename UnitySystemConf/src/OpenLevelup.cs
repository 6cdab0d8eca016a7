/*
 * Drives the level-up popup panel through a lazily created singleton that receives a LevelupData
 * argument on activation. Once activation completes, it binds its UI and shows the level, fatigue
 * cap and fatigue changes read from the experience table, along with up to two feature unlock
 * slots. Show also loads two effects asynchronously and replays the tween animation. When
 * g_useAndroidAndIos is set, it also sends one-time SDK events at levels 10, 20, 30 and 40. Close
 * destroys those effects, resumes the battle-win or map panel underneath, may open the unlock
 * panel, and deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
using Game;

class OpenLevelup : UIBasePanel
{
    static public OpenLevelup m_OpenLevelup;

    public GameObject m_UI_Levelup;
    public UI_LevelupUI m_LevelupInfo;
    public List<GameObject> mEffectlist = new List<GameObject>();
    public int m_NowLv;
    public bool m_IsLeveUp = false;
    public int m_IsWin;
    public GameObject m_Effect;
    public string m_EffectName;
    public LevelupData m_LevelupData;
    Vector3 vc;

    public OpenLevelup(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers itself as the static instance, so Instance returns this object even when it
        // was constructed elsewhere.
        m_OpenLevelup = this;
        bHistory = false;
    }


    public override void Active(object arg)
    {
        // The argument has to be a LevelupData, since any other type throws on this cast; its
        // position is kept for Show.
        m_LevelupData = (LevelupData)arg;
        vc = m_LevelupData.m_Vc3;

        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat runs before the base completion step, so the panel is bound, filled and shown
        // first.
        Creat();
        base.ActiveComplete();
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }

    static public OpenLevelup Instance()
    {
        if (m_OpenLevelup == null)
        {
            m_OpenLevelup = new OpenLevelup(FrameID.FRFRAME_LEVEUP, Enum_PrefabName.UI_Levelup);
        }
        return m_OpenLevelup;
    }


    public void Creat()
    {
        // A Unity object compares equal to false when unassigned or destroyed, so the UI lookup
        // and share click hook run once per frame object rather than on every activation.
        if (m_UI_Levelup == false)
        {
            m_UI_Levelup = FrameObj;
            m_LevelupInfo = m_UI_Levelup.GetComponent<UI_LevelupUI>();

            UIEventListener.Get(m_LevelupInfo.m_Button_Share).onClick = OnShare;
        }

        //老用户升级是否显示分享在这调用
        CData_ParameterConfig_Element config = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        // If the config row is missing, the share button keeps its current state. Otherwise it
        // shows only when the value parses to nonzero, the level is at least 30 and bIosReview is
        // off; int.Parse throws on a non-numeric value.
        if (!config.GetError())
        {
            m_LevelupInfo.m_Button_Share.SetActive(int.Parse(config.m_Value) != 0 && SystemData.m_ucLevel >= 30 && !InitServerConfig.bIosReview);
        }

        Show();
    }

    private void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30002, (int)SystemData.m_ucLevel, 0);
    }

    public void CreatEff(string Name)
    {
        // The name is stored so the load callback can log it on failure; the instance itself is
        // created later in CreateEffect.
        m_EffectName = Name;
        Game.ResourceManager.Instance.AddTaskLoad(m_EffectName, CreateEffect);
    }

    void CreateEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + m_EffectName + " failed!");
            return;
        }

        // Each loaded effect is recorded in mEffectlist so Close can destroy it, then parented
        // under the level-up sprite at local offset (0, 45, 0).
        m_Effect = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;

        mEffectlist.Add(m_Effect);
        m_Effect.transform.parent = m_LevelupInfo.m_Sprite_Levelup.transform;
        m_Effect.transform.localPosition = new Vector3(0f, 45f, 0f);

        // The effect's draw order is then adjusted relative to the level-up sprite through
        // ChangeRenderQueue.
        if (m_LevelupInfo && m_LevelupInfo.m_Sprite_Levelup)
        {
            ChangeRenderQueue.SetGoBehindTarget(m_Effect, m_LevelupInfo.m_Sprite_Levelup);
        }

    }


    public void Show()
    {
        m_UI_Levelup.gameObject.SetActive(true);
     
        // Moves the panel to the position from LevelupData only when it differs from the current
        // one.
        if (vc != m_UI_Levelup.transform.localPosition)
        {
            m_UI_Levelup.transform.localPosition = vc;
        }
        CreatEff("common_ui_shengji_01");
        CreatEff("common_ui_shengji_02");

        m_NowLv = (int)SystemData.m_ucLevel;

        // Rows for the new level and the one before feed the before and after labels; at level 1
        // the earlier row is looked up for level 0.
        CData_Exp_Element Exp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, m_NowLv);
        CData_Exp_Element OldExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, m_NowLv - 1);

        UIEventListener.Get(m_LevelupInfo.m_Button_Close).onClick = Close;
        m_LevelupInfo.m_Label_LevelNum.text = m_NowLv.ToString();
        m_LevelupInfo.m_Label_LevelNum.transform.FindChild("Label_LevelNumB").GetComponent<UILabel>().text = m_NowLv.ToString();
        m_LevelupInfo.m_Label_Level1.text = (m_NowLv - 1).ToString();
        m_LevelupInfo.m_Label_Level2.text = m_NowLv.ToString();
        // Both fatigue caps are shown with 80 added to the table value, so a table cap of 100
        // displays as 180.
        m_LevelupInfo.m_Label_MaxHplup1.text = (OldExp.m_MaxFatigue + 80).ToString();
        m_LevelupInfo.m_Label_MaxHplup2.text = (Exp.m_MaxFatigue + 80).ToString();
        m_LevelupInfo.m_Label_Hp1.text = SystemData.m_ucFatigue.ToString();
        // The after value adds this level's fatigue prize to current fatigue, so 50 with a prize
        // of 20 shows 70.
        m_LevelupInfo.m_Label_Hp2.text = (SystemData.m_ucFatigue + Exp.m_FatiguePrize).ToString();

        // "0" in an icon field means no feature. If the first icon is "0", both slots are hidden
        // even when the second is set; otherwise slot 2 shows only when its own icon is set.
        if (Exp.m_UnlockSysIcon1 == "0")
        {
            m_LevelupInfo.m_GameObject_FunctionInt1.SetActive(false);
            m_LevelupInfo.m_GameObject_FunctionInt2.SetActive(false);
        }
        else if (Exp.m_UnlockSysIcon1 != "0" && Exp.m_UnlockSysIcon2 == "0")
        {
            m_LevelupInfo.m_GameObject_FunctionInt1.SetActive(true);
            m_LevelupInfo.m_GameObject_FunctionInt2.SetActive(false);
        }
        else if (Exp.m_UnlockSysIcon1 != "0" && Exp.m_UnlockSysIcon2 != "0")
        {
            m_LevelupInfo.m_GameObject_FunctionInt1.SetActive(true);
            m_LevelupInfo.m_GameObject_FunctionInt2.SetActive(true);
        }

        // Has to follow the SetActive calls above, because ShowFunctionInt fills only the slots
        // whose activeSelf is true.
        ShowFunctionInt();

        PlayAnim();
        // Each milestone event is sent only while its stored state is "0", after which the state
        // becomes "1", so it fires once per state slot; the level itself is reported to the SDK on
        // every Show.
        if (SdkConector.g_useAndroidAndIos)
        {
            //玩家达到10 级数据点
            if (SystemData.m_ucLevel == 10)
            {
                if (SdkConector.GetAdustState(3).Equals("0"))
                {
                    Debug.LogWarning("---------------Enter: Level 10");
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken3);
                    SdkConector.SetAdustState(3, "1");
                }
            }

            //玩家达到40 级数据点
            else if (SystemData.m_ucLevel == 40)
            {
                if (SdkConector.GetAdustState(7).Equals("0"))
                {
                    Debug.LogWarning("---------------Enter: Level 40");
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken7);
                    SdkConector.SetAdustState(7, "1");
                }
            }

            //玩家达到20 级数据点
            else if (SystemData.m_ucLevel == 20)
            {

                if (SdkConector.GetAdustState(8).Equals("0"))
                {
                    Debug.LogWarning("---------------Enter: Level 20");
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken8);
                    SdkConector.SetAdustState(8, "1");
                }
            }
            //玩家达到30 级数据点
            else if (SystemData.m_ucLevel == 30)
            {
                if (SdkConector.GetAdustState(10).Equals("0"))
                {
                    Debug.LogWarning("---------------Enter: Level 30");
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken10);
                    SdkConector.SetAdustState(10, "1");
                }
            }

            SdkConector.SdkSetLevel(SystemData.m_ucLevel + string.Empty);
        }
    }



    public void ShowFunctionInt()
    {
        // Re-reads the row for m_NowLv, so Show has to set m_NowLv before calling this.
        CData_Exp_Element Exp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, m_NowLv);
        if (m_LevelupInfo.m_GameObject_FunctionInt1.activeSelf)
        {
            m_LevelupInfo.m_Label_FunctionTitle1.text = Exp.m_UnlockSysName1;
            m_LevelupInfo.m_Label_FunctionInt1.text = Exp.m_UnlockSysInfo1;
            m_LevelupInfo.m_Label_LevelNum1.text = Exp.m_UnlockSysLevel1.ToString();           
            m_LevelupInfo.m_Sprite_FunctionIcon1.spriteName = Exp.m_UnlockSysIcon1;
            // Badge state follows the unlock level: equal to the current level shows the new
            // marker, lower hides both markers, and higher shows the lock. At level 12, a feature
            // unlocking at 15 shows the lock.
            if (m_NowLv == Exp.m_UnlockSysLevel1)
            {
                m_LevelupInfo.m_Sprite_New1.gameObject.SetActive(true);
                m_LevelupInfo.m_Sprite_lock1.gameObject.SetActive(false);
            }
            else if (Exp.m_UnlockSysLevel1 < m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New1.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock1.gameObject.SetActive(false);
            }
            else if (Exp.m_UnlockSysLevel1 > m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New1.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock1.gameObject.SetActive(true);
            }
        }
        if (m_LevelupInfo.m_GameObject_FunctionInt2.activeSelf)
        {
            m_LevelupInfo.m_Label_FunctionTitle2.text = Exp.m_UnlockSysName2;
            m_LevelupInfo.m_Label_FunctionInt2.text = Exp.m_UnlockSysInfo2;
            m_LevelupInfo.m_Label_LevelNum2.text = Exp.m_UnlockSysLevel2.ToString();
            
            m_LevelupInfo.m_Sprite_FunctionIcon2.spriteName = Exp.m_UnlockSysIcon2;
            // Slot 2 also swaps between the open label, shown once unlocked, and the required
            // level number, shown while still locked.
            if (m_NowLv == Exp.m_UnlockSysLevel2)
            {
                m_LevelupInfo.m_Sprite_New2.gameObject.SetActive(true);
                m_LevelupInfo.m_Sprite_lock2.gameObject.SetActive(false);
                m_LevelupInfo.m_Label_FunctionOpen2.gameObject.SetActive(true);
                m_LevelupInfo.m_Label_LevelNum2.gameObject.SetActive(false);
            }
            else if (Exp.m_UnlockSysLevel2 < m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New2.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock2.gameObject.SetActive(false);
                m_LevelupInfo.m_Label_FunctionOpen2.gameObject.SetActive(true);
                m_LevelupInfo.m_Label_LevelNum2.gameObject.SetActive(false);
            }
            else if (Exp.m_UnlockSysLevel2 > m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New2.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock2.gameObject.SetActive(true);
                m_LevelupInfo.m_Label_FunctionOpen2.gameObject.SetActive(false);
                m_LevelupInfo.m_Label_LevelNum2.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Bound to the close button in Show. The code passed to the unlock panel is 1 when the
    /// battle-win panel is active, 2 when the map panel is active, and 0 otherwise.
    /// </summary>
    public void Close(GameObject go)
    {
        for (int i = 0; i < mEffectlist.Count; i++)
        {
            UnityEngine.Object.Destroy(mEffectlist[i].gameObject);
        }

        mEffectlist.Clear();

        int m_MapHero = 0;
        BattleWinFrame m_winFram = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);

        if (m_winFram.Actived)
        {
            // Re-enables the battle-win panel's effects; the tutorial check may then send the
            // player on to the main city.
            for (int i = 0; i < m_winFram.m_effObjList.Count; ++i)
            {
                m_winFram.m_effObjList[i].gameObject.SetActive(true);
            }

            m_MapHero = 1;

            if (CTutorial.LvlupToCityGuide(SystemData.m_ucLevel))
            {
                m_winFram.GotoMainCity(null);
            }
        }
        else
        {
            MapFrame m_MapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);

            if (m_MapFrame != null && m_MapFrame.Actived)
            {
                m_MapHero = 2;

                if (CTutorial.LvlupToCityGuide(SystemData.m_ucLevel))
                {
                    m_MapFrame.OnEnterCity(null);
                }
                // The tutorial hook receives false when the map panel handled the close and true
                // when neither panel was active; the battle-win path does not call it.
                CTutorial.MapOrCityFrameOpenPanel(false);
            }
            else
                CTutorial.MapOrCityFrameOpenPanel(true);
        }

        CData_Exp_Element Exp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, SystemData.m_ucLevel);

        // The unlock panel opens only when the current level's row has m_ISView equal to 1, and it
        // is activated before SetInfo is called on it.
        if (Exp.m_ISView == 1)
        {
            Mgr.UI.Active(FrameID.FRAME_LEVELUPUNLOCK, null);
            Mgr.UI.GetPanel<LevelupUnlock>(FrameID.FRAME_LEVELUPUNLOCK).SetInfo(SystemData.m_ucLevel, m_MapHero);
        }

        // Deactivation comes last, after the effects are destroyed and any follow-up panel is
        // opened.
        DeActive();
    }
    public void PlayAnim()
    {
        // Restarts every tweener on the level-limit sprite from its beginning, so the animation
        // replays on each Show.
        UITweener[] uit = m_LevelupInfo.m_Sprite_LevelLimit1ef.GetComponents<UITweener>();
        foreach (UITweener ut in uit)
        {
            ut.ResetToBeginning();
            ut.PlayForward();
        }
    }
}
