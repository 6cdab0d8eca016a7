/*
 * Runs a reconnection panel that retries the server connection on its own and then falls back to
 * manual buttons. Once the panel finishes activating, Update sends a first attempt right away.
 * After that, every 10 seconds of real time while the timer runs, it closes any still-open socket
 * and sends again, until three attempts have gone out. The next timeout stops the timer, hides the
 * spinner and tip and shows the Retry row. Retry starts a fresh cycle and Exit goes to the login
 * scene. ReconnectionOK ends the cycle, and Close releases the battle screen lock and the music.
 */
using System;
using UnityEngine;

/// <summary>loading界面</summary>
internal class CReconnection : UIBasePanel
{
    public static CReconnection _Script;//单件
    public GameObject m_UIView;
    public UI_ReLoadingUI m_UIinfo = null;
    /// <summary>
    /// Real-time timestamp of the last attempt or timer restart, which Update compares against
    /// fSec.
    /// </summary>
    float fTimeTemp;
    /// <summary>
    /// Attempts sent in the current cycle: 0 makes the next Update send at once, and 3 is the limit
    /// that reveals Retry.
    /// </summary>
    public int nReconnectionNum = 0;

    protected BetterMain baseBt;

    private GameObject musicobj;
    /// <summary>
    /// Seconds between automatic attempts, measured with realtimeSinceStartup, so Time.timeScale
    /// does not affect it.
    /// </summary>
    private float fSec = 10.0f;
    /// <summary>
    /// Gates the timeout check in Update; it is cleared when the limit is reached or the
    /// reconnection succeeds.
    /// </summary>
    bool bStartTime = true;

    private string musicname = string.Empty;

    public CReconnection(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }

    public override void Active(object arg)
    {
        UnitySystemConf.GameBaseAll.m_bIsReconnect = false;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat builds the view only when BeCreate is false, so later activations reuse the bound
        // buttons and labels.
        Creat();
        base.ActiveComplete();

        ShowUI();

        // Resetting the count to 0 makes the first Update send an attempt immediately.
        fTimeTemp = Time.realtimeSinceStartup;
        bStartTime = true;
        nReconnectionNum = 0;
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
        m_UIinfo = m_UIView.GetComponent<UI_ReLoadingUI>();

        m_UIinfo.transform.localPosition = new Vector3(0, 0, -2000f);
        UIEventListener.Get(m_UIinfo.m_Button_Retry).onClick = Retry;
        UIEventListener.Get(m_UIinfo.m_Button_Exit).onClick = Exit;

        musicname = MusicPlayer.GetGameMusicName(MusicPlayer.MuscicType.MT_RECONNECT);
        if (!string.IsNullOrEmpty(musicname) && null == musicobj)
        {
            musicobj = MusicPlayer.StartPlayMusic(musicname, false, 1);
        }

        m_UIinfo.m_Waiting.SetActive(false);
        m_UIinfo.m_Exit.SetActive(false);
        m_UIinfo.m_Retry.SetActive(false);

        CData_AttributeName_Element ceIOS = DataHelper.GetValue_ByIndex_AttributeName("ConnectingRetryTip");
        if (!ceIOS.GetError())
        {
            // The table text stores line breaks as the literal characters /n, which become real
            // newlines here; on a lookup error the label keeps its prefab text.
            m_UIinfo.m_Label_RetryTip.text = ceIOS.m_Name.Replace("/n", "\n");
        }

        baseBt = BetterMain.s_BattleInst;
    }

    /// <summary>
    /// 与服务器重新连接并重新发送登录信息认证 返回这接口时，新的TCP SOCKET 已经连接成功了
    /// </summary>
    public void ReconnectionOK()
    {
        nReconnectionNum = 0;
        bStartTime = false;

        Close();
    }

    void SendReconnection()
    {
        ++nReconnectionNum;
        GameAllEx.Instance.SendReconnection();
    }

    void Retry(GameObject go)
    {
        SendReconnection();

        m_UIinfo.m_Retry.SetActive(false);
        m_UIinfo.m_Sprite_juhua.gameObject.SetActive(true);
        m_UIinfo.m_Label_Tips.gameObject.SetActive(true);
        bStartTime = true;
        if (!string.IsNullOrEmpty(musicname) && null == musicobj)
        {
            musicobj = MusicPlayer.StartPlayMusic(musicname, false, 1);
        }

        // Counting the manual send as the first attempt and restarting the timer means a retry
        // begins a fresh cycle of three attempts.
        nReconnectionNum = 1;
        fTimeTemp = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 退出
    /// </summary>
    /// <param name="go"></param>
    void Exit(GameObject go)
    {
        /*退出到登录界面*/
        GameAllEx.Instance.GotoLoginScene();

        Close();
    }

    void ShowUI()
    {
        UIButton bt = m_UIinfo.m_Button_Retry.GetComponent<UIButton>();
        if (bt != null)
        {
            // The Retry button is disabled when the scene type is none or a newbie battle.
            bool bTemp = UISceneLoading.Instance.m_SceneType == SceneType.none ||
                UISceneLoading.Instance.m_SceneType == SceneType.newbieBattle;
            bt.isEnabled = !bTemp;
        }
        m_UIinfo.m_Retry.SetActive(false);

        // In a battle the screen lock starts here and is released in Close, in both places only if
        // a battle instance was found in Initialization.
        if(UISceneLoading.Instance.m_SceneType == SceneType.battle && baseBt)
        {
            baseBt.startTutorilLockScr();
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close()
    {
        if(UISceneLoading.Instance.m_SceneType == SceneType.battle && baseBt)
        {
            baseBt.endTutorilLockScr();
        }
        if (null != musicobj)
        {
            MusicPlayer.DestoryMusic(musicobj);
        }
        DeActive();
    }

    public override void Update()
    {
        // The timestamp is taken before sending, so the 10 second wait counts from this first
        // attempt.
        if(nReconnectionNum == 0)
        {
            fTimeTemp = Time.realtimeSinceStartup;
            SendReconnection();
        }

        if (bStartTime && (Time.realtimeSinceStartup - fTimeTemp > fSec) )
        {
            fTimeTemp = Time.realtimeSinceStartup;

            // With attempts at 0, 10 and 20 seconds, the check at about 30 seconds finds the count
            // at 3 and stops instead of sending a fourth.
            if (nReconnectionNum == 3)
            {
                bStartTime = false;
                m_UIinfo.m_Retry.SetActive(true);
                m_UIinfo.m_Sprite_juhua.gameObject.SetActive(false);
                m_UIinfo.m_Label_Tips.gameObject.SetActive(false);
                if (null != musicobj)
                {
                    MusicPlayer.DestoryMusic(musicobj);
                }
                return;
            }

            // A socket that still reports connected is closed before the new attempt is sent.
            if (UnitySystemConf.GameBaseAll.mjfSorket.IsConnet())
            {
                UnitySystemConf.GameBaseAll.mjfSorket.Closed();
            }

            SendReconnection();
        }
    }


}
