/*
 * Runs a hunt-stage victory panel that reveals results in timed steps. Active stores the pass id
 * and Show resets the widgets, binds the buttons and queues the first step. RefreshShow sets a
 * countdown for the pending step; when Update sees that countdown cross zero it calls the step
 * method, which queues the next step and calls RefreshShow again. The order is title after 0.2 s,
 * damage stats 1.2 s later, grade 1.8 s later and items 0.5 s later. ShowItem then queues Null,
 * which ends the chain. Meanwhile Update counts up the damage label and fills the progress bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class DarkHuntWin : UIBasePanel
{
    public GameObject mUI_BlackHuntWin = null;
    public UI_BlackHuntWinUI m_BlackHuntWinInfo;

    /// <summary>
    /// Seconds left before Update fires the step in m_EnumShowWinType; a step fires only on the
    /// frame the countdown crosses zero.
    /// </summary>
    float m_fFinalTriggDelayTm = 0.0f;
    // 子节点触发的延迟时间
    float[] m_showTime = new float[] { 0.2f, 1.2f, 1.8f, 0.5f };
    /// <summary>
    /// The pending step; Null, ShowCondition and ShowHero set no countdown, so the chain stops on
    /// them.
    /// </summary>
    EnumShowWinType m_EnumShowWinType = EnumShowWinType.ShowTitle;

    public BetterMain m_BetterMain = null;

    public int m_PassID = 0;

    public float m_Progress = 0.0f;
    public float m_ProgressAdd = 0.01f;

    public float m_EnemyBeatedHpAdd = 0.0f;

    public float m_EnemyBeatedHp = 0.0f;


    /// <summary>
    /// Maps item id to the count shown in the reward row; DeInited clears it.
    /// </summary>
    private Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();
    public DarkHuntWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    public override void Active(object arg)
    {
        // arg must be a boxed int, or the cast throws.
        m_PassID = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        //--------创建共享对象-------
        Creat();
        //--------------------------

        base.ActiveComplete();
        Show();
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }
    // 创建共享对象
    public void Creat()
    {
        // Binds the frame object only once; GoNext nulls the reference so a later activation binds
        // again.
        if (mUI_BlackHuntWin)
        {
            return;
        }
        
        mUI_BlackHuntWin = FrameObj;

        mUI_BlackHuntWin.SetActive(true);
        m_BlackHuntWinInfo = mUI_BlackHuntWin.GetComponent<UI_BlackHuntWinUI>();
    }
    // 刷新函数
    public void Show()
    {

        m_EnumShowWinType = EnumShowWinType.ShowTitle;
        m_BetterMain = BetterMain.s_BattleInst;


        m_BlackHuntWinInfo.m_WinHeadBG.SetActive(false);

        m_BlackHuntWinInfo.m_TotalDamage.gameObject.SetActive(false);
        m_BlackHuntWinInfo.m_Label_Destory.gameObject.SetActive(false);
        m_BlackHuntWinInfo.m_DestoryNum.gameObject.SetActive(false);
        m_BlackHuntWinInfo.m_DestoryLine.gameObject.SetActive(false);
        m_BlackHuntWinInfo.m_Evaluation.gameObject.SetActive(false);

        UIEventListener.Get(m_BlackHuntWinInfo.m_ButtoneNext).onClick = GoNext;
        UIEventListener.Get(m_BlackHuntWinInfo.m_Button_GoBackCityMain).onClick = GoBackMainCity;
        UIEventListener.Get(m_BlackHuntWinInfo.m_Button_BattleData).onClick = ClickBattleData;


        // Resets the damage count-up so Update starts it from zero.
        m_EnemyBeatedHpAdd = 0;
        RefreshShow();
    }

    private void ClickBattleData(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BATTLEDATA);
    }

    private void GoBackMainCity(GameObject go)
    {
        // Clears rewards and counters before leaving for the main city scene.
        DeInited();
        DeActive();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
    }

    /// <summary>
    /// Only sets the countdown; for steps without a delay the previous value has already reached
    /// zero or below, so Update fires nothing more.
    /// </summary>
    void RefreshShow()
    {
        switch (m_EnumShowWinType)
        {
            case EnumShowWinType.Null:
                break;
            case EnumShowWinType.ShowTitle:
                m_fFinalTriggDelayTm = m_showTime[0];
                break;
            case EnumShowWinType.ShowCondition:
                break;
            case EnumShowWinType.ShowItem:
                m_fFinalTriggDelayTm = m_showTime[3]; //3
                break;
            case EnumShowWinType.ShowHero:
                break;
            case EnumShowWinType.ShowEvaluation:
                m_fFinalTriggDelayTm = m_showTime[2]; // 2
                break;
            case EnumShowWinType.ShowDestory:
                m_fFinalTriggDelayTm = m_showTime[1]; // 1
                break;
            default:
                break;
        }
    }

    public void ShowTitle()
    {
        m_EnumShowWinType = EnumShowWinType.ShowDestory;
        m_BlackHuntWinInfo.m_WinHeadBG.SetActive(true);

        // Restarts every tween on the header; with ignoreTimeScale false they follow
        // Time.timeScale.
        UITweener[] component = m_BlackHuntWinInfo.m_WinHeadBG.GetComponents<UITweener>();
        foreach (var com in component)
        {
            com.ignoreTimeScale = false;
            com.ResetToBeginning();
            com.PlayForward();
        }

        RefreshShow();
    }

    public void ShowDestory()
    {
        m_EnumShowWinType = EnumShowWinType.ShowEvaluation;


        // uiHp is a percent, e.g. 73 gives m_Progress 0.73, the bar's target; finalHp[0] is the
        // total the label counts up to.
        byte uiHp = m_BetterMain.GetAllEnemyHpHurtPercent();
        var finalHp = m_BetterMain.GetAllEnemyHpStatus();
        float _totalHP = (float)finalHp[0];
        m_EnemyBeatedHp = finalHp[0];
        m_Progress = (uiHp / 100f);


        m_BlackHuntWinInfo.m_TotalDamage.gameObject.SetActive(true);
        m_BlackHuntWinInfo.m_Label_Destory.gameObject.SetActive(true);
        m_BlackHuntWinInfo.m_Label_Destory.text = _totalHP.ToString();
        m_BlackHuntWinInfo.m_DestoryNum.gameObject.SetActive(true);
        m_BlackHuntWinInfo.m_DestoryNum.text = uiHp + "%";
        m_BlackHuntWinInfo.m_DestoryLine.gameObject.SetActive(true);
        // The bar starts empty so Update can fill it toward m_Progress.
        m_BlackHuntWinInfo.m_DestoryLine.value = 0f;
        RefreshShow();
    }

    public void ShowEvaluation()
    {
        m_EnumShowWinType = EnumShowWinType.ShowItem;
        byte btRank = UIBattleMain.Instance().m_curRewardGrade;
        string strGrade = string.Empty;
        // Grade values 1 to 5 select the D, C, B, A and S sprites.
        switch (btRank)
        {
            case 1:
                strGrade = "D";
                break;
            case 2:
                strGrade = "C";
                break;
            case 3:
                strGrade = "B";
                break;
            case 4:
                strGrade = "A";
                break;
            case 5:
                strGrade = "S";
                break;
            default:
                break;
        }
        m_BlackHuntWinInfo.m_Evaluation.gameObject.SetActive(true);
        m_BlackHuntWinInfo.m_Sprite_Evaluation.spriteName = "Evaluate_" + strGrade;
        RefreshShow();
    }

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

    public void ShowItem()
    {
        m_EnumShowWinType = EnumShowWinType.Null;

        CData_EctypeActIndex_Element passConfig = CData_EctypeActIndex.GetInstance().GetValue_ByEctypeID(m_PassID);
        // The step is already Null, so returning here ends the sequence with no rewards shown.
        if (passConfig.GetError())
        {
            ILog.WarnFormat("m_PassID=<{0}>,error", m_PassID);
            return;
        }

        // Picks the first hit region whose upper bound (index 1) is at least the percent, e.g.
        // with bounds 20, 40, 60 and 80, a progress of 73 selects reward set 4 and anything above
        // 80 selects set 5.
        int progress = (int)(m_Progress * 100f);
        int[][] itemGet;
        if (progress <= passConfig.m_HitRegion1[1])
        {
            itemGet = passConfig.m_ShowReward1;
        }
        else if (progress <= passConfig.m_HitRegion2[1])
        {

            itemGet = passConfig.m_ShowReward2;
        }
        else if (progress <= passConfig.m_HitRegion3[1])
        {
            itemGet = passConfig.m_ShowReward3;
        }
        else if (progress <= passConfig.m_HitRegion4[1])
        {
            itemGet = passConfig.m_ShowReward4;
        }
        else
        {
            itemGet = passConfig.m_ShowReward5;
        }

        // The double is on when today matches any listed weekday and the configured multiple is
        // not 1.0; counts are then doubled, whatever that multiple is.
        var doubleConf = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(1);
        bool isDoubleActivity = false;
        int tDayOfWeek = GameUtility.GetInstance().GetWeekDayToday();
        if (!doubleConf.GetError())
        {
            for (int i = 0; i < doubleConf.m_Week.Length; i++)
            {
                isDoubleActivity |= doubleConf.m_Week[i] == tDayOfWeek && !(doubleConf.m_Multiple == 1.0f);
            }
        }

        int multiple = isDoubleActivity ? 2 : 1;

        foreach (var item in itemGet)
        {
            // Only the first entry per item id is kept; later duplicates are ignored.
            if (!m_GoldDic.ContainsKey(item[0]))
            {
                m_GoldDic.Add(item[0], item[1] * multiple);
            }
        }

        int i2 = 0;
        foreach (var item in m_GoldDic)
        {
            GameObject goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_BlackHuntWinInfo.m_ItemGroup);
            // Icons sit 100 units apart and grow from zero, each 0.1 s after the previous one.
            goItem.transform.localPosition = new Vector3(i2 * 100, 0, 0);
            goItem.transform.localScale = Vector3.zero;
            goItem.name = item.Key.ToString();

            UIEquipPro pro = goItem.AddComponent<UIEquipPro>();
            pro.SetItemPro(item.Key);
            pro.ShowNum(item.Value, true);
            pro.itemNumber = item.Value;

            UIEventListener.Get(goItem).onPress = IconPress;

            TweenScale tl = goItem.AddComponent<TweenScale>();
            tl.from = Vector3.zero;
            tl.to = Vector3.one;
            tl.duration = 0.2f;
            tl.delay = 0.1f * i2;

            i2++;
        }
    }

    public void GoNext(GameObject go)
    {
        DeInited();
        // Destroys the frame object and clears the reference so Creat fetches it again, then hands
        // control to the BattleWinFrame panel.
        UnityEngine.Object.Destroy(mUI_BlackHuntWin);
        mUI_BlackHuntWin = null;

        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
    }

    private void DeInited()
    {
        m_GoldDic.Clear();
        m_EnemyBeatedHpAdd = 0;
    }

    public override void Update()
    {
        base.Update();

        // Runs only while the damage bar is enabled. The label rises by (int)(total·deltaTime) per
        // frame, about one second overall, e.g. a total of 5000 at 60 fps adds 83 per frame. The
        // bar grows by deltaTime·m_Progress, so it also fills in about a second.
        if (m_BlackHuntWinInfo && m_BlackHuntWinInfo.m_DestoryLine && m_BlackHuntWinInfo.m_DestoryLine.enabled)
        {
            if (m_EnemyBeatedHpAdd <= m_EnemyBeatedHp)
            {
                m_BlackHuntWinInfo.m_Label_Destory.text = Convert.ToString(m_EnemyBeatedHpAdd);
                m_EnemyBeatedHpAdd += (int)(m_EnemyBeatedHp * Time.deltaTime);
            }
            else
            {
                m_BlackHuntWinInfo.m_Label_Destory.text = Convert.ToString(m_EnemyBeatedHp);
            }

            if (m_BlackHuntWinInfo.m_DestoryLine.value < m_Progress)
            {
                m_BlackHuntWinInfo.m_DestoryLine.value += Time.deltaTime * m_Progress;
                m_BlackHuntWinInfo.m_Label_DestoryPercent.text = (int)(m_BlackHuntWinInfo.m_DestoryLine.value * 100) + "%";
            }
        }

        // The step countdown runs only while the frame object exists.
        if (mUI_BlackHuntWin)
        {
            if (m_fFinalTriggDelayTm > 0)
            {
                m_fFinalTriggDelayTm -= Time.deltaTime;
                if (m_fFinalTriggDelayTm <= 0)
                {
                    switch (m_EnumShowWinType)
                    {
                        case EnumShowWinType.Null:
                            break;
                        case EnumShowWinType.ShowTitle:
                            ShowTitle();
                            break;
                        case EnumShowWinType.ShowCondition:
                            break;
                        case EnumShowWinType.ShowItem:
                            ShowItem();
                            break;
                        case EnumShowWinType.ShowHero:
                            break;
                        case EnumShowWinType.ShowEvaluation:
                            ShowEvaluation();
                            break;
                        case EnumShowWinType.ShowDestory:
                            ShowDestory();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
