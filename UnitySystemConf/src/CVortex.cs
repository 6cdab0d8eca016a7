/*
 * Runs a chapter map screen for one stage mode. It joins stage config, grouped into per-chapter
 * dictionaries, with a cached server progress reply in _vortexData. Active rebuilds the config and
 * requests progress when nothing is cached. ReceiveMsgPassData and BattleOver decide which chapter
 * _curFlagId shows, and RefreshView then calls ChangeFlag, which lays point widgets onto one of
 * twelve layout groups and updates the title, attempt counts, star boxes and the leader figure.
 * Paging between chapters slides two groups with tweens and defers both the _curFlagId change and
 * the release of the old widgets until the slide finishes. Buying extra attempts is checked
 * locally, then sent, and the reply patches the cached counters in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

internal class CVortex : UIBasePanel
{
    /// <summary>
    /// One layout group: its root object, its ten stage anchors in path order and the nine line
    /// sprites between neighbouring anchors. InitView fills all twelve entries by hand.
    /// </summary>
    private class PointGroup
    {
        public GameObject m_GroupParent;
        public Transform[] m_PointPos;
        public UISprite[] m_Lines;
    }

    /// <summary>
    /// Movement phases for the leader figure. ClearData resets it to None, RefreshPlayerRun
    /// switches it to Rotate on arrival, and RefreshPlayerRotation sets End once the facing is
    /// reached.
    /// </summary>
    private enum PlayerState
    {
        None = 0,
        Idel = 1,
        Run = 2,
        Rotate = 3,
        End = 4,
    }

	/// <summary>
	/// Reward state of one star box as computed by RefreshStarReward. The value is also handed
	/// unchanged to the reward panel that OnBtnClickOpenBox opens.
	/// </summary>
	public enum boxState
	{
		NotGet = 0,
		CanGet = 1,
		Get = 2,
	}

    /// <summary>
    /// Must match the number of groups wired by hand in InitView. The loop there adds empty
    /// placeholders that are then replaced, so raising this without wiring more groups leaves
    /// entries with null members, which ShowCurPointGroup dereferences.
    /// </summary>
    private const int PointGroupNum = 12;
    /// <summary>
    /// GetAllVortexPass, GetWorldCfgByFlag and RefreshStarReward all filter config rows on this one
    /// value, so stage, world and reward rows are only picked up when they agree on it.
    /// </summary>
    private const int VortexEctypeDifficulty = 26;
    private Dictionary<int, PointGroup> m_uiPointGroup = new Dictionary<int, PointGroup>();
    public UI_VortexUI m_UIInfo;
    /// <summary>
    /// The three box buttons. A box's position in this array is the box index shared by _uiStarNum,
    /// _rewardCfg, _boxState and the reward flag bit.
    /// </summary>
    public GameObject[] m_uiStarBox;
    private UILabel[] _uiStarNum;
    /// <summary>
    /// Live point widgets for the chapter on screen, keyed by 1-based stage index (m_index) rather
    /// than stage id. RefreshPointInfo and GetPassCfgByIndex translate between the two.
    /// </summary>
    private Dictionary<int, UI_VortexPointUI> m_uiPoint = new Dictionary<int, UI_VortexPointUI>();
    /// <summary>
    /// Only ChangeFlagAnimation fills this and only ChangeFlagFinishAnimation empties it.
    /// </summary>
    private Dictionary<int, UI_VortexPointUI> _uiPointCache = new Dictionary<int, UI_VortexPointUI>();

    /// <summary>
    /// 1-based chapter number on screen, used as a world id key into _data_allPass and minus one as
    /// an index into the reply's per-chapter array. 0 means none is chosen: Active then requests
    /// data and ChangeFlag draws nothing.
    /// </summary>
    private int _curFlagId;
    /// <summary>
    /// Cleared-stage count of the chapter on screen, copied from the reply by ChangeFlag. It picks
    /// the leader's anchor and the draw-order target of the leader's effect.
    /// </summary>
    private int _curPassIndex;
    /// <summary>
    /// Chapter number to (stage id to stage config). Its Count is treated as the highest chapter
    /// number, both for clamping the first-load chapter and for deciding the last chapter when
    /// paging right.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> _data_allPass = new Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>();
    /// <summary>
    /// Last progress reply, null until the first one arrives. m_ucPassWorldCnt counts fully cleared
    /// chapters, and m_astBitInfo holds one entry per chapter at index flag minus 1, with the
    /// cleared count, packed stars and reward flags.
    /// </summary>
    private CSMsgResMaelstromInfo _vortexData;

    /// <summary>
    /// Objects created from loaded resources. DeActive destroys all four and nulls the fields, so
    /// RefreshView and InitPlayer recreate them on the next display.
    /// </summary>
    private GameObject _leader;
    private GameObject _effect;
    private GameObject _effect2;
    private GameObject _playerEffect;

    /// <summary>
    /// _nextPos is the world position the leader faces or walks toward; _targetRotation is the
    /// facing that RefreshPlayerRotation slerps toward.
    /// </summary>
    private Vector3 _nextPos = Vector3.zero;
    private Quaternion _targetRotation = Quaternion.identity;
    /// <summary>
    /// Set on a press of the background or of any point background, cleared on release or after one
    /// page turn. OnBtnDrag ignores drags while it is false.
    /// </summary>
    private bool _beDraging;
    private PlayerState _playerState = PlayerState.None;
    /// <summary>
    /// Reward rows of the chapter on screen, in the enumeration order of the reward config. Row i
    /// belongs to box i.
    /// </summary>
    private List<CData_EctypeStarReward_Element> _rewardCfg = new List<CData_EctypeStarReward_Element>();

    /// <summary>
    /// Resource names loaded through the resource manager: the first two for the effects placed by
    /// CreateEffect and CreateEffect2, the third for the effect attached to the leader.
    /// </summary>
    private string _effName = "common_ui_chuansongmen";
    private string _effName2 = "common_ui_daxuanwo_star";
    private string _playerEffName = "common_guanka_guangzhu_daxuanwo";

    /// <summary>
    /// Both colours are assigned to line sprites by RefreshPointInfo. The white default is replaced
    /// in InitView before any refresh can run.
    /// </summary>
    private Color _lineColor = Color.white;
    private Color _lineNewColor = new Color(0, 0.8352941f, 1);

    //屏幕设配
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Each stored position belongs to one edge anchor. In SetScreenAdapt the side anchors shift by
    /// the X delta, top and bottom by the Y delta, and corners by both.
    /// </summary>
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

	/// <summary>
	/// Rebuilt by RefreshStarReward with one entry per box button, in box order.
	/// </summary>
	public List<boxState> _boxState = new List<boxState>();

    /// <summary>
    /// The two base-panel flags are set at construction, so they hold before the first Active.
    /// </summary>
    public CVortex(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        // Pass data is rebuilt from config on every activation, before the flag is read, so
        // chapter counts used below are current.
        ReInitData();
        // A non-null arg must be a boxed int, because unboxing any other type throws
        // InvalidCastException. A null arg keeps the chapter from the previous activation.
        if (null != arg)
        {
            _curFlagId = (int)arg;
        }

        base.Active(arg);
        // A request is made only when there is no cached data or no chapter chosen; otherwise
        // base.Active is expected to refresh from the cached data.
        if (null == _vortexData || 0 == _curFlagId)
        {
            SendMsgGetPassData();
        }
    }

    /// <summary>
    /// Tears down what was built for display: point widgets, the leader and the effects are
    /// destroyed and their fields nulled. _vortexData and _curFlagId are kept, so the next Active
    /// can redraw from cache without sending a request.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ClearData();
        foreach (KeyValuePair<int, UI_VortexPointUI> kvp in m_uiPoint)
        {
            if (null != kvp.Value)
            {
                UnityEngine.Object.Destroy(kvp.Value.gameObject);
            }
        }
        m_uiPoint.Clear();
        if (null != _leader)
        {
            UnityEngine.Object.Destroy(_leader.gameObject);
        }
        _leader = null;
        if (null != _effect)
        {
            UnityEngine.Object.Destroy(_effect);
        }
        _effect = null;
        if (null != _effect2)
        {
            UnityEngine.Object.Destroy(_effect2);
        }
        _effect2 = null;
        if (null != _playerEffect)
        {
            UnityEngine.Object.Destroy(_playerEffect);
        }
        _playerEffect = null;

        // Puts back the resource bar's special coin slot that ActiveComplete switched to the shop
        // coin.
        CResourceBar resourceBar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        resourceBar.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Resets only the leader's movement state; widgets, config and server data are left as they
    /// are.
    /// </summary>
    private void ClearData()
    {
        _playerState = PlayerState.None;
        _nextPos = Vector3.zero;
        _targetRotation = Quaternion.identity;
    }

    /// <summary>
    /// After this runs, the next Active sees null data and flag 0. It therefore sends a request,
    /// and ReceiveMsgPassData treats the reply as a first load and picks the frontier chapter.
    /// </summary>
    public void InitPassData()
    {
        _vortexData = null;
        _curFlagId = 0;
        _curPassIndex = 0;
        ClearData();
    }

    public void SendMsgGetPassData()
    {
        // The request object is sent with no fields set.
        CSMsgReqMaelstromInfo msg = new CSMsgReqMaelstromInfo();
        object[] args = new object[1] { msg };
        AppInvoker.CallServer((int)MsgID_Main_Game.ID_CS_REQ_MAELSTROM_INFO, args);
    }

    public void ReceiveMsgPassData(Packet pack)
    {
        // Computed before the response overwrites _vortexData, so it reflects whether this screen
        // had data before the reply arrived.
        bool beFirst = (null == _vortexData) || (0 == _curFlagId);
        _vortexData = (CSMsgResMaelstromInfo)PackUtil.Unpack(typeof(CSMsgResMaelstromInfo), pack);

        // The data is stored even when the panel is hidden, so the next Active finds it and skips
        // the request.
        if (null == m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        if (beFirst)
        {
            // A first load opens the chapter after the last fully cleared one, clamped to the
            // number of configured chapters. For example, with 3 chapters cleared out of 5 this
            // opens chapter 4; with all 5 cleared it stays on 5.
            _curFlagId = _vortexData.m_ucPassWorldCnt + 1;
            if (_curFlagId > _data_allPass.Count)
            {
                _curFlagId = _data_allPass.Count;
            }
        }
        // Redraws through ChangeFlag with the chapter chosen above or the one kept from before.
        RefreshView();
    }

    /// <summary>
    /// Takes the result of a battle on stage passId. The win branch reads _vortexData without a
    /// null check, so this needs a progress reply to be cached already.
    /// </summary>
    public void BattleOver(bool beWin, int passId)
    {
        if (beWin)
        {
            CData_EctypeCfg_Element moreData = new CData_EctypeCfg_Element();
            // Number of the frontier chapter: with 2 chapters fully cleared it is 3.
            int curIndex = _vortexData.m_ucPassWorldCnt + 1;
            if (_data_allPass.ContainsKey(curIndex))
            {
                foreach (KeyValuePair<int, CData_EctypeCfg_Element> kvp in _data_allPass[curIndex])
                {
                    // Finds the stage right after the last cleared one in the current frontier
                    // chapter. m_astBitInfo is indexed from zero, so m_ucPassWorldCnt selects the
                    // frontier chapter's entry.
                    if (kvp.Value.m_index == _vortexData.m_astBitInfo[(int)(_vortexData.m_ucPassWorldCnt)].m_ucPassCnt + 1)
                    {
                        moreData = kvp.Value;
                        break;
                    }
                }
            }

            // Resetting the flag to 0 makes the next ReceiveMsgPassData treat the reply as a first
            // load. The view then jumps to the new frontier chapter after clearing the frontier
            // stage, and stays on the viewed chapter when an older stage was replayed.
            if (!moreData.GetError() && passId == moreData.m_EctypeID)
            {
                _curFlagId = 0;
            }
        }
        // Star and progress data are always re-fetched after a battle, win or lose.
        SendMsgGetPassData();
    }

    /// <summary>
    /// Runs once the prefab is loaded. It caches the UI component, wires the twelve groups, the
    /// star boxes and every button, and then applies screen adaptation. Later code relies on
    /// m_UIInfo and m_uiPointGroup being set here.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_VortexUI>();

        // Keys run from 1 to PointGroupNum and are compared with m_EctypePos[0] from the world
        // config. Each group has 10 point anchors and 9 connecting lines, so line k joins point
        // k+1 to point k+2.
        m_uiPointGroup = new Dictionary<int, PointGroup>();
        for (int i = 0; i < PointGroupNum; ++i)
        {
            m_uiPointGroup.Add(i + 1, new PointGroup());
        }

        // Anchors and lines are listed in path order, and SetPointPos relies on anchor i holding
        // stage i+1.
        m_uiPointGroup[1] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group1,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group1Pos_0.transform,
                    m_UIInfo.m_GameObject_Group1Pos_1.transform,
                    m_UIInfo.m_GameObject_Group1Pos_2.transform,
                    m_UIInfo.m_GameObject_Group1Pos_3.transform,
                    m_UIInfo.m_GameObject_Group1Pos_4.transform,
                    m_UIInfo.m_GameObject_Group1Pos_5.transform,
                    m_UIInfo.m_GameObject_Group1Pos_6.transform,
                    m_UIInfo.m_GameObject_Group1Pos_7.transform,
                    m_UIInfo.m_GameObject_Group1Pos_8.transform,
                    m_UIInfo.m_GameObject_Group1Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group1Line0,
                    m_UIInfo.m_Sprite_Group1Line1,
                    m_UIInfo.m_Sprite_Group1Line2,
                    m_UIInfo.m_Sprite_Group1Line3,
                    m_UIInfo.m_Sprite_Group1Line4,
                    m_UIInfo.m_Sprite_Group1Line5,
                    m_UIInfo.m_Sprite_Group1Line6,
                    m_UIInfo.m_Sprite_Group1Line7,
                    m_UIInfo.m_Sprite_Group1Line8,
                }
        };
        m_uiPointGroup[2] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group2,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group2Pos_0.transform,
                    m_UIInfo.m_GameObject_Group2Pos_1.transform,
                    m_UIInfo.m_GameObject_Group2Pos_2.transform,
                    m_UIInfo.m_GameObject_Group2Pos_3.transform,
                    m_UIInfo.m_GameObject_Group2Pos_4.transform,
                    m_UIInfo.m_GameObject_Group2Pos_5.transform,
                    m_UIInfo.m_GameObject_Group2Pos_6.transform,
                    m_UIInfo.m_GameObject_Group2Pos_7.transform,
                    m_UIInfo.m_GameObject_Group2Pos_8.transform,
                    m_UIInfo.m_GameObject_Group2Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group2Line0,
                    m_UIInfo.m_Sprite_Group2Line1,
                    m_UIInfo.m_Sprite_Group2Line2,
                    m_UIInfo.m_Sprite_Group2Line3,
                    m_UIInfo.m_Sprite_Group2Line4,
                    m_UIInfo.m_Sprite_Group2Line5,
                    m_UIInfo.m_Sprite_Group2Line6,
                    m_UIInfo.m_Sprite_Group2Line7,
                    m_UIInfo.m_Sprite_Group2Line8,
                }
        };
        m_uiPointGroup[3] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group3,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group3Pos_0.transform,
                    m_UIInfo.m_GameObject_Group3Pos_1.transform,
                    m_UIInfo.m_GameObject_Group3Pos_2.transform,
                    m_UIInfo.m_GameObject_Group3Pos_3.transform,
                    m_UIInfo.m_GameObject_Group3Pos_4.transform,
                    m_UIInfo.m_GameObject_Group3Pos_5.transform,
                    m_UIInfo.m_GameObject_Group3Pos_6.transform,
                    m_UIInfo.m_GameObject_Group3Pos_7.transform,
                    m_UIInfo.m_GameObject_Group3Pos_8.transform,
                    m_UIInfo.m_GameObject_Group3Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group3Line0,
                    m_UIInfo.m_Sprite_Group3Line1,
                    m_UIInfo.m_Sprite_Group3Line2,
                    m_UIInfo.m_Sprite_Group3Line3,
                    m_UIInfo.m_Sprite_Group3Line4,
                    m_UIInfo.m_Sprite_Group3Line5,
                    m_UIInfo.m_Sprite_Group3Line6,
                    m_UIInfo.m_Sprite_Group3Line7,
                    m_UIInfo.m_Sprite_Group3Line8,
                }
        };
        m_uiPointGroup[4] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group4,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group4Pos_0.transform,
                    m_UIInfo.m_GameObject_Group4Pos_1.transform,
                    m_UIInfo.m_GameObject_Group4Pos_2.transform,
                    m_UIInfo.m_GameObject_Group4Pos_3.transform,
                    m_UIInfo.m_GameObject_Group4Pos_4.transform,
                    m_UIInfo.m_GameObject_Group4Pos_5.transform,
                    m_UIInfo.m_GameObject_Group4Pos_6.transform,
                    m_UIInfo.m_GameObject_Group4Pos_7.transform,
                    m_UIInfo.m_GameObject_Group4Pos_8.transform,
                    m_UIInfo.m_GameObject_Group4Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group4Line0,
                    m_UIInfo.m_Sprite_Group4Line1,
                    m_UIInfo.m_Sprite_Group4Line2,
                    m_UIInfo.m_Sprite_Group4Line3,
                    m_UIInfo.m_Sprite_Group4Line4,
                    m_UIInfo.m_Sprite_Group4Line5,
                    m_UIInfo.m_Sprite_Group4Line6,
                    m_UIInfo.m_Sprite_Group4Line7,
                    m_UIInfo.m_Sprite_Group4Line8,
                }
        };
        m_uiPointGroup[5] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group5,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group5Pos_0.transform,
                    m_UIInfo.m_GameObject_Group5Pos_1.transform,
                    m_UIInfo.m_GameObject_Group5Pos_2.transform,
                    m_UIInfo.m_GameObject_Group5Pos_3.transform,
                    m_UIInfo.m_GameObject_Group5Pos_4.transform,
                    m_UIInfo.m_GameObject_Group5Pos_5.transform,
                    m_UIInfo.m_GameObject_Group5Pos_6.transform,
                    m_UIInfo.m_GameObject_Group5Pos_7.transform,
                    m_UIInfo.m_GameObject_Group5Pos_8.transform,
                    m_UIInfo.m_GameObject_Group5Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group5Line0,
                    m_UIInfo.m_Sprite_Group5Line1,
                    m_UIInfo.m_Sprite_Group5Line2,
                    m_UIInfo.m_Sprite_Group5Line3,
                    m_UIInfo.m_Sprite_Group5Line4,
                    m_UIInfo.m_Sprite_Group5Line5,
                    m_UIInfo.m_Sprite_Group5Line6,
                    m_UIInfo.m_Sprite_Group5Line7,
                    m_UIInfo.m_Sprite_Group5Line8,
                }
        };
        m_uiPointGroup[6] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group6,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group6Pos_0.transform,
                    m_UIInfo.m_GameObject_Group6Pos_1.transform,
                    m_UIInfo.m_GameObject_Group6Pos_2.transform,
                    m_UIInfo.m_GameObject_Group6Pos_3.transform,
                    m_UIInfo.m_GameObject_Group6Pos_4.transform,
                    m_UIInfo.m_GameObject_Group6Pos_5.transform,
                    m_UIInfo.m_GameObject_Group6Pos_6.transform,
                    m_UIInfo.m_GameObject_Group6Pos_7.transform,
                    m_UIInfo.m_GameObject_Group6Pos_8.transform,
                    m_UIInfo.m_GameObject_Group6Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group6Line0,
                    m_UIInfo.m_Sprite_Group6Line1,
                    m_UIInfo.m_Sprite_Group6Line2,
                    m_UIInfo.m_Sprite_Group6Line3,
                    m_UIInfo.m_Sprite_Group6Line4,
                    m_UIInfo.m_Sprite_Group6Line5,
                    m_UIInfo.m_Sprite_Group6Line6,
                    m_UIInfo.m_Sprite_Group6Line7,
                    m_UIInfo.m_Sprite_Group6Line8,
                }
        };
        m_uiPointGroup[7] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group7,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group7Pos_0.transform,
                    m_UIInfo.m_GameObject_Group7Pos_1.transform,
                    m_UIInfo.m_GameObject_Group7Pos_2.transform,
                    m_UIInfo.m_GameObject_Group7Pos_3.transform,
                    m_UIInfo.m_GameObject_Group7Pos_4.transform,
                    m_UIInfo.m_GameObject_Group7Pos_5.transform,
                    m_UIInfo.m_GameObject_Group7Pos_6.transform,
                    m_UIInfo.m_GameObject_Group7Pos_7.transform,
                    m_UIInfo.m_GameObject_Group7Pos_8.transform,
                    m_UIInfo.m_GameObject_Group7Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group7Line0,
                    m_UIInfo.m_Sprite_Group7Line1,
                    m_UIInfo.m_Sprite_Group7Line2,
                    m_UIInfo.m_Sprite_Group7Line3,
                    m_UIInfo.m_Sprite_Group7Line4,
                    m_UIInfo.m_Sprite_Group7Line5,
                    m_UIInfo.m_Sprite_Group7Line6,
                    m_UIInfo.m_Sprite_Group7Line7,
                    m_UIInfo.m_Sprite_Group7Line8,
                }
        };
        m_uiPointGroup[8] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group8,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group8Pos_0.transform,
                    m_UIInfo.m_GameObject_Group8Pos_1.transform,
                    m_UIInfo.m_GameObject_Group8Pos_2.transform,
                    m_UIInfo.m_GameObject_Group8Pos_3.transform,
                    m_UIInfo.m_GameObject_Group8Pos_4.transform,
                    m_UIInfo.m_GameObject_Group8Pos_5.transform,
                    m_UIInfo.m_GameObject_Group8Pos_6.transform,
                    m_UIInfo.m_GameObject_Group8Pos_7.transform,
                    m_UIInfo.m_GameObject_Group8Pos_8.transform,
                    m_UIInfo.m_GameObject_Group8Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group8Line0,
                    m_UIInfo.m_Sprite_Group8Line1,
                    m_UIInfo.m_Sprite_Group8Line2,
                    m_UIInfo.m_Sprite_Group8Line3,
                    m_UIInfo.m_Sprite_Group8Line4,
                    m_UIInfo.m_Sprite_Group8Line5,
                    m_UIInfo.m_Sprite_Group8Line6,
                    m_UIInfo.m_Sprite_Group8Line7,
                    m_UIInfo.m_Sprite_Group8Line8,
                }
        };
        m_uiPointGroup[9] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group9,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group9Pos_0.transform,
                    m_UIInfo.m_GameObject_Group9Pos_1.transform,
                    m_UIInfo.m_GameObject_Group9Pos_2.transform,
                    m_UIInfo.m_GameObject_Group9Pos_3.transform,
                    m_UIInfo.m_GameObject_Group9Pos_4.transform,
                    m_UIInfo.m_GameObject_Group9Pos_5.transform,
                    m_UIInfo.m_GameObject_Group9Pos_6.transform,
                    m_UIInfo.m_GameObject_Group9Pos_7.transform,
                    m_UIInfo.m_GameObject_Group9Pos_8.transform,
                    m_UIInfo.m_GameObject_Group9Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group9Line0,
                    m_UIInfo.m_Sprite_Group9Line1,
                    m_UIInfo.m_Sprite_Group9Line2,
                    m_UIInfo.m_Sprite_Group9Line3,
                    m_UIInfo.m_Sprite_Group9Line4,
                    m_UIInfo.m_Sprite_Group9Line5,
                    m_UIInfo.m_Sprite_Group9Line6,
                    m_UIInfo.m_Sprite_Group9Line7,
                    m_UIInfo.m_Sprite_Group9Line8,
                }
        };
        m_uiPointGroup[10] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group10,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group10Pos_0.transform,
                    m_UIInfo.m_GameObject_Group10Pos_1.transform,
                    m_UIInfo.m_GameObject_Group10Pos_2.transform,
                    m_UIInfo.m_GameObject_Group10Pos_3.transform,
                    m_UIInfo.m_GameObject_Group10Pos_4.transform,
                    m_UIInfo.m_GameObject_Group10Pos_5.transform,
                    m_UIInfo.m_GameObject_Group10Pos_6.transform,
                    m_UIInfo.m_GameObject_Group10Pos_7.transform,
                    m_UIInfo.m_GameObject_Group10Pos_8.transform,
                    m_UIInfo.m_GameObject_Group10Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group10Line0,
                    m_UIInfo.m_Sprite_Group10Line1,
                    m_UIInfo.m_Sprite_Group10Line2,
                    m_UIInfo.m_Sprite_Group10Line3,
                    m_UIInfo.m_Sprite_Group10Line4,
                    m_UIInfo.m_Sprite_Group10Line5,
                    m_UIInfo.m_Sprite_Group10Line6,
                    m_UIInfo.m_Sprite_Group10Line7,
                    m_UIInfo.m_Sprite_Group10Line8,
                }
        };
        m_uiPointGroup[11] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group11,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group11Pos_0.transform,
                    m_UIInfo.m_GameObject_Group11Pos_1.transform,
                    m_UIInfo.m_GameObject_Group11Pos_2.transform,
                    m_UIInfo.m_GameObject_Group11Pos_3.transform,
                    m_UIInfo.m_GameObject_Group11Pos_4.transform,
                    m_UIInfo.m_GameObject_Group11Pos_5.transform,
                    m_UIInfo.m_GameObject_Group11Pos_6.transform,
                    m_UIInfo.m_GameObject_Group11Pos_7.transform,
                    m_UIInfo.m_GameObject_Group11Pos_8.transform,
                    m_UIInfo.m_GameObject_Group11Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group11Line0,
                    m_UIInfo.m_Sprite_Group11Line1,
                    m_UIInfo.m_Sprite_Group11Line2,
                    m_UIInfo.m_Sprite_Group11Line3,
                    m_UIInfo.m_Sprite_Group11Line4,
                    m_UIInfo.m_Sprite_Group11Line5,
                    m_UIInfo.m_Sprite_Group11Line6,
                    m_UIInfo.m_Sprite_Group11Line7,
                    m_UIInfo.m_Sprite_Group11Line8,
                }
        };
        m_uiPointGroup[12] = new PointGroup
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group12,
            m_PointPos = new Transform[]{
                    m_UIInfo.m_GameObject_Group12Pos_0.transform,
                    m_UIInfo.m_GameObject_Group12Pos_1.transform,
                    m_UIInfo.m_GameObject_Group12Pos_2.transform,
                    m_UIInfo.m_GameObject_Group12Pos_3.transform,
                    m_UIInfo.m_GameObject_Group12Pos_4.transform,
                    m_UIInfo.m_GameObject_Group12Pos_5.transform,
                    m_UIInfo.m_GameObject_Group12Pos_6.transform,
                    m_UIInfo.m_GameObject_Group12Pos_7.transform,
                    m_UIInfo.m_GameObject_Group12Pos_8.transform,
                    m_UIInfo.m_GameObject_Group12Pos_9.transform,
                },
            m_Lines = new UISprite[]{
                    m_UIInfo.m_Sprite_Group12Line0,
                    m_UIInfo.m_Sprite_Group12Line1,
                    m_UIInfo.m_Sprite_Group12Line2,
                    m_UIInfo.m_Sprite_Group12Line3,
                    m_UIInfo.m_Sprite_Group12Line4,
                    m_UIInfo.m_Sprite_Group12Line5,
                    m_UIInfo.m_Sprite_Group12Line6,
                    m_UIInfo.m_Sprite_Group12Line7,
                    m_UIInfo.m_Sprite_Group12Line8,
                }
        };

        // The first line's editor colour is taken as the colour for a locked path, and
        // _lineNewColor marks reachable segments.
        _lineColor = m_UIInfo.m_Sprite_Group1Line0.color;

        // This order fixes box indexes 0 to 2. RefreshStarReward uses the same order for the
        // close, ready and open art.
        m_uiStarBox = new GameObject[]{
                m_UIInfo.m_Button_Box1,
                m_UIInfo.m_Button_Box2,
                m_UIInfo.m_Button_Box3,
            };

        _uiStarNum = new UILabel[]{
                m_UIInfo.m_Label_StarNum1,
                m_UIInfo.m_Label_StarNum2,
                m_UIInfo.m_Label_StarNum3,
            };

        // All three boxes share one handler, which finds the box by comparing the clicked object
        // against this array.
        for (int i = 0; i < m_uiStarBox.Length; ++i)
        {
            UIEventListener.Get(m_uiStarBox[i]).onClick = this.OnBtnClickOpenBox;
        }
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = this.OnBtnClickClosed;
        UIEventListener.Get(m_UIInfo.m_Button_Left).onClick = this.ChangeFlagToLeft;
        UIEventListener.Get(m_UIInfo.m_Button_Right).onClick = this.ChangeFlagToLight;
        UIEventListener.Get(m_UIInfo.m_Button_BuyVortexTime).onClick = this.OnBtnClickOpenBuyBattleCount;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = this.OnBtnClickBuyBattleCount;
        // Tapping the dimmed backdrop and tapping the close button both hide the purchase dialog.
        UIEventListener.Get(m_UIInfo.m_Sprite_bgblack.gameObject).onClick = this.OnBtnClosedBuyBattleView;
        UIEventListener.Get(m_UIInfo.m_Button_ClosePrice).onClick = this.OnBtnClosedBuyBattleView;
        UIEventListener.Get(m_UIInfo.m_Button_Shop).onClick = this.OnBtnShop;

        // Press and drag on the background drive swipe paging. Point widgets get the same two
        // handlers in SetPointPos.
        UIEventListener.Get(m_UIInfo.m_Sprite_Bg1.gameObject).onPress = this.OnBtnPress;
        UIEventListener.Get(m_UIInfo.m_Sprite_Bg1.gameObject).onDrag = this.OnBtnDrag;

        // The top title comes from this mode's entry config row and is set once here, not per
        // chapter.
        CData_WarEnterCfg_Element warEnter = CData_WarEnterCfg.GetInstance().GetValue_ByWarID((int)Enum_UI_WarEnter.Vortex);
        m_UIInfo.m_Label_TopTitle.text = warEnter.m_WarName;

        UIEventListener.Get(m_UIInfo.m_Button_Help).onClick = this.OnBtnHelp;

        // Called last so that m_UIInfo is already set, because the override returns early while it
        // is null.
        SetScreenAdapt();
    }

    private void OnBtnHelp(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, (int)Enum_GameRule.VortexRule, true);
    }

    private void OnBtnPress(GameObject go, bool press)
    {
        _beDraging = press;
    }

    /// <summary>
    /// The right button's enabled state doubles as a slide-in-progress flag. ChangeFlagAnimation
    /// disables both buttons until the tween ends, so swipes are ignored mid-slide. For example,
    /// with a threshold of 25, a drag event of +30 pixels pages left and one of +20 does nothing.
    /// </summary>
    private void OnBtnDrag(GameObject go, Vector2 delta)
    {
        if (_beDraging && m_UIInfo.m_Button_Right.GetComponent<UIButton>().isEnabled)
        {
            // The drag threshold is in pixels per drag event, not total distance. Dragging right
            // pages left, toward lower chapters. _beDraging is cleared so one gesture pages at
            // most once.
            int changeFlag = 25;
            if (delta.x > changeFlag)
            {
                ChangeFlagToLeft(go);
                _beDraging = false;
            }
            else if (delta.x < (-changeFlag))
            {
                ChangeFlagToLight(go);
                _beDraging = false;
            }
        }
    }

    /// <summary>
    /// The dialog is shown before it is filled. With no cached data, ShowBuyBattleCountView returns
    /// and the labels keep their previous text.
    /// </summary>
    public void OnBtnClickOpenBuyBattleCount(GameObject go)
    {
        ShowOrNotBuyBattleView(true);
        ShowBuyBattleCountView();
    }

    private void OnBtnClosedBuyBattleView(GameObject go)
    {
        ShowOrNotBuyBattleView(false);
    }

    private void ShowOrNotBuyBattleView(bool beShow)
    {
        if (m_UIInfo.m_GameObject_BuyNum.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_BuyNum.SetActive(beShow);
        }
    }

    /// <summary>
    /// Fills the purchase dialog: purchases used today against the cap for the player's VIP level,
    /// the next level's cap as a hint, and the price of the next purchase.
    /// </summary>
    private void ShowBuyBattleCountView()
    {
        if (null == _vortexData)
        {
            return;
        }

        CData_Vip_Element vipCfg = CData_Vip.GetInstance().GetValue_ByVipLv((int)UnitySystemConf.SystemData.m_ucVipLv);

        // For example, with 2 bought today and a VIP cap of 5, the label reads 2/5.
        m_UIInfo.m_Label_BuyNum.text = _vortexData.m_ucDayBuyCnt + "/" + vipCfg.m_Vortex;

        CData_AttributeName_Element nameCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("EctypeVortexBuyNum");
        CData_Vip_Element moreVip = CData_Vip.GetInstance().GetValue_ByVipLv((int)UnitySystemConf.SystemData.m_ucVipLv + 1);

        string showData = string.Empty;
        // When the next VIP level has no config row, the player is at the top level and the hint
        // stays empty. Otherwise the %d placeholder in the text is replaced with the next level's
        // cap.
        if (!moreVip.GetError())
        {
            showData = nameCfg.m_Name.Replace("%d", moreVip.m_Vortex.ToString());
        }
        m_UIInfo.m_Label_VipNum.text = showData;

        // The price is looked up by mode and by the number of purchases already made, so it is the
        // cost of the next one.
        int price = CTools.Instance().GetMoneyByTypeAndBuyCount((int)Enum_UI_WarEnter.Vortex, _vortexData.m_ucDayBuyCnt);
        m_UIInfo.m_Label_Price.text = price.ToString();
    }

    /// <summary>
    /// Checks locally before sending: the purchase cap first, then diamonds. At the cap, the
    /// reminder depends on whether a higher VIP level exists. For example, with a cap of 3 and 3
    /// bought below the top level, the player is pointed to a higher VIP level.
    /// </summary>
    private void OnBtnClickBuyBattleCount(GameObject go)
    {
        Enum_RechargeRemind remind = Enum_RechargeRemind.Null;

        CData_Vip_Element vipCfg = CData_Vip.GetInstance().GetValue_ByVipLv((int)UnitySystemConf.SystemData.m_ucVipLv);
        CData_Vip_Element moreVip = CData_Vip.GetInstance().GetValue_ByVipLv((int)UnitySystemConf.SystemData.m_ucVipLv + 1);
        bool beMostVip = false;
        if (moreVip.GetError())
        {
            beMostVip = true;
        }

        int count = vipCfg.m_Vortex;
        int buyCount = 0;
        if (null != _vortexData)
        {
            buyCount = _vortexData.m_ucDayBuyCnt;
        }

        // With no cached data buyCount stays 0, so only the diamond check can stop the purchase.
        if (buyCount >= count)
        {
            if (beMostVip)
            {
                remind = Enum_RechargeRemind.BuyEliteCount_NotCount;
            }
            else
            {
                remind = Enum_RechargeRemind.BuyEliteCount_NotEnougVIP;
            }
        }
        else if (UnitySystemConf.SystemData.m_uiDamond < CTools.Instance().GetMoneyByTypeAndBuyCount((int)Enum_UI_WarEnter.Vortex, buyCount))
        {
            remind = Enum_RechargeRemind.BuyEliteCount_NotEnougMoney;
        }

        // A reminder opens the confirm panel with its reason, and in that case no request is sent.
        if (remind != Enum_RechargeRemind.Null)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, remind);
        }
        else
        {
            SendMsgBuyBattleCount();
        }
    }

    public void SendMsgBuyBattleCount()
    {
        CSMsgReqBuyMaelstromCnt data = new CSMsgReqBuyMaelstromCnt();
        object[] args = new object[] { data };
        AppInvoker.CallServer((int)(MsgID_Main_Game.ID_CS_REQ_BUY_MAELSTROM_CNT), args);
    }

    /// <summary>
    /// Patches the cached counters in place instead of refetching. If no data is cached, a full
    /// progress request is sent instead and nothing else changes.
    /// </summary>
    public void ReceiveMsgBuyBattleCount(Packet pack)
    {
        if (null == _vortexData)
        {
            SendMsgGetPassData();
            return;
        }
        else
        {
            // Buying an extra battle gives one used attempt back.
            _vortexData.m_ucDayBuyCnt += 1;
            _vortexData.m_ucDayPassCnt -= 1;
        }

        if (null == m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        // Without the config row maxCount stays 0. Then tmpLastCount is clamped to 0, which is at
        // least maxCount, so the dialog closes.
        int maxCount = 0;
        CData_ParameterConfig_Element paramCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
        if (!paramCfg.GetError())
        {
            maxCount = int.Parse(paramCfg.m_Value);
        }
        // Closes the purchase dialog when no attempts are used up or the VIP purchase limit is
        // reached.
        int tmpLastCount = Mathf.Clamp(maxCount - _vortexData.m_ucDayPassCnt, 0, maxCount);
        CData_Vip_Element vipCfg = CData_Vip.GetInstance().GetValue_ByVipLv((int)UnitySystemConf.SystemData.m_ucVipLv);

        //超过次数，或者次数用光
        if (tmpLastCount >= maxCount || _vortexData.m_ucDayBuyCnt >= vipCfg.m_Vortex)
        {
            ShowOrNotBuyBattleView(false);
        }
        else
        {
            // Otherwise the dialog stays open and is refilled with the new count and the next
            // price.
            ShowBuyBattleCountView();
        }

        // Updates the remaining attempts, the buy button and the price on the main view.
        RefresTimeNum();
    }

    /// <summary>
    /// On chapter 1 targetFlag is 0 and nothing happens. Otherwise only the slide starts;
    /// _curFlagId drops by one when the tween finishes.
    /// </summary>
    private void ChangeFlagToLeft(GameObject go)
    {
        int targetFlag = _curFlagId - 1;
        if (targetFlag <= 0)
        {
            return;
        }
        ChangeFlagAnimation(true);
    }

    /// <summary>
    /// Paging right needs progress data, at least one chapter and a chosen chapter. It stops at the
    /// frontier chapter or at the last chapter and shows a hint instead.
    /// </summary>
    private void ChangeFlagToLight(GameObject go)
    {
        if (null == _vortexData || _data_allPass.Count <= 0 || 0 == _curFlagId)
        {
            return;
        }

        //判断是否能切换
        if (_curFlagId == (_vortexData.m_ucPassWorldCnt + 1) || _curFlagId == _data_allPass.Count)
        {
            // The second hint is chosen when the current chapter's cleared count reaches its
            // number of configured stages.
            ushort hintId = 11021;
            if (_vortexData.m_astBitInfo[_curFlagId - 1].m_ucPassCnt >= _data_allPass[_curFlagId].Count)
            {
                hintId = 11022;
            }
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, hintId);
            return;
        }
        ChangeFlagAnimation(false);
    }

    private void ChangeFlagAnimation(bool beLeft)
    {
        CData_EctypeWorldCfg_Element oldCfg = GetWorldCfgByFlag(_curFlagId);
        // m_EctypePos[0] selects which of the 12 layout groups a chapter uses; chapters whose
        // group is not configured cannot be paged to or from.
        int oldGroup = (int)oldCfg.m_EctypePos[0];
        // If either chapter's group is not among the configured keys, this returns before the
        // buttons are disabled and before _curFlagId can change.
        if (!m_uiPointGroup.ContainsKey(oldGroup))
        {
            return;
        }
        GameObject oldGroupGo = m_uiPointGroup[oldGroup].m_GroupParent;
        // Going left gives +1: the old group moves to x = +1500 and the new group starts at x =
        // -1500, so a move to a lower chapter slides the content to the right.
        int aniDir = beLeft ? 1 : -1;
        // The old group slides 1500 units off-screen in the direction of travel, and the new one
        // slides in from the opposite side over the same 0.5 s.
        oldGroupGo.transform.localPosition = Vector3.zero;
        TweenPosition.Begin(oldGroupGo, 0.5f, new Vector3((float)aniDir * 1500f, 0, 0));
        // The empty delegate clears any finish callback left from an earlier page change on this
        // group's tween.
        oldGroupGo.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate());

        int nextId = _curFlagId + 1;
        if (beLeft)
        {
            nextId = _curFlagId - 1;
        }
        CData_EctypeWorldCfg_Element nextCfg = GetWorldCfgByFlag(nextId);
        int nextGroup = (int)nextCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(nextGroup))
        {
            return;
        }
        GameObject nextGroupGo = m_uiPointGroup[nextGroup].m_GroupParent;
        nextGroupGo.transform.localPosition = new Vector3((float)aniDir * -1500f, 0, 0);
        TweenPosition.Begin(nextGroupGo, 0.5f, Vector3.zero);

        // Current points are kept in a cache so they stay visible on the outgoing group during the
        // slide. They are destroyed only when the slide finishes, while m_uiPoint is refilled for
        // the incoming group.
        _uiPointCache = new Dictionary<int, UI_VortexPointUI>(m_uiPoint);
        m_uiPoint.Clear();

        // Builds and refreshes the widgets for nextId in its group while _curFlagId still names
        // the chapter being left.
        ShowCurPointGroup(nextId);

        // ShowCurPointGroup has just hidden every group except the incoming one. The outgoing
        // group is shown again here so that its slide stays visible.
        if (!oldGroupGo.activeSelf)
        {
            oldGroupGo.SetActive(true);
        }
        if (!nextGroupGo.activeSelf)
        {
            nextGroupGo.SetActive(true);
        }

        if (beLeft)
        {
            // Only the incoming group's tween carries the finish callback. Both tweens share the
            // 0.5 s duration, so that callback fires when both slides are done.
            nextGroupGo.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate.Callback(ChangeFlagLeftFinish));
        }
        else
        {
            nextGroupGo.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate.Callback(ChangeFlagLightFinish));
        }

        // Both buttons stay disabled until the tween finishes, so a second page change cannot
        // start mid-slide. _curFlagId is not changed until then either.
        m_UIInfo.m_Button_Left.GetComponent<UIButton>().isEnabled = false;
        m_UIInfo.m_Button_Right.GetComponent<UIButton>().isEnabled = false;
    }

    private void ChangeFlagLeftFinish()
    {
        ChangeFlagFinishAnimation(true);
    }

    private void ChangeFlagLightFinish()
    {
        ChangeFlagFinishAnimation(false);
    }

    /// <summary>
    /// Re-enables paging, snaps both groups back to local zero, clears their tween callbacks, frees
    /// the old widgets, steps _curFlagId and redraws.
    /// </summary>
    private void ChangeFlagFinishAnimation(bool beLeft)
    {
        m_UIInfo.m_Button_Left.GetComponent<UIButton>().isEnabled = true;
        m_UIInfo.m_Button_Right.GetComponent<UIButton>().isEnabled = true;
        
        // _curFlagId still names the chapter being left here; it is stepped only after the old
        // group is reset.
        CData_EctypeWorldCfg_Element oldCfg = GetWorldCfgByFlag(_curFlagId);
        int oldGroup = (int)oldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(oldGroup))
        {
            return;
        }
        GameObject oldGroupGo = m_uiPointGroup[oldGroup].m_GroupParent;
        // The outgoing group is still active when it is snapped back. ChangeFlag below hides it
        // again through ShowCurPointGroup.
        oldGroupGo.transform.localPosition = Vector3.zero;
        oldGroupGo.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate());

        foreach (KeyValuePair<int, UI_VortexPointUI> kvp in _uiPointCache)
        {
            if (null != kvp.Value)
            {
                UnityEngine.Object.Destroy(kvp.Value.gameObject);
            }
        }
        _uiPointCache.Clear();

        // _curFlagId moves by exactly one, matching the nextId chosen in ChangeFlagAnimation.
        if (beLeft)
        {
            _curFlagId--;
        }
        else
        {
            _curFlagId++;
        }

        CData_EctypeWorldCfg_Element nextCfg = GetWorldCfgByFlag(_curFlagId);
        int nextGroup = (int)nextCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(nextGroup))
        {
            return;
        }
        GameObject nextGroupGo = m_uiPointGroup[nextGroup].m_GroupParent;
        nextGroupGo.transform.localPosition = Vector3.zero;
        nextGroupGo.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate());

        // ChangeFlag reuses the points already built for this chapter in ChangeFlagAnimation, so
        // only their state is refreshed.
        ChangeFlag(_curFlagId);
    }

    /// <summary>
    /// The loop keeps the last match, but the three boxes are separate objects, so at most one
    /// matches.
    /// </summary>
    private void OnBtnClickOpenBox(GameObject go)
    {
        int index = -1;
        for (int i = 0; i < m_uiStarBox.Length; ++i)
        {
            if (go == m_uiStarBox[i])
            {
                index = i;
            }
        }

        // The box index must have a matching reward config row; chapters with fewer than three
        // reward rows ignore the extra boxes.
        if (index < 0 || index >= _rewardCfg.Count)
        {
            return;
        }

        CData_EctypeWorldCfg_Element temCfg = GetWorldCfgByFlag(_curFlagId);

        // The reward panel receives the reward row id, the chapter's world config id and the box's
        // current state.
        Mgr.UI.Active(FrameID.FRAME_VORTEXGETREWARD, new object[] { _rewardCfg[index].m_ID, temCfg.m_ID, _boxState[index] });
    }

    /// <summary>
    /// Pushes the edge anchors outward by the adapter's deltas. For example, with DeltaX 40 and
    /// DeltaY 20, TopLeft moves by (-40, 20), Right by (40, 0) and BottomRight by (40, -20).
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if(null == m_UIInfo)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // When the screen is fitted by camera FOV instead of full-screen layout, anchors are left
        // where the editor placed them.
        if (screenAdapt.m_bUseFullScreen == false && screenAdapt.m_bUseCameraFov == true)
        {
            return;
        }

        // The editor positions are captured once, so repeated calls offset from the originals
        // rather than adding up.
        if(!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0);
    }

    //显示对应flag的group
    private void ShowCurPointGroup(int flagId)
    {
        // If the chapter's group is not among keys 1 to 12, every group is hidden and no widgets
        // are re-parented. RefreshAllPoint still runs on the existing widgets.
        CData_EctypeWorldCfg_Element worldCfg = GetWorldCfgByFlag(flagId);
        int curGroup = (int)worldCfg.m_EctypePos[0];
        foreach (KeyValuePair<int, PointGroup> kvp in m_uiPointGroup)
        {
            // Only the chapter's group is active; points are re-parented into it before the other
            // groups are hidden.
            bool beShow = kvp.Key == curGroup;
            if (beShow)
            {
                SetPointPos(curGroup);
            }

            if (kvp.Value.m_GroupParent.activeSelf != beShow)
            {
                kvp.Value.m_GroupParent.SetActive(beShow);
            }
        }

        RefreshAllPoint(flagId);
    }

    //给对应的group加点
    private void SetPointPos(int curGroup)
    {
        // Ten anchors give ten widgets, keys 1 to 10, whatever the chapter's stage count. Widgets
        // whose index has no configured stage are placed but not refreshed by RefreshAllPoint.
        Transform[] points = m_uiPointGroup[curGroup].m_PointPos;
        for (int i = 0, len = points.Length; i < len; ++i)
        {
            int curIndex = i + 1;
            // Point widgets are keyed by 1-based stage index and reused across refreshes; new ones
            // get click handlers for all four backgrounds. They also forward press and drag, so a
            // swipe that starts on a point still pages.
            if (!m_uiPoint.ContainsKey(curIndex))
            {
                // Widgets are taken from the prefab pool under the group root and then moved onto
                // their anchor below.
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_VortexPoint, m_uiPointGroup[curGroup].m_GroupParent);
                UI_VortexPointUI tmpData = go.GetComponent<UI_VortexPointUI>();
                m_uiPoint.Add(curIndex, tmpData);

                UIEventListener.Get(tmpData.m_Sprite_PointBg.gameObject).onClick = this.OnBtnClickOpenPass;
                UIEventListener.Get(tmpData.m_Sprite_PointBgWin.gameObject).onClick = this.OnBtnClickOpenPass;
                UIEventListener.Get(tmpData.m_Sprite_BossPointBg.gameObject).onClick = this.OnBtnClickOpenPass;
                UIEventListener.Get(tmpData.m_Sprite_BossPointBgWin.gameObject).onClick = this.OnBtnClickOpenPass;

                UIEventListener.Get(tmpData.m_Sprite_PointBg.gameObject).onPress = this.OnBtnPress;
                UIEventListener.Get(tmpData.m_Sprite_PointBg.gameObject).onDrag = this.OnBtnDrag;
                UIEventListener.Get(tmpData.m_Sprite_PointBgWin.gameObject).onPress = this.OnBtnPress;
                UIEventListener.Get(tmpData.m_Sprite_PointBgWin.gameObject).onDrag = this.OnBtnDrag;
                UIEventListener.Get(tmpData.m_Sprite_BossPointBg.gameObject).onPress = this.OnBtnPress;
                UIEventListener.Get(tmpData.m_Sprite_BossPointBg.gameObject).onDrag = this.OnBtnDrag;
                UIEventListener.Get(tmpData.m_Sprite_BossPointBgWin.gameObject).onPress = this.OnBtnPress;
                UIEventListener.Get(tmpData.m_Sprite_BossPointBgWin.gameObject).onDrag = this.OnBtnDrag;
            }
            Transform point = m_uiPoint[curIndex].transform;
            // Reset after re-parenting so the widget sits on the anchor, whatever position it had
            // in a previous group.
            point.parent = points[i];
            point.localPosition = Vector3.zero;
            point.localRotation = Quaternion.identity;
            point.localScale = Vector3.one;
        }
    }

    private void ReInitData()
    {
        ClearData();
        // Rebuilt on every activation, so config reloaded between openings is picked up.
        _data_allPass = GetAllVortexPass();
    }

    private Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> GetAllVortexPass()
    {
        // The whole stage config is scanned on each call. An empty result makes
        // _data_allPass.Count 0, and ChangeFlagToLight then returns early.
        Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> data = new Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>();
        Dictionary<int, CData_EctypeCfg_Element> orgData = CData_EctypeCfg.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_EctypeCfg_Element> kvp in orgData)
        {
            // Only stages of difficulty 26 belong to this mode. They are grouped by world id,
            // which this screen uses as the 1-based chapter number, and keyed by stage id.
            if (VortexEctypeDifficulty != kvp.Value.m_EctypeDifficulty)
            {
                continue;
            }

            int curWorldId = kvp.Value.m_EctypeWorldCfgID;
            if (!data.ContainsKey(curWorldId))
            {
                data.Add(curWorldId, new Dictionary<int, CData_EctypeCfg_Element>());
            }

            if (!data[curWorldId].ContainsKey(kvp.Key))
            {
                data[curWorldId].Add(kvp.Key, kvp.Value);
            }
        }

        return data;
    }

    //刷新当前ui所有点
    private void RefreshAllPoint(int flagId)
    {
        // A chapter with no configured stages leaves every widget as it was.
        if (!_data_allPass.ContainsKey(flagId))
        {
            return;
        }
        foreach (KeyValuePair<int, CData_EctypeCfg_Element> kvp in _data_allPass[flagId])
        {
            // Keys here are stage ids. RefreshPointInfo maps each one back to a widget key through
            // the stage's m_index.
            RefreshPointInfo(kvp.Key);
        }
    }
    
    //当前位置副本是否打过
    private bool BeWinByIndex(int flag, int index)
    {
        bool beWin = false;
        // With no progress data every stage reads as not won.
        if (null != _vortexData)
        {
            // Every stage of a chapter before the frontier counts as won. In the frontier chapter,
            // stage index counts as won when it is at most the pass count, so a pass count of 3
            // marks stages 1 to 3.
            if (_vortexData.m_ucPassWorldCnt + 1 > flag)
            {
                beWin = true;
            }
            else
            {
                // flag must be at least 1 and inside the reply's array: flag 4 reads
                // m_astBitInfo[3].
                int curPassIndex = _vortexData.m_astBitInfo[flag - 1].m_ucPassCnt;
                beWin = curPassIndex >= index;
            }
        }
        return beWin;
    }

    private bool BeCanBattleByIndex(int flag, int index)
    {
        // Same chapter rule as BeWinByIndex but one stage further; with no progress data nothing
        // is playable.
        bool beCanBattle = false;
        if (null != _vortexData)
        {
            if (_vortexData.m_ucPassWorldCnt + 1 > flag)
            {
                beCanBattle = true;
            }
            else
            {
                int curPassIndex = _vortexData.m_astBitInfo[flag - 1].m_ucPassCnt;
                // One stage past the cleared count is playable as well, so a pass count of 3 makes
                // stages 1 to 4 reachable.
                beCanBattle = (curPassIndex + 1 >= index);
            }
        }

        return beCanBattle;
    }

    public int GetStarNumByIndex(int flag, int index)
    {
        int starNum = 0;

        // Returns 0 without data. flag is the 1-based chapter and index is the 1-based stage
        // inside it.
        if (null != _vortexData)
        {
            byte[] data = _vortexData.m_astBitInfo[flag - 1].m_btMaelstromStar;
            // Stars are packed two bits per stage, giving 0 to 3 stars, read by the 1-based stage
            // index.
            starNum = StaticMethod.GetTwoBit(data, index);
        }

        return starNum;
    }

    /// <summary>
    /// For example, a cleared count of 3 with stars 3, 2 and 1 gives a total of 6. Stars on stages
    /// past the cleared count are not added.
    /// </summary>
    private int GetAllStarNumByWorld(int flag)
    {
        int starNum = 0;
        if (null != _vortexData)
        {
            int haveCount = _vortexData.m_astBitInfo[flag - 1].m_ucPassCnt;
            for (int i = 0; i < haveCount; ++i)
            {
                // Only cleared stages are summed; index i+1 matches the 1-based layout of
                // GetStarNumByIndex.
                starNum += StaticMethod.GetTwoBit(_vortexData.m_astBitInfo[flag - 1].m_btMaelstromStar, i + 1);
            }
        }
        return starNum;
    }

    //刷新对应点的信息 
    private void RefreshPointInfo(int passId)
    {
        // passId is a stage id. Its m_index picks the widget, and whether it is won or reachable
        // is judged with the stage's own world id, not with _curFlagId.
        CData_EctypeCfg_Element mapCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        int curIndex = mapCfg.m_index;
        if (!m_uiPoint.ContainsKey(curIndex))
        {
            return;
        }

        bool beWin = BeWinByIndex(mapCfg.m_EctypeWorldCfgID, mapCfg.m_index);
        GameObject star = m_uiPoint[curIndex].m_GameObject_star;
        // The star row is shown only for won stages. The three star sprites are updated only in
        // that case, since they are hidden with it otherwise.
        if (star.activeSelf != beWin)
        {
            star.SetActive(beWin);
        }
        if (beWin)
        {
            int starNum = GetStarNumByIndex(mapCfg.m_EctypeWorldCfgID, mapCfg.m_index);
            UISprite[] starSprite = new UISprite[] { m_uiPoint[curIndex].m_Sprite_star1, m_uiPoint[curIndex].m_Sprite_star2, m_uiPoint[curIndex].m_Sprite_star3 };
            for (int i = 0; i < starSprite.Length; ++i)
            {
                // With 2 stars, sprites 0 and 1 show and sprite 2 hides.
                bool beShow = starNum > i;
                if (starSprite[i].gameObject.activeSelf != beShow)
                {
                    starSprite[i].gameObject.SetActive(beShow);
                }
            }
        }
        bool beCanBattle = BeCanBattleByIndex(mapCfg.m_EctypeWorldCfgID, mapCfg.m_index);
        UISprite checkSprite = null;
        // The line lookup uses the world id as the group key. Line index is stage index minus 2,
        // so stage 1 has no incoming line and stage 2 lights line 0.
        if (beCanBattle && m_uiPointGroup.ContainsKey(mapCfg.m_EctypeWorldCfgID))
        {
            int checkIndex = curIndex - 2;
            if (checkIndex >= 0 && checkIndex < m_uiPointGroup[mapCfg.m_EctypeWorldCfgID].m_Lines.Length)
            {
                checkSprite = m_uiPointGroup[mapCfg.m_EctypeWorldCfgID].m_Lines[checkIndex];
            }
        }
        if (null != checkSprite)
        {
            checkSprite.color = beCanBattle ? _lineNewColor : _lineColor;
        }

        string conditionString = string.Empty;
        // A stage above the player's level shows a requirement text built by replacing %d with the
        // stage's level limit. Otherwise the label is set to empty but is still made active.
        if (UnitySystemConf.SystemData.m_ucLevel < mapCfg.m_EctypeLvLimit)
        {
            CData_AttributeName_Element nameCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("SoulTempleUnlock");
            if (!nameCfg.GetError())
            {
                conditionString = nameCfg.m_Name.Replace("%d", mapCfg.m_EctypeLvLimit.ToString());
            }
        }

        UILabel conditionLabel = m_uiPoint[curIndex].m_Label_EnterCondition;
        conditionLabel.text = conditionString;
        if (!conditionLabel.gameObject.activeSelf)
        {
            conditionLabel.gameObject.SetActive(true);
        }

        // Old heads are removed before deciding, so a stage that has become reachable shows no
        // head after the refresh.
        Transform headParent = m_uiPoint[curIndex].m_BossHerdPos.transform;
        for (int k = headParent.childCount - 1; k >= 0; --k)
        {
            UnityEngine.Object.Destroy(headParent.GetChild(k).gameObject);
        }

        bool isBoss = false;
        // The last monster entry of a stage decides whether it shows as a boss; a monster whose
        // model shows a health bar counts as a boss.
        int bossIndex = mapCfg.m_MonsterCfg[mapCfg.m_MonsterCfg.Length - 1];
        CData_EctypeMonster_Element monsterCfg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(bossIndex);
        if (!monsterCfg.GetError())
        {
            // Both monster id lists of the last entry are checked in order, skipping zero ids. The
            // first boss found ends both loops.
            List<int[]> tmpList = new List<int[]>();
            tmpList.Add(monsterCfg.m_EnumAttr);
            tmpList.Add(monsterCfg.m_BackUp);
            for (int j = 0; j < tmpList.Count; ++j)
            {
                foreach (int monsterId in tmpList[j])
                {
                    if (0 == monsterId)
                    {
                        continue;
                    }
                    CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(monsterId);
                    CData_MonsterModle_Element tmpMonsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
                    isBoss = !tmpMonsterModel.GetError() && 1 == tmpMonsterModel.m_IsShowBlood;
                    if (isBoss)
                    {
                        // A reachable boss stage keeps the boss background but gets no head icon;
                        // only locked boss stages show the head.
                        if (beCanBattle)
                        {
                            break;
                        }

                        // A new head is instantiated on every refresh of a locked boss stage.
                        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, m_uiPoint[curIndex].m_BossHerdPos);
                        UIMonsterhead bossHead = go.GetComponent<UIMonsterhead>();
                        if (null == bossHead)
                        {
                            bossHead = go.AddComponent<UIMonsterhead>();
                        }
                        bossHead.SetIcon(monsterId);
                        bossHead.m_UIInfo.m_Sprite_quality.spriteName = StaticMethod.QualityRimName((int)Enum_BgMaterialType.MonsterBosshead);

                        GameObject bossTag = bossHead.m_UIInfo.m_Sprite_BossMark.gameObject;
                        if (bossTag.activeSelf != isBoss)
                        {
                            bossTag.SetActive(isBoss);
                        }

                        // Head widgets are raised by the point background's depth so they draw
                        // above it.
                        int addDepth = m_uiPoint[curIndex].m_Sprite_PointBg.depth;
                        UIWidget[] panels = go.GetComponentsInChildren<UIWidget>();
                        foreach (UIWidget panel in panels)
                        {
                            panel.depth += addDepth;
                        }
                        break;
                    }
                }

                if (isBoss)
                {
                    break;
                }
            }
        }

        GameObject normalPoint = m_uiPoint[curIndex].m_Sprite_PointBg.gameObject;
        GameObject normalPointWin = m_uiPoint[curIndex].m_Sprite_PointBgWin.gameObject;
        GameObject bossPoint = m_uiPoint[curIndex].m_Sprite_BossPointBg.gameObject;
        GameObject bossPointWin = m_uiPoint[curIndex].m_Sprite_BossPointBgWin.gameObject;
        if (normalPoint.activeSelf)
        {
            normalPoint.SetActive(false);
        }
        if (normalPointWin.activeSelf)
        {
            normalPointWin.SetActive(false);
        }
        if (bossPoint.activeSelf)
        {
            bossPoint.SetActive(false);
        }
        if (bossPointWin.activeSelf)
        {
            bossPointWin.SetActive(false);
        }
        // All four backgrounds are hidden and made unclickable first. Only the one chosen below is
        // shown, and it takes clicks only when the stage is reachable.
        if (true == normalPoint.collider.enabled)
        {
            normalPoint.collider.enabled = false;
        }
        if (true == normalPointWin.collider.enabled)
        {
            normalPointWin.collider.enabled = false;
        }
        if (true == bossPoint.collider.enabled)
        {
            bossPoint.collider.enabled = false;
        }
        if (true == bossPointWin.collider.enabled)
        {
            bossPointWin.collider.enabled = false;
        }
        // Winning selects the variant and the boss test selects the pair, so a cleared boss stage
        // shows bossPointWin and an uncleared normal stage shows normalPoint.
        GameObject activeGo = beWin ? normalPointWin : normalPoint;
        if (isBoss)
        {
            activeGo = beWin ? bossPointWin : bossPoint;
        }
        activeGo.SetActive(true);
        if (beCanBattle)
        {
            activeGo.collider.enabled = true;
        }
    }

    //初始化play
    private void InitPlayer()
    {
        if (null == _vortexData)
        {
            return;
        }

        int maxFlagId = _vortexData.m_ucPassWorldCnt;
        // The figure appears only on the frontier chapter or the last chapter; on other chapters
        // it is removed.
        if (_curFlagId == (maxFlagId + 1) || _curFlagId == _data_allPass.Count)
        {
            // The hero model loads asynchronously into CreatePlayer. That callback ignores the
            // result when a figure already exists, so repeated refreshes on these chapters do not
            // duplicate it.
            Game.ResourceManager.Instance.AddArtPrefab(Data_HeroProperty.MainHeroName, ResMgr.Resource.UFResUseType.Normal, CreatePlayer);
        }
        else
        {
            if (null != _leader)
            {
                UnityEngine.Object.Destroy(_leader);
                _leader = null;
            }
        }
    }

    private void CreatePlayer(UnityEngine.Object obj)
    {
        // Loading is asynchronous, so the panel may have closed or a figure may already exist by
        // the time this runs.
        if (null == obj || null != _leader || null == m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }
        // The model is created at the world origin; InitPlayerPos then parents it to an anchor.
        _leader = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;

        StaticMethod.ModelAction(_leader, "fight_idle");

        //修改layer
        var ts = _leader.GetComponentsInChildren<Transform>(true);
        for (int i = 0, count = ts.Length; i < count; ++i)
        {
            // Every child, inactive ones included, is moved to layer 11 so the figure renders with
            // the same camera as this UI.
            ts[i].gameObject.layer = (int)GameLayer.GameUI;
        }

        // Placement comes before facing, because GetTargetRotation compares the leader's new world
        // x with the _nextPos that InitPlayerPos has just set.
        InitPlayerPos(_curPassIndex);

        _targetRotation = GetTargetRotation(_nextPos);
        _leader.transform.rotation = _targetRotation;
        // The effect is requested only after the figure exists, since CreatePlayerEffect parents
        // it to the figure.
        Game.ResourceManager.Instance.TryGetResObj(_playerEffName, CreatePlayerEffect);
    }

    private void CreatePlayerEffect(UnityEngine.Object obj)
    {
        if (null == obj || null != _playerEffect || null == _leader || null == m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        // The effect is placed at the leader's position and parented to it, so it follows the
        // leader from then on.
        _playerEffect = UnityEngine.Object.Instantiate(obj, _leader.transform.position, Quaternion.identity) as GameObject;
        _playerEffect.transform.parent = _leader.transform;

        //修改layer
        var ts = _playerEffect.GetComponentsInChildren<Transform>(true);
        for (int i = 0, count = ts.Length; i < count; ++i)
        {
            ts[i].gameObject.layer = (int)GameLayer.GameUI;
        }

        UISprite tmpTarget = null;

        // For example, _curPassIndex 3 selects widget 4, and a fully cleared chapter of 10 gives
        // 11, which the clamp brings down to 10.
        int targetIndex = _curPassIndex + 1;
        int maxCount = 0;
        foreach (KeyValuePair<int, PointGroup> kvp in m_uiPointGroup)
        {
            maxCount = kvp.Value.m_PointPos.Length;
            break;
        }
        // The effect is ordered against the point after the current position. The clamp uses the
        // first group's point count, which matches any group because all groups have 10 anchors.
        targetIndex = Mathf.Clamp(targetIndex, 0, maxCount);

        if (m_uiPoint.ContainsKey(targetIndex))
        {
            UISprite passBg = m_uiPoint[targetIndex].m_Sprite_PointBg;
            UISprite passWinBg = m_uiPoint[targetIndex].m_Sprite_PointBgWin;
            // Only the normal backgrounds are considered. On a boss stage both are hidden, so no
            // target is found and the effect's order is left as it is.
            if (passBg.gameObject.activeSelf)
            {
                tmpTarget = passBg;
            }
            else if (passWinBg.gameObject.activeSelf)
            {
                tmpTarget = passWinBg;
            }
        }
        if (tmpTarget)
        {
            ChangeRenderQueue.SetGoBeforeTarget(_playerEffect, tmpTarget);
        }
    }

    private void InitPlayerPos(int passIndex)
    {
        if (null == _leader)
        {
            return;
        }

        CData_EctypeWorldCfg_Element worldCfg = GetWorldCfgByFlag(_curFlagId);
        int curPassGroup = (int)worldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(curPassGroup))
        {
            return;
        }
        int curMaxPassCount = m_uiPointGroup[curPassGroup].m_PointPos.Length;
        // The figure stands on the anchor for the cleared count, clamped into 0 to 9. With 3
        // stages cleared it stands on anchor 3, which is stage 4, the next playable stage.
        passIndex = Mathf.Clamp(passIndex, 0, curMaxPassCount);
        // After the clamp passIndex can still equal the anchor count. That case moves it to the
        // last anchor, so a cleared count of 10 stands on anchor 9.
        if (passIndex >= curMaxPassCount)
        {
            passIndex = curMaxPassCount - 1;
        }
        else if (passIndex < 0)
        {
            passIndex = 0;
        }
        Transform passTrans = m_uiPointGroup[curPassGroup].m_PointPos[passIndex];

        CData_Hero_Element curHeroCfg = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.MainHeroID);
        // The figure is scaled to 30% of the hero's configured scale to fit the map.
        _leader.transform.localScale = Vector3.one * curHeroCfg.m_HeroScale * 0.3f;
        // Parenting to the anchor makes the figure move with its group during page slides.
        _leader.transform.parent = passTrans;
        _leader.transform.localPosition = Vector3.zero;

        UISprite tmpTarget = null;

        // The figure is ordered against the widget on its own anchor, which is widget passIndex +
        // 1 because widget keys are 1-based.
        int tmpCurIndex = passIndex + 1;
        if (m_uiPoint.ContainsKey(tmpCurIndex))
        {
            UISprite passBg = m_uiPoint[tmpCurIndex].m_Sprite_PointBg;
            UISprite passWinBg = m_uiPoint[tmpCurIndex].m_Sprite_PointBgWin;
            if (passBg.gameObject.activeSelf)
            {
                tmpTarget = passBg;
            }
            else if (passWinBg.gameObject.activeSelf)
            {
                tmpTarget = passWinBg;  
            }
        }

        if(tmpTarget)
        {
            ChangeRenderQueue.SetGoBeforeTarget(_leader, tmpTarget);
        }

        // For example, in a 6-stage chapter at passIndex 5, tmpNextIndex 6 is not below 6, so the
        // figure faces its own anchor.
        int tmpNextIndex = passIndex + 1;
        // It faces the following anchor, or stays on its own anchor when that is the chapter's
        // last stage.
        if (tmpNextIndex >= _data_allPass[_curFlagId].Count)
        {
            tmpNextIndex = passIndex;
        }
        _nextPos = m_uiPointGroup[curPassGroup].m_PointPos[tmpNextIndex].position;
    }

    private Quaternion GetTargetRotation(Vector3 tarPos)
    {
        if (null == _leader)
        {
            return Quaternion.identity;
        }

        // For example, a leader at x = 2 with a target at x = 1 gets a yaw of -90 degrees; a
        // target at x = 3 keeps +90.
        Vector3 targetEulerAngle = new Vector3(0, 90, 0);
        // The figure only faces straight right or straight left, chosen by the target's x
        // position.
        if (_leader.transform.position.x > tarPos.x)
        {
            targetEulerAngle = new Vector3(0, -90, 0);
        }

        return Quaternion.Euler(targetEulerAngle);
    }

    private void RefreshPlayerRotation()
    {
        if (null == _leader)
        {
            return;
        }

        if (_leader.transform.rotation != _targetRotation)
        {
            // Slerp moves toward the target each frame, and the state turns to End only when the
            // rotations compare equal.
            _leader.transform.rotation = Quaternion.Slerp(_leader.transform.rotation, _targetRotation, Time.deltaTime * 5.5f);
        }
        else
        {
            _playerState = PlayerState.End;
        }
    }

    private void RefreshPlayerRun()
    {
        if (null == _leader)
        {
            return;
        }

        Vector3 curPos = _leader.transform.position;

        float speed = 1.0f;
        // The speed is one world unit per second, so a gap of 0.5 units takes about half a second.
        _leader.transform.position = Vector3.MoveTowards(curPos, _nextPos, speed * Time.deltaTime);

        // The arrival check uses the position from before this frame's move, within 0.005 units.
        if (Vector3.Distance(curPos, _nextPos) <= 0.005f)
        {
            int curIndex = _curPassIndex;
            int targetIndex = curIndex + 1;

            Vector3 targetPos = _nextPos;
            // This is keyed by stage id in _data_allPass, yet targetIndex is a stage index.
            if (_data_allPass[_curFlagId].ContainsKey(targetIndex))
            {
                CData_EctypeWorldCfg_Element worldCfg = GetWorldCfgByFlag(_curFlagId);
                int curPassGroup = (int)worldCfg.m_EctypePos[0];
                if (!m_uiPointGroup.ContainsKey(curPassGroup))
                {
                    return;
                }
                targetPos = m_uiPointGroup[curPassGroup].m_PointPos[targetIndex].position;
            }
            _targetRotation = GetTargetRotation(targetPos);
            StaticMethod.ModelAction(_leader, "fight_idle");
            _playerState = PlayerState.Rotate;
        }
    }

    /// <summary>
    /// Linear search of the chapter on screen for the stage whose m_index equals index. When
    /// nothing matches it returns a new element, which callers test with GetError.
    /// </summary>
    private CData_EctypeCfg_Element GetPassCfgByIndex(int index)
    {
        CData_EctypeCfg_Element data = new CData_EctypeCfg_Element();
        if (_data_allPass.ContainsKey(_curFlagId))
        {
            foreach (KeyValuePair<int, CData_EctypeCfg_Element> kvp in _data_allPass[_curFlagId])
            {
                if (kvp.Value.m_index == index)
                {
                    data = kvp.Value;
                    break;
                }
            }
        }
        return data;
    }

    public void OnBtnClickOpenPass(GameObject go)
    {
        // Attempts are checked before finding the stage, so a tap with none left shows a hint and
        // opens nothing.
        int restCount = GetCanBattleCount();
        if (restCount <= 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11023);
            return;
        }

        int curIndex = 0;
        // Each widget's four backgrounds are compared with the tapped object. The inner break
        // leaves only the inner loop; later widgets cannot match the same object.
        foreach (KeyValuePair<int, UI_VortexPointUI> kvp in m_uiPoint)
        {
            GameObject[] gos = new GameObject[] {  
                    kvp.Value.m_Sprite_PointBg.gameObject,
                    kvp.Value.m_Sprite_PointBgWin.gameObject,
                    kvp.Value.m_Sprite_BossPointBg.gameObject,
                    kvp.Value.m_Sprite_BossPointBgWin.gameObject,
                };
            for (int i = 0, count = gos.Length; i < count; ++i)
            {
                if (gos[i] == go)
                {
                    curIndex = kvp.Key;
                    break;
                }
            }
        }
        // 0 means the tapped object is not a background of any current point; stage indices start
        // at 1.
        if (0 == curIndex)
        {
            return;
        }

        CData_EctypeCfg_Element passCfg = GetPassCfgByIndex(curIndex);
        if (passCfg.GetError())
        {
            return;
        }

        // The battle info panel receives the stage id, not the widget index.
        Mgr.UI.Active(FrameID.FRAME_VORTEXBATTLEINFO, passCfg.m_EctypeID);
    }

    public void OnBtnClickClosed(GameObject go)
    {
        // The panel is torn down first, then the UI manager is asked to return to the previous
        // panel in its history.
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }

    private void OnBtnShop(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP);
    }
    
    protected override void ActiveComplete()
    {
        // The shared resource bar shows the shop coin while this panel is open; DeActive resets
        // it.
        base.ActiveComplete();
        CResourceBar resourceBar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        resourceBar.ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);
    }

    public override void RefreshView()
    {
        base.RefreshView();
        if (null == _vortexData)
        {
            return;
        }
        // Effects are requested only when missing. The creation callbacks drop a late result if
        // the panel has closed or an effect already exists.
        if (null == _effect)
        {
            Game.ResourceManager.Instance.TryGetResObj(_effName, CreateEffect);
        }
        if (null == _effect2)
        {
            Game.ResourceManager.Instance.TryGetResObj(_effName2, CreateEffect2);
        }

        if (m_UIInfo.m_GameObject_BuyNum.activeSelf)
        {
            m_UIInfo.m_GameObject_BuyNum.SetActive(false);
        }

        // Runs on cached data as well as fresh replies, and also closes the purchase dialog.
        ChangeFlag(_curFlagId);
    }

    private void CreateEffect(UnityEngine.Object obj)
    {
        if (null != _effect ||
            null == m_UIInfo ||
            !FrameObj.activeSelf)
        {
            return;
        }
        // Each effect is placed at its marker's world position and ordered against the top
        // background sprite.
        _effect = UnityEngine.Object.Instantiate(obj) as GameObject;
        _effect.transform.position = m_UIInfo.m_GameObject_EffVortexpos.transform.position;

        ChangeRenderQueue.SetGoBeforeTarget(_effect, m_UIInfo.m_Sprite_TopBG);
    }

    private void CreateEffect2(UnityEngine.Object obj)
    {
        if (null != _effect2 ||
            null == m_UIInfo ||
            !FrameObj.activeSelf)
        {
            return;
        }
        _effect2 = UnityEngine.Object.Instantiate(obj) as GameObject;
        _effect2.transform.position = m_UIInfo.m_GameObject_EffStarpos.transform.position;
        ChangeRenderQueue.SetGoBeforeTarget(_effect2, m_UIInfo.m_Sprite_TopBG);
    }

    private void ChangeFlag(int targetFlagId)
    {
        // Flag 0 means no chapter is chosen yet; nothing is shown until the server reply sets one.
        if (0 == targetFlagId)
        {
            return;
        }

        // _vortexData must be non-null here; the per-chapter array is indexed by flag minus one,
        // so flag 1 reads element 0. The stage index is taken from targetFlagId but the group
        // shown and everything after it use _curFlagId, so callers set _curFlagId first or pass it
        // directly.
        _curPassIndex = _vortexData.m_astBitInfo[targetFlagId - 1].m_ucPassCnt;
        ShowCurPointGroup(_curFlagId);
        // Called after the group is shown, so the left button, title and figure all use the
        // chapter just laid out.
        RefreshLeftBtn();
        RefreshTitle();
        RefresTimeNum();
        InitPlayer();
        RefreshStarReward();
    }

    private void RefreshLeftBtn()
    {
        // b is true on chapter 1 or below, and the button is toggled only when its state differs.
        bool b = (_curFlagId - 1) <= 0;

        // The left button is hidden on chapter 1.
        if (m_UIInfo.m_Button_Left.activeSelf == b)
        {
            m_UIInfo.m_Button_Left.SetActive(!b);
        }
    }

    private void RefreshTitle()
    {
        // The title comes from the world config row of the chapter's first stage.
        CData_EctypeWorldCfg_Element worldCfg = GetWorldCfgByFlag(_curFlagId);
        m_UIInfo.m_Label_VortexTitleName.text = worldCfg.m_EctypeGName;
    }

    /// <summary>
    /// The price step reads _vortexData without a null check. Its callers, ChangeFlag and
    /// ReceiveMsgBuyBattleCount, run only with data cached.
    /// </summary>
    public void RefresTimeNum()
    {
        int leftCount = GetCanBattleCount();
        m_UIInfo.m_Label_VortexTimeNum.text = leftCount.ToString();

        CData_ParameterConfig_Element paramCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
        if (paramCfg.GetError())
        {
            return;
        }

        int maxCount = int.Parse(paramCfg.m_Value);
        // The buy button is shown only while at least one daily attempt is used up.
        bool beOk = leftCount < maxCount;
        if (m_UIInfo.m_Button_BuyVortexTime.activeSelf != beOk)
        {
            m_UIInfo.m_Button_BuyVortexTime.SetActive(beOk);
        }

        int price = CTools.Instance().GetMoneyByTypeAndBuyCount((int)Enum_UI_WarEnter.Vortex, _vortexData.m_ucDayBuyCnt);
        m_UIInfo.m_Label_PriceNum.text = price.ToString();
    }

    private int GetCurCanBuyCount()
    {
        int canBuy = 0;
        CData_Vip_Element vipCfg = CData_Vip.GetInstance().GetValue_ByVipLv((int)UnitySystemConf.SystemData.m_ucVipLv);
        int maxBuyCount = vipCfg.m_Vortex;
        int haveBuyCount = 0;
        if (null != _vortexData)
        {
            haveBuyCount = maxBuyCount - _vortexData.m_ucDayBuyCnt;
        }

        return canBuy;
    }

    public int GetCanBattleCount()
    {
        int canBattle = 0;
        if (null == _vortexData)
        {
            return canBattle;
        }

        CData_ParameterConfig_Element paramCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
        if (paramCfg.GetError())
        {
            return canBattle;
        }

        int maxCount = int.Parse(paramCfg.m_Value);
        // Attempts left equal the daily limit minus battles fought, clamped to between 0 and the
        // limit. Purchases lower m_ucDayPassCnt to give an attempt back.
        canBattle = Mathf.Clamp(maxCount - _vortexData.m_ucDayPassCnt, 0, maxCount);

        return canBattle;
    }

    /// <summary>
    /// Adds battles fought by a sweep to the cached count so the remaining attempts drop without a
    /// refetch. Zero or negative counts and missing data are ignored, and nothing is redrawn here.
    /// </summary>
    public void SetSweepChange(int count)
    {
        if (count <= 0 || null == _vortexData)
        {
            return;
        }
        _vortexData.m_ucDayPassCnt += (byte)count;
    }

	private CData_EctypeWorldCfg_Element GetWorldCfgByFlag(int flagId)
	{
		// Scans the whole stage config on every call. With no first stage for the chapter it
		// returns a new default element.
		Dictionary<int, CData_EctypeCfg_Element> allEctypeCfg = CData_EctypeCfg.GetInstance().GetAll();
		foreach(KeyValuePair<int, CData_EctypeCfg_Element> kvp in allEctypeCfg)
		{
			if (kvp.Value.m_EctypeDifficulty != VortexEctypeDifficulty)
			{
				continue;
			}
			if (kvp.Value.m_EctypeWorldCfgID == flagId &&
				kvp.Value.m_index == 1)
			{
				// The chapter's world config is looked up by the stage id of its first stage.
				return CData_EctypeWorldCfg.GetInstance().GetValue_ByID(kvp.Key);
			}
		}
		return new CData_EctypeWorldCfg_Element();
	}

	private void RefreshStarReward()
	{
		int haveStarNum = GetAllStarNumByWorld(_curFlagId);
		// Cleared on each refresh so the rows always belong to _curFlagId.
		_rewardCfg.Clear();
		Dictionary<int, CData_EctypeStarReward_Element> allData = CData_EctypeStarReward.GetInstance().GetAll();
		foreach(KeyValuePair<int, CData_EctypeStarReward_Element> kvp in allData)
		{
			if (kvp.Value.m_MapID != _curFlagId ||
				kvp.Value.m_MapDifficulty != VortexEctypeDifficulty)
			{
				continue;
			}
			_rewardCfg.Add(kvp.Value);
		}
		m_UIInfo.m_Label_Box1.text = haveStarNum.ToString();
		// The bar's full mark is 3 stars for each point widget on screen.
		float maxCount = (float)(m_uiPoint.Count * 3);
		m_UIInfo.m_star_num.value = haveStarNum / maxCount;

		GameObject[] close = new GameObject[] { m_UIInfo.m_Sprite_Box_close1.gameObject, m_UIInfo.m_Sprite_Box_close2.gameObject, m_UIInfo.m_Sprite_Box_close3.gameObject };
		GameObject[] canOpen = new GameObject[] { m_UIInfo.m_GameObject_RewardReady1, m_UIInfo.m_GameObject_RewardReady2, m_UIInfo.m_GameObject_RewardReady3 };
		GameObject[] open = new GameObject[] { m_UIInfo.m_Sprite_Box_open1.gameObject, m_UIInfo.m_Sprite_Box_open2.gameObject, m_UIInfo.m_Sprite_Box_open3.gameObject };
		object[] temState = new object[] { close, canOpen, open };
		_boxState.Clear();
		for (int i = 0; i < m_uiStarBox.Length; ++i)
		{
			// Boxes without a reward row for this chapter stay closed with no star count.
			bool beHave = i < _rewardCfg.Count;
			int temNum = beHave ? _rewardCfg[i].m_StarNum : 0;
			_uiStarNum[i].text = beHave ? temNum.ToString() : string.Empty;

			// A box is claimable once the chapter's stars reach its row's m_StarNum. The reward
			// bit matters only then, so a box below its star count shows closed even if its bit is
			// set.
			bool beEnough = beHave && haveStarNum >= temNum;
			// The bit for each box is read by its 0-based position in the reward flags for this
			// chapter.
			bool beGot = CTools.Instance().GetFlagStateForByte(_vortexData.m_astBitInfo[_curFlagId - 1].m_btMaelstromReward, (ulong)i);

			boxState state = boxState.NotGet;
			if (beEnough)
			{
				state = boxState.CanGet;
				if (beGot)
				{
					state = boxState.Get;
				}
			}

			_boxState.Add(state);

			for (int j = 0; j < temState.Length; ++j)
			{
				GameObject[] showGo = (GameObject[])temState[j];
				// The state's enum value selects the close, ready or open art, so the order of
				// temState must match boxState.
				bool b = (int)state == j;
				if (showGo[i].activeSelf != b)
				{
					showGo[i].SetActive(b);
				}
			}
		}
	}

    public override void Update()
    {
        base.Update();
    }
}
