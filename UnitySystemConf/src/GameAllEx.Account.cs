/*
 * Handles server responses for purchases, pet changes, chest rewards, turn cards and account
 * binding. Each handler unpacks a Packet into its message type, then updates global state in
 * SystemGlobal, SystemData or SdkConector and refreshes UI panels. Account verification runs as a
 * coroutine. It builds an HTTP URL from a parameter-config format string, waits for the reply,
 * stores the returned token, and then either starts login or sends a bind request. Account
 * identifiers and tokens persist locally under keys derived from the account type. Guest accounts
 * prefer a text file in the persistent path and fall back to PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ResMgr;
using Game;
using LitJson;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;

using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Only a zero return code has an effect. It increments the purchase count, where the byte cast
    /// wraps 255 back to 0, and clears the panel's cooldown. It also back-dates the last PVP time
    /// by 600 seconds, so with server time 10000 the stored time becomes 9400.
    /// </summary>
    private void BuyPVPCDPet(Packet stPacket)
    {
        CSMsgResponseBuyPvpCD stGroupBattleInfo1 = (CSMsgResponseBuyPvpCD)PackUtil.Unpack(typeof(CSMsgResponseBuyPvpCD), stPacket);
        if (stGroupBattleInfo1.m_ucRet == 0)
        {
            SystemGlobal.m_activity.m_ucBuyPvpCDCount = (byte)((int)SystemGlobal.m_activity.m_ucBuyPvpCDCount + 1);
            Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).ClearPVPCD();
            SystemData.m_uiLastPVPTime = CTools.Instance().GetSeverTime() - 600u;
        }
    }

    private void ChangeSummon(Packet stPacket)
    {
        UnityEngine.Debug.Log("圣徒设置成功");
        S2CMsgNotifyPetInfo stGroupBattleInfo1 = (S2CMsgNotifyPetInfo)PackUtil.Unpack(typeof(S2CMsgNotifyPetInfo), stPacket);
        // The current pet ID must be set first, because the level lookup below indexes
        // m_SummonInfo by GetCurPetID.
        StaticMethod.SetCurPetID(stGroupBattleInfo1.m_ucPetID);
        SystemData.m_ucPetLv = LeadSummon.Instance().m_SummonInfo[StaticMethod.GetCurPetID()].m_ucPetLevel;
        SelHeroFrame stGroupBattleInfo2 = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        if (stGroupBattleInfo2.Actived)
        {
            stGroupBattleInfo2.ChangeSummonRe();
        }
    }

    private void TurnCardRet(Packet stPacket)
    {
        S2CMsgResTurnCard stGroupBattleInfo1 = (S2CMsgResTurnCard)PackUtil.Unpack(typeof(S2CMsgResTurnCard), stPacket);
        switch ((S2CMsgResTurnCard.RetType)stGroupBattleInfo1.ucResult)
        {
            case S2CMsgResTurnCard.RetType.Rt_Sucess:
                break;
            case S2CMsgResTurnCard.RetType.RT_Failed:
                break;
            default:
                break;
        }
    }

    private void RecvNotifyChestItem(Packet stPacket)
    {
        CCSMsgNotifyChestItem stGroupBattleInfo1 = (CCSMsgNotifyChestItem)PackUtil.Unpack(typeof(CCSMsgNotifyChestItem), stPacket);
        bool IsNewHero = false;
        // Rewards are processed only while the box panel is active. Otherwise the packet is
        // unpacked and nothing else happens.
        if (Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).actived)
        {
            Dictionary<int, int> dwMap = new Dictionary<int, int>();
            for (int dwIndex = 0; dwIndex < stGroupBattleInfo1.m_vecItem.Count; dwIndex++)
            {
                // Totals counts per item ID. For example, entries (5, 2) and (5, 3) yield dwMap[5]
                // = 5. Type 7 items are totalled here too.
                if (!dwMap.ContainsKey((int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemID))
                {
                    dwMap.Add((int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemID, (int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemNum);
                }
                else
                {
                    dwMap[(int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemID] += (int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemNum;
                }
                CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID((int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemID);
                // Type 7 items are used at once with occupation 0 instead of going to the bag. The
                // hero ID is the item ID minus 1000, so item 1012 maps to hero 12.
                if (itemElement.m_Type == 7)
                {
                    int OccuID = 0;
                    int ItemID = (int)stGroupBattleInfo1.m_vecItem[dwIndex].uiItemID;
                    SendUseHero(ItemID, OccuID);
                    IsNewHero = true;
                    int HeroID = ItemID - 1000;
                    // The get-hero frame opens only for a hero already in m_heroInfos, with
                    // m_bIsNewHero false and a valid config. IsNewHero is still true for the whole
                    // batch.
                    if (SystemData.m_heroInfos.ContainsKey(HeroID))
                    {
                        CData_Hero_Element HeroCfg = CData_Hero.GetInstance().GetValue_ByID(HeroID);
                        if (!HeroCfg.GetError())
                        {
                            HeroGetInfo HeroInfoStruct = new HeroGetInfo();
                            HeroInfoStruct.m_nHeroID = HeroID;
                            HeroInfoStruct.m_bIsNewHero = false;
                            Mgr.UI.Active(FrameID.FRAME_GETHERO, HeroInfoStruct, true, eUIPrioType.Prio_Default);
                            Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).BlackScreen(true);
                        }
                    }
                }
                else
                {
                    BagMgr.GetInstance().AddItem(stGroupBattleInfo1.m_vecItem[dwIndex], true);
                }
            }
            Mgr.UI.GetPanel<CAnduyaBox>(FrameID.FRAME_ANDUYABOX).AddAnduyareward(dwMap, IsNewHero);
        }
    }

    private void NotifyTurnCard(Packet stPacket)
    {
        S2CMsgNotifyTurnCard stGroupBattleInfo1 = (S2CMsgNotifyTurnCard)PackUtil.Unpack(typeof(S2CMsgNotifyTurnCard), stPacket);
        // Only the arrival time matters here; the packet's contents are not read.
        SystemData.m_uiTurnCardCDServerTime = CTools.Instance().GetSeverTime();
    }

    public void ReceiveMsgBindAccount(Packet stPacket)
    {
        CSMsgResponseBindAccount msgRes = PackUtil.Unpack(typeof(CSMsgResponseBindAccount), stPacket) as CSMsgResponseBindAccount;
        // On success, the pending bind uid and token become the active account, are saved under
        // the third-party account type, and the user info is pushed to the SDK.
        if (msgRes.m_usResult == 0)
        {
            SdkConector.g_AccountType = eAccountType.eAccount_3rdPlat;
            SdkConector.g_strGameUid = SdkConector.g_strReqBindGameUid;
            SdkConector.g_strToken = SdkConector.g_strReqBindToken;
            saveLocalAccount(SdkConector.g_strGameUid, eAccountType.eAccount_3rdPlat);
            saveLocalToken(SdkConector.g_strToken, eAccountType.eAccount_3rdPlat);
            PlayerHead frmPlayerHead = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
            if (frmPlayerHead != null)
            {
                frmPlayerHead.freshBindBtnState();
            }
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 1005, null);
            sdkSetUserInfo();
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, msgRes.m_usResult, null);
        }
        // Cleared on both success and failure.
        SdkConector.g_IsBindAccount = false;
    }
    private void ReceiveMsgVerifyReceiptResult(Packet stPacket)
    {
        ReceiptVerify.OnNetMsgAckVerifyReceipt(stPacket.GetByte());
    }

    private void ExitGame()
    {
        CSystemTip.Instance.ResetView();
        string txt = DataHelper.LanguageFormat("ExitSupport", string.Empty);
        // Selecting confirm calls OnExitGame, which quits the application.
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, txt, OnExitGame, null);
        data.strCmd = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true, eUIPrioType.Prio_Default);
    }

    private void OnExitGame(object obj)
    {
        Application.Quit();
    }

    public void LoginEX()
    {
        // Verify type 1 is login; type 2, used by ReqBindAccount, is binding.
        StartCoroutine(VerifyAccountInfo(1));
    }
    public void ReqBindAccount()
    {
        StartCoroutine(VerifyAccountInfo(2));
    }

    IEnumerator VerifyAccountInfo(int nVerifyType)
    {
        string PostUrl = string.Empty;
        eAccountType eAccType = SdkConector.g_AccountType;
        // Binding always verifies through the third-party server, whatever the current account
        // type.
        if (nVerifyType == 2)
        {
            eAccType = eAccountType.eAccount_3rdPlat;
        }
        // Account types not listed leave PostUrl empty, which takes the no-verification path
        // below.
        switch (eAccType)
        {
            case eAccountType.eAccount_3rdPlat:
                {
                    CData_ParameterConfig_Element pCE = CData_ParameterConfig.GetInstance().GetValue_ByIndex("FBLoginServerAdd");
                    // A missing config entry ends the coroutine with only a warning. No login or
                    // bind request follows.
                    if (pCE.GetError())
                    {
                        ILog.Warn("FBLoginServerAdd does not exist!");
                        yield break;
                    }
                    if (nVerifyType == 2)
                    {
                        PostUrl = string.Format(pCE.m_Value, SdkConector.g_strReqBindToken, SdkConector.g_channelID);
                    }
                    else
                    {
                        PostUrl = string.Format(pCE.m_Value, SdkConector.g_strOgrToken, SdkConector.g_channelID);
                    }
                }
                break;
            case eAccountType.eAccount_Guest:
            case eAccountType.eAccount_Test:
                {
                    CData_ParameterConfig_Element pCE = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GuestLoginServerAdd");
                    if (pCE.GetError())
                    {
                        ILog.Warn("GuestLoginServerAdd does not exist!");
                        yield break;
                    }
                    if (nVerifyType == 2)
                    {
                        PostUrl = string.Format(pCE.m_Value, SdkConector.g_strReqBindGameUid, SdkConector.g_channelID);
                    }
                    else
                    {
                        PostUrl = string.Format(pCE.m_Value, SdkConector.g_strGameUid, SdkConector.g_channelID);
                    }
                }
                ILog.Debug("verify " + PostUrl);
                break;
        }

        // An empty URL skips HTTP verification. Binding sends the bind request directly when a
        // bind uid exists, and login starts at once.
        if (string.IsNullOrEmpty(PostUrl))
        {
            if (nVerifyType == 2)
            {
                if (!string.IsNullOrEmpty(SdkConector.g_strReqBindGameUid))
                {
                    PlayerHead frmPlayerHead = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
                    if (frmPlayerHead != null)
                    {
                        frmPlayerHead.SendRequestBindAccount(SdkConector.g_strReqBindGameUid);
                    }
                }
            }
            else
            {
                Instance.StartLogin();
            }
            yield break;
        }

        ILog.Debug("acct verify request");

        // The wait overlay stays up for the whole request and is removed afterwards, whether the
        // request succeeded or failed.
        Mgr.UI.Active(FrameID.UI_OprateWait, null, true, eUIPrioType.Prio_Default);

        WWW getData = new WWW(PostUrl);
        yield return getData;

        CTools.LoginModel stLoginModel = null;
        // Only an error-free response is parsed; on an HTTP error stLoginModel stays null and the
        // failure branch runs.
        if (string.IsNullOrEmpty(getData.error))
        {
            stLoginModel = CTools.Instance().GetLoginInfo(getData.text);
        }
        else if (getData.error != null)
        {
            ILog.Warn("acct http verify error:" + getData.error);
        }

        getData.Dispose();

        Mgr.UI.DeActive(FrameID.UI_OprateWait);

        // Success needs code 0 and a non-empty msg, which holds the new token. Code 0 with an
        // empty msg does nothing further: no login and no tip.
        if (stLoginModel != null && stLoginModel.code == 0)
        {
            if (!string.IsNullOrEmpty(stLoginModel.msg))
            {
                if (nVerifyType == 2)
                {
                    SdkConector.g_strReqBindToken = stLoginModel.msg;
                    PlayerHead frmPlayerHead = Mgr.UI.GetFrame(FrameID.FRFRAME_PlAYERHEAD) as PlayerHead;
                    if (frmPlayerHead != null)
                    {
                        frmPlayerHead.SendRequestBindAccount(SdkConector.g_strReqBindGameUid);
                    }
                }
                else
                {
                    SdkConector.g_strToken = stLoginModel.msg;
                    Instance.StartLogin();
                }
            }
        }
        else
        {
            // The 999 default is never shown. The tip appears only when a response was parsed; a
            // failed request only logs a warning.
            int code = 999;

            if (stLoginModel != null)
            {
                code = stLoginModel.code;
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13022, new object[] { code });
            }
            ILog.Warn("acct http verify failed!");
        }
        yield return null;
    }

    private string localAccountKey(eAccountType eAccType)
    {
        // Each account type gets its own key, and the token key inserts "_token" between the ID
        // and the type name, so account and token entries never collide.
        return JsonHashIDs.AccoundID + eAccType.ToString();
    }

    private string localAccountTokenKey(eAccountType eAccType)
    {
        return JsonHashIDs.AccoundID + "_token" + eAccType.ToString();
    }

    /// <summary>
    /// Guest accounts are read first from the first line of &lt;persistent
    /// path&gt;/&lt;key&gt;.txt. A missing path, missing file, empty line or exception falls
    /// through to PlayerPrefs. Returns an empty string when neither store has a value.
    /// </summary>
    public string getLocalCatchAccount(eAccountType eAccType)
    {
        string strKey = localAccountKey(eAccType);

        if (eAccType == eAccountType.eAccount_Guest)
        {
            if (!string.IsNullOrEmpty(SdkConector.g_strLocalPerssistPath))
            {
                try
                {
                    string strLocalPath = SdkConector.g_strLocalPerssistPath + "/" + strKey + ".txt";

                    if (System.IO.File.Exists(strLocalPath))
                    {
                        ILog.Warn("acct local catch file exist " + strLocalPath);

                        FileStream file = new FileStream(strLocalPath, FileMode.Open, FileAccess.Read, FileShare.None);

                        StreamReader sr = new StreamReader(file);
                        string strFileAcc = sr.ReadLine();
                        sr.Close();
                        sr.Dispose();

                        if (!string.IsNullOrEmpty(strFileAcc))
                        {
                            ILog.Warn("acct read catch acc " + strFileAcc);
                            return strFileAcc;
                        }
                    }
                    else
                    {
                        ILog.Warn("acct catch path not exist " + strLocalPath);
                    }
                }
                catch (System.Exception e)
                {
                    ILog.Warn(e.Message);
                }
            }
            else
            {
                ILog.Warn("acct SdkConector.g_strLocalPerssistPath is null");
            }
        }

        if (PlayerPrefs.HasKey(strKey))
        {
            return PlayerPrefs.GetString(strKey);
        }
        return string.Empty;
    }

    public string getLocalCatchToken(eAccountType eAccType)
    {
        string strKey = localAccountTokenKey(eAccType);
        if (PlayerPrefs.HasKey(strKey))
        {
            return PlayerPrefs.GetString(strKey);
        }
        return string.Empty;
    }

    public void saveLocalAccount(string strAccount, eAccountType eAccType)
    {
        string strKey = localAccountKey(eAccType);


        // A guest account written to the file returns early and is not also written to
        // PlayerPrefs. Only a missing path or an exception leads to the PlayerPrefs write below.
        if (eAccType == eAccountType.eAccount_Guest)
        {
            ILog.Debug("acct try save local guest account to " + SdkConector.g_strLocalPerssistPath);

            if (!string.IsNullOrEmpty(SdkConector.g_strLocalPerssistPath))
            {
                try
                {
                    string strLocalPath = SdkConector.g_strLocalPerssistPath + "/" + strKey + ".txt";
                    StreamWriter sw = new StreamWriter(strLocalPath);
                    sw.WriteLine(strAccount);
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                    return;
                }
                catch (System.Exception e)
                {
                    ILog.Debug("acct try save local guest Exception " + e.Message);
                    ILog.Warn(e.Message);
                }
            }
        }

        PlayerPrefs.SetString(strKey, strAccount);
    }

    public void saveLocalToken(string strToken, eAccountType eAccType)
    {
        string strKey = localAccountTokenKey(eAccType);

        // Tokens are kept only in PlayerPrefs, for every account type.
        PlayerPrefs.SetString(strKey, strToken);
    }

    /// <summary>
    /// Removes only the PlayerPrefs entry under the account key; the token entry and any guest file
    /// are left as they are.
    /// </summary>
    public void clearLocalCatchAccount(eAccountType eAccType)
    {
        string strKey = localAccountKey(eAccType);
        if (PlayerPrefs.HasKey(strKey))
        {
            PlayerPrefs.DeleteKey(strKey);
        }
    }

    /// <summary>
    /// Sends each request in turn without waiting for replies, so their responses arrive through
    /// their own handlers in whatever order the server returns them.
    /// </summary>
    void requstAccountInfo()
    {
        Mgr.RPC.Remote.activity();

        SendGetPvpInfoMsg();
        SendGetGroupBattleInfoMsg();
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForUnionMoney();
        SendBarInfoMsg();
        SendRequestHunterInfo();
        SendUnionInfoMsg();
        SendGetEquipMoney();
        SendGetWorldRand();
        SendOpenFunctionInfo();
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).SendGetNomanlandInfoMsg();
        SendGetRankMatchNum(); //发送查询排位赛次数
        SendGetShareFlag();
        CPVPEnter.Instance().SendGetPVPMsg(1, 0u);

        Mgr.RPC.Remote.reqHeroList();
    }
}
