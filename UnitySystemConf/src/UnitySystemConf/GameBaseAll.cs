/*
 * Owns the shared game-server socket and the login handshake, and mirrors Unity log output into an
 * on-screen debug list. InitSocket resolves a server ID to an address, stores it in static fields
 * and creates the socket, so it has to run first. StartLogin connects, and OnConnectCallBackRet
 * sends one of three verify-token requests chosen by account type, each stamped by
 * GetNewClientVersion. The socket, reconnect and sign-CD flags and the log buffer are static,
 * shared by every instance and by static SendData. HandleLog counts error-level messages, offers a
 * restart past a configured limit, and feeds BeLog, whose lines OnGUI draws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace UnitySystemConf
{
	public class GameBaseAll : MonoBehaviour
	{
		public int isFirstSw = -1;

        public static UnitySocket mjfSorket = null; 
        public static short BLOGIC_LGOUT = -999;
        /// <summary>
        /// Recent log lines drawn by OnGUI. BeLog removes the oldest only once more than 20 are
        /// held, so the list tops out at 21 entries.
        /// </summary>
        public static List<string> mline = new List<string>();
        public static bool m_bDebug = false;
        public static bool IsSignCD = false;
        public int firstLogIn;
        public string strPws = string.Empty;
        public int m_curServerID;
        public string m_szSign = null;
        public uint m_uiTimeOut = 300u;
        public uint m_uiValidTime = 3600u;
        public uint CurOutTime = 0;

        /// <summary>
        /// Enables the on-screen list; OnGUI also draws it when m_bDebug is set, and HandleLog
        /// feeds BeLog under the same condition.
        /// </summary>
        public bool m_bShowBugList = false;
        /// <summary>
        /// Dirty flag set by HandleLog after adding lines, so OnGUI rebuilds strBugInfo only when
        /// the list changed.
        /// </summary>
        public bool m_bChangBugList = false;
        private Vector2 scrollPos;
        private string strBugInfo;
		/// <summary>
		/// Set by OnCloseCallBackRet when the socket reports a close.
		/// </summary>
		public static bool m_bStartReconnect;
		/// <summary>
		/// True from SendReconnection until a successful reconnect callback clears it; a failed
		/// attempt leaves it set.
		/// </summary>
		public static bool m_bIsReconnect;
		/// <summary>
		/// Address and zone of the server picked by InitSocket; the zone ID is folded into the
		/// client version of every login request.
		/// </summary>
		public static string g_strIP = string.Empty;
		public static int g_nPort = 0;
		public static int g_nServerZoneID = 0;
		/// <summary>
		/// Counted messages since the last restart prompt; reset to 0 when the limit is reached.
		/// </summary>
		public int m_ErrorCount = 0;
		/// <summary>
		/// 0 means the limit hasn't been loaded yet; HandleLog fills it on the first counted
		/// message.
		/// </summary>
		private int m_ErrorLimit = 0;
        public virtual void ChangeScenes(int sceneIndex)
        { }
		/// <summary>
		/// A saved DebugLog preference wins when present, and only the value "1" shows the list.
		/// With no preference the bIntranet argument decides, and Awake passes true only in the
		/// Windows editor.
		/// </summary>
		public void UpdateShowBugList(bool bIntranet = true)
		{
			if (!PlayerPrefs.HasKey(JsonHashIDs.DebugLog))
			{
				if (bIntranet)
					this.m_bShowBugList = true;
				else
					this.m_bShowBugList = false;
			}
			else
			{
				this.m_bShowBugList = (PlayerPrefs.GetString(JsonHashIDs.DebugLog) == "1");
			}
		}

        private void Awake()
        {
			UpdateShowBugList(Application.platform == RuntimePlatform.WindowsEditor);
            // From here every Unity log message reaches HandleLog.
            Application.RegisterLogCallback(HandleLog);
        }

        private void HandleLog(string logstring, string stackTrace, LogType type)
        {
            // Only errors and exceptions are counted, unless m_bDebug is on; then every message
            // counts toward the limit and is listed.
            if (GameBaseAll.m_bDebug || type == LogType.Error || type == LogType.Exception)
            {
				++this.m_ErrorCount;
				// The limit comes from the CodeErrorLimit parameter the first time it is needed,
				// and 15 is used when that lookup reports an error.
				if (0 == this.m_ErrorLimit) {
					CData_ParameterConfig_Element data = CData_ParameterConfig.GetInstance().GetValue_ByIndex("CodeErrorLimit");
					if (!data.GetError()) {
						this.m_ErrorLimit = int.Parse (data.m_Value);
					}
					else {
						this.m_ErrorLimit = 15;
					}
				}
				// Example with a limit of 15: the 15th counted message resets the count to 0,
				// opens the restart prompt and returns. That message is therefore neither listed
				// nor passed to ILog.
				if (this.m_ErrorCount >= this.m_ErrorLimit) 
				{
					this.m_ErrorCount = 0;
					OnReportError ();
					return;
				}
				if (GameBaseAll.m_bDebug || this.m_bShowBugList)
				{
                
					// Message and stack trace go in as two separate lines.
					GameBaseAll.BeLog (new object[] {
						logstring
					});
					GameBaseAll.BeLog (new object[] {
						stackTrace
					});
					this.m_bChangBugList = true;
				}
                ILog.Warn("UnityEngine Log->" + logstring);
                ILog.Warn("UnityEngine Stack->" + stackTrace);
            }
        }
		/// <summary>
		/// Shows a confirm/cancel system tip with localized text, passing OnRestartApp as its
		/// callback.
		/// </summary>
		private void OnReportError()
		{
			string msg = DataHelper.LanguageFormat ("CodeError", string.Empty);
			SystemTipData tipData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, msg, new OnLogicDelegate(OnRestartApp));
			tipData.strCmd = DataHelper.LanguageFormat("Confirm", string.Empty);
			tipData.strCancel = DataHelper.LanguageFormat("Cancel", string.Empty);
			Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipData, true, eUIPrioType.Prio_Default);
		}
		private void OnRestartApp(object obj)
		{
			ComFunc.PluginReStart ();
		}
		private void FilterException(string logstring)
		{
			if (logstring.Contains ("Disk full")) 
			{
				SystemTipData tipData = SystemTipData.ParseData (eSystemTipType.SimpleTxt_Confirm, "警告：磁盘空间已满，请清理磁盘后重新启动游戏，确认将退出游戏", new OnLogicDelegate (OnExitSystemTip));
				CSystemTip.Instance.ResetView ();
				Mgr.UI.Active (FrameID.FRAME_SYSTEMTIP, tipData, true, eUIPrioType.Prio_Default);
			}
		}
		private void OnExitSystemTip(object obj)
		{
			Application.Quit ();
		}
		/// <summary>
		/// Joins the arguments with commas via ToString, so BeLog("a", 3) adds "a,3". Outside play
		/// mode the text is built and then dropped.
		/// </summary>
		public static void BeLog(params object[] objs)
		{
			string text = string.Empty;
			for (int i = 0; i < objs.Length; i++)
			{
				object obj = objs[i];
				text += ((i > 0) ? "," : "");
				text += obj.ToString();
			}
			if (Application.isPlaying)
			{
				if (GameBaseAll.mline.Count > 20)
				{
					GameBaseAll.mline.RemoveAt(0);
				}
				GameBaseAll.mline.Add(text);
			}
		}
		private void OnGUI()
		{

            // Nothing is drawn unless either flag enables the list and it holds at least one line.
            if ((m_bShowBugList == false && m_bDebug == false) || mline.Count == 0)
                return;


			int num = mline.Count;
			GUIStyle gUIStyle = new GUIStyle();
			gUIStyle.normal.background = null;
			gUIStyle.normal.textColor = new Color(255f, 255f, 255f);
			gUIStyle.fontSize = 20;
			if (num > 0)
			{
				// Full-screen scroll view; scrollPos carries the scroll position from frame to
				// frame.
				this.scrollPos = GUILayout.BeginScrollView(this.scrollPos, new GUILayoutOption[]
				{
					GUILayout.Width((float)Screen.width),
					GUILayout.Height((float)Screen.height)
				});
			}
            if (m_bChangBugList)
            {
                m_bChangBugList = false;

                // Lines are joined with newlines, oldest first.
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < num; ++i)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\n");
                    }

                    sb.Append(mline[i]);

                }

                strBugInfo = sb.ToString();
            }

            GUILayout.Label(strBugInfo, gUIStyle, new GUILayoutOption[0]);
			if (num > 0)
			{
				GUILayout.EndScrollView();
			}
		}

        /// <summary>
        /// Records the server ID and hands it to the login panel before checking it. An unknown or
        /// null server entry logs a warning and returns with the ID updated, but the previous
        /// address and socket kept.
        /// </summary>
        public void InitSocket(int iServerID)
        {
        	m_curServerID = iServerID;
			Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).SetServerID (iServerID);
			Dictionary<int, GameServerObj> gameAddrs = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
			
			if (!gameAddrs.ContainsKey(iServerID) || gameAddrs[iServerID] == null)
			{
				ILog.Warn("no such server id: " + iServerID);
				return;
			}
			GameServerObj ServerObj = gameAddrs[iServerID];
			g_strIP = ServerObj.ser_ip;
			g_nPort = ServerObj.ser_port;
			g_nServerZoneID = ServerObj.ser_id;
			
			// StartLogin does nothing until this socket exists; SendReconnection uses it without a
			// null check.
			GameBaseAll.mjfSorket = UnitySocket.GetSocket(g_strIP, g_nPort);
			// When the socket closes, OnCloseCallBackRet marks a reconnect and re-enables login.
			GameBaseAll.mjfSorket.SetCloseCallback(this.OnCloseCallBackRet);
        }
        // 设置连接失败措施
        private void OnCloseCallBackRet()
        {
            // Clearing isLogin lets the next StartLogin connect again, and clearing IsSignCD stops
            // SendData from dropping messages.
            m_bStartReconnect = true;
            SystemData.isLogin = false;
            IsSignCD = false;
        }

        // 开始登陆
        public void StartLogin()
        {
        	ILog.Warn ("SDK StartLogin");
            // Does nothing without a socket or while logged in with a live connection; otherwise
            // it drops any live connection and connects again from scratch.
            bool isReally = (mjfSorket != null && mjfSorket.IsConnet());
            if (mjfSorket != null && (!SystemData.isLogin || !isReally))
            {
                SystemData.isLogin = true;
                if (isReally)
                {
                    mjfSorket.Disconnect();
                }
                // The connect result goes to OnConnectCallBackRet, which sends the login request
                // on success.
                GameBaseAll.mjfSorket.ConnectServer(this.OnConnectCallBackRet);
            }
        }

		/// <summary>
		/// Builds a guest account name. A Random is seeded from Unix-epoch milliseconds, keeping
		/// the tick-based seed when that count doesn't fit an int (Convert throws) or isn't
		/// positive. The device UUID is scrambled with it, and Util.md5 of the result is returned.
		/// </summary>
		public string randGuestAccount()
		{
			TimeSpan ts = DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0);
			int randSeed = (int)System.DateTime.Now.Ticks;
			try
			{
				int seed = Convert.ToInt32(ts.TotalMilliseconds);
				if(seed > 0)
				{
					randSeed = seed;
				}
			}
			catch(System.Exception e)
			{
        		ILog.Warn(e.Message);
			}
			System.Random rd = new System.Random(randSeed);
			string uuid = string.Empty;
			string uuid2 = SdkConector.getDeviceUUID ();
			byte[] utf8bytes = System.Text.Encoding.UTF8.GetBytes(uuid2);
			if(utf8bytes == null)
			{
			}
			else
			{
				for (byte j = 0; j < utf8bytes.Length; ++j) 
				{
					// Each byte is shifted by a random 0 to 254, modulo 256; decoding the result
					// as UTF-8 turns invalid sequences into replacement characters.
					utf8bytes[j] = (byte)((utf8bytes[j] + rd.Next(255))%256);
				}
				uuid = System.Text.Encoding.UTF8.GetString(utf8bytes);
			}
			// An empty device UUID gives no bytes and an empty string, so a random number from 0
			// to 999999998 is hashed instead.
			if(string.IsNullOrEmpty(uuid))
			{
				uuid = rd.Next(0, 999999999).ToString();
			}
			
			string md5guest = Util.md5(uuid);
			ILog.Debug("tester randGuestAccount:" + md5guest);
			return md5guest;
		}
		/// <summary>
		/// SDK用户方式登入游戏服务器
		/// </summary>
		/// <param name="strSDKName">玩家Uid</param>
		/// <param name="strToken">账号Token值</param>
		/// <param name="uiPlatformID">平台ID</param>
        private void SDKLogin(string strSDKName,string strToken, uint uiPlatformID)
        {

			ILog.Warn ("SDKLogin Beg");
			ILog.Warn ("SDKLogin strSDKName: " + strSDKName + " uiPlatformID: " + uiPlatformID);
            //登录包
            CCSMsgRequestVerifyToken stLogin = new CCSMsgRequestVerifyToken();
			stLogin.m_uiClientVersion = this.GetNewClientVersion();
			stLogin.m_strPlatformAccName = strSDKName;
            stLogin.m_strToken = strToken;
            // The platform account ID is fixed at 1 here, while LoginGuest sends 0.
            stLogin.m_ullPlatformAccID = 1;
			// OS, machine description, platform ID and extra info are only filled on Android/iOS
			// builds. Otherwise they keep the message defaults and uiPlatformID is not sent.
			if (SdkConector.g_useAndroidAndIos) {
				stLogin.m_uiOS = 2;
				stLogin.m_strMachineDesc = global::PreformanceStrategy.Instance.deviceUniqueIdentifier+"-"+SystemInfo.deviceModel;
				stLogin.m_uiPlatformID = uiPlatformID;
				stLogin.m_strExtInfo = string.Empty;
			}
            object[] parames = new object[1] { stLogin };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, parames);

			ILog.Warn ("SDKLogin End: " + stLogin);

        }
		
		/// <summary>
		/// Same verify-token request as SDKLogin, but with OS 2, platform account ID 0, the given
		/// platform ID and no machine description on every build.
		/// </summary>
		private void LoginGuest(string strSDKName, string strToken, uint uiPlatformID)
		{
			ILog.Warn ("send msg to server!");
			CCSMsgRequestVerifyToken stLogin = new CCSMsgRequestVerifyToken();

			stLogin.m_uiClientVersion = this.GetNewClientVersion();
			stLogin.m_strPlatformAccName = strSDKName;
			stLogin.m_strToken = strToken;
			stLogin.m_uiPlatformID = uiPlatformID;
			stLogin.m_ullPlatformAccID = Convert.ToUInt64("0");			

			stLogin.m_uiOS = 2; //0:平台无对应 1:android 2:iOS 3:win 4:web  5:其他
			stLogin.m_strMachineDesc = string.Empty;			
			stLogin.m_strExtInfo = string.Empty;
			
		

			object[] parames = new object[1] { stLogin };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, parames);
		}

		private uint GetNewClientVersion()
		{
			// Packs the local version and the zone ID into one number: LocalVersion "12" with zone
			// 3 gives 120003. A zone ID of 10000 or more would carry into the version digits.
			int LVer = int.Parse (InitServerConfig.LocalVersion);
			return (uint)(LVer * 10000 + GameBaseAll.g_nServerZoneID);
		}

        // 登陆
        private void Login()
        {
             // Default-case login: the account name comes from the SDK game UID and the token from
             // strPws, with fixed OS 1 and platform 9.
             ILog.Warn("send msg to server!");
            CCSMsgRequestVerifyToken stLogin = new CCSMsgRequestVerifyToken();

			stLogin.m_uiClientVersion = this.GetNewClientVersion();
			stLogin.m_strPlatformAccName = SdkConector.g_strGameUid;
			stLogin.m_strToken = strPws;
            stLogin.m_uiOS = 1; //0:平台无对应 1:android 2:iOS 3:win 4:web  5:其他
            stLogin.m_strMachineDesc = string.Empty;
            stLogin.m_uiPlatformID = 9;
			stLogin.m_strExtInfo = string.Empty;

            object[] parames = new object[1] { stLogin };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, parames);
            return;
        }
        

        public void SendHello()
        {
            CSMsgRequestHello stHello = new CSMsgRequestHello();
            object[] parames = new object[1] { stHello };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTHELLO, parames);
        }

        // 连接成功触发回调
        private void OnConnectCallBackRet(bool bSuccess)
        {
        	ILog.Warn ("SDK OnConnectCallBackRet 1");
            // A failed connect returns without sending anything.
            if (!bSuccess)
                return;

            //当没有登陆弹窗的时候才处理下面的登陆消息
            if (SystemData.shDialogID == -1)
            {
				ILog.Warn ("SDK OnConnectCallBackRet 2");
            	// Only runs while no login dialog is open (shDialogID is -1). Third-party accounts
            	// use SDKLogin, test and guest accounts share LoginGuest, and any other type falls
            	// back to Login.
            	switch (SdkConector.g_AccountType)
            	{
            		case eAccountType.eAccount_3rdPlat:
						ILog.Warn ("SDK OnConnectCallBackRet 3_1");
            			SDKLogin(SdkConector.g_strGameUid, SdkConector.g_strToken, (uint)SdkConector.g_channelID);//YYB渠道或者调试方式
            			break;
            		case eAccountType.eAccount_Test:
            		case eAccountType.eAccount_Guest:
            			LoginGuest(SdkConector.g_strGameUid, SdkConector.g_strToken, (uint)SdkConector.g_channelID);
            			break;
            		default:
            			Login();	//登录界面
            			break;
            	}
            }
        }

        // 重连
        private static void OnReConnectCallBackRet(bool bSuccess)
        {
            if (!bSuccess)
                return;

            // On success the reconnect flag clears and the sign message is sent; a failure leaves
            // m_bIsReconnect set.
            GameBaseAll.m_bIsReconnect = false;
            GameAllEx.Instance.SendSignMsg();
        }

        // 发送
        public static void SendData(MessageKind iMsgID, Packet stMsg, OnMsgRetCallback retCallback = null)
        {    	
			// Messages listed in MsgIDMap open the CD window with their packet first, even if the
			// send below is then skipped.
			if (GameAllEx.Instance.MsgIDMap.ContainsKey((int)iMsgID))
			{
				Mgr.UI.Active(FrameID.FRAME_MSGCDWINDOW, (int)iMsgID, true, eUIPrioType.Prio_Default);
				Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).InitMsgData(stMsg);
			}

            // While IsSignCD is set every message is dropped silently.
            if (GameBaseAll.IsSignCD)
                return;

			// Without a live socket the message is dropped after a warning, not queued.
			if (GameBaseAll.mjfSorket == null || !mjfSorket.IsConnet())
			{
				ILog.Warn("Network is disconnected");
				return;
			}

			mjfSorket.SendData(iMsgID, stMsg);
        }

        // 网络中断，重连网路
        public void SendReconnection()
        {
            // The flag is raised before connecting, and only OnReConnectCallBackRet clears it.
            GameBaseAll.m_bIsReconnect = true;
			GameBaseAll.mjfSorket.ConnectServer (OnReConnectCallBackRet);
        }
        //网络中断 重新登陆
		public void StartLoginFiled()
        {
            // With isLogin cleared, the next StartLogin connects again, disconnecting first if a
            // connection is still live.
            SystemData.isLogin = false;
        }
		
		public bool IsConnetServer()
		{
			if(GameBaseAll.mjfSorket == null)
				return false;
			return GameBaseAll.mjfSorket.IsConnet();
		}
    }
}
