/*
 * Turns server packets about notices, mail, naming, equipment, kicks, ranks, activities, recharge
 * and fashion into client state and UI updates. Each handler takes a Packet, unpacks it with
 * PackUtil.Unpack into one typed message, and either forwards it to a panel or writes fields in
 * the shared SystemData and SystemGlobal stores. Where both happen, the store is written before
 * any panel is refreshed, so the panel redraws from the new values. Many refreshes are guarded by
 * the panel's actived flag, so closed panels are not redrawn. The activity handlers share the
 * bit-flag arrays in SystemGlobal.m_activity, each writing its own bit offsets.
 */
using System;
using System.Text;

using UnitySystemConf;

using UnityEngine;

///功能逻辑层，封装了游戏主逻辑的数据存取和数据处理
public partial class GameAllEx : GameBaseAll
{
	public void WorldNotice_ReceiveEvent(Packet stPacket)
	{
        // Notices are dropped entirely while the iOS review flag is set, before the packet is even
        // unpacked.
        if (InitServerConfig.bIosReview) return;
		CWorldNotice msg = (CWorldNotice)PackUtil.Unpack(typeof(CWorldNotice), stPacket);

		WorldNotice worldNotice = new WorldNotice();
		
		worldNotice.m_ucNoticeType = msg.m_ucNoticeType;
		worldNotice.m_szSrcName = msg.m_szSrcName;
		// Only the first three slots of m_uiValue are copied; the target array must already hold
		// at least three elements.
		worldNotice.m_uiValue[0] = msg.m_uiValue[0];
		worldNotice.m_uiValue[1] = msg.m_uiValue[1];
		worldNotice.m_uiValue[2] = msg.m_uiValue[2];

		worldNotice.m_sContent = msg.m_strContent;
		// For any non-zero notice type with content, the source name field carries both parts
		// joined by a pipe, e.g. a name "Ann" and content "won" give "Ann|won"; type 0 keeps the
		// raw name.
		if (msg.m_ucNoticeType != 0 && "" != worldNotice.m_sContent)
		{
			worldNotice.m_szSrcName = CTools.Instance().GetStrTextTrim(msg.m_szSrcName) + "|" + worldNotice.m_sContent;
		}
		// Type 0 goes to the global notice panel, every other type to the common one.
		if (msg.m_ucNoticeType == 0)
		{
			WorldNoticeGlobal frame = Mgr.UI.GetPanel<WorldNoticeGlobal>(FrameID.FRAME_WORLDNOTICEGLOBAL);
			frame.AddWorldNotice(worldNotice);
		}
		else
		{
			WorldNoticeCommon frame = Mgr.UI.GetPanel<WorldNoticeCommon>(FrameID.FRAME_WORLDNOTICECOMMON);
			frame.AddWorldNotice(worldNotice);
		}

	}

