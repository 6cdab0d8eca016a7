/*
 * Shows the battle pause panel. On activation it builds the view once, binding the three buttons,
 * then freezes the game by saving Time.timeScale and setting it to 0. Continue restores the saved
 * scale and closes. Back-to-city and non-tutorial exit also leave the battle through BetterMain,
 * stop battle music and report the battle as over to the server.
 */
using UnityEngine;

internal class CBattlePause : UIBasePanel
{
    /// <summary>
    /// Points at the most recently constructed panel.
    /// </summary>
    public static CBattlePause _Script = null;
    public CBattlePause(FrameID id, Enum_PrefabName resName, eUIPrioType impower = 0)
        : base(id, resName, impower)
    {
        _Script = this;
    }
    public GameObject m_UIView = null;
    public UI_BattlePauseUI m_UIinfo = null;
    private BetterMain m_bm;
    /// <summary>
    /// Scale to restore on close; Initialization sets it to 1 and ShowUI to the scale in effect
    /// when pausing.
    /// </summary>
    private float m_fOldTimeScale = 0.0f;

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        ShowUI();
    }
    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }
    void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_BattlePauseUI>();
        //暂停界面返回城镇按钮事件
        UIEventListener.Get(m_UIinfo.m_Button_BackCity).onClick = OnClkButton_BackCity;
        //暂停界面返回继续按钮事件
        UIEventListener.Get(m_UIinfo.m_Button_Continue).onClick = OnClkm_Button_Continue;
        //暂停界面返回退出任务按钮事件
        UIEventListener.Get(m_UIinfo.m_Button_Exit).onClick = OnClkButton_Exit;
        m_fOldTimeScale = 1.0f;
    }

    void OnClkButton_BackCity(GameObject btn)
    {
        // A rookie step of 0 is moved to 1 and saved to the server before leaving.
        if (UnitySystemConf.SystemData.m_ucRookieStep == 0)
        {
            UnitySystemConf.SystemData.m_ucRookieStep = (byte)1;
            C2SReqSaveRookieStep pak = new C2SReqSaveRookieStep();
            pak.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
            object[] getparam1 = { pak };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, getparam1);
        }
        if (m_fOldTimeScale > float.Epsilon)
        {
            // Time is restored before the panel closes and the battle is left.
            Time.timeScale = m_fOldTimeScale;
        }
        DeActive();

        if (m_bm)
        {
            m_bm.Directback2Hall();
        }

        UISceneLoading.Instance.BeatMusicTime(false);
        UISceneLoading.Instance.StopbattleBGMusic();
        SendMsgOverBattle();
    }

    void OnClkm_Button_Continue(GameObject btn)
    {
        if (m_fOldTimeScale > float.Epsilon)
        {
            Time.timeScale = m_fOldTimeScale;
        }
        DeActive();
    }

    void OnClkButton_Exit(GameObject btn)
    {
        // In a tutorial battle, exit clears cached heroes, opens the mission screen and saves the
        // rookie step; other battles restore time, leave to the world map and report the battle
        // over.
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            //退出任务
            Data_HeroProperty.GetData().ClearCacheHero();
            UI_CityMainLogic.Instance().OpenMissionScreen(null);
            if (UnitySystemConf.SystemData.m_ucRookieStep == 0)
            {
                UnitySystemConf.SystemData.m_ucRookieStep = (byte)1;
                C2SReqSaveRookieStep pak = new C2SReqSaveRookieStep();
                pak.m_ucRookieStep = UnitySystemConf.SystemData.m_ucRookieStep;
                object[] getparam1 = { pak };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, getparam1);
            }
        }
        else
        {
            //点击暂停界面的放弃任务时 需要发送一个协议给服务器 通知我是战斗失败了

            if (m_fOldTimeScale > float.Epsilon)
            {
                Time.timeScale = m_fOldTimeScale;
            }
            DeActive();

            if (m_bm)
            {
                m_bm.Directback2Worldmap();
            }
            Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
            UISceneLoading.Instance.BeatMusicTime(false);
            UISceneLoading.Instance.StopbattleBGMusic();
            SendMsgOverBattle();
        }
    }

    private void ShowUI()
    {
        // If time is already stopped, the saved scale is kept and the game is not paused again;
        // the button check below is then skipped.
        if (Time.timeScale <= float.Epsilon)
        {
            m_bm = BetterMain.s_BattleInst;
            return;
        }
        m_fOldTimeScale = Time.timeScale;
        Time.timeScale = 0;

        m_bm = BetterMain.s_BattleInst;

        bool bTutorial = SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL;

        // The back-to-city button changes only when its state is wrong: in a tutorial an active
        // button is hidden, elsewhere a hidden one is shown.
        if (m_UIinfo.m_Button_BackCity.activeSelf == bTutorial)
            m_UIinfo.m_Button_BackCity.SetActive(!bTutorial);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close()
    {
        DeActive();
        return;
    }
    //告诉服务器 战斗失败了 你不用处理了
    public void SendMsgOverBattle()
    {
        // Reports the result for the current pass, then sets the battle type to BaType_Err.
        Mgr.RPC.Remote.battleOver(Mgr.Prop.WorldMap.PassID, 2, 4, 0, null);
        SystemGlobal.s_BattleType = BattleType.BaType_Err;
        return;
    }
}
