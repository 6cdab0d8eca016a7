/*
 * Bridges the game and a native Android activity through string messages in both directions.
 * Outgoing calls go through public static wrappers to the Ls* methods, which post a runnable to
 * the activity's UI thread that calls a Java method by name, usually with the arguments packed
 * into one '+'-joined string. Incoming results arrive at private one-string methods, which Unity
 * can invoke by name on this GameObject. They split the text on ':', write the static account
 * fields shared by the whole class, and then drive the logout, login and bind flows. Ten progress
 * flags are saved per account in PlayerPrefs, and the methods after the Android region return
 * fixed values.
 */
using	System.Text;
using UnityEngine;

public class SdkConector : MonoBehaviour
{
	/// <summary>
	/// SdkSetEvent maps each of these values to one or two native event calls; FB_LV50 has its own
	/// case.
	/// </summary>
	public enum SDKEvent{
		VALIDE_USER = 1,
		SENIOR_USER = 2,
		CREATE_ROLE = 3,
		FB_LV5 = 4,
		FB_LV30 = 5,
		FB_LV50 = 6,
	}

    /// <summary>
    /// Holds the full raw text of the most recent LoginResultSuccess message, whether or not it had
    /// enough fields.
    /// </summary>
    public static string g_strMsg = null;
    public static string g_strGameUid = null;
    public static string g_strReqBindGameUid = null;
    public static string g_strChannel = string.Empty;
    /// <summary>
    /// Starts as the test account type and switches to the third-party type only on a non-bind
    /// login that carries at least four fields.
    /// </summary>
    public static eAccountType g_AccountType = eAccountType.eAccount_Test;

	/// <summary>
	/// Stays -1 until a login message with at least four fields parses its fourth field, and
	/// LogoutSuccess sets it back to -1.
	/// </summary>
	public static int g_nSDKType = -1;
    /// <summary>
    /// Not assigned in this class, so SdkPay sends "-1" while it keeps its initial value.
    /// </summary>
    public static int g_channelID = -1;
	public static string g_strToken = string.Empty;
    /// <summary>
    /// Keeps a copy of the token taken at the same moment g_strToken is set by a normal login.
    /// </summary>
    public static string g_strOgrToken = string.Empty;
	/// <summary>
	/// SendUserInfo stores the zone and role ids here as decimal text, for example zone 12 becomes
	/// "12".
	/// </summary>
	public static string g_ServerID = string.Empty;
	
	public static string g_RoleID = string.Empty;

    public static bool ArcSDKShowGuest = false;
    /// <summary>
    /// Ten progress flags kept as strings ("0" by default). SetAdustState and GetAdustState address
    /// them by index 1 to 10 in declaration order, and they are saved together in that same order.
    /// </summary>
    public static string g_adjustCharacterCreate = "0";
    public static string g_adjustFirstFight = "0";
    public static string g_adjustLvevl10 = "0";
    public static string g_adjustSecondFight = "0";
    public static string g_adjustGetFirstHero = "0";
    public static string g_adjustTwoHeroFight = "0";
    public static string g_adjustLvevl40 = "0";
    public static string g_adjustLvevl20 = "0";
    public static string g_adjustTutorialFinish = "0";
	public static string g_adjustLvevl30 = "0";

    public static bool g_useAndroidAndIos = true;
    public static string g_UUID = string.Empty;
    /// <summary>
    /// Set before a login result arrives to send that result to the bind fields instead of the main
    /// account. LoginResultSuccess clears it after it is used.
    /// </summary>
    public static bool g_IsBindAccount = false;
    public static string g_strReqBindToken = string.Empty;
    public static string g_obbPath = string.Empty;

    public static string g_strLocalPerssistPath = string.Empty;


    public static string adjustToken1 = "ADJUST_EVENT_TOKEN_1";
    public static string adjustToken2 = "ADJUST_EVENT_TOKEN_2";
    public static string adjustToken3 = "ADJUST_EVENT_TOKEN_3";
    public static string adjustToken4 = "ADJUST_EVENT_TOKEN_4";
    public static string adjustToken5 = "ADJUST_EVENT_TOKEN_5";
    public static string adjustToken6 = "ADJUST_EVENT_TOKEN_6";
    public static string adjustToken7 = "ADJUST_EVENT_TOKEN_7";
    public static string adjustToken8 = "ADJUST_EVENT_TOKEN_8";
    public static string adjustToken9 = "ADJUST_EVENT_TOKEN_9";
    public static string adjustToken10 = "ADJUST_EVENT_TOKEN_10";

