/*
 * Adds to GameAllEx the loading-time preload of the common UI prefabs and resources. One coroutine
 * first requests three atlases and then 44 batches of screen prefabs. Each batch is sent in one
 * frame, and the coroutine yields until the shared UIPrefabPool's requested and completed counts
 * agree before it sends the next. Between chosen batches it steps the UIPreLoading bar, and the
 * UISceneLoading flag bPreLoadCommonRes both turns away repeat runs and is raised once all batches
 * are done. The tail hands over to Game.ResourceManager and polls its readiness once per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameAllEx : UnitySystemConf.GameBaseAll
{
  

    /// <summary>
    /// Coroutine that fills the shared UI prefab pool in waited groups. It then has the resource
    /// manager preload UI resources and, unless the memory performance level is eLow, fight
    /// resources. It spans many frames and has to be run through StartCoroutine; calling it
    /// directly only creates the enumerator.
    /// </summary>
    public IEnumerator PreLoadCommonRes()
    {
        // Skip point for repeat runs. This method raises the flag only after every prefab group
        // has completed, so a run that stopped earlier starts again from the first atlas.
        if (UISceneLoading.Instance.bPreLoadCommonRes)
        {
            UISceneLoading.Instance.bPreLoadCommonRes = true;
            // Ends in the frame the coroutine was started, before any request or progress report.
            yield break;
        }

        // The pool is fetched once; every wait below reads this same instance's counters.
        UIPrefabPool m_UIPrefabPool = UIPrefabPool.Instance();
        
        // The three common atlases load one at a time. Each is waited on before the next request,
        // and all three are complete before any screen prefab is requested. Only this first
        // request passes a completion callback (OnCommAtlasLoad); the later ones pass null or
        // nothing.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas, OnCommAtlasLoad);
        // Both counters belong to the shared pool instance, not to this group. The wait ends only
        // when every load requested from that pool so far has been counted as complete. The loop
        // has no frame limit; it ends only when the two counts match.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            // WaitForEndOfFrame resumes after the current frame has rendered. The later groups use
            // yield return null, which resumes after the next frame's Update. Either way, at least
            // one frame passes between checks.
            yield return new WaitForEndOfFrame();
        }

        // No callback is passed here, so the loop below is the only point in this method that sees
        // this atlas finish.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas2, null);
        // The condition is checked before the first yield. If the counts already match, for
        // instance because the load finished inside the request call, no frame is spent on this
        // wait.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }

        // After the third wait the pool's counts match, so the first screen group starts with no
        // counted load outstanding.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CommonAtlas3, null);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }

        // From here, requests go out in groups and each group is waited on before the next starts,
        // so only one group's loads are outstanding at a time. Most groups hold four to six
        // prefabs; moving a request across a wait changes which group it shares with.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Gamestart);
        // All requests of a group are issued back to back in one frame; none is waited on singly.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CityMain);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ReLoading);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WorldNotice);

        // This is the last wait that yields WaitForEndOfFrame; every later one yields null.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return new WaitForEndOfFrame();
        }

       
        // Nine requests share this wait, which is followed by the first progress report.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemIcon);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Shop);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopNew);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopAllListInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopAllList);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemCommonNew);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemBuyInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroCard);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquips);
        // When this wait ends, 16 requests have been counted complete (3 atlases, then 4, then
        // these 9), and the 0.65 report below stands for those alone.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // Progress reports in this method rise 0.65, 0.7, 0.8, 0.95, 0.97. Each sits right after a
        // completed wait, so the bar moves only once the prefabs before it are loaded. A new
        // report placed between groups needs a value between its neighbours to keep the sequence
        // rising.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.65f);

        // Six groups go out between 0.65 and 0.7: five of five requests and a last one of four, 29
        // in all.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopSells);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirm);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerHeadMail);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeSweepInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StarReward);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // Groups are strictly sequential, so a prefab's place in this list sets how late in
        // loading it becomes ready; these five start only once the five above are counted
        // complete.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StarRewardInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroRelShip);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroRelShipInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Suit);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Treasure);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SuitInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Talk);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.HardTypePassFrame);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PassItem);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthRewardItem);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthReward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeWin);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BlackHuntWin);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Levelup);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HerolistInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_herolist);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroDetailInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankWarDate);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPRankWarDateInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RankList);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // The blank line after this request does not end the group. Grouping is set only by the
        // while loops, so this request and the three below share one wait, the last before the 0.7
        // report.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RankListInfo_SpringHunting);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.BossBornCamera);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BossBornBlackLine);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        // At this report, 45 requests have been counted complete: 3 + 4 + 9 + 29.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.7f);

        // Seventeen groups follow before 0.8, 84 requests in all: fourteen groups of five, one of
        // six and two of four.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowText);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.GetItemSimple);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShowSkillName);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskAddPower);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskMonthCard);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // This group of six is the largest between 0.7 and 0.8.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAct);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusPresentCode);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActChallenge);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActDayWell);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActFestival);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAchievement);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // As above, the blank line splits nothing: all five requests across both blocks share the
        // one wait below.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerIcon);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActRewardInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPGift);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPSingleGift);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // UI_BusExchangeShopInfo and UI_BuyFatigueBrush, after the blank line, also belong to this
        // group, making five.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActVIPGiftBagInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusExchangeShop);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusShotTurntable);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusExchangeShopInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BuyFatigueBrush);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetGoldHandEx);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GoldHandInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeVip);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GrowFund);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GrowFundInfo);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeFirst);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TaskDailyAward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPEnter);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPChoice);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPRank);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPPlayerInt);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPRankReward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Introduction);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_IntroductionInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_IntroductionReward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GoldHandMessageBox);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MessageConfirm);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SystemEMail);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EmailInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EMailContent);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetItem);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemDrop);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerLoderUp);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattleMain);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHeroHead);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MapPoint_All);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BossWarning);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroAttribute);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RoleFrame);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonsterHead);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemMonSampleTip);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChat);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LordRank);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroSkills);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroHead2);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthRewardVIPGet);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerHeadQuality);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FightShow);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FightEffectText);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_battleNumber);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarEnter);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarChoice);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_WarActDarkHunting);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GuideTalk);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHunting);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemCommon);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // A four-request group, one of the two smaller groups before 0.8.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemBig);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShopItemPackage);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemInfoNew);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_DiscountBuyConfirm);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_heroAddExp);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_heroAddExpHead);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEvolutionNew);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipIntensifyInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowTextFailure);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // This is the last group before 0.8; when its wait ends, 129 requests have been counted
        // complete (45 + 84).
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipUpInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LearnSkillInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroEquipOnebuttonInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EvolutionSucceed);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UIHeroEvolutionCurAllInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // The 0.8 report comes before the union and final groups. These hold 10, 10, 14, 13 and 25
        // requests, well above the four to six of most earlier groups.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.8f);

        // Eighteen groups run between 0.8 and 0.95, 117 requests in all: fourteen groups of four
        // to six (70 requests), then the four larger groups of 10, 10, 14 and 13.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroSkillDesTip);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_CompoundTip);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemFromList);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemCompound);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemSellInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ItemFromInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.MapFrame);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Achievement);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Bag);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeromainShowCrit2);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypePass);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHero);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeInfoGeneral);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeResultWin);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeResultLose);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BaoXiangGetInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Battle_breakdown_combo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Battle_crane_combo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StoryLineTalk);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_herolistRecommend);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // One of the two six-request groups after 0.8; the other ends with UI_PvPMoreHero further
        // down.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ShowBossName);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PackageView);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AnduyaBox);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroDetailInfoPro);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Task);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Summon);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RandomReward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementLvUp);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_7day);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_7dayInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HPBar);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TotalPower);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GameRun);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ResourceBar);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BarPrefab);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChatEmotionSelection);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LuckyHead);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattlePause);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Tutorial);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroGet);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SweepInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Readme);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelSummon);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HunterHome);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TreasureDrop);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHuntingBattleInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Point_All);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_StoryLineTalk_city);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonList);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BlackLine);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LevelUpUnlock);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Poster);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPWin);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatPlayerInfo);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ActSpringHuntingSweep);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HerolistInt);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TalkAnimation);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_OpenGift);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BattleData);
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeReward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HardChallengeMain);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BloodFeastWin);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunUp);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunMasterUp);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonLevelup);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Charm);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelGun);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SummonHaloLvUp);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GunMain);

        // UI_PvPMoreHero, after the blank line, is the sixth request of this group.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHero);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // Ten requests in three blocks share the wait below; the blank lines set no boundary.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SelHeroMorePvP);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HallFame);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeActUnlockShow);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetItemNew);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Territory);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TerritoryPoint);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_AchievementItemInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHeroCheckList);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvPMoreHeroNewHeroIn);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeHelpHeroLogo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // Ten requests: UI_TerritoryHeroHead plus the nine after the blank line.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TerritoryHeroHead);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Union); 
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionInfo); 
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionCreate); 
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionBuild); 
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPlayerList);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPlayerInfo); 
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPlayerInformation);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FestivalActivity);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_FestivalActivityInfo);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // Fourteen requests share this wait, the largest group before the final one.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPReward);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPVP);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatAct); 
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionShop);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPRank);       

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeMenu);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_LanguageChoice);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionLevelUp);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionSacred);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionSacredSkill);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionSacredFeedList);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPointPvPWin);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinal);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalMapInfo);         

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // These thirteen requests form the last group before 0.95; when its wait ends, 246
        // requests have been counted complete (129 + 117).
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalMap);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalInfo);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalShowTeam);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalEditTeam);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalTeamList);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalTeamInfo);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalPlayerList);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalPlayerInfo);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPFinalWin);         
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_UnionPvPWarDateInfo);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusLimitCharge);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatSoloAct);
        // UI_Vortex closes this group, so the Vortex prefabs after the 0.95 report start only once
        // it is counted complete.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Vortex);

        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // 0.95 is reported before the largest group in the method: the 25 requests that follow
        // share one wait. The step from 0.95 to 0.97 therefore covers more requests than any
        // earlier group.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.95f);

        // Blank lines separate every request of this group, yet all 25 share the one wait below;
        // when it ends, all 271 requests in the method have been counted complete.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_VortexPoint);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_VortexBattleInfo);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Vortex_GetReward);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_VortexWin);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_HeroCheats);         

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_TreasureTip);
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeNoManLand);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeNoManLandInfo);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_EctypeNoManLandRankReward);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PvpRankDanAllInfo);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_ChatInfoMini);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPFirstRankUp);        

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PlayerChatBlackList);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusAcDayRecharge);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PVPShopNew);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BusActShare);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGift);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_NewServerActivity);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_NewServerActivityInfo);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_RechargeGiftNew);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.CLuckyDrawIns);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_MonthCard);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_GetGemEffPos);

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_BatiActiveText);

        // UI_Friend is the last prefab request in the method.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_Friend);

        // After this wait, every prefab request in the method has completed; nothing below reads
        // the pool again.
        while (m_UIPrefabPool.m_count != m_UIPrefabPool.m_LoadCompleteCount)
        {
            yield return null;
        }

        // One more frame passes after the last group is counted complete and before 0.97 is
        // reported.
        yield return null;
        // 0.97 is the highest value reported here; the resource-manager waits that follow move the
        // bar no further in this method.
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.97f);

        // The flag is raised before the resource-manager preloads below run. A later call that
        // finds it set returns at once, even if those preloads had not yet reported ready; only
        // the prefab groups above are sure to be complete by then.
        UISceneLoading.Instance.bPreLoadCommonRes = true;
        // InitPreLoadUIRes starts the resource-manager preload. Readiness is then polled once per
        // frame until ChangemapReloadResourceReady returns true, again with no frame limit.
        Game.ResourceManager.Instance.InitPreLoadUIRes();
        // The check runs before the first yield, so a result that is true at once spends no frame;
        // on devices not at Low, the fight preload then starts in the same frame as the UI one.
        while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
        {
            yield return null;
        }

        // Devices at memory level eLow preload only UI resources. Every other level also preloads
        // fight resources here.
        if (PreformanceStrategy.Instance.memoryPreformanceLv != ePreformanceLv.Low)
        {
            // memoryPreformanceLv is read only once, here, after the UI preload has reported
            // ready.
            Game.ResourceManager.Instance.InitPreLoadFightRes();
            // The same readiness check that ended the UI wait ends this one. Fight preload starts
            // only after that check has already returned true once for the UI resources.
            while (!Game.ResourceManager.Instance.ChangemapReloadResourceReady())
            {
                // As above, readiness that is already true on the first check spends no frame
                // here; only the closing yield below is then spent.
                yield return null;
            }
            // One extra frame passes after fight resources report ready, before the coroutine
            // ends. On eLow devices the method ends straight after the UI wait.
            yield return null;
        }      
    }
}
