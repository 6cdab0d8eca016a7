/*
 * Loads the game's config tables at startup by running one coroutine, OnInitData, on a shared
 * MonoBehaviour helper. The coroutine calls each table singleton's Init in a fixed order. After
 * some of those calls it waits frame by frame until that table's GetAll() has rows; the other
 * tables are only started and never checked. When the last waits pass, bComplete becomes true, the
 * world map is initialised from the loaded tables, and unused resources are freed. Update and
 * DeInit do nothing, so bComplete is the only outside sign that loading has finished.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using ResMgr.Resource;

class ConfigMgr
{
    /// <summary>
    /// Set to true only at the end of OnInitData and never reset here, so a second Init leaves it
    /// true while the tables reload.
    /// </summary>
    public bool bComplete = false;
    /// <summary>
    /// Returns at once: the tables load later inside the coroutine, so nothing may read them just
    /// because Init has returned.
    /// </summary>
    public  void Init()
    {
        // Attribute names are cleared first so they reload from scratch on every Init.
        CData_AttributeName.GetInstance().GetAll().Clear();
        // config init
        MonoMethodUtil.Instance.StartCoroutine(OnInitData());
    }

    /// <summary>
    /// Empty hook; loading advances only through the coroutine's per-frame resumes.
    /// </summary>
    public  void Update()
    {
        // config update
    }

    /// <summary>
    /// Loads tables one at a time; a "while Count == 0" wait means the next table starts only after
    /// that table has rows. An empty or failed table blocks here forever.
    /// </summary>
    IEnumerator OnInitData()
    {

        // Each wait loop yields one frame and then checks Count again, so a table that gets its
        // rows on frame N lets the next Init run on the frame after.
        CData_Monster.GetInstance().Init();
        while (CData_Monster.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_EctypeCfg.GetInstance().Init();
        while (CData_EctypeCfg.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_EctypeStoryCfg.GetInstance().Init();
        while (CData_EctypeStoryCfg.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_EctypeWorldCfg.GetInstance().Init();
        while (CData_EctypeWorldCfg.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_Skill.GetInstance().Init();
        while (CData_Skill.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_HeroQuality.GetInstance().Init();
        while (CData_HeroQuality.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_effect.GetInstance().Init();
        while (CData_effect.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_Talk.GetInstance().Init();
        while (CData_Talk.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_PlayerName.GetInstance().Init();
        while (CData_PlayerName.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_Item.GetInstance().Init();
        while (CData_Item.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_Equip.GetInstance().Init();
        while (CData_Equip.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_EctypeMonster.GetInstance().Init();
        while (CData_EctypeMonster.GetInstance().GetAll().Count == 0)
            yield return null;

        //装备强化+
        CData_EquipIntensify.GetInstance().Init();

        //英雄与装备的关系
        CData_HeroEquip.GetInstance().Init();


        // EquipIntensify and HeroEquip just above are started without a wait, so RelationShip's
        // Init can run before they have rows.
        CData_RelationShip.GetInstance().Init();
        while (CData_RelationShip.GetInstance().GetAll().Count == 0)
            yield return null;

        // AttributeName is the table Init emptied; it and the next three are started in the same
        // frame with no wait between them.
        CData_AttributeName.GetInstance().Init();
        CData_SuitCharm.GetInstance().Init();
        CData_Hero.GetInstance().Init();
        CData_EctypeComHero.GetInstance().Init();

        // MonsterModle is waited on, so the tables started just above have had at least this long
        // before Lords begins.
        CData_MonsterModle.GetInstance().Init();
        while (CData_MonsterModle.GetInstance().GetAll().Count == 0)
            yield return null;

        // Lords, DrawTheFlop, Treasure and Undueword are all started in the frame MonsterModle's
        // wait ends.
        CData_Lords.GetInstance().Init();

        CData_DrawTheFlop.GetInstance().Init();
        //打开掉落物跟怪物死亡挂钩        //包括精英副本
        
        //野生物品活动掉落数据
        CData_Treasure.GetInstance().Init();
        // None of the tables from Lords down to here is checked for rows at any point.
        CData_Undueword.GetInstance().Init();

        //成就菜单图标表
        CData_Achievement.GetInstance().Init();
        // Last table with a wait of its own; every Init from EctypeCondition down to RechargeText
        // then runs in the frame this wait ends, with no yield in between.
        while (CData_Achievement.GetInstance().GetAll().Count == 0)
            yield return null;

        CData_EctypeCondition.GetInstance().Init();

        // pvp award
        CData_PvpRankReward.GetInstance().Init();

        // Exp, Pet and the tables after it are started and never checked, so an empty table among
        // them does not block loading.
        CData_Exp.GetInstance().Init();

        CData_Pet.GetInstance().Init();
        CData_PetExp.GetInstance().Init();
        CData_task.GetInstance().Init();
        CData_Tutorial.GetInstance().Init();
        CData_BuyPrice.GetInstance().Init();
        CData_HeroShowPos.GetInstance().Init();
        CData_Vip.GetInstance().Init();
        CData_HolidayDate.GetInstance().Init();
        CData_HolidayReward.GetInstance().Init();
        CData_SevenDayAchievement.GetInstance().Init();
        CData_NoticeText.GetInstance().Init();
        CData_EctypeActIndex.GetInstance().Init();//精英副本活动

        CData_Compose.GetInstance().Init();

        CData_EctypeStarReward.GetInstance().Init();

        CData_ShowMessage.GetInstance().Init();

        CData_SpringHuntingMapCfg.GetInstance().Init();

        CData_Present.GetInstance().Init();

        CData_SkillCameraEffect.GetInstance().Init();

        CData_EctypeCrusadeReward.GetInstance().Init();

        CData_PlayerHead.GetInstance().Init();
        CData_ShopBrush.GetInstance().Init(); //商店刷新表
        CData_BusActWell.GetInstance().Init();//商店限时活动表
        //国庆时装活动
        CData_ShopActiveOpenTime.GetInstance().Init();
        CData_ShopActiveItem.GetInstance().Init();
        CData_Suit.GetInstance().Init();//套装cfg
        CData_SevenDayCfg.GetInstance().Init();
        //充值及vip
        CData_GetGold.GetInstance().Init();
        CData_HeroAdd.GetInstance().Init();
        CData_MonstermMurgalized.GetInstance().Init();
        CData_MonthReward.GetInstance().Init();
        CData_Growfund.GetInstance().Init();
        CData_BusAct.GetInstance().Init();
        CData_DailyTask.GetInstance().Init();
        //远征
        CData_EctypeCrusade.GetInstance().Init();
        CData_Gunskill.GetInstance().Init();
        CData_CityLine.GetInstance().Init();

        CData_BossBornCamera.GetInstance().Init();
        CData_MonsterShader.GetInstance().Init();

        CData_TriggerSkill.GetInstance().Init();

        CData_BattlePosCfg.GetInstance().Init();
        CData_HeroTeam.GetInstance().Init();
        CData_WorldCamera.GetInstance().Init();

        CData_Luckdraw.GetInstance().Init();
        //invite config init
        CData_LeadHero.GetInstance().Init();

        CData_UIEffRemove.GetInstance().Init();

        CData_PVPIntegralReward.GetInstance().Init();

        CData_SpringHuntingRoadGroup.GetInstance().Init();

        CData_Readme.GetInstance().Init();
        CData_EctypeScene.GetInstance().Init();
        CData_ShopAchevement.GetInstance().Init();

        CData_Poster.GetInstance().Init();

        // ParameterConfig is one of the tables checked again at the end of the coroutine, so any
        // table started after it still runs in this frame.
        CData_ParameterConfig.GetInstance().Init();
        // SystemCall walfare
        CData_SystemCall.GetInstance().Init();
		
		CData_HardChallengeCfg.GetInstance().Init();

        // 时装大师 @黑暗猎人
        CData_GunsMaster.GetInstance().Init();
        CData_GunSkillLevel.GetInstance().Init();

        CData_WarEnterCfg.GetInstance().Init();
        CData_EctypeHunterExp.GetInstance().Init();
        CData_EctypeHunterReward.GetInstance().Init();

        CData_ActiveID.GetInstance().Init();

        CData_TerritoryReward.GetInstance().Init();//阵地战奖励领取
        // TerritoryEvent is checked for rows later, unlike TerritoryReward just above it.
        CData_TerritoryEvent.GetInstance().Init();

        // PVP More Hero
        CData_PVPMoreHeroMain.GetInstance().Init();

        //公会活动
        CData_UnionExp.GetInstance().Init();
        CData_UnionAddExp.GetInstance().Init();
        CData_UnionMatchNum.GetInstance().Init();
        CData_UnionBattlePointReward.GetInstance().Init();
        CData_UnionLogoCfg.GetInstance().Init();
        CData_UnionFinalMatchMain.GetInstance().Init();

        CData_ActiveDouble.GetInstance().Init();
        CData_RechargeConduit.GetInstance().Init();

        CData_ShopGoods.GetInstance().Init();

        CData_NoticeCfg.GetInstance().Init();
        CData_NoticeClient.GetInstance().Init();

        CData_UnionSacred.GetInstance().Init();
        CData_UnionSkill.GetInstance().Init();

        //作弊
        CData_HeroCheats.GetInstance().Init();
        CData_HeroCheatsOder.GetInstance().Init();

        CData_UnionMatchReward.GetInstance().Init();

        CData_EctypeNoManLandAddValueCfg.GetInstance().Init();
        CData_EctypeNoManLandReward.GetInstance().Init();

        CData_UIButtonCloseList.GetInstance().Init();

        CData_ComposeSoul.GetInstance().Init();
        

        // Chest
        CData_Box.GetInstance().Init();

        //init server open time
        CData_NewServerDate.GetInstance().Init();

        //充值公告描述
        CData_RechargeText.GetInstance().Init();

        // These three were only started above; waiting on them here lets them load in parallel
        // with the rest.
        while (CData_ParameterConfig.GetInstance().GetAll().Count == 0)
            yield return null;

        // The three final waits run one after another; if any of these tables stays empty,
        // bComplete is never set and WorldMap.Init never runs.
        while (CData_TerritoryEvent.GetInstance().GetAll().Count == 0)
            yield return null;

        while (CData_PVPMoreHeroMain.GetInstance().GetAll().Count == 0)
            yield return null;

        // WorldMap.Init runs only after the waited tables have data, since it reads ectype
        // configs.
        bComplete = true;
        // Runs in the same frame bComplete is set, with no yield between the two.
        Mgr.Prop.WorldMap.Init();
        // Raw config bytes and unused assets are released once the tables are parsed.
        UFResource.ClearUnusedResourceObject(UFResUseType.Prefab_Document);
        // UnloadUnusedAssets returns an AsyncOperation that is not awaited here, so GC.Collect on
        // the next line runs before the unload has finished.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Virtual and empty: it neither resets bComplete nor clears any table.
    /// </summary>
    public virtual void DeInit()
    {
    }


}
