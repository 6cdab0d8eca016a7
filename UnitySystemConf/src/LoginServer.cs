/*
 * Holds two press-and-hold repeaters and the login panel where the player picks a game server and
 * signs in. Each repeater waits one second while pressed, then steps the ShowSell sell number down
 * or up every 0.05 s until release. The LoginServer panel builds its UI once, reloads the recently
 * used server list from PlayerPrefs on each activation, and splits the server list into areas of
 * ten buttons. Choosing a server goes through ShowCurServer, which sets the name label and the
 * maintenance flag and calls InitSocket. Each login button sets the SdkConector account fields,
 * calls LoginEX and locks the buttons for six seconds, until Update's countdown or any Unlock call
 * releases them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OnPressSellnumDown : MonoBehaviour
{
	// Use this for initialization

	void Start ()
	{

	}

	void OnPress (bool Pressed)
	{
		// Pressing starts the repeat loop; releasing calls StopAllCoroutines, which is the only
		// way the endless loop in Press ends.
		if(Pressed){StartCoroutine(Press());}
		else{StopAllCoroutines();}
	}

	IEnumerator Press()
    	{
        	// The one-second delay keeps a short tap from stepping at all; after it, the count
        	// goes down about twenty times a second.
        	yield return new WaitForSeconds(1);
		while (true)
		{
			yield return new WaitForSeconds(0.05f);
			ShowSell.Instance().SellNumDown(null);
		}
    }
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
public class OnPressSellnumUp : MonoBehaviour
{
	// Use this for initialization

	void Start ()
	{

	}

	void OnPress (bool Pressed)
	{
		// Same press and release handling as the down button, driving SellNumUp instead.
		if(Pressed){StartCoroutine(Press());}
		else{StopAllCoroutines();}
	}

	IEnumerator Press()
	{
		yield return new WaitForSeconds(1);
		while (true)
		{
			yield return new WaitForSeconds(0.05f);
			ShowSell.Instance().SellNumUp(null);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}


internal class LoginServer : UIBasePanel
{
	/// <summary>
	/// Seconds that the login buttons stay disabled after a login attempt.
	/// </summary>
	private const float c_fLockDur = 6.0f;
	private int m_nCurServerID = 0;

    private static LoginServer _Script;



    public GameObject m_UIView;
	public UI_LoginServerUI m_UIInfo;

	/// <summary>
	/// Maps each cloned area button to its 1-based area number.
	/// </summary>
	public Dictionary<GameObject,int> m_GetAreaBtnInfos = new Dictionary<GameObject, int>();
	/// <summary>
	/// Maps each cloned server button to the ser_id it selects.
	/// </summary>
	public Dictionary<GameObject,int> m_GetServerBtnInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Number of servers per area; SaveMyServerList also uses it to cap the recent-server list.
	/// </summary>
	private int m_nOneAreaServerNum = 10;
	private int m_nAreaInfoNum = 0;
	private int m_nServerInfoNum = 0;
	/// <summary>
	/// 1-based area; area n covers list positions (n-1)*10+1 to n*10.
	/// </summary>
	private int m_nCurAreaNo = 1;

	public int nRecommendID = 0;
	bool isStartGame = false;


    //播放特效
    public string _keepeffSelSvr = "common_ui_buttonflash";
    /// <summary>
    /// One flash effect slot each for the LoginIn, FaceBook and Guest buttons, filled by
    /// PlayEffSelSvr.
    /// </summary>
    GameObject[] m_aryButFlashEffects = new GameObject[3];


	/// <summary>
	/// Copied from the Recom_Maintenance bit of the server shown by ShowCurServer and checked on
	/// login.
	/// </summary>
	bool m_bIsMaintenance = false;


	int nMaxAreaNum = 0;
	int nCurMaxServerNum = 0;
	/// <summary>
	/// Recently used server IDs; the current one is moved to the end on save and index 0 is dropped
	/// first.
	/// </summary>
	public List<int> MyServerList = new List<int>();

    public LoginServer(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName,impower)
    {
        // The constructor registers itself, so Instance returns this object instead of building a
        // second panel.
        _Script = this;

        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // The UI has to exist before the notice frame opens and before Unlock re-enables the
        // button colliders.
        Creat();
        base.ActiveComplete();
        //加载公告
        Mgr.UI.Active(FrameID.FRAME_NOTICE, null,true,eUIPrioType.Prio_Default); 
		Unlock();
    }

    public override void DeActive()
    {
        base.DeActive();

		Unlock();

    }
    //获取选择服务器的ID
    public int GetServerID()
    {
        return m_nCurServerID;
    }
    //修改服务器ID
    public void SetServerID(int ServerID)
    {
        m_nCurServerID = ServerID;
    }

	bool bInitArea = false;
    public override void Update()
    {
        base.Update();

		// Counts the lock down each frame; Unlock runs once when the timer crosses zero, and the
		// timer then stays at or below zero.
		if (m_fLockCtrlTm > 0.0f)
		{
			m_fLockCtrlTm -= Time.deltaTime;
			if (m_fLockCtrlTm <= 0.0f)
			{
				Unlock();
			}
		}
    }


	#region lockTm
	float m_fLockCtrlTm = 0.0f;

	/// <summary>
	/// Only extends a lock: with 4 s left, Lock(6) sets 6, but Lock(2) is ignored, and so is any
	/// time under 0.01 s.
	/// </summary>
	void Lock(float tm)
	{
		if (tm < m_fLockCtrlTm || tm < 0.01f)
		{
			return;
		}

		m_fLockCtrlTm = tm;
		enableFBButton(false);
	}

	void Unlock()
	{
		enableFBButton(true);
		// Unlock also closes the UI_OprateWait frame, wherever that frame was opened.
		Mgr.UI.DeActive(FrameID.UI_OprateWait);
	}

	void enableFBButton(bool enable)
	{
		// m_UIInfo is set only by Initialization, so calls before the first Creat do nothing.
		if (null == m_UIInfo)
		{
			return;
		}
		if (null != m_UIInfo.m_Button_LoginIn)
		{
			// Disabling the collider stops NGUI from delivering clicks, without hiding the button.
			m_UIInfo.m_Button_LoginIn.collider.enabled = enable;
		}
		if (null != m_UIInfo.m_Button_Cancel)
		{
			m_UIInfo.m_Button_Cancel.collider.enabled = enable;
		}
		if (null != m_UIInfo.m_Button_FaceBook)
		{
			m_UIInfo.m_Button_FaceBook.collider.enabled = enable;
		}
		if (null != m_UIInfo.m_Button_Guest)
		{
			m_UIInfo.m_Button_Guest.collider.enabled = enable;
		}
	}
	#endregion

	public static LoginServer Instance()
	{
		if (_Script == null)
		{
			// Lazy creation uses the login frame ID and prefab.
			_Script = new LoginServer(FrameID.FRAME_LOGINSERVER, Enum_PrefabName.UI_LoginServer, eUIPrioType.Prio_Default);
		}
		return _Script;
	}

    public void Creat()
    {
		// Listeners and template hiding must run only once, because the frame object persists
		// between activations.
		if(!BeCreate)
		{
			m_UIView = FrameObj;
			Initialization();
		}

		// Reloads the recent list every time, so edits saved by Close are picked up.
		GetMyServerList ();
        Debug.Log("ARC showFBButton getShowGuestState: " + SdkConector.getShowGuestState());
        showFBButton(true);
    }

	void Initialization()
	{
		m_UIInfo = m_UIView.GetComponent<UI_LoginServerUI>();

		UIEventListener.Get(m_UIInfo.m_Button_ChangeID).onClick = OnBtnChangeID;
        UIEventListener.Get(m_UIInfo.m_Button_ChangeServer).onClick = OnBtnChangeServer;
		UIEventListener.Get(m_UIInfo.m_Button_LoginIn).onClick = OnBtnLoginIn;
        UIEventListener.Get(m_UIInfo.m_Button_Notice).onClick = OnBtnNotice;
        UIEventListener.Get(m_UIInfo.m_Button_MyServer).onClick = OnBtnMyServer;
        UIEventListener.Get(m_UIInfo.m_Button_FaceBook).onClick = OnBtnFaceBook;
        UIEventListener.Get(m_UIInfo.m_Button_Guest).onClick = OnBtnGuest;
        UIEventListener.Get(m_UIInfo.m_Button_Cancel).onClick = OnBtnFBCancel;

        // These two are templates that AddServerBtn and AddAreaBtn clone, so the originals stay
        // hidden.
        m_UIInfo.m_Button_Server.SetActive(false);
        m_UIInfo.m_Button_ServerBig.SetActive(false);
        m_UIInfo.m_Input1.gameObject.SetActive(Mgr.Instance.bIntranet);


		m_UIInfo.m_Button_ChangeID.SetActive(false);

		// The init pass picks the current server and version label but skips building area and
		// server buttons.
		RefServerList (true);

	}

    /// <summary>
    /// Passing true shows Cancel, Guest and FaceBook and hides LoginIn; false does the reverse.
    /// </summary>
    public void showFBButton(bool active)
    {
        m_UIInfo.m_Button_LoginIn.SetActive(!active);
        m_UIInfo.m_Button_Cancel.SetActive(active);
        m_UIInfo.m_Button_Guest.SetActive(active);
        m_UIInfo.m_Button_FaceBook.SetActive(active);
    }

	public void RefServerList(bool bInit = false)
	{
		InitRecommendID ();

		m_nAreaInfoNum = 0;

		int nServerID = 0;
		// A server already chosen in this session wins; otherwise the saved ID is used, then the
		// recommended one.
		if(m_nCurServerID == 0)
		{
			if(PlayerPrefs.HasKey(JsonHashIDs.ServerID))
			{
				nServerID = PlayerPrefs.GetInt(JsonHashIDs.ServerID);
			}
			else
			{
				nServerID = nRecommendID;
			}
	
			m_nCurServerID = nServerID;
		}

		ShowCurServer(m_nCurServerID);

		if(!bInit)
		{
			ShowArea();
			ShowUI ();
		}

		ShowVer ();

        // Every refresh queues the effect load, but PlayEffSelSvr fills only empty slots, so
        // effects are not duplicated.
        Game.ResourceManager.Instance.AddTaskLoad(_keepeffSelSvr, PlayEffSelSvr);
	}

    void PlayEffSelSvr(Object obj)
    {
        // A failed load leaves the buttons without effects.
        if (obj == null)
            return;

        GameObject _goEffect = null;

        if (null == m_aryButFlashEffects[0])
        {
            _goEffect = Instantiate(obj, m_UIInfo.m_Button_LoginIn.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(_goEffect, m_UIInfo.m_Label_LoginIn);
            // The effect is created at the button's world position and then parented, so it
            // follows the button; scale is set after parenting.
            _goEffect.transform.parent = m_UIInfo.m_Button_LoginIn.transform;
            _goEffect.transform.localScale = new Vector3(0.95f, 1.1f, 1f);

            m_aryButFlashEffects[0] = _goEffect;
        }

        if (null == m_aryButFlashEffects[1])
        {
            _goEffect = Instantiate(obj, m_UIInfo.m_Button_FaceBook.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(_goEffect, m_UIInfo.m_Label_FaceBook);
            _goEffect.transform.parent = m_UIInfo.m_Button_FaceBook.transform;
            _goEffect.transform.localScale = new Vector3(0.95f, 1.1f, 1f);

            m_aryButFlashEffects[1] = _goEffect;
        }

        if (null == m_aryButFlashEffects[2])
        {
            _goEffect = Instantiate(obj, m_UIInfo.m_Button_Guest.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(_goEffect, m_UIInfo.m_Label_Guest);
            _goEffect.transform.parent = m_UIInfo.m_Button_Guest.transform;
            _goEffect.transform.localScale = new Vector3(0.95f, 1.1f, 1f);

            m_aryButFlashEffects[2] = _goEffect;
        }
    }


	void ShowVer()
	{
		string strver =  InitServerConfig.LocalVersion;
		string strver1 = string.Empty;
		string strver2 = string.Empty;
		string strver3 = string.Empty;
		string strver4 = string.Empty;
		if(strver.Length > 3)
		{
			strver2 = strver.Substring(0,1);
			// Splits the version into first char, middle and last two chars, e.g. "10203" gives
			// "1", "02", "03" and shows "1.02.03"; a version of three or fewer chars shows "..".
			strver3 = strver.Substring(1,strver.Length-3);
			strver4 = strver.Substring(strver.Length-2,2);
		}
		strver1 = strver2 + "." + strver3 + "." + strver4;
		m_UIInfo.m_Label_Version.text = strver1;
	}

	void SaveMyServerList()
	{
		PlayerPrefs.SetInt(JsonHashIDs.ServerID,m_nCurServerID);
		for(int i=0;i<MyServerList.Count;i++)
		{
			if(MyServerList[i] == m_nCurServerID)
			{
				// Removes the current ID from its old position so that the Add below places it
				// last.
				MyServerList.Remove(MyServerList[i]);
				break;
			}
		}
		// With ten or more entries the oldest (index 0) is dropped, so the list stays at ten after
		// the Add.
		if(MyServerList.Count >= m_nOneAreaServerNum)
		{
			MyServerList.Remove(MyServerList[0]);
		}

		MyServerList.Add(m_nCurServerID);

		// Collapses duplicates before writing; for example [3,7,5] is stored as "3/7/5/" with a
		// trailing slash.
		Dictionary<int,int> MyServerD = new Dictionary<int, int>();
		for(int j=0;j<MyServerList.Count;j++)
		{
			if(!MyServerD.ContainsKey(MyServerList[j]))
			{
				MyServerD.Add(MyServerList[j],MyServerList[j]);
			}
		}

		string strInfo = string.Empty;
		foreach(int nId in MyServerD.Keys)
		{
			strInfo = strInfo + nId+"/";
		}

		string strKey = JsonHashIDs.MyServerID;
		PlayerPrefs.SetString(strKey,strInfo);
	}

	void GetMyServerList()
	{
		MyServerList.Clear();
		
		string strKey = JsonHashIDs.MyServerID;
		string strList = PlayerPrefs.GetString(strKey);
		
		string[] strSplite = strList.Split('/');
		for(int j=0;j<strSplite.Length;j++)
		{
			// Skips the empty piece after the trailing slash and an empty or missing key; any
			// non-numeric piece makes int.Parse throw.
			if(!string.IsNullOrEmpty(strSplite[j]))
			{
				MyServerList.Add(int.Parse(strSplite[j]));
			}
		}
	}

	public void Close()
	{
		// The list is saved before the frame is destroyed, so the last chosen server is kept for
		// the next session.
		SaveMyServerList ();

		base.Destory();

		Mgr.UI.Destory(FrameID.FRAME_NOTICE);

		Unlock();
	}

	void ShowArea()
	{
		UIButton _startbutton = m_UIInfo.m_Button_MyServer.GetComponent<UIButton>();
		if (_startbutton != null) _startbutton.isEnabled = true;

		foreach (GameObject obj in m_GetAreaBtnInfos.Keys)
		{
			Destroy (obj);
		}
		m_GetAreaBtnInfos.Clear ();

		int nSize = Mgr.Instance.initServer.serverConfig.GetGameServerList ().Count;
		// Area count is the ceiling of servers divided by ten: 23 servers give 2 + 1 = 3 areas.
		nMaxAreaNum = nSize / m_nOneAreaServerNum + (nSize%m_nOneAreaServerNum>0?1:0);
		for (int i=0;i<nMaxAreaNum;i++) {
			AddAreaBtn(i);
		}
	}

	void AddAreaBtn(int nIndex)
	{
		GameObject obj = (GameObject)Instantiate (m_UIInfo.m_Button_ServerBig);
		obj.transform.parent = m_UIInfo.m_Panel2.transform;
		obj.transform.localScale = Vector3.one;
		// Stacks areas upward 75 units apart, ending at y=115; with 3 areas, areas 1, 2 and 3 land
		// at -35, 40 and 115.
		obj.transform.localPosition = new Vector3 (0, 115 - (nMaxAreaNum - m_nAreaInfoNum - 1)*75, 0);
		obj.SetActive (true);
		
		m_nAreaInfoNum++;

		UIButton _startbutton = obj.GetComponent<UIButton>();
		// The counter was just incremented, so it now equals this button's 1-based area; the
		// current area's button is disabled to mark it selected.
		if (_startbutton != null) _startbutton.isEnabled = m_nAreaInfoNum != m_nCurAreaNo;
		
		m_GetAreaBtnInfos.Add(obj,m_nAreaInfoNum);
		
		UILabel label = obj.transform.FindChild ("Label_ServerBig").GetComponent<UILabel> ();
		// The label shows list positions, not server IDs, always in steps of ten: area 2 reads "11
		// - 20".
		string area = (m_nAreaInfoNum*10-9).ToString() + " - " + m_nAreaInfoNum*10;
		CData_AttributeName_Element loginNumElem = DataHelper.GetValue_ByIndex_AttributeName("loginnum");
		if (label != null)
			label.text = SystemTextManager.ModifyString(loginNumElem.m_Name, "%d", area);
		
		UIEventListener.Get(obj).onClick = OnAreaBtnCloose;
	}
	
	public void OnAreaBtnCloose(GameObject go)
	{
		// A button missing from the map falls back to area 1.
		int nNo = 1;
		if (m_GetAreaBtnInfos.ContainsKey (go))
		{
			nNo = m_GetAreaBtnInfos[go];
		}

		m_nCurAreaNo = nNo;

		foreach (GameObject obj in m_GetAreaBtnInfos.Keys)
		{
			UIButton _startbutton = obj.GetComponent<UIButton>();
			if (_startbutton != null) _startbutton.isEnabled = obj != go;
		}
		
		// Rebuilds server buttons for the new area; the My Server button is re-enabled because
		// that view was left.
		ShowUI ();

		UIButton _mybutton = m_UIInfo.m_Button_MyServer.GetComponent<UIButton>();
		if (_mybutton != null) _mybutton.isEnabled = true;

	}

	public void ShowCurServer(int nServerID)
	{
		List<GameServerObj> serverList = Mgr.Instance.initServer.serverConfig.GetGameServerList ();
		int nSize = serverList.Count;

		int nCurIndex = 0;
				
		Dictionary<int,GameServerObj> dicServerIp = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
		// A known ID maps to its list index, then area = index/10 + 1; index 23 gives area 3. If
		// the ID is in the dictionary but not the list, the index stays 0 and area 1 is chosen.
		if (dicServerIp.ContainsKey(nServerID))
		{
			for (int j=0;j<nSize;j++)
			{
				if (serverList[j].ser_id == nServerID)
				{
					nCurIndex = j;
					break;
				}
			}
			
			m_nCurAreaNo = nCurIndex/m_nOneAreaServerNum + 1;
			
			m_UIInfo.m_Label_ServerName.text = dicServerIp[nServerID].ser_name;

			// ser_recommend is a bit field held as a string; int.Parse throws if it is not
			// numeric.
			int nRecom = int.Parse(dicServerIp[nServerID].ser_recommend);
			bool bHouse = ((nRecom & (int)JsonHashIDs.RecommendType.Recom_Maintenance) > 0 ? true : false);
			m_bIsMaintenance = bHouse;

			GameAllEx.Instance.InitSocket(nServerID);
		}
		else
		{
			// For an unknown ID the last server in the list is shown and connected, but
			// m_nCurServerID and the area are left unchanged.
			if (serverList.Count > 0)
			{
				int nLastAry = nSize-1;
				m_UIInfo.m_Label_ServerName.text = serverList[nLastAry].ser_name;

				int nServerID01 = serverList[nLastAry].ser_id;
				if (dicServerIp.ContainsKey(nServerID01))
				{
					int nRecom = int.Parse(dicServerIp[nServerID01].ser_recommend);
					bool bHouse = ((nRecom & (int)JsonHashIDs.RecommendType.Recom_Maintenance) > 0 ? true : false);
					m_bIsMaintenance = bHouse;
				}
				GameAllEx.Instance.InitSocket(serverList[nLastAry].ser_id);
			}
		}
	}
	
	void ShowUI()
	{
		foreach (GameObject obj in m_GetServerBtnInfos.Keys)
		{
			Destroy(obj);
		}
		m_GetServerBtnInfos.Clear ();
		
		m_nServerInfoNum = 0;
		
		int nNo = 1;
		foreach (GameServerObj item in Mgr.Instance.initServer.serverConfig.GetGameServerList ()) {
			// nNo counts list positions from 1, so area 2 keeps items 11 through 20.
			if(nNo <= m_nCurAreaNo*m_nOneAreaServerNum && nNo > (m_nCurAreaNo-1)*m_nOneAreaServerNum)
			{
				AddServerBtn(item);
			}
			nNo++;
		}
		nCurMaxServerNum = m_GetServerBtnInfos.Count;
		SortServerBtn ();

		ShowUserName ();

		// Rebuilding the list also ends any login lock.
		Unlock();
	}

	void InitRecommendID()
	{
		// Picks the first server whose HaveHouse bit is set; if none has it, nRecommendID keeps
		// its previous value, which starts at 0.
		foreach (GameServerObj item in Mgr.Instance.initServer.serverConfig.GetGameServerList ()) 
		{
			int nRecom = int.Parse(item.ser_recommend);
			bool bHouse = ((nRecom & (int)JsonHashIDs.RecommendType.Recom_HaveHouse) > 0 ? true : false);
			if(bHouse)
			{
				nRecommendID = item.ser_id;
				break;
			}
		}
	}
	
	void SortServerBtn()
	{
		int nNo = 1;

		foreach (GameObject obj in m_GetServerBtnInfos.Keys)
		{
			// Two columns at x=-180 and 170, rows 75 apart down from y=200, counted back from the
			// last key: with 3 buttons, keys 1 to 3 go to (-180,125), (170,200), (-180,200).
			obj.transform.localPosition = new Vector3(-180 + (nCurMaxServerNum - nNo)%2*350,200 - (nCurMaxServerNum - nNo)/2*75,0);
			nNo++;
		}
	}
	
	void AddServerBtn(GameServerObj item)
	{
		int nRecom = int.Parse(item.ser_recommend);
		
		GameObject obj = (GameObject)Instantiate (m_UIInfo.m_Button_Server);
		obj.transform.parent = m_UIInfo.m_Panel1.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		obj.SetActive (true);
		
		
		UILabel labelName = obj.transform.FindChild ("Label_ServerNameC").GetComponent<UILabel> ();
		if(labelName!=null)
		{
			labelName.text = item.ser_name;
		}
		
		UISprite sprCurServer = obj.transform.FindChild ("Sprite_checkon").GetComponent<UISprite> ();
		if(sprCurServer!=null)
		{
			sprCurServer.gameObject.SetActive(item.ser_id == m_nCurServerID);
		}
		
		// The HaveHouse bit shows the new and recommend badges and hides the hot badge; the hot
		// badge shows only when the bit is clear.
		bool bHouse = ((nRecom & (int)JsonHashIDs.RecommendType.Recom_HaveHouse) > 0 ? true : false);
		UISprite sprHot = obj.transform.FindChild ("Sprite_HotServer").GetComponent<UISprite> ();
		if(sprHot!=null)
		{
			sprHot.gameObject.SetActive(!bHouse);
		}

		UISprite sprNew = obj.transform.FindChild ("Sprite_newServer").GetComponent<UISprite> ();
		if(sprNew!=null)
		{
			sprNew.gameObject.SetActive(bHouse);
		}

		UISprite sprRef = obj.transform.FindChild ("Sprite_Recommend").GetComponent<UISprite> ();
		if(sprRef!=null)
		{
			sprRef.gameObject.SetActive(bHouse);
		}
		
		bool bRepair = ((nRecom & (int)JsonHashIDs.RecommendType.Recom_Maintenance) > 0 ? true : false);
		
		UISprite sprRepair = obj.transform.FindChild ("Sprite_maintenance").GetComponent<UISprite> ();
		if(sprRepair!=null)
		{
			sprRepair.gameObject.SetActive(bRepair);
		}
		
		// The have-player badge is always hidden.
		UISprite sprPlayer = obj.transform.FindChild ("Sprite_haveplayer").GetComponent<UISprite> ();
		if(sprPlayer!=null)
		{
			sprPlayer.gameObject.SetActive(false);
		}
		
		UISprite sprRecently = obj.transform.FindChild ("Sprite_Recently").GetComponent<UISprite> ();
		if(sprRecently!=null)
		{
			// Checkon and recently both mark the current server the same way.
			sprRecently.gameObject.SetActive(item.ser_id == m_nCurServerID);
		}
		
		
		m_GetServerBtnInfos.Add(obj,item.ser_id);
		m_nServerInfoNum++;
		
		UIEventListener.Get(obj).onClick = OnServerBtnCloose;
	}
	
	public void OnServerBtnCloose(GameObject go)
	{
		int nServer = 0;
		// A button not in the map selects ID 0, which ShowCurServer treats as unknown.
		if (m_GetServerBtnInfos.ContainsKey (go))
		{
			nServer = m_GetServerBtnInfos[go];
		}

		m_nCurServerID = nServer;
		
		ShowCurServer (m_nCurServerID);

		// A new server choice clears the SystemData login flag and dialog ID.
		UnitySystemConf.SystemData.isLogin = false;
		UnitySystemConf.SystemData.shDialogID = -1;
	}

	void OnBtnChangeServer(GameObject go)
	{
		//重新检测版本
		if (!bInitArea)
		{
			bInitArea = true;
			RefServerList();
		}
		
		Mgr.Instance.initServer.ReUpdateVersion(OnCheckVersionComplete);
	}
	
	void OnCheckVersionComplete(System.Object obj)
	{
		RefServerList (false);
	}

	void OnBtnChangeID(GameObject go)
	{
	}

	void OnBtnLoginIn(GameObject go)
	{
        SdkConector.g_AccountType = eAccountType.eAccount_Test;

		// Maintenance only shows a tip; the login still goes ahead.
		if(m_bIsMaintenance)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,10092);
		}

		// The enter sound plays only on the first login press of this panel's lifetime.
		if(!isStartGame)
		{
			MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle",false,1.0f,true);
			isStartGame = true;
		}

		string name = GetName ();
		if(string.IsNullOrEmpty (name))
		{
            System.Random rd = new System.Random();
            // With no typed or cached name, a random number from 0 to 999999998 is used as the
            // test uid.
            name = rd.Next(0, 999999999).ToString();
		}
		SdkConector.g_strGameUid = name;
		
		GameAllEx.Instance.LoginEX();

		Lock(c_fLockDur);
	}

	void OnBtnNotice(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_NOTICE, null, true, eUIPrioType.Prio_Default);
	}

	void OnBtnMyServer(GameObject go)
	{
		foreach (GameObject obj in m_GetAreaBtnInfos.Keys)
		{
			UIButton _startbutton = obj.GetComponent<UIButton>();
			if (_startbutton != null) _startbutton.isEnabled = true;
		}
		
		UIButton _startbutton0 = go.GetComponent<UIButton>();
		if (_startbutton0 != null) _startbutton0.isEnabled = false;
		
		foreach (GameObject obj in m_GetServerBtnInfos.Keys)
		{
			Destroy(obj);
		}
		m_GetServerBtnInfos.Clear ();

		m_nServerInfoNum = 0;

		if(MyServerList.Count <= 0)
		{
			return;
		}

		Dictionary<int,GameServerObj> dicServerIp = Mgr.Instance.initServer.serverConfig.GetGameServerDic();
		for(int i=0;i<MyServerList.Count;i++)
		{
			if(dicServerIp.ContainsKey(MyServerList[i]))
			{
				AddServerBtn(dicServerIp[MyServerList[i]]);
			}
		}

		nCurMaxServerNum = m_GetServerBtnInfos.Count;
		SortServerBtn ();		
	}

	void OnBtnFaceBook(GameObject go)
	{
        SdkConector.g_AccountType = eAccountType.eAccount_3rdPlat;

		//检测本地是否已登录过
		string strAccount = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_3rdPlat);
		string strToken = GameAllEx.Instance.getLocalCatchToken(eAccountType.eAccount_3rdPlat);

		// Without both a cached account and a token, the SDK login is shown; otherwise the cached
		// pair is sent straight to LoginEX. Both paths lock the buttons.
		if(string.IsNullOrEmpty(strAccount) || string.IsNullOrEmpty(strToken))
		{
			//未登录过则 弹登录验证
			SdkConector.SdkLogin();
		}
		else
		{
			SdkConector.g_strOgrToken = strToken;
			SdkConector.g_strGameUid = strAccount;

			//调用服务器登录
			GameAllEx.Instance.LoginEX();
		}

		Lock(c_fLockDur);
	}

	void OnBtnGuest(GameObject go)
	{
        SdkConector.g_AccountType = eAccountType.eAccount_Guest;

		string strAccount = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_Guest);
		// Reuses the cached guest account; only a first-time guest gets a new random account.
		if(string.IsNullOrEmpty(strAccount))
		{
			strAccount = GameAllEx.Instance.randGuestAccount();
		}

		SdkConector.g_strGameUid = strAccount;

		GameAllEx.Instance.LoginEX();

		Lock(c_fLockDur);
	}

	/// <summary>
	/// Logs out of the SDK and clears the cached third-party account; no lock is applied.
	/// </summary>
	void OnBtnFBCancel(GameObject go)
	{
        //退出账号
		SdkConector.SdkLogout();

		//清空本地账号
		GameAllEx.Instance.clearLocalCatchAccount(eAccountType.eAccount_3rdPlat);
	}

	public string GetName()
	{
		string strName = string.Empty;
		// Typed text wins; otherwise the cached test account is used and also written into the
		// label. The result is empty if neither exists.
		if (m_UIInfo.m_Label1.text != string.Empty)
		{
			strName = m_UIInfo.m_Label1.text;
		}
		else
		{
			string strAccount = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_Test);

			if(strAccount != string.Empty)
			{
				m_UIInfo.m_Label1.text = strAccount;
				strName = strAccount;
			}
		}

		return strName;
	}

	public void ShowUserName()
	{
		// Clears the field first, so text from an earlier entry does not remain when no account is
		// cached.
		m_UIInfo.m_Label1.text = string.Empty;
		string strAccount = GameAllEx.Instance.getLocalCatchAccount(eAccountType.eAccount_Test);
		if(strAccount != string.Empty)
		{
			m_UIInfo.m_Label1.text = strAccount;
		}
	}
}
