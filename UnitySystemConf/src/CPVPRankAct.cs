/*
 * Drives the ranked PvP arena screen. The single panel instance binds a UI_PvPRankUI prefab and
 * shows the player's rank, season points and dan, the defence lineup, the opponent rows and the
 * challenge cooldown, and it turns button presses into server requests or into opening other
 * frames. Active stores a bool flag, then ActiveComplete calls Creat, which wires the listeners
 * once and refreshes every section on each activation. Public methods such as SetDefHeroList,
 * ChangeMyRank, ShowEnemy and ClearPVPCD change UnitySystemConf.SystemData or panel state and
 * redraw. Two coroutines share fields with the buttons: StartCDTime counts cooldown ticks in
 * m_uiTime, which OnBtnChallenge checks, and StartPlayEnemyList fills the opponent rows while
 * bShowEnemyListEnd blocks a new match request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// UI 逻辑处理;
/// </summary>

class CPVPRankAct : UIBasePanel
{
    /// <summary>
    /// Shared instance, set by the constructor and by Instance, so static callers reach whichever
    /// panel object was built last.
    /// </summary>
    public static CPVPRankAct pvpRankAct;
    /// <summary>
    /// Rank of the opponent chosen in OnBtnChallenge. SendChallengeMsg sends it later and treats 0
    /// as nothing selected.
    /// </summary>
    public int m_nCurCompetitorRank; //选中的对手排名
    /// <summary>
    /// Challenge limit behind the remaining-count label, the Change button and the buy button.
    /// Remaining = 5 minus SystemData.m_ucPVPCount.
    /// </summary>
    static int m_nMaxChallengeNum = 5;
    public int[] CompetitorRank = new int[4];
    /// <summary>
    /// Also the slot index for the next defence head: AddHeroDefList places it at 100 times this
    /// value and then increments it.
    /// </summary>
    private int m_nHeroHeadNum = 0;//头像数目
    /// <summary>
    /// Also the slot index for the next opponent row: AddEnemyList places it at 288 times this
    /// value, and GetGuideComponent matches guide ids against it.
    /// </summary>
    private int m_nHeroListNum = 0;//英雄列表刷新索引
    /// <summary>
    /// Copied from SystemData.m_PVPInfo.usRank in ShowMyRank. A value of 0 is handled as unranked
    /// throughout.
    /// </summary>
    public int nMyRank;
    /// <summary>
    /// Ticks counted by the running StartCDTime loop. Any nonzero value makes OnBtnChallenge
    /// refuse, and CalCDTime starts a new loop only while it is 0.
    /// </summary>
    public uint m_uiTime = 0u;
    /// <summary>
    /// Time.time of the last season countdown refresh. Update compares against it so CalTime runs
    /// about once per second.
    /// </summary>
    float fTimeTemp = 0.0f;
    public bool m_bStart = false;
    /// <summary>
    /// Set by ClearPVPCD so the running StartCDTime loop stops at its next tick, and so
    /// freshClearTimeUI leaves the buttons alone. CalCDTime resets it before starting a new loop.
    /// </summary>
    public bool m_bClearPVPCD = false;
    /// <summary>
    /// Taken from the Active argument. ShowUI opens the win frame only while this is true and
    /// SystemData.m_PVPWinUp is set, then clears it.
    /// </summary>
    public bool m_bPlayPVPWin = false;


    private GameObject PVPChoiceInfo;

    //UI列表记录
    public Dictionary<GameObject, int> m_GetChallengeBtnInfos = new Dictionary<GameObject, int>();//挑战按钮到列表对应关系
    /// <summary>
    /// Player buttons map to opponent rank. OnBtnPlayer looks the rank up here to open that
    /// player's info.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerInfoBtnInfos = new Dictionary<GameObject, int>();//查看玩家信息关系
    /// <summary>
    /// Icon objects map to opponent rank. ShowEnemy destroys every key before rebuilding.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerIconInfos = new Dictionary<GameObject, int>();//查看玩家头像
    /// <summary>
    /// Row objects map to their 0-based display slot, not to the rank.
    /// </summary>
    public Dictionary<GameObject, int> m_GetEnemyListInfos = new Dictionary<GameObject, int>();//敌人表，刷新滚动列表关系
    /// <summary>
    /// Attack and defence hero ID lists. m_HeroDefList holds only nonzero IDs, filled by
    /// InitDefHeroList or SetDefHeroList.
    /// </summary>
    public List<int> m_HeroAttList = new List<int>();//进攻列表
    public List<int> m_HeroDefList = new List<int>();//防守列表
    /// <summary>
    /// Head objects created by AddHeroDefList. ShowDefHero destroys them all before redrawing.
    /// </summary>
    public List<GameObject> m_HeroHead = new List<GameObject>();//显示头像
    /// <summary>
    /// Kept at 600 when the "PVPCD" config entry reports an error. The cooldown code treats it as
    /// seconds, counting one per WaitForSeconds(1) tick.
    /// </summary>
    public int nTimeCD = 600; //挑战CD时间，从系统配置中读取

    /// <summary>
    /// False while StartPlayEnemyList is still adding rows. OnBtnChangeEnemy does nothing until it
    /// is true again.
    /// </summary>
    bool bShowEnemyListEnd = true;
    /// <summary>
    /// Power used for each opponent's difficulty label. ShowEnemy sets it before the rows are
    /// built.
    /// </summary>
    int nMyTempPower = 0;

    /// <summary>
    /// Dan-up effect instance created by PlayEffStart1. It is destroyed when the dan-up panel
    /// closes or before a new effect loads.
    /// </summary>
    GameObject EffectObj = null;

    /// <summary>
    /// Resource name of the progress-bar glow, preloaded in Creat and placed by PlayEffStart.
    /// </summary>
    public string _keepBarEffectName = "PvPRankProgressBar";

    /// <summary>
    /// Resource name of the dan-up effect loaded by PlayEffect.
    /// </summary>
    string strEffect = "common_ui_pvpmorehero_RewardShow";


    // UI
    UI_PvPRankUI m_GetPVPRankActInfo = null;
    /// <summary>
    /// Static and overwritten by every opponent row AddEnemyList builds, so after a rebuild it
    /// refers to the last icon created.
    /// </summary>
    private static UI_PlayerIconUI m_uiPlayerIconInfo;
    public GameObject mUI_GetPVPRankAct = null;
    /// <summary>
    /// Set once the three base positions below are cached. Every later SetScreenAdapt call offsets
    /// from those cached positions.
    /// </summary>
    private bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    Vector3 m_RightCenterVec3;
    Vector3 m_LeftCenterVec3;
    /// <summary>
    /// Index of the highest VIP level, computed in Creat as the VIP table count minus one.
    /// OnBtnBuyChange compares the player's VIP level with it.
    /// </summary>
    int nVIPMax = 12;

    /// <summary>
    /// 构造函数;
    /// </summary>
    public CPVPRankAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registering here makes Instance return this object even when something other than
        // Instance built the panel.
        pvpRankAct = this;
        // Marks the panel as kept in navigation history and as full screen for the UIBasePanel
        // base.
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// 激活当前Frame;
    /// </summary>
    public override void Active(object arg)
    {
        // Unboxing requires the argument to be a boxed bool. Any other type, or null, throws
        // before base.Active runs. ShowUI reads the value later through ActiveComplete and Creat.
        m_bPlayPVPWin = (bool)arg;
        base.Active(arg);
        // Restarts the one-second timer that Update uses to refresh the season countdown.
        fTimeTemp = Time.time;
    }

    protected override void ActiveComplete()
    {
        // Runs before base.ActiveComplete, so the UI is filled in before the base class finishes
        // activation.
        Creat();
        base.ActiveComplete();
    }

    /// <summary>
    /// 获取单例;
    /// </summary>
    public static CPVPRankAct Instance()
    {
        // Builds the panel lazily with the arena frame ID and prefab when no instance exists yet.
        if (pvpRankAct == null)
        {
            pvpRankAct = new CPVPRankAct(FrameID.FRAME_PVPRANKACT, Enum_PrefabName.UI_PVPRank);
        }
        return pvpRankAct;
    }

    /// <summary>
    /// 创建活动界面;
    /// </summary>
    public void Creat()
    {
        // BeCreate guards the one-time setup: component lookup, listeners, config values, effect
        // preload, shop titles and VIP maximum. Everything after this block runs on every
        // activation.
        if (!BeCreate)
        {
            mUI_GetPVPRankAct = FrameObj;
            m_GetPVPRankActInfo = mUI_GetPVPRankAct.GetComponent<UI_PvPRankUI>();
            // The first player row is only a template. AddEnemyList clones it for each opponent,
            // so the original stays hidden.
            m_GetPVPRankActInfo.m_GameObject_Player1.SetActive(false);
            SetScreenAdapt();

            //设置PowpPVP的CD时间
            CData_ParameterConfig_Element parameterElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPCD");
            if (!parameterElement.GetError())
            {
                // Integer division by 1000. For example, a config value "600000" gives 600, and
                // int.Parse throws if the value is not a number.
                nTimeCD = int.Parse(parameterElement.m_Value) / 1000;
            }
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Rule).onClick = OnBtnRule;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_LeagueHelp).onClick = OnBtnRule_Point;
            // Close plays the back-button sound itself, so the generic click sound is turned off
            // for this button.
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Close).bPlayBtnMusic = false;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_AdjustTeaqm).onClick = OnBtnChangeTeam;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_GetReward).onClick = OnBtnGetReward;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_PvpShop1).onClick = OnBtnOpenPVPShop1;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_PvpShop2).onClick = OnBtnOpenPVPShop2;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Rank).onClick = OnBtnShowRankList;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Change).onClick = OnBtnChangeEnemy;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_BuyChange).onClick = OnBtnBuyChange;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_WarDate).onClick = OnBtnWarDataClicked;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Confirm).onClick = OnBtnConfirm;
            // Both recharge buttons open the same VIP recharge frame.
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_charge2).onClick = OnBtnRecharge;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_charge1).onClick = OnBtnRecharge;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_ClosePrice).onClick = OnBtnClosePrice;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_ClearTime).onClick = OnBtnClearTime;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_MyDanConfirm).onClick = OnBtnCloseMyDanUp;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_ViewSeasonReward).onClick = OnBtnViewSeasonreward;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Sprite_ChoseShopBlackClose.gameObject).onClick = OnBtnChoseShopBlackClose;
                        
            // 预加载特效
            Game.ResourceManager.Instance.AddTaskLoad(_keepBarEffectName, PlayEffStart);

            // Shop titles come from the shop refresh table by shop type. A label keeps its prefab
            // text when the lookup fails.
            CData_ShopBrush_Element shopBrushElement = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopSource.PvP);
            if (!shopBrushElement.GetError())
            {
                m_GetPVPRankActInfo.m_Label_PvpPvpShop1Name.text =shopBrushElement.m_TitleText;
            }

            shopBrushElement = CData_ShopBrush.GetInstance().GetValue_ByShopType((int)UIShop.ShopSource.PvPMoreHero);
            if (!shopBrushElement.GetError())
            {
                m_GetPVPRankActInfo.m_Label_PvpPvpShop2Name.text = shopBrushElement.m_TitleText;
            }
           
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Share).onClick = OnShare;


            // Assumes the VIP table holds one entry per level starting at 0, so the last index is
            // the top level.
            nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }
        // From here on, each activation requests the rank-match count and then refreshes rank,
        // defence lineup, pet, season countdown and the resource bar.
        GameAllEx.Instance.SendGetRankMatchNum();
        ShowUI();
        InitDefHeroList();
        ShowDefHero();
        ShowDefPet();

        CalTime();

        // Switches the shared resource bar to the arena coin. Close sets it back to CT_NULL.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);//设置资源条显示梅林币
    }

    /// <summary>
    /// 根据配置显示分享按钮
    /// </summary>
    /// <param name="bShow"></param>
    void ShowShareBtn(bool bShow)
    {
        // The button is shown only when the "ShareSettingOpen" value is nonzero, bShow is true and
        // InitServerConfig.bIosReview is false. If the lookup fails, the button keeps its current
        // state. int.Parse throws on a non-numeric value.
        CData_ParameterConfig_Element shareElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!shareElement.GetError())
        {
            m_GetPVPRankActInfo.m_Button_Share.SetActive(int.Parse(shareElement.m_Value) != 0 && bShow && !InitServerConfig.bIosReview);
        }
    }

    /// <summary>
    /// 分享按钮事件监听
    /// </summary>
    /// <param name="go"></param>
    void OnShare(GameObject go)
    {
       // Asks for share text of the PvP-point share type, passing the current rank.
       GameAllEx.Instance.GetShareText((int)Game.GetBaseIdNumber.EShareType.eShareType_PvpPoint, nMyRank);
    }

    /// <summary>
    /// 加载特效的回调，进度条光特效
    /// </summary>
    /// <param name="obj"></param>
    void PlayEffStart(UnityEngine.Object obj)
    {
        // A failed load is only logged, and the bar is left without its glow.
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepBarEffectName + " failed!");
            return;
        }
        GameObject go = UnityEngine.Object.Instantiate(obj, m_GetPVPRankActInfo.m_ScoreProgressBar_Foreground.transform.position, Quaternion.identity) as GameObject;

        // Puts the glow's render order behind the bar foreground and scales it to the container's
        // x scale before parenting it.
        ChangeRenderQueue.SetGoBehindTarget(go, m_GetPVPRankActInfo.m_ScoreProgressBar_Foreground);
        EffectScaler.Instance.UpdateScaler(go, m_GetPVPRankActInfo.m_GameObject_ProgressBarEff.transform.localScale.x);
        go.transform.parent = m_GetPVPRankActInfo.m_GameObject_ProgressBarEff.transform;
    }

    /// <summary>
    /// 在这里设置UI元素的位置
    /// </summary>
    public override void SetScreenAdapt()
    {
        // SetScreenAdapt can be called before Creat has bound the UI component, so it returns
        // until that exists.
        if (m_GetPVPRankActInfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();


        // 如果该界面不需要做自适应，或者重新获取位置
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // 初始化界面上的UI元素位置
        if (!bInitScreenAdapt)
        {
            // Base positions are cached only once, so repeated calls never add the deltas twice.
            // Example: cached title y 300 and m_fAdaptDeltaY 20 give 320 on every call.
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_GetPVPRankActInfo.m_TopTitle.transform.localPosition;
            m_RightCenterVec3 = m_GetPVPRankActInfo.m_RightCenter.transform.localPosition;
            m_LeftCenterVec3 = m_GetPVPRankActInfo.m_LeftCenter.transform.localPosition;
        }

        // 顶部标题和按钮
        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_GetPVPRankActInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        // 积分奖励面板
        x = m_RightCenterVec3.x - screenAdapt.m_fAdaptDeltaX;
        y = m_RightCenterVec3.y;
        z = m_RightCenterVec3.z;
        m_GetPVPRankActInfo.m_RightCenter.transform.localPosition = new Vector3(x, y, z);

        // 商店按钮面板
        x = m_LeftCenterVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = m_LeftCenterVec3.y;
        z = m_LeftCenterVec3.z;
        m_GetPVPRankActInfo.m_LeftCenter.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// 关闭当前界面;
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// 设置防守英雄ID列表
    /// </summary>
    public void SetDefHeroList(byte[] DefHeroList)
    {
        // Zero entries are empty slots and are dropped. The raw array, zeros included, is still
        // stored in SystemData so InitDefHeroList can read the slots later.
        m_HeroDefList.Clear();
        for (int i = 0; i < DefHeroList.Length; i++)
        {
            if (DefHeroList[i] == 0)
            {
                continue;
            }
            m_HeroDefList.Add(DefHeroList[i]);
        }
        UnitySystemConf.SystemData.m_PVPInfo.ucDefHero = DefHeroList;
        ShowDefHero();
    }
    public void SetPVPGun(int nGunID)
    {
        // Both strings stay empty when the gun lookup fails, which blanks the name label and the
        // sprite.
        string nPic = string.Empty;
        string nTips = string.Empty;

        // The lock sprite shows for any gun ID of 0 or less.
        m_GetPVPRankActInfo.m_Sprite_AttackGunLock.gameObject.SetActive(nGunID <= 0);//防守英雄枪械锁定状态

        CData_Gunskill_Element gunElement = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
        if (!gunElement.GetError())
        {
            nPic = gunElement.m_GunPic;
            nTips = gunElement.m_GunName;
        }
        m_GetPVPRankActInfo.m_Label_AttackGunName.text = nTips;
        m_GetPVPRankActInfo.m_Sprite_AttackGun.spriteName = nPic;

    }
    /// <summary>
    /// 展示防守猫
    /// </summary>
    public void ShowDefPet()
    {
        // Nothing changes when no pet is selected (ID 0), or when the pet table has no entry for
        // the pet ID and summon level.
        if(StaticMethod.GetCurPetID() != 0)
        {
            int petId = StaticMethod.GetCurPetID();
            // The summon level is both part of the table lookup key and the number shown on the
            // level label.
            int key = LeadSummon.Instance().GetSummonLv(petId);
            CData_Pet_Element petElement = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petId, key);
            if (!petElement.GetError())
            {
                // Hides the empty summon placeholder once an icon is available.
                m_GetPVPRankActInfo.m_SummonPos.SetActive(false);
                m_GetPVPRankActInfo.m_Sprite_SummonIcon.spriteName = petElement.m_PetHeadPic;
                m_GetPVPRankActInfo.m_Label_SummonLvNum.text = key.ToString();//宠物等级暂时不用ID，待宠物进阶确认后看是否需要添加ID属性
            }       
        }     
    }

    /// <summary>
    /// 展示防守阵容中的英雄头像
    /// </summary>
    public void ShowDefHero()
    {
        // Resetting the slot counter before destroying the old heads makes the new heads lay out
        // again from x = 0.
        m_nHeroHeadNum = 0;
        foreach (var obj in m_HeroHead)
        {
            UnityEngine.Object.Destroy(obj);
        }
        m_HeroHead.Clear();
        float uiAllAbilityNum = 0.0f;
        // AddHeroDefList skips heroes missing from SystemData.m_heroInfos. Their power is still
        // added here if Data_HeroProperty has them, and heroes absent from that data add nothing.
        foreach (var heroId in m_HeroDefList)
        {
            AddHeroDefList(heroId);
            if (Data_HeroProperty.GetData().m_Data.ContainsKey(heroId))
            {
                uiAllAbilityNum += Data_HeroProperty.GetData().m_Data[heroId].GetFinalAbility();
            }
        }
        // Shows the summed final ability of the defence heroes. An empty list shows 0.
        m_GetPVPRankActInfo.m_Label_FightNum.text = uiAllAbilityNum.ToString();
    }

    /// <summary>
    /// 播放敌人的排名列表
    /// </summary>
    public IEnumerator StartPlayEnemyList()
    {
        bShowEnemyListEnd = false;
        // Copies the competitor map into a list, so the loop walks a snapshot and can be sorted by
        // rank, smallest rank number first.
        List<KeyValuePair<int, PoolHeroDataDB_Simple>> lst = new List<KeyValuePair<int, PoolHeroDataDB_Simple>>(CPVPEnter.Instance().m_CompetitorInfos_Simple);
        lst.Sort(delegate(KeyValuePair<int, PoolHeroDataDB_Simple> s1, KeyValuePair<int, PoolHeroDataDB_Simple> s2) { return s1.Key.CompareTo(s2.Key); });//升序排列

        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> pair in lst)
        {
            // Waits 0.1 s before each row, so four opponents take about 0.4 s to appear.
            yield return new WaitForSeconds(0.1f);
            AddEnemyList(pair.Key);
        }
        bShowEnemyListEnd = true;
    }
    /// <summary>
    /// 进入主界面读取防守英雄列表;
    /// </summary>
    public void InitDefHeroList()
    {
        m_HeroDefList.Clear();
        // Reads exactly five slots, so ucDefHero must have at least five entries. Zero slots are
        // skipped, matching SetDefHeroList.
        for (int i = 0; i < 5; i++)
        {
            int nHeroID = UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[i];
            if (nHeroID == 0)
            {
                continue;
            }
            m_HeroDefList.Add(nHeroID);
        }
        SetPVPGun(UnitySystemConf.SystemData.m_GurPVPDefGunID);
    }
    /// <summary>
    /// 显示界面相关与进入服务器无关的UI;
    /// </summary>
    public void ShowUI()
    {
        // Closes the shop chooser that OnBtnGetReward may have left open.
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);
        //使用3010号的消息
        GameAllEx.Instance.SendGetPvpInfoMsg();//得到pvp开启时间

        // Reset first, so the old point count is 0 when JsonHashIDs.PVPOldPoint is empty.
        // Otherwise it is read from PlayerPrefs, keyed per user ID.
        UnitySystemConf.SystemData.m_uiPVPOldPoint = 0;
        string strKey = JsonHashIDs.PVPOldPoint;
        if (strKey != string.Empty)
        {
            UnitySystemConf.SystemData.m_uiPVPOldPoint = (uint)PlayerPrefs.GetInt(strKey + UnitySystemConf.SystemData.uID);
        }
        // Both dan indexes come from the introduction panel's lookup with the same arguments, one
        // for the stored old points and one for the current points.
        int nOldRankIndex = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(0, 4, (int)UnitySystemConf.SystemData.m_uiPVPOldPoint);
        int nNewRankIndex = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(0, 4, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
        // When the dan rises, the dan-up popup opens with its confirm and share buttons hidden.
        // showCD reveals them after 1.5 s. The new points are saved, so the same rise is not shown
        // again on the next visit.
        if (nNewRankIndex > nOldRankIndex)// 排名等级发生变化;
        {
            m_GetPVPRankActInfo.m_Button_MyDanConfirm.SetActive(false);
            ShowShareBtn(false);
            m_GetPVPRankActInfo.m_GameObject_MyDanUp.SetActive(true);
            ShowDan(nNewRankIndex);
            UnitySystemConf.SystemData.m_uiPVPOldPoint = UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;
            PlayerPrefs.SetInt(strKey + UnitySystemConf.SystemData.uID, (int)UnitySystemConf.SystemData.m_uiPVPOldPoint);
        }
        if (m_bPlayPVPWin)
        {
            // m_PVPWinUp is set by ChangeMyRank when a win improved the rank.
            if (UnitySystemConf.SystemData.m_PVPWinUp)// 排行发生变化;
            {
                Mgr.UI.Active(FrameID.FRAME_PVPWIN);
                m_bPlayPVPWin = false;
            }
        }
        ShowMyRank();
        // The score-speed text is filled only for a ranked player whose reward row exists.
        // Otherwise the label keeps its previous text.
        int nRewardRankIndex = GameAllEx.Instance.GetCurRankRewardIndex(nMyRank);
        CData_PVPIntegralReward_Element curIntegralReward = CData_PVPIntegralReward.GetInstance().GetValue_ByPackId(nRewardRankIndex);
        if (!curIntegralReward.GetError() && nMyRank != 0)
        {
            CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPScoreSpeed");
            if (!val.GetError())
            {
                m_GetPVPRankActInfo.m_Label_ScoreSpeedNum.text = SystemTextManager.ModifyString(val.m_Name, "%d", curIntegralReward.m_IntergralReward);
            }
        }
        m_GetPVPRankActInfo.m_Sprite_PShopRedPoint.gameObject.SetActive(UIShop.RedPointShow(UIShop.ShopSource.PvP));
        // Order matters: challenge count first, then cooldown buttons, then the countdown.
        // freshClearTimeUI overrides Change and BuyChange visibility set by freshChallengeNumUI.
        RefSeasonScoreNum();
        freshChallengeNumUI();
        freshClearTimeUI();
        CalCDTime();
        m_GetPVPRankActInfo.m_Label_pvpcurrencyNum.text = UnitySystemConf.SystemData.m_uiArenaGold.ToString();
    }

    /// <summary>
    /// 设置我的排名
    /// </summary>
    public void ShowMyRank()
    {
        // For a ranked player the rank number replaces the "PVPRankIntroduction0" text. For rank 0
        // the NoRank label shows and the number label is hidden. Nothing here changes if that text
        // lookup fails.
        nMyRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
        CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
        if (!val.GetError())
        {
            string szText = val.m_Name;
            if (nMyRank != 0)
            {
                szText = nMyRank.ToString();
                m_GetPVPRankActInfo.m_Label_NoRank.gameObject.SetActive(false);
            }
            else
            {
                m_GetPVPRankActInfo.m_Label_NoRank.gameObject.SetActive(true);
            }
            m_GetPVPRankActInfo.m_Label_MyRankNum.gameObject.SetActive(0 != nMyRank);
            m_GetPVPRankActInfo.m_Label_MyRankNum.text = szText;
        }
        // The gun shown is always SystemData.m_GurPVPDefGunID.
        SetPVPGun(UnitySystemConf.SystemData.m_GurPVPDefGunID);//这里是获取自己的枪械
    }
	
	private void OnBtnChoseShopBlackClose(GameObject go)
	{
		m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);
	}
	
	private void OnBtnViewSeasonreward(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_PVPRANKDANALLINFO);
	}
	
	/// <summary>
	/// Closing the popup also destroys the dan-up effect, so a later popup starts without a
	/// leftover instance.
	/// </summary>
	private void OnBtnCloseMyDanUp(GameObject go)
	{
		m_GetPVPRankActInfo.m_GameObject_MyDanUp.SetActive(false);
		UnityEngine.Object.Destroy(EffectObj);
		EffectObj = null;		
	}
	
	public void ShowDan(int nDanIndex)
	{
		// Looks up the dan by pack type 4 and the dan index. On a miss the icon, tweens and name
		// are left unchanged, but the delayed effect still runs.
		CData_PvpRankReward_Element rewardElement =  CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(4, nDanIndex);
		if(!rewardElement.GetError())
		{
			m_GetPVPRankActInfo.m_Sprite_MyDanUP.spriteName = rewardElement.m_icon;
			UITweener[] _tweeners = m_GetPVPRankActInfo.m_Sprite_MyDanUP.GetComponents<UITweener>();
			foreach (UITweener tweener in _tweeners)
			{
				// Each tweener is rewound and replayed, so the icon animation restarts whenever
				// the popup reopens.
				tweener.ignoreTimeScale = false;
				tweener.ResetToBeginning();
				tweener.PlayForward();
			}
			m_GetPVPRankActInfo.m_Label_MyDanUpDanName.text = rewardElement.m_ShowName;
		}		
		// Runs on the shared Mgr instance, because this panel class has no MonoBehaviour of its
		// own to run coroutines on.
		Mgr.Instance.StartCoroutine(showCD());		
	}
	
	/// <summary>
    /// 延时播放
    /// </summary>
    /// <returns></returns>
	public IEnumerator showCD()
	{
		// At 1 s the effect and sound start. At 1.5 s the confirm and share buttons appear, so the
		// popup cannot be dismissed before then.
		yield return new WaitForSeconds(1.0f);
		PlayEffect();
        MusicPlayer.StartPlayMusic("Sounds/UI/herotupo2");
		yield return new WaitForSeconds(0.5f);
		m_GetPVPRankActInfo.m_Button_MyDanConfirm.SetActive(true);
        ShowShareBtn(true);
	}
	
	private void PlayEffect()
	{
		// Any earlier effect is destroyed first. PlayEffStart1 stores the new one once loading
		// finishes.
		UnityEngine.Object.Destroy(EffectObj);
		EffectObj = null;
		if(EffectObj == null)
		{
			Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart1);
		}
	}
	
    
	private void PlayEffStart1(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + strEffect + " failed!");
            return;
        }

		EffectObj = UnityEngine.Object.Instantiate(obj, m_GetPVPRankActInfo.m_GameObject_MyDanUpEffPos.transform.position, Quaternion.identity) as GameObject;

        // 为特效设置RenderQueue
        ChangeRenderQueue.SetGoBeforeTarget(EffectObj, m_GetPVPRankActInfo.m_Label_MyDanUpDanName);

        EffectObj.transform.parent = m_GetPVPRankActInfo.m_GameObject_MyDanUpEffPos.transform;
    }

	/// <summary>
    /// RefSeasonShow
    /// </summary>	
	public void RefSeasonShow()
	{
		// Falls back to "0" when "PvpPoints" is missing, so any positive point total counts as
		// above the threshold.
		string szPvpPoint = "0";
		CData_ParameterConfig_Element pointElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpPoints");
        if (!pointElem.GetError())
        {
            szPvpPoint = pointElem.m_Value;
        }

		// When m_ucRankMatchFlag is 0, the score speed shows plus either the progress bar (points
		// at or below the threshold) or the top-level group (points above it). Any other flag
		// shows only the season-end group. Example: threshold 3000 and 3200 points show the
		// top-level group.
		bool bMax = UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint > int.Parse(szPvpPoint);
		m_GetPVPRankActInfo.m_Label_ScoreSpeedNum.gameObject.SetActive(UnitySystemConf.SystemData.m_ucRankMatchFlag == 0);
		m_GetPVPRankActInfo.m_GameObject_ScoreProgressBarGroup.SetActive(UnitySystemConf.SystemData.m_ucRankMatchFlag == 0 && !bMax);
		m_GetPVPRankActInfo.m_GameObject_GettoTopLvGroup.SetActive(UnitySystemConf.SystemData.m_ucRankMatchFlag == 0 && bMax);
		m_GetPVPRankActInfo.m_GameObject_SeasonEndGroup.SetActive((UnitySystemConf.SystemData.m_ucRankMatchFlag != 0));	
		
		// The top-level rank label shows m_ucRankMatch, or the "PVPRankIntroduction0" text when
		// that rank is 0.
		int nRank = UnitySystemConf.SystemData.m_ucRankMatch;
		CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
		if (!val.GetError())
		{
			string szText = val.m_Name;
			if (nRank != 0)
			{
				szText = nRank.ToString();
			}						
			m_GetPVPRankActInfo.m_Label_SeasonScoreRankTopLvGroup.text = szText;
		}
	}	
	
	/// <summary>
    /// RefSeasonScoreNum
    /// </summary>	
	public void RefSeasonScoreNum()
	{
		m_GetPVPRankActInfo.m_Label_SeasonScoreNum.text = UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint.ToString();
		m_GetPVPRankActInfo.m_Label_SeasonScoreNumTopLvGroup.text = UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint.ToString();
		int v1 = 0;
		int v2 = 0;
		// Finds the dan threshold the points are heading for (v2) and the one before it (v1) in
		// pack type 4.
		int nPVPPoint = GetCurRankRewardIndex(4, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint, out v1, out v2);
		// Progress is the share of the gap between the two thresholds. Example: v1 100, v2 300 and
		// 250 points give (250-100)/200 = 0.75. Points above every threshold return 0 with v2 left
		// at 999999.
		float fProgress = ((int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint - v1) / (float)(v2 - v1);
		m_GetPVPRankActInfo.m_ScoreProgressBar.value = fProgress;
		m_GetPVPRankActInfo.m_Label_SeasonScoreNumNext.text = v2.ToString();
		CData_PvpRankReward_Element rewardElement = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(4, nPVPPoint);
		if (!rewardElement.GetError())
		{
			m_GetPVPRankActInfo.m_Sprite_MyDan.spriteName = rewardElement.m_icon;
			m_GetPVPRankActInfo.m_Label_MyDan.text = rewardElement.m_ShowName;
		}				
	}
	
	public int GetCurRankRewardIndex(int nRewardType, int nPVPPoint, out int v1, out int v2)
	{
		// v1 defaults to 0 and v2 to 999999, so a point total below the first threshold visited
		// gives v1 = 0.
		v1 = 0;
		v2 = 999999;
		Dictionary<int, CData_PvpRankReward_Element> mInfos = CData_PvpRankReward.GetInstance().GetValue_ByPackType(nRewardType);
		// Walks the elements in the dictionary's enumeration order. It returns the first PackId at
		// or above the points, and v1 holds the PackId visited just before it. Example: order 100,
		// 300, 600 with 300 points returns 300, v1 100, v2 300.
		foreach (CData_PvpRankReward_Element element in mInfos.Values)
		{
			if (element.m_PackId >= nPVPPoint)
			{
				v2 = element.m_PackId;
				return element.m_PackId;
			}
			v1 = element.m_PackId;
		}
		return 0;
	}

    public void OnBtnWarDataClicked(GameObject go)
    {
        SendWarDateInfoMsg();
    }

    private void SendWarDateInfoMsg()
    {
        CSMsgRequestGetBattleReport cmd = new CSMsgRequestGetBattleReport();

        // Requests the battle report with type 0.
        cmd.m_ucType = (byte)0;
        AppInvoker.CallServer((int)MsgID.eMsgRequestGetBattleReport, cmd);
    }

    /// <summary>
    /// 初始化时要计算一次剩余挑战CD时间;
    /// </summary>
    public void CalCDTime()
    {
        // The countdown is hidden first, so it stays hidden when the time window check fails.
        m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(false);
        //比赛结束之前两分钟需要隐藏CD时间，等比赛结束后再显示
        if (!IsCanCalCDTime())
        {
            return;
        }
        m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(true);

        System.DateTime lastdate = new System.DateTime(1970, 1, 1);
        lastdate = lastdate.AddSeconds(UnitySystemConf.SystemData.m_uiLastPVPTime);
        lastdate = lastdate.ToLocalTime();
        // If the last challenge time is ahead of the server clock, the method stops after making
        // the label visible and starts no timer.
        if (UnitySystemConf.SystemData.m_uiLastPVPTime > CTools.Instance().GetSeverTime())
        {
            return;
        }
        // Elapsed seconds since the last challenge. Example: server 1000 and last 700 give 300,
        // shown as "5:00" with nTimeCD 600, and the label stays visible while elapsed is at most
        // nTimeCD.
        uint uiTime = CTools.Instance().GetSeverTime() - UnitySystemConf.SystemData.m_uiLastPVPTime;
        CDTime((uint)nTimeCD - uiTime);        
        m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive((uiTime <= nTimeCD));
        
        // m_uiTime is 0 only when no StartCDTime loop is counting, so this avoids starting a
        // second loop.
        if (m_uiTime == 0)
        {
            m_bClearPVPCD = false;
            Mgr.Instance.StartCoroutine(StartCDTime());
        }
    }

    /// <summary>
    /// 当比赛结束之前两分钟，冷却时间隐藏，当比赛结束后再计算冷却时间进行显示
    /// </summary>
    /// <returns></returns>
    public bool IsCanCalCDTime()
    {
        bool bIsOpenTime = true;
        // The challenge countdown is not computed from 20:30 to 20:59 server-zone time. Inside
        // that window CalCDTime hides the countdown and freshClearTimeUI leaves the buttons as
        // they are.
        System.DateTime pvpLocalDate = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        if(pvpLocalDate.Hour == 20  && pvpLocalDate.Minute >= 30)
        {
            bIsOpenTime = false;
        }
        return bIsOpenTime;
    }
    /// <summary>
    /// 点击清除CD;
    /// </summary>
    public void ClearPVPCD()
    {
        // Sets the flag the running StartCDTime loop checks, and hides the clear button right away
        // instead of waiting for that loop's next tick.
        m_bClearPVPCD = true;
        m_GetPVPRankActInfo.m_GameObject_ClearTime.SetActive(false);
        m_GetPVPRankActInfo.m_Button_Change.SetActive(true);
        // Zeroing m_uiTime lets OnBtnChallenge accept a challenge at once.
        m_uiTime = 0;
    }
    /// <summary>
    /// 计算当前挑战CD时间，如果大于设置的CD时间;
    /// 则隐藏CD时间;
    /// </summary>
    public IEnumerator StartCDTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Counts ticks since the loop started. OnBtnChallenge refuses while this is above 0.
            m_uiTime++;

            uint uiCurTime = CTools.Instance().GetSeverTime();
            uint uiTime = uiCurTime - UnitySystemConf.SystemData.m_uiLastPVPTime;
            CDTime((uint)nTimeCD - uiTime);
            // The loop ends when the server clock is behind the last challenge time, when more
            // than nTimeCD seconds have passed, or when ClearPVPCD set its flag. It then zeroes
            // m_uiTime and hides the countdown and clear button.
            if (uiCurTime < UnitySystemConf.SystemData.m_uiLastPVPTime || uiTime > nTimeCD || m_bClearPVPCD)
            {
                m_uiTime = 0;
                // Uses Unity's object bool check, so a destroyed UI component counts as missing
                // and is not touched.
                if (m_GetPVPRankActInfo)
                {
                    m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(false);
                    m_GetPVPRankActInfo.m_GameObject_ClearTime.SetActive(false);
                    // The Change button comes back only while fewer than 5 challenges are used.
                    m_GetPVPRankActInfo.m_Button_Change.SetActive(m_nMaxChallengeNum > UnitySystemConf.SystemData.m_ucPVPCount);
                }
                break;
            }
        }
    }
    public void CDTime(uint uiTime)
    {
        // Adds a leading zero to seconds below 10. Examples: 65 gives "1:05", 70 gives "1:10", 600
        // gives "10:00".
        string strSecPad = "0";
        if (uiTime % 60 >= 10)
            strSecPad = string.Empty;
        m_GetPVPRankActInfo.m_Label_Countdown.text = (uiTime / 60).ToString() + ":" + strSecPad + (uiTime % 60).ToString();
    }
    /// <summary>
    /// 发送购买挑战次数消息;
    /// </summary>
    public void OnBtnConfirm(GameObject go)
    {
        C2SMsgBuyPVPCount cmd = new C2SMsgBuyPVPCount();
        AppInvoker.CallServer((int)MsgID.eMsg_BuyPVPCount, cmd);
    }
    public void OnBtnClosePrice(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_BuyNum.SetActive(false);
    }
    /// <summary>
    ///  充值VIP
    /// </summary>
    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }
    /// <summary>
    /// 发送
    /// </summary>
    public void OnBtnClearTime(GameObject go)
    {
        // Players below VIP level 2 get message tip 10051 and no clear-cooldown request is sent.
        if (UnitySystemConf.SystemData.m_ucVipLv < 2)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10051);
            return;
        }
        CSMsgRequestBuyPvpCD cmd = new CSMsgRequestBuyPvpCD();
        AppInvoker.CallServer((int)MsgID.eMsgRequestBuyPvpCD, cmd);
    }    
    /// <summary>
    /// 购买挑战次数;
    /// </summary>
    public void OnBtnBuyChange(GameObject go)
    {
        // nVIPMax comes from Creat. At the top level the VIP tip stays hidden, so the price view
        // shows even with no purchases left.
        bool bMax = UnitySystemConf.SystemData.m_ucVipLv == nVIPMax;//满级以后按钮还是可以点，不变灰				
		CData_Vip_Element vipData = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
		if (!vipData.GetError())
		{
			// m_BuyPKFight is the purchase allowance for this VIP level, and nBuyChallgeNum the
			// purchases already made. Remaining = allowance minus purchases, shown red when it
			// reaches 0. Example: allowance 3 and 1 bought show "2/3".
			int nBuyChallgeNum = SystemGlobal.m_activity.m_ucBuyPvpCount;		
			m_GetPVPRankActInfo.m_GameObject_BuyNum.SetActive(true);			
			bool bShowVipTips = (vipData.m_BuyPKFight <= nBuyChallgeNum) && !bMax;
			m_GetPVPRankActInfo.m_GameObject_VipTips.SetActive(bShowVipTips);
			m_GetPVPRankActInfo.m_GameObject_Price.SetActive(!bShowVipTips);
			string szDesc = string.Empty;
			szDesc = ((vipData.m_BuyPKFight == nBuyChallgeNum ? "[f00500]" : "[ffffff]")) + (vipData.m_BuyPKFight - nBuyChallgeNum) + "[-]";
			m_GetPVPRankActInfo.m_Label_BuyNum.text = szDesc + "/" + vipData.m_BuyPKFight.ToString();			
			string szMoney = "???";
			bool bEnough = true;
			// The price depends on the purchase count. Confirm is disabled when the price is above
			// SystemData.m_uiDamond.
			int nPrice = CTools.Instance().GetMoneyByTypeAndBuyCount((int)money_type.money_pvp_damond, SystemGlobal.m_activity.m_ucBuyPvpCount);
			bEnough = nPrice <= UnitySystemConf.SystemData.m_uiDamond;
			szMoney = (bEnough ? "[ffffff]" : "[f00500]") + nPrice.ToString() + "[-]";
			m_GetPVPRankActInfo.m_Label_Price.text = szMoney;
			UIButton _curButton = m_GetPVPRankActInfo.m_Button_Confirm.GetComponent<UIButton>();
			if (_curButton != null)
			{
				_curButton.isEnabled = bEnough;
			}
		}
    }

    public void freshChallengeNumUI()
    {
        if (m_GetPVPRankActInfo)
        {
            // Example: 5 challenges used leave 0, which shows the price and the buy button (unless
            // InitServerConfig.bIosReview is set) and hides Change.
            int nLastCount = m_nMaxChallengeNum - UnitySystemConf.SystemData.m_ucPVPCount;
            m_GetPVPRankActInfo.m_Label_LastTime.text = nLastCount.ToString() + "/" + m_nMaxChallengeNum.ToString();
            m_GetPVPRankActInfo.m_Sprite_RockPrice.gameObject.SetActive(0 == nLastCount);            
            m_GetPVPRankActInfo.m_Label_Price.gameObject.SetActive(0 == nLastCount);
            m_GetPVPRankActInfo.m_Button_Change.SetActive(0 != nLastCount);
            m_GetPVPRankActInfo.m_Button_BuyChange.SetActive(nLastCount == 0 && !InitServerConfig.bIosReview);
        }
    }
    public void freshClearTimeUI()
    {
        // Does nothing after a cooldown clear, or in the 20:30 window where IsCanCalCDTime returns
        // false.
        if (m_GetPVPRankActInfo && !m_bClearPVPCD)
        {
            if (IsCanCalCDTime() == false)
            {
                return;
            }
            uint uiTime = CTools.Instance().GetSeverTime() - UnitySystemConf.SystemData.m_uiLastPVPTime;
            // bCD is true while fewer than nTimeCD seconds have passed since the last challenge.
            bool bCD = (uiTime < nTimeCD);
            int nLastCount = m_nMaxChallengeNum - UnitySystemConf.SystemData.m_ucPVPCount;
            // The clear-cooldown group shows only while challenges remain and the cooldown is
            // running. Change shows only while challenges remain and the cooldown is over.
            m_GetPVPRankActInfo.m_GameObject_ClearTime.SetActive(nLastCount > 0 && bCD && !(0 == nLastCount));
            int nPrice = CTools.Instance().GetMoneyByTypeAndBuyCount((int)money_type.money_pvp_clearcd, SystemGlobal.m_activity.m_ucBuyPvpCDCount);
            m_GetPVPRankActInfo.m_Label_ClearTimePrice.text = nPrice.ToString();
            m_GetPVPRankActInfo.m_Sprite_RockPrice.gameObject.SetActive(true);
            m_GetPVPRankActInfo.m_Button_Change.SetActive(nLastCount != 0 && !bCD);
            m_GetPVPRankActInfo.m_Button_BuyChange.SetActive(nLastCount == 0 && !InitServerConfig.bIosReview);
        }
    }
    /// <summary>
    /// 竞技场挑战胜利后，如能打破自己排名则改变自己排名;
    /// </summary>
    public void ChangeMyRank(bool bWin, ushort usRankNum)
    {
        // The win-up flag is cleared on every call, so ShowUI opens the win frame only after a win
        // that improved the rank.
        UnitySystemConf.SystemData.m_PVPWinUp = false;
        if (m_GetPVPRankActInfo != null)
        {
            if (usRankNum > 0 && bWin)
            {
                // A smaller number is a better rank. Example: current 120 and new 85 updates the
                // rank, while current 50 and new 85 leaves it. An unranked player (0) always takes
                // the new rank.
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank > usRankNum || UnitySystemConf.SystemData.m_PVPInfo.usRank == 0)
                {
                    UnitySystemConf.SystemData.m_PVPWinUp = true;
                    nMyRank = usRankNum;
                    m_GetPVPRankActInfo.m_Label_MyRankNum.text = usRankNum.ToString();
                    m_GetPVPRankActInfo.m_Label_NoRank.gameObject.SetActive(false);
                    UnitySystemConf.SystemData.m_PVPInfo.usRank = usRankNum;
                }
            }
        }
    }
    public void AddHeroDefList(int nHeroID)
    {
        // Heroes missing from SystemData.m_heroInfos get no head, and the slot counter does not
        // advance, so no gap appears.
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroID))
        {
            //未解锁不显示   
            return;
        }
        GameObject go;
        float fScale = 0.8f;
        float fDis = 100.0f;
        go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        go.transform.parent = m_GetPVPRankActInfo.m_AttackTeamGroup.transform;
        // Heads are 100 units apart at 0.8 scale. Example: the third head sits at x = 200.
        go.transform.localPosition = new Vector3(fDis * (m_nHeroHeadNum), 0f, 0f);
        go.transform.localScale = new Vector3(fScale, fScale, fScale);
        go.SetActive(true);
        m_HeroHead.Add(go);
        m_nHeroHeadNum++;

        // Adds a fresh UIherohead to each pooled head object and points it at the hero ID.
        UIherohead trainingData = go.AddComponent<UIherohead>();
        trainingData.SetHeroHead(nHeroID);
    }

    public override UnityEngine.Component GetGuideComponent(string id,string name)
    {
        // The guide id is parsed as an int and compared with the row's display slot, not the
        // opponent rank. A non-numeric id throws. With no match, the base panel handles the
        // lookup.
        foreach (var pair in m_GetEnemyListInfos)
        {
            if (pair.Value == int.Parse(id))
            {
                UI_PVPRankItem item = pair.Key.GetComponent<UI_PVPRankItem>();
              
                return item;
            }
        }
        return base.GetGuideComponent(id, name);
    }
   
    private void AddEnemyList(int nRank)
    {
        // Clones the hidden template row under the player container.
        GameObject go = (GameObject)(GameObject.Instantiate(m_GetPVPRankActInfo.m_GameObject_Player1));
        go.transform.parent = m_GetPVPRankActInfo.m_GameObject_Player.transform;
        go.transform.localScale = Vector3.one;
        int offset = m_nHeroListNum * 288;//由于预设图与预设图之间的间隔是288
        go.transform.localPosition = new Vector3(offset, 0.0f, 0.0f);
        TweenPosition tempTweenPos = go.GetComponent<TweenPosition>();
        if (tempTweenPos != null)
        {
            // The tween's from and to x are pinned to the row's slot, so the tween cannot move it
            // sideways away from its place.
            tempTweenPos.from.x = offset;
            tempTweenPos.to.x = offset;
        }

        go.SetActive(true);
        // Registered with the current slot, which is then advanced for the next row.
        m_GetEnemyListInfos.Add(go, m_nHeroListNum);
        m_nHeroListNum++;
        UIButton btn;

        btn = go.transform.FindChild("m_Button_Challenge1").GetComponent<UIButton>();//注册挑战按钮;
        if (btn != null)
        {
            m_GetChallengeBtnInfos.Add(btn.gameObject, nRank);
            UIEventListener.Get(btn.gameObject).bPlayBtnMusic = false;
            UIEventListener.Get(btn.gameObject).onClick = OnBtnChallenge;
        }
        Transform btnPlayerIcon = go.transform.FindChild("m_Button_Player1");
        if (btnPlayerIcon != null)
        {
            m_GetPlayerInfoBtnInfos.Add(btnPlayerIcon.gameObject, nRank);
            UIEventListener.Get(btnPlayerIcon.gameObject).onClick = OnBtnPlayer;
        }
        UILabel label;
        label = go.transform.FindChild("m_Button_Player1").FindChild("m_Label_Player1").GetComponent<UILabel>();//注册挑战玩家名字;
        if (label != null)
        {
            // Name, power, head, frame, level and VIP all come from the competitor entry for this
            // rank. The rank must still be a key of m_CompetitorInfos_Simple.
            label.text = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_szSrcName;
        }
        label = go.transform.FindChild("m_Label_PlayerRank1").GetComponent<UILabel>();//注册挑战玩家排名;
        if (label != null)
        {
            label.text = nRank.ToString();
        }
        label = go.transform.FindChild("Sprite_bgpower1").FindChild("m_Label_PlayerPower1").GetComponent<UILabel>();//注册挑战玩家战斗力;
        if (label != null)
        {
            label.text = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_uiPower.ToString();
        }
        label = go.transform.FindChild("Sprite_bgpower1").FindChild("m_Label_difficulty").GetComponent<UILabel>();
        if (label != null)
        {
            label.gameObject.SetActive(true);
            // The difficulty key is "Difficulty" followed by the number ComparePower returns. The
            // label keeps its prefab text if that key is missing.
            string szDifficulty = "Difficulty" + ComparePower(nMyTempPower, (int)CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_uiPower);
            CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName(szDifficulty);
            if (!val.GetError())
            {
                label.text = val.m_Name;
            }
        }
        Transform imgPlayerIcon = (go.transform.FindChild("m_PlayerIcon1"));//注册新的头像UI;
        if (imgPlayerIcon != null)
        {
            GameObject newgo;
            newgo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon);
            m_uiPlayerIconInfo = newgo.GetComponent<UI_PlayerIconUI>();
            newgo.transform.parent = imgPlayerIcon;
            newgo.transform.localScale = Vector3.one;
            newgo.transform.localPosition = new Vector3(0, 0, 0);
            newgo.SetActive(true);
            int nHeadID = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucHeadID;
            int nFrameID = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucFrameID;
            int nLv = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucLevel;
            StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, nHeadID);
            m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.HeadType_FrameHead, nFrameID).m_HeadIcon;
            m_uiPlayerIconInfo.m_Label_LvNum.text = nLv.ToString();
            // The VIP badge shows only for a nonzero VIP level, and never while
            // InitServerConfig.bIosReview is set.
            m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucVIPLv > 0 && !InitServerConfig.bIosReview);
            m_GetPlayerIconInfos.Add(newgo, nRank);
        }
    }

    public void ShowBattleReportNew(bool isNew)
    {
        m_GetPVPRankActInfo.m_Sprite_WarDateResPoint.gameObject.SetActive(isNew);
    }
    /// <summary>
    /// 显示对手列表
    /// </summary>
    public void ShowEnemy()
    {
        // TopAbility is the fallback. A saved attack lineup replaces it with the summed final
        // ability of those heroes.
        nMyTempPower = Data_HeroProperty.GetData().TopAbility();
        string szKey = JsonHashIDs.PVPRankAtt + UnitySystemConf.SystemData.uID;
        int[] nHeroIDs = new int[0];
        string jsonHeroData = string.Empty;
        jsonHeroData = PlayerPrefs.GetString(szKey);
        if (!string.IsNullOrEmpty(jsonHeroData))
        {
            // The saved value is a '/'-separated list of hero IDs. IDs unknown to
            // Data_HeroProperty add nothing.
            nHeroIDs = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(jsonHeroData, '/'));
            float fMyPower = 0;
            for (int i = 0; i < nHeroIDs.Length; i++)
            {
                if (Data_HeroProperty.GetData().m_Data.ContainsKey(nHeroIDs[i]))
                {
                    fMyPower += Data_HeroProperty.GetData().m_Data[nHeroIDs[i]].GetFinalAbility();
                }
            }
            nMyTempPower = (int)fMyPower;
        }
        // Old rows, icons and buttons are destroyed and all four maps cleared. The row counter
        // restarts so new rows lay out from x = 0 and match guide slots again.
        m_nHeroListNum = 0;
        foreach (GameObject go in m_GetEnemyListInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_GetEnemyListInfos.Clear();

        foreach (GameObject go in m_GetPlayerIconInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_GetPlayerIconInfos.Clear();

        foreach (GameObject go in m_GetPlayerInfoBtnInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_GetPlayerInfoBtnInfos.Clear();

        foreach (GameObject go in m_GetChallengeBtnInfos.Keys)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_GetChallengeBtnInfos.Clear();

        // The new rows are built over time by StartPlayEnemyList on the shared Mgr instance.
        Mgr.Instance.StartCoroutine(StartPlayEnemyList());
    }

    public void OnBtnPlayer(GameObject go)
    {
        // The indexer throws if the button was never registered in m_GetPlayerInfoBtnInfos.
        int nRank = m_GetPlayerInfoBtnInfos[go];
        Mgr.UI.Active(FrameID.FRAME_PLAYERINFO);
        CPlayerInfo.Instance().InitData(nRank, CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank], false);
    }
    /// <summary>
    /// 关闭界面;
    /// </summary>
    public void Close(GameObject go)
    {
        // A null argument means a call from code rather than a click, and then no back sound
        // plays.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
        }
        // Returns to the previous linked panel and closes this one, then sets the resource bar
        // coin back to none.
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);

        UnityEngine.Object.Destroy(PVPChoiceInfo);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);//移除资源条显示
    }

    /// <summary>
    /// 挑战;
    /// </summary>
    public void OnBtnChallenge(GameObject go)
    {
        // While StartCDTime is counting, tip 10040 shows instead.
        if (m_uiTime > 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10040);
            return;
        }
        // With 5 or more challenges used, tip 10041 shows instead.
        if (UnitySystemConf.SystemData.m_ucPVPCount >= 5)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10041);
            return;
        }
        if (!m_GetChallengeBtnInfos.ContainsKey(go))
        {
            return;
        }
        MusicPlayer.StartPlayMusic("Sounds/UI/PKvs");
        m_nCurCompetitorRank = m_GetChallengeBtnInfos[go];
        // Opens hero selection in enter mode. The fight request is sent later through
        // SendChallengeMsg using the rank stored here.
        CPVPEnter.Instance().m_nPVPActTyp = (int)PvpState.PVPSTATE_ENTER;
        Mgr.UI.Active(FrameID.SELHERO_FRAME);
    }

    public void SendChallengeMsg()
    {
        // Nothing is sent while no opponent rank is chosen.
        if (m_nCurCompetitorRank == 0)
            return;
        C2SMsgEnterPVP cmd = new C2SMsgEnterPVP();
        cmd.m_usRank = (ushort)m_nCurCompetitorRank;
        AppInvoker.CallServer((int)MsgID.eMsgEnterPVP, cmd);
    }

    /// <summary>
    /// 打开规则说明;
    /// </summary>
    public void OnBtnRule(GameObject go)
    {
        // Both help buttons open the readme frame with argument 17.
        Mgr.UI.Active(FrameID.FRAME_README, 17);
    }
    /// <summary>
    /// 打开积分说明
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnRule_Point(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, 17);
    }

    /// <summary>
    /// 打开调整阵容界面;
    /// </summary>
    public void OnBtnChangeTeam(GameObject go)
    {
        // The same hero selection frame opens, but in set-defence mode instead of enter mode.
        CPVPEnter.Instance().m_nPVPActTyp = (int)PvpState.PVPSTATE_SET; // 进入设定防守
        Mgr.UI.Active(FrameID.SELHERO_FRAME);
    }

    /// <summary>
    /// 打开竞技场商城
    /// </summary>
    /// <param name="go"></param>
    void OnBtnOpenPVPShop1(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);
        // Selects the PvP source on the shop panel before activating it, then passes 3 and true to
        // the shop manager's red-point display.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvP;
        Mgr.UI.Active(FrameID.FRAME_SHOP);
		Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(3,true);
    }

    void OnBtnOpenPVPShop2(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);
        Mgr.UI.Active(FrameID.FRAME_PVPSHOPNEW);
    }

    /// <summary>
    /// 打开商店选择面板;
    /// </summary>
    public void OnBtnGetReward(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(true);
    }
    /// <summary>
    /// 查看排行榜;
    /// </summary>
    public void OnBtnShowRankList(GameObject go)
    {
        CPVPEnter.Instance().SendGetPVPMsg(PVPMSG.PVP_REQUEST_RANKLIST);
    }
    /// <summary>
    /// 更换对手;
    /// </summary>
    public void OnBtnChangeEnemy(GameObject go)
    {
        // Re-matching is ignored while the current opponent list is still being built.
        if (!bShowEnemyListEnd)
        {
            return;
        }
        CPVPEnter.Instance().SendGetPVPMsg(PVPMSG.PVP_REQUEST_MATCH);
    }
    /// <summary>
    /// 获取敌方战力;
    /// </summary>
    public int GetEnimeyPower()
    {
        // Returns 0 when the chosen rank is no longer in the competitor map.
        if(CPVPEnter.Instance().m_CompetitorInfos_Simple.ContainsKey(m_nCurCompetitorRank))
        {
            return (int)CPVPEnter.Instance().m_CompetitorInfos_Simple[m_nCurCompetitorRank].m_uiPower;
        }
        return 0;
    }
    /// <summary>
	/// 两个战力比值
	/// </summary>
    public int ComparePower(int nMyPower, int nEnimyPower = 0)
    {
        // Thresholds default to 0 when their config entries report errors. A ratio of non-negative
        // powers is then never below them, so the result is GOOD.
        float fEasy = 0;
        float fNormal = 0;
        CData_ParameterConfig_Element testElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPPowerEasy");
        if (!testElem.m_bError)
        {
            fEasy = float.Parse(testElem.m_Value);
        }
        testElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPPowerNormal");
        if (!testElem.m_bError)
        {
            fNormal = float.Parse(testElem.m_Value);
        }
        testElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPPowerHard");
        int nRetVal = (int)Enum_Difficulty.DIFFICULTY_GOOD;
        // An enemy power of 0 falls back to the currently chosen opponent's power. If that is also
        // unavailable, the result stays GOOD.
        if (nEnimyPower == 0 && CPVPEnter.Instance().m_CompetitorInfos_Simple.ContainsKey(m_nCurCompetitorRank))
        {
            nEnimyPower = (int)CPVPEnter.Instance().m_CompetitorInfos_Simple[m_nCurCompetitorRank].m_uiPower; // 为了计算自己阵容值和对手阵容值，修改了函数，为了统一，增加个可选参数(nEnimyPower)
        }
        if (nEnimyPower != 0)
        {
            // The ratio is my power over enemy power. Below the normal threshold gives VERYBAD,
            // below the easy threshold gives BAD, otherwise GOOD. Example: normal 0.8, easy 1.2,
            // powers 900 and 1000 give 0.9, which is BAD.
            if (((float)nMyPower / nEnimyPower) < fNormal)
            {
                nRetVal = (int)Enum_Difficulty.DIFFICULTY_VERYBAD;
            }
            else if (((float)nMyPower / nEnimyPower) < fEasy)
            {
                nRetVal = (int)Enum_Difficulty.DIFFICULTY_BAD;
            }
            else
            {
                nRetVal = (int)Enum_Difficulty.DIFFICULTY_GOOD;
            }
        }        
        return nRetVal;
    }
	/// <summary>
    /// 每个赛季倒计时
    /// </summary>	
	private  void CalTime()
	{
		// Uses device local time from DateTime.Now, unlike IsCanCalCDTime, which converts server
		// time to the server zone.
		int nDayOfWeek = (int)DateTime.Now.DayOfWeek;	
        // Sunday is 0, so 7 - 0 = 7 fails the test and gives 0. Monday gives 6 and Saturday gives
        // 1.
        int nDayMargin = 7 - nDayOfWeek < 7 ? 7 - nDayOfWeek : 0;
		int nHourMagin = 0;
		// Before hour 20 the countdown aims at 20:00 today. From then on it aims at
		// 20:00 on the following day, so 44 - hour (24 + 20) gives the hours, and the day margin
		// drops by one. A zero day margin wraps to 6.
		if(20 > DateTime.Now.Hour)
		{
            nHourMagin = 20 - DateTime.Now.Hour;
		}
		else
		{
			nHourMagin = 44 - DateTime.Now.Hour;
            if (nDayMargin == 0)
            {
                nDayMargin = 6;
            }
            else
            {
                nDayMargin--;
            }
		}
		// Example: Wednesday 15:10:20 gives 4 days, 5 hours, 49 minutes and 40 seconds. Wednesday
		// 21:00 gives 23 hours and 3 days.
		int nMinMargin = 59 - DateTime.Now.Minute;
		int nSecMargin = 60 - DateTime.Now.Second;
        
		// Only the largest nonzero unit is shown: days first, then hours, minutes and seconds,
		// each through its own attribute text with %d replaced.
		if(nDayMargin > 0)
		{
			CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPLastDay");
			m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(val.m_Name, "%d", nDayMargin);
		}
		else if(nHourMagin > 0)
		{
			CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPLastHour");
			m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(val.m_Name, "%d", nHourMagin);
		}
		else if(nMinMargin > 0)
		{
			CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPLastmin");
			m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(val.m_Name, "%d", nMinMargin);
		}
		else if(nSecMargin > 0)
		{
			CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("PVPLastSec");
			m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(val.m_Name, "%d", nSecMargin);
		}
	} 
    public override void Update()
    {
        // Update runs every frame, but the countdown text is rebuilt only after more than one
        // second has passed since the last refresh.
        if(Time.time - fTimeTemp > 1f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}
