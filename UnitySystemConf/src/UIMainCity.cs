/*
 * Drives the main-city scene. On entering, it reads the player's saved list of hero IDs, places at
 * most one hero on each of spots 1-5 and up to three overflow heroes on separate free spots, and
 * reacts to a hero under the pointer with its animation, music and a timed chain of speech
 * bubbles. ShowBattleHeros decides the placement. For prefabs that are not cached, it parks the
 * placement in m_Unitname2PosCfg until createPlayer receives the loaded object. Every spawned hero
 * is kept in m_Allhero so a later rebuild or ClearData can destroy it, and Update advances the
 * bubbles before polling the pointer each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class UIMainCity : MonoBehaviour
{
	public Dictionary<Enum_PrefabName, GameObject> m_prefab;

	/// <summary>
	/// Unit names of the heroes from the saved list that exist in the hero table; rebuilt on every
	/// EnterMainCity.
	/// </summary>
	public List<string> m_ListHeroNames = new List<string>();

	/// <summary>
	/// Placement recorded for each prefab whose load is pending, keyed by unit name. createPlayer
	/// looks up the loaded object's name here, so the key must equal the prefab name. Entries stay
	/// until ExitMainCity, so within one visit a name already present is never queued again.
	/// </summary>
	private Dictionary<string, CHeroPosCfg> m_Unitname2PosCfg = new Dictionary<string, CHeroPosCfg>();

	public GameObject heroListPanel;

	public GameObject m_uiFeedDragon;

	public UIButton m_button_openHeroList;

	public GameObject m_heroListButton;

	/// <summary>
	/// Hero IDs parsed from the saved '/'-separated string. Their order matters to ShowBattleHeros,
	/// which compares each hero only with the heroes after it.
	/// </summary>
	public int[] m_HeroIds;

	public GameObject spawnobj;

	/// <summary>
	/// Running Playertalk entries. CheckClickRole starts a talk only when IsTalkDone finds none for
	/// that role, so there is at most one per role.
	/// </summary>
	public ArrayList m_talkList = new ArrayList();

	/// <summary>
	/// Update skips all talk processing while this is false.
	/// </summary>
	private bool isshowtalk;

	public List<GameObject> m_Allhero = new List<GameObject>();

	public int hoverRoleId;

	/// <summary>
	/// Called after a scene load; any scene type other than the main city counts as leaving it.
	/// </summary>
	public void LevelWasLoaded()
	{
		if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity)
		{
			this.EnterMainCity();
		}
		else
		{
			this.ExitMainCity();
		}
	}

	/// <summary>
	/// Callback for asynchronous prefab loads. A loaded object with no recorded placement, for
	/// example after ExitMainCity cleared the table, is dropped without spawning.
	/// </summary>
	private void createPlayer(UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}
		string key = obj.name;
		if (this.m_Unitname2PosCfg.ContainsKey(key))
		{
			CHeroPosCfg cHeroPosCfg = this.m_Unitname2PosCfg[key];
			this.createOnePlayerShow(obj, cHeroPosCfg.pos, cHeroPosCfg.scale, cHeroPosCfg.playaction, cHeroPosCfg.actiondefault, cHeroPosCfg.roty, cHeroPosCfg.playRandomAction, cHeroPosCfg.fressRandomAction, cHeroPosCfg.heroId, cHeroPosCfg.name, cHeroPosCfg.replace, cHeroPosCfg.isfreepos);
		}
	}

	public void EnterMainCity()
	{
		this.m_ListHeroNames.Clear();
		Mgr.UI.Active(FrameID.FRAME_CITYMAIN, null, true, eUIPrioType.Prio_Default);
		string text = string.Empty;
		// The show list is saved per account by appending the user ID to the key.
		text = PlayerPrefs.GetString(JsonHashIDs.maincityshow + UnitySystemConf.SystemData.uID);
		// With nothing saved, the list falls back to the main hero alone; e.g. a main hero ID of 1
		// gives the string "1/".
		if (text.Length < 1)
		{
			text = Data_HeroProperty.MainHeroID.ToString();
			text += "/";
		}
		this.m_HeroIds = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, '/'));
		for (int i = 0; i < this.m_HeroIds.Length; i++)
		{
			CData_Hero_Element value_ByID = CData_Hero.GetInstance().GetValue_ByID(this.m_HeroIds[i]);
			// IDs missing from the hero table are left out of the name list but stay in m_HeroIds.
			if (!value_ByID.m_bError)
			{
				this.m_ListHeroNames.Add(value_ByID.m_UnitName);
			}
		}
		this.ShowBattleHeros();
		ReceiptVerify.processNextOne();
	}

	/// <summary>
	/// Destroys the current heroes and places them again. A hero keeps its spot only if no earlier
	/// hero has taken it and no later hero for the same spot has a lower m_PosSort. An equal sort
	/// is settled by a coin flip. Heroes who lose go to the free list and are placed afterwards on
	/// the free-spot entries.
	/// </summary>
	public void ShowBattleHeros()
	{
		foreach (GameObject o in this.m_Allhero)
		{
			UnityEngine.Object.Destroy(o);
		}
		this.m_Allhero.Clear();
		int[] freeHeroIds = new int[5];
		// A non-zero entry means spot index + 1 is still open; it is set to 0 once a hero takes
		// it.
		int[] openSpots = new int[]
		{
			1,
			2,
			3,
			4,
			5
		};
		int freeHeroCount = 0;
		for (int i = 0; i < this.m_HeroIds.Length; i++)
		{
			int heroId = this.m_HeroIds[i];
			CData_HeroShowPos_Element value_ByID = CData_HeroShowPos.GetInstance().GetValue_ByID(heroId);
			if (!value_ByID.m_bError && value_ByID.m_PosID <= 5)
			{
				// Once three heroes wait for free spots, the whole scan stops, so later heroes are
				// not placed at all.
				if (freeHeroCount >= 3)
				{
					break;
				}
				if (openSpots[value_ByID.m_PosID - 1] == 0)
				{
					freeHeroIds[freeHeroCount] = heroId;
					freeHeroCount++;
				}
				else
				{
					bool movedToFree = false;
					// A later hero for the same spot with a lower m_PosSort sends this hero to the
					// free list. An equal sort does so with probability one half, because integer
					// Random.Range(1, 3) yields 1 or 2. If the flip says stay, the search goes on
					// with the remaining heroes.
					for (int j = i + 1; j < this.m_HeroIds.Length; j++)
					{
						CData_HeroShowPos_Element value_ByID2 = CData_HeroShowPos.GetInstance().GetValue_ByID(this.m_HeroIds[j]);
						if (!value_ByID2.m_bError)
						{
							if (value_ByID2.m_PosID == value_ByID.m_PosID)
							{
								if (value_ByID2.m_PosSort < value_ByID.m_PosSort)
								{
									movedToFree = true;
									freeHeroIds[freeHeroCount] = heroId;
									freeHeroCount++;
									break;
								}
								if (value_ByID2.m_PosSort == value_ByID.m_PosSort)
								{
									movedToFree = (UnityEngine.Random.Range(1, 3) == 2);
									if (movedToFree)
									{
										freeHeroIds[freeHeroCount] = heroId;
										freeHeroCount++;
										break;
									}
								}
							}
						}
					}
					if (!movedToFree)
					{
						CData_Hero_Element value_ByID3 = CData_Hero.GetInstance().GetValue_ByID(heroId);
						if (!value_ByID3.m_bError)
						{
							string str = value_ByID3.m_UnitName;
							// The main hero wearing a fashion uses the prefab named by
							// MainHeroName instead of its table unit name. Under low memory or
							// custom performance settings, every other hero is skipped, and its
							// spot stays open.
							if (heroId == Data_HeroProperty.MainHeroID && UnitySystemConf.SystemData.m_stFashion.m_ucFashionID > 0)
							{
								str = Data_HeroProperty.MainHeroName;
							}
							else if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.Low || PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low)
							{
								continue;
							}
							// A cached prefab is spawned at once; otherwise the placement is
							// stored and an asynchronous load calls createPlayer later.
							GameObject x = Game.ResourceManager.Instance.TryGetResObj(str, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
							if (x == null)
							{
								if (!this.m_Unitname2PosCfg.ContainsKey(str))
								{
									CHeroPosCfg value = new CHeroPosCfg(value_ByID.m_PosCoordinate, value_ByID.m_HeroScale, value_ByID.m_MainPosAction, value_ByID.m_FreePosAction, value_ByID.m_RotationFix, value_ByID.m_MainPosRandAction, value_ByID.m_FreePosPressAction, heroId, value_ByID3.m_Name, false)
									{
										isfreepos = (value_ByID.m_ID >= 1000)
									};
									this.m_Unitname2PosCfg.Add(str, value);
									Game.ResourceManager.Instance.AddArtPrefab(str, ResMgr.Resource.UFResUseType.Prefab_GeneralArt, new Action<UnityEngine.Object>(this.createPlayer), null, true, false);
								}
							}
							else
							{
								this.createOnePlayerShow(x, value_ByID.m_PosCoordinate, value_ByID.m_HeroScale, value_ByID.m_MainPosAction, value_ByID.m_FreePosAction, value_ByID.m_RotationFix, value_ByID.m_MainPosRandAction, value_ByID.m_FreePosPressAction, heroId, value_ByID3.m_Name, false, value_ByID.m_ID >= 1000);
							}
							// The spot is marked taken even while the prefab is still loading, so
							// a later hero for the same spot goes to the free list.
							openSpots[value_ByID.m_PosID - 1] = 0;
						}
					}
				}
			}
		}
		// Low performance settings drop every free-spot hero.
		if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.Low || PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low)
		{
			if (freeHeroCount > 0)
			{
				freeHeroCount = 0;
			}
		}
		int freePosIndex = 0;
		for (int k = 0; k < freeHeroCount; k++)
		{
			int freeHeroId = freeHeroIds[k];
			// Free spots are show-position entries 1000, 1001, ... in order. freePosIndex advances
			// only after a hero with a valid table entry is handled, so an invalid hero uses up no
			// spot. Position, scale and rotation come from the free-spot entry; animations come
			// from the hero's own entry.
			CData_HeroShowPos_Element value_ByID4 = CData_HeroShowPos.GetInstance().GetValue_ByID(freePosIndex + 1000);
			CData_HeroShowPos_Element value_ByID5 = CData_HeroShowPos.GetInstance().GetValue_ByID(freeHeroId);
			if (!value_ByID4.m_bError && value_ByID4.m_PosID < 5)
			{
				CData_Hero_Element value_ByID6 = CData_Hero.GetInstance().GetValue_ByID(freeHeroId);
				if (!value_ByID6.m_bError)
				{
					string unitname = value_ByID6.m_UnitName;
					GameObject x2 = Game.ResourceManager.Instance.TryGetResObj(unitname, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
					if (x2 == null)
					{
						if (!this.m_Unitname2PosCfg.ContainsKey(unitname))
						{
							CHeroPosCfg value2 = new CHeroPosCfg(value_ByID4.m_PosCoordinate, value_ByID4.m_HeroScale, value_ByID5.m_MainPosAction, value_ByID5.m_FreePosAction, value_ByID4.m_RotationFix, value_ByID5.m_MainPosRandAction, value_ByID5.m_FreePosPressAction, freeHeroId, value_ByID6.m_Name, true)
							{
								isfreepos = (value_ByID4.m_ID >= 1000)
							};
							this.m_Unitname2PosCfg.Add(unitname, value2);
							Game.ResourceManager.Instance.AddTaskLoad(unitname, new Action<UnityEngine.Object>(this.createPlayer));
						}
					}
					else
					{
						this.createOnePlayerShow(x2, value_ByID4.m_PosCoordinate, value_ByID4.m_HeroScale, value_ByID5.m_MainPosAction, value_ByID5.m_FreePosAction, value_ByID4.m_RotationFix, value_ByID5.m_MainPosRandAction, value_ByID5.m_FreePosPressAction, freeHeroId, value_ByID6.m_Name, true, value_ByID4.m_ID >= 1000);
					}
					freePosIndex++;
				}
			}
		}
	}

	/// <summary>
	/// True when the role has no running talk; a linear scan of m_talkList.
	/// </summary>
	public bool IsTalkDone(int roleid)
	{
		foreach (object obj in this.m_talkList)
		{
			Playertalk playertalk = (Playertalk)obj;
			if (playertalk.roleid == roleid)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Casts a ray from the current mouse position, up to 9 units, against the "player" layer that
	/// createOnePlayerShow gives every hero. A hit hero with touchCnt 0 and no running talk starts
	/// a talk, its music and a one-shot animation. The talk needs a child named headbox for its
	/// position, but the music and animation play without it.
	/// </summary>
	private void CheckClickRole()
	{
		Camera main3DCamera = StaticMethod.GetMain3DCamera();
		if (main3DCamera == null)
		{
			return;
		}
		Ray ray = main3DCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, 9f, 1 << LayerMask.NameToLayer("player")) && raycastHit.transform != null)
		{
			RoleAnimation component = raycastHit.transform.gameObject.GetComponent<RoleAnimation>();
			if (component && component.touchCnt == 0)
			{
				if (this.IsTalkDone(component.roleId))
				{
					Transform transform = raycastHit.transform.FindChild("headbox");
					if (transform)
					{
						Playertalk playertalk = new Playertalk();
						playertalk.roleid = component.roleId;
						playertalk.talkid = this.SelectTalkID(playertalk.roleid);
						Dictionary<int, CData_Talk_Element> value_ByTalkID = CData_Talk.GetInstance().GetValue_ByTalkID(playertalk.talkid);
						// allstep is the number of lines in the chosen talk. The bubble created
						// here shows step 1, and Update shows the rest.
						playertalk.allstep = value_ByTalkID.Count;
						playertalk.pos = transform.position;
						playertalk.index = 0;
						StoryLineTalk storytalk = new StoryLineTalk();
						playertalk.storytalk = storytalk;
						// The bubble sits 0.3 units to the left of the head box.
						playertalk.storytalk.Create(playertalk.talkid, playertalk.pos.x - 0.3f, playertalk.pos.y, playertalk.pos.z, 32, 1, StoryLineTalk.TalkType.TT_CITY);
						if (!this.m_talkList.Contains(playertalk))
						{
							this.m_talkList.Add(playertalk);
						}
						this.isshowtalk = true;
					}
					if (UI_CityMainLogic.Instance() != null)
					{
						UI_CityMainLogic.Instance().PlayRoleMusic(component.roleId);
					}
					component.PlayOneTime();
				}
			}
		}
	}

	public void ClearTalk()
	{
		this.isshowtalk = false;
		this.m_talkList.Clear();
	}

	/// <summary>
	/// Picks a random entry of the hero's chatwords. Integer Random.Range excludes the upper bound,
	/// so the index stays inside the array. A hero missing from the table gets talk ID 1.
	/// </summary>
	public int SelectTalkID(int heroid)
	{
		int[] chatwords = null;
		CData_Hero_Element value_ByID = CData_Hero.GetInstance().GetValue_ByID(heroid);
		if (!value_ByID.GetError())
		{
			chatwords = value_ByID.m_chatwords;
			return chatwords[UnityEngine.Random.Range(0, chatwords.Length)];
		}
		return 1;
	}

	/// <summary>
	/// Instantiates one hero with yaw roty and adds it to m_Allhero. At a free spot the table scale
	/// multiplies the prefab's own scale (prefab 0.5 with scale 2 gives 1); elsewhere it replaces
	/// it (scale 2 gives 2).
	/// </summary>
	private GameObject createOnePlayerShow(UnityEngine.Object profabs, Vector3 pos, float scale, string playaction, string actiondefault, float roty, string playRandomAction, string fressRandomAction, int heroId, string name, bool replace, bool isfreepos = false)
	{
		GameObject gameObject = (GameObject)profabs;
		if (gameObject == null)
		{
			return null;
		}
		GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(gameObject, pos, Quaternion.Euler(new Vector3(0f, roty, 0f)));
		this.m_Allhero.Add(gameObject2);
		if (isfreepos)
		{
			gameObject2.transform.localScale = gameObject2.transform.localScale * scale;
		}
		else
		{
			gameObject2.transform.localScale = new Vector3(scale, scale, scale);
		}
		int layer = LayerMask.NameToLayer("player");
		// This is the layer CheckClickRole raycasts against.
		ComFunc.ChangeLayer(gameObject2, false, layer);
		RoleAnimation roleAnimation = gameObject2.AddComponent<RoleAnimation>();
		roleAnimation.SetRoleAnimation(heroId, playaction, playRandomAction, actiondefault, fressRandomAction, profabs.name, roty, replace);
		roleAnimation.PlayAnimation(heroId);
		// When arriving from the map, the main hero's music plays once, unless the city tutorial
		// runs. The flag is then reset, so later spawns do not repeat it.
		if (heroId == Data_HeroProperty.MainHeroID && GameAllEx.Instance.mapToMaincity)
		{
			if (!CTutorial.IsGuideInCity())
			{
				UI_CityMainLogic.Instance().PlayRoleMusic(heroId);
			}
			GameAllEx.Instance.SetFromMapOrMaincity(false, false);
		}
		// With bShadowOn set, the child named Shadow is hidden; otherwise it is shown.
		if (PreformanceStrategy.Instance.bShadowOn)
		{
			Transform transform = gameObject2.transform.FindChild("Shadow");
			if (transform != null)
			{
				transform.gameObject.SetActive(false);
			}
		}
		else
		{
			Transform transform2 = gameObject2.transform.FindChild("Shadow");
			if (transform2 != null)
			{
				transform2.gameObject.SetActive(true);
			}
		}
		return gameObject2;
	}

	public void ExitMainCity()
	{
		Mgr.UI.DeActive(FrameID.FRAME_CITYMAIN);
		Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
		// Clearing the placements first means loads still in flight find nothing in createPlayer
		// and spawn no hero.
		this.m_Unitname2PosCfg.Clear();
		this.ClearTalk();

		LuaGameMain luaGameMain = GameAllEx.getLuaGameMain();
		if (luaGameMain)
			luaGameMain.ExcuGlobalLuaFunc("funcExitMainCity", new object[0]);
		this.ClearData();

	}

	public void ClearData()
	{
		foreach (GameObject o in this.m_Allhero)
		{
			UnityEngine.Object.Destroy(o);
		}
		this.m_Allhero.Clear();
		if (this.spawnobj != null)
		{
			// The SpawnAI clears its data before its object is destroyed.
			this.spawnobj.GetComponent<SpawnAI>().ClearData();
			UnityEngine.Object.Destroy(this.spawnobj);
		}
	}

	/// <summary>
	/// Does nothing while the iOS review flag is set or the pointer is over any UI widget other
	/// than uiRoot; in that case talk timers pause too.
	/// </summary>
	private void Update()
	{
		if (InitServerConfig.bIosReview)
		{
			return;
		}
		if (UICamera.hoveredObject != null && UICamera.hoveredObject.name != "uiRoot")
		{
			return;
		}
		if (this.isshowtalk)
		{
			for (int i = 0; i < this.m_talkList.Count; i++)
			{
				Playertalk playertalk = this.m_talkList[i] as Playertalk;
				// Each line shows for 2 seconds. With allstep 3: step 1 appears on the hit, step 2
				// after 2 s, step 3 after 4 s, and after 6 s the entry is removed.
				playertalk.talktime -= Time.deltaTime;
				if (playertalk.talktime <= 0f)
				{
					playertalk.talktime = 2f;
					playertalk.index++;
					if (playertalk.storytalk != null)
					{
						playertalk.storytalk.Destroy();
					}
					if (playertalk.index < playertalk.allstep)
					{
						playertalk.storytalk = new StoryLineTalk();
						playertalk.storytalk.Create(playertalk.talkid, playertalk.pos.x - 0.3f, playertalk.pos.y, playertalk.pos.z, 32, playertalk.index + 1, StoryLineTalk.TalkType.TT_CITY);
					}
					else
					{
						this.m_talkList.Remove(playertalk);
						if (this.m_talkList.Count == 0)
						{
							this.isshowtalk = false;
						}
					}
				}
			}
		}
		this.CheckClickRole();
	}

	private void Destroy()
	{
		Debug.Log("+++++++++");
	}
}
/// <summary>
/// State of one running talk: index is the zero-based line on screen, storytalk is its bubble, and
/// talktime is the seconds left before the next line.
/// </summary>
public class Playertalk
{
	public int index = -1;

	public int roleid;

	public int talkid;

	public int allstep;

	public Vector3 pos;

	public StoryLineTalk storytalk;

	public float talktime = 2f;
}
