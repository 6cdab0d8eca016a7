/*
 * Builds the client's routing table for server messages by calling DisPatch.AddEvent once for each
 * server-to-client ID, with an OnMsgRetCallback bound to a method of this partial class or, for
 * the friend messages at the end, of CFriendSystem.Instance. SetMsgIDLockMap calls are mixed in
 * among these registrations. Each one passes a client-to-server request ID first and the
 * server-to-client ID that belongs to it second, so that request is tied to one reply. CreatEvent
 * keeps no state of its own, reads no input and returns nothing; every effect goes through
 * DisPatch and SetMsgIDLockMap. Because it has default (private) access, only code inside
 * GameAllEx can decide when it runs.
 */
using UnityEngine;

public partial class GameAllEx:UnitySystemConf.GameBaseAll
{
    /// <summary>
    /// Runs straight through with no branches, so each registration and pairing below happens
    /// exactly once per call. Nothing here records that the method has already run, so a second
    /// call would repeat every AddEvent and SetMsgIDLockMap with the same arguments.
    /// </summary>
    void CreatEvent()
    {
        // Each OnMsgRetCallback is created from a method group of this instance, so the delegate
        // stays bound to the GameAllEx object that executes CreatEvent.
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_BAG, new OnMsgRetCallback(ChangeBag_ReceiveEvent));
        // ID_C2S_USE_ITEM is paired twice: with the bag-change reply here and with the chest-item
        // notice on the next line. One use-item request is therefore associated with two different
        // server IDs.
        SetMsgIDLockMap(MessageKind.ID_C2S_USE_ITEM, MessageKind.ID_S2C_CHANGE_BAG);
        SetMsgIDLockMap(MessageKind.ID_C2S_USE_ITEM, MessageKind.ID_S2C_NOTIFY_CHEST_ITEM);

