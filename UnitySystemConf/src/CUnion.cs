/*
 * Shows a paged list of unions the player can apply to join, plus a one-result search view, and
 * sends the related requests to the server. Server replies come in through UpdateUnionData and
 * SearchUnionList, which build item rows from the shared prefab pool. Each row's id is tracked in
 * dictionaries so button clicks can be mapped back to a union id. The pages already received are
 * kept in m_PageList so paging back does not ask the server again. DeActive resets all of this
 * state, and InitViewData rewires the buttons each time the panel activates.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/*
 * @info : 帮派列表界面
 */

internal class CUnion : UIBasePanel
{
    public enum UNION_POSITION 
    {
        UP_Member   = 0,
        UP_Deputy   = 5,
        UP_Legatus  = 10,
    }

    /// <summary>
    /// Values are compared against the byte GroupSimpleInfo.m_ucRelation in SetUnionListItem.
    /// </summary>
    private enum UnionMemRelation
    {
        UMR_NoRelation = 0,
        UMR_JoinApply  = 1,
        UMR_Member     = 2,
    }
    public static int MaxDeputyNum = 2;

    /// <summary>
    /// Looked up with GetComponent on every access. It is null whenever FrameObj is missing, which
    /// is why most methods test it before touching widgets.
    /// </summary>
    public UI_UnionUI UnionInfo
    {
        get
        {
            return FrameObj ? FrameObj.GetComponent<UI_UnionUI>() : null;
        }
    }
    public CUnion(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        // The panel is flagged for history and as full screen, which are both handled by the base
        // class.
        bHistory = true;
        bFullScreenUI = true;
    }

    public bool isSearch = false;
    public int applyNum = 10;
    
    public List<GroupSimpleInfo> m_UnionGroupInfo = new List<GroupSimpleInfo> ();
    /// <summary>
    /// Maps a union id to its list row, so Clear can destroy every row before a page is redrawn.
    /// </summary>
    public Dictionary<uint, GameObject> m_UnionList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Pages already received from the server, keyed by page number. An empty list stored for a
    /// page marks the end of the list for OnNextPage.
    /// </summary>
    private Dictionary<byte, List<GroupSimpleInfo>> m_PageList = new Dictionary<byte, List<GroupSimpleInfo>>();
    /// <summary>
    /// Maps a union id to the Apply button inside its row. GetUnionIdByApply searches it in reverse
    /// to find which union was clicked.
    /// </summary>
    private Dictionary<uint, GameObject> m_ApplyBtnList = new Dictionary<uint, GameObject>();
    public Dictionary<uint, GameObject> m_searchDic = new Dictionary<uint, GameObject>();
    public Dictionary<uint, GameObject> m_searchList = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Unions with a pending application. Its count is checked against applyNum before a new join
    /// request is sent.
    /// </summary>
    private Dictionary<uint, GameObject> m_ApplyingList = new Dictionary<uint, GameObject>();

    /// <summary>
    /// Starting position of the scroll list, captured in InitViewData so Clear can scroll back to
    /// the top.
    /// </summary>
    private Vector3 origPos = Vector3.zero;

    private byte pageNum = 0;
    private bool isBtnWorking = false;
    /// <summary>
    /// Seconds left on the search cooldown. Update counts it down and resets it to 10 when it
    /// expires.
    /// </summary>
    private float timeSpan = 10f;

    public string searchTxt = string.Empty;
    public string searchTxtTM = string.Empty;