    /// <summary>
    /// Realtime, in seconds since startup, of the last memory warning that actually freed memory.
    /// Starts at 0.
    /// </summary>
    private float m_fTimeOfLastMemoryWarning = 0.0f;


    void Start()
    {
        // Registers this GameObject's name as the message receiver, then asks for the channel and
        // the local persistent directory. The last two only post runnables, so their results
        // arrive later.
        SetUnityReceiver(transform.name);
		SetChannelName();
        SdkLocalPerssistDir();
    }

    void SetLocalPerssistDir(string msg)
    {
        // Overwrites the stored path with whatever text arrives, including an empty string.
        g_strLocalPerssistPath = msg;
        ILog.Warn("SDK SetObbDir g_strLocalPerssistPath: " + g_strLocalPerssistPath);
    }



    void PaySuccess(string msg)
	{
		string pkName  = string.Empty;
        string productId = string.Empty;
		string iDeviceType = string.Empty;
		string strUse = string.Empty;
		string strOrderId = string.Empty;
        char[] separator = new char[] { ':' };
		string[] strSplit = null;
        // Expects at least five ':'-separated fields: package, product id, device type, extra
        // data, order id. Fewer fields throw IndexOutOfRangeException, and fields after the fifth
        // are ignored.
        strSplit = msg.Split(separator);
		
		pkName  = strSplit[0];
		productId = strSplit[1];
		iDeviceType = strSplit[2];
		strUse = strSplit[3];
		strOrderId = strSplit[4];

        ILog.Warn("SDK PaySuccess pkName: " + pkName + " deviceType: " + iDeviceType + " productId: " + productId + "ext: " + strUse);		
		// The order id goes to pushReceiptInfo before the extra data, which is the reverse of
		// their order in the message.
		ReceiptVerify.pushReceiptInfo(pkName,productId,strOrderId,strUse);
    }

    void LoginResultSuccess(string msg)
    {  
        ILog.Warn("LoginResultSuccess");

		// Clears the bind fields first, and the uid too outside bind mode, so a message with fewer
		// than four fields leaves them empty instead of holding the previous account.
		if (!g_IsBindAccount)
			g_strGameUid = string.Empty;
        g_strReqBindGameUid = string.Empty;
        g_strReqBindToken = string.Empty;

        char[] separator = new char[] { ':' };
        string[] strSplit = null;
        strSplit = msg.Split(separator);

        string strAccount = string.Empty;
        // A message with fewer than four fields sets no account data, but the flow below still
        // runs with the fields cleared above.
        if (strSplit.Length >= 4)
        {
            strAccount = strSplit[0];

            // In bind mode only the bind uid and bind token are filled, so the current account's
            // uid, token and type stay untouched for ReqBindAccount.
            if (g_IsBindAccount)
            {
                g_strReqBindGameUid = strAccount;
                g_strReqBindToken = strSplit[1];
            }
            else
            {
                g_strGameUid = strAccount;
                g_strToken = strSplit[1];
                g_strOgrToken = g_strToken;
                g_AccountType = eAccountType.eAccount_3rdPlat;
            }
            // The third field is skipped. The fourth must be an integer string, otherwise
            // Convert.ToInt32 throws and the rest of the method does not run.
            g_nSDKType = System.Convert.ToInt32(strSplit[3]);
        }

        ILog.Warn("SDK strAccount: " + strAccount + " g_userType: " + g_AccountType + " g_nSDKType: " + g_nSDKType+"g_channelID: "+g_channelID);

        g_strMsg = msg;

        // The bind flag is cleared before ReqBindAccount, so a later login message takes the
        // normal path.
        if (g_IsBindAccount)
        {
            g_IsBindAccount = false;
            GameAllEx.Instance.ReqBindAccount();
            return;
        }

        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        // A missing or inactive login frame means the player is already in game. The server gets a
        // logout request (call 1003) and the game returns to the login scene instead of continuing
        // the login.
        if (null == login || (null != login && !login.Actived))
        {
            C2SMsgReqLogout reqLogout = new C2SMsgReqLogout();
            object[] objs = new object[] { reqLogout };
            AppInvoker.CallServer(1003, objs);


            // Resets the main-city scene type before leaving, so the loading screen does not treat
            // the next load as a main-city load.
            if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity)
            {
                UISceneLoading.Instance.m_SceneType = SceneType.none;
            }

            GameAllEx.Instance.GotoLoginScene();
            return;
        }



