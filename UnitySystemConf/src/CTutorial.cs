using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The beginner's guide. A guide is the Tutorial table's rows of one ID, run step by step in
/// subID order; CTutorialFocus shows each step (the dimmed screen, the finger on a control, the
/// girl's talk). A step's m_condition starts its guide: [0] the condition (OnTutorCondition, or
/// TutorialStepConditionEnum.Battle with [1] the pass ID and [2] the TutorialFightOp or
/// BattleTutorType), [1] its value. m_fnshop (TutorialFnshOp) says what ends the step; m_args
/// holds: for a click the frame's name, the control's name, the guide id and the sub object; for a
/// talk the talk ID; for a wait the seconds; for a panel the frame's name. m_showcity: 1 the step
/// runs in the city, 2 on the world map. When the last step ends the guide counts as done: its ID
/// becomes the player's rookie step, saved on the server, and m_affiliatedId (if any) begins.
/// </summary>
class CTutorial
{
    /// <summary>
    /// Battle moments that may start a guide: the third field of a battle condition.
    /// </summary>
    public enum TutorialFightOp
    {
        FOP_Win = 0,        //战斗胜利
        FOP_AutoFight = 2,  //自动战斗
        FOP_GunSkill = 3,   //枪技能
        FOP_SkillBtn = 4,   //英雄技能按钮
    }

    /// <summary>
    /// Outside-battle conditions that start a guide: m_condition[0].
    /// </summary>
    public enum OnTutorCondition
    {
        TC_LevelUP = 1,         //升级到某级
        TC_MainRoleStar = 2,    //主角升阶
        TC_MapFrame = 3,        //进入世界地图
        TC_PhysicalPower = 4,   //体力不足
        TC_Task = 5,            //完成任务
    }

    private const int ShowCity = 1;
    private const int ShowMap = 2;

    /// <summary>
    /// A guide is running.
    /// </summary>
    public static bool s_IsActive = false;

    private static int s_guideId = 0;
    private static int s_stepId = 0;
    private static bool s_bStepShown = false;
    /// <summary>
    /// When a wait step ends, in real seconds since start-up (the battle may be paused).
    /// </summary>
    private static float s_fWaitEnd = 0f;
    private static float s_fOldTimeScale = 1f;
    private static BetterMain s_bm = null;

    /// <summary>
    /// The tavern's guide: the first guide whose first step points into the tavern screen.
    /// </summary>
    public static int barid
    {
        get
        {
            string barName = Enum_PrefabName.UI_BarPrefab.ToString();
            foreach (KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> guide in CData_Tutorial.GetInstance().GetAll())
            {
                CData_Tutorial_Element first = FirstStep(guide.Key);
                if (first != null && first.m_args != null && first.m_args.Length > 0 && first.m_args[0] == barName)
                    return guide.Key;
            }
            return 0;
        }
    }

    /// <summary>
    /// The guide running, or when none runs the last guide done (the rookie step).
    /// </summary>
    public static int GetGuideId()
    {
        return s_IsActive ? s_guideId : UnitySystemConf.SystemData.m_ucRookieStep;
    }

    public static int GetStepId()
    {
        return s_IsActive ? s_stepId : 1;
    }

    /// <summary>
    /// Starts guide id at its first step, unless it is done already.
    /// </summary>
    public static void Begin(int id, BetterMain bm = null)
    {
        if (id <= 0 || IsGuideDone(id))
            return;
        CData_Tutorial_Element first = FirstStep(id);
        if (first == null)
            return;
        StartGuide(id, first.m_subID, bm);
    }

    /// <summary>
    /// Runs step stepId of guide guideId.
    /// </summary>
    public static void StartGuide(int guideId, int stepId, BetterMain bm = null)
    {
        CData_Tutorial_Element step = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(guideId, stepId);
        if (step.GetError())
            return;
        s_IsActive = true;
        s_guideId = guideId;
        s_stepId = stepId;
        if (bm != null)
            s_bm = bm;
        s_bStepShown = false;
        float fWait = 0f;
        if (step.m_fnshop == (int)TutorialFnshOp.OP_WaitSec)
            float.TryParse(Arg(step, 0), out fWait);
        s_fWaitEnd = Time.realtimeSinceStartup + fWait;
        if (step.m_pause == 1 && Time.timeScale > 0f)
        {
            s_fOldTimeScale = Time.timeScale;
            Time.timeScale = 0f;
        }
        ShowStep(step);
    }

