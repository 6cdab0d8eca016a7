/*
 * Places the leader figure on the world map and walks it along waypoints from one grid to the
 * next. It also runs the unlock sequence that plays flag animations, fades clouds and opens route
 * lines. Update calls FlagAnimation and then HeroRun every frame. FlagAnimation steps a state
 * machine held in m_CurAnimation, with a sub-state in m_curStating, while HeroRun moves the figure
 * toward m_Dst and turns it toward m_rotTarget. StartPlayUnlockFlag must run first so the flags,
 * cloud materials and m_nextGridId are set before the states read them. The End state hands over
 * to run2NextGrid, and reaching the last waypoint triggers onMoveEnd and EndUnlockFlagView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr.Resource;

public class WMapLeadCtrl : MonoBehaviour
{
    private Vector3 m_Dst;
    private int m_CurPathIdx;
    private bool m_isMoving;
    private int mEctypeID;
    private int mgridID;
    /// <summary>
    /// Facing that HeroRun slerps toward every frame; it is reset to 180 degrees about Y when a
    /// walk ends.
    /// </summary>
    private Quaternion m_rotTarget;
    private GameObject pathroot;
    /// <summary>
    /// Waypoints of the current walk: index 0 is the start position, and m_CurPathIdx is the index
    /// of the waypoint being walked toward.
    /// </summary>
    private List<Vector3> m_Path = new List<Vector3>();
    /// <summary>
    /// Walk speed in world units per second, fed to MoveTowards in HeroRun.
    /// </summary>
    private float m_speed = 3.2f;

    public GameObject m_MapNomalLine;
    public GameObject m_MapHardLine;
    public GameObject m_pathNormal;
    public GameObject m_pathSpec;
    //--------------------

    private int m_nextGridId;
    /// <summary>
    /// Current step of the unlock sequence; None leaves FlagAnimation idle.
    /// </summary>
    private animationState m_CurAnimation;
    /// <summary>
    /// Sub-state (enter, running, exit) of whichever step is current; it is one field shared by all
    /// steps, not one per step.
    /// </summary>
    private Stating m_curStating;
    private MapFrame m_map;
    private bool m_isTestMove;                                             //测试移动

    private GameObject m_goEliteAchFlag;                     //当前解锁精英成就副本旗子
    private GameObject m_goFlag;                                //当前解锁旗子
    /// <summary>
    /// Materials of every renderer under the cloud being unlocked, faded together by DisableCloud.
    /// </summary>
    private List<Material> m_goClouds = new List<Material>();         //当前解锁云层
    public bool m_bUnlockEliteAchieveEctype;             // 解锁精英

    private string _effectNameUnlcokFlag = "EctypeActUnlockMapPointLight";
    private GameObject tempGo;
    private GameObject _tempTitle;
    /// <summary>
    /// True while at least one cloud material still has alpha above 0.
    /// </summary>
    private bool bPlayingCloud;
    private string curAni = "activity";
    /// <summary>
    /// Countdown for the flag animation steps; it is reloaded only when at or below zero, and each
    /// countdown ends there, so the next step starts with a fresh load.
    /// </summary>
    private float m_deTime;
    private GameObject actLine;
    private GameObject targetAct;
    private GameObject targetKeep;

    private enum Stating
    {
        enter,
        running,
        exit,
    }
    private enum animationState
    {
        None,
        EliteAchieveEctype,
        Cloud,
        Flag,
        Line,
        End
    }
    public void OnEctypeChanged(PassTypeEnmu passtype = PassTypeEnmu.General, bool bLastFlag = false)
    {
        int ectypeID = Mgr.Prop.WorldMap.MapID;
        int passType = (int)Mgr.Prop.WorldMap.PassType;
        CData_EctypeCfg_Element item = Mgr.Prop.WorldMap.GetShowPass(ectypeID, passType);
        // HeroTalk looks talks up in EctypeStoryCfg by this stage id (MapID is the chapter).
        mEctypeID = item.m_EctypeID;
        CData_EctypeStoryCfg_Element element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.m_EctypeID);
        CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(element.m_EctypeGID);
        Vector3 pos = new Vector3(cfg.m_EctypePos[0], cfg.m_EctypePos[1], cfg.m_EctypePos[2]);
        gameObject.transform.position = pos;
        m_isMoving = false;
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        // Making the target equal to the current rotation stops HeroRun from turning.
        m_rotTarget = gameObject.transform.rotation;

        GameObject go = GameObject.Find("GameObject_SpecPath");
        if (go)
        {
            go.SetActive(false);
            m_pathNormal = go;
        }
        GameObject go2 = GameObject.Find("GameObject_path");
        if (go2)
        {
            go2.SetActive(false);
            m_pathSpec = go2;

        }
        // pathroot is chosen only while it is null: Elite uses the object found as
        // GameObject_SpecPath, other pass types the one found as GameObject_path; if that find
        // failed it stays null and a later call tries again.
        if (pathroot == null)
        {
            if (passtype == PassTypeEnmu.Elite)
            {
                pathroot = go;
            }
            else
            {
                pathroot = go2;
            }
        }
    }

    public void SetProPos()
    {
        int ectypeID = Mgr.Prop.WorldMap.MapID;
        int passType = (int)Mgr.Prop.WorldMap.PassType;
        CData_EctypeCfg_Element item = Mgr.Prop.WorldMap.GetShowPass(ectypeID, passType);
        CData_EctypeStoryCfg_Element element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.m_EctypeID);
        // Same lookup as OnEctypeChanged, but one grid earlier; e.g. grid 12 places the figure at
        // row 11's position.
        CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(element.m_EctypeGID-1);
        Vector3 pos = new Vector3(cfg.m_EctypePos[0], cfg.m_EctypePos[1], cfg.m_EctypePos[2]);
        gameObject.transform.position = pos;
    }

    /// <summary>
    /// Teleports to the given grid, then builds a path to grid + 1 and starts walking unless a
    /// chapter talk or missing data stops it first.
    /// </summary>
    public void run2NextGrid(int grid)
    {
        mgridID = grid;
        CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(mgridID);
        if (cfg.GetError())
            return;
        gameObject.transform.position = new Vector3(cfg.m_EctypePos[0], cfg.m_EctypePos[1], cfg.m_EctypePos[2]);
        if (!m_isTestMove)
        {
            // A talk reported here ends the move, and the figure stays on this grid.
            if (HeroTalk(TalkTriggerPoint.OverChapter, grid, null, null))
            {
                return;
            }
        }
        // Without a row for grid + 1 there is nowhere to walk, so no path is started.
        cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(mgridID + 1);
        if (cfg.GetError())
            return;
        BeginPath();
        AddPathPnt(gameObject.transform.position);
        if (pathroot)
        {
            // Adds up to ten intermediate waypoints; e.g. for grid 5 the children Cube5_1, Cube5_2
            // and so on are added until the first name that is not found. Without pathroot the
            // walk is a straight line to the destination.
            for (int i = 0; i < 10; i++)
            {
                string gridName = "Cube" + mgridID + "_" + (i + 1);
                Transform target = pathroot.transform.FindChild(gridName);
                if (target == null)
                {
                    // If even the first waypoint is absent, EndPath sees a one-point path and does
                    // nothing, so the figure stays put.
                    if (i == 0)
                    {
                        EndPath(false);
                        return;
                    }
                    break;
                }
                else
                {
                    AddPathPnt(target.position);
                }

            }
        }

        AddPathPnt(new Vector3(cfg.m_EctypePos[0], cfg.m_EctypePos[1], cfg.m_EctypePos[2]));
        EndPath(true);
    }
    public void ShowUnlockFlagView()
    {
        // Only one temporary node is kept; a previous one is destroyed before building anew.
        if (tempGo)
        {
            Destroy(tempGo);
            tempGo = null;
        }

        MapFrame map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        map.OnSetTrigger(false);

        tempGo = NGUITools.AddChild(Mgr.UI.Root.gameObject, new GameObject("tempGo"));

        // The camera copy draws one depth above the original UI camera, which is then deactivated.
        GameObject camera = NGUITools.AddChild(tempGo, Mgr.UI.Root.ui_2D_Camera);
        camera.camera.depth += 1;
        Mgr.UI.Root.ui_2D_Camera.SetActive(false);

        _tempTitle = NGUITools.AddChild(tempGo, map.Script.m_GameObject_HoldGrop);

        tempGo.transform.position = new Vector3(0, 1000, 0);      //临时UI放在远处
    }
    //--------------1.生成/删除临时节点-----------
    /// <summary>
    /// 这几个方法使用地方：
    /// 当播放开启新地建动画时，需要显示界面，并遮盖“立即挑战“按钮
    /// 解锁全部副本/跳过教学，也需要隐藏”立即挑战“按钮，并且要拿出来，播放动画
    /// 在GameGuideCtrl和WMapLeadCtrl里用到。
    /// </summary>
    public void EndUnlockFlagView()
    {
        if (m_isTestMove == true)
            return;
		// Hands the node built by ShowUnlockFlagView to the unlock show frame; HeroRun calls this
		// when the last waypoint is reached.
		Mgr.UI.Active(FrameID.FRAME_ECTYPEUNLOCKSHOW,tempGo);

        GuideTalk guideTalk =  Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        // The guide talk is brought back only when its panel exists, has a pending talk and dark
        // hunting is open.
        if (guideTalk != null && guideTalk.m_IsHaveGuildTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
        {
            Mgr.UI.Active(FrameID.FRAME_GUIDETALK);
        }
    }
    public void DeleteTitleObj()
    {
        // Destroys only the copied title; the rest of tempGo is left alone.
        if (_tempTitle)
        {
            Destroy(_tempTitle);
            _tempTitle = null;
        }
    }
    //--------------结束“一”---------
    //-------------[简易]路径控制----------
    public void BeginPath()
    {
        // Must precede AddPathPnt: it drops earlier waypoints and stops any walk in progress.
        m_Path.Clear();
        m_CurPathIdx = 0;
        m_isMoving = false;
    }
    public void AddPathPnt(Vector3 v)
    {
        m_Path.Add(v);
    }
    public void EndPath(bool startm)
    {
        // A walk needs a start and at least one destination; with startm false the points are kept
        // but nothing moves.
        if (m_Path.Count < 2)
            return;
        if (startm)
            NextStep();
    }
    bool NextStep()
    {
        // Returns false once the destination is the last point; e.g. with 3 points, calls move the
        // index 0→1 and 1→2, then the third returns false and HeroRun ends the walk.
        if (m_CurPathIdx >= m_Path.Count - 1)
            return false;
        // The run loop starts only if not already playing, so it is not restarted at each
        // waypoint.
        if (!gameObject.animation.IsPlaying("run"))
            if (gameObject.animation["run"])
            {
                AnimationState state = gameObject.animation["run"];
                state.wrapMode = WrapMode.Loop;
                state.speed = 1.5F;
                gameObject.animation.Play("run");
            }
        m_isMoving = true;
        m_CurPathIdx++;
        m_Dst = m_Path[m_CurPathIdx];
        Vector3 r = m_Dst - gameObject.transform.position;
        // Direction is flattened onto the ground so the figure turns only about Y.
        r.y = 0;
        r = Vector3.Normalize(r);
        // FromToRotation gives the turn from the current forward; adding the current yaw to its Y
        // angle yields the absolute target facing.
        Quaternion _rot = Quaternion.FromToRotation(gameObject.transform.forward, r);
        Vector3 _euler = _rot.eulerAngles;
        _euler.y += gameObject.transform.rotation.eulerAngles.y;
        m_rotTarget = Quaternion.Euler(_euler);
        return true;//开启移动
    }
    public bool HeroTalk(TalkTriggerPoint TalkPoint, int gropid, int[] getherolist, byte[] bytes)
    {
        // Talks are keyed by mEctypeID from OnEctypeChanged; run2NextGrid treats true as a talk
        // that interrupts the move.
        return ChapterHeroTalK.Instance().ShowChapterTalk(mEctypeID, TalkPoint, gropid, getherolist, bytes);
    }
    void onMoveEnd()
    {
        if (!m_isTestMove)
        {
            // Talks are skipped in test mode.
            HeroTalk(TalkTriggerPoint.LeaderStop, mgridID, null, null);
        }
        m_isMoving = false;
        gameObject.animation["fight_idle"].wrapMode = WrapMode.Loop;
        gameObject.animation.Play("fight_idle");
        m_rotTarget = Quaternion.Euler(new Vector3(0, 180, 0));
        SystemGlobal.m_CollegeTouchMove = true;

        if (m_isTestMove == true)
        {
            // In test mode each arrival starts the walk from the next grid, chaining until
            // run2NextGrid finds no further row.
            run2NextGrid(mgridID + 1);
        }
    }

    public void Update()
    {
        // The flag sequence runs first, so a walk set up by the End step starts advancing in the
        // same frame.
        FlagAnimation();
        HeroRun();
    }

    public void HeroRun()
    {
        if ( gameObject.transform.rotation != m_rotTarget)
        {
            // Turning continues even when not moving, covering 5.5 × deltaTime of the remaining
            // angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, m_rotTarget, Time.deltaTime * 5.5f);
        }
        if (!m_isMoving)
            return;
        // MoveTowards lands exactly on m_Dst, which the equality test below relies on; at 3.2
        // units per second and 60 fps each frame covers about 0.053 units.
        transform.position = Vector3.MoveTowards(transform.position, m_Dst, m_speed * Time.deltaTime);
        // On arrival the next waypoint is taken; when none remains, the walk ends and the unlock
        // view is handed over.
        if (transform.position == m_Dst)
            if (!NextStep())
            {
                onMoveEnd();
                EndUnlockFlagView();
            }
    }

    //------------逻辑 开始-------


    #region 逻辑
    //点击立即挑战，关卡旗子开始运动（更新函数）
    public void StartPlayUnlockFlag()
    {
        InitFlagAnimationState();
    }

    //初始化旗子动画状态
    private void InitFlagAnimationState()
    {
        // m_nextGridId is the grid being unlocked: ShowLine reads its row and the one before, and
        // End walks from m_nextGridId - 1.
        m_nextGridId = Mgr.Prop.WorldMap.GridID;
        m_map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);

        if (m_map != null)
        {
            int gridId = Mgr.Prop.WorldMap.GetGridID();
            if (m_map.m_curToUnlockAch == true)                 //解锁精英
            {
                m_CurAnimation = animationState.EliteAchieveEctype;
                // The elite achievement flag is taken at the grid id from GetGridID, the ordinary
                // or elite flag at the grid before it.
                m_goEliteAchFlag = m_map.EliteAchieveFlagDic[gridId];
            }
            else
            {
                m_CurAnimation = animationState.Line;   
            }
            if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
            {
                m_goFlag = m_map.FlagDic[gridId - 1];
            }
            else
            {
                m_goFlag = m_map.EliteFlagDic[gridId - 1];
            }
            // Clouds from an earlier run are cleared before every material of every child renderer
            // is collected.
            m_goClouds.Clear();
            if (m_map.m_curUnlockCloud)
            {
                bPlayingCloud = true;
                Renderer[] rts = m_map.m_curUnlockCloud.GetComponentsInChildren<Renderer>();
                foreach (Renderer rt in rts)
                {
                    foreach (Material mat in rt.materials)
                    {
                        m_goClouds.Add(mat);
                    }
                }
            }
            else
            {
                bPlayingCloud = false;
            }
            return;
        }
        else
        {
            Debug.Log("地图旗子初始化不正确");
        }
    }

    private void FlagAnimation()
    {
        // Sequence orders are EliteAchieveEctype, Flag, then Cloud, End or None; and Line, then
        // End.
        switch (m_CurAnimation)
        {
            case animationState.None:
                break;
            case animationState.EliteAchieveEctype:
                UnlockEliteAchieveEctype();
                break;
            case animationState.Flag:
                UnlockFlag();
                break;
            case animationState.Cloud:
                UnlockCloud();
                break;
            case animationState.Line:
                ShowLine();
                break;
            case animationState.End:
                // Walks from the grid before the unlocked one into it, then goes to None so the
                // walk starts only once.
                run2NextGrid(m_nextGridId - 1);
                m_CurAnimation = animationState.None;
                break;
            default:
                break;
        }
    }

    //解锁精英成就副本动画（开始地建）
    public void UnlockEliteAchieveEctype()
    {
        Animation currentAni = m_goEliteAchFlag.GetComponentInChildren<Animation>();
        // Without an Animation under the flag this step returns every frame and never advances.
        if (!currentAni)
            return;
        switch (m_curStating)
        {
            case Stating.enter:
                StaticMethod.PlayAnimation(this, currentAni, curAni, "idle_1");

                m_curStating = Stating.running;
                break;
            case Stating.running:
                // The timer is loaded with the activity clip's length on the first running frame,
                // then counted down; a 2 s clip exits after about 2 s of frames.
                if (m_deTime <= 0)
                {
                    m_deTime = currentAni[curAni].length;
                }
                m_deTime -= Time.deltaTime;
                if (m_deTime <= 0)
                {
                    m_curStating = Stating.exit;
                }
                break;
            case Stating.exit:
                m_CurAnimation = animationState.Flag;
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }


    //旗子动画（开始开启新地建）                         现已添加新地建直接上去
    public void UnlockFlag()
    {
        Animation currentAni = m_goFlag.GetComponentInChildren<Animation>();
        switch (m_curStating)
        {
            case Stating.enter:
                StaticMethod.PlayAnimation(this, currentAni, curAni, "idle_1");
                m_curStating = Stating.running;
                break;
            case Stating.running:
                if (m_deTime <= 0)
                {
                    m_deTime = currentAni[curAni].length;
                }
                m_deTime -= Time.deltaTime;
                if (m_deTime <= 0)
                {
                    m_curStating = Stating.exit;
                }
                break;
            case Stating.exit:
                // Goes to Cloud only when InitFlagAnimationState found a cloud; otherwise the
                // sequence stops at None and End is never reached.
                if (bPlayingCloud)
                {
                    m_CurAnimation = animationState.Cloud;
                }
                else
                {
                    m_CurAnimation = animationState.None;
                }
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Callback for the effect load in ShowLine; it spawns the effect at the map point of
    /// m_nextGridId.
    /// </summary>
    private void CreateUnlockFlagEffect(UnityEngine.Object obj)
    {
        // Nothing is spawned if the loaded object is absent.
        if (!obj)
            return;
        MapFrame map = Mgr.UI.GetActiveFrame(FrameID.MAP_FRAME) as MapFrame;
        UnityEngine.Object.Instantiate(obj, map.m_MapPointDic[m_nextGridId].transform.position, Quaternion.identity);
    }

    #region 云层更新
    public void UnlockCloud()
    {
        // enter lasts one frame; running fades every frame until DisableCloud reports nothing left
        // visible, then exit moves to End.
        switch (m_curStating)
        {
            case Stating.enter:
                m_curStating = Stating.running;
                break;
            case Stating.running:
                DisableCloud();
                if (!bPlayingCloud)
                {
                    m_curStating = Stating.exit;
                }
                break;
            case Stating.exit:
                m_CurAnimation = animationState.End;
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }

    private void DisableCloud()
    {
        // Cleared first and set again by any material still visible, so it ends false only when
        // every alpha is 0, or at once with no materials. Each call lowers alpha by 0.005, so full
        // opacity takes 200 calls.
        bPlayingCloud = false;
        if (m_goClouds.Count == 0)
            return;
        foreach (Material item in m_goClouds)
        {
            Color curTintColor = item.GetColor("_TintColor");
            float alpha = curTintColor.a - 0.005f;
            alpha = Mathf.Clamp(alpha, 0, 1);
            Color tintColor = new Color(curTintColor.r, curTintColor.g, curTintColor.b, alpha);
            item.SetColor("_TintColor", tintColor);
            Debug.Log(tintColor);
            if (alpha > 0)
            {
                bPlayingCloud = true;
            }
        }
    }
    #endregion

    #region 线段开启
    private void ShowLine()
    {
        switch (m_curStating)
        {
            case Stating.enter:

                CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(m_nextGridId);
                targetAct = null;
                // An m_ActLine of "0" means the grid has no route line, and targetAct stays null.
                if (cfg.m_ActLine != "0")
                {
                    string actLineOpen = cfg.m_ActLine + "_activity";
                    string actLineKeep = cfg.m_ActLine + "_keep";
                    // m_EctypeAbility picks the parent: 1 the normal line object, 2 the hard one;
                    // other values show no line.
                    switch (cfg.m_EctypeAbility)
                    {
                        case 1:
                            if (!m_MapNomalLine.activeSelf)
                                m_MapNomalLine.SetActive(true);

                            // The parent's child named m_ActLine holds <name>_activity, shown now
                            // to play the opening, and <name>_keep, hidden until that ends.
                            actLine = m_MapNomalLine.transform.FindChild(cfg.m_ActLine).gameObject;  
                            if (!actLine.activeSelf)
                                actLine.SetActive(true);

                            targetAct = actLine.transform.FindChild(actLineOpen).gameObject;       //开启
                            if(!targetAct.activeSelf)
                                targetAct.SetActive(true);

                            targetKeep = actLine.transform.FindChild(actLineKeep).gameObject;      //保持
                            if (targetKeep.activeSelf)
                                targetKeep.SetActive(false);
                            break;
                        case 2:
                            if (!m_MapHardLine.activeSelf)
                                m_MapHardLine.SetActive(true);

                            actLine = m_MapHardLine.transform.FindChild(cfg.m_ActLine).gameObject;
                            if (!actLine.activeSelf)
                                actLine.SetActive(true);

                            targetAct = actLine.transform.FindChild(actLineOpen).gameObject;       //开启
                            if (!targetAct.activeSelf)
                                targetAct.SetActive(true);

                            targetKeep = actLine.transform.FindChild(actLineKeep).gameObject;      //保持
                            if (targetKeep.activeSelf)
                                targetKeep.SetActive(false);
                            break;
                        default:
                            break;
                    }
                    // The temporary view is built whenever the row names a line, even when the
                    // ability value matched neither case.
                    ShowUnlockFlagView();
                }
                m_curStating = Stating.running;   //跳转至 running 状态 
                break;
            case Stating.running:
                // normalizedTime of 1 or more means the open animation on layer 0 has played
                // through once.
                // Without a route line (targetAct null) there is nothing to wait for; the new
                // stage's point is still shown.
                if (targetAct == null || targetAct.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                {
                    // Swaps the opening line for the kept one.
                    if (targetAct != null)
                    {
                        targetKeep.SetActive(true);
                        targetAct.gameObject.SetActive(false);
                    }

                    // Reveals the new stage's point, its info UI and the light column under the
                    // same parent.
                    MapFrame map = Mgr.UI.GetActiveFrame(FrameID.MAP_FRAME) as MapFrame;
                    if (map != null)
                    {
                        map.m_MapPointDic[m_nextGridId].SetActive(true);
                        map.m_MapPointDic[m_nextGridId].animation.Play("idle_0");
                        map.m_UIInfoDic[m_nextGridId].gameObject.SetActive(true);
                        map.m_MapPointDic[m_nextGridId].transform.parent.FindChild("common_guanka_guangzhu").gameObject.SetActive(true);
                    }
                    CData_EctypeWorldCfg_Element  currentCfg= CData_EctypeWorldCfg.GetInstance().GetValue_ByID(m_nextGridId);
                    CData_EctypeWorldCfg_Element formerCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(m_nextGridId - 1);
                    // Full stars are three per stage between the two grids; e.g. m_index 4 and 6
                    // give (6 − 4) × 3 = 6. The previous flag plays activity only with exactly
                    // that many stars and more than zero, otherwise idle_0.
                    int fullStars = (currentCfg.m_index - formerCfg.m_index) * 3;
                    int starCount = Mgr.Prop.WorldMap.GetFlagStarCountByFlag(formerCfg.m_ID);
                    Animation ani = map.m_MapPointDic[m_nextGridId - 1].animation;
                    if (starCount > 0 && starCount == fullStars)
                    {
                        StaticMethod.PlayAnimation(this, ani, "activity", "idle_1");
                    }
                    else
                    {
                        ani.clip = ani.GetClip("idle_0");
                        ani.Play("idle_0");
                    }

                    // The effect loads through a callback; CreateUnlockFlagEffect places it at the
                    // new point.
                    Game.ResourceManager.Instance.TryGetResObj(_effectNameUnlcokFlag, CreateUnlockFlagEffect, null,true,true, UFResUseType.Prefab_GeneralArt);
                    m_curStating = Stating.exit;
                    m_CurAnimation = animationState.End;
                }
                break;
            case Stating.exit:
                // A frame spent in exit only resets the sub-state to enter, ready for the next
                // line step.
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }
    #endregion
    #endregion

    public void testMove()
    {

    }
}
