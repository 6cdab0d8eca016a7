/*
 * Shows one player's battle report from SystemData.m_PvpRankWarDate: name, power, union name and
 * hero heads. Active takes the list index as its argument. When the panel opens, InitUIView finds
 * that entry and places the heads. Closing through the close button destroys the heads and clears
 * the union PvP panel's red point.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 工会战其它玩家详细信息
/// </summary>
class CUnionPvpWarDateInfo : UIBasePanel
{
    private List<GameObject> m_Heros = new List<GameObject>();
    /// <summary>
    /// An index into SystemData.m_PvpRankWarDate; if it is out of range, no field is filled.
    /// </summary>
    public int checkIndex;//查看的玩家在工会战页面上列表中的位置索引
    public CUnionPvpWarDateInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    UI_PvPMoreHeroCheckListUI heroInfo
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_PvPMoreHeroCheckListUI>() : null; }
    }
    public override void Active(object arg)
    {
        // The argument must be a boxed int, or the cast throws.
        checkIndex = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitUIView();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    #region override InitView
    private void InitUIView()
    {
        if (heroInfo)
        {
            UIEventListener.Get(heroInfo.m_Button_Close).onClick = ClosePanel;
            //显示战力、人名和所有英雄的头像
            for (int i = 0; i < UnitySystemConf.SystemData.m_PvpRankWarDate.Count; i++)
            {
                if (this.checkIndex == i)
                {
                    CBattleReport info = UnitySystemConf.SystemData.m_PvpRankWarDate[i];
                    heroInfo.m_Label_PlayerName.text = info.m_stAccountInfo.m_szName;
                    heroInfo.m_Label_AllPowerValue.text = (info.m_uiPower).ToString();
                    CData_AttributeName_Element UnionDesc = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionName");
                    if (!UnionDesc.GetError())
                    {
                        heroInfo.m_Label_UnionPlayerName.gameObject.SetActive(true);
                        // The "%d" in the table text is replaced as plain text with the union
                        // name; without a table entry, the label's active state is left unchanged.
                        heroInfo.m_Label_UnionPlayerName.text = UnionDesc.m_Name.Replace("%d", info.m_unionName);
                    }

                    GameObject objLast = null;
                    Vector3 vecItem = Vector3.zero;
                    for (int j = 0; j < info.m_vecHeroInfo.Count; j++)
                    {
                        GameObject objInstance = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
                        // The first five heroes (j 0 to 4) go into the front group 100 apart;
                        // later ones go into the bench group 110 apart, so j 6 sits at bench x
                        // 110.
                        if (j >= 5)
                        {
                            objLast = heroInfo.m_BenchTeamGroupPos;
                            vecItem = new Vector3(110 * (j - 5), 0f, 0f);
                        }
                        else
                        {
                            objLast = heroInfo.m_FristTeamGroupPos;
                            vecItem = new Vector3(100 * j, 0f, 0f);
                        }
                        objInstance.SetActive(true);
                        objInstance.transform.parent = objLast.transform;
                        objInstance.transform.localPosition = vecItem;
                        objInstance.transform.localScale = Vector3.one;
                        UIherohead com_Head = objInstance.GetComponent<UIherohead>();
                        // The pooled prefab may lack the head component, so it is added on demand.
                        if (!com_Head)
                        {
                            com_Head = objInstance.AddComponent<UIherohead>();
                        }
                        CBRHeroInfo TempHead = info.m_vecHeroInfo[j];
                        UnitySystemConf.SystemData.HeroInfo_Simple msgHero = new UnitySystemConf.SystemData.HeroInfo_Simple();
                        msgHero.m_heroID = TempHead.m_ucHeroID;
                        msgHero.m_heroLevel = TempHead.m_ucLevel;
                        msgHero.m_heroQuality = TempHead.m_ucQuality;
                        msgHero.m_heroStage = TempHead.m_ucStage;

                        com_Head.SetHeroHeadEx_Simple(msgHero);
                        // Tracked heads are destroyed in Clear, which only ClosePanel calls;
                        // DeActive on its own leaves them in place.
                        m_Heros.Add(objInstance);
                    }
                }
            }

        }
    }
    #endregion

    private void ClosePanel(GameObject go)
    {
        Clear();
        this.DeActive();
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).UpdateRedPoint(false);
    }
    private void Clear()
    {
        for (int i = 0; i < m_Heros.Count; i++)
        {
            GameObject.Destroy(m_Heros[i]);
        }
        m_Heros.Clear();
    }
}