    /// <summary>
    /// Shows the running guide's current step again, e.g. when the city opens.
    /// </summary>
    public static void StartGuide()
    {
        if (!s_IsActive)
            return;
        CData_Tutorial_Element step = CurStep();
        if (step != null)
            ShowStep(step);
    }

    /// <summary>
    /// Called every frame while a guide runs: a click step whose control was not there yet tries
    /// again, a wait step counts down, a panel step ends when its panel is open.
    /// </summary>
    public static void FrameUpdate()
    {
        CData_Tutorial_Element step = CurStep();
        if (step == null)
            return;
        switch ((TutorialFnshOp)step.m_fnshop)
        {
            case TutorialFnshOp.OP_ClickBtn:
            case TutorialFnshOp.OP_BattleShield:
                if (!s_bStepShown)
                    ShowStep(step);
                break;
            case TutorialFnshOp.OP_WaitSec:
                if (Time.realtimeSinceStartup >= s_fWaitEnd)
                    NextStep();
                break;
            case TutorialFnshOp.OP_OpenPanel:
                if (IsFrameOpen(Arg(step, 0)))
                    NextStep();
                break;
        }
    }

    static void ShowStep(CData_Tutorial_Element step)
    {
        CTutorialFocus focus = CTutorialFocus.GetInstance();
        switch ((TutorialFnshOp)step.m_fnshop)
        {
            case TutorialFnshOp.OP_NpcTalk:
                {
                    int talkId;
                    int.TryParse(Arg(step, 0), out talkId);
                    focus.ShowGirlTalk(step.m_Showgirl, talkId, step.m_Showvoice);
                    s_bStepShown = true;
                }
                break;
            case TutorialFnshOp.OP_ClickBtn:
            case TutorialFnshOp.OP_BattleShield:
                {
                    string frameName = Arg(step, 0);
                    string ctrlName = Arg(step, 1);
                    string id = Arg(step, 2);
                    string subObj = Arg(step, 3);
                    if (!CTutorialFocus.findBaseFrame(frameName))
                        return;
                    bool found;
                    if (!string.IsNullOrEmpty(id))
                        found = focus.findCtrlInFrame3(ctrlName, id, subObj) != null;
                    else
                        found = focus.Focus(frameName, ctrlName);
                    if (!found)
                        return;
                    focus.ShowTalkArrow(step.m_Showarrow > 0, step.m_Showtext, step.m_Showgirl, step.m_Showvoice);
                    s_bStepShown = true;
                }
                break;
            default:
                s_bStepShown = true;
                break;
        }
        if (s_bStepShown && focus.m_UIinfo != null)
            focus.ShowSkipBtn(step.m_skip != null && step.m_skip.Length > 0 ? step.m_skip[0] : 1);
    }

    /// <summary>
    /// Ends the current step and runs the next one; after the last step the guide is done.
    /// </summary>
    static void NextStep()
    {
        RestoreTimeScale();
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        CData_Tutorial_Element next = null;
        foreach (CData_Tutorial_Element step in Steps(s_guideId))
        {
            if (step.m_subID > s_stepId && (next == null || step.m_subID < next.m_subID))
                next = step;
        }
        if (next != null)
            StartGuide(s_guideId, next.m_subID, s_bm);
        else
            FinishGuide();
    }

    static void FinishGuide()
    {
        int guideId = s_guideId;
        CData_Tutorial_Element first = FirstStep(guideId);
        s_IsActive = false;
        s_guideId = 0;
        s_stepId = 0;
        s_bStepShown = false;
        RestoreTimeScale();
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);

