/*
 * Searches for a union by name and shows the first result as one pooled union item with an apply
 * button that sends a join request. SearchUnion sends the request and starts a 10-second cooldown.
 * While the cooldown runs, Update disables the button and shows the remaining seconds. The server
 * reply comes in through SearchUnionList. DeActive clears the input and destroys the result item.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System;
class CUnionSearch : UIBasePanel
{
    public GroupSimpleInfo groupInfo;
    public GameObject unionInfo;
    /// <summary>
    /// Set by SearchUnion after a request is sent, and cleared by Update when the countdown runs
    /// out.
    /// </summary>
    bool isBtnWorking;//button锁定状态
    /// <summary>
    /// Seconds left in the search cooldown, reset to 10 each time the countdown ends.
    /// </summary>
    private float timeSpan = 10f;
    public string searchTxt = string.Empty;
    /// <summary>
    /// A format string that Update fills with the remaining seconds.
    /// </summary>
    public string searchTxtTM = string.Empty;
    public CUnionSearch(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }
    UI_UnionSearchUI UnionSearchInfo
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_UnionSearchUI>() : null; }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        if (UnionSearchInfo)
        {
            // Both labels come from the attribute name table; a missing entry gives an empty
            // string.
            searchTxt = GetAttributeName("Search");
            searchTxtTM = GetAttributeName("SearchCD");
            UIEventListener.Get(UnionSearchInfo.m_Button_Search).onClick = SearchUnion;
            UnionSearchInfo.m_Button_Search.GetComponent<BoxCollider>().enabled = true;
            UnionSearchInfo.m_Label_Search.text = searchTxt;
        }
    }
    private string GetAttributeName(string ss)
    {
        CData_AttributeName_Element tag = CData_AttributeName.GetInstance().GetValue_ByIndex(ss);
        if (!tag.GetError())
        {
            return tag.m_Name;
        }
        return string.Empty;
    }
    public override void DeActive()
    {
        if (UnionSearchInfo)
        {
            UnionSearchInfo.m_Label_InputUnionName.GetComponent<UIInput>().value = string.Empty;
        }
        base.DeActive();
        ClearData();

    }

    private void ClearData()
    {
        if (unionInfo != null)
        {
            GameObject.Destroy(unionInfo);
        }
        unionInfo = null;
        if (groupInfo != null)
        {
            groupInfo = null;
        }
    }
    public override void Update()
    {
        if (isBtnWorking)
        {
            UnionSearchInfo.m_Button_Search.GetComponent<BoxCollider>().enabled = false;
            timeSpan -= Time.deltaTime;
            // The seconds are rounded up, so 9.3 seconds left shows as 10 and the label never
            // shows 0 before the reset.
            UnionSearchInfo.m_Label_Search.text = string.Format(searchTxtTM, Mathf.CeilToInt(timeSpan));
            if (timeSpan <= 0)
            {
                timeSpan = 10f;
                isBtnWorking = false;
                UnionSearchInfo.m_Button_Search.GetComponent<BoxCollider>().enabled = true;
                UnionSearchInfo.m_Label_Search.text = searchTxt;
            }
        }
        base.Update();
    }
    /// <summary>
    /// 搜索界面数据
    /// </summary>
    /// <param name="groupInfo"></param>
    public void SearchUnionList(List<GroupSimpleInfo> groupInfo)
    {
        // An empty result removes any previously shown item instead of leaving stale data.
        if (groupInfo.Count == 0)
        {
            ClearData();
            return;
        }
        // Only the first match is shown, and ApplyJoin later uses its m_usID.
        this.groupInfo = groupInfo[0];
        // The item is created once and then reused for later searches until ClearData destroys it.
        if (unionInfo == null)
        {
            unionInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionInfo, null);
            unionInfo.SetActive(true);
            unionInfo.transform.parent = UnionSearchInfo.m_UnionList.transform;
            unionInfo.transform.localPosition = new Vector3(0f, 160f, 0f);
            unionInfo.transform.localScale = Vector3.one;
        }
        if (unionInfo)
        {
            UI_UnionInfoUI info = unionInfo.GetComponent<UI_UnionInfoUI>();
            CUnion tag = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
            // The item's contents are filled in only if the CUnion panel exists.
            if (tag != null)
            {
                tag.SetUnionListItem(this.groupInfo, info);
            }
            UIEventListener.Get(info.m_Button_Apply).onClick = ApplyJoin;
        }
    }
    private void SearchUnion(GameObject go)
    {
        // Blank or whitespace-only input is ignored, and it does not start the cooldown.
        if (string.IsNullOrEmpty(UnionSearchInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim())) return;
        byte[] message = Encoding.UTF8.GetBytes(UnionSearchInfo.m_Label_InputUnionName.GetComponent<UIInput>().value.Trim());
        // The length is checked in UTF-8 bytes, not characters, so multibyte names reach the limit
        // sooner.
        if (message.Length > ClientComm.m_MAXNAMELENGTH) return;
        CSMsgRequestSearchGroup stMsg = new CSMsgRequestSearchGroup();
        // A new byte array is zero-filled, so the bytes after the name stay 0.
        stMsg.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        message.CopyTo(stMsg.m_szName, 0);
        object[] param = new object[] { stMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SEARCH_GROUP, param);

        // The cooldown starts as soon as the request is sent, whatever the reply is.
        isBtnWorking = true;
    }
    /// <summary>
    /// 申请加入
    /// </summary>
    /// <param name="go"></param>
    private void ApplyJoin(GameObject go)
    {
        CSMsgRequestJoinGroup stRequestJoinGroup = new CSMsgRequestJoinGroup();
        stRequestJoinGroup.m_usID = groupInfo.m_usID;
        object[] param = new object[] { stRequestJoinGroup };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_JOIN_GROUP, param);
    }
}
