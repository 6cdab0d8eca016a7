using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The guild point battle (FRAME_UNITIONPVP): the guild's score and rank, the player's own score
/// (base + extra points), the battles made and bought, the opponent found by the server
/// (CPVPEnter's group battle opponent, asked for with message 1233) and the top ten. Attacking
/// picks a team in FRAME_SELHEROMOREPVP (UnionPVPAtt), which then calls SendChallengeMsg; the
/// defence team is set the same way (UnionPVPDef).
/// </summary>
class CUnionPVP : UIBasePanel
{
    /// <summary>
    /// BuyPrice table type of an extra guild battle.
    /// </summary>
    private const int BuyBattlePriceType = 4;

    public Dictionary<int, PoolUnionPointTopTen> m_UnionPointTopTenInfos = new Dictionary<int, PoolUnionPointTopTen>();
    /// <summary>
    /// The "more battles" tip was shown since the last battle ended.
    /// </summary>
    public bool bHasPopMoreTimesWindow = false;

    private UI_UnionPvPUI m_UIInfo;
    private uint m_uiEnemyKey = 0;
    private List<GameObject> m_TopRows = new List<GameObject>();

    public CUnionPVP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPUI>();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Button_UnionPvP).onClick = OnBtnChallenge;
        UIEventListener.Get(m_UIInfo.m_Button_ChagneTeam).onClick = OnBtnChagnePlayer;
        UIEventListener.Get(m_UIInfo.m_Button_ChagnePlayer).onClick = OnBtnNextEnemy;
        UIEventListener.Get(m_UIInfo.m_Button_BuyBattleTime).onClick = OnBtnBuyBattle;
        UIEventListener.Get(m_UIInfo.m_Button_ClosePrice).onClick = OnBtnClosePrice;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnBuyConfirm;
        UIEventListener.Get(m_UIInfo.m_Button_GotoRank).onClick = OnBtnRank;
        UIEventListener.Get(m_UIInfo.m_Button_UnionPvPAllRank).onClick = OnBtnRank;
        UIEventListener.Get(m_UIInfo.m_Button_UnionWarDate).onClick = OnBtnWarDate;
        UIEventListener.Get(m_UIInfo.m_Button_UnionPvPReward).onClick = OnBtnReward;
        UIEventListener.Get(m_UIInfo.m_Button_CloseMoreTimes).onClick = OnBtnCloseMoreTimes;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        m_UIInfo.m_GameObject_BuyNum.SetActive(false);
        m_UIInfo.m_GameObject_MoreTimesTip.SetActive(false);
        ShowUI();
        ShowEnemy();
        if (CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero.Count == 0)
            CPVPEnter.Instance().SendGetGroupBattleHeroMsg();
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearTopRows();
    }

    public void ShowUI()
    {
        if (m_UIInfo == null)
            return;
        RefUnionScoreNum();
        ShowMyInfo();
        ShowDefHero();
        RefBuyNumUI();
        RefUnionRewardRed();
        CreateUnionPointRankInfo();
        m_UIInfo.m_GameObject_OutTime.SetActive(!IsInActTime());
    }

    /// <summary>
    /// The guild's score and rank.
    /// </summary>
    public void RefUnionScoreNum()
    {
        if (m_UIInfo == null || SystemData.m_UnionInfo == null)
            return;
        m_UIInfo.m_Label_UnionScoreNum.text = SystemData.m_UnionInfo.m_uiBattlePoint.ToString();
        m_UIInfo.m_Label_UnionScoreRank.text = SystemData.m_UnionInfo.m_usRank.ToString();
    }

    /// <summary>
    /// The player's own score: base points plus extra points.
    /// </summary>
    public int GetMyScore()
    {
        return (int)SystemData.m_UnionPVPInfo.m_uiBasePoint + SystemData.m_UnionPVPInfo.m_iExtraPoint;
    }

    public void ShowMyInfo()
    {
        if (m_UIInfo == null)
            return;
        m_UIInfo.m_Label_MyScoreNum.text = GetMyScore().ToString();
        m_UIInfo.m_Label_MyScoreLostNum.text = SystemData.m_UnionPVPInfo.m_iExtraPoint.ToString();
    }

    /// <summary>
    /// The battles made today and those bought.
    /// </summary>
    public void RefBuyNumUI()
    {
        if (m_UIInfo == null)
            return;
        m_UIInfo.m_Label_BattleTime.text = SystemData.m_UnionPVPInfo.m_ucBattleNum.ToString();
        m_UIInfo.m_Label_BuyNum.text = SystemData.m_UnionPVPInfo.m_ucBattleBuyNum.ToString();
        int price = CTools.Instance().GetMoneyByTypeAndBuyCount(BuyBattlePriceType, SystemData.m_UnionPVPInfo.m_ucBattleBuyNum);
        m_UIInfo.m_Label_PriceNum.text = price.ToString();
        m_UIInfo.m_Label_Price.text = price.ToString();
    }

    /// <summary>
    /// A defence team is set: one of its slots holds a hero.
    /// </summary>
    public bool IsHasDefHero()
    {
        foreach (byte hero in SystemData.m_UnionPVPInfo.ucDefHero)
        {
            if (hero != 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The defence team's power, or the prompt to set one.
    /// </summary>
    public void ShowDefHero()
    {
        if (m_UIInfo == null)
            return;
        bool bHas = IsHasDefHero();
        m_UIInfo.m_GameObject_FirstLineupSet.SetActive(!bHas);
        uint power = 0;
        foreach (byte hero in SystemData.m_UnionPVPInfo.ucDefHero)
        {
            if (hero != 0 && Data_HeroProperty.GetData().m_Data.ContainsKey(hero))
                power += (uint)Data_HeroProperty.GetData().m_Data[hero].m_FinalAbility;
        }
        m_UIInfo.m_Label_TeamPowerNum.text = power.ToString();
    }

    /// <summary>
    /// The opponent the server found.
    /// </summary>
    public void ShowEnemy()
    {
        if (m_UIInfo == null)
            return;
        m_uiEnemyKey = 0;
        PoolHeroDataDB_Simple enemy = null;
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> kv in CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero)
        {
            m_uiEnemyKey = (uint)kv.Key;
            enemy = kv.Value;
            break;
        }
        m_UIInfo.m_GameObject_Player.SetActive(enemy != null);
        if (enemy != null)
        {
            m_UIInfo.m_Label_PlayerName.text = enemy.m_szSrcName;
            m_UIInfo.m_Label_UnionName.text = enemy.m_strGroupName;
        }
    }

    /// <summary>
    /// The top ten players by points (from the rank answer).
    /// </summary>
    public void CreateUnionPointRankInfo()
    {
        if (m_UIInfo == null)
            return;
        ClearTopRows();
        GameObject template = m_UIInfo.m_GameObject_UnionPVPPlay;
        template.SetActive(false);
        Vector3 pos = template.transform.localPosition;
        List<int> ranks = new List<int>(m_UnionPointTopTenInfos.Keys);
        ranks.Sort();
        foreach (int rank in ranks)
        {
            PoolUnionPointTopTen info = m_UnionPointTopTenInfos[rank];
            GameObject row = GameObject.Instantiate(template) as GameObject;
            row.transform.parent = template.transform.parent;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = new Vector3(pos.x, pos.y - m_TopRows.Count * 50f, pos.z);
            row.SetActive(true);
            SetLabel(row, "m_Label_UnionPVPTop10PlayerName", info.m_szSrcName);
            SetLabel(row, "m_Label_UnionPVPTop10PlayerNum", (info.m_usGroupBattleBasePoint + info.m_iGBattleExtraPoint).ToString());
            SetLabel(row, "m_Label_UnionPVPTop10Num", rank.ToString());
            m_TopRows.Add(row);
        }
        m_UIInfo.m_Label_UnionPVPNoRank.gameObject.SetActive(ranks.Count == 0);
    }

    static void SetLabel(GameObject row, string child, string text)
    {
        Transform t = row.transform.FindChild(child);
        if (t != null && t.GetComponent<UILabel>() != null)
            t.GetComponent<UILabel>().text = text;
    }

    void ClearTopRows()
    {
        foreach (GameObject row in m_TopRows)
        {
            GameObject.Destroy(row);
        }
        m_TopRows.Clear();
    }

    public void RefUnionRewardRed()
    {
        if (m_UIInfo != null)
            m_UIInfo.m_Sprite_UnionRewardRed.gameObject.SetActive(StaticMethod.BeRedUnionPvpReward());
    }

    /// <summary>
    /// The war report's red point.
    /// </summary>
    public void UpdateRedPoint(bool bShow)
    {
        if (m_UIInfo != null)
            m_UIInfo.m_Sprite_UnionWarDate.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// The point battle runs for a player in a guild.
    /// </summary>
    public bool IsInActTime()
    {
        return SystemData.m_UnionInfo != null;
    }

    /// <summary>
    /// Forgets the opponent (a battle with it has started).
    /// </summary>
    public void ClearData()
    {
        m_uiEnemyKey = 0;
        CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero.Clear();
    }

    /// <summary>
    /// Sends the attack on the opponent with the team picked in hero selection.
    /// </summary>
    public void SendChallengeMsg()
    {
        List<int> team = CPVPEnter.Instance().m_listMoreHeroFirstTeam;
        byte[] heros = new byte[team.Count];
        for (int i = 0; i < team.Count; i++)
        {
            heros[i] = (byte)team[i];
        }
        CSMsgRequestGroupBattleStart msg = new CSMsgRequestGroupBattleStart();
        msg.m_ucIndex = (byte)m_uiEnemyKey;
        msg.m_ucHeroNum = (byte)heros.Length;
        msg.m_arrHeros = heros;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_START, new object[] { msg });
    }

    void OnBtnChallenge(GameObject go)
    {
        if (CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero.Count == 0)
        {
            CPVPEnter.Instance().SendGetGroupBattleHeroMsg();
            return;
        }
        CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.UnionPVPAtt;
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
    }

    /// <summary>
    /// Sets the defence team in hero selection.
    /// </summary>
    public void OnBtnChagnePlayer(GameObject go)
    {
        CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.UnionPVPDef;
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
    }

    void OnBtnNextEnemy(GameObject go)
    {
        CPVPEnter.Instance().SendGetGroupBattleHeroMsg();
    }

    void OnBtnBuyBattle(GameObject go)
    {
        RefBuyNumUI();
        m_UIInfo.m_GameObject_BuyNum.SetActive(true);
    }

    public void OnBtnClosePrice(GameObject go)
    {
        if (m_UIInfo != null)
            m_UIInfo.m_GameObject_BuyNum.SetActive(false);
    }

    void OnBtnBuyConfirm(GameObject go)
    {
        int price = CTools.Instance().GetMoneyByTypeAndBuyCount(BuyBattlePriceType, SystemData.m_UnionPVPInfo.m_ucBattleBuyNum);
        if (price > SystemData.m_uiDamond)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
            return;
        }
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_GROUP_BATTLE, new object[] { new CSMsgReqBuyGroupBattle() });
    }

    void OnBtnCloseMoreTimes(GameObject go)
    {
        m_UIInfo.m_GameObject_MoreTimesTip.SetActive(false);
    }

    void OnBtnRank(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVPRANK, (int)CUnionPvpRank.enRankType.RT_Union);
    }

    void OnBtnWarDate(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPWARDATEINFO);
    }

    void OnBtnReward(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVPREWARD);
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}