        if (guideId > UnitySystemConf.SystemData.m_ucRookieStep)
        {
            UnitySystemConf.SystemData.m_ucRookieStep = (byte)guideId;
            C2SReqSaveRookieStep pak = new C2SReqSaveRookieStep();
            pak.m_ucRookieStep = (byte)guideId;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, new object[] { pak });
        }
        if (first != null && first.m_affiliatedId > 0)
            Begin(first.m_affiliatedId, s_bm);
    }

    static void RestoreTimeScale()
    {
        if (Time.timeScale == 0f)
            Time.timeScale = s_fOldTimeScale > float.Epsilon ? s_fOldTimeScale : 1f;
    }

    /// <summary>
    /// The focused control was clicked: a click (or open panel) step ends.
    /// </summary>
    public static void OnButtonClickEvent(GameObject btn)
    {
        CData_Tutorial_Element step = CurStep();
        if (step == null)
            return;
        if (step.m_fnshop == (int)TutorialFnshOp.OP_ClickBtn || step.m_fnshop == (int)TutorialFnshOp.OP_OpenPanel
            || step.m_fnshop == (int)TutorialFnshOp.OP_BattleShield)
            NextStep();
    }

    /// <summary>
    /// The girl's talk was clicked away: a talk step ends.
    /// </summary>
    public static void OnTalkFinish(int talkId)
    {
        CData_Tutorial_Element step = CurStep();
        if (step != null && step.m_fnshop == (int)TutorialFnshOp.OP_NpcTalk)
            NextStep();
    }

    /// <summary>
    /// The battle's guided click was made: the battle step ends.
    /// </summary>
    public static void OnBattleGuideClick()
    {
        if (CurStep() != null)
            NextStep();
    }

    /// <summary>
    /// The skip button: the whole guide counts as done.
    /// </summary>
    public static void SkipCurStep()
    {
        if (s_IsActive)
            FinishGuide();
    }

    /// <summary>
    /// The first guide not done yet whose condition is cond with value (a condition without a
    /// value matches any); 0 when none.
    /// </summary>
    public static int GetIdByCondition(OnTutorCondition cond, int value)
    {
        return FindGuide(delegate(string[] c)
        {
            if (c.Length < 1 || ParseInt(c[0]) != (int)cond)
                return false;
            return c.Length < 2 || ParseInt(c[1]) == value;
        });
    }

    /// <summary>
    /// The battle guide of the current pass for op (and hero heroId, skill arg where the condition
    /// names them); 0 when none.
    /// </summary>
    public static int CheckBattleGuide(TutorialFightOp op, int heroId, int arg = -1)
    {
        int passId = Mgr.Prop.WorldMap.m_passID;
        return FindGuide(delegate(string[] c)
        {
            if (c.Length < 3 || ParseInt(c[0]) != (int)TutorialStepConditionEnum.Battle)
                return false;
            if (ParseInt(c[1]) != passId || ParseInt(c[2]) != (int)op)
                return false;
            if (c.Length > 3 && ParseInt(c[3]) != heroId)
                return false;
            return c.Length < 5 || arg < 0 || ParseInt(c[4]) == arg;
        });
    }

    /// <summary>
    /// The guide that starts when the current pass is won; 0 when none.
    /// </summary>
    public static int BattleCanGuide()
    {
        int passId = Mgr.Prop.WorldMap.m_passID;
        return FindGuide(delegate(string[] c)
        {
            return c.Length == 2 && ParseInt(c[0]) == (int)TutorialStepConditionEnum.Battle && ParseInt(c[1]) == passId;
        });
    }

    /// <summary>
    /// A guide is running, waiting for its step's done condition: the battle's win screen then
    /// keeps the level-up screen only for a level-up guide (BattleWinFrame).
    /// </summary>
    public static bool CheckIsDoneCondition()
    {
        return s_IsActive;
    }

    /// <summary>
    /// The running guide's step needs the city while the player is elsewhere.
    /// </summary>
    public static bool CheckNeedToCity()
    {
        CData_Tutorial_Element step = CurStep();
        return step != null && step.m_showcity == ShowCity && UISceneLoading.Instance.m_SceneType != SceneType.mainCity;
    }

    /// <summary>
    /// Every guide of the table is done.
    /// </summary>
    public static bool IsFinishGuide()
    {
        int last = 0;
        foreach (int id in CData_Tutorial.GetInstance().GetAll().Keys)
        {
            last = Math.Max(last, id);
        }
        return UnitySystemConf.SystemData.m_ucRookieStep >= last && !s_IsActive;
    }

    /// <summary>
    /// Guide id runs now.
    /// </summary>
    public static bool InNeedGuide(int id)
    {
        return s_IsActive && id > 0 && s_guideId == id;
    }

    public static bool IsGuideInCity()
    {
        CData_Tutorial_Element step = CurStep();
        return step != null && step.m_showcity == ShowCity;
    }

    public static bool IsGuideInMap()
    {
        CData_Tutorial_Element step = CurStep();
        return step != null && step.m_showcity == ShowMap;
    }

    /// <summary>
    /// While a guide runs the hero list keeps its order fresh, so the guided hero is where the
    /// guide points.
    /// </summary>
    public static bool IsRefreshHeroList()
    {
        return s_IsActive;
    }

    /// <summary>
    /// The running guide's step works in frame frameName, so the frame should not open other
    /// screens over it.
    /// </summary>
    public static bool IsShowMapOrCity(string frameName)
    {
        CData_Tutorial_Element step = CurStep();
        return step != null && Arg(step, 0) == frameName;
    }

    /// <summary>
    /// Reaching level starts a guide that runs in the city.
    /// </summary>
    public static bool LvlupToCityGuide(int level)
    {
        int id = GetIdByCondition(OnTutorCondition.TC_LevelUP, level);
        if (id <= 0)
            return false;
        CData_Tutorial_Element first = FirstStep(id);
        return first != null && first.m_showcity == ShowCity;
    }

    /// <summary>
    /// After the level-up screens close, shows the running guide's step if it runs where the
    /// player is (bCity: in the city, else on the map).
    /// </summary>
    public static void MapOrCityFrameOpenPanel(bool bCity)
    {
        CData_Tutorial_Element step = CurStep();
        if (step == null)
            return;
        if (step.m_showcity == (bCity ? ShowCity : ShowMap))
            ShowStep(step);
    }

    /// <summary>
    /// On the map: shows the running guide's talk or open-panel step.
    /// </summary>
    public static void StartTalkOrOpenPanelGuide()
    {
        CData_Tutorial_Element step = CurStep();
        if (step == null)
            return;
        if (step.m_fnshop == (int)TutorialFnshOp.OP_NpcTalk || step.m_fnshop == (int)TutorialFnshOp.OP_OpenPanel)
            ShowStep(step);
    }

    static CData_Tutorial_Element CurStep()
    {
        if (!s_IsActive)
            return null;
        CData_Tutorial_Element step = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(s_guideId, s_stepId);
        return step.GetError() ? null : step;
    }

    static IEnumerable<CData_Tutorial_Element> Steps(int guideId)
    {
        return CData_Tutorial.GetInstance().GetValue_ByID(guideId).Values;
    }

    static CData_Tutorial_Element FirstStep(int guideId)
    {
        CData_Tutorial_Element first = null;
        foreach (CData_Tutorial_Element step in Steps(guideId))
        {
            if (first == null || step.m_subID < first.m_subID)
                first = step;
        }
        return first;
    }

    static bool IsGuideDone(int guideId)
    {
        return guideId <= UnitySystemConf.SystemData.m_ucRookieStep;
    }

    /// <summary>
    /// The lowest guide not done whose first step's condition passes match.
    /// </summary>
    static int FindGuide(Predicate<string[]> match)
    {
        int found = 0;
        foreach (int id in CData_Tutorial.GetInstance().GetAll().Keys)
        {
            if (IsGuideDone(id) || (found != 0 && id >= found))
                continue;
            CData_Tutorial_Element first = FirstStep(id);
            if (first != null && first.m_condition != null && match(first.m_condition))
                found = id;
        }
        return found;
    }

    static bool IsFrameOpen(string frameName)
    {
        if (string.IsNullOrEmpty(frameName))
            return false;
        IFrame frame = Mgr.UI.GetFrame(frameName);
        return frame != null && frame.Actived;
    }

    static string Arg(CData_Tutorial_Element step, int index)
    {
        if (step.m_args == null || index >= step.m_args.Length)
            return string.Empty;
        return step.m_args[index];
    }

    static int ParseInt(string s)
    {
        int v;
        int.TryParse(s, out v);
        return v;
    }
}
