/*
 * Drives the union PvP final map panel: one row per configured point of the current area, showing
 * the defending team, the assigned attacker and the battle result for either our side or the enemy
 * side. Activation reads the shared progress state once into four phase flags, and every refresh
 * after that uses those flags. Rows are built from a pooled prefab, and each row's buttons are
 * recorded in position-keyed maps so that click handlers can turn the clicked button back into a
 * position index. Button clicks send requests through AppInvoker, and the matching On…Received and
 * Receive… handlers write the replies into the CUnionPvpFinalData singleton and redraw the rows
 * and the main panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CUnionPvpFinalMap : UIBasePanel {

    /// <summary>
    /// Component on the panel's root object; InitView fetches it, and every other method reaches
    /// its widgets through it.
    /// </summary>
    UI_UnionPvPFinalMapUI m_uiUnionPvpFinalMap;
    /// <summary>
    /// Row objects in position order, so index i is point i; RefreshUnionTeam indexes this list
    /// directly.
    /// </summary>
    List<GameObject> m_lUnionTeam;
    /// <summary>
    /// Shared singleton holding the area, camp, position flag and progress phase; Active assigns it
    /// and may change the camp flag.
    /// </summary>
    CUnionPvpFinalState m_unionPvpFinalState;

    /// <summary>
    /// Position to dispatch button of that row; the handlers compare the clicked object with these
    /// values by reference to find its position.
    /// </summary>
    Dictionary<int ,GameObject > m_dicDispatchTeamButton;
    Dictionary<int ,GameObject > m_dicStartBattleButton;
    Dictionary<int ,GameObject > m_dicBackoutTeamButton;
    Dictionary<int, GameObject> m_dicDelTeamButton;
    Dictionary<int ,GameObject > m_dicShowDetailInformationButton;
    Dictionary<uint, List<int>> m_needSendToServerTeamID;//需要发送给服务器的布阵信息，小队id

    /// <summary>
    /// Snapshot of the progress phase taken in Active; the row and map refreshes read these instead
    /// of the live state.
    /// </summary>
    private bool bPvpStatusDef;
    private bool bPvpStatusPrepare;
    private bool bPvpStatusBattle;
    private bool bPvpStatusendBattle;

 

    /// <summary>
    /// Chooses what OnButtonConfirmClicked does when the shared confirm tip is accepted.
    /// </summary>
    public  enum TipShow
    {
        Null,
        OneKeyDesignate,
        AlreadyDesignate,
    }
    /// <summary>
    /// Tip kind and source button stored by SetTip and read back by OnButtonConfirmClicked.
    /// </summary>
    public TipShow g_tipShow;
    public GameObject g_obj ;

    /// <summary>
    /// Horizontal step between hero heads in a row, in local units.
    /// </summary>
    float teamHeroX = 110;
    /// <summary>
    /// Vertical step between rows; see CreateUnionTeamInfo for the resulting positions.
    /// </summary>
    float teamInfoGapY = 110;

    /// <summary>
    /// -1 means no position is selected, and SendReqFinalDisRole then sends nothing.
    /// </summary>
    public int curSelDesignatedAttactIndex = -1;//想指定的攻击位置
    public enum UnionType
    {
        MyUnion,
        EnemeyUnion,
    }

    /// <summary>
    /// Collections are created once here, and DeActive later clears them rather than replacing
    /// them.
    /// </summary>
    public CUnionPvpFinalMap(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_lUnionTeam = new List<GameObject>();
        m_dicDispatchTeamButton = new Dictionary<int, GameObject>();
        m_dicStartBattleButton = new Dictionary<int, GameObject>();
        m_dicBackoutTeamButton = new Dictionary<int, GameObject>();
        m_dicDelTeamButton = new Dictionary<int, GameObject>();
        m_needSendToServerTeamID = new Dictionary<uint, List<int>>();
        m_dicShowDetailInformationButton = new Dictionary<int, GameObject>();
    }

    /// <summary>
    /// Picks the camp before the base activation: setDef shows our own side and asks the main panel
    /// for positions with argument 0, prepare switches to the enemy side, and the battle phases
    /// keep the current camp.
    /// </summary>
    public override void Active(object arg)
    {
        m_unionPvpFinalState = CUnionPvpFinalState.Instance ();
        if (m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.setDef) {
            m_unionPvpFinalState.m_curCampFlag = CUnionPvpFinalState.CampType.my;
            Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).SendMsgGetFinalPos (0);
        } else if (m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.prepare) {
            m_unionPvpFinalState.m_curCampFlag = CUnionPvpFinalState.CampType.enemy;
        }
        // The phase flags are fixed here for the life of this activation, so a phase change while
        // the panel is open shows up only on the next Active.
        bPvpStatusDef = m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.setDef;
        bPvpStatusPrepare = m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.prepare;
        bPvpStatusBattle = m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.battle;
        bPvpStatusendBattle = m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.endBattle;
        base.Active(arg);
    }

    /// <summary>
    /// The team request is sent first, but its reply fills m_myPVPTeamList asynchronously, so the
    /// rows below are drawn from whatever position data is already cached.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        SendMsgGetAllTeam();
        // CreateUnionTeam must come before RefreshUnionTeam, because the refresh indexes
        // m_lUnionTeam once for each configured point.
        CreateUnionTeam();
        RefreshPvpFinalMap();
        RefreshUnionTeam();

        m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(false);
    }

    /// <summary>
    /// Destroys the rows and empties every button map. This is needed because CreateUnionTeamInfo
    /// adds a key only when it is missing: entries left over would keep pointing at old buttons,
    /// and clicks on new buttons would find no position.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ResetUnionTeam(m_lUnionTeam);
        ResetTeamButton(m_dicDispatchTeamButton);
        ResetTeamButton(m_dicBackoutTeamButton);
        ResetTeamButton(m_dicDelTeamButton);
        ResetTeamButton(m_dicShowDetailInformationButton);
        ResetTeamButton(m_dicStartBattleButton);
    }

    /// <summary>
    /// Wires the panel-level buttons once. The per-row buttons are wired in CreateUnionTeamInfo
    /// because rows are rebuilt on each activation.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_uiUnionPvpFinalMap = FrameObj.GetComponent<UI_UnionPvPFinalMapUI>();
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_AddTeam).onClick = OnManualAddTeamClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_OneAddTeam).onClick = OnAutomaticAddTeamClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_InputPower).onClick = OnInputPowerClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_CloseButton).onClick = OnButtonCloseClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_Confirm).onClick = OnButtonConfirmClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_Canel).onClick = OnButtonCancelClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_EditPowerConfirm).onClick = OnButtonEditPowerConfirmClicked;
        UIEventListener.Get(m_uiUnionPvpFinalMap.m_Button_Close_EditPower).onClick = OnButtonEditPowerCloseClicked;
    }

    /// <summary>
    /// OneKeyDesignate sends an empty one-key dispatch request. AlreadyDesignate resumes the
    /// start-battle flow for the row whose battle button SetTip stored in g_obj.
    /// </summary>
    public void OnButtonConfirmClicked(GameObject go)
    {
        switch (g_tipShow)
        {
            case TipShow.OneKeyDesignate:
                CSMsgReqFinalKeyDispTeam Msg = new CSMsgReqFinalKeyDispTeam();
                object[] arg = { Msg };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_KEYDISPTEAM, arg);
                break;
            case TipShow.AlreadyDesignate:
                int StartBattlePos=-1;
                // There is no break, so the last matching entry wins; buttons are distinct
                // objects, so at most one entry matches.
                foreach(var item in m_dicStartBattleButton)
                {
                    if(item.Value==g_obj)
                    {
                        StartBattlePos=item.Key;
                    }
                }
                // When no row owns g_obj, the method returns before the line that hides the tip,
                // so the tip stays shown.
                if(StartBattlePos==-1)
                {
                    return;
                }

                CSelHeroMorePvP _selMorePvPFrame = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
                _selMorePvPFrame.m_unionPvpFinalAreaIndex = (int)m_unionPvpFinalState.m_curAreaType;
                _selMorePvPFrame.m_unionPvpFinalPosIndex = StartBattlePos;
                // The hero selection panel is opened only when the used-hero reply reaches
                // ReceiveMsgUsedHero; the area and position set just above are what it will
                // attack.
                SendMsgGetUsedHero();
                break;
        }

        m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(false);
    }

    public void OnButtonCancelClicked(GameObject go)
    {
        m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(false);
    }

    /// <summary>
    /// Remembers the tip kind and optional source button for the confirm handler, then shows the
    /// tip. The text comes from the attribute table, and if the key lookup reports an error the
    /// label keeps its previous text.
    /// </summary>
    public void SetTip(bool bVisible , TipShow tipShow ,GameObject obj = null)
    {
        g_tipShow = tipShow;
        g_obj = obj;

        switch (tipShow)
        {
            case  TipShow.OneKeyDesignate:
                CData_AttributeName_Element nameElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPUpdateInfo");
                if (nameElement.GetError() == false)
                {
                    m_uiUnionPvpFinalMap.m_Label_TipDec.text = nameElement.m_Name;
                }
                break;
            case TipShow.AlreadyDesignate:
                CData_AttributeName_Element nameElement2 = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPPointLock");
                if (nameElement2.GetError() == false)
                {
                    m_uiUnionPvpFinalMap.m_Label_TipDec.text = nameElement2.m_Name;
                }
                break;
        }

        m_uiUnionPvpFinalMap.m_GameObject_Tip.SetActive(true);
    }

    public void OnButtonCloseClicked(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Sends the typed power requirement for the current area. If the label text does not parse as
    /// an int, the method returns and leaves the edit popup open; otherwise it closes the popup
    /// through the close handler.
    /// </summary>
    public void OnButtonEditPowerConfirmClicked(GameObject go)
    {
        CSMsgReqFinalDispPower _reqFinalDispPower = new CSMsgReqFinalDispPower();
        _reqFinalDispPower.m_ucAreaIndex =(byte)(int)m_unionPvpFinalState.m_curAreaType;
        String uiDispPower = m_uiUnionPvpFinalMap.m_Label_EditPower.text;

        int powerNum = 0;
        if(int.TryParse(uiDispPower,out powerNum)==false)
        {
            return;
        }

        _reqFinalDispPower.m_uiDispPower = (uint)powerNum;
        object[] arg = { _reqFinalDispPower };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPPOWER, arg);
        OnButtonEditPowerCloseClicked(null);
    }

    /// <summary>
    /// Hides the edit popup and resets its text to "0"; OnInputPowerClicked fills it again from the
    /// displayed requirement on the next open.
    /// </summary>
    public void OnButtonEditPowerCloseClicked(GameObject go)
    {
        m_uiUnionPvpFinalMap.m_GameObject_EditPower.SetActive(false);
        m_uiUnionPvpFinalMap.m_Label_EditPower.text = "0";
    }

    public void OnInputPowerClicked(GameObject go)
    {
        m_uiUnionPvpFinalMap.m_Label_EditPower.text = m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text;
        m_uiUnionPvpFinalMap.m_GameObject_EditPower.SetActive(true);
    }

    /// <summary>
    /// The label changes only when the reply is for the area now shown, but the cached limit is
    /// always written for the area index in the reply, so switching areas later shows the new
    /// value.
    /// </summary>
    public void OnInputPowerReceived(CSMsgResFinalDispPower resFinalDispPower)
    {
        if ((int)m_unionPvpFinalState.m_curAreaType == resFinalDispPower.m_ucAreaIndex)
        {
            m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text = resFinalDispPower.m_uiDispPower.ToString();
        }
        //更新数据
        CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.m_astPosInfo[resFinalDispPower.m_ucAreaIndex].m_uiPowerLimit = resFinalDispPower.m_uiDispPower;
    }

    /// <summary>
    /// Blocked with message tip 12023 when the main panel's BeFirstDef is true. Otherwise it opens
    /// the team list with the area name for the current position flag and the number of free
    /// points.
    /// </summary>
    public void OnManualAddTeamClicked(GameObject go)
    {
        if (Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).BeFirstDef())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12023);
            return;
        }
        int curAreaType = (int)m_unionPvpFinalState.m_curAreaType;
        CData_UnionFinalMatchMain_Element element1 = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(curAreaType);
        if(element1.GetError())
        {
            return;
        }

        string areaName= string.Empty;
        // A position flag of 0 uses the first area name and pos2 uses the second; any other flag
        // leaves the name empty.
        if ((int)m_unionPvpFinalState.m_curPosFlag == 0)
        {
            areaName= element1.m_AreaName1;
        }
        else if (m_unionPvpFinalState.m_curPosFlag == CUnionPvpFinalState.PosType.pos2)
        {
            areaName = element1.m_AreaName2;
        }

        int emptyPos = GetAllEmptyUnionTeamPlaceNum(curAreaType);
        CUnionPvPFinalTeamList.PosInfo posInfo = new CUnionPvPFinalTeamList.PosInfo(areaName,  emptyPos);
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALTEAMLIST, posInfo, true, eUIPrioType.Prio_Default);
    }

    public void SendMsgGetAllTeam()
    {
        CSMsgReqFinalGetAllTeam _GetAllTeam = new CSMsgReqFinalGetAllTeam();
        object[] arg = { _GetAllTeam };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_GET_ALLTEAM, arg);
    }

    /// <summary>
    /// Replaces the cached team list with a new object filled from the packet, so no teams from an
    /// earlier reply are kept.
    /// </summary>
    public void ReceiveMsgGetAllTeam(Packet pack)
    {
        CUnionPvpFinalData.Instance().m_myPVPTeamList = new CUnionPvpFinalData.CGroupFinalTeam();
        CUnionPvpFinalData.Instance().m_myPVPTeamList.SerializeGroupTeam(pack);
    }

    /// <summary>
    /// Same BeFirstDef guard as manual adding; the one-key request itself is sent only after the
    /// tip is confirmed.
    /// </summary>
    public void OnAutomaticAddTeamClicked(GameObject go)
    {
        if (Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).BeFirstDef())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12023);
            return;
        }
        SetTip(true , TipShow.OneKeyDesignate  );
    }

    /// <summary>
    /// Destroys each button object in the map and then clears it, so the map is empty for the next
    /// CreateUnionTeamInfo pass.
    /// </summary>
    public void ResetTeamButton(Dictionary<int ,GameObject> dicTeamButton)
    {
        foreach (KeyValuePair<int, GameObject> DispatchTeam in dicTeamButton)
        {
            GameObject.Destroy(DispatchTeam.Value);
        }
        dicTeamButton.Clear();
    }

    public void ResetUnionTeam(List<GameObject> lUnion)
    {
        foreach (GameObject obj in lUnion)
        {
            GameObject.Destroy(obj);
        }
        lUnion.Clear();
    }
    /// <summary>
    /// Builds m_PointNum rows for the current area, first discarding any rows that exist. If the
    /// area is missing from the config, no rows are built and the list stays empty.
    /// </summary>
    public void CreateUnionTeam()
    {
        if (m_lUnionTeam.Count > 0)
        {
            ResetUnionTeam(m_lUnionTeam);
        }

        CData_UnionFinalMatchMain_Element element = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)m_unionPvpFinalState.m_curAreaType);
        if (element.GetError())
        {
            return;
        }
        for (int i = 0; i < element.m_PointNum; i++)
        {
            m_lUnionTeam.Add(CreateUnionTeamInfo(i));
        }
    }

    /// <summary>
    /// Redraws each row from the data of the current camp. It assumes m_lUnionTeam already holds
    /// m_PointNum rows for this same area.
    /// </summary>
    public void RefreshUnionTeam()
    {
        CData_UnionFinalMatchMain_Element element = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)m_unionPvpFinalState.m_curAreaType);
        if (element.GetError())
        {
            return;
        }

        for (int i = 0; i < element.m_PointNum; i++)
        {
            bool bIsEnemy = m_unionPvpFinalState.m_curCampFlag == CUnionPvpFinalState.CampType.enemy;
            RefreshUnionTeamInfo(m_lUnionTeam[i], GetUnionAtSepcIndexAndPos(i, bIsEnemy) ,bIsEnemy);
        }
    }
    /// <summary>
    /// Looks up the point by its stored m_ucPosIndex, not by its slot in the array, and skips null
    /// slots. Returns null when no entry carries that index, and the callers treat null as an
    /// unoccupied point.
    /// </summary>
    public CUnionPvpFinalData.CFinalPosData GetUnionAtSepcIndexAndPos( int pos , bool bEnemy)
    {
        CUnionPvpFinalData.CGroupFinalPos posData = new CUnionPvpFinalData.CGroupFinalPos();
        if (bEnemy == false)
        {
            posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        }
        else if(bEnemy == true)
        {
            posData = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        }

        int curAreaType = (int)m_unionPvpFinalState.m_curAreaType;
        foreach (CUnionPvpFinalData.CFinalPosData data in posData.m_astPosInfo[curAreaType].m_astPosData)
        {
            if (data!=null && data.m_ucPosIndex == pos)
            {
                return data;
            }
        }
        return null;
    }
    

    /// <summary>
    /// Sets the visibility of every widget in one row from the camp, the phase flags, the local
    /// player's job and the point's status. It fills the name, power and heroes only for an
    /// occupied point.
    /// </summary>
    public void RefreshUnionTeamInfo(GameObject unionTeamInfo, CUnionPvpFinalData.CFinalPosData unionDataInfo , bool bIsEnemy = false)
    {
        if (m_unionPvpFinalState == null) return;

        UI_UnionPvPFinalInfoUI uiInfo = unionTeamInfo.GetComponent<UI_UnionPvPFinalInfoUI>();

        // Management rights are granted for job values 10 or 5; the same test appears in
        // RefreshPvpFinalMap.
        bool bAuthority = UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10 || UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 5;

        //基本显示信息
        uiInfo.m_GameObject_FirstLeader.SetActive(true);
        uiInfo.m_GameObject_SceondLeader.SetActive(bIsEnemy && bPvpStatusPrepare);

        // bBeAt is true when an attacker account has been assigned to this point (a non-zero
        // m_uiAttAccountIDLimit).
        bool bBeAt = unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit != 0;
        // During prepare, on the enemy side, with rights: back-out shows for an assigned point and
        // dispatch shows for an unassigned existing point, so at most one of the two is visible.
        uiInfo.m_Button_BackoutTeam.SetActive(bIsEnemy && bBeAt && bPvpStatusPrepare && bAuthority);
        uiInfo.m_Button_DispatchTeam.SetActive(bIsEnemy && unionDataInfo != null && !bBeAt &&bPvpStatusPrepare&& bAuthority);


        //战斗结果
        uiInfo.m_GameObject_WarResult.SetActive( (bPvpStatusBattle || bPvpStatusendBattle) && !(null == unionDataInfo));
        uiInfo.m_GameObject_Attlost.SetActive( bIsEnemy &&(bPvpStatusBattle|| bPvpStatusendBattle) &&unionDataInfo!=null&& unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost);
        uiInfo.m_GameObject_AttWin.SetActive(bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win);
        uiInfo.m_GameObject_Deflost.SetActive(!bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win);
        uiInfo.m_GameObject_DefWin.SetActive(!bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost);
        uiInfo.m_GameObject_Battling.SetActive((bPvpStatusBattle||bPvpStatusendBattle)&&unionDataInfo!=null&&unionDataInfo.m_ucStatus==(byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Fighting);
        // && binds tighter than ||, so the battle button shows on the enemy side in the battle
        // phase when the point is either in Init status or has no data.
        uiInfo.m_Button_Battle.SetActive( bIsEnemy && bPvpStatusBattle&&unionDataInfo!=null&& unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init ||
                                                       bIsEnemy && bPvpStatusBattle && null == unionDataInfo);


        //基础显示信息
        bool bIsHasMember = (unionDataInfo == null|| (unionDataInfo != null && unionDataInfo.m_stDefTeamBase.m_uiAccountID==1));
        uiInfo.m_GameObject_Common.SetActive(bIsHasMember == false && !(null == unionDataInfo));
        uiInfo.m_GameObject_Common_ai.SetActive(bIsHasMember == true && !bPvpStatusDef);
        

        // Deleting a placed team is offered only during setDef, with rights, on a populated point.
        uiInfo.m_Button_DelTeam.gameObject.SetActive(bIsHasMember == false && unionDataInfo != null &&m_unionPvpFinalState.m_curPvpState == CUnionPvpFinalState.ProgressState.setDef && bAuthority);
        uiInfo.m_GameObject_Fd.SetActive(bIsEnemy && bPvpStatusDef == false && unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit != 0 && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init);
        // For a point with an assigned attacker, the team name becomes the formatted
        // "UnionFinalPVPCallOnName" text with the attacker's trimmed name. GetTeamMemberName gives
        // an empty string when the attacker is not in the member list.
        if (unionDataInfo != null && unionDataInfo.m_stAttTeamBase != null && unionDataInfo.m_uiAttAccountIDLimit != 0)
        {
            CData_AttributeName_Element elementName = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPCallOnName");
            if (elementName.GetError() == false)
            {
                uiInfo.m_Label_TeamName.text = string.Format(elementName.m_Name, CTools.Instance().GetStrTextTrim(GetTeamMemberName(unionDataInfo.m_uiAttAccountIDLimit)));
            }
        }

        // Shows either outside setDef on an assigned point, unless the viewer has rights during
        // prepare, or during battle on any point still in Init status.
        uiInfo.m_GameObject_InfoLogo.SetActive((!(bAuthority && bPvpStatusPrepare==true ) && (bPvpStatusDef == false && bBeAt == true && unionDataInfo!=null))|| (bPvpStatusBattle == true && unionDataInfo!=null&& unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init));
        // Attention marks a point assigned to the local player and Noatt a point assigned to
        // someone else; both show only while the point is in Init status.
        uiInfo.m_Sprite_Attention.gameObject.SetActive(bIsEnemy && bBeAt == true && unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit == UnitySystemConf.SystemData.uID && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init);
        uiInfo.m_Sprite_Noatt.gameObject.SetActive(bIsEnemy && bBeAt == true && unionDataInfo != null && unionDataInfo.m_uiAttAccountIDLimit != UnitySystemConf.SystemData.uID && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init);     

        //背景
        String spriteName = bIsEnemy ? "UnionFinalFlag01" : "UnionFinalFlag02";
        // The flag defaults to 01 for the enemy side and 02 for ours. In battle or endBattle, an
        // enemy Win or our Lost gives 02, and an enemy Lost or our Win gives 01.
        if ((bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null &&unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win)||
            (bIsEnemy == false && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost) )
        {
            spriteName = "UnionFinalFlag02";
        }
        else if ((bIsEnemy && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost))
        {
            spriteName = "UnionFinalFlag01";
        }
        else if ((bIsEnemy == false && (bPvpStatusBattle || bPvpStatusendBattle) && unionDataInfo != null && unionDataInfo.m_ucStatus == (byte)CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win))
        {
            spriteName = "UnionFinalFlag01";
        }
        uiInfo.m_Sprite_Point.spriteName = spriteName;

        //提示
        uiInfo.m_Label_Info0.gameObject.SetActive(bIsHasMember&& bPvpStatusDef);

        // A bare row: it looks for a direct child named heroParent under the row root and destroys
        // it, then returns, so the power, name and hero fields are left as they were.
        if (bIsHasMember)
        {
            Transform trans = uiInfo.transform.FindChild("heroParent");
            if (null != trans)
            {
                NGUITools.Destroy(trans);
            }
            return;
        }

        //信息
        uiInfo.m_Label_PowerNum.text = unionDataInfo.m_stDefTeamHero.m_uiPower.ToString();


        CData_AttributeName_Element attributeName1;
        String curTeam=string.Empty;
        // The client team ID is 0-based, so ID 0 looks up "UnionFinalPVPTeam1". The result is
        // appended to the player name with no separator, and it is empty when the key is missing.
        String teamIndex = "UnionFinalPVPTeam" + (unionDataInfo.m_stDefTeamHero.m_ucClientTeamID + 1);
        attributeName1 = CData_AttributeName.GetInstance().GetValue_ByIndex(teamIndex);
        if (attributeName1.GetError() == false)
        {
            curTeam = attributeName1.m_Name;
        }

        uiInfo.m_Label_PlayerName.text = CTools.Instance().GetStrTextTrim(unionDataInfo.m_stDefTeamBase.m_strName)+ curTeam;
        CreateUnionTeamHeros(uiInfo.m_GameObject_HeroPos, unionDataInfo.m_stDefTeamHero.m_astHero);
    }

    /// <summary>
    /// Linear search of the union member list; it returns the first match, or an empty string when
    /// the account is not a member.
    /// </summary>
    public String GetTeamMemberName(uint accountID)
    {
        foreach (CGroupPlayerDBData item in UnitySystemConf.SystemData.m_MemberList)
        {
            if (item.m_uiAccountID == accountID)
            {
                return item.m_szName;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Replaces the heroParent container under parentObj, then lays out at most five heads left to
    /// right. With a step of 110 the heads sit at x = 0, 110, 220, 330 and 440, and heroes past the
    /// fifth are ignored.
    /// </summary>
    public void CreateUnionTeamHeros(GameObject parentObj, UnitySystemConf.SystemData.HeroInfo_Simple[] heros)
    {
        Transform trans = parentObj.transform.FindChild("heroParent");
        if (null != trans)
        {
            NGUITools.Destroy(trans);
        }

        GameObject heroParent = new GameObject("heroParent");
        heroParent.transform.parent = parentObj.transform;
        heroParent.transform.localPosition = new Vector3(0, 0, 0);
        heroParent.transform.localScale = new Vector3(1, 1, 1);

        Vector3 parentPos = heroParent.transform.localPosition;
        int addX = 0;
        foreach (UnitySystemConf.SystemData.HeroInfo_Simple heroSimple in heros)
        {
            if (addX >= 5)
            {
                break;
            }
            GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, heroParent);
            obj.transform.localPosition = new Vector3(parentPos.x + addX * teamHeroX, parentPos.y);
            obj.transform.localScale = new Vector3(1, 1, 1);
            UIherohead head = obj.AddComponent<UIherohead>();
            head.SetHeroHeadEx_Simple(heroSimple);
            addX++;
        }
    }

    /// <summary>
    /// Instantiates one row under the point list, numbers it from 1 and stacks it downward at y =
    /// 190 − 110 × pos, so positions 0, 1 and 2 sit at 190, 80 and −30. It then wires the row's
    /// buttons and records them by position.
    /// </summary>
    public GameObject CreateUnionTeamInfo(int pos)
    {
        GameObject unionTeamInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalInfo, m_uiUnionPvpFinalMap.m_GameObject_PointList1);
        UI_UnionPvPFinalInfoUI uiInfo = unionTeamInfo.GetComponent<UI_UnionPvPFinalInfoUI>();

        // The list container and its clip offset are reset on every row, which returns the scroll
        // view to the top after a rebuild.
        m_uiUnionPvpFinalMap.m_GameObject_PointList1.transform.localPosition = Vector3.zero;
        m_uiUnionPvpFinalMap.m_GameObject_PointList1.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        uiInfo.m_Label_PointNum.text = (pos + 1).ToString();

        Vector3     parentPos = Vector3.zero;
        unionTeamInfo.transform.localPosition = new Vector3(parentPos.x, parentPos.y - teamInfoGapY * pos + 190);

        UIEventListener.Get(uiInfo.m_Button_DispatchTeam).onClick = OnDesignatedAttackClicked;
        UIEventListener.Get(uiInfo.m_Button_BackoutTeam).onClick = OnUnDesignatedAttackClicked;
        UIEventListener.Get(uiInfo.m_Button_DelTeam).onClick=OnDelTeamClicked;
        UIEventListener.Get(uiInfo.m_Button_Information).onClick = OnShowDetailInfomationButtonClicked;
        UIEventListener.Get(uiInfo.m_Button_Battle).onClick = OnStartBattleButtonClicked;

        // An existing key is never overwritten, so DeActive must clear these maps before rows are
        // rebuilt.
        if (m_dicDispatchTeamButton.ContainsKey(pos) == false)
        {
            m_dicDispatchTeamButton.Add(pos, uiInfo.m_Button_DispatchTeam);
        }

        if (m_dicBackoutTeamButton.ContainsKey(pos) == false)
        {
            m_dicBackoutTeamButton.Add(pos, uiInfo.m_Button_BackoutTeam);
        }

        if(m_dicStartBattleButton.ContainsKey(pos)==false)
        {
            m_dicStartBattleButton.Add(pos, uiInfo.m_Button_Battle);
        }
        if(m_dicDelTeamButton.ContainsKey(pos)==false)
        {
            m_dicDelTeamButton.Add(pos, uiInfo.m_Button_DelTeam);
        }
        if (!m_dicShowDetailInformationButton.ContainsKey(pos))
        {
            m_dicShowDetailInformationButton.Add(pos, uiInfo.m_Button_Information);
        }
        return unionTeamInfo;
    }

    /// <summary>
    /// Maps the clicked button to its position. If another account is already assigned to that
    /// enemy point, it shows the AlreadyDesignate tip with the button attached so that confirming
    /// repeats the steps below. Otherwise it sets up hero selection and requests the used heroes.
    /// </summary>
    public void OnStartBattleButtonClicked(GameObject go)
    {
        int StartBattlePos = -1;
        foreach (KeyValuePair<int, GameObject> kv in m_dicStartBattleButton)
        {
            if (kv.Value == go)
            {
                StartBattlePos = kv.Key;
            }
        }
        if (StartBattlePos == -1)
        {
            return;
        }

        int curAreaType = (int)m_unionPvpFinalState.m_curAreaType;
        bool bDsignated = IsDesignatedAndNotShowTip(curAreaType, StartBattlePos);

        if (bDsignated == false)
        {
            SetTip(true, TipShow.AlreadyDesignate, go);
            return;
        }

        CSelHeroMorePvP  selMorePvPFrame = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
        selMorePvPFrame.m_unionPvpFinalAreaIndex = (int)m_unionPvpFinalState.m_curAreaType;
        selMorePvPFrame.m_unionPvpFinalPosIndex = StartBattlePos;
        SendMsgGetUsedHero();
    }

    /// <summary>
    /// The enemy power limit for the area, where a stored 0 means unset and falls back to
    /// GetDefaultPowerLimit.
    /// </summary>
    public uint GetUnderPowerLimit(int areaIndex)
    {
        uint powerLimit = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[areaIndex].m_uiPowerLimit;

        if (powerLimit == 0)
        {
            return GetDefaultPowerLimit();
        }

        return powerLimit;
    }

    /// <summary>
    /// The local player's power from the union member list, or 0 when the player is not found
    /// there.
    /// </summary>
    public uint GetPowerInUnion()
    {
        foreach (CGroupPlayerDBData item in UnitySystemConf.SystemData.m_MemberList)
        {
            if (item.m_uiAccountID == UnitySystemConf.SystemData.uID)
            {
                return item.m_uiPower;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns false only when the enemy point holds another account's assignment. An empty slot,
    /// no assignment or the local player's own assignment all return true. The slot is indexed by
    /// array position, not by m_ucPosIndex.
    /// </summary>
    public bool IsDesignatedAndNotShowTip(int areaIndex, int pos)
    {
        if(CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[areaIndex].m_astPosData[pos]==null)
        {
            return true;
        }
        uint  accountID = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[areaIndex].m_astPosData[pos].m_uiAttAccountIDLimit;
        if (accountID == 0)
        {
            return true;
        }

        if (accountID != 0 && accountID == UnitySystemConf.SystemData.uID)
        {
            return true;
        }

        return false;
    }

    public void SendMsgGetUsedHero()
    {
        CSMsgReqFinalUsedHero usedHeroMsg = new CSMsgReqFinalUsedHero();
        object[] arg = { usedHeroMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_USEDHERO, arg);
    }

    /// <summary>
    /// Completes the start-battle flow: it marks the PvP action as a union final attack, hands the
    /// already-used hero IDs to the selection panel, and opens that panel. The area and position
    /// were set on the panel before the request was sent.
    /// </summary>
    public void ReceiveMsgUsedHero(Packet pack)
    {
        CCSMsgResponseFinalUsedHero finalUsedHero = (CCSMsgResponseFinalUsedHero)PackUtil.Unpack(typeof(CCSMsgResponseFinalUsedHero), pack);
        CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.UnionPvpFinalAtt;
        CSelHeroMorePvP   selMorePvPFrame = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
        selMorePvPFrame.m_unionFinalUsedHero = new List<byte>(finalUsedHero.m_auHeroID);
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Selects the position of the clicked back-out button and sends a dispatch-role request with
    /// account 0. The reply writes that 0 into the point, which clears bBeAt on the next redraw.
    /// </summary>
    public void OnUnDesignatedAttackClicked(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> kv in m_dicBackoutTeamButton)
        {
            if (kv.Value == go)
            {
                curSelDesignatedAttactIndex = kv.Key;
                SendReqFinalDisRole(0);
            }
        }
    }

    public void OnShowDetailInfomationButtonClicked(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> kv in m_dicShowDetailInformationButton)
        {
            if (kv.Value == go)
            {
                bool bIsEnemy = m_unionPvpFinalState.m_curCampFlag == CUnionPvpFinalState.CampType.enemy;
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, SetupDetailInfo(kv.Key,bIsEnemy), true, eUIPrioType.Prio_Default);
            }
        }
    }

    /// <summary>
    /// Copies a point's defending team into a detail record. Slots are indexed by array position;
    /// heroes are keyed by hero ID, and only the first hero with a given ID is kept. Grade, guild,
    /// value and hero ID are set to 0.
    /// </summary>
    public PoolHeroDataDB_Simple SetupDetailInfo(int pos, bool bIsEnemy)
    {
        PoolHeroDataDB_Simple detailInfo = new PoolHeroDataDB_Simple();
        int curAreaType = (int)m_unionPvpFinalState.m_curAreaType;
        CUnionPvpFinalData.CFinalPosData unionPvpData = new CUnionPvpFinalData.CFinalPosData();
        UnitySystemConf.SystemData.HeroInfo_Simple[] heroInfo = new UnitySystemConf.SystemData.HeroInfo_Simple[18];
        if (bIsEnemy == true)
        {
            unionPvpData = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos];
            heroInfo = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos].m_stDefTeamHero.m_astHero;
        }
        else
        {
            unionPvpData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos];
            heroInfo = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.m_astPosInfo[curAreaType].m_astPosData[pos].m_stDefTeamHero.m_astHero;
        }

        for (int i = 0; i < heroInfo.Length; i++)
        {
            if (!detailInfo.m_heroInfos.ContainsKey(heroInfo[i].m_heroID))
            {
                detailInfo.m_heroInfos.Add(heroInfo[i].m_heroID, heroInfo[i]);
            }
        }

        detailInfo.m_uiAccountID = unionPvpData.m_stDefTeamBase.m_uiAccountID;
        detailInfo.m_szSrcName = unionPvpData.m_stDefTeamBase.m_strName;
        detailInfo.m_ucHeadID = unionPvpData.m_stDefTeamBase.m_ucHeadID;
        detailInfo.m_ucFrameID = unionPvpData.m_stDefTeamBase.m_ucFrameID;
        detailInfo.m_ucGrade = 0;
        detailInfo.m_ucLevel = unionPvpData.m_stDefTeamBase.m_ucLevel;
        detailInfo.m_ucCommandLv = unionPvpData.m_stDefTeamBase.m_ucCommandLv;
        detailInfo.m_uiPower = unionPvpData.m_stDefTeamHero.m_uiPower;
        detailInfo.m_ucPetID = unionPvpData.m_stDefTeamHero.m_ucPetID;
        detailInfo.m_ucPetLv = unionPvpData.m_stDefTeamHero.m_ucPetLv;
        detailInfo.m_ucVIPLv = unionPvpData.m_stDefTeamBase.m_ucVipLv;
        detailInfo.m_ucGunID = unionPvpData.m_stDefTeamHero.m_ucGunID;
        detailInfo.m_ucGunLv = unionPvpData.m_stDefTeamHero.m_ucGunLv;
        detailInfo.m_ucGunLv = unionPvpData.m_stDefTeamHero.m_ucGunLv;
        detailInfo.m_uiGuildID = 0;
        detailInfo.m_uiVal = 0;
        detailInfo.m_uiGroupID = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_uiGroupID;
        detailInfo.m_strGroupName = CUnionPvpFinalData.Instance().m_FinalOppoGroup.m_szOppoGroupName;
        detailInfo.m_ucHeroID = 0;
        return detailInfo;
    }

    /// <summary>
    /// Remembers the chosen position for a later SendReqFinalDisRole and opens the player list. If
    /// no button matches, the previously selected index stays and the list still opens.
    /// </summary>
    public void OnDesignatedAttackClicked(GameObject go)
    {
        foreach (KeyValuePair<int, GameObject> kv in m_dicDispatchTeamButton)
        {
            if (kv.Value == go)
            {
                curSelDesignatedAttactIndex = kv.Key;
                break;
            }
        }
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALPLAYERLIST, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Sends -1 when the button is not found, and SendDelTeamInfo ignores that value.
    /// </summary>
    public void OnDelTeamClicked(GameObject go)
    {
        int index = -1;
        foreach (KeyValuePair<int, GameObject> kv in m_dicDelTeamButton)
        {
            if (kv.Value == go)
            {
                index = kv.Key;
                break;
            }
        }
        SendDelTeamInfo(index);
    }

    /// <summary>
    /// Slot indices of our side's empty (null) points in the area, in ascending order; the Contains
    /// check keeps each index at most once.
    /// </summary>
    public List<int> GetEmptyUnionTeamPlace(int area)
    {
        List<int> Index = new List<int>();
        int i = -1;
        CUnionPvpFinalData.CGroupFinalPos posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        foreach (CUnionPvpFinalData.CFinalPosData data in posData.m_astPosInfo[area].m_astPosData)
        {
            i++;
            if (data == null&&!Index.Contains(i))
            {
                Index.Add(i);
            }
        }
        return Index;
    }

    /// <summary>
    /// Counts occupied slots and subtracts them from the configured point count, so 10 points with
    /// 3 occupied gives 7. If the config lookup for the current area fails, the occupied count is
    /// returned unchanged.
    /// </summary>
    public int GetAllEmptyUnionTeamPlaceNum(int area)
    {
        int totalnum = 0;
        CUnionPvpFinalData.CGroupFinalPos posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        foreach (CUnionPvpFinalData.CFinalPosData data in posData.m_astPosInfo[area].m_astPosData)
        {
            if (data != null)
            {
                totalnum ++;
            }
        }
        CData_UnionFinalMatchMain_Element element = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)m_unionPvpFinalState.m_curAreaType);
        if (element.GetError()==false)
        {
            totalnum=element.m_PointNum - totalnum;
        }
        return totalnum;
    }

    /// <summary>
    /// Rejects a missing slot (-1), account 0 or team -1, then sends one dispatch request. The
    /// area, slot and team are narrowed to byte.
    /// </summary>
    public void SendAddTeamInfo( uint uicurSendAccountID , int teamID,int emptyPos)
    {
        if (emptyPos == -1)
        {
            return;
        }

        if (uicurSendAccountID==0 || teamID == -1)
        {
            return;
        }

        CSMsgReqFinalDispTeam msgFinalDispTeam = new CSMsgReqFinalDispTeam();
        msgFinalDispTeam.m_ucAreaIndex =(byte)(int) m_unionPvpFinalState.m_curAreaType;
        msgFinalDispTeam.m_ucPosIndex =(byte) emptyPos;
        msgFinalDispTeam.m_ucTeamID =(byte) teamID;
        msgFinalDispTeam.m_uiAccountID = uicurSendAccountID;
        object[] arg = { msgFinalDispTeam };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, arg);
    }

    /// <summary>
    /// Reads the team ID and account of the defender placed at this slot from our cached positions,
    /// and sends nothing when either is unset (-1 or 0).
    /// </summary>
    public void SendDelTeamInfo(int index)
    {
        if (index==-1)
        {
            return;
        }
        byte area = (byte)(int)m_unionPvpFinalState.m_curAreaType;
        int TeamID = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.GetDefTeamID(area,index);
        uint AccountID = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.GetDefAccountID(area, index);
        if (TeamID == -1 || AccountID== 0)
        {
            return;
        }
        CSMsgReqFinalCancelTeam msgCancelTeam = new CSMsgReqFinalCancelTeam();
        msgCancelTeam.m_ucAreaIndex = area;
        msgCancelTeam.m_ucPosIndex = (byte)index;
        msgCancelTeam.m_ucTeamID = (byte)TeamID;
        msgCancelTeam.m_uiAccountID = AccountID;
        object[] arg = { msgCancelTeam };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_CANCELTEAM, arg);
    }

    /// <summary>
    /// Redraws the panel header: map name and art, point count, placed-team count, power
    /// requirement, phase-specific sections, tallies and the management buttons.
    /// </summary>
    public void RefreshPvpFinalMap()
    {
        int curAreaType = (int)m_unionPvpFinalState.m_curAreaType;
        CData_UnionFinalMatchMain_Element element = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(curAreaType);
        if (element.GetError())
        {
            return;
        }

        bool bIsMyPos = CUnionPvpFinalState.Instance().m_curPosFlag == CUnionPvpFinalState.PosType.pos;
        bool bIsMyCamp= CUnionPvpFinalState.Instance().m_curCampFlag== CUnionPvpFinalState.CampType.my;
        string curmapName = string.Empty;
        string curAreaPic = string.Empty;
        // The first name and picture are used when the position flag is pos on our side, or any
        // other flag on the enemy side; the second set is used in the two mixed cases.
        if (bIsMyPos && bIsMyCamp || (!bIsMyPos) && (!bIsMyCamp))
        {
            curmapName = element.m_AreaName1;
            curAreaPic = element.m_AreaPic1;
        }
        else
        {
            curmapName = element.m_AreaName2;
            curAreaPic = element.m_AreaPic2;
        }
        m_uiUnionPvpFinalMap.m_Label_MapName.text = curmapName;
        m_uiUnionPvpFinalMap.m_Sprite_AreaBG.spriteName = curAreaPic;

        bool bIsEnemy = m_unionPvpFinalState.m_curCampFlag == CUnionPvpFinalState.CampType.enemy;
        CUnionPvpFinalData.CGroupFinalPos posData = new CUnionPvpFinalData.CGroupFinalPos();
        if (bIsEnemy == true)
        {
            posData = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        }
        else
        {
            posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        }

        m_uiUnionPvpFinalMap.m_Label_MapDecNum0.text = element.m_PointNum.ToString();
        m_uiUnionPvpFinalMap.m_Label_MapAddNum.text = GetDistinctionWithTeam(bIsEnemy, curAreaType).ToString();

        String strMapInfo = null;
        if (bIsEnemy == false)
        {
            CData_AttributeName_Element strMapInfoElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPPointInfoMy");
            if (strMapInfoElement.GetError() == false)
            {
                strMapInfo = strMapInfoElement.m_Name;
            }
        }
        else
        {
            CData_AttributeName_Element strMapInfoElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionFinalPVPPointInfoTarget");
            if (strMapInfoElement.GetError() == false)
            {
                strMapInfo = strMapInfoElement.m_Name;
            }
        }
        if (strMapInfo != null)
        {
            m_uiUnionPvpFinalMap.m_Label_MapDec1.text = string.Format(strMapInfo, element.m_PointValue);
        }
        m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text = posData.m_astPosInfo[curAreaType].m_uiPowerLimit.ToString();

        // Outside setDef, an unset (0) limit is shown as the derived default: half of the smallest
        // enemy defence power.
        if (posData.m_astPosInfo[curAreaType].m_uiPowerLimit == 0 && bPvpStatusDef == false)
        {
            m_uiUnionPvpFinalMap.m_Label_MapNeedPowerNum.text = GetDefaultPowerLimit().ToString();

        }

        //对战相关
        m_uiUnionPvpFinalMap.m_GameObject_UnionHostile.SetActive(bPvpStatusPrepare);
        // These visibilities are set again further down, and those later lines decide the final
        // state.
        m_uiUnionPvpFinalMap.m_Button_AddTeam.SetActive( bPvpStatusDef);
        m_uiUnionPvpFinalMap.m_Button_OneAddTeam.SetActive(bPvpStatusDef);

        m_uiUnionPvpFinalMap.m_Sprite_bg_my.gameObject.SetActive(!bIsEnemy);
        m_uiUnionPvpFinalMap.m_Sprite_bg_target.gameObject.SetActive(bIsEnemy);
        // Overrides the prepare-only value set above: the section shows on the enemy side in any
        // phase except setDef and endBattle.
        m_uiUnionPvpFinalMap.m_GameObject_UnionHostile.SetActive(bIsEnemy && bPvpStatusDef == false && bPvpStatusendBattle == false);
        m_uiUnionPvpFinalMap.m_GameObject_Dec1.SetActive(bPvpStatusDef);

        m_uiUnionPvpFinalMap.m_GameObject_Dec2.SetActive(bIsEnemy && bPvpStatusDef == false);

        bool   bAuthority = UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 10 || UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == 5;
        m_uiUnionPvpFinalMap.m_Button_InputPower.gameObject.SetActive(bAuthority);
        //信息
        if (bPvpStatusDef == false)
        {
            m_uiUnionPvpFinalMap.m_Label_AttDecNum0.text= GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win, true).ToString();
            m_uiUnionPvpFinalMap.m_Label_AttDecNum1.text = (GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init, true) + GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Fighting, true)).ToString();
            m_uiUnionPvpFinalMap.m_Label_AttDecNum2.text= GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost, true).ToString();
        }

        m_uiUnionPvpFinalMap.m_Label_MyInfoDecNum0.text = GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Win, false).ToString();
        m_uiUnionPvpFinalMap.m_Label_MyInfoDecNum1.text = (GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init, false) + GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Fighting, false)).ToString();
        m_uiUnionPvpFinalMap.m_Label_MyInfoDecNum2.text = GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus.eFPS_Lost, false).ToString();
        m_uiUnionPvpFinalMap.m_GameObject_Dec2MyInfo.SetActive( bIsEnemy == false && bPvpStatusDef == false);


        //按钮
        m_uiUnionPvpFinalMap.m_Button_AddTeam.SetActive(bAuthority && !(bPvpStatusPrepare || bPvpStatusBattle || bPvpStatusendBattle));
        m_uiUnionPvpFinalMap.m_Button_OneAddTeam.SetActive(bAuthority && !(bPvpStatusPrepare || bPvpStatusBattle || bPvpStatusendBattle));
        m_uiUnionPvpFinalMap.m_Button_InputPower.SetActive(bAuthority && !(Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).BeFirstDef() ||bPvpStatusDef|| bPvpStatusendBattle));
    }

    /// <summary>
    /// Counts points in area curStep whose defending account is non-zero, so 3 filled slots out of
    /// 10 gives 3.
    /// </summary>
    public int GetDistinctionWithTeam(bool bIsEnemy, int curStep)
    {
        int distinction = 0;

        CUnionPvpFinalData.CGroupFinalPos posData = new CUnionPvpFinalData.CGroupFinalPos();
        if (bIsEnemy == true)
        {
            posData = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        }
        else
        {
            posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        }

        foreach (CUnionPvpFinalData.CFinalPosData data in posData.m_astPosInfo[curStep].m_astPosData)
        {
            if (data != null && data.m_stDefTeamBase != null && data.m_stDefTeamBase.m_uiAccountID != 0)
            {
                distinction++;
            }
        }
        return distinction;
    }

    /// <summary>
    /// Assigns each selected team to the next free slot in ascending order, going through the
    /// accounts in dictionary enumeration order, and stops sending once the slots run out. For
    /// example, free slots [2, 5] and {A: [0, 1], B: [2]} send A/0 to 2 and A/1 to 5, and B/2 is
    /// dropped.
    /// </summary>
    public void GetSelectedTeam(Dictionary<uint, List<int>> selectedTeam)
    {
        List<int> emptyPlace = GetEmptyUnionTeamPlace((int)m_unionPvpFinalState.m_curAreaType);
        
        foreach (KeyValuePair<uint, List<int>> kv in selectedTeam)
        {
            foreach (int teamID in kv.Value)
            {
                if (emptyPlace.Count <= 0)
                {
                    break;
                }
                SendAddTeamInfo(kv.Key, teamID, emptyPlace[0]);
                emptyPlace.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Applies the confirmed placement to our cached positions before any redraw, so the redraws
    /// read the new team. The map is redrawn only while it is open, but the main panel is refreshed
    /// every time.
    /// </summary>
    public void OnUnionPvpFinalDispTeamReceived(CSMsgResFinalDispTeam resFinalDispTeam)
    {
        CUnionPvpFinalData.enumChangeTeamType type = CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Add;
        CUnionPvpFinalData.CGroupFinalPos posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        posData.ChangeTeamHero(resFinalDispTeam.m_ucAreaIndex, resFinalDispTeam.m_ucPosIndex, resFinalDispTeam.m_uiAccountID, resFinalDispTeam.m_ucTeamID, type);

        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            RefreshUnionTeam();
            RefreshPvpFinalMap();
            RefreshAllMapInfo();
        }
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).RefreshPosInfo();
    }

    /// <summary>
    /// Mirror of the dispatch reply, using the cancel change type so the cached slot is vacated
    /// before the redraw.
    /// </summary>
    public void OnUnionPvpFinalCancelTeamReceived(CSMsgResFinalCancelTeam resFinalCancelTeam)
    {
        CUnionPvpFinalData.enumChangeTeamType type = CUnionPvpFinalData.enumChangeTeamType.eChangeTeam_Cancel;
        CUnionPvpFinalData.CGroupFinalPos posData = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos;
        posData.ChangeTeamHero(resFinalCancelTeam.m_ucAreaIndex, resFinalCancelTeam.m_ucPosIndex, resFinalCancelTeam.m_uiAccountID, resFinalCancelTeam.m_ucTeamID, type);

        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            RefreshUnionTeam();
            RefreshPvpFinalMap();
            RefreshAllMapInfo();
        }
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).RefreshPosInfo();
    }

    /// <summary>
    /// Refreshes the main panel only while it is active.
    /// </summary>
    void RefreshAllMapInfo()
    {
        CUnionPvpFinal mainFrame = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        if (mainFrame.Actived)
        {
            mainFrame.RefreshPosInfo();
        }
    }

    /// <summary>
    /// Sends an assignment of accountID to the selected enemy point of the current area, where
    /// account 0 removes the assignment. Nothing is sent while no point is selected.
    /// </summary>
    public void SendReqFinalDisRole(uint accountID)
    {
        if (curSelDesignatedAttactIndex == -1)
        {
            return;
        }

        CSMsgReqFinalDispRole reqFinalDisRole = new CSMsgReqFinalDispRole();
        reqFinalDisRole.m_ucAreaIndex = (byte)(int)m_unionPvpFinalState.m_curAreaType;
        reqFinalDisRole.m_ucPosIndex = (byte)curSelDesignatedAttactIndex;
        reqFinalDisRole.m_uiDispAccountID = accountID;
        object[] arg = { reqFinalDisRole };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPROLE, arg);
    }

    /// <summary>
    /// Writes the assigned attacker and our own group ID into the enemy point named by the reply,
    /// then redraws the rows if the map is open.
    /// </summary>
    public void OnResFinalDisRoleReceived(CSMsgResFinalDispRole resFinalDisRole)
    {
        CUnionPvpFinalData.CGroupFinalTeam pvpTeamList = CUnionPvpFinalData.Instance().m_myPVPTeamList;
        CUnionPvpFinalData.CGroupFinalPos posData = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;
        CUnionPvpFinalData.CFinalPosData data = posData.m_astPosInfo[resFinalDisRole.m_ucAreaIndex].m_astPosData[resFinalDisRole.m_ucPosIndex];

        if (data == null)
        {
            data = new CUnionPvpFinalData.CFinalPosData();
        }

        data.m_uiAttAccountIDLimit = resFinalDisRole.m_uiDispAccountID;
        data.m_uiAttGroupID = pvpTeamList.m_uiGroupID;
        
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            RefreshUnionTeam();
        }
    }

    /// <summary>
    /// Counts points of the current area with the given status on one side, checking each
    /// configured index. Outside setDef, missing points also count as Init: with 5 points where
    /// only points 0 (Win) and 1 (Init) exist, the Init count is 1 + 3 = 4.
    /// </summary>
    public int GetSpecPosNum(CUnionPvpFinalData.enumFinalPosStatus posStatus,bool bEnemy)
    {
        int unionTeamCout = 0;
        CData_UnionFinalMatchMain_Element element = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType((int)m_unionPvpFinalState.m_curAreaType);
        if (element.GetError())
        {
            return 0;
        }
        for (int i = 0; i < element.m_PointNum; i++)
        {
            CUnionPvpFinalData.CFinalPosData unionData = GetUnionAtSepcIndexAndPos(i,bEnemy);
            if (unionData != null && unionData.m_ucStatus == (byte)posStatus)
            {
                unionTeamCout++;
            }
            if (unionData == null&& bPvpStatusDef==false&&posStatus== CUnionPvpFinalData.enumFinalPosStatus.eFPS_Init)
            {
                unionTeamCout++;
            }
        }
        return unionTeamCout;
    }

    /// <summary>
    /// Collects the distinct defence powers of the enemy points in the current area, sorts them
    /// ascending with a bubble sort, and returns half of the smallest using integer division. For
    /// example, powers 800, 501 and 501 give [501, 800], so the result is 250. The result is 0 when
    /// there is no enemy data or no points.
    /// </summary>
    public uint GetDefaultPowerLimit()
    {
        List<uint> listPower = new List<uint>();
        CUnionPvpFinalData.CGroupFinalPos   posInfo = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos;

        if (posInfo == null)
        {
            return 0;
        }
        int curAreaType = (int)m_unionPvpFinalState.m_curAreaType;
        foreach (CUnionPvpFinalData.CFinalPosData item in posInfo.m_astPosInfo[curAreaType].m_astPosData)
        {
            if (item != null && !listPower.Contains(item.m_stDefTeamHero.m_uiPower))
            {
                listPower.Add(item.m_stDefTeamHero.m_uiPower);
            }
        }

        if (listPower.Count == 0)
        {
            return 0;
        }

        for (int i = 0; i < listPower.Count - 1; i++)
        {
            for (int j = 0; j < listPower.Count - i - 1; j++)
            {
                if (listPower[j] > listPower[j + 1])
                {
                    uint temp = listPower[j];
                    listPower[j] = listPower[j + 1];
                    listPower[j + 1] = temp;
                }
            }

        }
        return listPower[0] / 2;
    }
}