    private bool bInitScreenAdapt = false;
    private Vector3 m_TopBGVec3;

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitViewData();
    }

    public override void SetScreenAdapt()
    {
        // Nothing to place until the prefab exists. When the screen adapter uses camera FOV
        // instead of full screen, the title keeps its prefab position.
        if (UnionInfo == null)
        {
            return;
        }
        if (!GUIRoot.Instance.GetScreenAdapt().m_bUseFullScreen && GUIRoot.Instance.GetScreenAdapt().m_bUseCameraFov)
        {
            return;
        }
        //设置部分界面的缩放标记
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            // The original position is cached once so that the offset is applied to a fixed base
            // and never builds up. For example, a base y of 300 with a delta of 20 gives 320 on
            // every call, not 340 on the second call.
            m_TopBGVec3 = UnionInfo.m_TopTitle.transform.localPosition;
        }
        float x = m_TopBGVec3.x;
        float y = m_TopBGVec3.y + GUIRoot.Instance.GetScreenAdapt().m_fAdaptDeltaY;
        float z = m_TopBGVec3.z;
        UnionInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    protected override void InitView()
    {
        base.InitView();
        SetScreenAdapt();
    }
    public override void DeActive()
    {
        base.DeActive();
        // Resets to page 0 and drops the cached pages, the search rows and the pending
        // applications, so the next activation starts fresh.
        pageNum = 0;
        Clear();
        m_PageList.Clear();
        isBtnWorking = false;
        isSearch = false;
        ClearSearchInfo();

        if(UnionInfo != null)
            UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = string.Empty;

        m_ApplyingList.Clear();
    }

    private void Clear()
    {
        foreach (KeyValuePair<uint, GameObject> add in m_UnionList)
        {
            if (add.Value != null)
                GameObject.Destroy(add.Value);
        }
        m_UnionList.Clear();
        m_ApplyBtnList.Clear();

        if (UnionInfo != null)
        {
            // Resets both the transform and the UIPanel clip offset. A new page then shows from
            // its first row, not from where the previous one was scrolled.
            UnionInfo.m_UnionList.transform.localPosition = origPos;
            UnionInfo.m_UnionList.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        }
    }

    public void InitViewData()
    {
        searchTxt = GetAttributeName("Search");
        searchTxtTM = GetAttributeName("SearchCD");
        // The limit on pending applications comes from the parameter table. An empty value from
        // GetParameterConfig would make int.Parse throw here.
        applyNum = int.Parse(GetParameterConfig("UnionJoinApplyNum"));

        if (UnionInfo != null)
        {
            origPos = UnionInfo.m_UnionList.transform.localPosition;

            UnionInfo.m_Button_SearchUnion.GetComponent<BoxCollider>().enabled = true;
            UnionInfo.m_Label_SearchUnion.text = searchTxt;

            UnionInfo.m_SearchUnionList.SetActive(false);
            UnionInfo.m_GameObject_UnionList.SetActive(true);
            UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(false);

            UIEventListener.Get(UnionInfo.m_CloseButton).onClick = ReturnToMaincity;
            UIEventListener.Get(UnionInfo.m_Button_CreateUnion).onClick = CreateUnion;
            UIEventListener.Get(UnionInfo.m_Button_SearchUnion).onClick = SearchUnion;
            UIEventListener.Get(UnionInfo.m_Button_BackPage).onClick = OnBackPage;
            UIEventListener.Get(UnionInfo.m_Button_NextPage).onClick = OnNextPage;
            UIEventListener.Get(UnionInfo.m_Button_SuccessConfirm).onClick = OnApplySuccess;

            // When the player already has a union, this list panel closes itself and the union
            // build frame opens instead.
            if (UnitySystemConf.SystemData.m_UnionInfo != null)
            {
                DeActive();
                Mgr.UI.Active(FrameID.FRAME_UNIONBUILD, null, true, eUIPrioType.Prio_Default);
            }
            else
            {
                // Redraws the cached first page if one is still held. Otherwise the list stays
                // empty until data arrives.
                if(m_PageList.Count > 0)
                    SetUniondata(m_PageList[0]);
            }
        }
    }

    private string GetAttributeName(string ss)
    {
        // Returns the configured name text for the key, or an empty string when the table lookup
        // reports an error.
        CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex(ss);
        if (!element.GetError())
            return element.m_Name;
        return string.Empty;
    }

    private string GetParameterConfig(string ss)
    {
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex(ss);
        if (!element.GetError())
            return element.m_Value;

        return string.Empty;
    }

    public void UpdateUnionData(List<GroupSimpleInfo> groupList, byte page)
    {
        // The page number is set before the empty check. An empty reply therefore still moves the
        // current page and is cached as empty, which stops further paging forward.
        pageNum = page;
        if (!m_PageList.ContainsKey(page))
            m_PageList.Add(page, groupList);
        else
            m_PageList[page] = groupList;

        if (groupList.Count == 0)
            return;
         
        if (UnionInfo == null)
            return;

        SetUniondata(groupList);
    }

    public void SetUniondata(List<GroupSimpleInfo> groupList)
    {
        // Destroys the old rows first, so the ids added below do not collide in the dictionaries.
        Clear();
        for (int i = 0; i < groupList.Count; i++)
        {
            GroupSimpleInfo info = groupList[i];
            GameObject infoItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionInfo, null);
            infoItem.SetActive(true);
            infoItem.transform.parent = UnionInfo.m_UnionList.transform;
            // Rows are stacked downward 106 units apart from y = 183. For example, i = 0 gives
            // 183, i = 1 gives 77 and i = 2 gives -29.
            infoItem.transform.localPosition = new Vector3(0, 183 - (i*106), 0);
            infoItem.transform.localScale = Vector3.one;
            UI_UnionInfoUI infoItemUI = infoItem.GetComponent<UI_UnionInfoUI>();
            SetUnionListItem(info, infoItemUI);
            UIEventListener.Get(infoItemUI.m_Button_Apply).onClick = ApplyJoin;
            m_ApplyBtnList.Add(info.m_usID, infoItemUI.m_Button_Apply);
            m_UnionList.Add(info.m_usID, infoItem);
        }
    }

    public void SetUnionListItem(GroupSimpleInfo simpleInfo, UI_UnionInfoUI itemInfo)
    {
        // A pending application shows the Applying label. No relation shows either Full, when
        // members equal the maximum, or the Apply button. Any other relation value matches neither
        // branch and leaves these three widgets as they were.
        if (simpleInfo.m_ucRelation == (byte)UnionMemRelation.UMR_JoinApply)
        {
            if(!m_ApplyingList.ContainsKey(simpleInfo.m_usID))
                m_ApplyingList.Add(simpleInfo.m_usID, itemInfo.gameObject);

            itemInfo.m_Label_Applying.gameObject.SetActive(true);
            itemInfo.m_Button_Apply.gameObject.SetActive(false);
            itemInfo.m_Label_Full.gameObject.SetActive(false);
        }
        else if (simpleInfo.m_ucRelation == (byte)UnionMemRelation.UMR_NoRelation)
        {
            if (simpleInfo.m_usMemNum == simpleInfo.m_usMaxMemNum)
            {
                itemInfo.m_Label_Full.gameObject.SetActive(true);
                itemInfo.m_Label_Applying.gameObject.SetActive(false);
                itemInfo.m_Button_Apply.gameObject.SetActive(false);
            }
            else
            {
                itemInfo.m_Label_Full.gameObject.SetActive(false);
                itemInfo.m_Label_Applying.gameObject.SetActive(false);
                itemInfo.m_Button_Apply.gameObject.SetActive(true);
            }
        }

        itemInfo.m_Label_UnionName.text = simpleInfo.m_szName;
        itemInfo.m_Label_UnionLvNum.text = simpleInfo.m_ucLevel.ToString();
        itemInfo.m_Label_UnionDec.text = simpleInfo.m_szDeclare;
        itemInfo.m_Label_UnionPlayerNum1.text = simpleInfo.m_usMemNum.ToString();
        itemInfo.m_Label_UnionPlayerNum2.text = simpleInfo.m_usMaxMemNum.ToString();

        SetUnionLogo(simpleInfo.m_ucIcon, itemInfo.m_Sprite_UnionIcon);
        SetUnionLogoFrame(simpleInfo.m_ucLevel, itemInfo.m_Sprite_UnionFrame);
    }

    public void SetUnionLogo(int iconIndex, UISprite icon)
    {
        // The sprite is changed only when the logo config entry exists. A new atlas is assigned
        // only if the shared icon atlas dictionary has one under the configured name.
        CData_UnionLogoCfg_Element element = CData_UnionLogoCfg.GetInstance().GetValue_ByIndex(iconIndex);
        if (!element.GetError())
        {
            if (icon.atlas.Equals(element.m_AtlasName))
            {
                icon.spriteName = element.m_FileName;
            }
            else
            {
                if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(element.m_AtlasName))
                {
                    icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[element.m_AtlasName];
                    icon.spriteName = element.m_FileName;
                }
            }
        }
    }

    public void SetUnionLogoFrame(int level, UISprite iconFrame)
    {
        // The frame sprite is chosen by union level from the experience table. On a lookup error
        // the frame is left unchanged.
        CData_UnionExp_Element element = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(level);
        if (!element.GetError())
        {
            iconFrame.spriteName = element.m_LogoFrame;
        }
    }

    private uint GetUnionIdByApply(GameObject go, Dictionary<uint, GameObject> dicList)
    {
        // This is a linear scan that compares GameObject references. It returns 0 when the clicked
        // object is in no entry.
        foreach (KeyValuePair<uint, GameObject> add in dicList)
        {
            if (add.Value == go)
            {
                return add.Key;
            }
        }

        return 0;
    }

    private void CreateUnion(GameObject go)
    {
        // Does nothing if the create panel is already open. Otherwise it opens that panel and
        // hides the resource bar.
        if (Mgr.UI.GetPanel<CUnionCreate>(FrameID.FRAME_UNIONCREATE).actived)
            return;
        Mgr.UI.Active(FrameID.FRAME_UNIONCREATE, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    private void SearchUnion(GameObject go)
    {
        // Blank or whitespace-only input sends nothing and does not start the cooldown.
        if (string.IsNullOrEmpty(UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim()))
        {
            return;
        }


        byte[] bytes = Encoding.UTF8.GetBytes(UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim());
        // The name is checked by its UTF-8 byte length, not its character count, because it goes
        // into a fixed-size byte field. Longer names show tip 12015 instead.
        if (bytes.Length > ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12015, null);
            return;
        }
        CSMsgRequestSearchGroup msg = new CSMsgRequestSearchGroup();
        // The buffer is sized to the maximum length. Bytes after the name stay zero from array
        // creation.
        msg.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        bytes.CopyTo(msg.m_szName, 0);

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEARCH_GROUP, msg);
        // Starts the cooldown that Update shows on the search button.
        isBtnWorking = true;
        isSearch = true;
    }

    private void OnUnionList(GameObject go)
    {
        isSearch = false;
        ClearSearchInfo();
        if (UnionInfo != null)
        {
            UnionInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = string.Empty;
        }

        // Asks again for the first page of the normal list and switches the view back from search
        // results.
        SendReqUnionData();
        UnionInfo.m_GameObject_UnionList.SetActive(true);
        UnionInfo.m_SearchUnionList.SetActive(false);
        Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
    }

    public override void Update()
    {
        if (isBtnWorking)
        {
            // While the cooldown runs, the button stays disabled. The label shows the rounded-up
            // seconds left, so 9.3 seconds shows as 10, and 0.2 seconds shows as 1.
            UnionInfo.m_Button_SearchUnion.GetComponent<BoxCollider>().enabled = false;
            timeSpan -= Time.deltaTime;
            UnionInfo.m_Label_SearchUnion.text = string.Format(searchTxtTM, Mathf.CeilToInt(timeSpan));

            if (timeSpan <= 0)
            {
                timeSpan = 10f;
                isBtnWorking = false;
                UnionInfo.m_Button_SearchUnion.GetComponent<BoxCollider>().enabled = true;
                UnionInfo.m_Label_SearchUnion.text = searchTxt;
            }
        }

        base.Update();
    }

    private void OnBackPage(GameObject go)
    {
        // The guard keeps the byte page number from wrapping below 0 to 255.
        if (pageNum > 0)
        {
            pageNum--;
            if (m_PageList.ContainsKey(pageNum))
            {
                SetUniondata(m_PageList[pageNum]);
            }
        }
    }

    private void OnNextPage(GameObject go)
    {
        if (pageNum >= 0)
        {
            // If the current page is cached and empty, the end of the list has been reached and
            // nothing happens.
            if (m_PageList.ContainsKey(pageNum))
            {
                if (m_PageList[pageNum].Count == 0)
                {
                    return;
                }
            }

            pageNum++;
            // A cached, non-empty next page is shown at once. Otherwise that page is requested
            // from the server with type 1.
            if (m_PageList.ContainsKey(pageNum) && m_PageList[pageNum].Count > 0)
            {
                SetUniondata(m_PageList[pageNum]);
            }
            else
            {
                // search unionlist
                CSMsgRequestGetGroupInfo msg = new CSMsgRequestGetGroupInfo();
                msg.ucType = 1;
                msg.ucPage = pageNum;

                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, msg);
            }
        }
    }

    private void ApplyJoin(GameObject go)
    {
        // Rows in the normal list resolve their union id through m_ApplyBtnList, and search rows
        // through m_searchDic via ApplyJoin2.
        uint unionid = GetUnionIdByApply(go, m_ApplyBtnList);
        sendApplyInfo(unionid);
    }

    private void ApplyJoin2(GameObject go)
    {
        uint unionid = GetUnionIdByApply(go, m_searchDic);
        sendApplyInfo(unionid);
    }

    private void sendApplyInfo(uint id)
    {
        // The full check uses the shared SystemData list, not this panel's m_UnionGroupInfo. A
        // full union shows tip 119 and sends no request.
        for (int i = 0; i < UnitySystemConf.SystemData.m_UnionGroupInfo.Count; i++)
        {
            GroupSimpleInfo add = UnitySystemConf.SystemData.m_UnionGroupInfo[i];
            if (add.m_usID.Equals(id))
            {
                if (add.m_usMemNum == add.m_usMaxMemNum)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 119, null);
                    return;
                }
            }
        }

        // Refuses a new application once the number pending equals the configured limit from
        // UnionJoinApplyNum.
        if (m_ApplyingList.Count == applyNum)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12019, null);
            return;
        }

        CSMsgRequestJoinGroup msg = new CSMsgRequestJoinGroup();
        msg.m_usID = id;

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_JOIN_GROUP, msg);
    }

    public void ApplySuccess(GameObject applyObj, uint unionid)
    {
        if (applyObj == null)
        {
            return;
        }

        // Switches the row to its Applying state and records the union, so it counts toward the
        // application limit.
        UI_UnionInfoUI applyObjUI = applyObj.GetComponent<UI_UnionInfoUI>();
        applyObjUI.m_Button_Apply.gameObject.SetActive(false);
        applyObjUI.m_Label_Applying.gameObject.SetActive(true);
        if (!m_ApplyingList.ContainsKey(unionid))
            m_ApplyingList.Add(unionid, applyObj);

    }

    private void ReturnToMaincity(GameObject go)
    {
        DeActive();
        Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
    }

    private void OnApplySuccess(GameObject go)
    {
        // Closing the join-success popup reloads the first page of the list.
        UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(false);
        SendReqUnionData();
    }

    public void SendReqUnionData()
    {
        CSMsgRequestGetGroupInfo msg = new CSMsgRequestGetGroupInfo();
        // Type 0 with page 0 asks for the first page. OnNextPage uses type 1 for later pages.
        msg.ucType = 0;
        msg.ucPage = 0;

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, msg);
    }

    public void SearchUnionList(List<GroupSimpleInfo> groupInfo)
    {
        // An empty result shows tip 12015 and leaves the current view as it is.
        if (groupInfo.Count == 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12015, null);
            return;
        }

        // The union-list button is wired only here, so it works once a search has returned a
        // result.
        UIEventListener.Get(UnionInfo.m_Button_UnionList).onClick = OnUnionList;

        // Earlier search rows are destroyed first, so the single new id can be added to both
        // dictionaries without a duplicate key.
        ClearSearchInfo();
        UnionInfo.m_GameObject_UnionList.SetActive(false);
        UnionInfo.m_SearchUnionList.SetActive(true);
        GameObject infoItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionInfo, null);
        infoItem.SetActive(true);
        infoItem.transform.parent = UnionInfo.m_SearchUnionList.transform;
        infoItem.transform.localPosition = new Vector3(0, 160, 0);
        infoItem.transform.localScale = Vector3.one;
        UI_UnionInfoUI infoItemUI = infoItem.GetComponent<UI_UnionInfoUI>();

        // Only the first result is shown, placed at y = 160.
        GroupSimpleInfo info = groupInfo[0];
        SetUnionListItem(info, infoItemUI);
        UIEventListener.Get(infoItemUI.m_Button_Apply).onClick = ApplyJoin2;
        m_searchDic.Add(info.m_usID, infoItemUI.m_Button_Apply);
        m_searchList.Add(info.m_usID, infoItem);
    }

    private void ClearSearchInfo()
    {
        // m_searchDic holds the row's Apply button and m_searchList holds the row itself, so both
        // are destroyed before the maps are emptied.
        foreach (KeyValuePair<uint, GameObject> add in m_searchDic)
        {
            GameObject.Destroy(add.Value);
        }
        m_searchDic.Clear();

        foreach (KeyValuePair<uint, GameObject> add in m_searchList)
        {
            GameObject.Destroy(add.Value);
        }
        m_searchList.Clear();
    }

}
