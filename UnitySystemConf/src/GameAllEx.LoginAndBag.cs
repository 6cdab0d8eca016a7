/*
 * Turns server packets into updates of the shared static SystemData state and refreshes of
 * whichever UI panels are open, covering login completion, crusade restart, the new-chat flag, the
 * hero list, bag changes and money changes. The bag and money handlers both add positive gains to
 * m_ItemIDAndItemNumInfos, and also to m_ItemIDAndItemNumInfos_New while bGetItemStart_New is set.
 * Both start GetItemTime through the bGetItemStart guard. playItemNumEffect reads a tally and
 * clears m_ItemIDAndItemNumInfos, building newline-separated text that NumberEffect shows one line
 * at a time before destroying its host panel. Each currency's new total is computed as base plus
 * change from the packet, not added to the locally held value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LitJson;

using UnitySystemConf;

using System;
using Same;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Only a zero result counts as success. On success the restart count kept on the activity
    /// state goes up by one, and the hunting panel is told if GetPanel returns one. Any other
    /// result changes nothing.
    /// </summary>
    public void SpringHuntingCrusadeRestart(Packet stPacket)
    {
        CSMsgResponseCrusadeRestart stResv = (CSMsgResponseCrusadeRestart)PackUtil.Unpack(typeof(CSMsgResponseCrusadeRestart), stPacket);
        if (stResv.m_ucResult == 0)
        {
            SystemGlobal.m_activity.m_ucCrusadeRestartNum++;
            SpringHunting spring = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
            if (spring != null)
            {
                spring.CrusadeRestartSucceed();
            }
        }
    }

    //新邮件提示信息
    public void OnNewChatFlag_ReceiveEvent(Packet stPacket)
    {
        // The flag is raised before the panel is looked at, so it stays set even when no chat
        // panel is returned or shown.
        SystemData.m_bChatPoint = true;

        CreatePlayerChat chat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if(chat != null)
        {              
            // The FrameObj reference is tested first through Unity's object-to-bool conversion, so
            // a missing or destroyed object is skipped before activeSelf is read. Only a visible
            // chat panel is told about the new message.
            if (chat.FrameObj && chat.FrameObj.activeSelf)
            {
                chat.SendMsg(CreatePlayerChat.ChatType.NewGet);
            }
        }             
    }

    /// <summary>
    /// Does nothing unless the notifier says scheduling is needed. Android notifications are
    /// removed first, and then the scheduling runs as a coroutine started from this object.
    /// </summary>
    public void CheckLocalNotifications()
    {
        if (LocalNotificationForAll.GetInstance().IsNeedSetNotification())
        {
            LocalNotificationForAll.GetInstance().RemoveAndroidNotification();
            StartCoroutine(LocalNotificationForAll.GetInstance().SetLocalNotification());
        }
    }

    /// <summary>
    /// The unpacked login data is not read in this method. It arms hello sending and stamps
    /// fHelloTime with real time since startup, which does not change with time scale. It then
    /// marks the big login as done, tags logs with the uid, and passes user info to the SDK.
    /// Account and token are saved after that, and pending receipts are cleared last.
    /// </summary>
    public void Login_ReceiveEvent(Packet stPacket)
    {
        ILog.Warn("GameAllEx.cs......Login_ReceiveEvent");
        UI_BlackLinePanel.Instance.ResetView();

        C2SMsgLoginData stResv = (C2SMsgLoginData)(PackUtil.Unpack(typeof(C2SMsgLoginData), stPacket));

        bStartSendHelloOK = true;
        fHelloTime = Time.realtimeSinceStartup;

        Mgr.Prop.WorldMap.Send_EctypeEliteAchData();


        UnitySystemConf.SystemData.g_bIsBigLoginOk = true;
        ILog.m_guID = UnitySystemConf.SystemData.uID;

        // While bIosReview is set, the rookie step is overwritten with 0xff before the SDK
        // receives the user info.
        if (InitServerConfig.bIosReview)
        {
            UnitySystemConf.SystemData.m_ucRookieStep = 0xff;
        }

        sdkSetUserInfo();
        saveLocalAccount(SdkConector.g_strGameUid, SdkConector.g_AccountType);
        saveLocalToken(SdkConector.g_strOgrToken,SdkConector.g_AccountType);


        ReceiptVerify.clear();
    }

    /// <summary>
    /// Collects name, uid, level and zone ID from the global state and sends them to the SDK with a
    /// server name. The zone ID comes from g_nServerZoneID, but the name is looked up with the ID
    /// currently selected on the login-server panel, so these come from two different sources.
    /// </summary>
    void sdkSetUserInfo()
    {
        string name = UnitySystemConf.SystemData.m_strName;
        uint uid = UnitySystemConf.SystemData.uID;
        int level = UnitySystemConf.SystemData.m_ucLevel;
        int serverID = UnitySystemConf.GameBaseAll.g_nServerZoneID;

        string serverName = "none";
        int selectServerid = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        // When the selected ID is not a key of the game-server dictionary, the name sent stays
        // "none".
        if (Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(selectServerid))
        {
            serverName = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[selectServerid].ser_name;
        }

        SdkConector.SendUserInfo(uid, name, level, serverID, serverName);
    }

    /// <summary>
    /// The unpacked reply is not read here; receiving it only triggers a request for the summon
    /// info.
    /// </summary>
    public void GetHeroList_ReceiveEvent(Packet stPacket)
    {
        //这个消息中有召唤英雄相关信息返回
        C2SMsgHeroListRet stResv = (C2SMsgHeroListRet)(PackUtil.Unpack(typeof(C2SMsgHeroListRet), stPacket));

        LeadSummon.Instance().CallSummonInfo();        
    }


    /// <summary>
    /// The first switch reads the reason as an add reason and decides two things: whether gains
    /// count toward the popup tally (bCollectItem) and whether hero items are used with type 34
    /// (bShowChoose). Each entry is then handled in turn. A positive type-7 item is used right away
    /// and skips the tally and the bag. Every other entry updates the tallies and
    /// SystemData.m_BagData, and an entry that falls to zero or below is removed. Panels are
    /// refreshed afterwards, and a second switch reads the same reason byte as a remove reason.
    /// </summary>
    public void ChangeBag_ReceiveEvent(Packet stPacket)
    {
        bool bShowChoose = false;
        bool bCollectItem = true;
        ChangeBagWrap msgData = (ChangeBagWrap)(PackUtil.Unpack(typeof(ChangeBagWrap), stPacket));

        switch ((ChangeBagWrap.eItemAddReason)(msgData.ucReason))
        {
            // This case, and the checks after the loop, read m_bagMsgs[0]. The packet therefore
            // needs at least one entry.
            case ChangeBagWrap.eItemAddReason.eIAR_TurnCard:
                // A loss of this reason is an item used (eIRR_Use, below), not a card turned.
                if (msgData.m_bagMsgs[0].iItemNum < 0)
                    break;
                // 这里不能合在一起的原因是改变货币的时候，可能会改变很多的掉落物品，需要多次显示的情况发生
                if (msgData.m_bagMsgs.Length == 1)
                {
                    // One entry is shown with its ID and count. Otherwise the whole array goes to
                    // ShowAllReward.
                    Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).ShowOneReward(msgData.m_bagMsgs[0].usItemID, msgData.m_bagMsgs[0].iItemNum);
                }
                else
                {
                    Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).ShowAllReward(msgData.m_bagMsgs);
                }
                break;
            // Box, battle, crusade and share gains still change the bag, but they are kept out of
            // the popup tally.
            case ChangeBagWrap.eItemAddReason.eIAR_Box:
                bCollectItem = false;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_Battle:
                bCollectItem = false;
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_Crusade:
                bCollectItem = false;
                break;
            // The plain and the hot lucky draw both pass the whole message to the draw window when
            // its instance exists. Only the hot draw also sets bShowChoose, so hero items from it
            // are used with type 34.
            case ChangeBagWrap.eItemAddReason.eIAR_LuckDraw:
                if (UI_HeroLuckDraw.GetInstance() != null)
                {
                    UI_HeroLuckDraw.GetInstance().GetGoods(msgData);
                }
                break;
            // Rewards are shown and the flag is set here, and bCollectItem stays true, so these
            // gains are tallied as well.
            case ChangeBagWrap.eItemAddReason.eIAR_MultiPvpTotalWin:
                {
                    Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowAllReward(msgData.m_bagMsgs);
                    UnitySystemConf.SystemData.m_bPVPMoreHeroGetRew = true;
                }
                break;
            case ChangeBagWrap.eItemAddReason.eIAR_LuckDrawHot:
                bShowChoose = true;
                if (UI_HeroLuckDraw.GetInstance() != null)
                {
                    UI_HeroLuckDraw.GetInstance().GetGoods(msgData);
                }
                 break;
            case ChangeBagWrap.eItemAddReason.eIAR_Share:
                bCollectItem = false;
                break;
            default:
            	break;
        }

        // needRefreshBag is set on every bag change, whether or not the bag frame is active.
        UIBagPanel pFrame = (UIBagPanel)Mgr.UI.GetFrame(FrameID.FRAME_BAG);
        pFrame.needRefreshBag = true;

        // The flag is set before the coroutine starts, so later packets do not start GetItemTime
        // again while the flag stays true.
        if (!bGetItemStart)
        {
            bGetItemStart = true;
            StartCoroutine(GetItemTime());
        }

        for (int i = 0; i < msgData.m_bagMsgs.Length; i++)
        {
            CData_Item_Element item_element = CData_Item.GetInstance().GetValue_ByItemID(msgData.m_bagMsgs[i].usItemID);
            // An item counts as a hero item here only if it is found in the item table, its type
            // is 7 and its count is positive. Losses of such items fall through to the bag update
            // below.
            if ((!item_element.GetError()) && (item_element.m_Type == 7) && (msgData.m_bagMsgs[i].iItemNum > 0))
            {
                // This value goes into the hero-ID byte of the use request: 34 for the hot lucky
                // draw and 0 otherwise.
                int nType = bShowChoose ? 34 : 0;
                SendUseHero(msgData.m_bagMsgs[i].usItemID, nType);
                // The hero ID is the item ID minus 1000, so item 1005 gives hero 5. NewHero is
                // true when m_heroInfos has no entry for that hero yet.
                int nHeroID = msgData.m_bagMsgs[i].usItemID - 1000;
                Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).NewHero = !UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroID);
                // In a battle scene the win frame is told to show the hero and is given its ID.
                if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
                {
                    BattleWinFrame pFarme = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
                    pFarme.m_beShowGetHero = true;
                    pFarme.m_getHeroId = nHeroID;
                }
                // Hero items skip both tallies and the bag, because they are used instead of
                // stored.
                continue;
            }
            // Only gains are tallied. Losses and reasons with bCollectItem cleared add nothing.
            if (msgData.m_bagMsgs[i].iItemNum > 0 && bCollectItem)
            {
                if (m_ItemIDAndItemNumInfos.ContainsKey(msgData.m_bagMsgs[i].usItemID))
                {
                    m_ItemIDAndItemNumInfos[msgData.m_bagMsgs[i].usItemID] += msgData.m_bagMsgs[i].iItemNum;
                }
                else
                {
                    m_ItemIDAndItemNumInfos.Add(msgData.m_bagMsgs[i].usItemID, msgData.m_bagMsgs[i].iItemNum);
                }
            }
            // This second tally follows the same rules but is filled only while bGetItemStart_New
            // is set.
            if (msgData.m_bagMsgs[i].iItemNum > 0 && bCollectItem && bGetItemStart_New)
            {
                if (m_ItemIDAndItemNumInfos_New.ContainsKey(msgData.m_bagMsgs[i].usItemID))
                {
                    m_ItemIDAndItemNumInfos_New[msgData.m_bagMsgs[i].usItemID] += msgData.m_bagMsgs[i].iItemNum;
                }
                else
                {
                    m_ItemIDAndItemNumInfos_New.Add(msgData.m_bagMsgs[i].usItemID, msgData.m_bagMsgs[i].iItemNum);
                }
            }
            // The bag keeps a signed sum per item ID. For example, holding 3 and receiving an
            // entry of -3 leaves 0, and the entry is then removed below.
            if (UnitySystemConf.SystemData.m_BagData.ContainsKey(msgData.m_bagMsgs[i].usItemID))
            {
                UnitySystemConf.SystemData.m_BagData[msgData.m_bagMsgs[i].usItemID] += msgData.m_bagMsgs[i].iItemNum;
            }
            else
            {
                UnitySystemConf.SystemData.m_BagData.Add(msgData.m_bagMsgs[i].usItemID, msgData.m_bagMsgs[i].iItemNum);
            }
            //判断道具显示包中是否为0
            if (UnitySystemConf.SystemData.m_BagData[msgData.m_bagMsgs[i].usItemID] <= 0)
            {
                // The item-info view is closed only when both the bag frame and the info panel are
                // active, and this happens before the bag entry is removed.
                if (pFrame.Actived)
                {
                    UIItemInfo itemInfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
                    if (itemInfo.Actived)
                    {
                        itemInfo.ClosedItemView(null);
                    }
                }
                UnitySystemConf.SystemData.m_BagData.Remove(msgData.m_bagMsgs[i].usItemID);
            }
        }

        //为购买体力界面添加刷新体力道具显示接口
        if (msgData.m_bagMsgs[0].usItemID == 2002 &&
            Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).actived)
        {
            // Reached only when the first entry's item ID is 2002 and the buy-confirm panel is
            // active. Later entries are not checked for 2002.
            Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefFatigueItemNum();
        }

        CData_ParameterConfig_Element share_element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
        // When the configured ShareReward value matches the first item's ID and it arrives, a use
        // request for one of that item is sent on behalf of the main hero (its use takes it away,
        // which must not ask again). int.Parse throws if the configured value is not a number.
        if (!share_element.GetError() && int.Parse(share_element.m_Value) == msgData.m_bagMsgs[0].usItemID && msgData.m_bagMsgs[0].iItemNum > 0)
        {
            C2SMsgUseItem msgUseItem = new C2SMsgUseItem();
            msgUseItem.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
            msgUseItem.m_usUseCount = 1;
            msgUseItem.m_uiItemID = msgData.m_bagMsgs[0].usItemID;
            object[] param = { msgUseItem };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
        }

        //刷新吞噬英雄经验
        ShowHeroExpList heroExp = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
        // Each changed item is refreshed in the eat-experience panel. The eat request is sent only
        // if that panel's m_usedItemNum is above zero.
        if (heroExp.Actived)
        {
            for (int ii = 0; ii < msgData.m_bagMsgs.Length; ii++)
            {
                heroExp.RefreshItemInfo(msgData.m_bagMsgs[ii].usItemID);
            }

            if (heroExp.m_usedItemNum > 0)  //发送吞噬经验包
            {
                heroExp.SendEatExp();
            }
        }

        // These red-point refreshes run on every bag change, whatever the reason.
        StaticMethod.RefreshRedLead();
        StaticMethod.RefreshRedHeroList();
        UIOpenGift openGift = Mgr.UI.GetFrame(FrameID.FRAME_OPENGIFT) as UIOpenGift;
        // An open gift frame reloads its data and redraws. Otherwise, if the city-main frame or
        // the map frame is active, the gift frame is activated.
        if (openGift != null && openGift.Actived)
        {    //如果打开礼包界面，我们需要刷新礼包内道具，并关闭按钮
            openGift.UpdateGiftData();
            openGift.RefreshPanel();
        }
        else if (Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).Actived || Mgr.UI.GetFrame(FrameID.MAP_FRAME).Actived)
        {
            Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        }

        UISummonLvUp summon = Mgr.UI.GetPanel<UISummonLvUp>(FrameID.FRAME_SUMMONLEVELUP);
        // When the summon level-up panel is active, ReceiveLvUp is called on every bag change.
        if (summon.Actived)
        {   //如果召唤界面界面打开，我们自动调用请求升级锁
            summon.ReceiveLvUp();
        }

        //判断是否有可升级
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();

        // The gun red point above is refreshed whether or not the city-main panel is active. The
        // summon red point is refreshed only when it is active.
        UI_CityMainLogic cityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMain.Actived)
        {
            cityMain.RefreshRedSummon();
        }

        // The bag panel redraws only when active. When it is hidden, only needRefreshBag records
        // the change.
        if (pFrame.Actived)
        {
            pFrame.RefreshPanel();
        }

        // The same ucReason byte is cast to the remove-reason enum. Of all these cases, only
        // eIRR_Use does any work.
        switch ((ChangeBagWrap.eItemOrMoneyRemoveReason)(msgData.ucReason))
        {
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Unknow:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Use:
                //显示道具使用后的数字闪烁
                UIHeroEvolutionNew hEvotuion = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
                if (hEvotuion.Actived)
                {
                    hEvotuion.RefreshSoulCompound();
                    // The tally is copied and then cleared, so playItemNumEffect works on a
                    // snapshot. It also clears the live dictionary itself before it returns.
                    Dictionary<int, int> ItemIDAndItemNumInfos = new Dictionary<int, int>(m_ItemIDAndItemNumInfos);
                    m_ItemIDAndItemNumInfos.Clear();
                    playItemNumEffect(ItemIDAndItemNumInfos);
                }
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Equip:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Sel:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Compose:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_TurnCard:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpHeroQuality:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpHeroGrid:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_HeroAwake:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_SkillUp:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_CallHero:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Dragon:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Castle:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpAura:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_CrusadeBuy:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_LuckDraw:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_BuyItem:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_OpenPet:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpGun:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_RandAttr:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_GroupPray:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_GroupFeedBoss:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpGroupSkill:
                break;
            case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_UpHeroCheat:
                break;
        }
    }

    //使用客户端自动合成的时候，在背包显示
    void SendUseHero(int nItemID, int nType = 0)
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();
        msg.m_ucHeroID = (byte)nType;
        msg.m_usUseCount = 1;
        msg.m_uiItemID = (UInt32)nItemID;
        object[] param = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
    }

    /// <summary>
    /// Each currency's total is computed as m_uiBaseMoneyNum + m_iChangeNum and stored, and then
    /// its displays are refreshed. For example, base 500 and change -120 store 380. A positive
    /// change is then tallied under the money ID.
    /// </summary>
    public void ChangeMoney_ReceiveEvent(Packet stPacket)
    {
        Receive_ChangeMoney msgData = (Receive_ChangeMoney)(PackUtil.Unpack(typeof(Receive_ChangeMoney), stPacket));
        if (!bGetItemStart)
        {
            bGetItemStart = true;
            StartCoroutine(GetItemTime());
        }

        switch ((MoneyID)(msgData.m_ucMoneyID))
        {
            case MoneyID.Money_ID_Diamond:
                // While the turntable is shooting, the new diamond total goes only into
                // nTempDamond. The stored diamonds, the bar, the spending counter and the reward
                // checks in the else branch are all skipped.
                if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).bIsInShoot) //是抽奖过程中，立刻跳变
                {
                    Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).nTempDamond = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                }
                else
                {
                    UnitySystemConf.SystemData.m_uiDamond = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();

                    // Subtracting a negative change adds the amount spent. For example, a change
                    // of -50 raises m_iMinusGold by 50.
                    if (msgData.m_iChangeNum < 0)
                    {
                        SystemGlobal.m_activity.m_iMinusGold -= msgData.m_iChangeNum;
                    }

                    //走商 金币更新后检查位置是否可以领取走商奖励
                    if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
                    {
                        CBusAct.Instance().CheckGanGetReward();
                    }

                    // The reason byte is read as a money source. Only cash leads to marking the
                    // recharge-gift buy flag for the current recharge ID.
                    MoneyFromType moneyFromType = (MoneyFromType)msgData.m_ucReason;
                    switch (moneyFromType)
                    {
                        case MoneyFromType.eGCR_Cash:
                            Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetRechargeLvGiftBuyFlag(UnitySystemConf.SystemData.m_nCurRechargeID);
                            break;
                    }
                }
                break;
            case MoneyID.Money_ID_Gold:
                UnitySystemConf.SystemData.m_uiGold = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                // Any open sell windows are closed before the gold display and the gun red point
                // are refreshed.
                if (ShopSell.Instance().m_ShopSells)
                {
                    ShopSell.Instance().Close(null);
                }

                if (ShowSell.Instance().UI_ItemSellInfo)
                {
                    ShowSell.Instance().Close();
                }
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
                //判断是否有可升级
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
                break;
            case MoneyID.Money_ID_ArenaGold:
                UnitySystemConf.SystemData.m_uiArenaGold = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);

                // For the arena, boss and medal currencies, the shop updates its own field only
                // while active. The resource bar is updated in every case.
                UIShop shopPVP = (UIShop)(Mgr.UI.GetFrame(FrameID.FRAME_SHOP));
                if (shopPVP.Actived)
                {
                    shopPVP.SetArenaGold();
                }
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetPvPcurrency();
                break;
            case MoneyID.Money_ID_BossGold:
                UnitySystemConf.SystemData.m_uiCursadeGold = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);

                UIShop shop = (UIShop)(Mgr.UI.GetFrame(FrameID.FRAME_SHOP));
                if (shop.Actived)
                {
                    shop.SetSadeGold();
                }
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetSpringHuntCoin();
                break;
            case MoneyID.Money_ID_MedalGold:
                UnitySystemConf.SystemData.m_uiMedalGold = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);

                UIShop shopEx = (UIShop)(Mgr.UI.GetFrame(FrameID.FRAME_SHOP));
                if (shopEx.Actived)
                {
                    shopEx.SetBadgeGold();
                }
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetBadgeCoin();
                break;
            case MoneyID.Money_ID_HunterMoney:
                UnitySystemConf.SystemData.m_HunterMoney = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetHunterHome();
                break;
            case MoneyID.Money_ID_KingMedal:
                UnitySystemConf.SystemData.m_iKingMedal = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetKingMedal();
                break;
            case MoneyID.Money_ID_HolidayMoney1:
                UnitySystemConf.SystemData.m_iHolidayMoney1 = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
                {
                    Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefMoney();
                }
                break;
            case MoneyID.Money_ID_HolidayMoney2:
                UnitySystemConf.SystemData.m_iHolidayMoney2 = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
                {
                    Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefMoney();
                }
                break;
            //公会贡献
            case MoneyID.Money_ID_Union:
                UnitySystemConf.SystemData.m_iUnionMoney = (int)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetUnion();
                Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).UpdateUnionMoney();
                if (Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).actived)
                {
                    Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).RefMoney();
                }
                break;
            case MoneyID.Money_ID_EquipMoney1:
                // Both equipment currencies are stored as uint, not int like the other currencies.
                UnitySystemConf.SystemData.m_uiEquipMoney1 = (uint)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();
                break;
            case MoneyID.Money_ID_EquipMoney2:
                UnitySystemConf.SystemData.m_uiEquipMoney2 = (uint)(msgData.m_uiBaseMoneyNum + msgData.m_iChangeNum);
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
                if (Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS).actived)
                {
                    Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS).RefreshView();
                }

                break;
            default:
                break;
        }
        // The first tally takes only gains whose money ID is not special UI, and only while no
        // spring-hunting chest flag is set. Money IDs share this dictionary with item IDs, so a
        // money ID equal to an item ID adds to the same entry.
        if (msgData.m_iChangeNum > 0 && !IsSpecialUI(msgData.m_ucMoneyID) && !SpringHunting.GetInstance().GetChestFlag)
        {
            if (m_ItemIDAndItemNumInfos.ContainsKey(msgData.m_ucMoneyID))
            {
                m_ItemIDAndItemNumInfos[msgData.m_ucMoneyID] += msgData.m_iChangeNum;
            }
            else
            {
                m_ItemIDAndItemNumInfos.Add(msgData.m_ucMoneyID, msgData.m_iChangeNum);
            }
        }
        // The second tally skips the special-UI and chest checks and needs only a gain and
        // bGetItemStart_New.
        if (msgData.m_iChangeNum > 0 && bGetItemStart_New)
        {
            if (m_ItemIDAndItemNumInfos_New.ContainsKey(msgData.m_ucMoneyID))
            {
                m_ItemIDAndItemNumInfos_New[msgData.m_ucMoneyID] += msgData.m_iChangeNum;
            }
            else
            {
                m_ItemIDAndItemNumInfos_New.Add(msgData.m_ucMoneyID, msgData.m_iChangeNum);
            }
        }
    }

   /// <summary>
   /// Writes one line per entry: the name, a symbol and the value, then ";key;value". For example,
   /// a key of 52 with value 10 and name N gives "N + 10;52;10". Keys 0 and special-UI keys are
   /// skipped, and items missing from the table are shown as "????". A money sound is tried for
   /// every line. The text is shown only in the main city, map or shop scene, or when bSpecialUI is
   /// set. m_ItemIDAndItemNumInfos is cleared at the end no matter which dictionary was passed in.
   /// </summary>
   public void playItemNumEffect(Dictionary<int, int> ItemIDAndItemNumInfos, bool bSpecialUI = false)
   {
       string showString = string.Empty;
       foreach (KeyValuePair<int, int> pair in ItemIDAndItemNumInfos)
       {
           if (pair.Key == 0 || IsSpecialUI(pair.Key))
           {
               continue;
           }
           if (showString != string.Empty) showString += '\n';    //集中显示道具，换行
           string name = "????";
           CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(pair.Key);
           if (!itemElement.GetError())
           {
               name = itemElement.m_ItemName;
           }
           string addSym = " × ";
           // Keys 52 and 62 are shown with " + " in place of " × ".
           if (pair.Key == 52 || pair.Key == 62)
           {
               addSym = " + ";
           }
           showString += name + addSym + pair.Value + ";" + pair.Key + ";" + pair.Value;
           PlayGetMoneyMusic(CTools.Instance().GetGetMoney(pair.Key));
       }
       if (showString != string.Empty)
       {
           if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity || UISceneLoading.Instance.m_SceneType == SceneType.map
              || UISceneLoading.Instance.m_SceneType == SceneType.ShopScene || bSpecialUI)
           {
               // A new NGUI panel is created under the UI root with depth 100000, so it draws
               // above lower-depth panels. NumberEffect destroys it when done.
               UIPanel pUIPanel = NGUITools.AddChild<UIPanel>(Mgr.UI.Root.gameObject);
               pUIPanel.depth = 100000;
               PlayNumberEffect(pUIPanel.transform, showString);
           }
       }
       m_ItemIDAndItemNumInfos.Clear();
   }

	/// <summary>
	/// The get-item sound plays once for the whole batch, and then the lines are animated by the
	/// coroutine.
	/// </summary>
	public void  PlayNumberEffect(Transform pos, string showString)
	{
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.Music_GetItem), false, 1.0f, true);
		StartCoroutine (NumberEffect(pos, showString));
	}

    /// <summary>
    /// Shows one line every 0.5 seconds, waits another 2.5 seconds and then destroys the host
    /// object. For example, three lines take about 1.5 + 2.5 = 4 seconds.
    /// </summary>
    IEnumerator NumberEffect(Transform pos, string showString)
    {
        string[] showNum = showString.Split('\n');
        for (int i = 0; i < showNum.Length; i++)
        {
            if (showNum[i] != null)
            {
                UINumber.CreatUINumberEx(pos, showNum[i]);
                yield return new WaitForSeconds(0.5f);
            }
        }
        yield return new WaitForSeconds(2.5f);
        UnityEngine.Object.Destroy(pos.gameObject);
    }

    /// <summary>
    /// Returns without sound for Money_ID_None and for the battle, initBattle, CreatPlayer and
    /// login scenes. Gold, diamond and fatigue each keep their own handle, and a new sound starts
    /// only while that handle is null. Other money IDs play nothing.
    /// </summary>
    public void PlayGetMoneyMusic(MoneyID enMoneyID)
    {      
        bool isBattle = UISceneLoading.Instance.m_SceneType == SceneType.battle || UISceneLoading.Instance.m_SceneType == SceneType.initBattle
            || UISceneLoading.Instance.m_SceneType == SceneType.CreatPlayer || UISceneLoading.Instance.m_SceneType == SceneType.login;

        if (enMoneyID == MoneyID.Money_ID_None || isBattle )
        {
            return;
        }

        switch (enMoneyID)
        {
            case MoneyID.Money_ID_Gold:
                if (AddGoldMusic == null)
                {
                    AddGoldMusic = MusicPlayer.StartPlayMusic("Sounds/UI/addgold", false, 1.0f, true);
                }
                break;
            case MoneyID.Money_ID_Diamond:
                if (AdddiamondMusic == null)
                {
                    AdddiamondMusic = MusicPlayer.StartPlayMusic("Sounds/UI/adddiamond", false, 1.0f, true);
                }
                break;
            case MoneyID.Money_ID_Fatigue:
                if (AdddpowerMusic == null)
                {
                    AdddpowerMusic = MusicPlayer.StartPlayMusic("Sounds/UI/adddpower", false, 1.0f, true);
                }
                break;
        }
    }
}
