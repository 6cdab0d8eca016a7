/*
 * Drives a hero's cheat-skill screen, which lives inside the hero detail panel and is redrawn from
 * `UnitySystemConf.SystemData.m_heroInfos` and several config tables. InitView runs once. It
 * builds three groups of icon slots by cloning a template icon, and RefreshView shows only the
 * group that GetCurGroup picks for the current hero. Clicking an icon or the order bar opens a tip
 * pane with levels and costs. The upgrade and return buttons send requests to the server, and the
 * matching Receive methods write the new levels into the hero data before they redraw, provided
 * the frame is still built and active. The return flow is a small state machine in
 * `_curCheatsState`: None, then ShowCancel, then CheckCancel. `_cancelSkill` holds the chosen
 * skill and its learned dependents, which are used for highlighting, refund totals and the level
 * reset on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TALNEVEX;
using Game;
using ResMgr;

/// <summary>
/// A UIBasePanel subclass driven through the base lifecycle. Active stores the hero id, InitView
/// builds the widgets, ActiveComplete resets the selection state, RefreshView redraws everything,
/// and DeActive tears down per-hero objects.
/// </summary>
class CHeroCheats : UIBasePanel 
{
    /// <summary>
    /// Assigned in InitView from the frame object. Several methods treat a missing value as "not
    /// built yet" and return early.
    /// </summary>
    public UI_HeroCheatsUI m_UIInfo;
    /// <summary>
    /// Pool of cloned return-resource rows. It only grows, and rows beyond the current refund count
    /// are hidden rather than destroyed.
    /// </summary>
    private List<GameObject> _returnItem = new List<GameObject>();

    /// <summary>
    /// Passes frame id, prefab and priority straight to the base and clears its two display flags.
    /// </summary>
    public CHeroCheats(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
        bFullScreenUI = false;
    }

    /// <summary>
    /// Decides what a click on a skill icon does in RefreshCheatsInfo. None opens the skill tip.
    /// ShowCancel picks a learned skill to return. CheckCancel lets the picked icon be clicked
    /// again to back out.
    /// </summary>
    enum CheatsIconState
    {
        None = 0,
        ShowCancel,
        CheckCancel,
    }

    /// <summary>
    /// A null argument keeps the previous `_heroId`, so re-activation without an argument redraws
    /// the same hero. A non-null argument must be a boxed int or the cast throws.
    /// </summary>
    public override void Active(object arg)
    {
        if(arg != null)
        {
            _heroId = (int)arg;
        }

        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();

        // Restores the host panel's background and hero selector, which ActiveComplete hid while
        // this screen is up.
        InitOtherShow(true);
        _heroId = 0;
        _curSkillType = 0;
        _curGroup = 0;

        // The head and effect objects are per-hero instances. Destroying them here makes
        // RefreshCurPro and the effect callbacks create fresh ones on the next activation.
        if(_heroHead != null)
        {
            GameObject.Destroy(_heroHead.gameObject );
            _heroHead = null;
        }
        if (_effObjOrderUp != null)
        {
            GameObject.Destroy(_effObjOrderUp);
            _effObjOrderUp = null;
        }
        if (_effObjSkillUp != null)
        {
            GameObject.Destroy(_effObjSkillUp);
            _effObjSkillUp = null;
        }
        if (_effObjCanOrderUp != null)
        {
            GameObject.Destroy(_effObjCanOrderUp);
            _effObjCanOrderUp = null;
        }
        if (_effObjReturnSkill != null)
        {
            GameObject.Destroy(_effObjReturnSkill);
            _effObjReturnSkill = null;
        }

    }

    /// <summary>
    /// Picks the icon group for the hero, resets the selection and return state, hides the host's
    /// own background and selector, and scrolls both views back to their start. GetCurGroup reads
    /// `_cheatsPosInfo`, so InitView must have built it first.
    /// </summary>
    protected override void ActiveComplete()
    {
        _curGroup = GetCurGroup(_heroId);
        _curSkillType = 0;
        _curCheatsState = CheatsIconState.None;
        // An empty return set means no icon shows the "selected for return" marker on the next
        // redraw.
        _cancelSkill.Clear();

        InitOtherShow(false);
        InitPos();

        base.ActiveComplete();
    }


    /// <summary>
    /// Sets depths relative to the host panel's depth so these layers draw above it. With a host
    /// depth of 100 the icon scroll gets 110, the left scroll 111, the return tips 121, the order
    /// lock effect 122, the skill lock effect 123 and the main tip 190.
    /// </summary>
    public override void InitDepth()
    {
        // Returns early while the frame object doesn't exist yet, since every widget below hangs
        // off it.
        if (null == frameObj)
            return;

        base.InitDepth();

        int info = UIHeroDetailInfo.GetInstance().m_UIView.GetComponent<UIPanel>().depth;

        m_UIInfo.m_GameObject_CheatsScroll.GetComponent<UIPanel>().depth = info + 10;
        m_UIInfo.m_GameObject_LScrollPanel.GetComponent<UIPanel>().depth = info + 11;
        UIPanel panelTips = m_UIInfo.m_Object_Tips.GetComponent<UIPanel>();
        // Adds a UIPanel where the object has none, so the depth assignment always has a target.
        if (panelTips == null)
        {
            panelTips = m_UIInfo.m_Object_Tips.AddComponent<UIPanel>();
        }
        panelTips.depth = info + 90;

        panelTips = m_UIInfo.m_GameObject_ReturnStuffTips.GetComponent<UIPanel>();
        if (panelTips == null)
        {
            panelTips = m_UIInfo.m_GameObject_ReturnStuffTips.AddComponent<UIPanel>();
        }
        panelTips.depth = info + 21;

        panelTips = m_UIInfo.m_OderCloseEffect.GetComponent<UIPanel>();
        if (panelTips == null)
        {
            panelTips = m_UIInfo.m_OderCloseEffect.AddComponent<UIPanel>();
        }
        panelTips.depth = info + 22;

        panelTips = m_UIInfo.m_AddBase_LockEffect.GetComponent<UIPanel>();
        if (panelTips == null)
        {
            panelTips = m_UIInfo.m_AddBase_LockEffect.gameObject.AddComponent<UIPanel>();
        }
        panelTips.depth = info + 23;
    }

    /// <summary>
    /// Runs once when the frame is built. It moves the frame into the host view, registers it as
    /// the host's info page at index 5, wires the buttons, clones one icon per slot position, and
    /// gathers the order-bar widgets.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        // Parenting under the host view with a zero local position makes this page overlap the
        // host's other info pages.
        frameObj.transform.parent = UIHeroDetailInfo.GetInstance().m_UIView.transform;
        frameObj.transform.localPosition = Vector3.zero;
        UIHeroDetailInfo.GetInstance().m_infoPage[5] = frameObj;
        m_UIInfo = frameObj.GetComponent<UI_HeroCheatsUI>();

        UIEventListener.Get(m_UIInfo.m_Button_AddBase).onClick = OnBtnClickShowOderInfo;
        UIEventListener.Get(m_UIInfo.m_Button_CheatsHelp).onClick = OnBtnClickOpenHelp;
        UIEventListener.Get(m_UIInfo.m_CloseCheatsTips.gameObject).onClick = OnBtnClickClosedTips;
        UIEventListener.Get(m_UIInfo.m_Button_TipsLvUp).onClick = OnBtnClickSkillUp;
        UIEventListener.Get(m_UIInfo.m_Button_OderTipsLvUp).onClick = OnBtnClickOderUp;
        UIEventListener.Get(m_UIInfo.m_Button_SkillReturnTips).onClick = OnBtnClickSendMsgReturn;

        // The tip pane starts hidden, which also hides both of its sub panes.
        ShowTipOrNot(false);

        // The template icon gets a CheatsInfo pointing at its own children. Unity's Instantiate
        // remaps such references inside the copied hierarchy, so each clone's CheatsInfo points at
        // that clone's sprites and labels.
        CheatsInfo cheatsInfo = m_UIInfo.m_UI_CheatsSkillIcon.AddComponent<CheatsInfo>();
        cheatsInfo.m_UI_CheatsSkillIcon = m_UIInfo.m_UI_CheatsSkillIcon;
        cheatsInfo.m_Background_case = m_UIInfo.m_Background_case;
        cheatsInfo.m_Label_textlv1   = m_UIInfo.m_Label_textlv;
        cheatsInfo.m_GameObject_POS  = m_UIInfo.m_GameObject_POS;
        cheatsInfo.m_Sprite_up       = m_UIInfo.m_Sprite_up;
        cheatsInfo.m_Sprite_CheatsIcon      = m_UIInfo.m_Sprite_CheatsIcon;
        cheatsInfo.m_Sprite_LvDownEffext    = m_UIInfo.m_Sprite_LvDownEffext;
        cheatsInfo.m_Sprite_SkillResetIcon  = m_UIInfo.m_Sprite_SkillResetIcon;
        cheatsInfo.m_Sprite_BeforeIcon      = m_UIInfo.m_Sprite_BeforeIcon;
        cheatsInfo.m_Sprite_CheatsIconFram  = m_UIInfo.m_Sprite_CheatsIconFram;
        
        // The template is activated before cloning so the clones start active. It is hidden again
        // after the loop.
        if (m_UIInfo.m_UI_CheatsSkillIcon.activeSelf == false)
            m_UIInfo.m_UI_CheatsSkillIcon.SetActive(true);


        // Three layouts, one per hero type. Each has 18 slot positions, while the progress lines
        // number 10, 10 and 8. Slot k holds skill type k+1, and line n is addressed by a skill's
        // progress id n+1.
        _cheatsPosInfo = new CheatsPosInfo[3];
        _cheatsPosInfo[0] = new CheatsPosInfo 
        {
            m_group = m_UIInfo.m_UI_Cheats1,
            m_pos = new Transform[]{ 
                m_UIInfo.m_GameObject_Icon1Pos1.transform,m_UIInfo.m_GameObject_Icon1Pos2.transform,
	            m_UIInfo.m_GameObject_Icon1Pos3.transform,m_UIInfo.m_GameObject_Icon1Pos4.transform,
	            m_UIInfo.m_GameObject_Icon1Pos5.transform,m_UIInfo.m_GameObject_Icon1Pos6.transform,
	            m_UIInfo.m_GameObject_Icon1Pos7.transform,m_UIInfo.m_GameObject_Icon1Pos8.transform,
	            m_UIInfo.m_GameObject_Icon1Pos9.transform,m_UIInfo.m_GameObject_Icon1Pos10.transform,
	            m_UIInfo.m_GameObject_Icon1Pos11.transform,m_UIInfo.m_GameObject_Icon1Pos12.transform,
	            m_UIInfo.m_GameObject_Icon1Pos13.transform,m_UIInfo.m_GameObject_Icon1Pos14.transform,
	            m_UIInfo.m_GameObject_Icon1Pos15.transform,m_UIInfo.m_GameObject_Icon1Pos16.transform,
	            m_UIInfo.m_GameObject_Icon1Pos17.transform,m_UIInfo.m_GameObject_Icon1Pos18.transform},
            m_line = new UISprite[]{
                m_UIInfo.m_CheatsForeground1_1,m_UIInfo.m_CheatsForeground1_2,
	            m_UIInfo.m_CheatsForeground1_3,m_UIInfo.m_CheatsForeground1_4,
	            m_UIInfo.m_CheatsForeground1_5,m_UIInfo.m_CheatsForeground1_6,
	            m_UIInfo.m_CheatsForeground1_7,m_UIInfo.m_CheatsForeground1_8,
	            m_UIInfo.m_CheatsForeground1_9,m_UIInfo.m_CheatsForeground1_10}
        };
        _cheatsPosInfo[1] = new CheatsPosInfo 
        {
            m_group = m_UIInfo.m_UI_Cheats2,
            m_pos = new Transform[]{ 
                m_UIInfo.m_GameObject_Icon2Pos1.transform,m_UIInfo.m_GameObject_Icon2Pos2.transform,
	            m_UIInfo.m_GameObject_Icon2Pos3.transform,m_UIInfo.m_GameObject_Icon2Pos4.transform,
	            m_UIInfo.m_GameObject_Icon2Pos5.transform,m_UIInfo.m_GameObject_Icon2Pos6.transform,
	            m_UIInfo.m_GameObject_Icon2Pos7.transform,m_UIInfo.m_GameObject_Icon2Pos8.transform,
	            m_UIInfo.m_GameObject_Icon2Pos9.transform,m_UIInfo.m_GameObject_Icon2Pos10.transform,
	            m_UIInfo.m_GameObject_Icon2Pos11.transform,m_UIInfo.m_GameObject_Icon2Pos12.transform,
	            m_UIInfo.m_GameObject_Icon2Pos13.transform,m_UIInfo.m_GameObject_Icon2Pos14.transform,
	            m_UIInfo.m_GameObject_Icon2Pos15.transform,m_UIInfo.m_GameObject_Icon2Pos16.transform,
	            m_UIInfo.m_GameObject_Icon2Pos17.transform,m_UIInfo.m_GameObject_Icon2Pos18.transform},
            m_line = new UISprite[]{
                m_UIInfo.m_CheatsForeground2_1,m_UIInfo.m_CheatsForeground2_2,
	            m_UIInfo.m_CheatsForeground2_3,m_UIInfo.m_CheatsForeground2_4,
	            m_UIInfo.m_CheatsForeground2_5,m_UIInfo.m_CheatsForeground2_6,
	            m_UIInfo.m_CheatsForeground2_7,m_UIInfo.m_CheatsForeground2_8,
	            m_UIInfo.m_CheatsForeground2_9,m_UIInfo.m_CheatsForeground2_10}
        };
        _cheatsPosInfo[2] = new CheatsPosInfo 
        {
            m_group = m_UIInfo.m_UI_Cheats3,
            m_pos = new Transform[]{ 
                m_UIInfo.m_GameObject_Icon3Pos1.transform,m_UIInfo.m_GameObject_Icon3Pos2.transform,
	            m_UIInfo.m_GameObject_Icon3Pos3.transform,m_UIInfo.m_GameObject_Icon3Pos4.transform,
	            m_UIInfo.m_GameObject_Icon3Pos5.transform,m_UIInfo.m_GameObject_Icon3Pos6.transform,
	            m_UIInfo.m_GameObject_Icon3Pos7.transform,m_UIInfo.m_GameObject_Icon3Pos8.transform,
	            m_UIInfo.m_GameObject_Icon3Pos9.transform,m_UIInfo.m_GameObject_Icon3Pos10.transform,
	            m_UIInfo.m_GameObject_Icon3Pos11.transform,m_UIInfo.m_GameObject_Icon3Pos12.transform,
	            m_UIInfo.m_GameObject_Icon3Pos13.transform,m_UIInfo.m_GameObject_Icon3Pos14.transform,
	            m_UIInfo.m_GameObject_Icon3Pos15.transform,m_UIInfo.m_GameObject_Icon3Pos16.transform,
	            m_UIInfo.m_GameObject_Icon3Pos17.transform,m_UIInfo.m_GameObject_Icon3Pos18.transform},
            m_line = new UISprite[]{
                m_UIInfo.m_CheatsForeground3_1,m_UIInfo.m_CheatsForeground3_2,
	            m_UIInfo.m_CheatsForeground3_3,m_UIInfo.m_CheatsForeground3_4,
	            m_UIInfo.m_CheatsForeground3_5,m_UIInfo.m_CheatsForeground3_6,
	            m_UIInfo.m_CheatsForeground3_7,m_UIInfo.m_CheatsForeground3_8}
        };

        // For every group, one icon clone is placed at each slot position at local zero with unit
        // scale. Each group is then hidden, and RefreshAllCheats shows only the current one.
        for (int i = 0; i < _cheatsPosInfo.Length; i++)
        {
            int j = _cheatsPosInfo[i].m_pos.Length;
            _cheatsPosInfo[i].m_cheatsInfo = new CheatsInfo[j];
            for (int k = 0; k < j; k++ )
            {
                GameObject cheatsIcon = GameObject.Instantiate(m_UIInfo.m_UI_CheatsSkillIcon) as GameObject;
                cheatsIcon.transform.parent = _cheatsPosInfo[i].m_pos[k];
                cheatsIcon.transform.localPosition = Vector3.zero;
                cheatsIcon.transform.localScale = Vector3.one;
                _cheatsPosInfo[i].m_cheatsInfo[k] = cheatsIcon.GetComponent<CheatsInfo>();
            }

            if (_cheatsPosInfo[i].m_group.activeSelf != false)
            {
                _cheatsPosInfo[i].m_group.SetActive(false);
            }
        }

        // Seven threshold markers for the order bar. `_baseLv` receives the threshold numbers in
        // InitOderLv, and `_orderLvLine` holds the dots lit in RefreshOderBar.
        _baseLvGo = new GameObject[]{
            m_UIInfo.m_Sprite_BaseLv1.gameObject,m_UIInfo.m_Sprite_BaseLv2.gameObject,
             m_UIInfo.m_Sprite_BaseLv3.gameObject,m_UIInfo.m_Sprite_BaseLv4.gameObject,
             m_UIInfo.m_Sprite_BaseLv5.gameObject,m_UIInfo.m_Sprite_BaseLv6.gameObject,
             m_UIInfo.m_Sprite_BaseLv7.gameObject
        };
        _baseLv = new UILabel[]{
            m_UIInfo.m_Label_BaseLv1,m_UIInfo.m_Label_BaseLv2,
             m_UIInfo.m_Label_BaseLv3,m_UIInfo.m_Label_BaseLv4,
             m_UIInfo.m_Label_BaseLv5,m_UIInfo.m_Label_BaseLv6,
             m_UIInfo.m_Label_BaseLv7
        };
        _orderLvLine = new GameObject[]{
            m_UIInfo.m_Sprite_OderLv1.gameObject,m_UIInfo.m_Sprite_OderLv2.gameObject,
             m_UIInfo.m_Sprite_OderLv3.gameObject,m_UIInfo.m_Sprite_OderLv4.gameObject,
             m_UIInfo.m_Sprite_OderLv5.gameObject,m_UIInfo.m_Sprite_OderLv6.gameObject,
             m_UIInfo.m_Sprite_OderLv7.gameObject
        };

        // Hiding the template keeps it from showing as a stray extra icon now that the clones
        // exist.
        if (m_UIInfo.m_UI_CheatsSkillIcon.activeSelf != false)
            m_UIInfo.m_UI_CheatsSkillIcon.SetActive(false);

        // The return-refund tip starts closed.
        ShowReturnTipOrNot(false);

        UIEventListener.Get(m_UIInfo.m_Button_CheatsLeftHero).onClick = OpenLastHero;
        UIEventListener.Get(m_UIInfo.m_Button_CheatsRightHero).onClick = OpenNextHero;

        // The return row template carries a ReturnItem with references to its label, icon and item
        // slot. Clones made in RefreshReturnSkillInfo receive remapped copies of it. The template
        // itself is hidden and only the clones are shown.
        ReturnItem returnItem = m_UIInfo.m_GameObject_ReturnStuffPos.AddComponent<ReturnItem>();
        returnItem.m_Label_ReturnStuff  = m_UIInfo.m_Label_ReturnStuff;
        returnItem.m_Sprite_ReturnStuffIcon = m_UIInfo.m_Sprite_ReturnStuffIcon;
        returnItem.m_GameObject_ResetItemPos = m_UIInfo.m_GameObject_ResetItemPos;

        if (m_UIInfo.m_GameObject_ReturnStuffPos.activeSelf != false)
            m_UIInfo.m_GameObject_ReturnStuffPos.SetActive(false);

        UIEventListener.Get(m_UIInfo.m_CloseReturnStuff.gameObject).onClick = OnBtnClickClosedReturnTip;

        // Loads the order thresholds and the open conditions before any refresh reads `_openQuaLv`
        // and `_openPlayerLv`.
        InitOderLv();
        // 屏幕适配
        SetScreenAdapt();
    }
    /// <summary>
    /// Offsets the top, bottom and left anchors by the adapter's deltas. The original positions are
    /// cached on the first pass, so repeated calls apply the offset to the same base instead of
    /// stacking it. With a Y delta of 20 the title moves up 20 and the bottom anchor down 20.
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if (null == this.m_UIInfo)
            return;
        ScreenAdapt adpt = GUIRoot.Instance.GetScreenAdapt();
        // Skips the offsets entirely for the non-full-screen, camera-FOV mode.
        if (adpt.m_bUseFullScreen == false && adpt.m_bUseCameraFov == true)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
        }

		
        this.m_UIInfo.m_TopTitle.transform.localPosition = m_TopVec3 + new Vector3(0, adpt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 +  new Vector3(0, -adpt.m_fAdaptDeltaY, 0);
        this.m_UIInfo.m_Anchor_Left.transform.localPosition =   m_LeftVec3 + new Vector3(-adpt.m_fAdaptDeltaX, 0, 0);
    }

    /// <summary>
    /// Redraws the resource counts, the icons, the hero header and properties, and the order bar.
    /// It finishes by hiding the lock animation, so a lock warning never survives a refresh.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();

        ShowCurResource(_heroId);
        RefreshAllCheats(_heroId);
        RefreshCurPro(_heroId);
        RefreshOderBar(_heroId);
        ShowOrNotClosedEffect(false);
    }

    /// <summary>
    /// Holds the widget references of one refund row, so a pooled clone can be refilled without
    /// searching its children.
    /// </summary>
    class ReturnItem : MonoBehaviour
    {
        public UILabel m_Label_ReturnStuff;
        public UISprite m_Sprite_ReturnStuffIcon;
        public GameObject m_GameObject_ResetItemPos;
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Any existing ClosedObj timer is removed first, and a new one is added only when showing.
    /// Each show therefore restarts a fresh three-second hide countdown.
    /// </summary>
    private void ShowOrNotClosedEffect(bool beShow)
    {
        if (m_UIInfo.m_AddBase_LockEffect.gameObject.activeSelf != beShow)
        {
            m_UIInfo.m_AddBase_LockEffect.gameObject.SetActive(beShow);
        }
        ClosedObj closedObj = m_UIInfo.m_AddBase_LockEffect.GetComponent<ClosedObj>();
        if (closedObj != null)
        {
            GameObject.Destroy(closedObj);
        }
        if (beShow)
        {
            m_UIInfo.m_AddBase_LockEffect.gameObject.AddComponent<ClosedObj>();
        }
    }

    /// <summary>
    /// Shows the lock effect and replays its tween from the start, so repeated lock clicks animate
    /// each time.
    /// </summary>
    private void RefreshClosedEffect()
    {
        ShowOrNotClosedEffect(true);

        UITweener oTween = m_UIInfo.m_AddBase_LockEffect.GetComponent<UITweener>();
        if (oTween != null)
        {
            oTween.ResetToBeginning();
            oTween.PlayForward();
        }
    }

    /// <summary>
    /// Maps the order level onto a 0 to 1 bar. The thresholds come from the "HeroCheatsOderLv"
    /// list, and the first segment takes the "HeroCheatsStartPro" share, scaled down by 1000. The
    /// remaining share is split evenly over the later segments. The method also lights the
    /// threshold dots, handles the locked state and shows the red point.
    /// </summary>
    private void RefreshOderBar(int heroId)
    {
        if (false == UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            return;

        int orderLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_ucCheatOrder;

        // `len` is read from the order table but does not enter the bar value.
        float len = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroId(heroId).Count;
        float roteZ = 0f;

        CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOderLv");
        if (param.GetError())
            return;
        // Example with the list "30;60;90" and a start value of 250: startPro is 0.25, and each of
        // the two later segments gets (1 - 0.25) / 2 = 0.375.
        string[] strLv = param.m_Value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
        int sectionStart = 0;
        int sectionEnd = 0;
        int sectionCount = 0;
        float sectionRote = 0;
        int lvlinePos = 0;

        int preNum = 0;
        int.TryParse(strLv[0], out preNum);

        float startPro = 0;
        float sectionPro = 0;
        CData_ParameterConfig_Element prop = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsStartPro");
        float.TryParse(prop.m_Value, out startPro);
        startPro /= 1000;       // 策划给出四位数的数据
        sectionPro = (1 - startPro) / (strLv.Length - 1);

        // Levels up to the first threshold fill only the start share. Level 20 gives 20 / 30 *
        // 0.25 ≈ 0.167.
        if ( orderLv <= preNum)//0 - 30
        {
            sectionRote = (float)(orderLv - sectionStart) / (float)(preNum - sectionStart) * startPro;
        }
        else
        {
            // Finds the first threshold the level doesn't exceed. For level 45 that is i = 1 (60),
            // giving sectionCount 0 and end 60. An exact hit, such as level 60, also moves the dot
            // position to that threshold.
            for (int i = 0; i < strLv.Length; i++ )
            {
                int tempNum = 0;
                int.TryParse(strLv[i], out tempNum);
                if (orderLv <= tempNum)
                {
                    sectionCount = i - 1;
                    sectionEnd = tempNum;
                    lvlinePos = sectionCount;
                    if (orderLv == tempNum)
                    {
                        lvlinePos = i;
                    }
                    break;
                }
            }

            if (sectionCount + 1 == strLv.Length)
            {
                sectionStart = sectionEnd;
            }
            else
            {
                int.TryParse(strLv[sectionCount], out sectionStart);
            }

            // sectionRote already includes startPro. For level 45: (45 - 30) / (60 - 30) * 0.375 +
            // 0.25 = 0.4375.
            sectionRote = (float)(orderLv - sectionStart) / (float)(sectionEnd - sectionStart) * sectionPro + startPro;
        }

        // 进度条前的点
        for(int i = 0; i < _orderLvLine.Length; i++)
        {
            // Dots up to lvlinePos are lit. All dots stay dark at order level 0, even though
            // lvlinePos is then 0.
            bool shouldActive = false;
            if(orderLv > 0)
            {
                shouldActive = lvlinePos >= i;
            }

            if (_orderLvLine[i].activeSelf != shouldActive)
            {
                _orderLvLine[i].SetActive(shouldActive);
            }
        }


        // Adds the full segments that were passed. Level 45 stays at 0.4375, while level 75 gives
        // 1 * 0.375 + 0.4375 = 0.8125, and level 90 gives exactly 1.
        roteZ = sectionCount * sectionPro + sectionRote;
        m_UIInfo.m_ProgressBar_AddBase.value = roteZ;

        bool isOpenLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel >= _openPlayerLv;       // 多少级开启
        bool isOpenQua = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality >= _openQuaLv;       // 品质多少开启

        // Both conditions come from InitOderLv. When either fails, the open description is hidden
        // and the "before" text and the closed overlay are shown instead.
        bool isOpen = isOpenLv && isOpenQua;
        if (m_UIInfo.m_Label_OderDes.gameObject.activeSelf != isOpen)
        {
            m_UIInfo.m_Label_OderDes.gameObject.SetActive(isOpen);
        }
        if (m_UIInfo.m_Label_OderDesBefore.gameObject.activeSelf == isOpen)
        {
            m_UIInfo.m_Label_OderDesBefore.gameObject.SetActive(!isOpen);
        }
        if (m_UIInfo.m_OderCloseEffect.activeSelf == isOpen)
        {
            m_UIInfo.m_OderCloseEffect.SetActive(!isOpen);
        }
        if (!isOpen)
        {
            string showLvQua = string.Empty;
            CData_AttributeName_Element attrName = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroCheatsLimitInfo");
            CData_AttributeName_Element quaName = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroQuality"+_openQuaLv);
            // Fills the lock text with the required level and the quality name looked up by key. A
            // literal "/n" in the config text becomes a line break.
            showLvQua = string.Format(attrName.m_Name, _openPlayerLv, quaName.m_Name).Replace("/n", "\n");
            m_UIInfo.m_Label_OderCloseTips.text = showLvQua;
        }

        // The first-press hint appears only on an unlocked bar that has never been upgraded.
        // ShowTipOrNot(true) hides it again.
        bool showFirstPress = isOpen && orderLv == 0;
        if (m_UIInfo.m_FirstPress.activeSelf != showFirstPress)
        {
            m_UIInfo.m_FirstPress.SetActive(showFirstPress);
        }

        if (_effObjCanOrderUp != null)
        {
            GameObject.Destroy(_effObjCanOrderUp);
            _effObjCanOrderUp = null;
        }

        // Whether an order upgrade is currently possible comes from the shared helper and drives
        // only the red point.
        bool beShowRedPoint = StaticMethod.BeCanCheatsOrderUp(_heroId);


        // 另外一个光效
        if (m_UIInfo.m_Sprite_RedPoint.gameObject.activeSelf != beShowRedPoint)
        {
            m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(beShowRedPoint);
        }

        
    }

    /// <summary>
    /// Hiding closes the whole tip, both its skill and order sub panes, and destroys any level-up
    /// effect playing in it. Showing only hides the first-press hint, and the caller then opens the
    /// sub pane it needs.
    /// </summary>
    private void ShowTipOrNot(bool beShow)
    {
        if(m_UIInfo.m_Object_Tips.activeSelf != beShow)
        {
            m_UIInfo.m_Object_Tips.SetActive(beShow);
        }

        if(!beShow)
        {
            if(m_UIInfo.m_GameObject_SKillPos.activeSelf)
            {
                m_UIInfo.m_GameObject_SKillPos.SetActive(false);
            }
            if (m_UIInfo.m_GameObject_OderPos.activeSelf)
            {
                m_UIInfo.m_GameObject_OderPos.SetActive(false);
            }
            if (_effObjOrderUp != null)
            {
                GameObject.Destroy(_effObjOrderUp);
                _effObjOrderUp = null;
            }
            if (_effObjSkillUp != null)
            {
                GameObject.Destroy(_effObjSkillUp);
                _effObjSkillUp = null;
            }
        }
        else
        {
            if (m_UIInfo.m_FirstPress.activeSelf)
            {
                m_UIInfo.m_FirstPress.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the order tip for the current order level. Nothing happens when the hero has no entry
    /// in the hero data.
    /// </summary>
    private void OnBtnClickShowOderInfo(GameObject go)
    {
        if (false == UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_heroId))
            return;

        int oderLv = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_ucCheatOrder;
        ShowTipOrNot(true);
        ShowOderInfo(this._heroId, oderLv);
    }

    /// <summary>
    /// Uses the first entry of the hero's cheat table, and its 1-based m_HeroType becomes a 0-based
    /// group index. The clamp keeps the index within the three layouts: type 2 gives 1, while 0 or
    /// 7 give 0 or 2. With no usable entry the index stays 0.
    /// </summary>
    private int GetCurGroup(int heroId)
    {
        int group = 0;
        Dictionary<int, CData_HeroCheats_Element> dicCheatsInfo= CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        CData_HeroCheats_Element element = new CData_HeroCheats_Element();
        foreach (var skillInfo in dicCheatsInfo)
        {
            element = skillInfo.Value;
            break;
        }

        if(!element.GetError())
        {
             group = element.m_HeroType - 1;
        }

        group = Mathf.Clamp(group, 0, _cheatsPosInfo.Length-1);

        return group;
    }

    /// <summary>
    /// Click handler for the None state. It finds the clicked icon's slot in the visible group, and
    /// the slot index plus one is the 1-based skill type used by every skill lookup.
    /// </summary>
    private void OnBtnClickShowInfo(GameObject go)
    {
        _curSkillType = 0;
        CheatsInfo[] cheatsPosInfo = _cheatsPosInfo[_curGroup].m_cheatsInfo;
        for (int i = 0; i < cheatsPosInfo.Length; i++)
        {
            if (cheatsPosInfo[i].m_Sprite_CheatsIcon.gameObject == go)
            {
                _curSkillType = i + 1;
                break;
            }
        }
        if (_curSkillType <= 0)
            return;

        ShowTipOrNot(true);
        ShowSkillInfo(_heroId, _curSkillType);
    }

    /// <summary>
    /// Fills the skill sub pane. It shows current and next level, the attribute gains at both
    /// levels, and either the upgrade costs or the reason the skill is locked.
    /// </summary>
    private void ShowSkillInfo(int heroId, int skillType)
    {
        if (false == UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            return;

        List<byte> cheatSkill = UnitySystemConf.SystemData.m_heroInfos[heroId].m_vecCheatSkill;
        int skillInd = skillType - 1;
        // Skill types outside the hero's skill level list leave the pane untouched.
        if (skillInd < 0 || skillInd >= cheatSkill.Count)
        {
            return;
        }

        if (!m_UIInfo.m_GameObject_SKillPos.activeSelf)
        {
            m_UIInfo.m_GameObject_SKillPos.SetActive(true);
        }

        CData_HeroCheats_Element skillInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, skillType);

        int nowLv = cheatSkill[skillInd];
        int beforeLv = 0;
        // A prerequisite of 0 falls outside the range, so beforeLv stays 0.
        if(skillInfo.m_BeforeSkill - 1 >= 0 && skillInfo.m_BeforeSkill - 1 < cheatSkill.Count)
        {
            beforeLv = cheatSkill[skillInfo.m_BeforeSkill - 1];
        }
        // The next level is capped at the limit. With a limit of 10 and level 10, next is also 10,
        // and the max-level labels replace the upgrade button, which is disabled.
        int nextLv = Mathf.Clamp(nowLv + 1, 0, skillInfo.m_SkillLvLimited);
        bool isMaxLv = nowLv >= skillInfo.m_SkillLvLimited;

        if (m_UIInfo.m_GameObject_NextAddProp.activeSelf == isMaxLv)
        {
            m_UIInfo.m_GameObject_NextAddProp.SetActive(!isMaxLv);
        }

        if (m_UIInfo.m_Lable_NextTipsLvMax.gameObject.activeSelf != isMaxLv)
        {
            m_UIInfo.m_Lable_NextTipsLvMax.gameObject.SetActive(isMaxLv);
        }
        if(m_UIInfo.m_Label_TipsLvUp.gameObject.activeSelf == isMaxLv)
        {
            m_UIInfo.m_Label_TipsLvUp.gameObject.SetActive(!isMaxLv);
        }
        if(m_UIInfo.m_Label_TipsLvMax.gameObject.activeSelf != isMaxLv)
        {
            m_UIInfo.m_Label_TipsLvMax.gameObject.SetActive(isMaxLv);
        }
        UIButton uButton = m_UIInfo.m_Button_TipsLvUp.GetComponent<UIButton>();
        if(uButton != null && uButton.isEnabled == isMaxLv)
        {
            uButton.isEnabled = !isMaxLv;
        }

        m_UIInfo.m_Lable_NowTipsLvNum.text  = nowLv.ToString();
        m_UIInfo.m_Lable_NextTipsLvNum1.text = nextLv.ToString();
        int orderLv = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_ucCheatOrder;
        // A skill is purchasable only when the order level reaches its requirement and, if it has
        // a prerequisite, that skill has the required level.
        bool skillShow = orderLv >=  skillInfo.m_CheatsOderLv;
        bool beforeOpenShow = beforeLv >= skillInfo.m_BeforeSkilllv;
         
        bool isOpenCost = skillShow;
        if (skillShow && skillInfo.m_BeforeSkill != 0)
        {
            isOpenCost = beforeOpenShow;
        }


        // Both lock messages are hidden first. The else branch at the end re-shows only the one
        // that applies.
        if (m_UIInfo.m_Label_LockedOder.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_LockedOder.gameObject.SetActive(false);
        }
        if (m_UIInfo.m_Label_LockedReSkill.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_LockedReSkill.gameObject.SetActive(false);
        }
        if (m_UIInfo.m_GameObject_TipsLvUp.activeSelf != isOpenCost)
        {
            m_UIInfo.m_GameObject_TipsLvUp.SetActive(isOpenCost);
        }

        m_UIInfo.m_Label_SelectSkillIcontextlv.text = nowLv + "/" + skillInfo.m_SkillLvLimited;
        m_UIInfo.m_Sprite_SelectSkillIcon.spriteName = skillInfo.m_SkillPicture;

        // An unlearned skill draws its icon and frame in black with the "before" marker on top.
        bool haventLearnIt = nowLv == 0;
        Color mixColor = haventLearnIt ? Color.black : Color.white;
        m_UIInfo.m_Sprite_SelectSkillIcon.color = mixColor;
        m_UIInfo.m_Sprite_SelectSkillIconFram.color = mixColor;

        if (m_UIInfo.m_Sprite_SelectSkillBeforeIcon.gameObject.activeSelf != haventLearnIt)
        {
            m_UIInfo.m_Sprite_SelectSkillBeforeIcon.gameObject.SetActive(haventLearnIt);
        }

        int[] nowValue = Class_HeroProperty.GetCheatsAddPro(heroId, skillType, nowLv);
        int[] nextValue = Class_HeroProperty.GetCheatsAddPro(heroId, skillType, nextLv);

        string showNowStr = string.Empty;
        string showNextStr = string.Empty;
        // Only attributes that are non-zero at the next level are listed. The attribute index is
        // turned into its emAttr name and then into a display-name key without the "EA_" prefix.
        for (int i = 0; i < nextValue.Length; i++)
        {
            if (nextValue[i] != 0)
            {
                string ename = ((CData_Hero_Element.emAttr)i).ToString();
                string valueNow = string.Empty;
                string valueNext = string.Empty;
                // 兼容之前的值，这里为了显示方便，特殊处理下 2015.3.25
                if(ename == CData_Hero_Element.emAttr.EA_LightHurtAdd.ToString() || ename == CData_Hero_Element.emAttr.EA_DarkHurtAdd.ToString()
                    || ename == CData_Hero_Element.emAttr.EA_LightHurtSub.ToString() || ename == CData_Hero_Element.emAttr.EA_DarkHurtSub.ToString())
                {
                    // The light and dark damage attributes are stored in tenths of a percent. A
                    // value of 125 is shown as "12.50%".
                    valueNow = string.Format("{0:N2}", nowValue[i] / 10f) + "%";
                    valueNext = string.Format("{0:N2}", nextValue[i] / 10f) + "%";
                }
                else
                {
                    valueNow = nowValue[i].ToString();
                    valueNext = nextValue[i].ToString();
                }
                
                ename = ename.Replace("EA_", string.Empty);
                CData_AttributeName_Element attrName = CData_AttributeName.GetInstance().GetValue_ByIndex(ename);
                if (attrName.GetError())
                {
                    // A missing display name stops the method before the two labels are written,
                    // so they keep their previous text.
                    return;
                }
                showNextStr += attrName.m_Name + "+" + valueNext + "\n";

                showNowStr += attrName.m_Name + "+" + valueNow + "\n";
            }
        }
        m_UIInfo.m_Label_NowAddProp.text = showNowStr;
        m_UIInfo.m_Label_NextAddProp.text  = showNextStr;

        if (isOpenCost)
        {
            int moneyType = 51;
            m_UIInfo.m_Sprite_TMoneyIcon.spriteName = CTools.Instance().ChangeMoneyIcon(moneyType);
            // Each cost grows by its add value once per full ten levels of the target level,
            // through integer division. With m_Money 100, m_MoneyAdd 50 and next level 9, the cost
            // is 100. At level 10 it is 150, and at 25 it is 200.
            int needMoney = skillInfo.m_Money + (nextLv / 10) * skillInfo.m_MoneyAdd;
            int haveMoney = StaticMethod.GetMoneyNumById(moneyType);
            // The label turns red when the owned amount is below the cost.
            RefreshItemNumColor(m_UIInfo.m_Label_TCostM, haveMoney, needMoney);
            m_UIInfo.m_Label_TCostM.text = needMoney.ToString();

            RefreshItemIcon(m_UIInfo.m_Sprite_TItemIcon1, skillInfo.m_SkillItemID);
            needMoney = skillInfo.m_SkillItemNum + (nextLv / 10) * skillInfo.m_SkillItemNumAdd;
            haveMoney = StaticMethod.GetItemNumInBag(skillInfo.m_SkillItemID);
            RefreshItemNumColor(m_UIInfo.m_Label_TCost1, haveMoney, needMoney);
            m_UIInfo.m_Label_TCost1.text = needMoney.ToString();

            RefreshItemIcon(m_UIInfo.m_Sprite_TItemIcon2, skillInfo.m_SkillItemID2);
            needMoney = skillInfo.m_SkillItemNum2 + (nextLv / 10) * skillInfo.m_SkillItemNumAdd2;
            // The second item's count goes through GetNum_ItemOrMoney, while the first item's
            // count comes from the bag count.
            haveMoney = StaticMethod.GetNum_ItemOrMoney(skillInfo.m_SkillItemID2);
            RefreshItemNumColor(m_UIInfo.m_Label_TCost2, haveMoney, needMoney);
            m_UIInfo.m_Label_TCost2.text = needMoney.ToString();
        }
        else
        {
            // When the order level is too low, the order lock text and the timed lock animation
            // are shown. Otherwise the prerequisite text is shown, filled with the required
            // prerequisite level.
            if(!skillShow)
            {
                m_UIInfo.m_Label_LockedOder.gameObject.SetActive(true);
                // 加入动画效果
                RefreshClosedEffect();
            }
            else
            {
                m_UIInfo.m_Label_LockedReSkill.gameObject.SetActive(true);
                string showStr = string.Empty;
                CData_AttributeName_Element attName = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroCheats005");
                if(!attName.GetError())
                {
                    showStr = string.Format(attName.m_Name, skillInfo.m_BeforeSkilllv);
                }
                m_UIInfo.m_Label_LockedReSkill.text = showStr;
            }
        }
    }

    /// <summary>
    /// 修改该状态为取消状态
    /// </summary>
    private void OnBtnClickCheckCancal(GameObject go)
    {
        // Click handler for the ShowCancel state. Only a learned skill can be picked. Picking it
        // builds the return set from the skill and its learned dependents, switches to CheckCancel
        // so those icons are marked, and opens the refund tip.
        if (false == UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_heroId))
            return;

        _curSkillType = 0;
        CheatsInfo[] cheatsPosInfo = _cheatsPosInfo[_curGroup].m_cheatsInfo;
        for (int i = 0; i < cheatsPosInfo.Length; i++)
        {
            if (cheatsPosInfo[i].m_Sprite_CheatsIcon.gameObject == go)
            {
                _curSkillType = i + 1;
                break;
            }
        }
        if (_curSkillType <= 0)
            return;


        List<byte> cheatSkill = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_vecCheatSkill;
        // Checks that the skill type has an entry in the hero's level list before its level is
        // read.
        if (_curSkillType <= 0 || _curSkillType > cheatSkill.Count)
            return;

        if (cheatSkill[_curSkillType - 1] <= 0)
            return;

        InitCancelSkill(_heroId, _curSkillType);
        _curCheatsState = CheatsIconState.CheckCancel;
        RefreshAllCheats(_heroId);
        ShowReturnText(false);

        // 返回技能时加入 返回道具的显示
        RefreshReturnSkillInfo(_curSkillType);
    }

    /// <summary>
    /// Click handler for the CheckCancel state. Only a click on the same icon that was picked backs
    /// out to ShowCancel; clicks on other icons do nothing.
    /// </summary>
    private void OnBtnClickCancalCheck(GameObject go)
    {
        int curGo = 0;
        CheatsInfo[] cheatsPosInfo = _cheatsPosInfo[_curGroup].m_cheatsInfo;
        for(int i = 0; i < cheatsPosInfo.Length; i++)
        {
            if(cheatsPosInfo[i].m_Sprite_CheatsIcon.gameObject == go)
            {
                curGo = i + 1;
                break;
            }
        }

        if (_curSkillType <= 0 || _curSkillType != curGo)
            return;

        CancelCheakRefresh();
    }

    /// <summary>
    /// Clears the return set and goes back to picking, with the return pane still visible.
    /// </summary>
    private void CancelCheakRefresh()
    {
        _cancelSkill.Clear();
        _curCheatsState = CheatsIconState.ShowCancel;
        RefreshAllCheats(_heroId);
        ShowReturnText(true);
    }

    /// <summary>
    /// Fills the order sub pane. The costs and the "next" attributes come from the row for the next
    /// order level.
    /// </summary>
    private void ShowOderInfo(int heroId, int oderLv)
    {
        if(!m_UIInfo.m_GameObject_OderPos.activeSelf)
        {
            m_UIInfo.m_GameObject_OderPos.SetActive(true);
        }

        Dictionary<int, CData_HeroCheatsOder_Element> dicOderInfo
            = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroId(heroId);

        // The next level is capped at the number of order rows. With 7 rows and level 7, next
        // equals current, which marks max level.
        int nextLv = Mathf.Clamp(oderLv + 1, 0, dicOderInfo.Count);
        bool isMaxLv = (nextLv == oderLv);

        // Both rows are fetched by level, and level 0 also gets a lookup for the "now" column.
        CData_HeroCheatsOder_Element oderInfo = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, oderLv);
        CData_HeroCheatsOder_Element oderNextInfo = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, nextLv);

        m_UIInfo.m_Lable_OderNowTipsLvNum.text = oderLv.ToString();
        m_UIInfo.m_Lable_OderNextTipsLvNum.text = nextLv.ToString();

        int moneyType = 51;
        m_UIInfo.m_Sprite_TMoneyIcon.spriteName = CTools.Instance().ChangeMoneyIcon(moneyType);
        int haveMoney = StaticMethod.GetMoneyNumById(moneyType);
        RefreshItemNumColor(m_UIInfo.m_Label_OderTCostM, haveMoney, oderNextInfo.m_Money);
        m_UIInfo.m_Label_OderTCostM.text = oderNextInfo.m_Money.ToString();

        RefreshItemIcon(m_UIInfo.m_Sprite_OderTItemIcon1, oderNextInfo.m_OderItemID);
        haveMoney = StaticMethod.GetItemNumInBag(oderNextInfo.m_OderItemID);
        RefreshItemNumColor(m_UIInfo.m_Label_OderTCost1, haveMoney, oderNextInfo.m_OderItemNum);
        m_UIInfo.m_Label_OderTCost1.text = oderNextInfo.m_OderItemNum.ToString();

        RefreshItemIcon(m_UIInfo.m_Sprite_OderTItemIcon2, oderNextInfo.m_OderItemID2);
        haveMoney = StaticMethod.GetNum_ItemOrMoney(oderNextInfo.m_OderItemID2);
        RefreshItemNumColor(m_UIInfo.m_Label_OderTCost2, haveMoney, oderNextInfo.m_OderItemNum2);
        m_UIInfo.m_Label_OderTCost2.text = oderNextInfo.m_OderItemNum2.ToString();

        m_UIInfo.m_Label_OderNowAddProp.text = GetOderProText(oderInfo);
        m_UIInfo.m_Label_OderNextAddProp.text = GetOderProText(oderNextInfo);

        if (m_UIInfo.m_Lable_OderNextTipsLvMax.gameObject.activeSelf != isMaxLv)
        {
            m_UIInfo.m_Lable_OderNextTipsLvMax.gameObject.SetActive(isMaxLv);
        }
        if (m_UIInfo.m_GameObject_OderNextAddProp.activeSelf == isMaxLv)
        {
            m_UIInfo.m_GameObject_OderNextAddProp.SetActive(!isMaxLv);
        }
        if(m_UIInfo.m_Label_OderTipsLvMax.gameObject.activeSelf != isMaxLv)
        {
            m_UIInfo.m_Label_OderTipsLvMax.gameObject.SetActive(isMaxLv);
        }

        int heroLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel;
        bool isReachMeetNeedLv = heroLv >= oderNextInfo.m_NeedLv;
        // The upgrade button is enabled only below max level when the hero level meets the next
        // row's m_NeedLv. Otherwise the required level is shown from the "HeroCheats027" text.
        bool isOpenCost = !isMaxLv && isReachMeetNeedLv;
        if(!isReachMeetNeedLv)
        {
            CData_AttributeName_Element attName = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroCheats027");
            string attStr = string.Empty;
            if(!attName.GetError())
            {
                attStr = string.Format(attName.m_Name, oderNextInfo.m_NeedLv);
            }
            m_UIInfo.m_Label_OderTipsLvUpLimit.text = attStr;
        }
        if(m_UIInfo.m_Label_OderTipsLvUpLimit.gameObject.activeSelf == isReachMeetNeedLv)
        {
            m_UIInfo.m_Label_OderTipsLvUpLimit.gameObject.SetActive(!isReachMeetNeedLv);
        }
        if(m_UIInfo.m_Label_OderTipsLvUp.gameObject.activeSelf != isOpenCost)
        {
            m_UIInfo.m_Label_OderTipsLvUp.gameObject.SetActive(isOpenCost);
        }

        UIButton uButton = m_UIInfo.m_Button_OderTipsLvUp.GetComponent<UIButton>();
        if (uButton != null && uButton.isEnabled != isOpenCost)
        {
            uButton.isEnabled = isOpenCost;
        }
    }

    /// <summary>
    /// Builds one line of "name+value" per non-zero attribute of an order row. Light damage-add is
    /// shown under the "BothAtt" name and light damage-sub under "BothAttDef". The dark
    /// counterparts are skipped, so each pair appears once.
    /// </summary>
    private string GetOderProText(CData_HeroCheatsOder_Element cfg)
    {
        string str = string.Empty;
        for (int i = 0; i < cfg.m_EnumAttr.Length; i++)
        {
            if (cfg.m_EnumAttr[i] != 0)
            {
                string ename = ((CData_HeroCheatsOder_Element.emAttr)i).ToString();
                string ruleShow = string.Empty;
                if (ename == CData_Hero_Element.emAttr.EA_LightHurtAdd.ToString())
                {
                    ename = "BothAtt";
                    // Stored in tenths of a percent, so 50 is shown as "5.00%".
                    ruleShow = string.Format("{0:N2}", cfg.m_EnumAttr[i] / 10f) + "%";
                }
                else if(ename == CData_Hero_Element.emAttr.EA_LightHurtSub.ToString())
                {
                    ename = "BothAttDef";
                    ruleShow = string.Format("{0:N2}", cfg.m_EnumAttr[i] / 10f) + "%";
                }
                else if (ename == CData_Hero_Element.emAttr.EA_DarkHurtAdd.ToString() || ename == CData_Hero_Element.emAttr.EA_DarkHurtSub.ToString())
                {
                    continue;
                }
                else
                {
                    ename = ename.Replace("EA_", string.Empty);
                    ruleShow = cfg.m_EnumAttr[i].ToString();
                }
                
                CData_AttributeName_Element attrName = CData_AttributeName.GetInstance().GetValue_ByIndex(ename);
                if (attrName.GetError())
                {
                    // A missing display name ends the text early, returning the lines built so
                    // far.
                    return str;
                }

                str += attrName.m_Name + "+" + ruleShow + "\n";
            }
        }

        return str;
    }

    private void OnBtnClickClosedTips(GameObject go)
    {
        ShowTipOrNot(false);
    }

    /// <summary>
    /// Upgrades the skill picked in the tip. The tip shows data only for a picked skill, so
    /// `_curSkillType` is set by then.
    /// </summary>
    private void OnBtnClickSkillUp(GameObject go)
    {
        SendMsgUpCheats(_heroId, _curSkillType, TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType.eUpSkill);
    }

    /// <summary>
    /// Only sends the request, with hero and skill ids cut to a byte each. All local changes wait
    /// for ReceiveMsgUpCheats.
    /// </summary>
    public void SendMsgUpCheats(int heroId, int skillType, TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType upType)
    {
        CSMsgReqUpHeroCheat pack = new CSMsgReqUpHeroCheat();
        pack.m_ucHeroID = (byte)heroId;
        pack.m_ucSkillID = (byte)skillType;
        pack.m_ucUpType = (byte)upType;
        object[] arg = { pack };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UP_HERO_CHEAT, arg);
    }

    /// <summary>
    /// Runs in two passes. The first updates the hero data and recomputes its properties whether or
    /// not this screen is shown, then refreshes the host's red dots. The second redraws this screen
    /// only when its widgets exist and the frame is active.
    /// </summary>
    public void ReceiveMsgUpCheats(Packet pack)
    {
        CSMsgResUpHeroCheat result = (CSMsgResUpHeroCheat)PackUtil.Unpack(typeof(CSMsgResUpHeroCheat), pack);

        switch((TALNEVEX.CSMsgResUpHeroCheat.EnumUpHeroCheatRes)result.m_ucRes)
        {
            case TALNEVEX.CSMsgResUpHeroCheat.EnumUpHeroCheatRes.HERO_CHEAT_RES_SUCCESS:
                {
                    switch ((TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType)result.m_ucIsSkill)
                    {
                        case TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType.eUpSkill:
                            {
                                if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(result.m_ucHeroID))
                                {
                                    List<byte> cheatSkill = UnitySystemConf.SystemData.m_heroInfos[result.m_ucHeroID].m_vecCheatSkill;
                                    // The new level is written only when the skill index lies
                                    // inside the hero's skill level list.
                                    if(result.m_ucSkillID - 1 >= 0 && result.m_ucSkillID - 1 < cheatSkill.Count)
                                    {
                                        cheatSkill[result.m_ucSkillID - 1] = result.m_ucLevel;
                                    }
                                }
                                
                            }
                            break;
                        case TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType.eUpOrder:
                            {
                                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(result.m_ucHeroID))
                                {
                                    UnitySystemConf.SystemData.m_heroInfos[result.m_ucHeroID].m_ucCheatOrder = result.m_ucLevel;
                                }   
                            }
                            break;
                        default:
                            break;
                    }

                    // Reached for every successful result, so the hero's cheat-based properties
                    // are recomputed even for an unknown upgrade type.
                    RefreshHeroPro(result.m_ucHeroID);
                }
                break;
            default:
                break;
        }

        UIHeroDetailInfo panel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if (panel.Actived)
        {
            panel.RefreshRedCheats();
        }

        // Stops here when the screen isn't built or isn't visible, since the rest touches widgets
        // only.
        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        switch ((TALNEVEX.CSMsgResUpHeroCheat.EnumUpHeroCheatRes)result.m_ucRes)
        {
            case TALNEVEX.CSMsgResUpHeroCheat.EnumUpHeroCheatRes.HERO_CHEAT_RES_SUCCESS:
                {
                    switch ((TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType)result.m_ucIsSkill)
                    {
                        case TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType.eUpSkill:
                            {
                                // Drops any return-picking state and re-fills the skill tip with
                                // the new level before the full refresh below.
                                _curCheatsState = CheatsIconState.None;
                                ShowSkillInfo(_heroId, _curSkillType);
                                if (_effObjSkillUp != null)
                                {
                                    GameObject.Destroy(_effObjSkillUp);
                                    _effObjSkillUp = null;
                                }
                                MusicPlayer.StartPlayMusic("lvupview", false, 1, true);
                                ResourceManager.Instance.TryGetResObj(_effNameSkillUp, CreateEffectSkillUp);
                            }
                            break;
                        case TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType.eUpOrder:
                            {
                                // If the new order level equals any threshold label, the tip is
                                // closed. Otherwise it is re-filled for the new level.
                                bool isMaxLv = false;
                                for (int i = 0; i < _baseLv.Length; i++)
                                {
                                    int curLv = 0;
                                    int.TryParse(_baseLv[i].text, out curLv);
                                    if(curLv != 0 && curLv == result.m_ucLevel)
                                    {
                                        isMaxLv = true;
                                        break;
                                    }
                                }
                                if(isMaxLv)
                                {
                                    ShowTipOrNot(false);
                                }
                                else
                                {
                                    ShowOderInfo(_heroId, result.m_ucLevel);
                                }
                                // The old effect is destroyed before loading a new one, because
                                // the creation callback refuses to make a second one while one
                                // exists.
                                if (_effObjOrderUp != null)
                                {
                                    GameObject.Destroy(_effObjOrderUp);
                                    _effObjOrderUp = null;
                                }
                                // 音效加入
                                MusicPlayer.StartPlayMusic("gunlvup", false, 1, true);
                                ResourceManager.Instance.TryGetResObj(_effNameOrderUp, CreateEffectOrderUp);
                            }
                            break;
                        default:
                            break;
                    }
                    // The full redraw runs after the tip update, so icons, bar and properties all
                    // reflect the new level.
                    RefreshView();
                }
                break;
            default:
                break;
        }
    }
    private string _effNameOrderUp = "common_ui_lorduptitle";
    private string _effNameSkillUp = "common_ui_GunSkillLevelUp";
    /// <summary>
    /// Load callback for the skill level-up effect. It does nothing if loading failed, if an effect
    /// already exists, or if the screen was torn down or hidden while loading. The effect is placed
    /// at its anchor and set to render before the tip's level label.
    /// </summary>
    private void CreateEffectSkillUp(UnityEngine.Object obj)
    {
        if (obj == null )
        {
            return;
        }

        if (_effObjSkillUp != null || !m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        _effObjSkillUp = GameObject.Instantiate(obj) as GameObject;
        _effObjSkillUp.transform.parent = m_UIInfo.m_SkillLvUpEffectPos.transform;
        _effObjSkillUp.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(_effObjSkillUp, m_UIInfo.m_Lable_NowTipsLv);
    }

    /// <summary>
    /// Load callback for the order level-up effect, with the same guards as the skill version.
    /// </summary>
    private void CreateEffectOrderUp(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        if (_effObjOrderUp != null || !m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        _effObjOrderUp = GameObject.Instantiate(obj) as GameObject;
        // The anchor's scale is reset to one before parenting and mirrored on X afterwards, so the
        // effect ends up flipped horizontally with its own scale unchanged.
        m_UIInfo.m_OderLvUpEffectPos.transform.localScale = Vector3.one;
        _effObjOrderUp.transform.parent = m_UIInfo.m_OderLvUpEffectPos.transform;
        _effObjOrderUp.transform.localPosition = Vector3.zero;
        m_UIInfo.m_OderLvUpEffectPos.transform.localScale = new Vector3(-1, 1, 1);
        ChangeRenderQueue.SetGoBeforeTarget(_effObjOrderUp, m_UIInfo.m_Sprite_OderTMoneyIcon);
    }

    /// <summary>
    /// Only sends the return request, with hero and skill ids cut to a byte each. The levels change
    /// in ReceiveMsgCancelCheats.
    /// </summary>
    public void SendMsgCancelCheats(int heroId, int skillId)
    {
        CSMsgReqCancelHeroCheat pack = new CSMsgReqCancelHeroCheat();
        pack.m_ucHeroID = (byte)heroId;
        pack.m_ucSkillID = (byte)skillId;

        object[] arg = {pack};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CANCEL_HERO_CHEAT, arg);
    }

    /// <summary>
    /// On success it resets the returned skill and every learned dependent to level 0, then
    /// recomputes the hero's properties. The redraw happens only when the screen is built and
    /// visible.
    /// </summary>
    public void ReceiveMsgCancelCheats(Packet pack)
    {
        CSMsgResCancelHeroCheat result = (CSMsgResCancelHeroCheat)PackUtil.Unpack(typeof(CSMsgResCancelHeroCheat), pack);
        switch((TALNEVEX.CSMsgResCancelHeroCheat.EnumCancelHeroCheatRes)result.m_ucRes)
        {
            case TALNEVEX.CSMsgResCancelHeroCheat.EnumCancelHeroCheatRes.HERO_CHEAT_RES_SUCCESS:
                {
                    if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(result.m_ucHeroID))
                    {
                        List<byte> cheatSkill = UnitySystemConf.SystemData.m_heroInfos[result.m_ucHeroID].m_vecCheatSkill;
                        if(result.m_ucSkillID - 1 >= 0 && result.m_ucSkillID - 1 <= cheatSkill.Count)
                        {
                            // The return set is rebuilt from the current levels before any of them
                            // is zeroed. Zeroing first would cut off the dependents, because the
                            // walk skips skills at level 0.
                            InitCancelSkill(result.m_ucHeroID, result.m_ucSkillID);

                            foreach(var cSkill in _cancelSkill)
                            {
                                cheatSkill[cSkill - 1] = 0;
                            }
                        }
                    }

                    RefreshHeroPro(result.m_ucHeroID);
                }
                break;
            default:
                break;
        }

        UIHeroDetailInfo panel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if (panel.Actived)
        {
            panel.RefreshRedCheats();
        }

        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        switch ((TALNEVEX.CSMsgResCancelHeroCheat.EnumCancelHeroCheatRes)result.m_ucRes)
        {
            case TALNEVEX.CSMsgResCancelHeroCheat.EnumCancelHeroCheatRes.HERO_CHEAT_RES_SUCCESS:
                {
                    // RefreshView switches the left side back to the property pane, so
                    // OnBtnClickProToReturn then re-enters return mode for further picks.
                    _curCheatsState = CheatsIconState.ShowCancel;
                    RefreshView();
                    OnBtnClickProToReturn(null);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears the return set and refills it starting from the given skill.
    /// </summary>
    private void InitCancelSkill(int heroId, int skillType)
    {
        _cancelSkill.Clear();
        GetProSkill(heroId, skillType);
    }

    /// <summary>
    /// Depth-first walk of the prerequisite tree. It adds the skill, then recurses into every table
    /// entry whose m_BeforeSkill is this skill and whose level is above 0. Example: skill 3
    /// requires 1, skill 5 requires 3, all learned; starting at 1 gives [1, 3, 5]. An unlearned
    /// dependent is skipped along with everything below it, and the Contains check keeps each skill
    /// in the set once.
    /// </summary>
    private void GetProSkill(int heroId, int skillType)
    {
        if (false == UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            return;
        if (!_cancelSkill.Contains(skillType))
        {
            _cancelSkill.Add(skillType);
        }
            

        Dictionary<int, CData_HeroCheats_Element> dicProInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        foreach (var pro in dicProInfo)
        {
            if (pro.Value.m_BeforeSkill == skillType)
            {
                byte skillNowLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_vecCheatSkill[pro.Key - 1];
                if (skillNowLv <= 0)
                    continue;
                GetProSkill(heroId, pro.Key);
            }
        }
    }
    private void OnBtnClickSkillDown(GameObject go)
    {
        int skillId = 0;
        SendMsgCancelCheats(_heroId, skillId);
    }

    /// <summary>
    /// An order upgrade has no skill, and the request carries a skill id of 1 for it.
    /// </summary>
    private void OnBtnClickOderUp(GameObject go)
    {
        SendMsgUpCheats(_heroId, 1, TALNEVEX.CSMsgReqUpHeroCheat.EnumUpCheatType.eUpOrder);
    }

    private void OnBtnClickOpenHelp(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, 15, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Shows or hides the host panel's background and hero selector buttons, which this screen
    /// replaces with its own.
    /// </summary>
    private void InitOtherShow(bool beShow)
    {
        UIHeroDetailInfo uiHero = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if(uiHero.m_UIInfo.m_FrameBG.activeSelf != beShow)
        {
            uiHero.m_UIInfo.m_FrameBG.SetActive(beShow);
        }
        if(uiHero.m_UIInfo.m_SelHeroButtonPos.activeSelf != beShow)
        {
            uiHero.m_UIInfo.m_SelHeroButtonPos.SetActive(beShow);
        }
    }

    /// <summary>
    /// Shows owned counts for the two items listed in the first table entry for the hero.
    /// Formatting with "n0" adds digit grouping, so 12345 becomes "12,345" under an English
    /// culture.
    /// </summary>
    private void ShowCurResource(int heroId)
    {
        Dictionary<int, CData_HeroCheats_Element> dicSkillInfo
            = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        CData_HeroCheats_Element skillInfo = new CData_HeroCheats_Element();
        foreach (var skill in dicSkillInfo)
        {
            skillInfo = skill.Value;
            break;
        }

        if (skillInfo.GetError())
            return;

        // 道具推出到道具产出表
        RefreshItemIcon(m_UIInfo.m_Sprite_ItemIcon, skillInfo.m_SkillItemID);
        int itemNum = StaticMethod.GetItemNumInBag(skillInfo.m_SkillItemID);
        string chan = decimal.Parse(itemNum.ToString()).ToString("n0");
        m_UIInfo.m_Label_Cheatsnum.text = chan;

        RefreshItemIcon(m_UIInfo.m_Sprite_LiftHeroIcon, skillInfo.m_SkillItemID2);
        itemNum = StaticMethod.GetNum_ItemOrMoney(skillInfo.m_SkillItemID2);
        chan = decimal.Parse(itemNum.ToString()).ToString("n0");
        m_UIInfo.m_Label_Liftnum.text = chan;
    }

    /// <summary>
    /// White when enough is owned, red when short. Owning 3 against a need of 5 gives red.
    /// </summary>
    private void RefreshItemNumColor(UILabel label, int haveNum, int needNum)
    {
        Color defColor = Color.white;
        if(haveNum < needNum)
        {
            defColor = Color.red;
        }
        label.color = defColor;
    }
    /// <summary>
    /// Reuses an existing child named "Item" under the parent, so repeated refreshes don't stack
    /// icons. The press handler is replaced rather than added: pressing shows the item tip for the
    /// icon's current item, and releasing closes it.
    /// </summary>
    private void RefreshItemIcon(GameObject parent, int itemId)
    {
        string iconName = "Item";
        Transform iconTr = parent.transform.FindChild(iconName);
        if (iconTr == null)
        {
            GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, parent);
            if (itemIcon == null)
                return;
            itemIcon.name = iconName;
            iconTr = itemIcon.transform;
        }
        
        UIEquipPro uiPro = iconTr.GetComponent<UIEquipPro>();
        if (uiPro == null)
        {
            uiPro = iconTr.gameObject.AddComponent<UIEquipPro>();
        }

        uiPro.SetItemPro(itemId);
        UIEventListener.Get(iconTr.gameObject).onPress = (go, press) =>
        {
            if (press == true)
            {
                ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
            }
            else
            {
                ShowTip.Instance.Close();
            }
        };
    }

    /// <summary>
    /// Shows only the current group and greys every progress line first. The per-skill pass then
    /// recolors the lines of learned skills, so this order keeps stale colors from showing.
    /// </summary>
    private void RefreshAllCheats(int heroId)
    {
        Dictionary<int, CData_HeroCheats_Element> dicSkillInfo
            = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);

        for(int i = 0; i < _cheatsPosInfo.Length; i++)
        {
            GameObject group = _cheatsPosInfo[i].m_group;
            bool isShow = (i == _curGroup);
            if(group.activeSelf != isShow)
            {
                group.SetActive(isShow);
            }

            UISprite[] line = _cheatsPosInfo[i].m_line;
            for(int j = 0; j < line.Length; j++)
            {
                line[j].color = newLineColor;
            }
        }

        foreach (var skill in dicSkillInfo)
        {
            RefreshCheatsInfo(heroId, skill.Key);
        }
    }

    /// <summary>
    /// orgLineColor marks a line as reached, and newLineColor is the unreached grey that
    /// RefreshAllCheats applies first.
    /// </summary>
    private Color orgLineColor = new Color(0, 0.8745098f, 1, 1);
    private Color newLineColor = new Color(0.827451f, 0.8352941f, 0.8392157f, 1);
    /// <summary>
    /// Redraws one icon. Its slot is found from the skill's m_HeroType and its 1-based type. The
    /// method sets the level text, the reached line, the dark or lit state, the click handler for
    /// the current state, and the three markers.
    /// </summary>
    private void RefreshCheatsInfo(int heroId, int skillType)
    {
        if (false == UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_heroId))
            return;

        CData_HeroCheats_Element cheatsInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, skillType);
        if (cheatsInfo.GetError())
            return;
        List<byte> cheatSkill = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_vecCheatSkill;

        int cheatSkillInd = skillType - 1;
        if (cheatSkillInd < 0 || cheatSkillInd >= cheatSkill.Count)
            return;

        int skillNowLv = cheatSkill[cheatSkillInd];
        int cheatGroup = cheatsInfo.m_HeroType - 1;
        CheatsInfo cheatIcon = _cheatsPosInfo[cheatGroup].m_cheatsInfo[skillType - 1];

        cheatIcon.m_Sprite_CheatsIcon.spriteName = cheatsInfo.m_SkillPicture;
        cheatIcon.m_Label_textlv1.text = skillNowLv + "/" + cheatsInfo.m_SkillLvLimited;

        int heroOderLv = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_ucCheatOrder;
        int beforeSkillLv = 0;
        if (cheatsInfo.m_BeforeSkill - 1 >= 0 && cheatsInfo.m_BeforeSkill - 1 < cheatSkill.Count)
        {
            beforeSkillLv = cheatSkill[cheatsInfo.m_BeforeSkill - 1];
        }

        // Open means the order level has reached the skill's requirement and, when the skill has a
        // prerequisite, that skill's level reaches m_BeforeSkilllv.
        bool isIconOpen = false;
        if (heroOderLv >= cheatsInfo.m_CheatsOderLv)
        {
            isIconOpen = true;
            if (cheatsInfo.m_BeforeSkill != 0)
            {
                isIconOpen = beforeSkillLv >= cheatsInfo.m_BeforeSkilllv;
            }
        }

        // A learned skill lights its progress line. A progress id of 0, or one beyond the group's
        // lines, lights nothing.
        if(cheatsInfo.m_ProgressId != 0 && skillNowLv > 0)
        {
            UISprite[] line = _cheatsPosInfo[cheatGroup].m_line;
            if (cheatsInfo.m_ProgressId > 0 && (cheatsInfo.m_ProgressId - 1) < line.Length)
            {
                line[cheatsInfo.m_ProgressId - 1].color = orgLineColor;
            }
        }
        

        // Dark with the "before" marker when the skill is locked or not yet learned; lit
        // otherwise.
        bool notCanPress = (isIconOpen && skillNowLv == 0) || (!isIconOpen);
        Color mixColor = notCanPress ? Color.black : Color.white;
        cheatIcon.m_Sprite_CheatsIcon.color = mixColor;
        cheatIcon.m_Sprite_CheatsIconFram.color = mixColor;
        if (cheatIcon.m_Sprite_BeforeIcon.gameObject.activeSelf != notCanPress)
        {
            cheatIcon.m_Sprite_BeforeIcon.gameObject.SetActive(notCanPress);
        }

        bool showBg = false;
        bool showShadow = false;
        bool showTipShadow = false;
        switch (_curCheatsState)
        {
            case CheatsIconState.None:
                {
                    // The handler is reassigned on every refresh, so switching states only needs a
                    // redraw.
                    UIEventListener.Get(cheatIcon.m_Sprite_CheatsIcon.gameObject).onClick = OnBtnClickShowInfo;
                    // The upgrade frame shows on an open skill below its limit only when money and
                    // both items cover the next level's cost. This uses the same per-ten-levels
                    // formula as ShowSkillInfo. With m_SkillItemNum 5, add 2 and next level 20,
                    // the item needs 9.
                    showBg = isIconOpen && !(skillNowLv == cheatsInfo.m_SkillLvLimited);

                    if (showBg)
                    {
                        int curSkillLvUpLv = Mathf.Clamp(skillNowLv + 1, 0, cheatsInfo.m_SkillLvLimited);

                        // 判断材料是否满足 金币 1A;1B;1C+{1D+}
                        int moneyType = 51;
                        int moneyNum = StaticMethod.GetMoneyNumById(moneyType);
                        int needMoneyNum = cheatsInfo.m_Money + (curSkillLvUpLv / 10) * cheatsInfo.m_MoneyAdd;
                        int itemNum = StaticMethod.GetItemNumInBag(cheatsInfo.m_SkillItemID);
                        int needItemNum = cheatsInfo.m_SkillItemNum + (curSkillLvUpLv / 10) * cheatsInfo.m_SkillItemNumAdd;
                        int itemNum2 = StaticMethod.GetNum_ItemOrMoney(cheatsInfo.m_SkillItemID2);
                        int needItemNum2 = cheatsInfo.m_SkillItemNum2 + (curSkillLvUpLv / 10) * cheatsInfo.m_SkillItemNumAdd2;
                        showBg = moneyNum >= needMoneyNum && itemNum >= needItemNum && !(itemNum2 < needItemNum2);
                    }
                }
                break;
            case CheatsIconState.ShowCancel:
                {
                    UIEventListener.Get(cheatIcon.m_Sprite_CheatsIcon.gameObject).onClick = OnBtnClickCheckCancal;
                    // In picking mode every learned skill shows the reset marker.
                    showShadow = skillNowLv > 0;
                }
                break;
            case CheatsIconState.CheckCancel:
                {
                    UIEventListener.Get(cheatIcon.m_Sprite_CheatsIcon.gameObject).onClick = OnBtnClickCancalCheck;
                    // In check mode only skills in the return set show the level-down marker.
                    foreach(var skill in _cancelSkill)
                    {
                        if(skill == skillType)
                        {
                            showTipShadow = true;
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }

        if(cheatIcon.m_Sprite_LvDownEffext.gameObject.activeSelf != showTipShadow)
        {
            cheatIcon.m_Sprite_LvDownEffext.gameObject.SetActive(showTipShadow);
        }
        if(cheatIcon.m_Sprite_SkillResetIcon.gameObject.activeSelf != showShadow)
        {
            cheatIcon.m_Sprite_SkillResetIcon.gameObject.SetActive(showShadow);
        }
        if(cheatIcon.m_Background_case.gameObject.activeSelf != showBg)
        {
            cheatIcon.m_Background_case.gameObject.SetActive(showBg);
        }
    }

    /// <summary>
    /// Fills the header with name and level. The main hero uses the player's own name and level
    /// instead of the table values. The head widget is created once per activation and updated on
    /// each call. The method then switches the left side to the property pane.
    /// </summary>
    private void RefreshCurPro(int heroId)
    {
        CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(heroId);
        string heroName = heroElement.m_Name;
        int heroLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel;

        bool isMain = heroId == Data_HeroProperty.MainHeroID;
        if(isMain)
        {
            heroName = UnitySystemConf.SystemData.m_strName;
            heroLv = UnitySystemConf.SystemData.m_ucLevel;
        }

        m_UIInfo.m_Label_CHName.text = heroName;
        m_UIInfo.m_Label_CHlevelNum.text = heroLv.ToString();

        if (_heroHead == null)
        {
            GameObject heroHeadOrg = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_UIInfo.m_CHeroIconPos);
            _heroHead = heroHeadOrg.GetComponent<UIherohead>();
            if (_heroHead == null)
            {
                _heroHead = heroHeadOrg.AddComponent<UIherohead>();
            }
        }

        _heroHead.SetHeroHead(heroId, 0, false, false);

        ShowLeftDes(true);
        RefreshCurAddPro(heroId);
    }

    /// <summary>
    /// Switches the left side between the property pane (bePro true) and the return pane. It sets
    /// the matching icon state and rebinds the bottom button to switch the other way. The final
    /// icon redraw installs the click handlers for the new state.
    /// </summary>
    private void ShowLeftDes(bool bePro)
    {
        if(m_UIInfo.m_GameObject_SkillReturn.activeSelf == bePro)
        {
            m_UIInfo.m_GameObject_SkillReturn.SetActive(!bePro);
        }

        if(m_UIInfo.m_GameObject_CheatsHeroDes.activeSelf != bePro)
        {
            m_UIInfo.m_GameObject_CheatsHeroDes.SetActive(bePro);
        }

        if(bePro)
        {
            UIEventListener.Get(m_UIInfo.m_Button_SkillReturnBottom).onClick = OnBtnClickProToReturn;
            _curCheatsState = CheatsIconState.None;
        }
        else
        {
            UIEventListener.Get(m_UIInfo.m_Button_SkillReturnBottom).onClick = OnBtnClickReturnToPro;
            ShowReturnText(true);
            ShowReturnTipOrNot(false);
            _curCheatsState = CheatsIconState.ShowCancel;
        }

        if (m_UIInfo.m_Label_SkillResetBottom.gameObject.activeSelf != bePro)
        {
            m_UIInfo.m_Label_SkillResetBottom.gameObject.SetActive(bePro);
        }

        if (m_UIInfo.m_Label_ReturnCheatsBottom.gameObject.activeSelf == bePro)
        {
            m_UIInfo.m_Label_ReturnCheatsBottom.gameObject.SetActive(!bePro);
        }

        RefreshAllCheats(_heroId);
    }

    /// <summary>
    /// Makes sure the return pane is visible.
    /// </summary>
    private void ShowReturnText(bool beBefore)
    {
        if(!m_UIInfo.m_GameObject_SkillReturn.activeSelf)
        {
            m_UIInfo.m_GameObject_SkillReturn.SetActive(true);
        }
    }

    private void OnBtnClickProToReturn(GameObject go)
    {
        ShowLeftDes(false);
    }

    private void OnBtnClickReturnToPro(GameObject go)
    {
        ShowLeftDes(true);
    }

    /// <summary>
    /// Returns the skill picked in check mode, together with its learned dependents.
    /// </summary>
    private void OnBtnClickSendMsgReturn(GameObject go)
    {
        SendMsgCancelCheats(_heroId, _curSkillType);
    }

    /// <summary>
    /// Shows the hero's final ability and the total bonuses from all cheat skills. Only attributes
    /// that also exist in the cheat element's enum are listed. Light damage-add is shown under
    /// "BothAtt", dark damage-add is skipped, and the two damage-sub values keep separate names. A
    /// missing display name skips just that line.
    /// </summary>
    private void RefreshCurAddPro(int heroId)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            return;

        Class_HeroProperty heroPro = Data_HeroProperty.GetData().m_Data[heroId];

        UILabel label = m_UIInfo.m_Label_CHAbilityNum;
        float finalArm = heroPro.GetFinalAbility();

        label.text = finalArm.ToString();
        int[] cheatsCanPro = Class_HeroProperty.GetCheatsAllPro(UnitySystemConf.SystemData.m_heroInfos[heroId]);
        string proStr = string.Empty;
        for (int i = 0; i < cheatsCanPro.Length; i++)
        {
            if (cheatsCanPro[i] != 0)
            {
                string cname = ((CData_Hero_Element.emAttr)i).ToString();
                if (System.Enum.IsDefined(typeof(CData_HeroCheats_Element.emAttr), cname))
                {
                    string ruleShow = string.Empty;
                    if(cname == CData_Hero_Element.emAttr.EA_LightHurtAdd.ToString())
                    {
                        // Tenths of a percent: 75 becomes "7.50%".
                        ruleShow = string.Format("{0:N2}", cheatsCanPro[i] / 10f) + "%";
                        cname = "BothAtt";
                    }
                    else if(cname == CData_Hero_Element.emAttr.EA_LightHurtSub.ToString() || cname == CData_Hero_Element.emAttr.EA_DarkHurtSub.ToString())
                    {
                        ruleShow = string.Format("{0:N2}", cheatsCanPro[i] / 10f) + "%";
                        cname = cname.Replace("EA_", string.Empty);
                    }
                    else if(cname == CData_Hero_Element.emAttr.EA_DarkHurtAdd.ToString())
                    {
                        continue;
                    }
                    else
                    {
                        ruleShow = cheatsCanPro[i].ToString();
                        cname = cname.Replace("EA_", string.Empty);
                    }
                    
                    CData_AttributeName_Element attrName = CData_AttributeName.GetInstance().GetValue_ByIndex(cname);
                    if (attrName.GetError())
                    {
                        continue;
                    }
                    proStr += attrName.m_Name + "+" + ruleShow + "\n";
                }
            }
        }

        m_UIInfo.m_Label_CheatsAllProp.text = proStr;
    }

    /// <summary>
    /// Writes the order thresholds into up to seven labels; entries beyond seven are ignored.
    /// ReceiveMsgUpCheats later parses these labels back to detect threshold hits. The method also
    /// reads the quality and hero level that unlock the order bar. A missing config key leaves the
    /// matching field unchanged, 0 at first, and a failed parse sets it to 0.
    /// </summary>
    private void InitOderLv()
    {
        CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOderLv");
        if (param.GetError())
            return;

        string[] strLv = param.m_Value.Split(new string[]{ ";"}, StringSplitOptions.RemoveEmptyEntries);
        for(int i = 0; i < strLv.Length; i++)
        {
            if (i >= _baseLv.Length)
                break;

            _baseLv[i].text = strLv[i];
        }

        // 品质多少开启激活条
        param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOpen");
        if(!param.GetError())
        {
            int.TryParse(param.m_Value, out _openQuaLv);
        }

        // 多少级开启天赋
        param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsLv");
        if (!param.GetError())
        {
            int.TryParse(param.m_Value, out _openPlayerLv);
        }
    }

    /// <summary>
    /// Has the hero's cached property object recompute its cheat-based part after a level change.
    /// Heroes without an entry in the hero data are skipped.
    /// </summary>
    private void RefreshHeroPro(int heroId)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            return;
        Class_HeroProperty heroPro = Data_HeroProperty.GetData().m_Data[heroId];
        heroPro.RefreshData(Class_HeroProperty.Enum_RefreshType.Cheats, 0);
    }

    /// <summary>
    /// Scrolls both scroll views back to their start.
    /// </summary>
    private void InitPos()
    {
        UIScrollView sp = m_UIInfo.m_GameObject_CheatsScroll.GetComponent<UIScrollView>();
        if (sp != null)
        {
            sp.ResetPosition();
        }
        UIScrollView sp1 = m_UIInfo.m_GameObject_LScrollPanel.GetComponent<UIScrollView>();
        if (sp1 != null)
        {
            sp1.ResetPosition();
        }
    }

    /// <summary>
    /// Hero switching is delegated to the host panel, which owns the hero list.
    /// </summary>
    private void OpenLastHero(GameObject go)
    {
        UIHeroDetailInfo uiHero = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        uiHero.OpenLastHero(null);
    }

    private void OpenNextHero(GameObject go)
    {
        UIHeroDetailInfo uiHero = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        uiHero.OpenNextHero(null);
    }

    /// <summary>
    /// Closing the refund tip also clears the return set and goes back to picking.
    /// </summary>
    private void OnBtnClickClosedReturnTip(GameObject go)
    {
        ShowReturnTipOrNot(false);
        CancelCheakRefresh();
    }

    private void ShowReturnTipOrNot(bool beShow)
    {
        if (m_UIInfo.m_GameObject_ReturnStuffTips.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_ReturnStuffTips.SetActive(beShow);
        }
    }

    /// <summary>
    /// Lists the refund for returning the skill and its dependents, one pooled row per resource.
    /// Missing rows are cloned from the template and stacked 60 units apart. Resource id 51 gets a
    /// money icon, and other ids get an item icon. The reset cost shown is the
    /// "HeroCheatsResetCost" value times the number of skills in the return set. With a value of 20
    /// and three skills, it shows 60.
    /// </summary>
    private void RefreshReturnSkillInfo(int skillType)
    {
        ShowReturnTipOrNot(true);

        // This call also rebuilds `_cancelSkill`, which the cost line below relies on.
        Dictionary<int, int> dicReturn = GetReturnItemNum(_heroId, skillType);
        int index = 0;
        foreach (var returnInfo in dicReturn)
        {
            if (index >= _returnItem.Count)
            {
                GameObject itemObj = GameObject.Instantiate(m_UIInfo.m_GameObject_ReturnStuffPos) as GameObject;
                itemObj.transform.parent = m_UIInfo.m_GameObject_ReturnStuffPos.transform.parent;
                itemObj.transform.localPosition = new Vector3(0, index * -60, 0);
                itemObj.transform.localScale = Vector3.one;
                _returnItem.Add(itemObj);
            }

            ReturnItem returnItem = _returnItem[index].GetComponent<ReturnItem>();
            bool isMoney = returnInfo.Key == 51;
            if (isMoney)
            {
                returnItem.m_Sprite_ReturnStuffIcon.spriteName = CTools.Instance().ChangeMoneyIcon(returnInfo.Key);
            }
            else
            {
                RefreshItemIcon(returnItem.m_GameObject_ResetItemPos, returnInfo.Key);
            }

            string showStr = string.Empty;
            CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID(returnInfo.Key);
            if (!itemInfo.GetError())
            {
                showStr = itemInfo.m_ItemName + "+" + returnInfo.Value;
            }
            returnItem.m_Label_ReturnStuff.text = showStr;

            if (returnItem.m_Sprite_ReturnStuffIcon.gameObject.activeSelf != isMoney)
            {
                returnItem.m_Sprite_ReturnStuffIcon.gameObject.SetActive(isMoney);
            }
            if (returnItem.m_GameObject_ResetItemPos.activeSelf == isMoney)
            {
                returnItem.m_GameObject_ResetItemPos.SetActive(!isMoney);
            }
            if (!_returnItem[index].activeSelf)
            {
                _returnItem[index].SetActive(true);
            }
            index++;
        }

        for (int i = index; i < _returnItem.Count; i++)
        {
            if (_returnItem[i].activeSelf)
            {
                _returnItem[i].SetActive(false);
            }
        }

        int resetCost = 0;
        CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsResetCost");
        if (!param.GetError())
        {
            int.TryParse(param.m_Value, out resetCost);
        }
        resetCost *= _cancelSkill.Count;
        m_UIInfo.m_Label_SRCostZNumTips.text = resetCost.ToString();
    }

    /// <summary>
    /// Sums, per resource id, everything spent to raise each skill in the return set from 0 to its
    /// current level. Money uses id 51. When several skills use the same item, their amounts are
    /// merged under one key. The return set is rebuilt as a side effect.
    /// </summary>
    private Dictionary<int, int> GetReturnItemNum(int heroId, int skillType)
    {
        Dictionary<int, int> dicReturn = new Dictionary<int, int>();
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            return dicReturn;

        List<byte> cheatSkill = UnitySystemConf.SystemData.m_heroInfos[heroId].m_vecCheatSkill;
        InitCancelSkill(heroId, skillType);
        for (int i = 0; i < _cancelSkill.Count; i++)
        {
            int skillInd = _cancelSkill[i] - 1;
            CData_HeroCheats_Element skillInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, _cancelSkill[i]);
            if (skillInfo.GetError())
                continue;

            int skillLv = 0;
            if (skillInd >= 0 && skillInd < cheatSkill.Count)
            {
                skillLv = cheatSkill[skillInd];
            }

            int itemId = 51;
            int itemNum = GetNumAddUp(skillLv, skillInfo.m_Money, skillInfo.m_MoneyAdd);
            if (dicReturn.ContainsKey(itemId))
                dicReturn[itemId] += itemNum;
            else
                dicReturn.Add(itemId, itemNum);

            itemId = skillInfo.m_SkillItemID;
            itemNum = GetNumAddUp(skillLv, skillInfo.m_SkillItemNum, skillInfo.m_SkillItemNumAdd);
            if (dicReturn.ContainsKey(itemId))
                dicReturn[itemId] += itemNum;
            else
                dicReturn.Add(itemId, itemNum);

            itemId = skillInfo.m_SkillItemID2;
            itemNum = GetNumAddUp(skillLv, skillInfo.m_SkillItemNum2, skillInfo.m_SkillItemNumAdd2);
            if (dicReturn.ContainsKey(itemId))
                dicReturn[itemId] += itemNum;
            else
                dicReturn.Add(itemId, itemNum);
        }

        return dicReturn;
    }

    /// <summary>
    /// Total cost of levels 1 to lv, where each level costs base plus add for every full ten
    /// levels. With base 100 and add 50, lv 12 gives 9 × 100 + 3 × 150 = 1350. lv 0 or below gives
    /// 0.
    /// </summary>
    private int GetNumAddUp(int lv, int baseVal, int addVal)
    {
        int total = 0;
        for (int i = 1; i <= lv; i++)
        {
            total += baseVal + (i / 10) * addVal;
        }
        return total;
    }

    /// <summary>
    /// References to one icon's parts. The copy on the template is cloned with each slot so that
    /// every slot can be redrawn directly.
    /// </summary>
    class CheatsInfo : MonoBehaviour
    {
        public GameObject m_UI_CheatsSkillIcon;
        public UISprite m_Background_case;
        public UILabel m_Label_textlv1;
        public GameObject m_GameObject_POS;
        public UISprite m_Sprite_up;
        public UISprite m_Sprite_CheatsIcon;
        public UISprite m_Sprite_LvDownEffext;
        public UISprite m_Sprite_SkillResetIcon;
        public UISprite m_Sprite_BeforeIcon;
        public UISprite m_Sprite_CheatsIconFram;
    }

    /// <summary>
    /// One hero-type layout. It holds the group root, the slot positions, the progress lines and
    /// the icon component in each slot, all indexed from 0, with slot k holding skill type k+1.
    /// </summary>
    class CheatsPosInfo
    {
        public GameObject m_group;
        public Transform[] m_pos;
        public UISprite[] m_line;
        public CheatsInfo[] m_cheatsInfo;
    }

    private CheatsPosInfo[] _cheatsPosInfo;
    /// <summary>
    /// Collected in InitView; the code shown never reads it.
    /// </summary>
    private GameObject[] _baseLvGo;
    /// <summary>
    /// Threshold labels filled by InitOderLv. Their text is parsed as numbers when an order upgrade
    /// succeeds.
    /// </summary>
    private UILabel[] _baseLv;
    private GameObject[] _orderLvLine;
    private UIherohead _heroHead;

    /// <summary>
    /// The hero being shown. It is 0 after DeActive and set again by Active.
    /// </summary>
    private int _heroId;
    /// <summary>
    /// The 1-based skill type picked in the tip or in return mode; 0 means none.
    /// </summary>
    private int _curSkillType;
    /// <summary>
    /// Index of the visible layout, always between 0 and 2 after GetCurGroup.
    /// </summary>
    private int _curGroup;
    private CheatsIconState _curCheatsState;
    /// <summary>
    /// The quality needed to unlock the order bar, from the "HeroCheatsOpen" config.
    /// </summary>
    private int _openQuaLv;
    /// <summary>
    /// The hero level needed to unlock the order bar, from the "HeroCheatsLv" config.
    /// </summary>
    private int _openPlayerLv;

    private GameObject _effObjOrderUp;
    private GameObject _effObjSkillUp;
    private GameObject _effObjCanOrderUp;
    private GameObject _effObjReturnSkill;
    /// <summary>
    /// 1-based skill types in the current return set, holding the picked skill first and then its
    /// learned dependents in walk order.
    /// </summary>
    private List<int> _cancelSkill = new List<int>();

    /// <summary>
    /// Timer added to the lock effect. After three seconds it hides the effect through the
    /// registered panel and removes itself. ShowOrNotClosedEffect swaps it out to restart the
    /// countdown.
    /// </summary>
    public class ClosedObj : MonoBehaviour
    {
        private float showTime = 3f;
        // Use this for initialization
        void Start()
        {
            StartCoroutine(Closed());
        }

        IEnumerator Closed()
        {
            yield return new WaitForSeconds(showTime);
            CHeroCheats cheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
            cheats.ShowOrNotClosedEffect(false);
            Destroy(this);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }


    /// <summary>
    /// Set on the first SetScreenAdapt pass, after which the three cached positions below serve as
    /// the base for every later offset.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_LeftVec3;
}
