/*
 * Shows a battle-victory panel for the pass whose ID arrives as the activation argument, and
 * reveals its parts in timed steps. RefreshView resets the sequence through InitData, which hides
 * the background, the reward box and all three buttons. Update then drives Refresh each frame,
 * which fires ShowTitle, ShowReward and ShowExitButton one after another. ShowReward hands the
 * reward display to the UIHardChallengeReward panel, so DeActive also asks that panel to destroy
 * its effects. Two buttons close this panel and forward to BattleWinFrame; the third opens the
 * battle data frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;


class UIBloodPartyWin : UIBasePanel
{
    private UI_BloodFeastWinUI m_UIInfo;
    private int m_passId;
    private float m_curTime;
    private int m_curStep;
    private bool m_beRefresh;
    /// <summary>
    /// Seconds to wait before each reveal step; the step index selects the entry, and the array
    /// length sets how many steps run. With every entry at 1.0, the title appears one second after
    /// a refresh, the rewards after two seconds and the buttons after three.
    /// </summary>
    private float[] m_delayTime = new float[] { 1.0f, 1.0f, 1.0f };
    private string m_winEffectName = "common_ui_VictoryWings";

    /// <summary>
    /// Holds the effect instances built by CreateWinEffect so DeActive can destroy them.
    /// </summary>
    private List<GameObject> m_cacheObj = new List<GameObject>();

    public UIBloodPartyWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {}


    public override void Active(object arg)
    {
        // The argument must be a boxed int pass ID; any other type makes this cast throw.
        m_passId = (int)arg;
        base.Active(arg);
    }


    public override void DeActive()
    {
        base.DeActive();

        foreach(GameObject item in m_cacheObj)
        {
            UnityEngine.Object.Destroy(item);
        }
        m_cacheObj.Clear();

        UIHardChallengeReward uiHardChallengeReward = Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD);
        uiHardChallengeReward.DestroyEffect();
    }


    protected override void ActiveComplete()
    {
        base.ActiveComplete();

    }


    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_BloodFeastWinUI>();
        UIEventListener.Get(m_UIInfo.m_Button_GoBackCityMain).onClick = GotoMainCity;
        UIEventListener.Get(m_UIInfo.m_ButtoneNext).onClick = GoNext;
        UIEventListener.Get(m_UIInfo.m_Button_BattleData).onClick = ClickBattleData;
    }

    
    private void ClickBattleData(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BATTLEDATA);
    }


    void GotoMainCity(GameObject go)
    {
        // Closing first destroys the cached win effects and the reward panel's effects, and only
        // then passes control to the battle win frame.
        DeActive();

        BattleWinFrame battleWinFrame = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        battleWinFrame.GotoMainCity(null);
    }

    
    void GoNext(GameObject go)
    {
        DeActive();

        BattleWinFrame battleWin = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        battleWin.GoNext();
    }
    
    
    public override void RefreshView()
    {
        base.RefreshView();

        InitData();
    }
    
    
    
    private void InitData()
    {
        m_curTime = 0;
        m_curStep = 0;
        m_beRefresh = true;

        // Every revealable part starts hidden so the timed steps in Refresh can bring it in; the
        // buttons stay unavailable until the last step.
        if (m_UIInfo.m_ButtoneNext.activeSelf)
        {
            m_UIInfo.m_ButtoneNext.SetActive(false);
        }

        if (m_UIInfo.m_BattleWinBG.activeSelf)
        {
            m_UIInfo.m_BattleWinBG.SetActive(false);
        }

        if (m_UIInfo.m_RewardBox.activeSelf)
        {
            m_UIInfo.m_RewardBox.SetActive(false);
        }

        if (m_UIInfo.m_Button_BattleData.activeSelf)
        {
            m_UIInfo.m_Button_BattleData.SetActive(false);
        }
        if (m_UIInfo.m_Button_GoBackCityMain.activeSelf)
        {
            m_UIInfo.m_Button_GoBackCityMain.SetActive(false);
        }

        CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_passId);
        // The pass difficulty read from config decides which victory label shows; when the lookup
        // reports an error, neither label is changed.
        if (!ele.GetError())
        {
            //无妄之地
            m_UIInfo.m_Label_VictoryNomanland.gameObject.SetActive(ele.m_EctypeDifficulty==27);
            //通关
            m_UIInfo.m_Label_VictoryTitle1.gameObject.SetActive(!(ele.m_EctypeDifficulty == 27));
        }
    }


    public override void Update()
    {
        base.Update();

        Refresh();
    }


    private void Refresh()
    {
        if (m_beRefresh)
        {
            // The timer goes back to zero after each step, so each delay counts from the previous
            // step rather than from the refresh.
            m_curTime += Time.deltaTime;
            if (m_curTime >= m_delayTime[m_curStep])
            {
                switch(m_curStep)
                {
                    case 0:
                        ShowTitle();
                        break;
                    case 1:
                        ShowReward();
                        break;
                    case 2:
                        ShowExitButton();
                        break;
                    default:
                        break;
                }

                m_curTime = 0.0f;
                ++m_curStep;
                // After the last step the flag stops all further timing until RefreshView runs
                // InitData again.
                if (m_curStep >= m_delayTime.Length)
                {
                    m_beRefresh = false;
                }
            }
        }
    }


    private void ShowTitle()
    {
        if (!m_UIInfo.m_BattleWinBG.activeSelf)
        {
            m_UIInfo.m_BattleWinBG.SetActive(true);
        }

        // Starting from zero scale lets the tween grow the background to full size over 0.2
        // seconds.
        m_UIInfo.m_BattleWinBG.transform.localScale = Vector3.zero;
        TweenScale.Begin(m_UIInfo.m_BattleWinBG, 0.2f, Vector3.one);
        // The effect loads through the resource manager and is built in CreateWinEffect once the
        // load completes.
        Game.ResourceManager.Instance.AddTaskLoad(m_winEffectName,CreateWinEffect);
    }

    void CreateWinEffect(UnityEngine.Object obj)
    {
        GameObject obj2 = NGUITools.AddChild(m_UIInfo.m_Eff_VictoryWing, (GameObject)obj);
        // The new effect is placed behind the light background sprite in render order.
        ChangeRenderQueue.SetGoBehindTarget(obj2, m_UIInfo.m_Sprite_WinlightBG);
        m_cacheObj.Add(obj2);
    }

    private void ShowReward()
    {
        if (!m_UIInfo.m_RewardBox.activeSelf)
        {
            m_UIInfo.m_RewardBox.SetActive(true);
        }
        UIHardChallengeReward uiHardChallengeReward = Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD);
        // The reward panel's get-item effect is ordered against this panel's reward box sprite,
        // and its icons are placed under this panel's item group instead of its own.
        uiHardChallengeReward.m_ItemGetEffectRender = m_UIInfo.m_Sprite_RewardBoxBG;
        uiHardChallengeReward.ShowReward(m_passId, m_UIInfo.m_ItemGroup);
    }

    
    private void ShowExitButton()
    {
        if (!m_UIInfo.m_ButtoneNext.activeSelf)
        {
            m_UIInfo.m_ButtoneNext.SetActive(true);
        }
        if (!m_UIInfo.m_Button_BattleData.activeSelf)
        {
            m_UIInfo.m_Button_BattleData.SetActive(true);
        }
        if (!m_UIInfo.m_Button_GoBackCityMain.activeSelf)
        {
            m_UIInfo.m_Button_GoBackCityMain.SetActive(true);
        }
    }
}