        // The money, data and message-display IDs get handlers but no pairing, so no request ID is
        // tied to them in this method.
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_MONEY, new OnMsgRetCallback(ChangeMoney_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_DATA, new OnMsgRetCallback(ChangeData_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_SHOWMSG, new OnMsgRetCallback(ShowMsg_ReceiveEvent));
        // The login reply and the hero-hall reply on the next line are registered without a
        // pairing, unlike the equipment and upgrade replies that follow.
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSELOGIN, new OnMsgRetCallback(Login_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_ENTERHEROHALL, new OnMsgRetCallback(GetHeroList_ReceiveEvent));
        // In every SetMsgIDLockMap call in this method, the first argument is an ID_C2S_ value and
        // the second is an ID_S2C_ value. Keep that order when adding pairs: the request goes
        // first and the reply second.
        DisPatch.AddEvent(MessageKind.ID_S2C_WEAREQUIP, new OnMsgRetCallback(WearEquip_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_WEAREQUIP, MessageKind.ID_S2C_WEAREQUIP);
        DisPatch.AddEvent(MessageKind.ID_S2C_UPDATEQUALITY, new OnMsgRetCallback(EvolutionUp_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_UPDATEQUALITY, MessageKind.ID_S2C_UPDATEQUALITY);
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_SKILL_LEVEL, new OnMsgRetCallback(SkillLevelUp_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_UP_SKILL_LEVEL, MessageKind.ID_S2C_UP_SKILL_LEVEL);
        DisPatch.AddEvent(MessageKind.ID_S2C_UPGRID_LEVEL, new OnMsgRetCallback(Intensify_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_UPGRID_LEVEL, MessageKind.ID_S2C_UPGRID_LEVEL);
        // The shop-info reply has no pairing, while the purchase reply on the next line is paired
        // with ID_C2S_BUYPLAYERSHOPITEM. Only the buy round trip is tied to a request.
        DisPatch.AddEvent(MessageKind.ID_S2C_PLAYERSHOPITEM, new OnMsgRetCallback(ShopInfo_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_BUYPLAYERSHOPITEMRET, new OnMsgRetCallback(BuyGoods_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_BUYPLAYERSHOPITEM, MessageKind.ID_S2C_BUYPLAYERSHOPITEMRET);
        DisPatch.AddEvent(MessageKind.ID_S2C_USEHANDGOLD, new OnMsgRetCallback(GetGold_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_USEHANDGOLD, MessageKind.ID_S2C_USEHANDGOLD);
        // The sign-in reply is paired with ID_C2S_SIGN_REQ. It is a different ID from the sign
        // notices registered further down (ID_S2C_NOTIFYSIGN and ID_S2C_RES_VERIFYSIGN).
        DisPatch.AddEvent(MessageKind.ID_S2C_SIGN_RET, new OnMsgRetCallback(MonthReward_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_SIGN_REQ, MessageKind.ID_S2C_SIGN_RET);
        // The dragon feeding and dragon skill replies are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_FEED_DRAGON_RET, new OnMsgRetCallback(FeedDragon_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_DRAGON_SKILL_RET, new OnMsgRetCallback(SkillUpDragon_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_ADDHERO,new OnMsgRetCallback(AddHero_ReceiveEvent));
        // Talk replies and horn notices each get their own handler. ID_S2C_NOTIFYHORN here,
        // ID_S2C_NOTIFY_NEWHORN and ID_S2C_NOTIFYHORN2 further down are three separate IDs with
        // three separate handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSETALK, new OnMsgRetCallback(ResponseTalk_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYHORN, new OnMsgRetCallback(NotifyHornTalk_ReceiveEvent));

        DisPatch.AddEvent(MessageKind.ID_S2C_WORLDNOTICE, new OnMsgRetCallback(WorldNotice_ReceiveEvent));
        // Mail retrieval, mail deletion and the later ID_S2C_NEW_MAIL notice go to three different
        // handlers, and none of them is paired with a request.
        DisPatch.AddEvent(MessageKind.ID_S2C_GET_MAIL, new OnMsgRetCallback(SystemEmail_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_DEL_MAIL, new OnMsgRetCallback(DelEmail_ReceiveEvent));
        // ID_S2C_RegisterName is a different ID from ID_S2C_RESPONSEREGISTER registered later.
        // Each goes to its own handler, RecvRegisterName_ReceiveEvent and RegistName_ReceiveEvent
        // respectively.
        DisPatch.AddEvent(MessageKind.ID_S2C_RegisterName, new OnMsgRetCallback(RecvRegisterName_ReceiveEvent));
        // This is the handler for the chest-item notice, which also appears above as the second
        // reply paired with ID_C2S_USE_ITEM.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_CHEST_ITEM, new OnMsgRetCallback(RecvNotifyChestItem));
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_HEAD_RET, new OnMsgRetCallback(ChangeHead_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_CHANGE_HEAD_REQ, MessageKind.ID_S2C_CHANGE_HEAD_RET);
        // The single compose reply is unpaired, while the one-key equip and one-key compose
        // replies below are each paired with their own request.
        DisPatch.AddEvent(MessageKind.ID_S2C_COMPOSEEQUIP, new OnMsgRetCallback(CompoundItem_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_ONE_KEY_EQUIP_RET, new OnMsgRetCallback(OneKeyEquip_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_ONE_KEY_EQUIP_REQ, MessageKind.ID_S2C_ONE_KEY_EQUIP_RET);
        DisPatch.AddEvent(MessageKind.ID_S2C_ONE_KEY_COMPOSEEQUIP_RET, new OnMsgRetCallback(OneKeyCompound_ReceiveEvent));
        SetMsgIDLockMap(MessageKind.ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ, MessageKind.ID_S2C_ONE_KEY_COMPOSEEQUIP_RET);

        // The server kick notice is routed to DisConnect and has no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYSERVERKICK, new OnMsgRetCallback(DisConnect));
        DisPatch.AddEvent(MessageKind.ID_S2C_ADD_LORD_EXP_RET, new OnMsgRetCallback(AddLordExpRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_ADD_LORD_EXP_REQ, MessageKind.ID_S2C_ADD_LORD_EXP_RET);

        // ID_S2C_ACTIVITYEVENT is paired with ID_C2S_ACTIVITYEVENT. It is a different ID from
        // ID_S2C_GETACTIVITYDATA_RET and ID_S2C_RES_ACTIVITY_REWARD, which are registered later
        // without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_ACTIVITYEVENT, new OnMsgRetCallback(ActivityRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_ACTIVITYEVENT, MessageKind.ID_S2C_ACTIVITYEVENT);

        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYGOLDFLAG, new OnMsgRetCallback(GetGoldFlagRet));
        
        // The task-activity award reply is paired, whereas the gold-flag notice just above is not.
        DisPatch.AddEvent(MessageKind.ID_S2C_RECTASKACTYVITY_AWARD_RET, new OnMsgRetCallback(ReceiveTaskActivityAwardRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ, MessageKind.ID_S2C_RECTASKACTYVITY_AWARD_RET);
        // The summon and change-fashion replies go to SuitUp and ChangeSuit, and each is paired
        // with its own request ID.
        DisPatch.AddEvent(MessageKind.ID_S2C_CALL_FASHION_RET, new OnMsgRetCallback(SuitUp));
        SetMsgIDLockMap(MessageKind.ID_C2S_CALL_FASHION_REQ, MessageKind.ID_S2C_CALL_FASHION_RET);
        // ID_S2C_UP_AURE_LEVEL_RET is passed to AddEvent twice, once with CharmUp and once with
        // CharmRandAttr. CharmRandAttr is registered again for ID_S2C_RES_USE_RAND_ATTR two lines
        // down, so one ID gets two handlers and one handler serves two IDs.
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_AURE_LEVEL_RET, new OnMsgRetCallback(CharmUp));
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_AURE_LEVEL_RET, new OnMsgRetCallback(CharmRandAttr));
        // The request paired with ID_S2C_UP_AURE_LEVEL_RET is ID_C2S_REQ_RAND_ATTR. No pairing in
        // this method names a separate level-up request for this reply.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_RAND_ATTR, MessageKind.ID_S2C_UP_AURE_LEVEL_RET);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_USE_RAND_ATTR, new OnMsgRetCallback(CharmRandAttr));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_USE_RAND_ATTR, MessageKind.ID_S2C_RES_USE_RAND_ATTR);
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_FASHION_RET, new OnMsgRetCallback(ChangeSuit));
        SetMsgIDLockMap(MessageKind.ID_C2S_CHANGE_FASHION_REQ, MessageKind.ID_S2C_CHANGE_FASHION_RET);
        // The treasure level-up reply is paired with its request. The unlock-skill notice that
        // follows is not.
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET, new OnMsgRetCallback(TreasureLevelUp));
        SetMsgIDLockMap(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET);

        DisPatch.AddEvent(MessageKind.ID_S2C_UNLOCK_NEW_SKILL, new OnMsgRetCallback(UnlockNewSkill));

        // ID_S2C_RECEIVE_FATIGUE_RET, which goes to AddPower, is a different ID from
        // ID_S2C_BUY_FATIGUE_RET, which goes to RetBuyFatigue further down. Only this one is
        // paired with a request.
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_FATIGUE_RET, new OnMsgRetCallback(AddPower)); ;
        SetMsgIDLockMap(MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, MessageKind.ID_S2C_RECEIVE_FATIGUE_RET);
        // The turn-card notice and the turn-card reply use separate handlers. Only the reply is
        // paired with ID_C2S_REQ_TURN_CARD.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_TURN_CARD, new OnMsgRetCallback(NotifyTurnCard)); 
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_TURN_CARD, new OnMsgRetCallback(TurnCardRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_TURN_CARD, MessageKind.ID_S2C_RES_TURN_CARD);
        DisPatch.AddEvent(MessageKind.ID_S2C_ADD_DRAK_HUNT_ECTYPE, new OnMsgRetCallback(AddDarkHuntEctype));
        // The PVP data reply and the rank-info reply are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_GetPVP, new OnMsgRetCallback(GetPVPRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_RANK_INFO, new OnMsgRetCallback(GetRankRet));
       
        // The full battle-point rank and the simple battle-point rank arrive under two different
        // IDs, with GetBattlePointRankRet and GetBattlePointRankRet_Simple as their handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PLAYER_GP_RANK, new OnMsgRetCallback(GetBattlePointRankRet));

        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PLAYER_SIMPLE_GP_RANK, new OnMsgRetCallback(GetBattlePointRankRet_Simple));

        // Entering PVP, ending PVP and changing the PVP defence each have a paired request. The
        // reply handler is registered right before each pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_EnterPVP, new OnMsgRetCallback(EnterPVPRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_EnterPVP, MessageKind.ID_S2C_EnterPVP);

        DisPatch.AddEvent(MessageKind.ID_S2C_PVPEnd, new OnMsgRetCallback(PVPEndRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_PVPEnd, MessageKind.ID_S2C_PVPEnd);

        DisPatch.AddEvent(MessageKind.ID_S2C_ChangePVPDefence, new OnMsgRetCallback(ChangePVPDefenceRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_ChangePVPDefence, MessageKind.ID_S2C_ChangePVPDefence);

        DisPatch.AddEvent(MessageKind.ID_S2C_NEW_MAIL, new OnMsgRetCallback(OnReceiveNewMail));
        // The PVP fight-count purchase reply is paired with ID_C2S_ADDPVPFIGHTCOUNT. The CD
        // purchase reply registered later (ID_S2C_RES_BUY_PVP_CD) has its own pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_ADDPVPFIGHTCOUNT, new OnMsgRetCallback(BuyPVPCount));
        SetMsgIDLockMap(MessageKind.ID_C2S_ADDPVPFIGHTCOUNT, MessageKind.ID_S2C_ADDPVPFIGHTCOUNT);

        // ID_S2C_NOTIFYSHOWMSG goes to ShowMsg2_ReceiveEvent, separate from the ID_S2C_SHOWMSG
        // handler registered near the top.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYSHOWMSG, new OnMsgRetCallback(ShowMsg2_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSEREGISTER, new OnMsgRetCallback(RegistName_ReceiveEvent)); 
        // The card-verify, order, PVP-info and charge-total replies that start here are all
        // registered without a pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CARD_VERIFY, new OnMsgRetCallback(CardVerifyRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_ORDER, new OnMsgRetCallback(GetOrderRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PVP_INFO, new OnMsgRetCallback(GetPVPInfoRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ALLCHARGENUM, new OnMsgRetCallback(GetAllChargeRet));
        // The seven-day reply is paired with ID_C2S_REQ_SENVEN_DAY; the total-add notice after it
        // is not paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SENVEN_DAY, new OnMsgRetCallback(Get7DayRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_SENVEN_DAY, MessageKind.ID_S2C_RES_SENVEN_DAY);

        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_TOTALADD_CHANGE, new OnMsgRetCallback(GetTotalAddChangeRet));

        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUS_ACT_REWARD, new OnMsgRetCallback(GetBusActRewardRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, MessageKind.ID_S2C_RES_BUS_ACT_REWARD);
        // The achievement-shop purchase reply has no pairing, unlike the player-shop purchase
        // reply near the top.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_ACHIEVE_SHOP_ITEM, new OnMsgRetCallback(GetAchevementItemsInfo));
        // The world reply is paired with ID_C2S_REQ_WORLD. The world-rand reply on the next line
        // is registered without a pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_WORLD, new OnMsgRetCallback(Enter_WorldMap));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_WORLD, MessageKind.ID_S2C_RES_WORLD);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_WORLD_RAND, new OnMsgRetCallback(WorldRand));

        // The battle begin and battle over replies are each paired with their matching request.
        // Their handlers are registered first.
        DisPatch.AddEvent(MessageKind.ID_S2C_BEGIN_BATTLE, new OnMsgRetCallback(Battle_Begin));
        SetMsgIDLockMap(MessageKind.ID_C2S_BEGIN_BATTLE, MessageKind.ID_S2C_BEGIN_BATTLE);

        DisPatch.AddEvent(MessageKind.ID_S2C_BATTLE_OVER, new OnMsgRetCallback(Battle_Over));
        SetMsgIDLockMap(MessageKind.ID_C2S_BATTLE_OVER, MessageKind.ID_S2C_BATTLE_OVER);

        // The star-award reply is unpaired, while the achievement-award reply on the next line is
        // paired with ID_C2S_RECEIVE_ACHIEVE_AWARD.
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVESTARAWARD, new OnMsgRetCallback(StarAwardAddOrUpdate));
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_ACHIEVE_AWARD, new OnMsgRetCallback(AchieveAwardAddOrUpdate));
        SetMsgIDLockMap(MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD, MessageKind.ID_S2C_RECEIVE_ACHIEVE_AWARD);

        // The completed-task reply is paired with its request, while the accept-task message below
        // has none.
        DisPatch.AddEvent(MessageKind.ID_S2C_COMLETETASK_RET, new OnMsgRetCallback(ComleteTaskAddOrUpdate));
        SetMsgIDLockMap(MessageKind.ID_C2S_COMLETETASK_REQ, MessageKind.ID_S2C_COMLETETASK_RET);

        DisPatch.AddEvent(MessageKind.ID_S2C_ACCEPT_TASK, new OnMsgRetCallback(AcceptTaskAddOrUpdate));

        DisPatch.AddEvent(MessageKind.ID_S2C_OPEMDROPITEM, new OnMsgRetCallback(OpenDrapItemAddOrUpdate));
        SetMsgIDLockMap(MessageKind.ID_C2S_OPEMDROPITEM, MessageKind.ID_S2C_OPEMDROPITEM);

        // The activity-data reply and the three boss-tower replies that follow are registered
        // without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_GETACTIVITYDATA_RET, new OnMsgRetCallback(ActivityAddOrUpdate));
        DisPatch.AddEvent(MessageKind.ID_S2C_UNLOCK_BOSS_TOWER,new OnMsgRetCallback(UnlockBossTowerUpdate));
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_BOSSTOWER_RET, new OnMsgRetCallback(ReceiveBossTowerAwardUpdate));
        DisPatch.AddEvent(MessageKind.ID_S2C_RESET_BOSS_TOWER_RET, new OnMsgRetCallback(ResetBossTowerUpdate));
        // Sweeping and buying extra stage counts are the two paired replies in this group.
        DisPatch.AddEvent(MessageKind.ID_S2C_SWEEP_RET, new OnMsgRetCallback(RetSweep));
        SetMsgIDLockMap(MessageKind.ID_C2S_SWEEP_REQ, MessageKind.ID_S2C_SWEEP_RET);
        DisPatch.AddEvent(MessageKind.ID_S2C_BUY_RESECTYPECOUNT_RET, new OnMsgRetCallback(RetBuEctypeCount));
        SetMsgIDLockMap(MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ, MessageKind.ID_S2C_BUY_RESECTYPECOUNT_RET);

        // The five no-man's-land IDs (info, refresh, buy times, rank base, rank detail) are
        // registered with separate handlers and no pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_INFO, new OnMsgRetCallback(RetNomanLandInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH, new OnMsgRetCallback(RetNomanLandRefresh));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_BUY_TIMES, new OnMsgRetCallback(RetNomanLandBuyTimes));

        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_RANK_BASE, new OnMsgRetCallback(RetNomanLandRankBase));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_RANK_DETAIL, new OnMsgRetCallback(RetNomanLandRankDetail));

        DisPatch.AddEvent(MessageKind.ID_S2C_BUY_FATIGUE_RET, new OnMsgRetCallback(RetBuyFatigue));

        // The draw-info reply is unpaired. The luck-draw reply on the next line is paired with
        // ID_C2S_REQ_LUCKDRAW, and it is a different ID from the hot luck-draw reply registered
        // later.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DRAWINFO, new OnMsgRetCallback(ReceiveBarInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LUCKDRAW, new OnMsgRetCallback(ReceiveLuckDraw));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_LUCKDRAW, MessageKind.ID_S2C_RES_LUCKDRAW);
        // The hello reply and the two sign messages after it are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSEHELLO, new OnMsgRetCallback(ReceiveHelloRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYSIGN, new OnMsgRetCallback(ReceiveNotifySign));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_VERIFYSIGN, new OnMsgRetCallback(ReceiveVerifySign));

        // Opening a pet is paired with ID_C2S_REQ_OPEN_PET.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OPEN_PET, new OnMsgRetCallback(OpenPet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_OPEN_PET, MessageKind.ID_S2C_RES_OPEN_PET);

        // ID_S2C_NOTIFY_PET_INFO goes to ChangeSummon, while ID_S2C_RES_PET_INFO, registered
        // further down, goes to ReceiveSummonInfo.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_PET_INFO, new OnMsgRetCallback(ChangeSummon));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_NEWHORN, new OnMsgRetCallback(OnNewChatFlag_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_PVP_CD, new OnMsgRetCallback(BuyPVPCDPet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_PVP_CD, MessageKind.ID_S2C_RES_BUY_PVP_CD);

        // The crusade restart reply is paired with its request. The crusade sweep and
        // progress-award replies further down are not paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CRUSADE_RESTART, new OnMsgRetCallback(SpringHuntingCrusadeRestart));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_CRUSADE_RESTART, MessageKind.ID_S2C_RES_CRUSADE_RESTART);

        //发言
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FORBID, new OnMsgRetCallback(ReceiveNotifyForbid));
        // The talk and ktalk notices and the ktalk reply get handlers but no pairing, as does the
        // forbid notice above them.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_TALK, new OnMsgRetCallback(ReceiveNotifyTalk));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_KTALK, new OnMsgRetCallback(ReceiveNotifyKTalk));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_KTALK, new OnMsgRetCallback(ReceiveKTalk));

        //// 反作弊模块 数据统一协议
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_RESET_DATA, new OnMsgRetCallback(ReceiveNotifyResetData));

