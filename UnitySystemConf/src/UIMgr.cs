/*
 * Keeps one frame object per FrameID in a registry and routes opening, closing, destroying,
 * per-frame updates and screen adaptation to those frames. InitPreUI and InitUI fill the registry,
 * and every other method looks frames up in it by id or by name. Active is the main open path: it
 * settles the frame's priority, reports the frame to UILinkMgr, activates it and records it in the
 * back list m_frameList. The back-navigation methods get saved UIHistoryData from UILinkMgr and
 * reopen it through ShowHistoryView. The load callbacks set up GUIRoot's atlas, fonts and common
 * atlas, ReplacementLabel swaps label fonts and texts, and DyPanelDepth computes depth offsets
 * among active Prio_Panel frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Same;

/// <summary>
/// All lookups go through m_frameDic, so for a FrameID that was never registered the lookups return
/// null and the open and close methods return null or do nothing.
/// </summary>
class UIMgr
{
    /// <summary>
    /// Filled only by InitPreUI, InitUI and AddFrame, all through Dictionary.Add, which throws on a
    /// key that is already present, so each id can be registered once until DeInit clears the map.
    /// </summary>
    private Dictionary<FrameID, IFrame> m_frameDic = new Dictionary<FrameID, IFrame>();
    /// <summary>
    /// Holds ids in the order they were last recorded, with the most recent at the end;
    /// AddFrameList keeps at most one copy of each id, so GetCurOpenFrame can just read the last
    /// entry.
    /// </summary>
    private List<FrameID> m_frameList = new List<FrameID>();
    /// <summary>
    /// Stays null until OnCommonAtlasLoadComplete runs with a non-null prefab; DeInit destroys the
    /// GameObject it sits on.
    /// </summary>
    private CommonAtlas atlasScript;
    /// <summary>
    /// Set to true by OnRootLoadComplete; within this class it is read only through the RootLoaded
    /// property.
    /// </summary>
    private bool _RootLoaded = false;

    /// <summary>
    /// Returns null until OnCommonAtlasLoadComplete has run.
    /// </summary>
    public CommonAtlas CommAtlas
    {
        get { return atlasScript; }
    }
    /// <summary>
    /// Reads the GUIRoot singleton on every call instead of storing a reference; the load callbacks
    /// write atlas and font fields into this object and parent the common atlas under it.
    /// </summary>
    public GUIRoot Root
    {
        get { return GUIRoot.Instance; }
    }

    public bool RootLoaded
    {
        get { return _RootLoaded; }
        set { _RootLoaded = value; }
    }

    /// <summary>
    /// Records a frame id in the back list only when the UIButtonCloseList config names a frame
    /// that resolves to this id, then moves that id to the end so that it counts as the most
    /// recent.
    /// </summary>
    public void AddFrameList(FrameID frameid)
    {
        bool can = false;
        // The whole config table is scanned for each call, so the cost grows with the number of
        // entries; an empty table means no id is ever recorded.
        Dictionary<string, CData_UIButtonCloseList_Element> dataAll = CData_UIButtonCloseList.GetInstance().GetAll();
        foreach (KeyValuePair<string, CData_UIButtonCloseList_Element> idata in dataAll)
        {
            // Resolves each entry's frame name through Mgr.UI.GetOpenFrame; a result that is not a
            // BaseFrame becomes null through the as cast and is skipped.
            BaseFrame tempframe = Mgr.UI.GetOpenFrame(idata.Value.m_FramName) as BaseFrame;

            if (tempframe != null && tempframe.frameID == frameid)
            {
                can = true;
                break;
            }
        }
        // When no entry matched, the list is left unchanged, and frames outside the config never
        // show up in GetCurOpenFrame or IsHasFrameBack.
        if (can)
        {
            // Removing the earlier copy before appending moves the id to the end: with [A, B] and
            // A added again, the list becomes [B, A].
            for (int i = 0; i < m_frameList.Count; i++)
            {
                if (m_frameList[i] == frameid)
                {
                    m_frameList.RemoveAt(i);
                    break;
                }
            }
            m_frameList.Add(frameid);
        }

    }

    /// <summary>
    /// Returns the most recently recorded id, or FrameID.UNKNOWN when the back list is empty.
    /// </summary>
    public FrameID GetCurOpenFrame()
    {
        FrameID frameid = FrameID.UNKNOWN;
        if (m_frameList.Count > 0)
        {
            return m_frameList[m_frameList.Count - 1];
        }
        return frameid;
    }

    /// <summary>
    /// True whenever at least one id is in the back list, which is the same condition under which
    /// GetCurOpenFrame returns something other than UNKNOWN.
    /// </summary>
    public bool IsHasFrameBack()
    {
        return  m_frameList.Count > 0;
    }

    /// <summary>
    /// Removes only the first match and does nothing when the id is absent; since AddFrameList
    /// keeps a single copy of each id, this takes the id out of the list completely.
    /// </summary>
    public void MoveFrameList(FrameID id)
    {
        for (int i = 0; i < m_frameList.Count; i++)
        {
            if (m_frameList[i] == id)
            {
                m_frameList.RemoveAt(i);
                break;
            }
        }
    }

	/// <summary>
	/// Casts the registered frame to the requested panel type: an unregistered id gives null, and a
	/// frame of another type throws InvalidCastException from the direct cast.
	/// </summary>
	public virtual T GetPanel<T>(FrameID id) where T : UIBasePanel
	{
		T t = (T)GetFrame(id);
		return t;
	}

    /// <summary>
    /// Returns null for an id that was never registered instead of throwing, which the other
    /// methods rely on for their null checks.
    /// </summary>
    public IFrame GetFrame(FrameID id)
    {
        if (!m_frameDic.ContainsKey(id))
            return null;
        return m_frameDic[id];
    }

    /// <summary>
    /// Linear search by frame name that returns the first match in dictionary enumeration order and
    /// skips frames whose frameObj is not set.
    /// </summary>
    public IFrame GetFrame(string framename)
    {
        foreach (IFrame frame in m_frameDic.Values)
        {
            // The direct cast means every registered frame has to be a BaseFrame; any other IFrame
            // would make this throw InvalidCastException.
            BaseFrame bf = (BaseFrame)frame;
            if (bf.Name == framename && bf.frameObj != null)
                return frame;
        }
        return null;
    }

    /// <summary>
    /// Matches on Name alone and checks neither frameObj nor Actived, so it can return a frame that
    /// GetFrame(string) would skip; it is the lookup AddFrameList's config check uses.
    /// </summary>
    public IFrame GetOpenFrame(string framename)
    {
        foreach (IFrame frame in m_frameDic.Values)
        {
            BaseFrame bf = (BaseFrame)frame;
            if (bf.Name == framename)
            {
                return frame;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the frame only when it is registered and its Actived flag is set, and null
    /// otherwise.
    /// </summary>
    public IFrame GetActiveFrame(FrameID id)
    {
        IFrame frame = GetFrame(id);
        if (frame == null || !frame.Actived)
        {
            return null;
        }
        return frame;
    }

    /// <summary>
    /// GetActiveFrame already filters out inactive frames, so the result is true exactly when the
    /// id is registered and active.
    /// </summary>
    public bool Actived(FrameID id)
    {
        IFrame frame = GetActiveFrame(id);
        if (frame == null)
            return false;
        return frame.Actived;
    }

    /// <summary>
    /// Runs only InitUI; InitPreUI has to be called separately, and calling both more than once
    /// throws on the duplicate keys.
    /// </summary>
    public void Init()
    {
        this.InitUI();
    }

    /// <summary>
    /// Adds a frame outside the fixed tables; an id that is already registered makes Dictionary.Add
    /// throw ArgumentException.
    /// </summary>
    public void AddFrame(FrameID frameId, IFrame fame)
    {
        m_frameDic.Add(frameId, fame);
    }

    /// <summary>
    /// These entries are registered before the full list so that the loading and tip screens can be
    /// used while the rest of the UI is not yet set up.
    /// </summary>
    public void InitPreUI()
    {
        // Each constructor gets the same FrameID as its key, together with a prefab name and a
        // priority that Active later reads back through impower.
        this.m_frameDic.Add(FrameID.FRAME_PRELOADING, new UIPreLoading(FrameID.FRAME_PRELOADING, Enum_PrefabName.UI_PreLoading, eUIPrioType.Prio_Default));

        this.m_frameDic.Add(FrameID.FRAME_SCENESLOADING, new UISceneLoading(FrameID.FRAME_SCENESLOADING, Enum_PrefabName.UI_ScenesLoading, eUIPrioType.Prio_Default));

        this.m_frameDic.Add(FrameID.FRAME_SYSTEMTIP, new CSystemTip(FrameID.FRAME_SYSTEMTIP, Enum_PrefabName.UI_SystemTip, eUIPrioType.Prio_Default));
    }
    

	/// <summary>
	/// Registers the remaining frames, each built with its own FrameID, prefab name and default
	/// priority. Active uses that priority as the frame's impower when the caller passes
	/// Prio_Default. Calling this twice, or registering one of these ids through AddFrame first,
	/// throws on the duplicate key.
	/// </summary>
	public void InitUI()
	{
		//多开UI需要配置UILinkMgr
		this.m_frameDic.Add(FrameID.ACHIEVEMENT_FRAME, new AchievementFrame(FrameID.ACHIEVEMENT_FRAME, Enum_PrefabName.UI_Achievement, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.ECTYPEINFOGENERAL_FRAME, new EctypeInfoGeneralFrame(FrameID.ECTYPEINFOGENERAL_FRAME, Enum_PrefabName.UI_EctypeInfoGeneral, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.ECTYPEPASS_FRAME, new EctypePassFrame(FrameID.ECTYPEPASS_FRAME, Enum_PrefabName.UI_EctypePass, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.MAP_FRAME, new MapFrame(FrameID.MAP_FRAME, Enum_PrefabName.MapFrame, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.SELHERO_FRAME, new SelHeroFrame(FrameID.SELHERO_FRAME, Enum_PrefabName.UI_SelHero, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.BATTLEWIN_FRAME, new BattleWinFrame(FrameID.BATTLEWIN_FRAME, Enum_PrefabName.UI_EctypeResultWin, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.BATTLELOSE_FRAME, new BattleLoseFrame(FrameID.BATTLELOSE_FRAME, Enum_PrefabName.UI_EctypeResultLose, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.CHESTSREWARD_FRAME, new ChestInfoFrame(FrameID.CHESTSREWARD_FRAME, Enum_PrefabName.UI_BaoXiangGetInfo, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.TASK_FRAME, new TaskFrame(FrameID.TASK_FRAME, Enum_PrefabName.UI_Task, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_BAG, new UIBagPanel(FrameID.FRAME_BAG, Enum_PrefabName.UI_Bag, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_HEROATTRIBUTE, new UIHeroAttribute(FrameID.FRAME_HEROATTRIBUTE, Enum_PrefabName.UI_HeroAttribute, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_HEROEQUIPS, new UIHeroEquips(FrameID.FRAME_HEROEQUIPS, Enum_PrefabName.UI_HeroEquips, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HEROSKILLS, new UIHeroSkills(FrameID.FRAME_HEROSKILLS, Enum_PrefabName.UI_HeroSkills, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HEROEVOLUTIONSUCCEED, new UIEvolutionSucceed(FrameID.FRAME_HEROEVOLUTIONSUCCEED, Enum_PrefabName.UI_EvolutionSucceed, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_CITYMAIN, new UI_CityMainLogic(FrameID.FRAME_CITYMAIN, Enum_PrefabName.UI_CityMain, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_FIGHTEFFECTTEXT, new FightEffectText(FrameID.FRAME_FIGHTEFFECTTEXT, Enum_PrefabName.UI_FightEffectText, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HEROCARD, new UIHeroCard(FrameID.FRAME_HEROCARD, Enum_PrefabName.UI_HeroCard, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HEROEQUIPONEKEY, new UIHeroEquipOneKey(FrameID.FRAME_HEROEQUIPONEKEY, Enum_PrefabName.UI_HeroEquipOnebuttonInfo, eUIPrioType.Prio_Dialog));
		this.m_frameDic.Add(FrameID.FRAME_HEROEVOLUTIONNEW, new UIHeroEvolutionNew(FrameID.FRAME_HEROEVOLUTIONNEW, Enum_PrefabName.UI_HeroEvolutionNew, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HEROLIST, new UIheroList(FrameID.FRAME_HEROLIST, Enum_PrefabName.UI_herolist, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_RECHARGEFIRST, new CRechargeFirst(FrameID.FRAME_RECHARGEFIRST, Enum_PrefabName.UI_RechargeFirst, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_RECHARGEVIP, new CRechargeVip(FrameID.FRAME_RECHARGEVIP, Enum_PrefabName.UI_RechargeVip, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, new UIHeroEquipIntensifyInfo(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, Enum_PrefabName.UI_HeroEquipIntensifyInfo, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_HERODETAILINFO, new UIHeroDetailInfo(FrameID.FRAME_HERODETAILINFO, Enum_PrefabName.UI_HeroDetailInfo, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_HEROEQUIPUPINFO, new UIHeroEquipUpInfo(FrameID.FRAME_HEROEQUIPUPINFO, Enum_PrefabName.UI_HeroEquipUpInfo, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_ITEMCOMPOUND, new UIItemCompound(FrameID.FRAME_ITEMCOMPOUND, Enum_PrefabName.UI_ItemCompound, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_GOLDHAND, new GoldHand(FrameID.FRAME_GOLDHAND, Enum_PrefabName.UI_GetGoldHandEx, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSINESSACT, new CBusAct(FrameID.FRAME_BUSINESSACT, Enum_PrefabName.UI_BusAct, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_BUSPRESENTCODE, new CBusPresentCode(FrameID.FRAME_BUSPRESENTCODE, Enum_PrefabName.UI_BusPresentCode, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSINESSACTCHALLENGE, new CBusActChallenge(FrameID.FRAME_BUSINESSACTCHALLENGE, Enum_PrefabName.UI_BusActChallenge, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSINESSACTFESTIVAL, new CBusActFestival(FrameID.FRAME_BUSINESSACTFESTIVAL, Enum_PrefabName.UI_BusActFestival, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSINESSACTVIP, new CBusActVIP(FrameID.FRAME_BUSINESSACTVIP, Enum_PrefabName.UI_BusActVIPGift, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSLIMITCHARGE, new CBusLimitCharge(FrameID.FRAME_BUSLIMITCHARGE, Enum_PrefabName.UI_BusLimitCharge, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSACHIEVEMENT, new CBusAchievement(FrameID.FRAME_BUSACHIEVEMENT, Enum_PrefabName.UI_BusAchievement, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSINESSACTSINGLEGIFT, new CBusActVIPSingleGift(FrameID.FRAME_BUSINESSACTSINGLEGIFT, Enum_PrefabName.UI_BusActVIPSingleGift, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSEXCHANGESHOP, new CBusExchangeShop(FrameID.FRAME_BUSEXCHANGESHOP, Enum_PrefabName.UI_BusExchangeShop, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSSHOTTURNTABLE, new CBusShotTurntable(FrameID.FRAME_BUSSHOTTURNTABLE, Enum_PrefabName.UI_BusShotTurntable, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSINESSACTDAYWELL, new CBusActWell(FrameID.FRAME_BUSINESSACTDAYWELL, Enum_PrefabName.UI_BusActDayWell, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FEAME_LEARNSKILL, new UILearnSkill(FrameID.FEAME_LEARNSKILL, Enum_PrefabName.UI_LearnSkillInfo, eUIPrioType.Prio_Prompt));
		this.m_frameDic.Add(FrameID.FRAME_WARACTDARKHUNTING, new WarActDarkHunting(FrameID.FRAME_WARACTDARKHUNTING, Enum_PrefabName.UI_WarActDarkHunting, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_SPRINGHUNTING, new SpringHunting(FrameID.FRAME_SPRINGHUNTING, Enum_PrefabName.UI_ActSpringHunting, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_WARENTER, new WarEnter(FrameID.FRAME_WARENTER, Enum_PrefabName.UI_WarEnter, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_CREATEPLAERCHAT, new CreatePlayerChat(FrameID.FRAME_CREATEPLAERCHAT, Enum_PrefabName.UI_PlayerChat, eUIPrioType.Prio_Effect));
		this.m_frameDic.Add(FrameID.FRAME_CREATEPLAYER, new CreatePlayer(FrameID.FRAME_CREATEPLAYER, Enum_PrefabName.UI_CreatePlayer, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_TREASURE, new Treasure(FrameID.FRAME_TREASURE, Enum_PrefabName.UI_Treasure, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_LORDRANK, new LordRank(FrameID.FRAME_LORDRANK, Enum_PrefabName.UI_LordRank, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_ITEMINFO, new UIItemInfo(FrameID.FRAME_ITEMINFO, Enum_PrefabName.UI_ItemInfo, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_PVPENTER, new CPVPEnter(FrameID.FRAME_PVPENTER, Enum_PrefabName.UI_PVPEnter, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_ROlEFRAME, new OpenRoleFrame(FrameID.FRAME_ROlEFRAME, Enum_PrefabName.UI_RoleFrame, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_PVPRANKACT, new CPVPRankAct(FrameID.FRAME_PVPRANKACT, Enum_PrefabName.UI_PVPRank, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_INTRODUCTION, new CIntroduction(FrameID.FRAME_INTRODUCTION, Enum_PrefabName.UI_Introduction, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_PLAYERINFO, new CPlayerInfo(FrameID.FRAME_PLAYERINFO, Enum_PrefabName.UI_PVPPlayerInt, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_SUIT, new OpenHeroSuit(FrameID.FRAME_SUIT, Enum_PrefabName.UI_Suit, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HERORELSHIP, new HeroRelShip(FrameID.FRAME_HERORELSHIP, Enum_PrefabName.UI_HeroRelShip, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_LOGINSERVER, new LoginServer(FrameID.FRAME_LOGINSERVER, Enum_PrefabName.UI_LoginServer, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_DARKHUNTWIN, new DarkHuntWin(FrameID.FRAME_DARKHUNTWIN, Enum_PrefabName.UI_BlackHuntWin, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_ECTYPEELITEACHIEVE, new EctypeEliteAchieve(FrameID.FRAME_ECTYPEELITEACHIEVE, Enum_PrefabName.HardTypePassFrame, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRFRAME_BUYCONFIRM, new BuyConfirm(FrameID.FRFRAME_BUYCONFIRM, Enum_PrefabName.UI_BuyFatigueBrush, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRFRAME_LEVEUP, new OpenLevelup(FrameID.FRFRAME_LEVEUP, Enum_PrefabName.UI_Levelup, eUIPrioType.Prio_Effect));
        this.m_frameDic.Add(FrameID.FRAME_SYSMAIL, new UIEmailPanel(FrameID.FRAME_SYSMAIL, Enum_PrefabName.UI_SystemEMail, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRFRAME_MESSAGECONFIRM, new MessageConfirm(FrameID.FRFRAME_MESSAGECONFIRM, Enum_PrefabName.UI_MessageConfirm, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRFRAME_PlAYERHEAD, new PlayerHead(FrameID.FRFRAME_PlAYERHEAD, Enum_PrefabName.UI_PlayerHeadMail, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRFRAME_SHOPSELL, new ShopSell(FrameID.FRFRAME_SHOPSELL, Enum_PrefabName.UI_ShopSells, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRFRAME_ITEMSELL, new ShowSell(FrameID.FRFRAME_ITEMSELL, Enum_PrefabName.UI_ItemSellInfo, eUIPrioType.Prio_Prompt));
        this.m_frameDic.Add(FrameID.STARREWARD_FRAME, new OpenStarReward(FrameID.STARREWARD_FRAME, Enum_PrefabName.UI_StarReward, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRFRAME_MONTHREWARD, new CreatMonthReward(FrameID.FRFRAME_MONTHREWARD, Enum_PrefabName.UI_MonthReward, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_BATTELMAIN, new UIBattleMain(FrameID.FRAME_BATTELMAIN, Enum_PrefabName.UI_BattleMain, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRFRAME_HEROEATEXP, new ShowHeroExpList(FrameID.FRFRAME_HEROEATEXP, Enum_PrefabName.UI_heroAddExp, eUIPrioType.Prio_Prompt));
        this.m_frameDic.Add(FrameID.FRAME_TOTALPOWER, new UITotalPower(FrameID.FRAME_TOTALPOWER, Enum_PrefabName.UI_TotalPower, eUIPrioType.Prio_Effect));
		this.m_frameDic.Add(FrameID.FRAME_SHOP, new UIShop(FrameID.FRAME_SHOP, Enum_PrefabName.UI_Shop, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_EQUIOSHOP, new CEquipShop(FrameID.FRAME_EQUIOSHOP, Enum_PrefabName.UI_ShopNew, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_SHOPMGR, new CShopMgr(FrameID.FRAME_SHOPMGR, Enum_PrefabName.UI_ShopAllList, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_EQUIOSHOPITEMINFO, new CEquipShopBuyInfo(FrameID.FRAME_EQUIOSHOPITEMINFO, Enum_PrefabName.UI_ItemBuyInfo, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_ITEMFROM, new UIItemFrom(FrameID.FRAME_ITEMFROM, Enum_PrefabName.UI_ItemFromInfo, eUIPrioType.Prio_Prompt));
		this.m_frameDic.Add(FrameID.FRFRAME_GROWFUND, new GrowFund(FrameID.FRFRAME_GROWFUND, Enum_PrefabName.UI_GrowFund, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_HERODETAILINFOPRO, new CHeroDetailInfoPro(FrameID.FRAME_HERODETAILINFOPRO, Enum_PrefabName.UI_HeroDetailInfoPro, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_TASKDAILYAWARD, new TaskDailyAward(FrameID.FRAME_TASKDAILYAWARD, Enum_PrefabName.UI_TaskDailyAward, eUIPrioType.Prio_Panel));

        // Prio_Dialog frames such as this one get no special handling in this class; only
        // Prio_Window and Prio_Panel are tested, in Active and DyPanelDepth.
        this.m_frameDic.Add(FrameID.FRAME_NOTICE, new UINoticePanel(FrameID.FRAME_NOTICE, Enum_PrefabName.UI_Notice, eUIPrioType.Prio_Dialog));



		this.m_frameDic.Add(FrameID.FRAME_CHATPLAYERINFO, new ChatPlayerInfo(FrameID.FRAME_CHATPLAYERINFO, Enum_PrefabName.UI_ChatPlayerInfo, eUIPrioType.Prio_Default));

        this.m_frameDic.Add(FrameID.FRAME_PACKAGEVIEW, new CPackageView(FrameID.FRAME_PACKAGEVIEW, Enum_PrefabName.UI_PackageView, eUIPrioType.Prio_Prompt));
        this.m_frameDic.Add(FrameID.FRAME_ANDUYABOX, new CAnduyaBox(FrameID.FRAME_ANDUYABOX, Enum_PrefabName.UI_AnduyaBox, eUIPrioType.Prio_Effect));
        this.m_frameDic.Add(FrameID.FRAME_RESOURCEBAR, new CResourceBar(FrameID.FRAME_RESOURCEBAR, Enum_PrefabName.UI_ResourceBar, eUIPrioType.Prio_Prompt));

		this.m_frameDic.Add(FrameID.FRAME_SUMMON, new UISummon(FrameID.FRAME_SUMMON, Enum_PrefabName.UI_Summon, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_BAR, new UI_HeroLuckDraw(FrameID.FRAME_BAR, Enum_PrefabName.UI_BarPrefab, eUIPrioType.Prio_Window));


		this.m_frameDic.Add(FrameID.FRAME_ECTYPEELITEACHIEVEWIN, new EctypeEliteAchieveWin(FrameID.FRAME_ECTYPEELITEACHIEVEWIN, Enum_PrefabName.UI_HardChallengeWin, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_EMOJ, new Emoj(FrameID.FRAME_EMOJ, Enum_PrefabName.UI_PlayerChatEmotionSelection, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_BATTLEPAUSE, new CBattlePause(FrameID.FRAME_BATTLEPAUSE, Enum_PrefabName.UI_BattlePause, eUIPrioType.Prio_TopLayer));
		this.m_frameDic.Add(FrameID.FRAME_FOCUSUI, new CTutorialFocus(FrameID.FRAME_FOCUSUI, Enum_PrefabName.UI_Tutorial, eUIPrioType.Prio_Default));

		this.m_frameDic.Add(FrameID.FRAME_COMMONRANKLIST, new CCommonRankList(FrameID.FRAME_COMMONRANKLIST, Enum_PrefabName.UI_RankList, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_RANDOMREWARD, new CRandomReward(FrameID.FRAME_RANDOMREWARD, Enum_PrefabName.UI_RandomReward, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_RECONNECTION, new CReconnection(FrameID.FRAME_RECONNECTION, Enum_PrefabName.UI_ReLoading, eUIPrioType.Prio_Default));
        // Keys are FrameIDs, so several entries can share a prefab name: UI_ReLoading is used here
        // and for FRAME_RECONNECTION and FRAME_MSGCDWINDOW, each with its own frame object.
        this.m_frameDic.Add(FrameID.UI_OprateWait, new COprateWaitWindow(FrameID.UI_OprateWait, Enum_PrefabName.UI_ReLoading, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_ACHIEVEMENTLVUP, new CAchievementLvUp(FrameID.FRAME_ACHIEVEMENTLVUP, Enum_PrefabName.UI_AchievementLvUp, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_SEVENDAYACT, new CSevenDayAct(FrameID.FRAME_SEVENDAYACT, Enum_PrefabName.UI_7day, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_GETHERO, new CGetHero(FrameID.FRAME_GETHERO, Enum_PrefabName.UI_HeroGet, eUIPrioType.Prio_TopLayer));
		this.m_frameDic.Add(FrameID.FRAME_README, new UIReadMe(FrameID.FRAME_README, Enum_PrefabName.UI_Readme, eUIPrioType.Prio_TopLayer));
        this.m_frameDic.Add(FrameID.FRAME_TREASUREDROP, new TreasureDrop(FrameID.FRAME_TREASUREDROP, Enum_PrefabName.UI_TreasureDrop, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_TALK, new ShowTalk(FrameID.FRAME_TALK, Enum_PrefabName.UI_Talk, eUIPrioType.Prio_Effect));
		this.m_frameDic.Add(FrameID.FRAME_SUMMONLIST, new SelSummon(FrameID.FRAME_SUMMONLIST, Enum_PrefabName.UI_SummonList, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_MSGCDWINDOW, new CMsgCDWindow(FrameID.FRAME_MSGCDWINDOW, Enum_PrefabName.UI_ReLoading, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_SPRINGHUNTINGBATTLEINFO, new SpringHuntingBattleInfo(FrameID.FRAME_SPRINGHUNTINGBATTLEINFO, Enum_PrefabName.UI_ActSpringHuntingBattleInfo, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_LEVELUPUNLOCK, new LevelupUnlock(FrameID.FRAME_LEVELUPUNLOCK, Enum_PrefabName.UI_LevelUpUnlock, eUIPrioType.Prio_Effect));
		this.m_frameDic.Add(FrameID.FRAME_POSTER, new UI_Poster(FrameID.FRAME_POSTER, Enum_PrefabName.UI_Poster, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_PVPWIN, new CPVPWin(FrameID.FRAME_PVPWIN, Enum_PrefabName.UI_PvPWin, eUIPrioType.Prio_Prompt));
		this.m_frameDic.Add(FrameID.FRAME_SPRINGHUNTINGSWEEP, new SpringHuntingSweep(FrameID.FRAME_SPRINGHUNTINGSWEEP, Enum_PrefabName.UI_EctypeSweepInfo, eUIPrioType.Prio_Panel));
		// Shares UI_EctypeSweepInfo with FRAME_SPRINGHUNTINGSWEEP but gets a different default
		// priority, Prio_Prompt instead of Prio_Panel.
		this.m_frameDic.Add(FrameID.FRAME_ECTYPESWEEPINFO, new SweepInfo(FrameID.FRAME_ECTYPESWEEPINFO, Enum_PrefabName.UI_EctypeSweepInfo, eUIPrioType.Prio_Prompt));
		this.m_frameDic.Add(FrameID.FRAME_GUIDETALK, new GuideTalk(FrameID.FRAME_GUIDETALK, Enum_PrefabName.UI_GuideTalk, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_TALKANIMATION, new TalkAnimation(FrameID.FRAME_TALKANIMATION, Enum_PrefabName.UI_TalkAnimation, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HEROLISTINT, new CHerolistInt(FrameID.FRAME_HEROLISTINT, Enum_PrefabName.UI_HerolistInt, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_PVPMOREHEROCHECK, new CPvPMoreHeroCheckList(FrameID.FRAME_PVPMOREHEROCHECK, Enum_PrefabName.UI_PvPMoreHeroCheckList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_OPENGIFT, new UIOpenGift(FrameID.FRAME_OPENGIFT, Enum_PrefabName.UI_OpenGift, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_BATTLEDATA, new UI_BattleData(FrameID.FRAME_BATTLEDATA, Enum_PrefabName.UI_BattleData, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_HARDCHALLENGEREWARD, new UIHardChallengeReward(FrameID.FRAME_HARDCHALLENGEREWARD, Enum_PrefabName.UI_HardChallengeReward, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_HARDCHALLENGEMAIN, new UIHardChallengeMain(FrameID.FRAME_HARDCHALLENGEMAIN, Enum_PrefabName.UI_HardChallengeMain, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_BLOODPARTYWIN, new UIBloodPartyWin(FrameID.FRAME_BLOODPARTYWIN, Enum_PrefabName.UI_BloodFeastWin, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_GUNSKILLMAIN, new GunSkillMain(FrameID.FRAME_GUNSKILLMAIN, Enum_PrefabName.UI_GunMain, eUIPrioType.Prio_Window));
		this.m_frameDic.Add(FrameID.FRAME_GUNSKILLUP, new GunSkillUp(FrameID.FRAME_GUNSKILLUP, Enum_PrefabName.UI_GunUp, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_GUNMASTERUP, new GunMasterUp(FrameID.FRAME_GUNMASTERUP, Enum_PrefabName.UI_GunMasterUp, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_ECTYPEUNLOCKSHOW, new UIEctypeUnlockShow(FrameID.FRAME_ECTYPEUNLOCKSHOW, Enum_PrefabName.UI_EctypeActUnlockShow, eUIPrioType.Prio_TopLayer));
		this.m_frameDic.Add(FrameID.FRAME_SUMMONLEVELUP, new UISummonLvUp(FrameID.FRAME_SUMMONLEVELUP, Enum_PrefabName.UI_SummonLevelup, eUIPrioType.Prio_Panel));

        this.m_frameDic.Add(FrameID.FRAME_SUITCHARM, new CSuitCharm(FrameID.FRAME_SUITCHARM, Enum_PrefabName.UI_Charm, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_SELGUN, new CSelGun(FrameID.FRAME_SELGUN, Enum_PrefabName.UI_SelGun, eUIPrioType.Prio_Panel));
        
        this.m_frameDic.Add(FrameID.FRAME_SUMMONHALOUP, new UISummonHaloUp(FrameID.FRAME_SUMMONHALOUP, Enum_PrefabName.UI_SummonHaloLvUp, eUIPrioType.Prio_Prompt));
        this.m_frameDic.Add(FrameID.FRAME_HUNTERHOME, new UI_HunterHome(FrameID.FRAME_HUNTERHOME, Enum_PrefabName.UI_HunterHome, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_GAMESTART, new GameStoryStart(FrameID.FRAME_GAMESTART, Enum_PrefabName.UI_Gamestart, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_HALLFAME, new CHallFame(FrameID.FRAME_HALLFAME, Enum_PrefabName.UI_HallFame, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_TREASURETIP, new TreasureTip(FrameID.FRAME_TREASURETIP, Enum_PrefabName.UI_TreasureTip, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_GETITEMNEW, new GetItemNew(FrameID.FRAME_GETITEMNEW, Enum_PrefabName.UI_GetItemNew, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_PVPMOREHERO, new CPvPMoreHero(FrameID.FRAME_PVPMOREHERO, Enum_PrefabName.UI_PvPMoreHero, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_TERRITORY, new Territory(FrameID.FRAME_TERRITORY, Enum_PrefabName.UI_Territory, eUIPrioType.Prio_Panel));
 
		this.m_frameDic.Add(FrameID.FRAME_SELHEROMOREPVP, new CSelHeroMorePvP(FrameID.FRAME_SELHEROMOREPVP, Enum_PrefabName.UI_SelHeroMorePvP, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_ACHIEVEMENTITEMINFO, new UIAchievementItemInfo(FrameID.FRAME_ACHIEVEMENTITEMINFO, Enum_PrefabName.UI_AchievementItemInfo, eUIPrioType.Prio_Dialog));
		this.m_frameDic.Add(FrameID.FRAME_PVPRANKWARDATE, new CPvpRankWarDate(FrameID.FRAME_PVPRANKWARDATE, Enum_PrefabName.UI_PvPRankWarDate, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNION, new CUnion(FrameID.FRAME_UNION, Enum_PrefabName.UI_Union, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_UNIONCREATE, new CUnionCreate(FrameID.FRAME_UNIONCREATE, Enum_PrefabName.UI_UnionCreate, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONBUILD, new CUnionBuild(FrameID.FRAME_UNIONBUILD, Enum_PrefabName.UI_UnionBuild, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPLAYERLIST, new CUnionPlayerList(FrameID.FRAME_UNIONPLAYERLIST, Enum_PrefabName.UI_UnionPlayerList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FREAME_UNIONPLAYERINFORMATION, new CUnionPlayerInformation(FrameID.FREAME_UNIONPLAYERINFORMATION, Enum_PrefabName.UI_UnionPlayerInformation, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONLEVELUP, new CUnionLevelup(FrameID.FRAME_UNIONLEVELUP, Enum_PrefabName.UI_UnionLevelUp, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALTEAMLIST, new CUnionPvPFinalTeamList(FrameID.FRAME_UNIONPVPFINALTEAMLIST, Enum_PrefabName.UI_UnionPvPFinalTeamList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_FESTIVALACTIVITY, new CFestivalActivity(FrameID.FRAME_FESTIVALACTIVITY, Enum_PrefabName.UI_FestivalActivity, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNITIONPVPREWARD, new CUnionPvpReward(FrameID.FRAME_UNITIONPVPREWARD, Enum_PrefabName.UI_UnionPvPReward, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNITIONPVP, new CUnionPVP(FrameID.FRAME_UNITIONPVP, Enum_PrefabName.UI_UnionPVP, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONSACRED, new CunionSacred(FrameID.FRAME_UNIONSACRED, Enum_PrefabName.UI_UnionSacred, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_FEEDLIST, new CunionBossFeedInfo(FrameID.FRAME_FEEDLIST, Enum_PrefabName.UI_UnionSacredFeedList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_CHATACT, new ChatAct(FrameID.FRAME_CHATACT, Enum_PrefabName.UI_ChatAct, eUIPrioType.Prio_Prompt));
        this.m_frameDic.Add(FrameID.FRAME_UNIONSHOP, new UnionShop (FrameID.FRAME_UNIONSHOP, Enum_PrefabName.UI_UnionShop, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNITIONPVPRANK, new CUnionPvpRank(FrameID.FRAME_UNITIONPVPRANK, Enum_PrefabName.UI_UnionPvPRank, eUIPrioType.Prio_TopLayer));
        this.m_frameDic.Add(FrameID.FRAME_LANGUAGECHOICE, new CLanguageChoice(FrameID.FRAME_LANGUAGECHOICE, Enum_PrefabName.UI_LanguageChoice, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_ECTYPEMENU, new MapEctypeMenu(FrameID.FRAME_ECTYPEMENU, Enum_PrefabName.UI_EctypeMenu, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPOINTPVPWIN, new CUnionPointPvPWin(FrameID.FRAME_UNIONPOINTPVPWIN, Enum_PrefabName.UI_UnionPointPvPWin, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINAL, new CUnionPvpFinal(FrameID.FRAME_UNIONPVPFINAL, Enum_PrefabName.UI_UnionPvPFinal, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALMAP, new CUnionPvpFinalMap(FrameID.FRAME_UNIONPVPFINALMAP, Enum_PrefabName.UI_UnionPvPFinalMap, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALPLAYERLIST, new CUnionPvpFinalPlayerList(FrameID.FRAME_UNIONPVPFINALPLAYERLIST, Enum_PrefabName.UI_UnionPvPFinalPlayerList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALSHOWTEAM, new CUnionPvpFinalShowTeam(FrameID.FRAME_UNIONPVPFINALSHOWTEAM, Enum_PrefabName.UI_UnionPvPFinalShowTeam, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALEDITTEAM, new CUnionPvpFinalEditTeam(FrameID.FRAME_UNIONPVPFINALEDITTEAM, Enum_PrefabName.UI_UnionPvPFinalEditTeam, eUIPrioType.Prio_Panel));
        // UI_PvPMoreHeroCheckList is used by three entries: FRAME_PVPMOREHEROCHECK, this one and
        // FRAME_UNIONPVPWARDATEINFO.
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, new CUnionPvpShowDetailInfomation(FrameID.FRAME_UNIONPVPFINALDETAILINFORMATION, Enum_PrefabName.UI_PvPMoreHeroCheckList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPFINALWIN, new CUnionPvpFinalWin(FrameID.FRAME_UNIONPVPFINALWIN, Enum_PrefabName.UI_UnionPvPFinalWin, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_UNIONPVPWARDATEINFO, new CUnionPvpWarDateInfo(FrameID.FRAME_UNIONPVPWARDATEINFO, Enum_PrefabName.UI_PvPMoreHeroCheckList, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_CHATSOLEACT, new ChatSoleAct(FrameID.FRAME_CHATSOLEACT, Enum_PrefabName.UI_ChatSoloAct, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_VORTEX, new CVortex(FrameID.FRAME_VORTEX, Enum_PrefabName.UI_Vortex, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.FRAME_VORTEXBATTLEINFO, new CVortexPass(FrameID.FRAME_VORTEXBATTLEINFO, Enum_PrefabName.UI_VortexBattleInfo, eUIPrioType.Prio_Dialog));
        this.m_frameDic.Add(FrameID.FRAME_VORTEXGETREWARD, new CVortexReward(FrameID.FRAME_VORTEXGETREWARD, Enum_PrefabName.UI_Vortex_GetReward, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_VORTEXWIN, new CvortexWin(FrameID.FRAME_VORTEXWIN, Enum_PrefabName.UI_VortexWin, eUIPrioType.Prio_Panel));
        // The common and global world notices both load UI_WorldNotice but are stored as two
        // separate frames under two ids.
        this.m_frameDic.Add(FrameID.FRAME_WORLDNOTICECOMMON, new WorldNoticeCommon(FrameID.FRAME_WORLDNOTICECOMMON, Enum_PrefabName.UI_WorldNotice, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_WORLDNOTICEGLOBAL, new WorldNoticeGlobal(FrameID.FRAME_WORLDNOTICEGLOBAL, Enum_PrefabName.UI_WorldNotice, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_HEROCHEATS, new CHeroCheats(FrameID.FRAME_HEROCHEATS, Enum_PrefabName.UI_HeroCheats, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_ECTYPENOMANLAND, new CNoManLand(FrameID.FRAME_ECTYPENOMANLAND, Enum_PrefabName.UI_EctypeNoManLand, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.UI_RechargeGiftNew, new CRechargeGiftNew(FrameID.UI_RechargeGiftNew, Enum_PrefabName.UI_RechargeGiftNew, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.FRAME_ECTYPENOMANLANDINFO, new CNoManLandInfo(FrameID.FRAME_ECTYPENOMANLANDINFO, Enum_PrefabName.UI_EctypeNoManLandInfo, eUIPrioType.Prio_TopLayer));
        this.m_frameDic.Add(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD, new CNoManLandRankReward(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD, Enum_PrefabName.UI_EctypeNoManLandRankReward, eUIPrioType.Prio_TopLayer));
        this.m_frameDic.Add(FrameID.FRAME_UI_BATIACTIVETEXT, new CBatiActiveText(FrameID.FRAME_UI_BATIACTIVETEXT, Enum_PrefabName.UI_BatiActiveText, eUIPrioType.Prio_Default));
        this.m_frameDic.Add(FrameID.FRAME_PVPRANKDANALLINFO, new CPvpRankDanAllInfo(FrameID.FRAME_PVPRANKDANALLINFO, Enum_PrefabName.UI_PvpRankDanAllInfo, eUIPrioType.Prio_TopLayer));
		this.m_frameDic.Add(FrameID.FRAME_CHATMININEW, new CChatMiniNew(FrameID.FRAME_CHATMININEW, Enum_PrefabName.UI_ChatInfoMini, eUIPrioType.Prio_Default));
		this.m_frameDic.Add(FrameID.FRAME_PVPFIRSTRANKUP, new CPVPFirstRankUp(FrameID.FRAME_PVPFIRSTRANKUP, Enum_PrefabName.UI_PVPFirstRankUp, eUIPrioType.Prio_TopLayer));
        this.m_frameDic.Add(FrameID.FRAME_PLAYERCHATBLACKLIST, new CPlayerChatBlackList(FrameID.FRAME_PLAYERCHATBLACKLIST, Enum_PrefabName.UI_PlayerChatBlackList, eUIPrioType.Prio_TopLayer));
		this.m_frameDic.Add(FrameID.FRAME_BUSACDAYRECHARGE, new CBusAcDayRecharge(FrameID.FRAME_BUSACDAYRECHARGE, Enum_PrefabName.UI_BusAcDayRecharge, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_PVPSHOPNEW, new CPVPShopNew(FrameID.FRAME_PVPSHOPNEW, Enum_PrefabName.UI_PVPShopNew, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_BUSACTSHARE, new CBusActShare(FrameID.FRAME_BUSACTSHARE, Enum_PrefabName.UI_BusActShare, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_NEWSERVERACTIVITY, new CNewServerActivity(FrameID.FRAME_NEWSERVERACTIVITY, Enum_PrefabName.UI_NewServerActivity, eUIPrioType.Prio_Panel));
		this.m_frameDic.Add(FrameID.FRAME_RECHARGEGIFT, new CRechargeGift(FrameID.FRAME_RECHARGEGIFT, Enum_PrefabName.UI_RechargeGift, eUIPrioType.Prio_TopLayer));
		this.m_frameDic.Add(FrameID.CLuckyDrawIns, new CLuckyDrawIns(FrameID.CLuckyDrawIns, Enum_PrefabName.CLuckyDrawIns, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.UI_Friend, new UI_Friend_Dlg(FrameID.UI_Friend, Enum_PrefabName.UI_Friend, eUIPrioType.Prio_Window));
        this.m_frameDic.Add(FrameID.UI_MonthCard, new UI_MonthCard_Dlg(FrameID.UI_MonthCard, Enum_PrefabName.UI_MonthCard, eUIPrioType.Prio_Panel));
        this.m_frameDic.Add(FrameID.UI_GetGemEffPos, new UI_GetGemEffPos_Dlg(FrameID.UI_GetGemEffPos, Enum_PrefabName.UI_GetGemEffPos, eUIPrioType.Prio_TopLayer));
        
    }

    /// <summary>
    /// Tears down every registered frame and the common atlas; afterwards all id lookups return
    /// null until the frames are registered again.
    /// </summary>
    public void DeInit()
    {
        foreach (KeyValuePair<FrameID, IFrame> frame in m_frameDic)
        {
            if (frame.Value != null)
                frame.Value.Destory();
        }

        // The map is cleared after the loop has finished, because changing a Dictionary during
        // foreach throws InvalidOperationException.
        m_frameDic.Clear();

        // Uses UnityEngine.Object's bool conversion, which is false for a null reference and also
        // for a destroyed object.
        if (atlasScript)
            UnityEngine.Object.Destroy(atlasScript.gameObject);
    }

    /// <summary>
    /// Calls the frame's own Destory and then tells UILinkMgr to hide the id under its current
    /// impower; unlike DeActive, it leaves m_frameList as it is.
    /// </summary>
    public IFrame Destory(FrameID frameID)
    {
        IFrame frame = GetFrame(frameID);
        if (frame == null)
        {
            // An unknown id logs a warning and returns null without touching UILinkMgr.
            ILog.Warn("FrameID is null,the id = " + frameID);
            return null;
        }
        frame.Destory();
        UILinkMgr.Instance.Hide(frameID, frame.impower);
        return frame;
    }

    /// <summary>
    /// Full close path: deactivates the frame, hides it in UILinkMgr under its impower, and removes
    /// it from the back list so that GetCurOpenFrame moves on to the previous id.
    /// </summary>
    public IFrame DeActive(FrameID frameID)
    {
        IFrame frame = GetFrame(frameID);
        if (frame == null)
            return null;
        frame.DeActive();

        UILinkMgr.Instance.Hide(frameID, frame.impower);
        // Goes through Mgr.UI instead of this instance directly.
        Mgr.UI.MoveFrameList(frameID);

        return frame;
    }

    /// <summary>
    /// Deactivates every active frame whose id is not in the exclusion list; called with no
    /// arguments, params passes an empty array and nothing is excluded. It only calls DeActive on
    /// each frame, so neither UILinkMgr nor m_frameList is updated.
    /// </summary>
    public void DeActiveAll(params FrameID[] excludeFrameID)
    {
        foreach (KeyValuePair<FrameID, IFrame> frame in m_frameDic)
        {
            bool isDeActive = true;
            // Linear scan of the exclusions for each registered frame, so the cost is the number
            // of frames times the number of exclusions.
            for (int i = 0; i < excludeFrameID.Length; ++i)
            {
                if (frame.Key == excludeFrameID[i])
                {
                    isDeActive = false;
                    break;
                }
            }
            if (isDeActive)
            {
                // The value is not checked for null here, so every registered frame has to be
                // non-null when this runs.
                if (frame.Value.Actived)
                {
                    frame.Value.DeActive();
                }
            }
        }
    }

    /// <summary>
    /// Reapplies screen adaptation only to BaseFrame instances whose frameObj exists; the other
    /// frames are skipped.
    /// </summary>
    public void ResetScreenAdapt()
    {
        BaseFrame bf;
        foreach (KeyValuePair<FrameID, IFrame> frame in m_frameDic)
        {
            bf = frame.Value as BaseFrame;
            if (bf != null && bf.frameObj != null)
                bf.SetScreenAdapt();
        }
    }

    /// <summary>
    /// Calls DeInitView on one frame without deactivating it and without touching UILinkMgr; an
    /// unknown id logs a warning and returns null.
    /// </summary>
    public IFrame DeInit(FrameID frameID)
    {
        IFrame frame = GetFrame(frameID);
        if (frame == null)
        {
            ILog.Warn("FrameID is null,the id = " + frameID);
            return null;
        }
        frame.DeInitView();
        return frame;
    }

    /// <summary>
    /// Same exclusion logic as DeActiveAll, but DeInitView runs on every frame that is not
    /// excluded, whether active or not.
    /// </summary>
    public void DeInitAll(params FrameID[] excludeFrameID)
    {
        foreach (KeyValuePair<FrameID, IFrame> frame in m_frameDic)
        {
            bool isDeActive = true;
            for (int i = 0; i < excludeFrameID.Length; ++i)
            {
                if (frame.Key == excludeFrameID[i])
                {
                    isDeActive = false;
                    break;
                }
            }
            if (isDeActive)
            {
                frame.Value.DeInitView();
            }
        }
    }

    public void GCMemory()
    {
    }

    /// <summary>
    /// Must be called once per engine frame by the owner of this object. Active frames get Update,
    /// every frame gets UpdateAll, and then three singletons tick in a fixed order after all
    /// frames.
    /// </summary>
    public void Update()
    {
        // A frame's Update must not register or remove frames in m_frameDic, since changing the
        // Dictionary during this foreach throws InvalidOperationException.
        foreach (KeyValuePair<FrameID, IFrame> frame in m_frameDic)
        {
            if (frame.Value != null && frame.Value.Actived)
            {
                frame.Value.Update();
            }
            if (frame.Value != null)
            {
                // UpdateAll runs for every non-null frame, including inactive ones, so work that
                // has to go on while a frame is hidden belongs there.
                frame.Value.UpdateAll();
            }
        }

		// These run after every frame has updated, whatever the frames did in this tick.
		ChapterHeroTalK.Instance().Update(); 
		CLuaFightStoryLine.GetInstance().Update();
		LorderUp.Instance().Update();
    }

    /// <summary>
    /// Unlike Update, only active frames are visited, and there is no second call for inactive
    /// ones.
    /// </summary>
    public void LateUpdate()
    {
        foreach (KeyValuePair<FrameID, IFrame> frame in m_frameDic)
        {
            if (frame.Value != null && frame.Value.Actived)
            {
                frame.Value.LateUpdate();
            }
        }
    }

    #region panel navigation back 处理
    /// <summary>
    /// 关闭当前frame 显示上一导航frame 若该frame有上一级跳转frame 则显示之
    /// </summary>
    public void ShowLastLinkAndClosePanel(FrameID id = FrameID.UNKNOWN, string strTargetSceneName = "")
    {
        // With a real id the frame is closed through its own DeActive, which leaves UILinkMgr's
        // show state and m_frameList as they are.
        if (id != FrameID.UNKNOWN)
        {
            IFrame Frame = GetFrame(id);
            if (Frame != null && Frame.Actived)
            {
                Frame.DeActive();
            }
        }
        else
        {
            // In this branch id is always UNKNOWN, so GetHistoryDataById receives UNKNOWN; any
            // entry it returns is closed through UIMgr.DeActive, which also hides it in UILinkMgr
            // and removes it from the back list.
            UIHistoryData data = UILinkMgr.Instance.GetHistoryDataById(id);
            if (data != null)
            {
                DeActive(data.key);
            }
        }

        // The previous navigation frame is shown after the close, whichever branch ran.
        ShowLastLinkPanel(strTargetSceneName);
    }

    /// <summary>
    /// 显示上一导航frame 若该frame有上一级跳转frame 则显示之  不关闭当前frame
    /// </summary>
    public void ShowLastLinkPanel(string strTargetSceneName = "")
    {
        // UILinkMgr chooses which history entry to restore, given the target scene name; a null
        // result means nothing is shown.
        UIHistoryData cacheData = UILinkMgr.Instance.ShowLastLinkPanel(strTargetSceneName);
        if (cacheData != null)
        {
            ShowHistoryView(cacheData);
        }
    }

    /// <summary>
    /// 关闭当前frame 显示上一界面frame 若该frame有上一级跳转frame 则显示之
    /// </summary>
    public void ShowLastPanelAndClosePanel(FrameID id = FrameID.UNKNOWN, string strTargetSceneName = "")
    {
        // Same as ShowLastLinkAndClosePanel except that an UNKNOWN id closes nothing before the
        // previous panel is shown.
        if (id != FrameID.UNKNOWN)
        {
            IFrame Frame = GetFrame(id);
            if (Frame != null && Frame.Actived)
            {
                Frame.DeActive();
            }
        }
        
        ShowLastPanel(strTargetSceneName);
    }

    /// <summary>
    /// 显示上一界面frame 若该frame有上一级跳转frame 则显示之  不关闭当前frame
    /// </summary>
    public void ShowLastPanel(string strTargetSceneName = "")
    {
        // Asks UILinkMgr.ShowLastPanel instead of ShowLastLinkPanel, so the choice of history
        // entry follows that method.
        UIHistoryData cacheData = UILinkMgr.Instance.ShowLastPanel(strTargetSceneName);
        if (cacheData != null)
        {
            ShowHistoryView(cacheData);
        }
    }

    void ShowHistoryView(UIHistoryData historyData)
    {
        // Nothing is restored while UISceneLoading reports SceneType.none; the null check on
        // historyData comes after this scene check.
        if (UISceneLoading.Instance.m_SceneType == SceneType.none)
            return;
        if (historyData == null)
            return;

        // 取出历史frame并显示
        BaseFrame historyFrame = GetFrame(historyData.key) as BaseFrame;
        if (historyFrame != null)
        {
            // Clearing bEffect sets the same flag that Active's bEff argument sets, so a restored
            // frame reopens with bEffect off.
            historyFrame.bEffect = false;
            historyFrame.Active(historyData.data);
            // winFrameId is restored from the history entry before ShowLinkView runs. This path
            // skips UIMgr.Active, so UILinkMgr.Show, AddShowList and UISpecialLink.ReUpdateLink
            // are not called.
            UILinkMgr.Instance.winFrameId = historyData.winFrameId;
            historyFrame.ShowLinkView();
            // The restored frame goes back into the back list, subject to the same config filter
            // as any other id.
            AddFrameList(historyFrame.frameID);
        }
    }

    /// <summary>
    /// 隐藏最后一个panel frame的历史  如需要隐藏关闭等操作 不要使用这个方法
    /// </summary>
	public void HoldOnLastPanel()
    {
        // UILinkMgr.HoldOnLastPanel decides which entry comes back; any entry it returns is
        // reopened through ShowHistoryView like the other back-navigation methods.
        UIHistoryData cacheData = UILinkMgr.Instance.HoldOnLastPanel();
        if (cacheData != null)
        {
            ShowHistoryView(cacheData);
        }
    }

    /// <summary>
    /// 隐藏最后一个panel frame的历史 key:最后一个界面的key 关闭界面与其跳转界面
    /// </summary>
    public void HideLastView(FrameID key)
    {
        // UNKNOWN closes nothing; this is the only guard on key.
        if (key == FrameID.UNKNOWN)
            return;

        // 关闭当前界面
        BaseFrame curFrame = GetFrame(key) as BaseFrame;
        // The frame is closed through its own DeActive with bEffect off, so UILinkMgr is not told
        // to hide it and m_frameList keeps its id.
        if (curFrame != null)
        {
            curFrame.bEffect = false;
            curFrame.DeActive();
        }
        // 关闭跳转界面
        Dictionary<FrameID, UIHistoryData> panelHistory = UILinkMgr.Instance.GetPanelHistoryDict(key);
		// With no history dictionary for this key, only the current frame is closed.
		if (panelHistory == null)
			return;
		// Every frame recorded in the key's panel history is closed the same way, with bEffect off
		// and through the frame's own DeActive; ids in the history that are not registered are
		// skipped.
		foreach (KeyValuePair<FrameID, UIHistoryData> pair in panelHistory)
        {
            UIHistoryData value = pair.Value;
            BaseFrame historyFrame = GetFrame(value.key) as BaseFrame;
            if (historyFrame != null)
            {
                historyFrame.bEffect = false;
                historyFrame.DeActive();
            }
        }
    }
    #endregion

    #region 新需求  不关闭之前打开的界面  优先级Prio_Panel以下的界面不再关闭之前打开的界面  改为全部置后

    /// <summary>
    /// 显示界面Frame
    /// </summary>
    /// <param name="frameID"></param>
    /// <param name="arg">打开frame的参数</param>
    /// <param name="bEff">是否开启界面特效</param>
    /// <returns></returns>
    public BaseFrame Active(FrameID frameID, object arg = null, bool bEff = true, eUIPrioType prioType = eUIPrioType.Prio_Default)
    {
        // Returns null with a warning for an unregistered id or for a frame that is not a
        // BaseFrame, because of the as cast.
        BaseFrame frame = GetFrame(frameID) as BaseFrame;
        if (frame == null)
        {
            ILog.Warn("frame is null,frame is " + frameID);
            return null;
        }
        frame.bEffect = bEff;
        // The caller's priority wins unless it is Prio_Default. Example: the frame's impower is
        // Prio_Window and the caller passes the default, so Prio_Window is used; a caller passing
        // Prio_Panel overrides it.
        if (prioType == eUIPrioType.Prio_Default && frame.impower != eUIPrioType.Prio_Default)
        {
            prioType = frame.impower;
        }
        // The chosen priority is stored back on the frame, so an override lasts: after Active(id,
        // prioType: Prio_Panel), a later Active(id) with the default keeps Prio_Panel.
        frame.impower = prioType;

        // Frames with bHistory are handed to UILinkMgr.Show together with their argument and
        // priority; other frames only join the show list.
        if (frame.bHistory)
        {
            UILinkMgr.Instance.Show(frameID, arg, prioType);
        }
        else
        {
            // A non-history Prio_Window frame becomes UILinkMgr's winFrameId; for history frames
            // this is left to UILinkMgr.Show.
            if (frame.impower == eUIPrioType.Prio_Window)
            {
                UILinkMgr.Instance.winFrameId = frameID;
            }

            UILinkMgr.Instance.AddShowList(frameID);
        }
		

		// UILinkMgr and UISpecialLink are updated before frame.Active runs, so the frame's own
		// activation code runs after both have been told.
		UISpecialLink.ReUpdateLink(frameID);

        frame.Active(arg);

        // Recorded in the back list last, after activation, and only if the config filter in
        // AddFrameList accepts the id.
        AddFrameList(frameID);

        return frame;
    }
    #endregion

    /// <summary>
    /// Adds the object only when the frame is registered and is a UIBasePanel; otherwise it returns
    /// without doing anything.
    /// </summary>
    public void AddFrameChild(FrameID frameID, GameObject obj)
    {
        UIBasePanel panel = GetFrame(frameID) as UIBasePanel;
        if (panel == null)
            return;
        panel.AddChild(obj);
    }
    #region 预加载资源相关

    /// <summary>
    /// Starts root setup on the GUIRoot singleton; OnRootLoadComplete is the step that fills in the
    /// root's atlas and fonts.
    /// </summary>
    public void InitUIRoot()
    {
        GUIRoot.Instance.InitUIRoot();
    }

    /// <summary>
    /// Expects the loaded root object to carry a UIPreAtlas component; without one, preAtlas is
    /// null and the next lines throw NullReferenceException.
    /// </summary>
    public void OnRootLoadComplete(GameObject obj)
    {
        UIPreAtlas preAtlas = obj.GetComponent<UIPreAtlas>();
        Root.uiPreAtlas = preAtlas;
        Root.atlas = preAtlas.atlas;
        Root.InitUIBg();
        // RootLoaded turns true after InitUIBg has run but before the font is assigned.
        RootLoaded = true;
        // The first font in ambfont becomes Root.ambfont, the font ReplacementLabel swaps out;
        // with an empty array Root.ambfont is left as it was.
        if (preAtlas.ambfont.Length > 0)
        {
            Root.ambfont = preAtlas.ambfont[0];
        }
    }

    /// <summary>
    /// A null prefab returns at once, leaving CommAtlas null.
    /// </summary>
    public void OnCommonAtlasLoadComplete(GameObject obj)
    {
        if (obj == null)
            return;
        // Instantiate names the copy after the source with a "(Clone)" suffix, so the name is set
        // back to the prefab's own.
        GameObject uiObj = GameObject.Instantiate(obj) as GameObject;
        uiObj.name = obj.name;
        // The copy is turned inactive before it is parented under the root, so it never shows as a
        // visible object.
        uiObj.SetActive(false);
        uiObj.transform.parent = Root.gameObject.transform;
        // The prefab has to carry a CommonAtlas component; otherwise GetComponent returns null and
        // InitIconAtlas throws.
        atlasScript = uiObj.GetComponent<CommonAtlas>();
        atlasScript.InitIconAtlas();
    }

    /// <summary>
    /// 以后UI都通过此方法加载，不用再写下载回调，也不用在添加UIFrames.bundle.dat
    /// </summary>
    public void LoadUIPrefab(string prefabName, ResMgr.Resource.OnReqGameObejctCallback callback)
    {
        // The bundle path is the prefab name with ".unity3d" appended, for example "UI_Bag"
        // becomes "UI_Bag.unity3d" under ResPathMgr.UIFrames; the request and callback are handled
        // by ResMgr.
        var path = ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, prefabName + ".unity3d");
        ResMgr.Resource.UFResource.ReqGameObject(path, callback, null, true, ResMgr.Resource.UFResUseType.Normal);
    }

    /// <summary>
    /// Walks every UILabel under obj and swaps both the font and the text for the current language,
    /// then deactivates obj. A null object returns early.
    /// </summary>
    public void ReplacementLabel(GameObject obj)
    {
        if (obj == null)
            return;
        // The true argument includes labels on inactive children, so hidden parts of the frame are
        // converted too.
        UILabel[] _labels = obj.GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in _labels)
        {
            // The text is captured before any change, so the table lookup below uses the label's
            // original text.
            String szOriginaltext = label.text;
            // Font index 0 means the labels keep their font; only indexes from 1 up trigger a
            // swap.
            if (CLanguage.m_curFontIndex >= 1)
            {
                // The index has to fall inside ambfont: with three fonts, index 2 picks
                // ambfont[2], while index 3 skips the swap.
                if (null != Root.uiPreAtlas && CLanguage.m_curFontIndex < Root.uiPreAtlas.ambfont.Length)
                {
                    Font szOriginalFont = label.trueTypeFont;
                    // Only labels using Root.ambfont, the index-0 font set in OnRootLoadComplete,
                    // are changed; labels with any other font keep theirs.
                    if (null != szOriginalFont && szOriginalFont == Root.ambfont)
                    {
                        Font _ChangeFont = Root.uiPreAtlas.ambfont[CLanguage.m_curFontIndex];
                        if (null != _ChangeFont)
                        {
                            label.trueTypeFont = _ChangeFont;
                        }
                    }
                }
            }
            // The original text is used as the key into the AttributeName table.
            if (null != szOriginaltext)
            {
                CData_AttributeName_Element tTable = DataHelper.GetValue_ByIndex_AttributeName(szOriginaltext);
                // When the lookup reports no error the label shows that row's m_Name, otherwise
                // its text stays. The returned element is used without a null check.
                if (!tTable.GetError())
                {
                    label.text = tTable.m_Name;
                }
            }

        }
        // The object is always left inactive, whether or not any label changed.
        obj.SetActive(false);
    }

    /// <summary>
    /// 打开界面后，根据该界面在panel类型的界面中的深度动态赋值panel深度，防止当局部界面打开后挡住全局界面
    /// </summary>
    public int DyPanelDepth(FrameID frameID, int baseDepth)
    {
        // Works only with frames listed in UILinkMgr's current panel list; a null list gives 0.
        List<FrameID> lst = UILinkMgr.Instance.CurPanelDict;
        if (lst == null)
            return 0;

        IFrame frame;
        int maxDepth = 0;       //当前panel的最大深度
        int frameDepth = 0;     //当前界面的深度
        // Frames that are unregistered, inactive or not Prio_Panel are skipped, so only active
        // panel frames count toward the depths.
        foreach (FrameID id in lst)
        {
            frame = GetFrame(id);
            if (frame == null)
            {
                continue;
            }
            else
            {
                if (!frame.Actived)
                {
                    continue;
                }
            }

            if (frame.impower != eUIPrioType.Prio_Panel)
            {
                continue;
            }
            // frameDepth stays 0 when frameID is not among the counted frames.
            if (frameID == id)
            {
                frameDepth = frame.depth;
            }

            // maxDepth starts at 0, so it never drops below 0 even when every counted depth is
            // negative.
            maxDepth = System.Math.Max(frame.depth, maxDepth);
        }

        int curDepth = 0;
        // frameDepth == maxDepth 当前界面在最上层  frameDepth == 0 全关闭状态
        if (frameDepth == maxDepth)
        {
            // 0 is returned when both values are 0, for example when no panel frame is active or
            // all counted depths are 0.
            if (frameDepth == 0)
            {
                curDepth = 0;
                return curDepth;                
            }
            else
            {
                // The frame is on top. Example: frame depth 50 with baseDepth 30 gives 20.
                curDepth = frameDepth - baseDepth;             
                // A result of 0, for example depth 30 with baseDepth 30, is raised to 10.
                if (curDepth == 0)
                    return 10;
                
                return curDepth;
            }
        }
        else
        {
            // The frame sits below another panel, so it is placed 10 above the top one. Example:
            // depths 30 for this frame and 50 for another, baseDepth 30, gives 50 - 30 + 10 = 30.
            curDepth = maxDepth - baseDepth;
            return curDepth + 10;
        }
    }

    #endregion
}
