/*
 * Builds the union member list from rows spawned out of the prefab pool, and lets the player open
 * a member's profile or switch the ordering. UpdateList clears old rows, orders members with
 * SortMemberList and fills each row through the CUnionBuild panel. It also records account id to
 * info button in m_LookInfoList, so a click can be traced back to a member. The two sort buttons
 * change sortType and rebuild the list, with the disabled one marking the active order.
 * ActiveComplete only wires buttons and clears the counts; rows appear when UpdateList is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟玩家列表
/// </summary>
class CUnionPlayerList : UIBasePanel
{
    /// <summary>
    /// Rows spawned by UpdateList, which ClearData destroys.
    /// </summary>
    List<GameObject> m_PlayerList = new List<GameObject>();
    /// <summary>
    /// Sort buttons used by SetBtnState. The list is null until the first ActiveComplete, which is
    /// why DeActive uses ?.
    /// </summary>
    List<GameObject> btns;
    /// <summary>
    /// Starts as Ability, the enum's zero value, and DeActive does not reset it.
    /// </summary>
    SortType sortType;
    /// <summary>
    /// Maps each account id to that row's info button, and OnLookInfo searches it by value.
    /// </summary>
    Dictionary<UInt32, GameObject> m_LookInfoList = new Dictionary<uint, GameObject>();

    enum SortType
    {
        Ability = 0,
        Contribution
    }

    public CUnionPlayerList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {

    }

    UI_UnionPlayerListUI UnionPlayerInfo
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_UnionPlayerListUI>() : null; }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        {
            UnionPlayerInfo.m_Label_PlayrerNum1.text = string.Empty;
            UnionPlayerInfo.m_Label_PlayrerNum2.text = string.Empty;
            if (UnionPlayerInfo)
            {
                btns = new List<GameObject>()
                {
                      UnionPlayerInfo.m_Button_AbilityRank
                    ,UnionPlayerInfo.m_Button_ContriRank
                };

                UIEventListener.Get(UnionPlayerInfo.m_Button_AbilityRank).onClick = SortByAbility;
                UIEventListener.Get(UnionPlayerInfo.m_Button_ContriRank).onClick = SortByContribution;
                UIEventListener.Get(UnionPlayerInfo.m_Button_Close).onClick = OnClosePanel;

                // The ability button starts disabled as the selected sort.
                SetBtnState(UnionPlayerInfo.m_Button_AbilityRank);
            }
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        
        ClearData();
        btns?.Clear();
    }

    public void ClearData()
    {
        int count = m_PlayerList.Count;
        for (int i = 0; i < count; ++i)
        {
            // Unity's implicit bool check skips rows that were already destroyed elsewhere.
            if (m_PlayerList[i])
            {
                GameObject.Destroy(m_PlayerList[i]);
            }
        }
        m_PlayerList.Clear();
        m_LookInfoList.Clear();
    }

    public void UpdateList()
    {
        // Old rows go first so a rebuild doesn't leave stale rows under the new ones.
        ClearData();
        if (UnionPlayerInfo)
        {
            List<CGroupPlayerDBData> listMem = SortMemberList(sortType);
            CGroupPlayerDBData perssnalData;
            for (int i = 0; i < listMem.Count; i++)
            {
                perssnalData = listMem[i];
                if (perssnalData == null)
                {
                    continue;
                }
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPlayerInfo, null);
                go.SetActive(true);
                go.transform.parent = UnionPlayerInfo.m_PlayerListPos.transform;
                // Rows step 70 units down from y = 200, so index 0 sits at 200 and index 3 at -10.
                // The index also counts skipped null entries, which leaves a gap.
                go.transform.localPosition = new Vector3(0, 200 - i * 70, 0);
                go.transform.localScale = Vector3.one;
                UI_UnionPlayerInfoUI info = go.GetComponent<UI_UnionPlayerInfoUI>();
                // Row contents are filled by the CUnionBuild panel, fetched here by frame id.
                CUnionBuild panel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
                // The extra background highlights the local player's row.
                if (perssnalData.m_uiAccountID == UnitySystemConf.SystemData.uID)
                {
                    info.m_Sprite_Bg3.gameObject.SetActive(true);
                }
                else
                {
                    info.m_Sprite_Bg3.gameObject.SetActive(false);
                }
                panel.SetUnionMemberData(perssnalData, info, CUnionBuild.MemberListType.MLT_MemberList);

                // For a duplicate account id, the first row's button is kept.
                if (!m_LookInfoList.ContainsKey(perssnalData.m_uiAccountID))
                {
                    m_LookInfoList.Add(perssnalData.m_uiAccountID, info.m_Button_PlayerInfo);
                }
  
                UIEventListener.Get(info.m_Button_PlayerInfo).onClick = OnLookInfo;
                m_PlayerList.Add(go);
            }

            // Shows the current and maximum member counts from the union info.
            UnionPlayerInfo.m_Label_PlayrerNum1.text = UnitySystemConf.SystemData.m_UnionInfo.m_usMemNum.ToString();
            UnionPlayerInfo.m_Label_PlayrerNum2.text = UnitySystemConf.SystemData.m_UnionInfo.m_usMaxMemNum.ToString();
        }
    }

    /// <summary>
    /// Both comparisons are ascending; SortMemberList reverses the result to put the highest first.
    /// </summary>
    static Comparison<CGroupPlayerDBData> comparePower = (rt1, rt2) =>
    {
        return rt1.m_uiPower.CompareTo(rt2.m_uiPower);
    };

    static Comparison<CGroupPlayerDBData> compareContribution = (rt1, rt2) =>
    {
        return rt1.m_uiContribution.CompareTo(rt2.m_uiContribution);
    };

    List<CGroupPlayerDBData> SortMemberList(SortType type)
    {
        // The member list is copied into defaultList so the removals below leave SystemData
        // untouched.
        List<CGroupPlayerDBData> players = new List<CGroupPlayerDBData>();
        List<CGroupPlayerDBData> defaultList = new List<CGroupPlayerDBData>();

        for (int i = 0; i < UnitySystemConf.SystemData.m_MemberList.Count; i++)
        {
            defaultList.Add(UnitySystemConf.SystemData.m_MemberList[i]);
        }

        // Leader pass that moves the leader entries it finds from the copy into players.
        for (int i = 0; i < defaultList.Count; ++i)
        {
            if (defaultList[i].m_ucJob == ((int)CUnion.UNION_POSITION.UP_Legatus))
            {
                players.Add(defaultList[i]);
                defaultList.Remove(defaultList[i]);
            }
        }

        // Deputies are added in one pass and removed from the copy in the next.
        for (int i = 0; i < defaultList.Count; i++)
        {
            if (defaultList[i].m_ucJob == ((int)CUnion.UNION_POSITION.UP_Deputy))
            {
                players.Add(defaultList[i]);
            }
        }


        for (int i = 0; i < defaultList.Count; i++)
        {
            if (defaultList[i].m_ucJob == ((int)CUnion.UNION_POSITION.UP_Deputy))
            {
                defaultList.Remove(defaultList[i]);
            }
        }

        // The local player, when a plain member, is placed right after the leaders and deputies.
        for (int i = 0; i < defaultList.Count; ++i)
        {
            if (defaultList[i].m_ucJob == ((int)CUnion.UNION_POSITION.UP_Member)
                && UnitySystemConf.SystemData.uID == defaultList[i].m_uiAccountID)
            {
                players.Add(defaultList[i]);
                defaultList.Remove(defaultList[i]);
            }
        }

        // The remaining entries are sorted ascending, then reversed. For example, powers 300, 500,
        // 100 become 100, 300, 500 and then 500, 300, 100.
        if (type == SortType.Ability)
        {
            defaultList.Sort(comparePower);
        }
        else if (type == SortType.Contribution)
        {
            defaultList.Sort(compareContribution);
        }
        defaultList.Reverse();

        // Only Member jobs are taken here, so an entry with a role placed above, or with any other
        // job value, is not listed again.
        for (int i = 0; i < defaultList.Count; ++i)
        {            
            if (defaultList[i].m_ucJob == ((int)CUnion.UNION_POSITION.UP_Member))
            {
                players.Add(defaultList[i]);
            }
        }
 
        return players;
    }

    void OnLookInfo(GameObject go)
    {
        // Resolves the clicked button back to its account id, or 0 if unknown, and passes it boxed
        // as UInt32.
        UInt32 accountId = GetSelectUID(go);
        Mgr.UI.Active(FrameID.FREAME_UNIONPLAYERINFORMATION, accountId, true, eUIPrioType.Prio_Default);
    }

    UInt32 GetSelectUID(GameObject go)
    {
        // Reverse lookup by value, linear in the number of rows.
        foreach (var item in m_LookInfoList)
        {
            if (item.Value == go)
            {
                return item.Key;
            }
        }
        return 0;
    }

    private void SortByAbility(GameObject go)
    {
        // Clicking the active sort does nothing, which avoids a needless rebuild.
        if (sortType == SortType.Ability)
        {
            return;
        }
        sortType = SortType.Ability;
        SetBtnState(go);
        UpdateList();
    }

    private void SortByContribution(GameObject go)
    {
        if (sortType == SortType.Contribution)
        {
            return;
        }
        sortType = SortType.Contribution;
        SetBtnState(go);
        UpdateList();
    }

    private void SetBtnState(GameObject go)
    {
        // Disables the chosen button and enables the rest, so the button of the active sort looks
        // pressed.
        foreach (GameObject var in btns)
        {
            if (var == go)
            {
                var.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                var.GetComponent<UIButton>().isEnabled = true;
            }
        }
    }

    void OnClosePanel(GameObject go)
    {
        DeActive();
    }
}
