/*
 * Drives a full-screen panel that lists the entries in UnitySystemConf.SystemData.m_vecDarkHunt as
 * up to six selectable buttons and launches a battle for the chosen one. InitView binds the UI
 * component, wires the click handlers and stores the six buttons in m_vecEctype. ActiveComplete
 * calls UpdateView, which shows each button according to the difficulty value in that entry's
 * CData_EctypeCfg record. A click stores the entry id in m_iCurSelEctypeId and fills the
 * description and reward icons. The battle button then checks the entry is unfinished, saves and
 * overwrites the world-map pass, and asks EctypePassFrame whether hero selection may open.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;

/// <summary>
/// 冒险界面
/// </summary>
internal class WarActDarkHunting : UIBasePanel
{
    public UI_ActDarkHuntingUI m_uiWarActDarkHunting;
    public GameObject m_warActDarkHunting;
    /// <summary>
    /// Button order matters: OnEctypeButtonClicked uses a button's position here as the index into
    /// m_vecDarkHunt, so slot n must belong to entry n. It is filled in InitView.
    /// </summary>
    public List<GameObject> m_vecEctype = new List<GameObject>();
    /// <summary>
    /// Four reward icons, created on the first entry click and reused by every later selection.
    /// </summary>
    public List<GameObject> m_vecRewardItem = new List<GameObject>();
    /// <summary>
    /// Ectype id of the selected entry. Zero means nothing is selected; ResetView sets it back to
    /// zero and OnBattleButtonClicked ignores clicks while it is zero.
    /// </summary>
    private int m_iCurSelEctypeId;
    /// <summary>
    /// World-map pass id and grid id captured just before OnBattleButtonClicked overwrites the pass
    /// with the selected entry.
    /// </summary>
    public int m_iPreSelEctypeId;
    public int m_iPreSelGridId;
    /// <summary>
    /// Level threshold used only by IsRedPoingtNeedShow; UpdateView checks the same value of 15 as
    /// a literal.
    /// </summary>
    private int m_iHunterOpenLV = 15;
    public bool m_AutoLoad;
    /// <summary>
    /// Handle of the music started in ActiveComplete; while it is non-null, reopening the panel
    /// does not start the track again.
    /// </summary>
    public GameObject m_musicGo;
    /// <summary>
    /// Set by the constructor, so GetInstance returns the most recently constructed panel and only
    /// builds one when none exists.
    /// </summary>
    private static WarActDarkHunting m_Instance = null;
    /// <summary>
    /// The TopBG position is cached once, so each adapt call offsets from the original position
    /// instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopBGVec3;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WarActDarkHunting(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registering here means an instance made directly with new is also the one GetInstance
        // hands out.
        m_Instance = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// 界面被显示
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // UpdateView runs before the panel object is activated, so buttons are already hidden or
        // shown when it appears.
        UpdateView();

        m_warActDarkHunting.SetActive(true);
        // Moves the shared money display onto this panel's anchor; ResetView calls ResetMoneyInfo
        // to undo this.
        UI_CityMainLogic.Instance().MoveMoneyInfo(m_uiWarActDarkHunting.m_uipos.transform);

        BetterMain.m_viewFrom = ViewFrom.darkHunt;

        // Binds the panel's sprites to the UI_Atlas_Act atlas; DeActive releases that atlas again.
        InitDyAtlas();
        if (m_musicGo == null)
        {
            m_musicGo = MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_DARKHUNTING);
        }
    }

    /// <summary>
    /// Points every icon, background and finish-mark sprite of the six entries, plus the NPC head,
    /// at the same dynamic atlas, with no sprite name and no callback.
    /// </summary>
    private void InitDyAtlas()
    {

        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldDailyIcon,    Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldRandIcon1,    Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldRandIcon2,    Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpDailyIcon,     Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpRandIcon1,     Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpRandIcon2,     Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_NPCHead,          Enum_PrefabName.UI_Atlas_Act, string.Empty, null);

        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldDailyIconBG,  Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldDailyFinish,  Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldRandIconBG1,  Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldRandFinish1,  Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldRandIconBG2,  Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_GoldRandFinish2,  Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpDailyIconBG,   Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpDailyFinish,   Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpRandIconBG1,   Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpRandFinish1,   Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpRandIconBG2,   Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
        UIDyAtlas.Instance.SetAtlas(m_uiWarActDarkHunting.m_Sprite_ExpRandFinish2,   Enum_PrefabName.UI_Atlas_Act, string.Empty, null);
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    public static WarActDarkHunting GetInstance()
    {
        // Lazily constructs the panel with its fixed frame id and prefab when no instance exists
        // yet.
        if (m_Instance == null)
        {
            m_Instance = new WarActDarkHunting(FrameID.FRAME_WARACTDARKHUNTING, Enum_PrefabName.UI_WarActDarkHunting, eUIPrioType.Prio_Default);
        }
        return m_Instance;
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    protected override void InitView()
    {
        // If the frame object or its UI_ActDarkHuntingUI component is missing, setup stops early
        // and none of the handlers or slots are set.
        m_warActDarkHunting = FrameObj;
        if (null == m_warActDarkHunting)
        {
            return;
        }

        m_uiWarActDarkHunting = m_warActDarkHunting.GetComponent<UI_ActDarkHuntingUI>();
        if (null == m_uiWarActDarkHunting)
        {
            return;
        }

        //界面坐标等属性初始化
        m_warActDarkHunting.transform.parent = Mgr.UI.Root.transform;
        // Reparents under the UI root and resets the scale so the prefab is not scaled by its
        // previous parent.
        m_warActDarkHunting.transform.localScale = Vector3.one;

        //响应界面按钮

        UIEventListener.Get(m_uiWarActDarkHunting.m_Button_close).bPlayBtnMusic = false;
        // The close button's own click sound is turned off because CloseActDarkHunting plays the
        // back sound itself.
        UIEventListener.Get(m_uiWarActDarkHunting.m_Button_close).onClick = CloseActDarkHunting;
        UIEventListener.Get(m_uiWarActDarkHunting.m_Button_Help).onClick = ShowReadme;

        // All six entry buttons share one handler, which tells them apart by finding the clicked
        // object in m_vecEctype.
        UIEventListener.Get(m_uiWarActDarkHunting.m_GameObject_GoldRand2).onClick = OnEctypeButtonClicked;
        UIEventListener.Get(m_uiWarActDarkHunting.m_GameObject_GoldRand1).onClick = OnEctypeButtonClicked;
        UIEventListener.Get(m_uiWarActDarkHunting.m_GameObject_GoldDaily).onClick = OnEctypeButtonClicked;
        UIEventListener.Get(m_uiWarActDarkHunting.m_GameObject_ExpRand2).onClick = OnEctypeButtonClicked;
        UIEventListener.Get(m_uiWarActDarkHunting.m_GameObject_ExpRand1).onClick = OnEctypeButtonClicked;
        UIEventListener.Get(m_uiWarActDarkHunting.m_GameObject_ExpDaily).onClick = OnEctypeButtonClicked;
        UIEventListener.Get(m_uiWarActDarkHunting.m_Button_Battle).onClick = OnBattleButtonClicked;

        //将副本按钮加入列表，初始为未选定状态
        m_vecEctype.Add(m_uiWarActDarkHunting.m_GameObject_GoldDaily);
        // Order is GoldDaily, ExpDaily, GoldRand1, GoldRand2, ExpRand1, ExpRand2, which matches
        // the slot indexes that UpdateView assigns for difficulties 14, 15, 16 and 17.
        m_vecEctype.Add(m_uiWarActDarkHunting.m_GameObject_ExpDaily);
        m_vecEctype.Add(m_uiWarActDarkHunting.m_GameObject_GoldRand1);
        m_vecEctype.Add(m_uiWarActDarkHunting.m_GameObject_GoldRand2);
        m_vecEctype.Add(m_uiWarActDarkHunting.m_GameObject_ExpRand1);
        m_vecEctype.Add(m_uiWarActDarkHunting.m_GameObject_ExpRand2);


        // Applies the screen offset now that m_uiWarActDarkHunting is set; before this point
        // SetScreenAdapt returns immediately.
        SetScreenAdapt();
        //几倍经验描述
        CData_ActiveDouble_Element xActiveDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(1);
        // Uses active-double record 1. The description label is shown only when its multiplier
        // differs from 1, and nothing is changed if the lookup reports an error.
        if (!xActiveDouble.GetError() )
        {
            m_uiWarActDarkHunting.m_Label_DoubleMarkDec.text = xActiveDouble.m_ActiveDes;
            m_uiWarActDarkHunting.m_Label_DoubleMarkDec.gameObject.SetActive(xActiveDouble.m_Multiple != 1);
        }
    }

    public override void SetScreenAdapt()
    {
        if (m_uiWarActDarkHunting == null)
        {
            return;
        }
        ScreenAdapt xScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Skips adaptation when the screen is not in full-screen mode but uses a camera field of
        // view.
        if (!xScreenAdapt.m_bUseFullScreen && xScreenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_uiWarActDarkHunting.m_TopBG.transform.localPosition;
        }

        // Worked example: with a cached y of 300, a delta of 20 gives 320, and a later call with a
        // delta of 30 gives 330, not 350.
        float newX = m_TopBGVec3.x;
        float newY = m_TopBGVec3.y + xScreenAdapt.m_fAdaptDeltaY;
        float newZ = m_TopBGVec3.z;
        m_uiWarActDarkHunting.m_TopBG.transform.localPosition = new Vector3(newX, newY, newZ);
    }

    /// <summary>
    /// 点击战斗按钮
    /// </summary>
    public void OnBattleButtonClicked(GameObject go)
    {
        // Zero means no entry is selected, so the button does nothing.
        if (m_iCurSelEctypeId == 0)
        {
            return;
        }

        //判定副本是否通关，通关则返回
        bool bUnfinished = false;
        // Looks for the selected id among entries whose flag is 0. If no matching entry is
        // unfinished, the click is ignored.
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            if (m_iCurSelEctypeId == UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID)
            {
                if (UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 0)
                {
                    bUnfinished = true;
                    break;
                }
            }
        }
        if (!bUnfinished)
        {
            return;
        }

        //保存历史数据，切换副本
        m_iPreSelEctypeId = Mgr.Prop.WorldMap.PassID;
        m_iPreSelGridId = Mgr.Prop.WorldMap.GridID;
        Mgr.Prop.WorldMap.SetPassID(m_iCurSelEctypeId);

        //获取EctypePassFrame的实例，调用IsReadyToEctype
        EctypePassFrame frame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        // EctypePassFrame is given the same pass id and decides whether the battle may start.
        frame.PassID = m_iCurSelEctypeId;
        bool bCanPass = frame.IsReadyToEctype();
        if (bCanPass)
        {
            // On success the selection and money display are reset. base.DeActive is called
            // directly, so this class's DeActive override (atlas release and the m_viewFrom reset)
            // is not run here.
            ResetView();
            base.DeActive();
            Mgr.UI.DeActive(FrameID.FRAME_WARENTER);
            Mgr.UI.Active(FrameID.SELHERO_FRAME, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// 选择副本
    /// </summary>
    public void OnEctypeButtonClicked(GameObject go)
    {
        // Finds the clicked button's slot index i; the same i then indexes m_vecDarkHunt, so an
        // entry is read only for buttons present in m_vecEctype.
        for (int i = 0; i < m_vecEctype.Count; i++)
        {
            if (go == m_vecEctype[i])
            {
                CData_EctypeCfg_Element xCfg = new CData_EctypeCfg_Element();
                // Enlarges one icon to 1.5 scale for the clicked slot. ResetIconScale further down
                // sets all six icons back to 1.0.
                switch(i)
                {
                    case 0:
                         m_uiWarActDarkHunting.m_Sprite_GoldDailyIcon.transform.localScale     = new Vector3(1.5f,1.5f,0.0f);  //选择金钱副本
                         break;
                    case 1:
                        m_uiWarActDarkHunting.m_Sprite_ExpDailyIcon.transform.localScale      = new Vector3(1.5f,1.5f,0.0f);  //选择经验副本
                         break;
                    case 2:
                        m_uiWarActDarkHunting.m_Sprite_ExpRandIcon1.transform.localScale      = new Vector3(1.5f,1.5f,0.0f);  //选择经验副本1
                        break;
                    case 3:
                        m_uiWarActDarkHunting.m_Sprite_ExpRandIcon2.transform.localScale      = new Vector3(1.5f,1.5f,0.0f);  //选择经验副本2
                        break;
                    case 4:
                        m_uiWarActDarkHunting.m_Sprite_GoldRandIcon1.transform.localScale     = new Vector3(1.5f,1.5f,0.0f);  //选择金钱副本1
                        break;
                    case 5:
                        m_uiWarActDarkHunting.m_Sprite_GoldRandIcon2.transform.localScale     = new Vector3(1.5f,1.5f,0.0f);  //选择金钱副本2
                        break;
                    default:
                        break;
                }

                //保存副本ID， 显示副本介绍界面
                m_iCurSelEctypeId = (int)UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID;
                xCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_iCurSelEctypeId);
                bool bUnfinished = UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 0;

                if ( xCfg.GetError() )
                {
                    return;
                }


                // A finished entry (flag not 0) hides the battle button and shows the finished
                // label instead.
                m_uiWarActDarkHunting.m_Button_Battle.SetActive( bUnfinished );
                m_uiWarActDarkHunting.m_Label_BattleFinished.gameObject.SetActive(!bUnfinished);

                //副本描述
                String EctypeDesc = xCfg.m_EctypeGroupDescript;

                //副本奖励
                if (m_vecRewardItem.Count == 0)
                {
                    // Runs only while the list is empty. Icons go under m_RewardPos1 at scale 0.7,
                    // offset y+20 and x+60, +140, +220, +300 for j = 0..3.
                    for (int j = 0; j < 4; j++)
                    {
                        GameObject reward = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uiWarActDarkHunting.m_RewardPos1);
                        reward.AddComponent<UIEquipPro>();
 
                        if (null == reward)
                        {
                            return;
                        }
                        reward.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                        //override position
                        reward.transform.localPosition = new Vector3(m_uiWarActDarkHunting.m_RewardPos1.transform.localPosition.x + 60f + 80 * j, m_uiWarActDarkHunting.m_RewardPos1.transform.localPosition.y + 20f, 0);
                        m_vecRewardItem.Add(reward);
                    }
                }

                // All four icons are hidden first so that rewards from an earlier selection do not
                // stay visible.
                for (int k = 0; k < 4; k++)
                {
                    m_vecRewardItem[k].SetActive(false);
                }

                // m_EctypeAward is a flat array of triples (item id, minimum, maximum). For
                // example, a length of 6 gives two rewards, read from indexes 0–2 and 3–5.
                for (int k = 0; k < xCfg.m_EctypeAward.Length / 3; k++)
                {
                    UIEquipPro xEquipPro = m_vecRewardItem[k].GetComponent<UIEquipPro>();
                    xEquipPro.SetItemPro(xCfg.m_EctypeAward[k * 3]);

                    int iMinNum = xCfg.m_EctypeAward[k * 3 + 1];
                    int iMaxNum = xCfg.m_EctypeAward[k * 3 + 2];

                    // Unequal bounds are shown as a range; equal bounds are shown as a single
                    // count.
                    if (iMinNum != iMaxNum)
                    {
                        xEquipPro.ShowRandomNum(iMinNum,iMaxNum);
                    }
                    else
                    {
                        xEquipPro.ShowNum(iMinNum, true);
                    }
                    // Pressing a reward icon shows its item tip, and releasing it closes the tip.
                    UIEventListener.Get(m_vecRewardItem[k]).onPress = IconPress;
                    m_vecRewardItem[k].SetActive(true);
                }

                // Switches the panel from the general introduction to the description of the
                // selected entry.
                m_uiWarActDarkHunting.m_GameObject_Introduce.SetActive(false);
                m_uiWarActDarkHunting.m_GameObject_BattleIntro.SetActive(true);
                m_uiWarActDarkHunting.m_Label_BattleText.text = EctypeDesc;

                ResetIconScale();
                SetIconState( go );
            }
        }
    }
    /// <summary>
    /// The item id comes from the UIEquipPro that OnEctypeButtonClicked attached to each reward
    /// icon and filled.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);   
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Disables the button of the given object and enables every other button in m_vecEctype.
    /// Passing null, as UpdateView does, enables them all.
    /// </summary>
    public void SetIconState( GameObject go )
    {
        foreach ( GameObject g in m_vecEctype )
        {
            UIButton xButton = g.GetComponent<UIButton>();
            if ( xButton )
            {
                xButton.isEnabled = (go != g );
            }
        }
    }

    /// <summary>
    /// 重置对号大小
    /// </summary>
    public void ResetIconScale()
    {
        m_uiWarActDarkHunting.m_Sprite_GoldDailyIcon.transform.localScale     = new Vector3(1.0f,1.0f,0.0f);  //选择金钱副本
        m_uiWarActDarkHunting.m_Sprite_ExpDailyIcon.transform.localScale      = new Vector3(1.0f,1.0f,0.0f);  //选择经验副本
        m_uiWarActDarkHunting.m_Sprite_ExpRandIcon1.transform.localScale      = new Vector3(1.0f,1.0f,0.0f);  //选择经验副本1
        m_uiWarActDarkHunting.m_Sprite_ExpRandIcon2.transform.localScale      = new Vector3(1.0f,1.0f,0.0f);  //选择经验副本2
        m_uiWarActDarkHunting.m_Sprite_GoldRandIcon1.transform.localScale     = new Vector3(1.0f,1.0f,0.0f);  //选择金钱副本1
        m_uiWarActDarkHunting.m_Sprite_GoldRandIcon2.transform.localScale     = new Vector3(1.0f,1.0f,0.0f);  //选择金钱副本2
    }

    /// <summary>
    /// Skips entries with a config error, an id of 0 or a flag of 1, and returns true as soon as a
    /// remaining entry has a difficulty above 15.
    /// </summary>
    public bool IsHaveEliteEctype()
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            CData_EctypeCfg_Element xCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (xCfg.GetError() || UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID == 0 || UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 1)
            {
                continue;
            }
            if (xCfg.m_EctypeDifficulty > 15)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否有未完成的
    /// </summary>
    /// <returns></returns>
    public bool IsHaveEctypeToFight()
    {
        // Entries with id 0 or a config lookup error are ignored. The first other entry with a
        // flag below 1 counts as fightable.
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            if (UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID == 0)
            {
                continue;
            }

            CData_EctypeCfg_Element xCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (xCfg.GetError() )
            {
                continue;
            }

            if (UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag < 1)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsRedPoingtNeedShow()
    {
        // Example: with an unfinished entry and a level of 14 this is false; at level 15 it
        // becomes true.
        return IsHaveEctypeToFight() && UnitySystemConf.SystemData.m_ucLevel >= m_iHunterOpenLV;
    }

    /// <summary>
    /// Counts unfinished (flag 0) entries whose difficulty is 14 or 15. For example, if both are
    /// unfinished the result is 2, and if one is finished it is 1.
    /// </summary>
    public int GetCommonEctype()
    {
        int iCont = 0;
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            CData_EctypeCfg_Element xCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (xCfg.GetError() )
            {
                continue;
            }

            if (xCfg.m_EctypeDifficulty == 14 )
            {
                if (UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 0)
                {
                    iCont++;
                }
            }

            if (xCfg.m_EctypeDifficulty == 15)
            {
                if (UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 0)
                {
                    iCont++;
                }
            }
        }
        return iCont;
    }


    /// <summary>
    /// 关闭冒险界面
    /// </summary>
    public void CloseActDarkHunting(GameObject go)
    {
        // Code paths that close the panel pass null, so the back sound plays only for a real
        // button click.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }

        ResetView();
        // Resets before handing control back, so the shared money display and the selection are
        // cleared first.
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public override void ResetView()
    {
        // Restores the money display that ActiveComplete moved onto this panel.
        UI_CityMainLogic.Instance().ResetMoneyInfo();

        m_iCurSelEctypeId = 0;
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void DeActive()
    {
        //删除打包图集
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act, null, true);
        }
        base.DeActive();
        // Clears the view source that ActiveComplete set to darkHunt.
        BetterMain.m_viewFrom = ViewFrom.none;
    }

    /// <summary>
    /// 查看大漠侠踪说明
    /// </summary>
    public void ShowReadme(GameObject go)
    {
        // Type 1 tells the readme frame which help text to show.
        int iType = 1;
        Mgr.UI.Active(FrameID.FRAME_README, iType, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// 更新界面信息
    /// </summary>
    public void UpdateView()
    {

        // Puts the panel in its unselected state: every button enabled, the introduction shown and
        // the battle description hidden.
        SetIconState( null );
        m_uiWarActDarkHunting.m_GameObject_Introduce.SetActive(true);
        m_uiWarActDarkHunting.m_GameObject_BattleIntro.SetActive(false);

        //冒险副本单独更新
        for (int i = 0; i < m_vecEctype.Count; i++)
        {
            // Every slot is hidden first, and only entries with a matching difficulty turn their
            // slot back on.
            m_vecEctype[i].SetActive(false);
        }
        ResetIconScale();

        //15级前副本未开启
        if (UnitySystemConf.SystemData.m_ucLevel < 15)
        {
            return;
        }

        int iRand1Ctn = 0;
        int iRand2Ctn = 0;

        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            CData_EctypeCfg_Element xCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID);
            if (xCfg.GetError())
            {
                continue;
            }

            // Difficulty picks the slot: 14 goes to slot 0, 15 to slot 1, 16 to slots 2 and 3, and
            // 17 to slots 4 and 5. The finished marks read m_vecDarkHunt at those fixed slot
            // indexes.
            switch (xCfg.m_EctypeDifficulty)
            {
                case 14:
                    //金钱事务所
                    if (m_vecEctype.Count < 0)
                    {
                        return;
                    }

                    m_vecEctype[0].SetActive(true);
                    m_uiWarActDarkHunting.m_Sprite_GoldDailyFinish.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[0].ucFlag != 0);
                    m_uiWarActDarkHunting.m_Label_GoldDailyName.text = xCfg.m_EctypName;
                    break;

                case 15:
                    //经验道馆
                    if (m_vecEctype.Count < 1)
                    {
                        return;
                    }

                    m_vecEctype[1].SetActive(true);
                    m_uiWarActDarkHunting.m_Sprite_ExpDailyFinish.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[1].ucFlag != 0);
                    m_uiWarActDarkHunting.m_Label_ExpDailyName.text = xCfg.m_EctypName;
                    break;

                case 17:
                    if (m_vecEctype.Count < 6)
                    {
                        return;
                    }
                    // The first difficulty-17 entry fills slot 4 and later ones fill slot 5. A
                    // slot is shown only when the entry's own index equals that slot. For example,
                    // entries at 4 and 5 show both slots, while a lone entry at index 3 leaves
                    // slot 4 hidden.
                    if (iRand1Ctn == 0)
                    {
                        m_vecEctype[4].SetActive(i == 4);
                        m_uiWarActDarkHunting.m_Sprite_ExpRandFinish1.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[4].ucFlag != 0);
                        m_uiWarActDarkHunting.m_Label_ExpRandName1.text = xCfg.m_EctypName;
                        m_uiWarActDarkHunting.m_Label_ExpRandName1.gameObject.SetActive(i == 4);
                        iRand1Ctn++;
                    }
                    else
                    {
                        m_vecEctype[5].SetActive(i == 5);
                        m_uiWarActDarkHunting.m_Sprite_ExpRandFinish2.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[5].ucFlag != 0);
                        m_uiWarActDarkHunting.m_Label_ExpRandName2.text = xCfg.m_EctypName;
                        m_uiWarActDarkHunting.m_Label_ExpRandName2.gameObject.SetActive(i == 5);
                    }
                    break;

                 case 16:
                    if (m_vecEctype.Count < 4)
                    {
                        return;
                    }
                    // Same scheme for difficulty 16: the first entry goes to slot 2 and later ones
                    // to slot 3, each shown only if the entry's own index matches.
                    if (iRand2Ctn == 0)
                    {
                        m_vecEctype[2].SetActive(i == 2);
                        m_uiWarActDarkHunting.m_Sprite_GoldRandFinish1.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[2].ucFlag != 0);
                        m_uiWarActDarkHunting.m_Label_GoldRandName1.text = xCfg.m_EctypName;
                        m_uiWarActDarkHunting.m_Label_GoldRandName1.gameObject.SetActive(i == 2);
                        iRand2Ctn++;
                    }
                    else
                    {
                        m_vecEctype[3].SetActive(i == 3);
                        m_uiWarActDarkHunting.m_Sprite_GoldRandFinish2.gameObject.SetActive(UnitySystemConf.SystemData.m_vecDarkHunt[3].ucFlag != 0);
                        m_uiWarActDarkHunting.m_Label_GoldRandName2.text = xCfg.m_EctypName;
                        m_uiWarActDarkHunting.m_Label_GoldRandName2.gameObject.SetActive(i == 3);
                    }
                    break;

                default:
                    break;
            }
        }
    }


    void Update()
    {
    }
}