        // Only reached when the login frame is open and active, so the login continues from that
        // screen.
        GameAllEx.Instance.LoginEX();
    }



    void setDeviceUUID(string msg)
    {
        ILog.Warn("SDK setDeviceUUID: " + msg);
        // Removes every hyphen, for example "ab-12-cd" becomes "ab12cd". A missing or empty id is
        // handled by getDeviceUUID.
        g_UUID = msg.Replace("-", string.Empty);
    }

    public static string getDeviceUUID()
    {
        // With no id from the device, builds one from 32 random numbers and caches it, so later
        // calls return the same value for the rest of the session.
        if (string.IsNullOrEmpty(g_UUID) || g_UUID.Length < 1)
        {
            System.Random ran = new System.Random();
            StringBuilder sb = new StringBuilder(32);
            // Next(255) gives 0 to 254, written as one to three digits, so the id is 32 to 96
            // characters long. For example, 7, 254, 30, ... gives "725430...".
            for (byte i = 0; i != 32; ++i) sb.Append(ran.Next(255));
            g_UUID = sb.ToString();
        }

        return g_UUID;
    }

    void setChannel(string msg)
    {
        ILog.Warn("SDK setChannel: " + msg);
        g_strChannel = msg;
    }


    void CloseApp()
    {
        Application.Quit();
    }



    /// <summary>
    /// Clears city data first, then notifies the server, marks the game as not in game, and finally
    /// switches to the login scene.
    /// </summary>
    void ForcedLogout()
    {
        // FindGameObjectWithTag returns null when no object has this tag, and then no city data is
        // cleared. The null check also covers a tagged object that has no UIMainCity
        // component.
        GameObject mainCityObj = GameObject.FindGameObjectWithTag("MainCityLogic");
        UIMainCity mainCity = mainCityObj != null ? mainCityObj.GetComponent<UIMainCity>() : null;
        if (mainCity != null)
            mainCity.ClearData();

        C2SMsgReqLogout reqLogout = new C2SMsgReqLogout();
        object[] objs = new object[] { reqLogout };
        AppInvoker.CallServer(1003, objs);

        // The state is set before the scene change, so code running during the switch already sees
        // NotInGame.
        UnitySystemConf.SystemData.m_curGameState = GameState.NotInGame;
        GameAllEx.Instance.GotoLoginScene();
    }

	void ShareToSNS()
    {
      	// Always sends share type 1 and ignores any content.
      	GameAllEx.Instance.SendShareMsg(1);
    }


    public static bool getShowGuestState()
    {
        return ArcSDKShowGuest;
    }

    void setShowGuestStete(string state)
    {
        if (state.Equals("1"))
        {
            ArcSDKShowGuest = false;
        }
        else
        {
            ArcSDKShowGuest = false;
        }
    }


    void LoginResultChangeOk(string uin)
    {

    }

    void LoginResultFail()
    {

    }


    /// <summary>
    /// The SDK type is reset even when the login screen is already active and nothing else happens.
    /// </summary>
    void LogoutSuccess()
    {
        g_nSDKType = -1;

        // Same exit path as LoginResultSuccess when the player is in game: server logout, scene
        // type reset, login scene.
        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        if (null == login || (null != login && !login.Actived))
        {
            C2SMsgReqLogout reqLogout = new C2SMsgReqLogout();
            object[] objs = new object[] { reqLogout };
            AppInvoker.CallServer(1003, objs);


            if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity)
            {
                UISceneLoading.Instance.m_SceneType = SceneType.none;
            }
            GameAllEx.Instance.GotoLoginScene();
        }
    }


    /// <summary>
    /// The message text is ignored. Unlike LogoutSuccess, this leaves g_nSDKType and the scene type
    /// unchanged.
    /// </summary>
    void ChangeSubNOSucceedNotification(string msg)
    {
        LoginServer login = Mgr.UI.GetFrame(FrameID.FRAME_LOGINSERVER) as LoginServer;
        // Like LogoutSuccess, a missing login frame is treated as still being in game.
        if (null == login || !login.Actived)
        {
            C2SMsgReqLogout reqLogout = new C2SMsgReqLogout();
            object[] objs = new object[] { reqLogout };
            AppInvoker.CallServer(1003, objs);

            GameAllEx.Instance.GotoLoginScene();
        }
    }

    void PauseExit()
    {

    }

    void PayResultUserCancel(string result)
    {

    }

    void PayResultNetworkFail(string result)
    {

    }

    void PayResultServerReturnError(string result)
    {

    }

    void PayResultOrderSerialSubmitted(string result)
    {


    }

    void PayResultOtherError(string result)
    {

    }

    void PayResultSuccess(string result)
    {

    }

    void SessionInvalid(string result)
    {
    }


    void ShowLog(string tmsg)
    {
        ILog.Warn("-------------------SDKShowLog:" + tmsg);
    }

    void MemoryWarning()
    {        
        float timeNow = Time.realtimeSinceStartup;
        // Throttles cleanup to once per 15 seconds. Warnings at 20 s, 30 s and 36 s clean at 20
        // (20 - 0 > 15), skip at 30 (gap 10) and clean at 36 (gap 16).
        if (timeNow - m_fTimeOfLastMemoryWarning > 15.0f)
        {
            m_fTimeOfLastMemoryWarning = timeNow;
        
            // UnloadUnusedAssets starts an asynchronous unload, and GC.Collect then runs a full
            // managed collection on this thread.
            Resources.UnloadUnusedAssets();  
			System.GC.Collect();
        }
    }


	public static int GetDevicePlatform()
    {
        // CurDevicePlatform is a constant, so this always returns 2.
        return CurDevicePlatform();
    }


    public static void SaveAdjustStatePrefs()
    {
        // The key ends with the current game uid, so each account has its own record. With an
        // empty uid, every account shares the bare prefix key.
        string saveKey = JsonHashIDs.ArcSdkAdjustKey;
        saveKey += g_strGameUid;
        // Joins the ten flags with '+' in index order, for example "1+0+0+0+0+0+0+0+0+0". A flag
        // that contains '+' would shift every later field on load.
        string saveInfo = g_adjustCharacterCreate + "+" + g_adjustFirstFight + "+" + g_adjustLvevl10 + "+" + g_adjustSecondFight + "+" + g_adjustGetFirstHero + "+" + g_adjustTwoHeroFight + "+" + g_adjustLvevl40 + "+" + g_adjustLvevl20 + "+" + g_adjustTutorialFinish + "+" + g_adjustLvevl30;
        PlayerPrefs.SetString(saveKey, saveInfo);
    }

    public static void LoadAdjustStatePrefs()
    {
        string saveKey = JsonHashIDs.ArcSdkAdjustKey;
        saveKey += g_strGameUid;
        string saveInfo = string.Empty;
        // With no saved record the string stays empty and splits into one element, so the length
        // check below leaves all flags as they are.
        if (PlayerPrefs.HasKey(saveKey))
        {
            saveInfo = PlayerPrefs.GetString(saveKey);
        }
        char[] separator = new char[] { '+' };
        string[] strSplit = saveInfo.Split(separator);
        // Fields after the tenth are ignored. With fewer than ten fields nothing is overwritten.
        if (strSplit.Length >= 10)
        {
            g_adjustCharacterCreate = strSplit[0];
            g_adjustFirstFight = strSplit[1];
            g_adjustLvevl10 = strSplit[2];
            g_adjustSecondFight = strSplit[3];
            g_adjustGetFirstHero = strSplit[4];
            g_adjustTwoHeroFight = strSplit[5];
            g_adjustLvevl40 = strSplit[6];
            g_adjustLvevl20 = strSplit[7];
            g_adjustTutorialFinish = strSplit[8];
            g_adjustLvevl30 = strSplit[9];
        }
    }

    /// <summary>
    /// An index outside 1 to 10 changes nothing, but the save below still runs and rewrites the
    /// record.
    /// </summary>
    public static void SetAdustState(int index, string state)
    {
        switch (index)
        {
            case 1:
                {
                    g_adjustCharacterCreate = state;
                    break;
                }
            case 2:
                {
                    g_adjustFirstFight = state;
                    break;
                }
            case 3:
                {
                    g_adjustLvevl10 = state;
                    break;
                }
            case 4:
                {
                    g_adjustSecondFight = state;
                    break;
                }
            case 5:
                {
                    g_adjustGetFirstHero = state;
                    break;
                }
            case 6:
                {
                    g_adjustTwoHeroFight = state;
                    break;
                }
            case 7:
                {
                    g_adjustLvevl40 = state;
                    break;
                }
            case 8:
                {
                    g_adjustLvevl20 = state;
                    break;
                }
            case 9:
                {
                    g_adjustTutorialFinish = state;
                    break;
                }
            case 10:
                {
                    g_adjustLvevl30 = state;
                    break;
                }
            default:
                {
                    break;
                }
        }

        // Saves after every single change, so the stored record always matches the in-memory
        // flags.
        SaveAdjustStatePrefs();
    }

    public static string GetAdustState(int index)
    {
        // Reloads from PlayerPrefs before every read, so any unsaved flag is replaced by the
        // stored value for the current uid.
        LoadAdjustStatePrefs();
        switch (index)
        {
            case 1:
                {
                    return g_adjustCharacterCreate;
                }
            case 2:
                {
                    return g_adjustFirstFight;
                }
            case 3:
                {
                    return g_adjustLvevl10;
                }
            case 4:
                {
                    return g_adjustSecondFight;
                }
            case 5:
                {
                    return g_adjustGetFirstHero;
                }
            case 6:
                {
                    return g_adjustTwoHeroFight;
                }
            case 7:
                {
                    return g_adjustLvevl40;
                }
            case 8:
                {
                    return g_adjustLvevl20;
                }
            case 9:
                {
                    return g_adjustTutorialFinish;
                }
            case 10:
                {
                    return g_adjustLvevl30;
                }
            default:
                {
                    break;
                }
        }

        // Unknown indexes return "0", the same value as an unset flag.
        return "0";
    }

    public static void SdkLocalPerssistDir()
    {
        LsSdkLocalPerssistDir();
    }

    /// <summary>
    /// LsSetUnityReceiver has an empty body here, so the name is not forwarded.
    /// </summary>
    public static void SetUnityReceiver(string gbName)
    {
        LsSetUnityReceiver(gbName);
    }

    public static void SetUpdateInstallPackage(string url)
    {
        UpdateInstallPackage(url);
    }
	
    public static void SetChannelName()
    {        
        LsSdkGetChannel();
    }

	public static void SdkInit()
	{
		LsSdkInit();
	}

    public static void SdkInitSec()
    {
        LsSdkInitSec();
    }

	public static void SdkLogin()
	{
		LsSdkLogin();
	}

    public static void SdkBindLogin()
    {
        LsSdkBindLogin();
    }

	public static void SdkLoginEx()
	{
		LsSdkLoginEx();
	}

	public static void SdkLogout()
	{
		LsSdkLogout();
	}

    public static void SdkSetLevel(string level)
    {
        LsSdkSetLevel(level);
    }

    public static void SdkAdjustKeyEvent(string token)
    {
        // Sends the token, the literal key "UserID" and the current game uid. An empty uid is sent
        // as an empty field.
        LsSdkAdjustKeyEvent(token, "UserID", g_strGameUid);
    }

    public static void SdkHelpshiftShowFAQs()
    {
        string content = string.Empty;

        // Reads the server id from the login panel. Assumes GetPanel returns that panel; a null
        // result would throw here.
        int serverID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        // Uses the server's configured name when the id is known, otherwise its number as text,
        // for example 105 becomes "105".
        if (Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(serverID))
        {
            content = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[serverID].ser_name;
        }
        else
        {
            content = serverID.ToString();
        }

        // Only the server text is used from these arguments. LsSdkHelpshiftShowFAQs rebuilds the
        // rest from SystemData and g_strGameUid.
        LsSdkHelpshiftShowFAQs(UnitySystemConf.SystemData.uID.ToString() + string.Empty, UnitySystemConf.SystemData.m_ucLevel.ToString() + string.Empty,
                     UnitySystemConf.SystemData.m_ucVipLv.ToString() + string.Empty, content, g_strGameUid, UnitySystemConf.SystemData.m_strName);
    }

	public static void SdkPay(ulong orderID, string productId, int inPrice, int virtualCurrencyAmount, string productName)
	{
        int serverID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();

        ILog.Warn("SDK productId: " + productId + " orderID: " + orderID + " inPrice: " + inPrice + " virtualCurrencyAmount: " + virtualCurrencyAmount + " productName: " + productName + " nServerID: " + serverID);

		// Every value is turned into text and joined with '+' in LsSdkPay, so a product name
		// containing '+' would shift the fields after it.
		LsSdkPay(productId, UnitySystemConf.SystemData.uID.ToString(), serverID.ToString(), g_strGameUid, orderID.ToString(), inPrice.ToString(), virtualCurrencyAmount.ToString(), productName,g_channelID.ToString());
	}

    public static void SetSdkProductid(string msg)
    {
        LsSetSdkProductid(msg);
    }
    public static void SdkGPPayconsumeAsync(string msg)
    {

        LsSdkGPPayconsumeAsync(msg);
    }


	public static void SdkShareToSNS(string content)
	{
		// Adds a fixed title and three '+' characters before the content, then sends the result as
		// one string.
		string strContent = "Hyper Hunters+++" + content;
		
		LsSdkShare(strContent);
	}

    public static void SdkSetEvent(SDKEvent inEvent)
    {
        switch (inEvent)
        {
            case SDKEvent.VALIDE_USER:
                {
                    LsSdkValideUser();
					break;
                }
			// A senior user sends two native events: the senior-user event and the level-50 event.
			case SDKEvent.SENIOR_USER:
			    {
					LsSdkSeniorUser();
					LsSdkFBLV50();
		            break;
			    }
			
			case SDKEvent.CREATE_ROLE:
			    {
					LsSdkCreateRole();
		            break;
			    }
			
			case SDKEvent.FB_LV5:
			    {
					LsSdkFBLV5();
		            break;
			    }
			 
			case SDKEvent.FB_LV30:
			    {
					LsSdkFBLV30();
		            break;
			    }
			
			// FB_LV50 makes no native call in this switch. Any value without a case also does
			// nothing.
			case SDKEvent.FB_LV50:
		            break;
        }
    }

    public static void SdkShowToolBar(int point)
    {
        LsSdkShowToolBar(point);
    }

    public static void SdkHideToolBar()
    {
        LsSdkHideToolBar();
    }

    public static void SdkPause()
    {
        LsSdkPause();
    }

    public static bool IsLogined()
    {
        // LsisLogined always returns true, so this reports logged in whatever the real SDK state
        // is.
        return LsisLogined();
    }


    public static int getCurrentLoginState()
    {
        return LsgetCurrentLoginState();
    }

    public static string loginUin()
    {
        return LsloginUin();
    }

    public static string sessionId()
    {
        return LssessionId();
    }

    public static string nickName()
    {
        return LsnickName();
    }



	/// <summary>
	/// This overload has an empty body and does not start a payment.
	/// </summary>
	public static void SdkPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription)
	{
		
	}
	
	
	public static int SdkUniPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription)
	{
		
        // The pay helpers after the Android region return 0 without doing anything, so every
        // SdkUniPay* call gets 0.
        return LSSdkUniPay(cooOrderSerial, productId, productName, productPrice, productCount, payDescription);
	}


    public static int SdkUniPayAsyn(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription, uint uiUserID)
    {

        return LsSdkUniPayAsyn(cooOrderSerial, productId, productName, productPrice, productCount, payDescription, uiUserID);
    }

    public static int SdkUniPayForCoin(string cooOrderSerial, int needPayCoins, string payDescription)
    {

        return LsSdkUniPayForCoin(cooOrderSerial, needPayCoins, payDescription);
    }

    public static int SdkUniPlayForGat(string cooOrderSerial, string productId, uint uiUserID, uint uiUserLevel)
    {
        // Sends the current game uid as the user id. The two numbers passed in become the role id
        // and role level.
        return LsSdkUniPayForGat(cooOrderSerial, productId, g_strGameUid, uiUserID, uiUserLevel);
    }

    public static string GetIPv6(string szIp, string szPort)
    {
        // LsGetIPv6 returns an empty string, so callers always get "" back.
        return LsGetIPv6(szIp, szPort);
    }

    public static void ExitSDK()
    {
        LsSdkExitSDK();
    }

    public static void SendUserInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
		// Stored as decimal text before forwarding, for example zone 3 and role 9001 become "3"
		// and "9001".
		g_ServerID=zoneID+string.Empty;
		g_RoleID=roleID+string.Empty;
		
        LSSdkSendUserInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }

    public static void SendCreateRoleInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        LSSdkSendCreateRoleInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }

    public static void SendRoleLevelChangeInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        LSSdkSendRoleLevelChangeInfo(roleID, roleName, roleLv, zoneID, zoneName);
    }

    public static void SendServerID(int zoneID)
    {
        string serverID = zoneID.ToString();
        LSSdkSendServerID(serverID);
    }

    public static string GetArcgameUid()
    {
        return LsGetArcgameUid();
    }

    public static string GetgameToken()
    {
        return LsGetgameToken();
    }

    public static string GetgameUserEmail()
    {
        return LsGetgameUserEmail();
    }





    #region Android SDK

    static AndroidJavaRunnable s_loginRunnable = null;
    static AndroidJavaRunnable s_bindLoginRunnable = null;
    static AndroidJavaRunnable s_loginExRunnable = null;
    static AndroidJavaRunnable s_adjustKeyEventRunnable = null;
    static AndroidJavaRunnable s_setLevelRunnable = null;
    static AndroidJavaRunnable s_helpshiftRunnable = null;
    static AndroidJavaRunnable s_payRunnable = null;
    static AndroidJavaRunnable s_productIdRunnable = null;
    static AndroidJavaRunnable s_consumeRunnable = null;
    static AndroidJavaRunnable s_shareRunnable = null;
    static AndroidJavaRunnable s_eventRunnable = null;
    static AndroidJavaRunnable s_persistDirRunnable = null;

    static void LsSdkLogin()
    {
        // Each Ls* call below uses this pattern: a new runnable runs on the activity's UI thread
        // and calls a Java method by name. The call returns at once and the Java side runs later.
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("FacebookLogin", new object[] {});

        }));


    }
    static void LsSdkBindLogin()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("BindFacebookLogin", new object[] { });

        }));




    }

    static void LsSdkLoginEx()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("QuickLogin", new object[] {});

        }));


    }

    static void LsSdkAdjustKeyEvent(string inToken, string key, string value)
    {
        // Packs the three values as "token+key+value" into one string. A '+' inside any part would
        // break the separation.
        string strText = inToken + "+" + key + "+" + value;

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("AdjustKeyEvent", new object[] { strText });

        }));





    }

    static void LsSdkSetLevel(string level)
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // The level text is captured by the lambda and passed unchanged when the runnable
            // runs.
            ComFunc.InstanceActivity.Call("SetLevel", new object[] {level});

        }));




    }

    static string LsGetIPv6(string szIp, string szPort)
    {
        return string.Empty;
    }

    static void LsSdkHelpshiftShowFAQs(string uID, string ucLevel, string ucVipLv, string serverName, string strArcUid, string strName)
    {
        
        
        // Builds the text straight from SystemData and g_strGameUid in the order uid, level, VIP
        // level, server, game uid, name. Only serverName is taken from the parameters.
        string strText = UnitySystemConf.SystemData.uID + "+" + UnitySystemConf.SystemData.m_ucLevel + "+" + UnitySystemConf.SystemData.m_ucVipLv;
        strText += "+" + serverName + "+" + g_strGameUid + "+" + UnitySystemConf.SystemData.m_strName;
        
        

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("arcHelpshiftShowFAQs", new object[] { strText });

        }));
        



        
        
    }
    static void LsSdkPay(string productId, string uID, string nServerID, string gameUid, string orderID, string inPrice, string virtualCurrencyAmount, string productName, string channelID)
    {
        // Nine fields joined with '+': product, uid, server, game uid, order, price, currency
        // amount, name, channel.
        string payInfo = productId + "+" + uID + "+" + nServerID + "+" + gameUid + "+" + orderID + "+" + inPrice + "+" + virtualCurrencyAmount + "+" + productName + "+" + channelID;
        

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("payment", new object[] { payInfo });

        }));




    }

    static void LsSetSdkProductid(string msg)
    {
        ILog.Warn("LsSetSdkProductid:"+msg);
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // Passes the message text through unchanged after logging it.
            ComFunc.InstanceActivity.Call("GotInventoryListener", new object[] { msg });

        }));



    }


    static void LsSdkGPPayconsumeAsync(string content){
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("GPPayconsumeAsync", new object[] { content });

        }));


    }
    static void LsSdkShare(string content)
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("FacebookShare", new object[] { content });

        }));




    }

    private static void LsSdkGetChannel()
    {

        // The posted runnable has an empty body, so no channel is requested. g_strChannel changes
        // only when setChannel receives a message.
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
        }));
        

    }

    private static void LsSdkLocalPerssistDir()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // Calls the Java method with an empty argument array. SetLocalPerssistDir above is the
            // method here that stores a path.
            ComFunc.InstanceActivity.Call("SetLocalPerssistDir", new object[] { });

        }));

    }

    static void LsSdkValideUser()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            // These event methods call Java with no arguments; each event is identified only by
            // the method name.
            ComFunc.InstanceActivity.Call("sdkValideUserEvent");

        }));


    }
    static void LsSdkSeniorUser()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkSeniorUserEvent");

        }));


    }

    static void LsSdkCreateRole()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkCreateRoleEvent");

        }));


    }

    static void LsSdkFBLV5()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkFBLV5Event");

        }));


    }

    static void LsSdkFBLV30()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkFBLV30Event");

        }));


    }

    static void LsSdkFBLV50()
    {
        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sdkFBLV50Event");

        }));


    }
    

    

    static void LsSdkLogout()
    {

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("QuickLogout", new object[] { });

        }));


    }


    static void LSSdkSendUserInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
        // The account type is written by its enum name. The zone name and role name go last, so
        // their text may contain '+' without moving the earlier fields.
        string strText = g_strGameUid + "+" + g_AccountType + "+" + roleID
            + "+" + roleLv + "+" + zoneID + "+" + zoneName + "+" + roleName;

        ComFunc.InstanceActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            ComFunc.InstanceActivity.Call("sendUserInfo", new object[] { strText });

        }));


    }

    static int CurDevicePlatform()
    {
        // A fixed value, so GetDevicePlatform returns the same number on every device.
        return 2;
    }
    #endregion

    //////////////////////////////////////////////////////////////////////////////////////
    //	@不是android的接口  android干掉
    //////////////////////////////////////////////////////////////////////////////////////
    // 设置UnityReceiver名字
    static void LsSetUnityReceiver(string gbName)
    {
    }

    /// <summary>
    /// Empty body, so SetUpdateInstallPackage ignores the url it is given.
    /// </summary>
    static void UpdateInstallPackage(string url)
    {
    }

    // SDK初始化
    static void LsSdkInit()
    {
    }

    /// <summary>
    /// Empty body, so SdkInitSec has no effect.
    /// </summary>
    static void LsSdkInitSec()
    {
        
    }

    // 加载Hud页面
    static void LsSdkShowToolBar(int point)
    {
        
    }

    // 隐藏Hud页面
    static void LsSdkHideToolBar()
    {
        
    }

    /// <summary>
    /// Empty body, so SdkPause has no effect.
    /// </summary>
    static void LsSdkPause()
    {
        
    }

    // 是否登录
    static bool LsisLogined()
    {
        // Fixed true, whatever the actual login state is.
        return true;
    }

    // 获取登录状态
    static int LsgetCurrentLoginState()
    {
        // Fixed 0 for every call.
        return 0;
    }

    // 获取uin
    static string LsloginUin()
    {
        // Fixed empty string, so loginUin never returns an account.
        return string.Empty;
    }

    // sessionID
    static string LssessionId()
    {
        // Fixed empty string for sessionId.
        return string.Empty;
    }

    // 获取userNickName
    static string LsnickName()
    {
        // Fixed empty string for nickName.
        return string.Empty;
    }

    //产品充值
    static int LSSdkUniPay(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription)
    {
        // Returns 0 without starting a payment.
        return 0;
    }

    // 启动异步支付，
    static int LsSdkUniPayAsyn(string cooOrderSerial, string productId, string productName, float productPrice, int productCount, string payDescription, uint uiUserID)
    {
        // Returns 0; the user id passed in is not used.
        return 0;
    }

    // 消耗平台币充值 needPayCoins（平台币量）， 
    static int LsSdkUniPayForCoin(string cooOrderSerial, int needPayCoins, string payDescription)
    {
        // Returns 0 for any coin amount.
        return 0;
    }

    /// <summary>
    /// Returns 0 without reading any argument, including the uid that SdkUniPlayForGat passes in.
    /// </summary>
    static int LsSdkUniPayForGat(string cooOrderSerial, string productId, string userId, uint roleId, uint roleLevel)
    {
        // Fixed 0 whatever the order, product or role.
        return 0;
    }

    // 掉SDK退出页面
    static void LsSdkExitSDK()
    {
    }

    // 汇报玩家创角信息 roleID：玩家角色ID， roleName： 角色名字， zoneID : 玩家所在区， zoneName : 玩家所在区名字
    static void LSSdkSendCreateRoleInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {
    }

    // 汇报角色等级的变化情况
    static void LSSdkSendRoleLevelChangeInfo(uint roleID, string roleName, int roleLv, int zoneID, string zoneName)
    {

    }

    //单独发送服务器ID大区的汇报
    static void LSSdkSendServerID(string serverID)
    {
    }

    //获取获取游戏统计ID
    static string LsGetArcgameUid()
    {
        // Fixed empty string for GetArcgameUid.
        return string.Empty;
    }

    //获取token(用于绑定用)
    static string LsGetgameToken()
    {
        // Fixed empty string for GetgameToken.
        return string.Empty;
    }

    //获取用户email(用于绑定用)
    static string LsGetgameUserEmail()
    {
        // Fixed empty string for GetgameUserEmail.
        return string.Empty;


    }
}