        // 时间日历
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_SERVER_OPEN_TIME, new OnMsgRetCallback(ReceiveNotifyServerOpenTime));

        //春日狩猎
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CRUSADE_SWEEP, new OnMsgRetCallback(ReceiveSpringHuntingSweep));

        // 达成奖励
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET, new OnMsgRetCallback(ReceiveSpringHuntingCrusadeAward));

        // 精英堡垒开启
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ELITE_FLAG, new OnMsgRetCallback(ReceiveEliteFlag));

        //Hero;
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UP_GUN, new OnMsgRetCallback(ReceiveUpGun));
        // The gun upgrade reply is paired with ID_C2S_REQ_UP_GUN; the pet-info reply on the next
        // line is not.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UP_GUN, MessageKind.ID_S2C_RES_UP_GUN);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PET_INFO, new OnMsgRetCallback(ReceiveSummonInfo));

        //Activity
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACT_SHOP_INFO, new OnMsgRetCallback(ReceiveActShopInfo));
        // In the activity shop and shooting group, only the buy and shoot replies are paired. The
        // two info replies are registered without a request.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_ACT_SHOP, new OnMsgRetCallback(ReceiveBuyActShop));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_ACT_SHOP, MessageKind.ID_S2C_RES_BUY_ACT_SHOP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACT_SHOOT_INFO, new OnMsgRetCallback(ReceiveBuyActShootInfo));
        // ID_S2C_RES_ACT_SHOOT goes to ReceiveBuyActShoot and is paired with ID_C2S_REQ_ACT_SHOOT.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACT_SHOOT, new OnMsgRetCallback(ReceiveBuyActShoot));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_ACT_SHOOT, MessageKind.ID_S2C_RES_ACT_SHOOT);

        //开启功能UI
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OPEN_FUNCTION_INFO, new OnMsgRetCallback(ReceiveOpenFunctionInfo));

        //热门抽卡
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LUCK_DRAW_HOT_INFO, new OnMsgRetCallback(ReceiveLuckDrawhotInfo));
        // The hot luck-draw reply is paired with ID_C2S_REQ_LUCK_DRAW_HOT, while the hot-info
        // reply above it is not.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LUCK_DRAW_HOT, new OnMsgRetCallback(ReceiveLuckDrawhot));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, MessageKind.ID_S2C_RES_LUCK_DRAW_HOT);
        //PVP相关
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MULTIPVP_OPPONENT, new OnMsgRetCallback(ReceiveMultiPVPOppnent));
        // In the multi-PVP group, the opponent and end replies are paired with a request but the
        // start reply is not.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT, MessageKind.ID_S2C_RES_MULTIPVP_OPPONENT);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MULTIPVP_START, new OnMsgRetCallback(ReceiveMultiPVPStart));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MULTIPVP_END, new OnMsgRetCallback(ReceiveMultiPVPEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MULTIPVP_END, MessageKind.ID_S2C_RES_MULTIPVP_END);

        //公会战相关
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_OPPONENT, new OnMsgRetCallback(ReceiveGroupBattleOppnent));
        // Of the group-battle IDs registered here, only the end reply is paired with a request.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_START, new OnMsgRetCallback(ReceiveGroupBattleStart));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_END, new OnMsgRetCallback(ReceiveGroupBattleEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_BATTLE_END, MessageKind.ID_S2C_RES_GROUP_BATTLE_END);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_CHANGE_DEF, new OnMsgRetCallback(ReceiveGroupBattleChangeDef));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_GROUP_BATTLE, new OnMsgRetCallback(ReceiveGBuyGroupBattle));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_INFO, new OnMsgRetCallback(ReceiveGroupBattleInfo));
        // The group point-change notice has a handler and no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_GROUP_POINT_CHANGE, new OnMsgRetCallback(ReceiveGroupPointChange));

        //节日信息系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_HOLIDAY, new OnMsgRetCallback(ReceiveGetHolidayInfo));
        // The holiday reward reply gets a handler but no pairing of its own.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_HOLIDAY_REWARD, new OnMsgRetCallback(ReceiveGetHolidayReward));
        // The holiday request is paired with the holiday info reply. Its lock waits for
        // ID_S2C_RES_GET_HOLIDAY, the info reply registered just above.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_HOLIDAY, MessageKind.ID_S2C_RES_GET_HOLIDAY);
        // The holiday flag notice is registered without a pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_HOLIDAY_FLAG3, new OnMsgRetCallback(ReceiveNotifyHolidayFlag3));

        //商店特惠相关
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_MALL_ITEM, new OnMsgRetCallback(ReceiveBuyMallItem));
        // The mall purchase reply is paired with ID_C2S_REQ_BUY_MALL_ITEM. The equip-money,
        // rank-match, share and award notices that follow are not paired.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_MALL_ITEM, MessageKind.ID_S2C_RES_BUY_MALL_ITEM);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_EQUIP_MONEYS, new OnMsgRetCallback(ReceiveEquipMoney));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_RANK_MATCH_NUM, new OnMsgRetCallback(ReceiveRankMatchNum));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SHARE, new OnMsgRetCallback(ReceiveShare));
        // The award-begin and award-end notices use two separate handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_AWARD_BEGIN, new OnMsgRetCallback(ReceiveAwardBegin));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_AWARD_END, new OnMsgRetCallback(ReceiveAwardEnd));

        //勇士战绩系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_HUNTER_INFO, new OnMsgRetCallback(ReceiveHunterInfo));
        // The hunter info, refresh, fame-sign edit and kudos replies below are each paired with
        // the request that has the same suffix.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_HUNTER_INFO, MessageKind.ID_S2C_RES_HUNTER_INFO);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_HUNTER_REFRESH, new OnMsgRetCallback(ReceiveRefreshHunterInfo));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_HUNTER_REFRESH, MessageKind.ID_S2C_RES_HUNTER_REFRESH);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_EDIT_FAME_SIGN, new OnMsgRetCallback(ReceiveEditFameSign));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN, MessageKind.ID_S2C_RES_EDIT_FAME_SIGN);
        // ID_S2C_RES_ADD_KUDO_TO_FAME and the newer ID_S2C_RES_ADD_KUDO are separate IDs with
        // separate handlers and separate pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_KUDO_TO_FAME, new OnMsgRetCallback(ReceiveAddKudoToFame));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_ADD_KUDO_TO_FAME, MessageKind.ID_S2C_RES_ADD_KUDO_TO_FAME);

        //新的评论系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_KUDO, new OnMsgRetCallback(ReceiveAddKudoToFame_New));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_ADD_KUDO, MessageKind.ID_S2C_RES_ADD_KUDO);

        //新的征伐领地系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_TERRITORY_INFO, new OnMsgRetCallback(ReceiveGetTerritoryInfo));
        // The territory-info reply is unpaired, while the patrol and reward replies are each
        // paired with their request.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL, new OnMsgRetCallback(ReceiveBeginTerritoryPatrol));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD, new OnMsgRetCallback(ReceiveGetTerritoryReward));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD);

        // Both voice pairings are set before their handlers are registered. In this method the
        // pairing and the AddEvent for one ID appear in either order: pairing first for the voice,
        // battle-report and most group messages, handler first elsewhere.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UPLOAD_FAME_VOICE, MessageKind.ID_S2C_RES_UPLOAD_FAME_VOICE);
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE, MessageKind.ID_S2C_RES_DOWNLOAD_FAME_VOICE);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UPLOAD_FAME_VOICE, new OnMsgRetCallback(RetuUploadFrameVoice));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DOWNLOAD_FAME_VOICE, new OnMsgRetCallback(RetuDownLoadFrameVoice));

        //战报
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_BATTLE_REPORT, MessageKind.ID_S2C_RES_GET_BATTLE_REPORT);
        // The battle-report reply is paired with ID_C2S_REQ_GET_BATTLE_REPORT, while the
        // battle-report notice on the next line is not.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_BATTLE_REPORT, new OnMsgRetCallback(ReceiveBattleReport));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_BATTLE_REPORT, new OnMsgRetCallback(NoticeBattleReport));

        //新的工会系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_LIST, new OnMsgRetCallback(ReceiveUnionGroupList));
        // The group-list and player-group-info replies are registered without pairings. Most group
        // replies after them are paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PLAYER_GROUP_INFO, new OnMsgRetCallback(ReceivePlayGroupInfo));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_CREATE_GROUP, MessageKind.ID_S2C_RES_CREATE_GROUP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CREATE_GROUP, new OnMsgRetCallback(ReceiveCreateGroup));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_JOIN_GROUP, MessageKind.ID_S2C_RES_JOIN_GROUP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_JOIN_GROUP, new OnMsgRetCallback(ReceiveJoinGroup));
        // ID_C2S_REQ_GET_GROUP_JOIN_LIST is paired with ID_S2C_RES_GET_GROUP_LIST, whose handler
        // is ReceiveJoinGroupList. ID_S2C_RES_GROUP_LIST above is a different ID with its own
        // handler.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, MessageKind.ID_S2C_RES_GET_GROUP_LIST);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_LIST, new OnMsgRetCallback(ReceiveJoinGroupList));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS, new OnMsgRetCallback(ReceiveApplyProcess));

        // The join-group result notice goes to ReceiveApplyProcessOther without a pairing. It is
        // separate from the paired apply-process reply just above.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_JOIN_GROUP_RES, new OnMsgRetCallback(ReceiveApplyProcessOther));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_MEMBERS, MessageKind.ID_S2C_RES_GET_GROUP_MEMBERS);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_MEMBERS, new OnMsgRetCallback(ReceiveGroupMember));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MODIFY_GROUP_DECLARE, MessageKind.ID_S2C_RES_MODIFY_GROUP_DECLARE);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MODIFY_GROUP_DECLARE, new OnMsgRetCallback(ReceiveModifyDeclare));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MODIFY_GROUP_NOTICE, MessageKind.ID_S2C_RES_MODIFY_GROUP_NOTICE);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MODIFY_GROUP_NOTICE, new OnMsgRetCallback(ReceiveModifyNotice));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_QUIT_GROUP, MessageKind.ID_S2C_RES_QUIT_GROUP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_QUIT_GROUP, new OnMsgRetCallback(ReceiveQuitGroup));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_APPOINT_GROUP_JOB, MessageKind.ID_S2C_RES_APPOINT_GROUP_JOB);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_APPOINT_GROUP_JOB, new OnMsgRetCallback(ReceiveAppointGroup));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, new OnMsgRetCallback(ReceiveKickMember));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_DISBAND_GROUP, MessageKind.ID_S2C_RES_DISBAND_GROUP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DISBAND_GROUP, new OnMsgRetCallback(ReceiveDisbandGroup));
        // ID_C2S_RES_GROUP_PRAY is the request side of this pairing, matched with
        // ID_S2C_RES_GROUP_PRAY.
        SetMsgIDLockMap(MessageKind.ID_C2S_RES_GROUP_PRAY, MessageKind.ID_S2C_RES_GROUP_PRAY);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_PRAY, new OnMsgRetCallback(ReceiveGroupPray));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_PRAY_REWARD, MessageKind.ID_S2C_RES_GET_GROUP_PRAY_REWARD);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_PRAY_REWARD, new OnMsgRetCallback(ReceivePrayReward));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_NEWS_LIST, MessageKind.ID_S2C_RES_GET_GROUP_NEWS_LIST);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_NEWS_LIST, new OnMsgRetCallback(ReceiveGroupNews));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_TIP, MessageKind.ID_S2C_RES_GET_GROUP_TIP);
        // The group-tip reply is handled by ReceiveGroupRedPoint.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_TIP, new OnMsgRetCallback(ReceiveGroupRedPoint));
        // The kick-member notice is unpaired and uses a different handler from the paired kick
        // reply above.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_KICK_GROUP_MEMBER, new OnMsgRetCallback(ReceiveKickGroupMember));
        // The final-top reply is paired with its request; the group-money reply on the next line
        // is not.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FINAL_TOP, MessageKind.ID_S2C_RES_FINAL_TOP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_TOP, new OnMsgRetCallback(ReceiveUnionFinalTop));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_MONEY, new OnMsgRetCallback(ReceiveUnionMoney));

        //工会战
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_POINT_REWARD, new OnMsgRetCallback(ReceiveUnionPvpRewardGet));
        // The group battle point-reward and group-rank replies are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_RANK, new OnMsgRetCallback(ReceiveUnionPvpRankGet));
        
        //新占领战消息
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_POS, new OnMsgRetCallback(ReceiveUnionPvpFinalPos));
        // Among the occupation-battle replies registered from here to the open-flag reply, only
        // ID_S2C_RES_FINAL_END and ID_S2C_RES_FINAL_SIGNTEAM are paired with a request.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_DISPTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalDispTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_DISPROLE, new OnMsgRetCallback(ReceiveUnionPvpFinalDispRole));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_DISPPOWER, new OnMsgRetCallback(ReceiveUnionPvpFinalDispPower));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_START, new OnMsgRetCallback(ReceiveUnionPvpFinalStart));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_END, new OnMsgRetCallback(ReceiveUnionPvpFinalEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FINAL_END, MessageKind.ID_S2C_RES_FINAL_END);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_GET_MYTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalGetMyTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_GET_ALLTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalAllTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_CANCELTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalCancelTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_SIGNTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalSignTeam));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, MessageKind.ID_S2C_RES_FINAL_SIGNTEAM);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_KEYDISPTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalKeyDispTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_OPPOGROUP, new OnMsgRetCallback(ReceiveUnionPvpFinalOppoUnion));
        // Each NOTIFY_FINAL ID has a handler of its own, separate from the RES_FINAL reply with
        // the same suffix. For example, ID_S2C_NOTIFY_FINAL_DISPROLE goes to
        // ReceiveNotifyFinalDispRole, while ID_S2C_RES_FINAL_DISPROLE goes to
        // ReceiveUnionPvpFinalDispRole.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_POSSTATUS, new OnMsgRetCallback(ReceiveNotifyFinalPosStatus));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_USEDHERO, new OnMsgRetCallback(ReceiveUnionPvpFinalUsedHero));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_DISPROLE, new OnMsgRetCallback(ReceiveNotifyFinalDispRole));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_DISPPOWER, new OnMsgRetCallback(ReceiveNotifyNotifyFinalDispPower));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_DISPTEAM, new OnMsgRetCallback(ReceiveNotifyNotifyFinalDispTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_CANCELTEAM, new OnMsgRetCallback(ReceiveNotifyNotifyFinalCancelTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_KEYDISPTEAM, new OnMsgRetCallback(ReceiveNotifyNotifyKeyDispTeam));
        
        // The final-rank and open-flag replies are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_RANK, new OnMsgRetCallback(ReceiveUnionPvpFinalRank));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_OPEN_FLAG, new OnMsgRetCallback(ReceiveUnionPvpFinalFlag));


        ////////////////////////////////////////新试练塔
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MAELSTROM_INFO, new OnMsgRetCallback(ReceiveVortexPassInfo));
        // The maelstrom info reply is handled by ReceiveVortexPassInfo and paired with
        // ID_C2S_REQ_MAELSTROM_INFO.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MAELSTROM_INFO, MessageKind.ID_S2C_RES_MAELSTROM_INFO);
        
        //公会怪物系统
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_BOSS_INFO, MessageKind.ID_S2C_RES_GROUP_BOSS_INFO);
        // Each group-boss reply below is paired with its request before its handler is registered.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BOSS_INFO, new OnMsgRetCallback(ReceiveUnionBossInfo));

        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS, MessageKind.ID_S2C_RES_FEED_GROUP_BOSS);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FEED_GROUP_BOSS, new OnMsgRetCallback(ReceiveFeedBossInfo));

        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL, MessageKind.ID_S2C_RES_UP_GROUP_BOSS_SKILL);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UP_GROUP_BOSS_SKILL, new OnMsgRetCallback(ReceiveLevelUpBossSkill));

        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_SKILL_INFO, MessageKind.ID_S2C_RES_GROUP_SKILL_INFO);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_SKILL_INFO, new OnMsgRetCallback(ReceiveBossSkillInfo));


        //新试练塔
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_MAELSTROM_CNT, new OnMsgRetCallback(ReceiveVortexBuyBattleCount));
        // Buying maelstrom counts is paired with ID_C2S_REQ_BUY_MAELSTROM_CNT. The horn2 notice on
        // the next line is not paired.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_MAELSTROM_CNT, MessageKind.ID_S2C_RES_BUY_MAELSTROM_CNT);
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYHORN2, new OnMsgRetCallback(ReceiveNotifyHorn2));
        
        //秘籍
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UP_HERO_CHEAT, new OnMsgRetCallback(ReceiveMsgUpCheats));
        // Raising and cancelling a hero cheat are two paired round trips with separate handlers.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UP_HERO_CHEAT, MessageKind.ID_S2C_RES_UP_HERO_CHEAT);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CANCEL_HERO_CHEAT, new OnMsgRetCallback(ReceiveMsgCancelCheats));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_CANCEL_HERO_CHEAT, MessageKind.ID_S2C_RES_CANCEL_HERO_CHEAT);

        //平台绑定
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BIND_ACCOUNT, new OnMsgRetCallback(ReceiveMsgBindAccount));
        // The account binding reply is paired with ID_C2S_REQ_BIND_ACCOUNT.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BIND_ACCOUNT, MessageKind.ID_S2C_RES_BIND_ACCOUNT);

        //IOS充值
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_VERIFY_RECEIPT, new OnMsgRetCallback(ReceiveMsgVerifyReceiptResult));
        // The receipt-verify, charge-list and limit-flag messages are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_CHARGELIST, new OnMsgRetCallback(ReceiveMsgGetChargelist));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_LIMITFLAG, new OnMsgRetCallback(GetLimitFlagRet));

        // The activity-reward reply has a handler but no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACTIVITY_REWARD, new OnMsgRetCallback(ReceiveMsgActivityReward));

        //玩家好友
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FRIENDS_LIST, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgFriendList));
        // Every handler from here to the end is an instance method of CFriendSystem.Instance. The
        // property is read once per AddEvent call while CreatEvent runs, and each delegate stays
        // bound to the object returned at that moment. If Instance were null then, creating the
        // delegate would fail here instead of when a message arrives.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OFFLINE_FRIEND_MSG, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgOfflineFriendMsg)); //好友申请
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SEND_MSG_TO_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgToFriendMsg));             //聊天

        // Friend chat uses two IDs: the RES reply to a sent message, and the NTF notice for a
        // message coming in from a friend.
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_RECV_MSG_FROM_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgFromFriendMsg));         //接收

        DisPatch.AddEvent(MessageKind.ID_S2C_RES_RECOM_NEW_FRIENDS, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgRecomNewFriends));
        // The friend requests are split into RES replies and NTF notices, each with its own
        // CFriendSystem handler.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_NEW_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_ADD_FRIEND_APPLY, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_FRIENDS_LIST, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgAddFriendsList));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACCEPT_ADD_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgAcceptAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_ACCEPT_ADD_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfAcceptAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DENY_ADD_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgDenyAddFriend));

        // The delete-friend reply and the delete notice are registered as two separate handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DEL_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgDeleteFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_DEL_FRIEND, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfDeleteFriend));
        // Friend fatigue IDs are separate from ID_S2C_RECEIVE_FATIGUE_RET and
        // ID_S2C_BUY_FATIGUE_RET, which are registered earlier with handlers of this class.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgSendFriendFatigue));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_FRIEND_SEND_FATIGUE, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfSendFriendFatigue));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_FRIEND_FATIGUE, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgGetFriendFatigue));
        // None of the CFriendSystem IDs is paired with a request in this method; the search reply
        // is the last registration.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SEARCH_FRIEND_INFO, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgSearchFriend));

    }
}
