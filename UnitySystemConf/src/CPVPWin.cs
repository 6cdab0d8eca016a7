/*
 * A PvP victory panel that shows the player and the current opponent side by side, then plays a
 * timed reveal. On ActiveComplete, Creat caches the view component, and ShowUI fills both sides.
 * The player's side comes from SystemData; the opponent's comes from CPVPEnter's competitor
 * record, keyed by m_CurEnemyRank. ShowUI also loads the victory effect once and starts PlayAction
 * on Mgr. The coroutine reveals the banner and plays the button tweens. When m_PVPWinUp is set, it
 * swaps the rank labels. Then it closes the panel, clears that flag and opens the first-rank-up
 * panel if that panel has items.
 */
using UnityEngine;
using System.Collections;
using System;

class CPVPWin : UIBasePanel
{
    public GameObject m_UIView;
    public UI_PvPWinUI m_UIInfo;
    /// <summary>
    /// Icon instances are destroyed and recreated on each show so that they do not stack.
    /// </summary>
    GameObject PlayerIocnInfo;
    GameObject EnemyPlayerIocnInfo;
    /// <summary>
    /// Kept across activations so the effect is loaded and placed only once.
    /// </summary>
    GameObject VicEffObj;
    string VicEffect = "common_ui_PvPwin01";
    public CPVPWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Must run before ShowUI, which reads m_UIInfo.
        Creat();
        base.ActiveComplete();
        ShowUI();

    }

    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }

    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_PvPWinUI>();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    void ShowUI()
    {
        // Kept hidden until PlayAction shows it 0.4 s later.
        m_UIInfo.m_GameObject_Victory.SetActive(false);
        ShowMe();
        ShowEnemy();
        // The load completes through the PlayVicEffect callback.
        if (VicEffObj == null)
            Game.ResourceManager.Instance.AddTaskLoad(VicEffect, PlayVicEffect);
        // Runs on Mgr's MonoBehaviour and takes about 5.4 s when m_PVPWinUp is set (0.4 + 1 + 1.5
        // + 0.5 + 2) and 3.9 s otherwise.
        Mgr.Instance.StartCoroutine(PlayAction());
    }

    void ShowMe()
    {
        GameObject.Destroy(PlayerIocnInfo);
        PlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon);
        UI_PlayerIconUI playericoinfo = PlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
        PlayerIocnInfo.transform.parent = m_UIInfo.m_PlayerIconPos1.transform;
        PlayerIocnInfo.transform.localScale = Vector3.one;
        PlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
        PlayerIocnInfo.SetActive(true);

        int nHeadID = UnitySystemConf.SystemData.m_ucHeadID;
        int nFrameID = UnitySystemConf.SystemData.m_ucFrameID;
        int nLevel = UnitySystemConf.SystemData.m_ucLevel;
        StaticMethod.SetPlayHeadPic(playericoinfo.m_Sprite_PlayerHead, nHeadID);
        CData_PlayerHead_Element table = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.frame_head, nFrameID);
        playericoinfo.m_Sprite_Baner1.spriteName = table.m_HeadIcon;
        playericoinfo.m_Label_LvNum.text = nLevel.ToString();
        // The VIP badge shows only for a VIP level above 0 when bIosReview is off.
        playericoinfo.m_Sprite_Vip.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipLv > 0 && !InitServerConfig.bIosReview);

        m_UIInfo.m_Label_PlayerName1.text = UnitySystemConf.SystemData.m_strName;

        string rank = UnitySystemConf.SystemData.m_MyOldPVPRank.ToString();
        // A stored rank of 0 is displayed as "10000+".
        if (UnitySystemConf.SystemData.m_MyOldPVPRank == 0)
        {
            rank = "10000+";
        }

        m_UIInfo.m_Label_PlayerRankNum1.text = rank;


    }

    void ShowEnemy()
    {
        // With no competitor record for the current enemy rank, the enemy side keeps whatever it
        // showed before.
        if (!CPVPEnter.Instance().m_CompetitorInfos.ContainsKey(UnitySystemConf.SystemData.m_CurEnemyRank))
        {
            return;
        }
        GameObject.Destroy(EnemyPlayerIocnInfo);
        EnemyPlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon);
        UI_PlayerIconUI enemyplayericoinfo = EnemyPlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
        EnemyPlayerIocnInfo.transform.parent = m_UIInfo.m_PlayerIconPos2.transform;
        EnemyPlayerIocnInfo.transform.localScale = Vector3.one;
        EnemyPlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
        EnemyPlayerIocnInfo.SetActive(true);

        int nHeadID = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_ucHeadID;
        int nFrameID = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_ucFrameID;
        int nLevel = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_ucLevel;
        StaticMethod.SetPlayHeadPic(enemyplayericoinfo.m_Sprite_PlayerHead, nHeadID);
        CData_PlayerHead_Element table = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.frame_head, nFrameID);
        enemyplayericoinfo.m_Sprite_Baner1.spriteName = table.m_HeadIcon;
        enemyplayericoinfo.m_Label_LvNum.text = nLevel.ToString();
        enemyplayericoinfo.m_Sprite_Vip.gameObject.SetActive(false);

        // The enemy's rank label shows the key under which the competitor record is stored.
        m_UIInfo.m_Label_PlayerRankNum2.text = UnitySystemConf.SystemData.m_CurEnemyRank.ToString();
        m_UIInfo.m_Label_PlayerName2.text = CPVPEnter.Instance().m_CompetitorInfos[UnitySystemConf.SystemData.m_CurEnemyRank].m_szSrcName;
    }

    void ChangeRank()
    {
        // Swaps the labels: an old rank of 120 against an enemy rank of 45 leaves the player
        // showing 45 and the enemy showing 120.
        if (UnitySystemConf.SystemData.m_PVPWinUp)
        {
            string rank = UnitySystemConf.SystemData.m_MyOldPVPRank.ToString();
            if (UnitySystemConf.SystemData.m_MyOldPVPRank == 0)
            {
                rank = "10000+";
            }

            m_UIInfo.m_Label_PlayerRankNum2.text = rank;
            m_UIInfo.m_Label_PlayerRankNum1.text = UnitySystemConf.SystemData.m_CurEnemyRank.ToString();
        }
    }

    void PlayVicEffect(UnityEngine.Object obj)
    {
        // A failed load leaves VicEffObj null, so the next ShowUI requests the effect again.
        if (obj == null)
            return;
        VicEffObj = GameObject.Instantiate(obj, m_UIInfo.m_Sprite_Gear1.transform.position, Quaternion.identity) as GameObject;
        // Sets the effect's render order relative to the gear sprite before the effect is parented
        // under it.
        ChangeRenderQueue.SetGoBeforeTarget(VicEffObj, m_UIInfo.m_Sprite_Gear1);
        VicEffObj.transform.parent = m_UIInfo.m_Sprite_Gear1.transform;
        VicEffObj.transform.localPosition = Vector3.zero;
        VicEffObj.transform.localScale = Vector3.one;
    }

    public IEnumerator PlayAction()
    {
        yield return new WaitForSeconds(0.4f);
        m_UIInfo.m_GameObject_Victory.SetActive(true);
        UIPlayTween buttonPlayTween1 = m_UIInfo.m_Button_1.GetComponent<UIPlayTween>();
        if (buttonPlayTween1 != null)
        {
            buttonPlayTween1.Play(true);
        }
        yield return new WaitForSeconds(1f);
        // A rank rise plays tweens 2 and then 4, 1.5 s apart; otherwise tween 3 plays alone.
        if (UnitySystemConf.SystemData.m_PVPWinUp)
        {

            UIPlayTween buttonPlayTween2 = m_UIInfo.m_Button_2.GetComponent<UIPlayTween>();
            if (buttonPlayTween2 != null)
            {
                buttonPlayTween2.Play(true);
            }
            yield return new WaitForSeconds(1.5f);
            UIPlayTween buttonPlayTween4 = m_UIInfo.m_Button_4.GetComponent<UIPlayTween>();
            if (buttonPlayTween4 != null)
            {
                buttonPlayTween4.Play(true);
            }

        }
        else
        {

            UIPlayTween buttonPlayTween3 = m_UIInfo.m_Button_3.GetComponent<UIPlayTween>();
            if (buttonPlayTween3 != null)
            {
                buttonPlayTween3.Play(true);
            }
        }
        yield return new WaitForSeconds(0.5f);
        ChangeRank();

        yield return new WaitForSeconds(2f);
        DeActive();
        // Cleared after use so that the next victory does not swap ranks unless the flag is set
        // again.
        UnitySystemConf.SystemData.m_PVPWinUp = false;
        // The first-rank-up panel opens with the current rank only when its dicItems is not empty.
        if(Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.Count>0)
            Mgr.UI.Active(FrameID.FRAME_PVPFIRSTRANKUP, UnitySystemConf.SystemData.m_PVPInfo.usRank);
        
    }
}