	public void SystemEmail_ReceiveEvent(Packet stPacket)
	{
		SCMsgResponseGetMail pack = (SCMsgResponseGetMail)PackUtil.Unpack(typeof(SCMsgResponseGetMail), stPacket);

		for (int i = 0; i < pack.m_stAllMailData.m_arrMails.Length; i++)
		{
			// A sender ID of exactly 1 routes the mail to the war-report list; every other sender
			// goes to the ordinary unsaved-mail list.
			if (pack.m_stAllMailData.m_arrMails[i].m_uiSenderID == 1)
			{
				CMailMgr.GetInstance().AddUnSavedWarReport(pack.m_stAllMailData.m_arrMails[i]);
			}
			else
			{
				CMailMgr.GetInstance().AddUnSavedMail(pack.m_stAllMailData.m_arrMails[i]);
			}
		}

		// Both views are redrawn after the loop, even when the packet held no mails.
		Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ShowSavedMail();
		Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ShowUnSavedMail();
	}
	public void DelEmail_ReceiveEvent(Packet stPacket)
	{
		SCMsgResponseDelMail pack = (SCMsgResponseDelMail)PackUtil.Unpack(typeof(SCMsgResponseDelMail), stPacket);

		// Only result 0 removes the mail from the panel; any other result leaves the UI unchanged
		// and shows nothing.
		if (0 == pack.m_usResultID)
		{
			Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).DelMail(pack);
		}
	}

	public void RecvRegisterName_ReceiveEvent(Packet stPacket)
	{
		S2CMsgRegisterName pack = (S2CMsgRegisterName)PackUtil.Unpack(typeof(S2CMsgRegisterName), stPacket);

		// Result codes not listed below fall through the switch and produce no feedback.
		switch (pack.m_usResultID)
		{
			case (ushort)Enum_Register_Name.Success:
				{
					// Exactly m_MAXNAMELENGTH bytes are decoded, and any padding after the name
					// is trimmed from the string.
					SystemData.m_strName = CTools.Instance().GetStrTextTrim(Encoding.UTF8.GetString(pack.m_Username, 0, ClientComm.m_MAXNAMELENGTH));
					// The city view and the player head both show the name, so both are refreshed
					// after SystemData is updated.
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshAvatName();
					Mgr.UI.GetPanel<PlayerHead>(FrameID.FRFRAME_PlAYERHEAD).RefreshPlayerName();
				} break;
			case (ushort)Enum_Register_Name.NamelenNot0:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0);
				} break;
			case (ushort)Enum_Register_Name.BuyAgain:
				{
					// The BuyAgain result opens the not-enough-money confirm dialog rather than a
					// tip.
					Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true);
				} break;
			case (ushort)Enum_Register_Name.Exist:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameExist, 0);
				} break;
			case (ushort)Enum_Register_Name.InvalidName:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid, 0);
				} break;
			case (ushort)Enum_Register_Name.NameSysErr:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.SystemError, 0);
				} break;
			case (ushort)Enum_Register_Name.OutOfTime:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.OutOfTime, 0);
				} break;
			case (ushort)Enum_Register_Name.NotEnoughLen:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthNotEnough, 0);
				} break;
		}
	}
	
	///根据返回的数据刷新显示界面
	public void CompoundItem_ReceiveEvent(Packet stPacket)
	{
		S2CMsgComposeEquip_Ret pack = (S2CMsgComposeEquip_Ret)PackUtil.Unpack(typeof(S2CMsgComposeEquip_Ret), stPacket);

		UIItemCompound frame = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
		frame.CompoundItem_ReceiveEvent(pack);
	}

	public void OneKeyEquip_ReceiveEvent(Packet stPacket)
	{
		S2CMsgOneKeyEquip_Ret pack = (S2CMsgOneKeyEquip_Ret)PackUtil.Unpack(typeof(S2CMsgOneKeyEquip_Ret), stPacket);

		UIHeroEquips frame = UIHeroEquips.Instance();
		frame.OneKeyEquip_ReceiveEvent(pack);
	}

	public void OneKeyCompound_ReceiveEvent(Packet stPacket)
	{
		S2CMsgOnKeyComposeEquip_Ret pack = (S2CMsgOnKeyComposeEquip_Ret)PackUtil.Unpack(typeof(S2CMsgOnKeyComposeEquip_Ret), stPacket);

		UIHeroEquipOneKey frame = UIHeroEquipOneKey.Instance();
		frame.S2COneKeyCompound(pack);

	}

	public void DisConnect(Packet stPacket)
	{
		CSMsgNotifyServerKick pack = (CSMsgNotifyServerKick)PackUtil.Unpack(typeof(CSMsgNotifyServerKick), stPacket);

		// Each kick reason shows its own message ID, and any unlisted reason uses the default ID;
		// the tip is created before leaving for the login scene.
		switch ((CSMsgNotifyServerKick.enRes)pack.m_usReasonID)
		{
			//账号在别处登录
			case CSMsgNotifyServerKick.enRes.eSKT_ReLogin:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10054);
				} break;
			//作弊踢人
			case CSMsgNotifyServerKick.enRes.eSKT_Cheat:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10055);
				} break;
			//GM踢人
			case CSMsgNotifyServerKick.enRes.eSKT_GMKick:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10057);
				} break;
			//CC踢人:断线重连
			case CSMsgNotifyServerKick.enRes.eSKT_CCOffLine:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10056);
				} break;
			default:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10058);
				} break;
		}

		// The dialog ID is reset to -1 before GotoLoginScene so no dialog state carries over into
		// the new session.
		SystemData.shDialogID = -1;
		GotoLoginScene();
	}

	public void AddLordExpRet(Packet stPacket)
	{
		S2CMsgAddLordExp_Ret pack = (S2CMsgAddLordExp_Ret)PackUtil.Unpack(typeof(S2CMsgAddLordExp_Ret), stPacket);

		// The experience gain is cast to int and added to the running total whether or not the
		// rank panel is open; the panel only hears about it when active.
		SystemData.m_uiCommandExp += (int)pack.m_uiAddExp;
		if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).actived)
		{
			LordRank.GetInstance().AddLordExp(pack);
		}
	}

	public void GetPVPRet(Packet stPacket)
	{
		SCMsgGetPVP pack = (SCMsgGetPVP)PackUtil.Unpack(typeof(SCMsgGetPVP), stPacket);

		CPVPEnter.Instance().S2CGetPVP(pack);
	}

	public void GetBattlePointRankRet(Packet stPacket)
	{
		CCSMsgResPlayerGPRank pack = (CCSMsgResPlayerGPRank)PackUtil.Unpack(typeof(CCSMsgResPlayerGPRank), stPacket);

		// The received list is stored on the union PVP panel every time, so it is current whenever
		// that panel next opens.
		Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos = pack.m_PlayerInfos;
		if (Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).actived)
		{
			Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).CreateUnionPersonRank();
		}

		// Type 2 additionally re-activates the common rank list as the union-person ranking, but
		// only if that list is already shown.
		if (2 == pack.m_ucType)
		{
			if (Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).actived)
			{
				Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionPlayerUnionPerson, true);
			}
		}
	}
	public void GetBattlePointRankRet_Simple(Packet stPacket)
	{
		CCSMsgResPlayerSimpleGPRank pack = (CCSMsgResPlayerSimpleGPRank)PackUtil.Unpack(typeof(CCSMsgResPlayerSimpleGPRank), stPacket);

		// Unlike the full rank reply, this only redraws the union PVP panel itself.
		Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos = pack.m_PlayerInfos;
		if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
		{
			Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).CreateUnionPointRankInfo();
		}
	}
	public void GetRankRet(Packet stPacket)
	{
		S2CResRankInfo pack = (S2CResRankInfo)PackUtil.Unpack(typeof(S2CResRankInfo), stPacket);

		switch ((S2CResRankInfo.eResult)pack.m_ucResult)
		{
			case S2CResRankInfo.eResult.eResult_Suc:
				{
					// Type 5 opens the hall of fame only when at least one entry came back; type 5
					// with zero entries falls into the common list instead.
					if (5 == pack.m_ucType  && 0 < pack.ucFameSize )
					{
						Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = pack.m_PlayerInfos;
						Mgr.UI.Active(FrameID.FRAME_HALLFAME, null, true);
					}
					else
					{
						Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).m_PlayerInfos = pack.m_PlayerInfos;
						// The list is opened with the rank type shifted by two, e.g. type 3 opens
						// it with the parameter 5.
						Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, pack.m_ucType + 2, true);
					}
				} break;
			// Loading and wrong-type results are accepted but change nothing.
			case S2CResRankInfo.eResult.eResult_Loading:
				{
				} break;
			case S2CResRankInfo.eResult.eResult_WrongType:
				{
				} break;
			default:
				break;
		}
	}

	public void GetBusActRewardRet(Packet stPacket)
	{
		S2CMsgResBusActReward pack = (S2CMsgResBusActReward)PackUtil.Unpack(typeof(S2CMsgResBusActReward), stPacket);

		// m_ucType is one-based, so type 1 selects element 0; the well ID is cast to ulong before
		// subtracting one, so well 1 sets bit 0 of that element.
		SystemGlobal.m_activity.m_ucBusActFlag[pack.m_ucType - 1] = CTools.Instance().SetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[pack.m_ucType - 1], (ulong)pack.m_ucWellID - 1);

		if (Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).actived)
		{
			Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).RefBtnState();
		}

		// The reward check and recharge button refresh run only after the activity pack has
		// arrived.
		if (SystemGlobal.bHasGetActivityPack)
		{
			UI_CityMainLogic.Instance().CheckCanGetReward();
			UI_CityMainLogic.Instance().ShowRecharpeBtn();
		}

		UI_CityMainLogic.Instance().ShowRecharpeBtn();

		if (Mgr.UI.GetPanel<CBusActWell>(FrameID.FRAME_BUSINESSACTDAYWELL).actived)
		{
			CBusActWell.Instance().ShowbusActDayWellInfos();
		}

		// The business-activity reward check runs unconditionally, open panel or not.
		CBusAct.Instance().CheckGanGetReward();

		if (Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).actived)
		{
			Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
			UI_CityMainLogic.Instance().ShowRecharpeBtn();
		}

		if (Mgr.UI.GetPanel<CBusActChallenge>(FrameID.FRAME_BUSINESSACTCHALLENGE).actived)
		{
			CBusActChallenge.Instance().ShowBusActChallengeInfos();
		}
		if (Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).actived )
		{
			// The VIP panel's two calls take different indexes: ShowVIPValue gets the zero-based
			// well index while RefHasBuyInfos gets the raw well ID.
			CBusActVIP.Instance().ShowVIPValue(pack.m_ucWellID - 1);
			Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).RefHasBuyInfos(pack.m_ucWellID);
		}

	}

	public void GetAchevementItemsInfo(Packet stPacket)
	{
		S2CMsgResBuyAchieveShopItem pack = (S2CMsgResBuyAchieveShopItem)PackUtil.Unpack(typeof(S2CMsgResBuyAchieveShopItem), stPacket);
		Mgr.UI.GetPanel<UIAchievementItemInfo>(FrameID.FRAME_ACHIEVEMENTITEMINFO).BuyAchievementGoods_ReceiveEvent(pack);
	}

	public void GetTotalAddChangeRet(Packet stPacket)
	{
		S2CMsgNotifyTotalAddChange pack = (S2CMsgNotifyTotalAddChange)PackUtil.Unpack(typeof(S2CMsgNotifyTotalAddChange), stPacket);

		// The lifetime total goes to SystemData and today's amount, cast to int, to the activity
		// record; the open activity panels then redraw from those values.
		SystemData.m_uiTotalCashAdd = pack.m_uiTotalAdd;
		SystemGlobal.m_activity.m_iAddGold = (int)pack.m_uiTodayAdd;

		if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
		{
			Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).ShowAct();
		}
		if (Mgr.UI.GetPanel<CBusActFestival>(FrameID.FRAME_BUSINESSACTFESTIVAL).actived)
		{
			Mgr.UI.GetPanel<CBusActFestival>(FrameID.FRAME_BUSINESSACTFESTIVAL).ShowUI();
		}

		if (Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).actived)
		{
			Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
		}
		// The recharge button is refreshed in every case, after the panels.
		UI_CityMainLogic.Instance().ShowRecharpeBtn();
	}

	public void Get7DayRet(Packet stPacket)
	{
		S2CMsgResSevenDay pack = (S2CMsgResSevenDay)PackUtil.Unpack(typeof(S2CMsgResSevenDay), stPacket);
		S2CMsgResSevenDay.RetType la_RetType = (S2CMsgResSevenDay.RetType)pack.m_ucResult;
		// Only a success result marks the seven-day activity; other results are ignored silently.
		switch (la_RetType)
		{
			case S2CMsgResSevenDay.RetType.Ret_Success:
				{
					Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).SetFlag();
				} break;
		}
	}

	public void GetAllChargeRet(Packet stPacket)
	{
		CSMsgResponseAllChargeNum pack = (CSMsgResponseAllChargeNum)PackUtil.Unpack(typeof(CSMsgResponseAllChargeNum), stPacket);
		// The total is stored even when the grow fund panel is closed; when it is open, the page
		// and its text and buyer sections are redrawn.
		SystemData.m_uiCashNum = pack.m_uiAllChargeNum;
		if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
		{
			Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).ShowPage(true);
			GrowFund.Instance().ShowGrowFundTextUI();
			GrowFund.Instance().ShowBuyPeopleUI();
		}
	}

	public void GetPVPInfoRet(Packet stPacket)
	{
		S2CMsgResPvpInfo pack = (S2CMsgResPvpInfo)PackUtil.Unpack(typeof(S2CMsgResPvpInfo), stPacket);
		// The packet's contents are not read here; the handler only marks the start time as valid
		// and stores Time.time, the seconds since startup, at receipt.
		bStartTimeOK = true;
		fTime = Time.time;

		if (Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).actived)
		{
			Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).ShowMyRank();
		}

		UI_CityMainLogic.Instance().ShowCanGetReward();

		if (Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).actived)
		{
			CPVPEnter.Instance().UpdateView();
		}

	}

	public void ReceiveGBuyGroupBattle(Packet stPacket)
	{
		CSMsgResBuyGroupBattle pack = (CSMsgResBuyGroupBattle)PackUtil.Unpack(typeof(CSMsgResBuyGroupBattle), stPacket);
		// On result 0 one purchase is counted and the battle counter is decremented; any other
		// result changes neither.
		if (0 == pack.m_ucResult)
		{
			SystemData.m_UnionPVPInfo.m_ucBattleBuyNum++;
			SystemData.m_UnionPVPInfo.m_ucBattleNum--;

			if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
			{
				Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefBuyNumUI();
				// Passing null closes the price popup as if its close button had been pressed.
				Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).OnBtnClosePrice(null);
			}
		}

	}

	public void ReceiveGroupPointChange(Packet stPacket)
	{
		CSMsgNotifyGPChange pack = (CSMsgNotifyGPChange)PackUtil.Unpack(typeof(CSMsgNotifyGPChange), stPacket);
		// Both point values are stored before the panel reads them through ShowMyInfo.
		SystemData.m_UnionPVPInfo.m_uiBasePoint = pack.m_usGroupBasePoint;
		SystemData.m_UnionPVPInfo.m_iExtraPoint = pack.m_iGroupPoint;

		if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
		{
			Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowMyInfo();
		}
	}

	public void ReceiveGroupBattleInfo(Packet stPacket)
	{
		CSMsgResGroupBattleInfo pack = (CSMsgResGroupBattleInfo)PackUtil.Unpack(typeof(CSMsgResGroupBattleInfo), stPacket);
	}

	public void GetOrderRet(Packet stPacket)
	{
		ILog.Warn("Rec msg GetOrderRet");
		CSMsgResponseGetOrder pack = (CSMsgResponseGetOrder)PackUtil.Unpack(typeof(CSMsgResponseGetOrder), stPacket);
		
		if (0 == pack.m_ucResultID)
		{
			// A charge ID with no local ChargeInfo ends the handler without any message.
			if (!SystemData.m_DicChargeInfo.ContainsKey(pack.m_ucChargeID))
				return;

            SystemData.ChargeInfo chargeInfo = SystemData.m_DicChargeInfo[pack.m_ucChargeID];
            // The commodity bytes are decoded in full as UTF-8 and trimmed afterwards, so padding
            // in the buffer does not reach the SDK.
            string strText = Encoding.UTF8.GetString(pack.m_szCommodity);
			// The display name is looked up by the charge entry's type and ID; if the lookup
			// reports an error, no payment is started and the current recharge ID is left
			// unchanged.
			CData_RechargeText_Element values = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeInfo.m_ucType, chargeInfo.m_ucChargeID);

            strText = CTools.Instance().GetStrTextTrim(strText);
			ILog.Warn("GetOrderRet strText: " + strText);
			if (!values.GetError())
			{
				string rechargeName = values.m_RechargeName;

				// The current recharge ID is recorded before the SDK call, and even when SDK
				// payment is disabled.
				SystemData.m_nCurRechargeID = pack.m_ucChargeID;
                if (SdkConector.g_useAndroidAndIos)
                {
                    // The SDK receives the server's order ID and cash amount together with the
                    // local base value and display name.
                    SdkConector.SdkPay(pack.m_ullOrderID, strText, pack.m_iCash, chargeInfo.m_iBase, rechargeName);
                }
			}
		}
	}

	public void CardVerifyRet(Packet stPacket)
	{
		S2CMsgResCardVerify pack = (S2CMsgResCardVerify)PackUtil.Unpack(typeof(S2CMsgResCardVerify), stPacket);

		switch ((S2CMsgResCardVerify.RetType)pack.ucResult)
		{
			// An unknown result is treated like an error.
			case S2CMsgResCardVerify.RetType.eCR_Success:
				{
					Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowOkRet();
				} break;
			case S2CMsgResCardVerify.RetType.eCR_Error:
				{
					Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowErrorRet();
				} break;
			// Wait, already-used and invalid-code results show their own message IDs instead of
			// the panel's error view.
			case S2CMsgResCardVerify.RetType.eCR_NeedWait:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10095);
				} break;
			case S2CMsgResCardVerify.RetType.eCR_Have:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10096);
				} break;
			case S2CMsgResCardVerify.RetType.eCR_Invalid:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10097);
				} break;
			default:
				{
					Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowErrorRet();
				} break;
		}
	}

	public void ActivityRet(Packet stPacket)
	{
		S2CMsgActivity pack = (S2CMsgActivity)PackUtil.Unpack(typeof(S2CMsgActivity), stPacket);

		switch ((S2CMsgActivity.ActRes)pack.m_usResultID)
		{
			case S2CMsgActivity.ActRes.ar_success:
				{
					// Each activity type sets one bit in one of three flag arrays: forever uses 0
					// for first cash, 1+pos for VIP packs, 16+pos for growth fund and 25+pos for
					// cash count; everyday uses 0 and 1 for the two month cards, 2+pos, 8+pos and
					// 13+pos for daily cash, consumption and fatigue; weekly uses pos directly.
					switch ((S2CMsgActivity.ActType)pack.m_usType)
					{
						case S2CMsgActivity.ActType.AT_firstcash:
							{
								SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 0ul);
								// Once first-cash is claimed its window is closed and the recharge
								// button redrawn.
								CRechargeFirst.Instance().Close(null);
								UI_CityMainLogic.Instance().ShowRecharpeBtn();
							} break;
						case S2CMsgActivity.ActType.AT_cash:
							{
								TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
								if (frame != null && frame.Actived)
								{
									// The task list is re-sorted only at positions 25 and 50, and
									// only when the task frame is open.
									if (pack.m_usPos == 25 || pack.m_usPos == 50)
										frame.TaskSort();
								}
							} break;
						case S2CMsgActivity.ActType.AT_smc:
							{
								SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 0ul);
								TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
								if (frame != null)
								{
									// The two month-card types share one effect method; true is
									// passed for AT_smc and false for AT_bmc.
									frame.CompleteMonthCardEffect(true);
								}
							} break;
						case S2CMsgActivity.ActType.AT_bmc:
							{
								SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 1ul);
								TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
								if (frame != null)
								{
									frame.CompleteMonthCardEffect(false);
								}
							} break;
						case S2CMsgActivity.ActType.AT_vippack:
							{
								// For example a VIP pack at position 3 sets forever bit 4.
								SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(1 + pack.m_usPos));
								
								if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
								{
									Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPrivilegeByVIP();
								}
								if (Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).actived)
								{
									Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).ShowUI();
								}
							} break;
						case S2CMsgActivity.ActType.AT_foundation:
							{
								SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(16 + pack.m_usPos));
								if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
								{
									GrowFund.Instance().ShowPage(true);
									// The growth-fund slot index is the position minus one, and it
									// is stamped with the local clock at receipt.
									Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).SetRechargeTimeByIndex(pack.m_usPos - 1, CTools.Instance().GenerateTimeStamp_Int64(DateTime.Now));
									GrowFund.Instance().ShowGrowFundTextUI();
								}
							} break;
						case S2CMsgActivity.ActType.AT_cashcount:
							{
								// 这么写为了在买VIP礼包时逻辑，打开成长界面
								SystemGlobal.m_activity.m_ucForever = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(25 + pack.m_usPos));
								// ShowPage(false) is called without checking whether the grow fund
								// panel is active.
								GrowFund.Instance().ShowPage(false);
							} break;
						case S2CMsgActivity.ActType.AT_vipweek:
							{
								SystemGlobal.m_activity.m_ucEveryweek = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryweek, (ulong)(0 + pack.m_usPos));
								{
									if (Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).actived)
									{
										CBusActVIP.Instance().ShowVIPValue(pack.m_usPos);
										Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).RefHasBuyInfos(pack.m_usPos);
									}
								}
							} break;
						case S2CMsgActivity.ActType.AT_daycash:
							{
								SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)(2 + pack.m_usPos));
								{
									CBusActWell.Instance().ShowbusActDayWellInfos();
								}
							} break;
						case S2CMsgActivity.ActType.AT_dayconsume:
							{
								SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)(8 + pack.m_usPos));
								CBusActFestival.Instance().ShowBusActFestivalInfos();
								Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
								UI_CityMainLogic.Instance().ShowRecharpeBtn();
							} break;
						case S2CMsgActivity.ActType.AT_dayfatigue:
							{
								SystemGlobal.m_activity.m_ucEveryday = CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)(13 + pack.m_usPos));
								CBusActChallenge.Instance().ShowBusActChallengeInfos();
							} break;
					}

					// After any successful activity claim, including unlisted types, both reward
					// indicators are rechecked.
					UI_CityMainLogic.Instance().ShowCanGetReward();
					CBusAct.Instance().CheckGanGetReward();	
				} break;
			default:
				{
					// Failures map to a message ID offset by the result code, e.g. result 3 shows
					// 10062; the sum is computed as int and then cast to ushort.
					ushort lusMessageTip = (ushort)(10059 + pack.m_usResultID);

					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, lusMessageTip);

				} break;
		}
	}

	public void ReceiveTaskActivityAwardRet(Packet stPacket)
	{
		S2CMsgReceiveTaskActivityAward_Ret pack = (S2CMsgReceiveTaskActivityAward_Ret)PackUtil.Unpack(typeof(S2CMsgReceiveTaskActivityAward_Ret), stPacket);

		// The sound plays first, then bit m_ucAwardID of the award flag byte is set before the
		// award panel and daily box UI read it.
		MusicPlayer.StartPlayMusic("Sounds/UI/openbox", false, 1, true);
		SystemGlobal.m_activity.m_ucTaskActivityAwardFlag = CTools.Instance().SetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, pack.m_ucAwardID);
		Mgr.UI.GetPanel<TaskDailyAward>(FrameID.FRAME_TASKDAILYAWARD).ShowUI(pack.m_ucAwardID);
		Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).RefreshDailyBoxUI();

		UI_CityMainLogic.Instance().ShowCanGetReward();
		// The task frame's reward indicator is only updated if the frame exists; the city
		// indicator above is always updated.
		TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
		if (frame != null)
		{
			frame.ShowCanGetReward();
		}
	}

	public void SuitUp(Packet stPacket)
	{
		S2CMsgCallFashion_Ret pack = (S2CMsgCallFashion_Ret)PackUtil.Unpack(typeof(S2CMsgCallFashion_Ret), stPacket);

		Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).SuitUpBack(pack);
	}

	public void ChangeSuit(Packet stPacket)
	{
		S2CMsgChangeFashion_Ret pack = (S2CMsgChangeFashion_Ret)PackUtil.Unpack(typeof(S2CMsgChangeFashion_Ret), stPacket);

		Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).ChangeSuitBack(pack);

	}

	public void CharmUp(Packet stPacket)
	{
		CSMsgResponseRandAttr pack = (CSMsgResponseRandAttr)PackUtil.Unpack(typeof(CSMsgResponseRandAttr), stPacket);
		// The loop covers only indexes present in both arrays; the packet itself is not read.
		for (int i = 0; i < SystemData.m_stFashion.m_vecRandAttr.Length && i < SystemData.m_stFashion.m_vecLastRandAttr.Length; ++i)
		{
			// Pending changes are clamped so that applying them can never take an attribute below
			// zero, e.g. attribute 5 with pending -8 gives a sum of -3, so pending becomes -5.
			if (SystemData.m_stFashion.m_vecRandAttr[i] + SystemData.m_stFashion.m_vecLastRandAttr[i] < 0)
			{
				SystemData.m_stFashion.m_vecLastRandAttr[i] = (short)(0 - SystemData.m_stFashion.m_vecRandAttr[i]);
			}
		}


		Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).RefRandAttrUI();

	}

	public void CharmRandAttr(Packet stPacket)
	{
		CSMsgResponseUseRandAttr pack = (CSMsgResponseUseRandAttr)PackUtil.Unpack(typeof(CSMsgResponseUseRandAttr), stPacket);
		if (0 == pack.m_ucResult)
		{
			// On result 0, each pending change is added into its attribute and cleared, e.g. 5
			// plus -5 gives 0; CharmUp's clamp keeps these sums non-negative before the ushort
			// cast.
			for (int i = 0; i < SystemData.m_stFashion.m_vecRandAttr.Length && i < SystemData.m_stFashion.m_vecLastRandAttr.Length; ++i)
			{
				SystemData.m_stFashion.m_vecRandAttr[i] = (ushort)(SystemData.m_stFashion.m_vecRandAttr[i] + SystemData.m_stFashion.m_vecLastRandAttr[i]);
				SystemData.m_stFashion.m_vecLastRandAttr[i] = 0;
			}
		}
		// The panel is redrawn whatever the result, so a rejected apply still shows the pending
		// values.
		Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).RefRandAttrUI();
	}
}
