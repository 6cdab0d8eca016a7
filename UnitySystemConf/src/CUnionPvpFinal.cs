using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The guild final battle's main screen (FRAME_UNIONPVPFINAL): the two guilds and their points
/// (CSMsgResFinalOppoGroup, asked for with 1253), the stage (m_ucStage: 0 the members sign their
/// teams, 1 the two guilds are drawn, then the map's states from setDef on: 2 the leaders place
/// the teams, 3 they call attackers, 4 the battle, 5 the end), how many points of each side are held, and the
/// results of the last rounds (CSMsgResFinalRank, 1258). The positions of both sides are asked
/// for with CSMsgReqFinalPos (1242); the answer holds the type, then our side's and the other
/// side's positions, each as CGroupFinalPos.SerializeGroupPos reads them.
/// </summary>
class CUnionPvpFinal : UIBasePanel
{
    private const int StageSign = 0;

    private UI_UnionPvPFinalUI m_UIInfo;

    public CUnionPvpFinal(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalUI>();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Button_EditTeam).onClick = OnEditTeam;
        UIEventListener.Get(m_UIInfo.m_Button_OneAddTeam).onClick = OnMap;
        UIEventListener.Get(m_UIInfo.m_Button_MyUnion).onClick = go => { CUnionPvpFinalState.Instance().m_curCampFlag = CUnionPvpFinalState.CampType.my; OnMap(go); };
        UIEventListener.Get(m_UIInfo.m_Button_UnionHostile).onClick = go => { CUnionPvpFinalState.Instance().m_curCampFlag = CUnionPvpFinalState.CampType.enemy; OnMap(go); };
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnCloseTip;
        UIEventListener.Get(m_UIInfo.m_Button_Canel).onClick = OnCloseTip;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        m_UIInfo.m_GameObject_Tip.SetActive(false);
        m_UIInfo.m_GameObject_PVPResult.SetActive(false);
        RefreshFinalOppoGroupView();
        RefreshPosInfo();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_OPPOGROUP, new object[] { new CSMsgReqFinalOppoGroup() });
        SendMsgGetFinalPos(0);
        CSMsgReqFinalRank rank = new CSMsgReqFinalRank();
        rank.m_ucType = 0;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_RANK, new object[] { rank });
    }

    /// <summary>
    /// The members are still signing their teams: nothing can be placed yet.
    /// </summary>
    public bool BeFirstDef()
    {
        return CUnionPvpFinalData.Instance().m_FinalOppoGroup.m_ucStage == StageSign;
    }

    public void SendMsgGetFinalPos(int type)
    {
        CSMsgReqFinalPos msg = new CSMsgReqFinalPos();
        msg.m_ucType = (byte)type;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_POS, new object[] { msg });
    }

    public void ReceiveMsgFinalPos(Packet pack)
    {
        pack.GetByte();
        CUnionPvpFinalData data = CUnionPvpFinalData.Instance();
        data.m_myUnionPvpFinalPos = new CUnionPvpFinalData.CGroupFinalPos();
        data.m_myUnionPvpFinalPos.SerializeGroupPos(pack);
        data.m_enemyUnionPvpFinalPos = new CUnionPvpFinalData.CGroupFinalPos();
        data.m_enemyUnionPvpFinalPos.SerializeGroupPos(pack);
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshPvpFinalMap();
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshUnionTeam();
        }
        RefreshPosInfo();
    }

    public void ReceiveMsgOppoUnion(Packet pack)
    {
        CSMsgResFinalOppoGroup res = (CSMsgResFinalOppoGroup)PackUtil.Unpack(typeof(CSMsgResFinalOppoGroup), pack);
        CUnionPvpFinalData.Instance().m_FinalOppoGroup = res;
        CUnionPvpFinalState.Instance().m_curPvpState = (CUnionPvpFinalState.ProgressState)Mathf.Max(0, res.m_ucStage - 1);
        RefreshFinalOppoGroupView();
    }

    /// <summary>
    /// The leader's one-key placing was answered: the positions are asked for again.
    /// </summary>
    public void ReceiveMsgKeyAddTeam(Packet pack)
    {
        CSMsgResFinalKeyDispTeam res = (CSMsgResFinalKeyDispTeam)PackUtil.Unpack(typeof(CSMsgResFinalKeyDispTeam), pack);
        if (res.m_ucResult == 0)
            SendMsgGetFinalPos(0);
    }

    /// <summary>
    /// The guilds placed before and after the last round.
    /// </summary>
    public void ReceiveMsgFinalRank(Packet pack)
    {
        CSMsgResFinalRank res = (CSMsgResFinalRank)PackUtil.Unpack(typeof(CSMsgResFinalRank), pack);
        if (m_UIInfo == null || res.m_uiAfterRank[0] == null || res.m_uiAfterRank[0].m_gId == 0)
            return;
        m_UIInfo.m_GameObject_PVPResult.SetActive(true);
        m_UIInfo.m_Label_PVPResultWinName.text = res.m_uiAfterRank[0].m_name.TrimEnd('\0');
    }

    /// <summary>
    /// The two guilds, their points and the stage.
    /// </summary>
    public void RefreshFinalOppoGroupView()
    {
        if (m_UIInfo == null)
            return;
        CSMsgResFinalOppoGroup oppo = CUnionPvpFinalData.Instance().m_FinalOppoGroup;
        m_UIInfo.m_Label_UnionName0.text = SystemData.m_UnionInfo != null ? SystemData.m_UnionInfo.m_szName : string.Empty;
        m_UIInfo.m_Label_UnionNum0.text = oppo.m_uiPoint.ToString();
        m_UIInfo.m_Label_UnionName1.text = oppo.m_szOppoGroupName;
        m_UIInfo.m_Label_UnionNum1.text = oppo.m_uiOppoPoint.ToString();
        m_UIInfo.m_Label_NextTargetNameMy.text = m_UIInfo.m_Label_UnionName0.text;
        m_UIInfo.m_Label_NextTargetNameEnemy.text = oppo.m_szOppoGroupName;
        m_UIInfo.m_GameObject_ProcessFirst.SetActive(oppo.m_ucStage == StageSign);
        m_UIInfo.m_GameObject_ProcessSceond.SetActive(oppo.m_ucStage == StageSign + 1);
        m_UIInfo.m_GameObject_ProcessThird.SetActive(oppo.m_ucStage > StageSign + 1);
        UISprite[] stages = { m_UIInfo.m_Sprite_PrOn0, m_UIInfo.m_Sprite_PrOn1, m_UIInfo.m_Sprite_PrOn2, m_UIInfo.m_Sprite_PrOn3 };
        for (int i = 0; i < stages.Length; i++)
        {
            stages[i].gameObject.SetActive(i == oppo.m_ucStage);
        }
    }

    /// <summary>
    /// How many points each side holds.
    /// </summary>
    public void RefreshPosInfo()
    {
        if (m_UIInfo == null)
            return;
        CUnionPvpFinalData data = CUnionPvpFinalData.Instance();
        int my = 0;
        int enemy = 0;
        for (int area = 0; area < (int)CUnionPvpFinalData.enumGroupAreaType.eGAT_Max; area++)
        {
            my += data.GetPosNumByDispTeam(data.m_myUnionPvpFinalPos, (CUnionPvpFinalData.enumGroupAreaType)area);
            enemy += data.GetPosNumByDispTeam(data.m_enemyUnionPvpFinalPos, (CUnionPvpFinalData.enumGroupAreaType)area);
        }
        m_UIInfo.m_Label_MyUnionDec.text = my.ToString();
        m_UIInfo.m_Label_UnionHostileDec.text = enemy.ToString();
    }

    void OnEditTeam(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
    }

    void OnMap(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALMAP);
    }

    void OnCloseTip(GameObject go)
    {
        m_UIInfo.m_GameObject_Tip.SetActive(false);
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}
