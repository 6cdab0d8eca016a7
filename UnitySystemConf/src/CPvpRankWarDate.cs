/*
 * Builds a full-screen battle-report list from the report entries in
 * UnitySystemConf.SystemData.m_PvpRankWarDate, in one of two layouts chosen by the integer passed
 * to Active. ActiveComplete binds the close button and then fills the panel with either
 * PVPWarDateInfo or UnionPVPWarDateInfo. Each fill first calls clear, then creates one pooled row
 * per report, stacked vertically and tracked in m_warDataObj so that clear and DeActive can
 * destroy them. Only the union layout records its rows' backgrounds in m_checkInfoList, whose
 * click handler opens a detail frame with the row index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

class CPvpRankWarDate : UIBasePanel
{
    /// <summary>
    /// Values match the integer that Active casts from its argument: 0 gives the rank layout and
    /// anything else the union layout.
    /// </summary>
    public enum WarDateType
    {
        WDT_PVP = 0,
        WDT_UnionPVP = 1,
    }
    public WarDateType wardateType;
    /// <summary>
    /// Rows created by the fill methods; clear destroys every entry and empties the list.
    /// </summary>
    public List<GameObject> m_warDataObj = new List<GameObject>();
    /// <summary>
    /// 战报UI
    /// </summary>
    public CPvpRankWarDate(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bFullScreenUI = true;
    }

    /// <summary>
    /// Returns null when FrameObj is not set, so the members that use it need the frame to be
    /// loaded first.
    /// </summary>
    private UI_PvPRankWarDateUI wardateInfo
    {
        get
        {
            return (FrameObj ? FrameObj.GetComponent<UI_PvPRankWarDateUI>() : null);
        }
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int, because it is unboxed to int before the enum cast.
        wardateType = (WarDateType)(int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // The close click is bound before the rows are built, and the branch below runs on every
        // activation.
        UIEventListener.Get(wardateInfo.m_Button_Close).onClick = ClosePanel;
        if (wardateType == WarDateType.WDT_PVP)
        {
            PVPWarDateInfo();
        }
        else
        {
            UnionPVPWarDateInfo();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        clear();
    }

    public void UnionPVPWarDateInfo()
    {
        clear();
        for (int i = 0; i < UnitySystemConf.SystemData.m_PvpRankWarDate.Count; ++i)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPWarDateInfo, null);
            if (!go) continue;

            CBattleReport item = UnitySystemConf.SystemData.m_PvpRankWarDate[i];
            UI_UnionPvPWarDateInfoUI data = go.GetComponent<UI_UnionPvPWarDateInfoUI>();
            go.transform.parent = wardateInfo.m_Panel.transform;
            // Rows step down by 120 units from y 150: index 0 is at 150, 1 at 30 and 2 at -90.
            go.transform.localPosition = new Vector3(0, 150 - 120 * i, 0);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);


            data.m_Label_RockNum.text = string.Empty;
            int m_usNewRank = (int)item.m_usNewRank;
            int m_usOldRank = (int)item.m_usOldRank;
            // When the new rank number is smaller than the old one, the lose sprite shows, and
            // otherwise the win sprite. For example, old 10 and new 7 gives a difference of -3, so
            // lose shows and the label reads 3.
            data.m_Sprite_lose.gameObject.SetActive(m_usNewRank - m_usOldRank < 0);
            data.m_Sprite_Win.gameObject.SetActive(m_usNewRank - m_usOldRank >= 0);
            if (m_usNewRank - m_usOldRank != 0)
            {
                data.m_Label_Dec3.gameObject.SetActive(true);
                data.m_Label_RockNum.text = Mathf.Abs(m_usNewRank - m_usOldRank).ToString();
            }
            else
            {
                data.m_Label_Dec3.gameObject.SetActive(false);
            }
            data.m_Label_UnionName.text = item.m_unionName;

            string headFrameRes = string.Empty;
            // When the local frame ID is 1, the rim comes from the reported account's quality
            // level. Otherwise every row uses the head-type-2 icon for the local
            // SystemData.m_ucFrameID.
            if (UnitySystemConf.SystemData.m_ucFrameID == 1)
            {
                headFrameRes = StaticMethod.QualityRimName(item.m_stAccountInfo.m_ucQualityLvl);
            }
            else
            {
                headFrameRes = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
            }
            data.m_Sprite_PlayerQuility.spriteName = headFrameRes;
            StaticMethod.SetPlayHeadPic(data.m_Sprite_PlayerIcon, item.m_stAccountInfo.m_ucHeadID);

            data.m_Label_PlayerName.text = item.m_stAccountInfo.m_szName;

            SetTimeData(item, data.m_Label_WarTime1);

            UIEventListener.Get(data.m_Sprite_bg1.gameObject).onClick = OnShowHeroInfo;
            // The key is the loop index i, which OnShowHeroInfo later passes on as the report
            // index.
            m_checkInfoList.Add(i, data.m_Sprite_bg1.gameObject);
            m_warDataObj.Add(go);
        }
    }

    /// <summary>
    /// 战报主界面
    /// </summary>
    public void PVPWarDateInfo()
    {
        clear();
        for (int i = 0; i < UnitySystemConf.SystemData.m_PvpRankWarDate.Count; ++i)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PvPRankWarDateInfo, null);
            if (!go) continue;

            CBattleReport item = UnitySystemConf.SystemData.m_PvpRankWarDate[i];
            UI_PvPRankWarDateInfoUI data = go.GetComponent<UI_PvPRankWarDateInfoUI>();
            // Resets the win, lose, up and down sprites and the rank-change label, so that a row
            // with no rank change shows none of them.
            ClearItem(data);
            go.transform.parent = wardateInfo.m_Panel.transform;
            // Rows step down by 160 units from y 170: 170, 10, -150.
            go.transform.localPosition = new Vector3(0, 170 - 160 * i, 0);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);

            int m_usNewRank = (int)item.m_usNewRank;
            int m_usOldRank = (int)item.m_usOldRank;
            // The win sprite shows when the rank number went down or stayed the same. For old 10
            // and new 7, win and up show and the label reads -3.
            data.m_Sprite_Win.gameObject.SetActive(m_usNewRank - m_usOldRank <= 0);
            data.m_Sprite_lose.gameObject.SetActive(m_usNewRank - m_usOldRank > 0);
            if (m_usNewRank - m_usOldRank != 0)
            {
                data.m_Sprite_up.gameObject.SetActive(m_usNewRank - m_usOldRank < 0);
                data.m_Sprite_down.gameObject.SetActive(m_usNewRank - m_usOldRank > 0);
                data.m_Label_CRankNum.gameObject.SetActive(true);
                data.m_Label_CRankNum.text = (m_usNewRank - m_usOldRank).ToString();
            }
            data.m_Label_UnionName.text = item.m_unionName;

            string headFrameRes = string.Empty;
            if (UnitySystemConf.SystemData.m_ucFrameID == 1)
            {
                headFrameRes = StaticMethod.QualityRimName(item.m_stAccountInfo.m_ucQualityLvl);
            }
            else
            {
                headFrameRes = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
            }
            data.m_Sprite_PlayerQuility.spriteName = headFrameRes;

            StaticMethod.SetPlayHeadPic(data.m_Sprite_PlayerIcon, item.m_stAccountInfo.m_ucHeadID);

            data.m_Label_PlayerName.text = item.m_stAccountInfo.m_szName;

            data.m_Label_PlayreRankNum.text = m_usNewRank.ToString();
            data.m_Label_PlayreLvNum.text = item.m_stAccountInfo.m_ucLevel.ToString();

            SetTimeData(item, data.m_Label_WarTime1);

            //气功
            bool bIsHaveGun = (item.m_stAccountInfo.m_ucGunID != 0);
            // SetActive is called only when the state differs. The visibility is set in both cases
            // because the row object comes from a pool.
            if (data.m_GameObject_Gun.activeSelf != bIsHaveGun) data.m_GameObject_Gun.SetActive(bIsHaveGun);
            if (bIsHaveGun)
            {
                data.m_Sprite_Gun.spriteName = CData_Gunskill.GetInstance().GetValue_ByGunID(item.m_stAccountInfo.m_ucGunID).m_GunPic;
                data.m_Label_GunLevel.text = item.m_stAccountInfo.m_ucGunLv.ToString();
            }
            //宠物
            bool bIsHavePet = (item.m_stAccountInfo.m_ucPetID != 0);
            if (data.m_SummonIcon.activeSelf != bIsHavePet) data.m_SummonIcon.SetActive(bIsHavePet);
            if (bIsHavePet)
            {
                data.m_Sprite_SummonIcon.spriteName = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(item.m_stAccountInfo.m_ucPetID,1).m_PetHeadPic;
                data.m_Label_SummonLevel.text = item.m_stAccountInfo.m_ucPetLv.ToString();
            }

            // Hero heads are parented under the row's hero list at x = 110 * j, so Destroy on the
            // row in clear removes them too.
            for (int j = 0; j < item.m_vecHeroInfo.Count; j++)
            {
                GameObject HeroHeadUI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, data.m_GameObject_HeroList);
                HeroHeadUI.transform.localPosition = new Vector3(110 * j, 0, 0);

                UIherohead HeroHeadInfo = HeroHeadUI.GetComponent<UIherohead>();
                if (!HeroHeadInfo)
                    HeroHeadInfo = HeroHeadUI.AddComponent<UIherohead>();

                CBRHeroInfo HeroInfo = item.m_vecHeroInfo[j];

                // Copies the report's byte fields into the simple hero struct, widening most of
                // them to int, for SetHeroHeadEx_Simple.
                UnitySystemConf.SystemData.HeroInfo_Simple _heroInfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                _heroInfo.m_heroID = (int)HeroInfo.m_ucHeroID;
                _heroInfo.m_heroLevel = (int)HeroInfo.m_ucLevel;
                _heroInfo.m_heroQuality = HeroInfo.m_ucQuality;
                _heroInfo.m_heroStage = (int)HeroInfo.m_ucStage;

                HeroHeadInfo.SetHeroHeadEx_Simple(_heroInfo);
            }
            m_warDataObj.Add(go);
        }
    }


    private void SetTimeData(CBattleReport reportData, UILabel timeLab)
    {
        timeLab.text = string.Empty;
        // Report time is seconds since 1970 UTC, converted to the server zone and compared
        // against the server-zone clock.
        DateTime outTime = CTools.Instance().TransTimeToServerZone((int)reportData.m_uiCreateTime);
        DateTime currentTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        TimeSpan span = currentTime.Subtract(outTime);
        // hours is the truncated total, not the hour component. For example, 1 h 5 m 3 s gives
        // hours 1, minutes 5 and seconds 3.
        int hours = (int)(span.TotalHours);
        int minutes = span.Minutes;
        int seconds = span.Seconds;
        int Day = span.Days;
        string[] st = null;

        CData_AttributeName_Element value = DataHelper.GetValue_ByIndex_AttributeName("TimeShow");
        if (value.GetError() == false)
        {
            // Splitting the localized TimeShow text on '%' gives unit suffixes at indices 1 to 4.
            // Index 0 is not read.
            st = value.m_Name.Split('%');
        }

        // A day or more shows only the day count with suffix 1. Otherwise the largest nonzero unit
        // picks the format. A span under one second, or a negative one, leaves the label empty.
        if (Day > 0)
        {
            timeLab.text = Day + st[1];
        }
        else
        {
            if (hours > 0)
                timeLab.text += hours + st[2] + minutes + st[3] + seconds + st[4];
            else
            {
                if (minutes > 0)
                    timeLab.text += minutes + st[3] + seconds + st[4];
                else if (seconds > 0)
                    timeLab.text += seconds + st[4];
            }
        }
    }

    /// <summary>
    /// Used only for rank-layout rows. The union layout resets only its rock-number label.
    /// </summary>
    private void ClearItem(UI_PvPRankWarDateInfoUI data)
    {
        data.m_Sprite_Win.gameObject.SetActive(false);
        data.m_Sprite_lose.gameObject.SetActive(false);
        data.m_Sprite_up.gameObject.SetActive(false);
        data.m_Sprite_down.gameObject.SetActive(false);
        data.m_Label_CRankNum.gameObject.SetActive(false);

        data.m_Label_CRankNum.text = string.Empty;
        data.m_Label_WarTime1.text = string.Empty;
        data.m_Label_PlayerName.text = string.Empty;
        data.m_Label_PlayreRankNum.text = string.Empty;
    }

    private void clear()
    {
        foreach (GameObject go in m_warDataObj)
        {
            GameObject.Destroy(go);
        }
        m_warDataObj.Clear();
        // The index map is cleared together with the rows, so its keys always match the current
        // union rows.
        m_checkInfoList.Clear();
    }

    private void ClosePanel(GameObject go)
    {
        // Before closing, the matching owner is told to update: the rank activity's new-report
        // flag, or the union PVP panel's red point.
        if (wardateType == WarDateType.WDT_PVP)
        {
            CPVPRankAct.Instance().ShowBattleReportNew(false);
        }
        else
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).UpdateRedPoint(false);
        }
        DeActive();
    }

    /// <summary>
    /// Maps a union row index to its clickable background. Only UnionPVPWarDateInfo adds to it, so
    /// it stays empty in the rank layout.
    /// </summary>
    Dictionary<int, GameObject> m_checkInfoList = new Dictionary<int, GameObject>();

    private void OnShowHeroInfo(GameObject go)
    {
        int id = 0;
        // Looks up keys 0 to Count-1 and keeps the last match. If nothing matches, id stays 0 and
        // the first report is opened.
        for (int i = 0; i < m_checkInfoList.Count; ++i)
        {
            if (m_checkInfoList[i] == go)
                id = i;
        }
        // Opens the union war-date detail frame with the report index as its argument.
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPWARDATEINFO, id, true, eUIPrioType.Prio_Default);
    }
}
