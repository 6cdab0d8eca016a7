using System.Collections;
using System.Collections.Generic;
using UnitySystemConf;
using UnityEngine;
using System;
using HeroKeyInfo = UnitySystemConf.SystemData.HeroKeyInfo;
using FashionInfo = UnitySystemConf.SystemData.FashionInfo;

public class BetterCreater : BetterCreaterBase
{
	/// <summary>
	/// BetterMain on the same GameObject, found in Start. It owns playerList, emenyAllList and
	/// emenyAllList2, and every creation step here adds to those lists.
	/// </summary>
	protected BetterMain btmain;
	/// <summary>
	/// StateController on the same GameObject. It collects every created RoleStates, the enemy
	/// GameObjects (m_EnemyCamp), the halo owners, and the life totals.
	/// </summary>
	protected StateController stateCon;
	public List<UnityEngine.GameObject> m_helpHeroUI = new List<UnityEngine.GameObject>();

	/// <summary>
	/// True in normal play. Start sets it to the opposite of GameAllEx.isTest. When false,
	/// SetPlayer keeps skills the hero has no level for, and LoadInIt gives all player units and
	/// first-list enemy units float.MaxValue HP.
	/// </summary>
	private bool limitSkillByLv = true;

	/// <summary>
	/// Calls freeRes on every non-null unit in playerList and in both sets of enemy teams. Only
	/// playerList is cleared afterwards; the enemy team lists keep their entries. It then asks
	/// Unity to unload unused assets and forces a garbage collection.
	/// </summary>
	public void TestRemovePlayer()
	{
		BaseUnitAI obj;
		for (int ii = 0; ii < this.btmain.playerList.Count; ++ii)
		{
			obj = this.btmain.playerList[ii];
			if (null == obj)
			{
				continue;
			}
			// The list already holds BaseUnitAI, so this GetComponent looks the component up again
			// on the same GameObject.
			BaseUnitAI unitAi = obj.GetComponent<BaseUnitAI>();
			unitAi.freeRes();
			unitAi = null;
			obj = null;
		}
		for (int ii = 0; ii < this.btmain.emenyAllList.Count; ++ii)
		{
			EmenyTeams emenyTeams = this.btmain.emenyAllList[ii];
			for (int jj = 0; jj < emenyTeams.emenyList.Count; ++jj)
			{
				obj = emenyTeams.emenyList[jj];
				if (null == obj)
				{
					continue;
				}
				BaseUnitAI unitAi = obj.GetComponent<BaseUnitAI>();
				unitAi.freeRes();
				unitAi = null;
				obj = null;
			}
		}
		for (int ii = 0; ii < this.btmain.emenyAllList2.Count; ++ii)
		{
			EmenyTeams emenyTeams = this.btmain.emenyAllList2[ii];
			for (int jj = 0; jj < emenyTeams.emenyList.Count; ++jj)
			{
				obj = emenyTeams.emenyList[jj];
				if (null == obj)
				{
					continue;
				}
				BaseUnitAI unitAi = obj.GetComponent<BaseUnitAI>();
				unitAi.freeRes();
				unitAi = null;
				obj = null;
			}
		}
		// Only the player list is emptied here; emenyAllList and emenyAllList2 are left as they
		// are.
		this.btmain.playerList.Clear();
		UnityEngine.Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	// Use this for initialization
	void Awake()
	{
		// Awake only forwards to AwakeEnd on the base class; all the scene work waits for Start,
		// when sibling components can be fetched.
		this.AwakeEnd();
	}

	/// <summary>
	/// The order here matters. btmain and stateCon must be fetched before LoadInIt, because
	/// LoadInIt and everything it calls write into them. The camera, story and position steps run
	/// only after LoadInIt and StartEnd have built the units.
	/// </summary>
	void Start()
	{
		GameAllEx AllEx = GameAllEx.Instance;
		if ( AllEx )
		{
			// A test build (isTest true) turns limitSkillByLv off, which lifts the skill-level
			// limit and makes units near-immortal in LoadInIt.
			limitSkillByLv = !AllEx.isTest;
		}
		this.btmain = gameObject.GetComponent<BetterMain>();
		this.btmain.RoleCreater = this;
		this.stateCon = gameObject.GetComponent<StateController>();
		// Cleared first so that a non-PVP battle never keeps a stale flag. In PVP it becomes true
		// only when opponent data exists and its gun id is non-zero.
		this.stateCon.beHaveGunEnemy = false;
		//pvp set trick
		if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
		{
			PoolHeroDataDB enemy = getPvpHeroDataDB();
			stateCon.beHaveGunEnemy = (enemy != null && enemy.m_ucGunID != 0 );
		}
		this.LoadInIt();
		Mgr.UI.Active(FrameID.FRAME_BATTELMAIN);
		this.StartEnd();

		/// camera
		btmain.m_FightCamera = this.cm3d.transform.gameObject.AddComponent<FightCamera>();
		btmain.m_FightCamera.SetPos(cm3d.transform);
		//background color
		btmain.saveCamBkgndColor();
		//render effect
		btmain.checkBornCamEffect();
		//start storyline
		btmain.checkStoryLine(false);
		/// calculate center of furthest character
		float sumZ = 0f;
		GameRunOption option = gameObject.GetComponent<GameRunOption>();
		// BattleMidZ is the mean z of the first five entries in plyer_poslist, so that list must
		// hold at least five. For example, z values 0, 2, 4, 6, 8 give 20 / 5 = 4.
		for (int ii = 0; ii < 5; ++ii)
		{
			sumZ += option.plyer_poslist[ii].z;
		}
		btmain.BattleMidZ = sumZ / 5f;
		logCharInitInfos();

		// Pre-creates 12 HP bars, 20 floating texts and the fight numbers so the first hits do not
		// have to instantiate them. OnDestroy releases them.
		MonsterHpBar.Instance().preInstance(12);
		FightEffectText.Instance().preInstance(20);
		UINumber.preInstanceFightNumber();
	}

	void OnDestroy()
	{
		// Releases the pools filled in Start. Both calls go through the same singletons, so they
		// must still exist when this object is destroyed.
		MonsterHpBar.Instance().freeAll();
		UINumber.destroyFightNumber();
	}

	/// <summary>
	/// Works out a spawn point with y left at 0. x comes from xpos.m_UnitPos[totidx], the unit's
	/// slot in the line table. When isAdjusted is false and the scene's m_MapStartPos is 2, x is
	/// pushed 10 further. z comes from the BattlePosCfg row with id pos1num * 10 + posidx, at index
	/// curposidx. Any index outside its table, or any row with an error, leaves that component at
	/// 0.
	/// </summary>
	protected Vector3 calBornPos(byte posidx, byte pos1num, byte totidx, byte curposidx, CData_BattlePosCfg_Element xpos, bool isAdjusted = false) {
		Vector3 bornPos;
		bornPos = new Vector3();

		// For example, a unit with pose 2 in a team that has 3 pose-1 units reads row 32. The
		// second pose-2 unit (curposidx 1) takes that row's second z value.
		int bi = pos1num * 10 + posidx;

		if (totidx < xpos.m_UnitPos.Length && !xpos.GetError())
		{
			bornPos.x = xpos.m_UnitPos[totidx];
		}
		CData_EctypeScene_Element xmap = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
		// Enemy callers pass isAdjusted true, because their x table (row 2002 instead of 2001)
		// already accounts for the map start. Only the player side gets the +10 shift here.
		if (!isAdjusted && xmap.m_MapStartPos == 2)
		{
			bornPos.x += 10;
		}

		CData_BattlePosCfg_Element xbipos = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(bi);
		if (!xbipos.GetError() && curposidx < xbipos.m_UnitPos.Length)
		{
			bornPos.z = xbipos.m_UnitPos[curposidx];
		}

		return bornPos;
	}

	/// <summary>
	/// Builds the player side in two passes over SystemGlobal.m_BattleHero, then hands off to enemy
	/// creation and battle start. Pass one counts units per pose and resolves hero data that does
	/// not come from the player's save. Pass two creates each character, places it with those
	/// counts, and configures it. The post-creation steps (halos, HP, fire range, enemy count,
	/// drops) rely on both camps already existing.
	/// </summary>
	protected virtual void LoadInIt() {
		//clear bullet pool
		BulletBaseObject.onEnterBattle();
		EffectsPool.Reset();
		List<SystemGlobal.stBattleHero> herosInfos = SystemGlobal.GetInstance().m_BattleHero;

		// Counts heroes whose pose is 1; it is passed to SetPlayerSt for every hero in pass two.
		int poseidx1num = 0;

		// Both arrays are indexed by pose - 1, so they cover poses 1 to 3. poseallcnt holds the
		// total per pose after pass one. poseidxnum is the running index within each pose during
		// pass two.
		byte[] poseidxnum = new byte[3];
		byte[] poseallcnt = new byte[3];

		// Keyed by hero id. It holds HeroKeyInfo built here for heroes whose data is not taken
		// from SystemData.m_heroInfos: scripted team members and tutorial heroes. It is read again
		// in pass two and, for the scripted case, shown through herodataForUICreate.
		Dictionary<int, HeroKeyInfo> enemyHeroInfos = new Dictionary<int, HeroKeyInfo>();

		// A non-zero m_ComHeroID on the current pass's config selects the scripted team row. Its
		// per-hero arrays are read by the hero's index in m_HeroID.
		CData_EctypeCfg_Element xconfig = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		CData_EctypeComHero_Element xcomherocfg = new CData_EctypeComHero_Element();
		if (xconfig.m_ComHeroID != 0)
		{
			xcomherocfg = CData_EctypeComHero.GetInstance().GetValue_ByComHeroID(xconfig.m_ComHeroID);
		}

		// Bench heroes are taken to be the last entries of m_BattleHero, so only the first Count
		// minus bench entries are built. For example, 6 battle heroes with 1 on the bench gives
		// indices 0 to 4.
		int cur_player_num = (herosInfos.Count - SystemGlobal.s_PvpBenchHeros.Count);
		int heroind;
		CData_Hero_Element xheroCfg;

		//////////////////////////////////////////////////////
		// collection player info
		for ( heroind = 0; heroind < cur_player_num; ++heroind)
		{
			CData_Hero heroTable = CData_Hero.GetInstance();
			SystemGlobal.stBattleHero xbh = herosInfos[heroind];
			xheroCfg = heroTable.GetValue_ByID( xbh.nHeroId );

			//计算位置
			if (xheroCfg.m_Pose >= 1 && xheroCfg.m_Pose <= 3)
			{
				if (xheroCfg.m_Pose == 1)
				{
					++poseidx1num;
				}
				++poseallcnt[xheroCfg.m_Pose-1];
			}
			else
			{
				ILog.Warn("hero " + xheroCfg.m_ID + "pos cfg error");
			}

			SystemGlobal.stBattleHero pyHeroInfo = herosInfos[heroind];
			int curHeroId = pyHeroInfo.nHeroId;

			HeroKeyInfo herokeyInfo = null;

			//--- 特殊剧情中自动替换队伍
			if (xconfig.m_ComHeroID != 0)
			{
				List<int> heros = new List<int>(xcomherocfg.m_HeroID);
				// An owned hero is recorded with a null info, because herokeyInfo is still null
				// here. Pass two reads SystemData.m_heroInfos first for such heroes, so the null
				// entry is never used as data.
				if ( SystemData.m_heroInfos.ContainsKey( curHeroId ) )
				{
					if (!enemyHeroInfos.ContainsKey(curHeroId))
					{
						enemyHeroInfos.Add(curHeroId, herokeyInfo);
					}
					else
					{
						enemyHeroInfos[curHeroId] = herokeyInfo;
					}
				}
				else if ( heros.Contains( curHeroId ) )
				{
					int exInd = -1;
					for ( int jj = 0; jj < xcomherocfg.m_HeroID.Length; ++jj )
					{
						if (xcomherocfg.m_HeroID[jj] == curHeroId)
						{
							exInd = jj;
							break;
						}
					}
					if (exInd >= 0)
					{
						List<int> gridlvInf = new List<int>();
						foreach (int blv in xcomherocfg.m_GridLevel)
						{
							gridlvInf.Add(blv);
						}
						List<int> skllvInf = new List<int>();
						foreach (int blv in xcomherocfg.m_HeroLevel)
						{
							skllvInf.Add(blv);
						}
						// Relation levels are narrowed to byte, so values above 255 wrap.
						byte[] relateLvInfo = new byte[xcomherocfg.m_Relation.Length];
						for (int jj = 0; jj < xcomherocfg.m_Relation.Length; ++jj)
						{
							relateLvInfo[jj] = (byte)xcomherocfg.m_Relation[jj];
						}
						herokeyInfo = new HeroKeyInfo();
						herokeyInfo.Init();
						herokeyInfo.m_heroID = curHeroId;
						herokeyInfo.m_heroLevel = xcomherocfg.m_HeroLevel[exInd];
						herokeyInfo.m_heroQuality = xcomherocfg.m_HeroQuality[exInd];
						herokeyInfo.m_heroStage = xcomherocfg.m_HeroState[exInd];
						herokeyInfo.m_heroEquips = xcomherocfg.m_Equip[exInd];
						herokeyInfo.m_heroEquipIntensify = gridlvInf;
						herokeyInfo.m_heroSkills = skllvInf;
						herokeyInfo.m_ucRelationLevel = relateLvInfo;
						herokeyInfo.m_uiSkillID = (uint)xheroCfg.m_UseSkill;
						if (!enemyHeroInfos.ContainsKey(curHeroId))
						{
							enemyHeroInfos.Add(curHeroId, herokeyInfo);
						}
						else
						{
							enemyHeroInfos[curHeroId] = herokeyInfo;
						}
					}
				}
			}
			//---- 
			else
			{
				// Without a scripted team, the saved hero data is used. A hero with no saved data
				// is kept only in tutorial battles; in other battles it is skipped in both passes.
				if (SystemData.m_heroInfos.ContainsKey(curHeroId))
				{
					herokeyInfo = SystemData.m_heroInfos[curHeroId];
				}
				if (herokeyInfo == null)
				{
					if (SystemGlobal.s_BattleType != BattleType.BaType_TUTORIAL)
					{
						continue;
					}

					// In a tutorial, the main hero's saved level is forced to
					// s_TutorialMainHeroLv, and its property object is refreshed as a level-up so
					// derived stats follow.
					if ( SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID) )
					{
						SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroLevel = SystemGlobal.s_TutorialMainHeroLv;
						if (Data_HeroProperty.GetData().m_Data.ContainsKey(Data_HeroProperty.MainHeroID))
						{
							Data_HeroProperty.GetData().m_Data[Data_HeroProperty.MainHeroID].RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp, 0);
						}
					}
					herokeyInfo = new HeroKeyInfo();
					herokeyInfo.Init();
					herokeyInfo.m_heroID = curHeroId;
					CData_LeadHero_Element xheroinfo = CData_LeadHero.GetInstance().GetValue_ByheroID(curHeroId);
					// A tutorial hero with no CData_LeadHero row is skipped, so pass two finds no
					// info for it. It then takes the Class_HeroProperty branch there.
					if (xheroinfo.GetError())
					{
						continue;
					}

					herokeyInfo.m_heroLevel = xheroinfo.m_heroLevel;
					herokeyInfo.m_heroQuality = xheroinfo.m_heroQuality;
					herokeyInfo.m_heroStage = xheroinfo.m_heroStage;
					herokeyInfo.m_heroEquips = xheroinfo.m_heroEquips;
					herokeyInfo.m_uiSkillID = (uint)xheroinfo.m_uiSkillID;
					herokeyInfo.m_heroSkills = new List<int>();
					for (int ii = 0; ii < xheroinfo.m_heroSkills.Length; ++ii)
					{
						herokeyInfo.m_heroSkills.Add(xheroinfo.m_heroSkills[ii]);
					}
					herokeyInfo.m_heroEquipIntensify = new List<int>();
					for (int ii = 0; ii < xheroinfo.m_heroEquipIntensify.Length; ++ii)
					{
						herokeyInfo.m_heroEquipIntensify.Add(xheroinfo.m_heroEquipIntensify[ii]);
					}

					// Add rather than an indexer: a hero id that appears twice in the battle list
					// reaches this point twice and would throw.
					enemyHeroInfos.Add(curHeroId, herokeyInfo);
				}
			}
		}

		// Stays null unless a scripted team is active. It is passed through SetPlayer into
		// HeroProperty.InitPro, carrying the built hero infos together with the player's own name,
		// fashion, pet and treasure data.
		PoolHeroDataDB herodataForUICreate = null;

		if (xconfig.m_ComHeroID != 0)
		{
			int xtmp, xmyhro;
			xtmp = 0;
			// The pet aura level defaults to 0 when the current pet has no config.
			xmyhro = StaticMethod.GetCurPetID();
			CData_Pet_Element xpetcfg = LeadSummon.Instance().Pet(xmyhro);
			if (xpetcfg != null)
			{
				xtmp = xpetcfg.m_AttLv;
			}
			//to prepare UI data for show
			herodataForUICreate = new PoolHeroDataDB()
			{
				m_heroInfos = enemyHeroInfos,
				m_stFashion = SystemData.m_stFashion,
				
				m_szSrcName = SystemData.m_strName,
				m_ucCommandLv = (byte)SystemData.m_ucCommandLv,
				m_ucFrameID = SystemData.m_ucFrameID,
				
				m_ucGunMasterLv = (byte)GunSkillData.GetInstance().GetCurMasterLv(),
				m_ucLevel = (byte)SystemData.m_ucLevel,
				m_ucPetAuraLv = (byte)xtmp,
				m_ucPetID = (byte)StaticMethod.GetCurPetID(),
				
				m_ucPetLv = (byte)LeadSummon.Instance().GetSummonLv(StaticMethod.GetCurPetID()),
				m_vecGunSkill = new List<uint>(),
				m_vecTreasure = SystemData.m_vecTreasure
			};
		}

		///////////////////////////////////
		btmain.gunHero = null;
		btmain.gunHeroEnemy = null;
		// Row 1000 is the player-side x table that calBornPos reads by hero index.
		CData_BattlePosCfg_Element retintposCfg = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(1000);
		// Pass two. It resolves the model name and hero info again for each hero, creates the
		// character, and registers it with btmain and stateCon.
		for (heroind = 0; heroind < cur_player_num; ++heroind)
		{
			CData_Hero heroTable = CData_Hero.GetInstance();
			//prepare model name
			SystemGlobal.stBattleHero xbh = herosInfos[heroind];
			xheroCfg = heroTable.GetValue_ByID( xbh.nHeroId );
			string chractorname = xheroCfg.m_UnitName;
			SystemGlobal.stBattleHero pyHeroInfo = herosInfos[heroind];
			int curHeroId = pyHeroInfo.nHeroId;
			//special model for main hero
			if ( curHeroId == Data_HeroProperty.MainHeroID && SystemData.m_stFashion.m_ucFashionID > 0)
			{
				CData_Suit_Element xsui = CData_Suit.GetInstance().GetValue_BySuitID( SystemData.m_stFashion.m_ucFashionID );
				if (!xsui.GetError() && xsui.m_UnitName.Length > 1)
				{
					chractorname = xsui.m_UnitName;
				}
			}
			HeroKeyInfo herokeyInfo = null;
			//个性化属性
			if (xconfig.m_ComHeroID != 0)
			{
				if ( SystemData.m_heroInfos.ContainsKey( curHeroId ) )
				{
					herokeyInfo = SystemData.m_heroInfos[curHeroId];
				}
				else if (enemyHeroInfos.ContainsKey(curHeroId))
				{
					herokeyInfo = enemyHeroInfos[curHeroId];
				}
			}
			else
			{
				//只有主角有在重置伙伴时，可能会npc
				if (SystemData.m_heroInfos.ContainsKey(curHeroId))
				{
					herokeyInfo = SystemData.m_heroInfos[curHeroId];
				}
				// A tutorial hero with no saved data reuses an existing Class_HeroProperty, or
				// creates one from a minimal PoolHeroDataDB. That minimal data has the built
				// infos, a fashion with four random-attribute slots and four zero gun skills. The
				// new object is registered in both m_Data and m_cacheHero, and the hero's info is
				// then read back from it.
				if (herokeyInfo == null)
				{
					if (SystemGlobal.s_BattleType != BattleType.BaType_TUTORIAL)
					{
						continue;
					}
					Class_HeroProperty px;
					if (!Data_HeroProperty.GetData().m_Data.ContainsKey(curHeroId))
					{
						px = new Class_HeroProperty();
						PoolHeroDataDB pdb = new PoolHeroDataDB()
						{                            
							m_heroInfos=enemyHeroInfos,
																  
							m_stFashion= new FashionInfo()
							{
								m_vecRandAttr=new ushort[4],
							},
																				
							m_vecGunSkill=new List<uint>(){0,0,0,0},
						};
						px.Init(curHeroId, pdb);
						Data_HeroProperty.GetData().m_Data.Add(curHeroId, px);

						var cacheHero = Data_HeroProperty.GetData().m_cacheHero;
						//重写缓存中的伙伴2013-09-05
						if (cacheHero.ContainsKey(curHeroId))
						{
							cacheHero[curHeroId] = px;
						}
						else
						{
							cacheHero.Add(curHeroId, px);
						}
					}
					herokeyInfo = Data_HeroProperty.GetData().m_Data[curHeroId].m_HeroInfos[curHeroId];
				}
			}
			///////////////////////////////////////
			//计算该角色的出生地点
			Vector3 bornPos = calBornPos((byte)xheroCfg.m_Pose, poseallcnt[0], (byte)heroind
				, poseidxnum[xheroCfg.m_Pose - 1], retintposCfg);

			// Advanced only after the position is taken, so the next hero of the same pose takes
			// the next z slot.
			++poseidxnum[xheroCfg.m_Pose - 1];

			//set monster configures
			GameObject character = SetPlayerSt(chractorname, bornPos, xheroCfg.m_HeroSound, heroind, poseidx1num, xheroCfg.m_Pose, xheroCfg.m_MingqiangSound);
			// A hero whose character could not be created is skipped before any stats, lists or AI
			// are touched.
			if (character == null)
			{
				continue;
			}
			int curpetid = StaticMethod.GetCurPetID();
			int curpetlv = LeadSummon.Instance().GetSummonLv(curpetid);

			// The local side passes isSelf true, so stats come from setMyHeroProperty and skill
			// levels from getMySkillLv. The pet id and level apply only to the main hero inside
			// SetPlayer.
			SetPlayer(herosInfos[heroind].nHeroId, character, herokeyInfo, Data_HeroProperty.MainHeroID, true, curpetid, curpetlv, herodataForUICreate);
			//计算显示强援图标
			if (xconfig.m_ComHeroID != 0 && SystemGlobal.GetInstance().m_comBattleHero.Contains(curHeroId))
			{
				this.ShowHelpHeroLogo(character,true);
			}

			btmain.playerList.Add(character.GetComponent<BaseUnitAI>());

			//must set level
			if (xconfig.m_ComHeroID == 0 && enemyHeroInfos.ContainsKey(curHeroId))
			{
				CData_LeadHero_Element xherofix = CData_LeadHero.GetInstance().GetValue_ByheroID(curHeroId);
				HeroProperty xheroPro = character.GetComponent<HeroProperty>();
				xheroPro.m_originalPro[(int)PropertyType.m_MpTimeGrowth] = xherofix.m_MpTimeGrowth;
				xheroPro.m_MpTimeGrowth = xherofix.m_MpTimeGrowth;
			}

			stateCon.m_RoleStates.Add ( character.GetComponent<RoleStates> () );

			PlayerTeamAI aiobj = character.GetComponent<PlayerTeamAI>();
			// AI start is staggered by hero index, so hero 2 starts two s_fAIDelayCell later than
			// hero 0.
			aiobj.resetAI(heroind * BaseUnitAI.s_fAIDelayCell, true);
			aiobj.player_sort = xheroCfg.m_Sort;

			if (herosInfos[heroind].nHeroId == Data_HeroProperty.MainHeroID)
			{
				btmain.gunHero = character;
			}
		}

		if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
		{
			this.createPvpEnemy();
		}
		else
		{
			this.createPveEnemy();
		}

		// Halos run after both camps exist, because their targets come from btmain.playerList and
		// stateCon.m_EnemyCamp.
		SetAllheroHalo();		//set hero halo skill

		// In the hero tower, every non-main hero starts with HP reduced by its saved
		// m_uiBossTowerHurtHP share of ClientComm.m_PercentBase. A value of one quarter of
		// m_PercentBase leaves 75 % of max HP. The main hero, and every hero outside the tower,
		// starts full. This overwrites the curHP set in setMyHeroProperty and needs each such hero
		// to be present in SystemData.m_heroInfos.
		bool inHeroTower = ( (int)EctypeDifficulty.EctypeDifficulty_HeroTower == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty );
		foreach (BaseUnitAI ipl in this.btmain.playerList)
		{
			HeroProperty px = ipl.GetComponent<HeroProperty>();
			int exHeroID = px.heroID;
			if (Data_HeroProperty.MainHeroID != exHeroID && inHeroTower)
			{
				px.curHP = px.maxHp * (1f-((float)SystemData.m_heroInfos[exHeroID].m_uiBossTowerHurtHP / ClientComm.m_PercentBase));
			}
			else
			{
				px.curHP = px.maxHp;
			}
		}

		//start auto fight
		StartFinght( this.btmain.playerList, this.btmain.emenyAllList, this.btmain.emenyAllList2, zhaohuanshi);
		btmain.isStartBetter = true;
		// create tutorial advice
		if ( SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL )
		{
			// Only tutorial passes 1 and 2 start guided advice.
			if ( Mgr.Prop.WorldMap.Config.m_EctypeID == 1 )
			{
				CTutorial.Begin( 1, this.btmain );
			}
			else if ( Mgr.Prop.WorldMap.Config.m_EctypeID == 2 )
			{
				CTutorial.Begin( 2, this.btmain );
			}
		}

		//battle load success
		load_end();

		// Fire ranges are reset for the first enemy list of every wave and for the players, after
		// all skills have been attached by SetPlayer and SetMonster.
		for (int ii = 0; ii < btmain.emenyAllList.Count; ++ii)
		{
			this.resetFireRange(this.btmain.emenyAllList[ii].emenyList);
		}

		this.resetFireRange(this.btmain.playerList);

		// Counted after all waves are built, so the pass condition sees the final enemy total.
		EctypeCondition.s_EnemyCount = this.btmain.countEnemy();
		/////
		//test
		/////////////////////////////
		if (!limitSkillByLv)
		{
			foreach (BaseUnitAI ipl in this.btmain.playerList)
			{
				HeroProperty hp = ipl.GetComponent<HeroProperty> ();
				hp.m_originalPro [5] = 1;
				hp.m_Mp = 1;
				hp.m_Hp = float.MaxValue;
				hp.maxHp = float.MaxValue;
				hp.curHP = hp.maxHp;
			}
			for( int ii = 0; ii < this.btmain.emenyAllList.Count; ++ii )
			{
				foreach (BaseUnitAI ipl in this.btmain.emenyAllList[ii].emenyList)
				{
					HeroProperty hp = ipl.GetComponent<HeroProperty> ();
					hp.m_originalPro [5] = 1;
					hp.m_Mp = 1;
					hp.m_Hp = float.MaxValue;
					hp.maxHp = float.MaxValue;
					hp.curHP = hp.maxHp;
				}
			}
		}
		////////
		//tutorial only
		if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
		{
			foreach (BaseUnitAI ipl in this.btmain.playerList)
			{
				HeroProperty hp = ipl.GetComponent<HeroProperty>();
				if (null == hp)
				{
					continue;
				}
				hp.curMP = hp.m_Mp * 0.8f;
			}
		}
		// PVP battles get no drop distribution.
		if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			btmain.distrDropitems();
		}
	}

	/// <summary>
	/// Shows the reinforcement logo above a hero. The logo goes under the hero's HP root when there
	/// is one; otherwise under a new UIPanel that is scaled by 0.003, placed at the hero's origin
	/// and drawn at depth -10. Every created logo is recorded in m_helpHeroUI, even when it is
	/// created hidden.
	/// </summary>
	public void ShowHelpHeroLogo(GameObject hero, bool beShow)
	{
		if (null == hero)
		{
			return;
		}
		GameObject go = null;
		BaseUnitAI bu = hero.GetComponent<BaseUnitAI>();
		Transform parent = null;
		if (null != bu && null!=bu.m_HpRoot)
		{
			parent = bu.m_HpRoot.transform;
		}
		if (parent)
		{
			go = parent.gameObject;
		}
		else
		{
			go = new GameObject("UIPanel");
			go.transform.localScale = Vector3.one*0.003f;
			go.transform.parent = hero.transform;
			go.transform.localPosition = Vector3.zero;

			UIPanel panel = go.AddComponent<UIPanel>();
			panel.depth = -10;
		}

		// The parent and every logo child, inactive ones included (the true argument), are moved
		// to the battle UI layer so the UI camera renders them.
		go.layer = (int)Layer.BattleUIPanel;

		GameObject uiObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_EctypeHelpHeroLogo, go);

		var les = uiObj.GetComponentsInChildren<Transform>(true);
		foreach(var tr in les)
		{
			tr.gameObject.layer = (int)Layer.BattleUIPanel;
		}

		m_helpHeroUI.Add(uiObj);

		// SetActive is called only when the state differs.
		if (uiObj.activeSelf != beShow)
		{
			uiObj.SetActive(beShow);
		}

		// A PVPNewHeroIn is attached only when the logo is shown. Each call with beShow true adds
		// another one to the new logo.
		if (beShow)
		{
			PVPNewHeroIn newheroIn = uiObj.AddComponent<PVPNewHeroIn>();
			newheroIn.Init(hero, 0);
		}
	}

	/// <summary>
	/// called to false when show or equip other hero and fit lineout
	/// </summary>
	/// <param name="beShow"></param>
	public void ShowOrHideHelpHeroUI(bool beShow)
	{
		foreach (var iui in m_helpHeroUI)
		{
			if (null == iui)
			{
				continue;
			}
			PVPNewHeroIn newhero = iui.GetComponent<PVPNewHeroIn>();
			newhero.m_beRefresh = beShow;

			Vector3 pos = Vector3.zero;
			if ( !beShow)
			{
				pos = new Vector3(0, 10000, 0);
			}
			if (iui.transform.localPosition != pos)
			{
				iui.transform.localPosition = pos;
			}
		}
	}

	private void logCharInitInfos()
	{
	}

	/// <summary>
	/// Picks candidates by the skill's m_Target. With 1, a player-side caster gets enemyList and an
	/// enemy-side caster gets playerList; 2 is the reverse; 3 joins both; any other value gives no
	/// targets. Candidates are then kept only when their PoseType is listed in m_HaloSkillArea. For
	/// example, areas {1, 2} keep pose 1 and pose 2 units and drop pose 3.
	/// </summary>
	List<HeroProperty> GetHaloTargetBySkill(int skillId, bool bePlayer, List<GameObject> playerList, List<GameObject> enemyList)
	{

		CData_Skill_Element skillData = CData_Skill.GetInstance().GetValue_BySkillID(skillId);

		bool beTeammate = bePlayer;

		List<GameObject> heroList = new List<GameObject>();

		if (skillData.m_Target == 1)		//我方目标
		{
			if (beTeammate)
			{
				heroList = enemyList;
			}
			else
			{
				heroList = playerList;
			}
		}
		else if (skillData.m_Target == 2)		//敌方
		{
			if (!beTeammate)
			{
				heroList = enemyList;
			}
			else
			{
				heroList = playerList;
			}
		}
		else if (skillData.m_Target == 3)		//友方
		{
			foreach (GameObject player in playerList)
			{
				heroList.Add(player);
			}
			foreach (GameObject enemy in enemyList)
			{
				heroList.Add(enemy);
			}
		}
			
		List<HeroProperty> haloHeroList = new List<HeroProperty>();

		// Each candidate is added at most once, thanks to the break after its first matching area.
		foreach (GameObject c in heroList)
		{
			HeroProperty pro = c.GetComponent<HeroProperty>();
			
			foreach(int area in skillData.m_HaloSkillArea)
			{
				if (area == pro.PoseType)
				{
					haloHeroList.Add (pro);
					break;
				}
			}
		}
		return haloHeroList;
	}

	/// <summary>
	/// Each haveHalo entry packs the values SetPlayer stored: effect id in x, skill id in y and
	/// skill level in z. They are cast back to int here. Enemies come from stateCon.m_EnemyCamp, so
	/// this must run after enemy creation.
	/// </summary>
	public void SetHeroHalo(RoleStates role)
	{
		List<GameObject> playerList = new List<GameObject>();

		// Units whose object has been destroyed are left out of the target list.
		foreach (BaseUnitAI player in this.btmain.playerList)
		{
			if (null == player || null == player.gameObject)
			{
				continue;
			}
			playerList.Add(player.gameObject);
		}

		for (int i = 0; i < role.haveHalo.Count; i++)
		{
			Vector3 haloSkill = role.haveHalo[i];
			bool bePlayer = role.isplayer;

			List<HeroProperty> haloHeroList = GetHaloTargetBySkill((int)haloSkill.y, bePlayer, playerList, this.stateCon.m_EnemyCamp);

			StateLogic.Instance().AddHaloSkill(role.GetComponent<HeroProperty>(), haloHeroList, (int)haloSkill.x, (int)haloSkill.z);
		}
	}

	/// <summary>
	/// haveHaloRoleList gets one entry per halo born skill in SetPlayer, so a hero with two halo
	/// skills is visited twice here.
	/// </summary>
	protected void SetAllheroHalo()
	{
		for (int i = 0; i < this.stateCon.haveHaloRoleList.Count; i++)
		{
			RoleStates role = this.stateCon.haveHaloRoleList[i].GetComponent<RoleStates>();
			this.SetHeroHalo(role);
		}
	}


	/// <summary>
	/// Sets every action's att_far to the table fire range plus a margin: 0.5 when the range is 8
	/// or more, otherwise 0.1. For example, a range of 8 gives 8.5 and a range of 5 gives 5.1.
	/// Actions whose skill row is missing keep their current att_far, and a null list is ignored.
	/// </summary>
	private void resetFireRange(List<RoleAttackBase> lstRatBase)
	{
		if (null == lstRatBase)
		{
			return;
		}
		foreach (RoleAttackBase ipBs in lstRatBase)
		{
			CData_Skill_Element defSkll = CData_Skill.GetInstance().GetValue_BySkillID(ipBs.skill_id);
			if (defSkll.GetError())
			{
				continue;
			}
			float rangeMargin = 0.1f;

			if (defSkll.m_FireRange >= 8)
			{
				rangeMargin = 0.5f;
			}
			else if (defSkll.m_FireRange <= 3)
			{
				rangeMargin = 0.1f;
			}
			ipBs.att_far = defSkll.m_FireRange + rangeMargin;
		}
	}

	/// <summary>
	/// 保证同一排的兵不冲到最前面
	/// </summary>
	/// <param name="objarry"></param>
	protected void resetFireRange(List<BaseUnitAI> objarry)
	{
		// For each unit, it looks at the later units in the list and keeps the last one whose
		// first action's att_far is within 0.1 of its own. If there is one, that other unit's
		// normal action, every action sharing its skill id, each skill group's first action, and
		// all kill and gun actions get their att_far recomputed with the same margin rule. The
		// list must not be null, and units with no normal action are skipped on either side.
		int icnt = objarry.Count;
		for (int yy = 0; yy < icnt; ++yy)
		{
			BaseUnitAI maxAI = null;
			BaseUnitAI unitAI = objarry[yy];
			BaseAttack unitAttack = unitAI.GetComponent<BaseAttack>();
			if (null == unitAttack || unitAttack.m_Actions_pt.Count < 1)
			{
				continue;
			}
			RoleAttackBase firstAction = unitAttack.m_Actions_pt[0];
			for (int yyx = yy+1; yyx < icnt; ++yyx)
			{
				BaseUnitAI otherAI = objarry[yyx];
				BaseAttack otherAttack = otherAI.GetComponent<BaseAttack>();
				if (null == otherAttack || otherAttack.m_Actions_pt.Count < 1)
				{
					continue;
				}
				RoleAttackBase otherFirstAction = otherAttack.m_Actions_pt[0];
				if ( Mathf.Abs(otherFirstAction.att_far - firstAction.att_far) < 0.1f )
				{
					maxAI = otherAI;
				}
			}
			// The unit being compared is never changed itself; only the matching later unit is
			// recomputed.
			if ( null != maxAI && maxAI != unitAI)
			{
				BaseAttack maxAttack = maxAI.GetComponent<BaseAttack>();
				RoleAttackBase maxFirstAction = maxAttack.m_Actions_pt[0];
				CData_Skill_Element defSkll = CData_Skill.GetInstance().GetValue_BySkillID(maxFirstAction.skill_id);
				if (!defSkll.GetError())
				{
					float rangeMargin = 0.1f;
					if (defSkll.m_FireRange >= 8)
					{
						rangeMargin = 0.5f;
					}
					else if (defSkll.m_FireRange <= 3)
					{
						rangeMargin = 0.1f;
					}
					maxFirstAction.att_far = defSkll.m_FireRange + rangeMargin;
					foreach (RoleAttackBase action in maxAttack.m_Actions)
					{
						if (action.skill_id == maxFirstAction.skill_id)
						{
							action.att_far = defSkll.m_FireRange + rangeMargin;
						}
					}
				}
				List<UnitSkillBase> skillBaseLst = maxAttack.m_ActionsList;
				for (int cpl = skillBaseLst.Count, ii = 0; ii < cpl; ++ii)
				{
					UnitSkillBase skillGroup = skillBaseLst[ii];
					if ( null == skillGroup || skillGroup.m_Actions.Count < 1)
					{
						continue;
					}
					RoleAttackBase groupFirstAction = skillGroup.m_Actions[0];
					defSkll = CData_Skill.GetInstance().GetValue_BySkillID(groupFirstAction.skill_id);
					if (defSkll.GetError())
					{
						continue;
					}
					float rangeMargin = 0.1f;

					if (defSkll.m_FireRange >= 8)
					{
						rangeMargin = 0.5f;
					}
					else if (defSkll.m_FireRange <= 3)
					{
						rangeMargin = 0.1f;
					}
					groupFirstAction.att_far = defSkll.m_FireRange + rangeMargin;
				}
				UnitSkillBase killSkill = maxAttack.kill_action;
				resetFireRange(killSkill.m_Actions);
				foreach (UnitSkillBase gunSkill in maxAttack.m_GunActionsList)
				{
					resetFireRange(gunSkill.m_Actions);
				}
			}
		}
	}

	/// <summary>
	/// Replaces the shader on each render object of a unit and sets its colors from a MonsterShader
	/// row. Render objects come from BaseUnitAI, or from ObjectOption for objects without it.
	/// Colors are stored as 0-255 channels, so (255, 128, 0) becomes about (1, 0.502, 0). A missing
	/// row or a shader name not found leaves the materials untouched.
	/// </summary>
	public static void resetShaderByCfg(UnityEngine.GameObject obj, int shadertype)
	{
		if (null == obj)
		{
			return;
		}
		BaseUnitAI humanAI = obj.GetComponent<BaseUnitAI>();
		List<UnityEngine.GameObject> objarray = null;
		//some monster are BaseUnitAI char some not.
		if (null!=humanAI)
		{
			objarray = humanAI.renderObject;
		}
		else
		{
			ObjectOption objOpt = obj.GetComponent<ObjectOption>();
			if (null == objOpt)
			{
				return;
			}
			objarray = objOpt.renderObject;
		}
        if (objarray == null)
            return;
		CData_MonsterShader_Element shaderElm = CData_MonsterShader.GetInstance().GetValue_ByShaderID(shadertype);
		if (!shaderElm.GetError())
		{
			UnityEngine.Shader tmShader = UnityEngine.Shader.Find(shaderElm.m_ShaderName);
			if (null != tmShader)
			{
				foreach (var child in objarray)
				{
					if (null != child)
					{
						// Reading renderer.material makes a per-renderer material instance, so the
						// change affects only this unit.
						child.renderer.material.shader = tmShader;
						child.renderer.material.color = new UnityEngine.Color(shaderElm.m_MainColor.x / 255f, shaderElm.m_MainColor.y / 255f, shaderElm.m_MainColor.z / 255f);
						child.renderer.material.SetColor("_RimColor", new UnityEngine.Color(shaderElm.m_RimColor.x / 255f, shaderElm.m_RimColor.y / 255f, shaderElm.m_RimColor.z / 255f));
						child.renderer.material.SetFloat("_RimWidth", shaderElm.m_RimWidth);
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds one wave per entry of the map's m_MonsterCfg. Both team lists get one EmenyTeams per
	/// wave before any unit is placed, so the jj index is valid for both lists. The backup list in
	/// CPVPEnter is cleared and then filled again from every wave's m_BackUp.
	/// </summary>
	protected void createPveEnemy()
	{
		int[] xmonsters = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
		btmain.totleWave = xmonsters.Length;
		for (int ii = 0; ii < btmain.totleWave; ++ii)
		{
			btmain.emenyAllList.Add(new EmenyTeams());
			btmain.emenyAllList2.Add(new EmenyTeams());
		}
		CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
		for (int jj = 0; jj < xmonsters.Length; ++jj)
		{
			CData_EctypeMonster_Element monsterCFG = CData_EctypeMonster.GetInstance().GetValue_ByIndex(xmonsters[jj]);
			int cntout = 0;
			// Waves have five fixed monster slots, plus a sixth only when m_MonsterID6 is
			// non-zero.
			int monsterCount = 5;
			if (monsterCFG.m_MonsterID6 != 0)
			{ 
				++monsterCount; 
			}
			int[] monseterids = new int[monsterCount];

			int monsterIdx = 0;
			monseterids[monsterIdx++] = monsterCFG.m_MonsterID1;
			monseterids[monsterIdx++] = monsterCFG.m_MonsterID2;
			monseterids[monsterIdx++] = monsterCFG.m_MonsterID3;
			monseterids[monsterIdx++] = monsterCFG.m_MonsterID4;
			monseterids[monsterIdx++] = monsterCFG.m_MonsterID5;

			if (monsterCFG.m_MonsterID6 != 0)
			{
				monseterids[monsterIdx++] = monsterCFG.m_MonsterID6;
			}

			// A wave that fills the sixth slot must contain a Summon-type monster. Otherwise the
			// method returns at once, and this wave and every later one keep empty teams.
			if (monsterCount == 6)
			{
				bool bHasSummoner = false;
				for (int zz = 0; zz < monseterids.Length; ++zz)
				{
					CData_Monster_Element monsterinfo = CData_Monster.GetInstance().GetValue_ByID(monseterids[zz]);
					if (monsterinfo.m_MonsterType == (int)MonsterType.Summon)
					{
						bHasSummoner = true;
					}
				}
				if (!bHasSummoner)
				{
					return;
				}
			}

			// Positive backup ids are queued for the enemy's second team. A non-empty backup array
			// also names that competitor after the current pass.
			if (null != monsterCFG.m_BackUp)
			{
				int listCnt = monsterCFG.m_BackUp.Length;

				for(int zz = 0; zz < listCnt; ++zz)
				{
					if (monsterCFG.m_BackUp[zz] > 0)
					{
						CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(monsterCFG.m_BackUp[zz]);
					}
				}

				if (listCnt > 0)
				{
					CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_szSrcName = Mgr.Prop.WorldMap.Config.m_EctypName;
				}
			}

			// Fresh per-wave counters, indexed by pose - 1 as on the player side.
			byte[] posidxnum = new byte[3];
			byte[] poseallcnt = new byte[3];

			// First pass over the slots: it counts pose-1 units (cntout) and units per pose,
			// skipping empty ids, missing rows and poses outside 1 to 3.
			for (int ff = 0; ff < monseterids.Length; ++ff)
			{
				if (monseterids[ff] < 1)	//0 or empty
				{
					continue;
				}
				CData_Monster_Element montcfg = CData_Monster.GetInstance().GetValue_ByID(monseterids[ff]);
				if (montcfg.GetError())
				{
					continue;
				}
				CData_MonsterModle_Element modulcfg = CData_MonsterModle.GetInstance().GetValue_ByModleID(montcfg.m_ModleID);
				if (modulcfg.GetError() || modulcfg.m_MonsterPose < 1 || modulcfg.m_MonsterPose > 3)
				{
					continue;
				}
				if (modulcfg.m_MonsterPose == 1)
				{
					++cntout;
				}
				++poseallcnt[ modulcfg.m_MonsterPose - 1 ];
			}
			// The enemy x table is row 2000 + wave number. The first wave reads 2001, or 2002 when
			// the scene's m_MapStartPos is 2.
			int bi = 2000 + jj+1;
			CData_EctypeScene_Element xmap = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
			if (xmap.m_MapStartPos == 2)
			{
				bi++;
			}
			CData_BattlePosCfg_Element xbipos = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(bi);
			int exUnitInd = 0;
			for (int ff = 0; ff < monseterids.Length; ++ff)
			{
				if (monseterids[ff] < 1)	//0 or empty
				{
					continue;
				}
				CData_Monster_Element montcfg = CData_Monster.GetInstance().GetValue_ByID(monseterids[ff]);
				if (montcfg.GetError())
				{
					continue;
				}
				CData_MonsterModle_Element modulcfg = CData_MonsterModle.GetInstance().GetValue_ByModleID(montcfg.m_ModleID);
				if (modulcfg.GetError())
				{
					continue;
				}
				// isAdjusted is true, so the +10 x shift is not applied. The slot index ff selects
				// x, so empty slots leave gaps in the line.
				Vector3 bornPos = calBornPos((byte)modulcfg.m_MonsterPose, poseallcnt[0], (byte)ff, 
					posidxnum[modulcfg.m_MonsterPose - 1], xbipos, true);
				//summon not use position
				if (montcfg.m_MonsterType != (int)MonsterType.Summon)
				{
					++posidxnum[modulcfg.m_MonsterPose - 1];
				}

				BaseUnitAI aiobj = null;

				GameObject monster = SetMonsterSt(modulcfg.m_UnitName, bornPos, ff, cntout, btmain.office_sce, modulcfg.m_MonsterPose);
				if (monster == null)
				{
					continue;
				}

				// Passing level 1 makes SetMonster use the monster's table level.
				SetMonster(monseterids[ff], monster, 1);
				if (monster.GetComponent<HeroProperty>().monsterType == (int)MonsterType.Boss)
				{
					// The boss's wave index is recorded; with several boss waves the last one
					// wins.
					this.stateCon.bossPass = jj;
				}
				aiobj = monster.GetComponent<BaseUnitAI>();

				///////////////
				if (modulcfg.m_ShaderType > 0)
				{
					resetShaderByCfg(monster, modulcfg.m_ShaderType);
				}
				aiobj.BodyScale = modulcfg.m_Scale;
				aiobj.BornEffectID = 0;
				aiobj.monstertype = montcfg.m_MonsterType;
				aiobj.setTeamType(BaseUnitAI.TeamType.EmenyTeam);
				aiobj.resetAI(0f, true);
				if (montcfg.m_MonsterType == (int)MonsterType.Summon)
				{
					aiobj.isFightSt = true;
					monster.GetComponent<RoleStates>().canotMoving = true;
					if (montcfg.m_Control == (int)MonsterControl.MonsterControl_StaticDraw)
					{
						monster.GetComponent<RoleStates>().controlNulity = true;
					}
					float[] bp = montcfg.m_BirthPos;
					// Summons are placed from m_BirthPos and the wave's offset. For example, wave
					// 1 with m_BirthPos (2, z) gives x = 10 - 3.6 + 0.6 = 7.0 plus
					// s_fBattleStartPos, with y 0 and the given z.
					float bpx = (jj * 10 - 3.6f + bp[0] * 0.3f) + BetterMainBase.s_fBattleStartPos;
					monster.transform.position = new Vector3(bpx, 0, bp[1]);
					// Only summons can go to the second list, chosen by m_MonsterSelected. Other
					// monsters always join the first list.
					if (montcfg.m_MonsterSelected == (int)MonsterSel.MonsterSel_Second)
					{
						this.btmain.emenyAllList2[jj].emenyList.Add(aiobj);
					}
					else
					{
						this.btmain.emenyAllList[jj].emenyList.Add(aiobj);
					}
				}
				else
				{
					++exUnitInd;
					this.btmain.emenyAllList[jj].emenyList.Add(aiobj);
				}
				if (montcfg.m_Disposable == (int)MonsterDisposable.MonsterDisposable_Yes)
				{
					aiobj.isOnceLife = true;
				}

				// Registered in both stateCon lists, so halos, totals and the enemy count include
				// it.
				stateCon.m_RoleStates.Add(monster.GetComponent<RoleStates>());
				stateCon.m_EnemyCamp.Add(monster);
			}

			// Hero tower: when any saved hurt value is non-zero, each listed boss id in wave 0 of
			// both lists gets HP reduced by its bloods share of m_PercentBase. This block sits
			// inside the wave loop, so it runs once per wave but always targets wave 0. The inner
			// scan stops at the smaller of the team size and the boss list size.
			if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeDifficulty.EctypeDifficulty_HeroTower)
			{
				List<uint> bloods = getHurtBloods();
				bool banyBlood = false;
				for (int wwx = 0; wwx < bloods.Count; ++wwx)
				{
					if (bloods[wwx] != 0)
					{
						banyBlood = true;
						break;
					}
				}
				if ( banyBlood )
				{
					//show monster
					List<int> bosses = GameUtility.GetInstance().GetPVEClientShowMonsterByPassID(Mgr.Prop.WorldMap.PassID);
					if (null != bosses)
					{
						for (int ibs = 0; ibs < bosses.Count; ++ibs)
						{
							if (bosses[ibs] == 0)
							{
								continue;
							}
							for (int irole = 0; irole < this.btmain.emenyAllList[0].emenyList.Count
								&& irole < bosses.Count; ++irole)
							{
								HeroProperty hp = btmain.emenyAllList[0].emenyList[irole].GetComponent<HeroProperty>();
								if (hp.GetComponent<BaseUnitAI>().IsSummon)
								{
									continue;
								}
								if (hp.heroID == bosses[ibs])
								{
									hp.curHP = hp.maxHp * (1f - (float)bloods[ibs] / ClientComm.m_PercentBase);
								}
							}
							for (int irole = 0; irole < this.btmain.emenyAllList2[0].emenyList.Count
								&& irole < bosses.Count; ++irole)
							{
								HeroProperty hp = btmain.emenyAllList2[0].emenyList[irole].GetComponent<HeroProperty>();
								if (hp.GetComponent<BaseUnitAI>().IsSummon)
								{
									continue;
								}
								if (hp.heroID == bosses[ibs])
								{
									hp.curHP = hp.maxHp * (1f - (float)bloods[ibs] / ClientComm.m_PercentBase);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Virtual so a subclass can supply a different list of saved hurt values.
	/// </summary>
	protected virtual List<uint> getHurtBloods()
	{
		return SystemGlobal.m_activity.m_vecHurtBlood;
	}

	/// <summary>
	/// Creates a summon at runtime. It makes a bare GameObject, has bindScript2Character add the
	/// unit components, loads the model through changeUnit, and then fills stats with SetMonster at
	/// the given level (1 or less means the table level). It registers RoleStates but not
	/// m_EnemyCamp or any team list, so the caller must place it. Returns null when the monster or
	/// model row is missing.
	/// </summary>
	public GameObject createSummon(int monsid, Vector3 bornpos, BaseUnitAIBase.TeamType team, int level)
	{
		CData_Monster_Element montcfg = CData_Monster.GetInstance().GetValue_ByID(monsid);
		if (montcfg.GetError())
		{
			return null;
		}

		CData_MonsterModle_Element modulcfg = CData_MonsterModle.GetInstance().GetValue_ByModleID(montcfg.m_ModleID);
		if (modulcfg.GetError())
		{
			return null;
		}
		GameObject monster = new GameObject(modulcfg.m_UnitName);
		monster.transform.position = bornpos;
		bindScript2Character(monster, team);
		BaseUnitAI aictrl = monster.GetComponent<BaseUnitAI>();
		if (null != aictrl)
		{
			aictrl.changeUnit(modulcfg.m_UnitName, 1);
			aictrl.UnitName = modulcfg.m_UnitName;
			aictrl.isFightSt = true;
			aictrl.UnitName = modulcfg.m_UnitName;
		}
		aictrl.IsSummon = true;
		aictrl.isFightSt = true;
		SetMonster(monsid, monster, level);

		if (modulcfg.m_ShaderType > 0)
		{
			resetShaderByCfg(monster, modulcfg.m_ShaderType);
		}
		aictrl.BodyScale = modulcfg.m_Scale;
		aictrl.BornEffectID = 0;
		aictrl.monstertype = montcfg.m_MonsterType;
		aictrl.resetAI(0f, true);
		stateCon.m_RoleStates.Add(monster.GetComponent<RoleStates>());

		aictrl.setTeamType(team);
		return monster;
	}

	/// <summary>
	/// Linear search of the opponent's hero infos by hero id. Returns null outside PVP, when there
	/// is no opponent data, or when the id is not found.
	/// </summary>
	public HeroKeyInfo getPvpHeroInfo(int heroid)
	{
		if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			return null;
		}
		PoolHeroDataDB enemy = getPvpHeroDataDB();
		if (null == enemy)
		{
			return null;
		}
		foreach (HeroKeyInfo xhri in enemy.m_heroInfos.Values)
		{
			if (xhri.m_heroID == heroid)
			{
				return xhri;
			}
		}
		return null;
	}

	/// <summary>
	/// Opponent data for the current PVP fight. Multi-hero PVP uses the shared
	/// m_CompetitorInfo_MoreHero; single PVP uses the competitor stored under s_PvpEnemyRank. It is
	/// null outside PVP or when that rank has no entry.
	/// </summary>
	public virtual PoolHeroDataDB getPvpHeroDataDB()
	{
		if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			return null;
		}
		PoolHeroDataDB enemy = null;
		if (SystemGlobal.s_IsMorePvp)
		{
		    enemy = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
		}
		else if (CPVPEnter.Instance().m_CompetitorInfos.ContainsKey((int)SystemGlobal.s_PvpEnemyRank))
		{
			enemy = CPVPEnter.Instance().m_CompetitorInfos[(int)SystemGlobal.s_PvpEnemyRank];
		}
		return enemy;
	}

	/// <summary>
	/// The same team choice as createPvpEnemy, but unsorted. In multi-hero PVP it returns
	/// CPVPEnter's own list rather than a new one.
	/// </summary>
	public List<int> getPvpEnemyTeam1()
	{
		if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			return null;
		}
		PoolHeroDataDB enemy = getPvpHeroDataDB();
		if (null == enemy)
		{
			return null;
		}
		List<int> team1 = null;
		if (SystemGlobal.s_IsMorePvp)
		{
			team1 = CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy;
		}
		else
		{
			team1 = new List<int>();
			foreach (HeroKeyInfo xhri in enemy.m_heroInfos.Values)
			{
				team1.Add(xhri.m_heroID);
			}
		}
		return team1;
	}

	/// <summary>
	/// Orders hero ids by the hero table's m_Sort, ascending, and keeps only the first hero seen
	/// for each sort value. For example, A (sort 3), B (sort 1), C (sort 3) gives [B, A], and C is
	/// dropped.
	/// </summary>
	protected List<int> SortHeroList(List<int> heroList)
	{
		List<int> _newheroList = new List<int>();
		ArrayList order = new ArrayList();
		Dictionary<int, int> dic = new Dictionary<int, int>();
		for (int i = 0; i < heroList.Count; i++)
		{
			int heroid = heroList[i];

			CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroid);
			if (!order.Contains(hero.m_Sort)) { order.Add(hero.m_Sort); }
			if (!dic.ContainsKey(hero.m_Sort))
			{
				dic.Add(hero.m_Sort, heroid);
			}
		}
		order.Sort();
		for (int i = 0; i < order.Count; i++)
		{
			int id = dic[(int)order[i]];
			_newheroList.Add(id);
		}
		return _newheroList;
	}

	/// <summary>
	/// Builds the PVP opponent: every hero goes into wave 0, and an optional crystal monster into
	/// wave 1. Enemy skill levels are loaded first, because SetPlayer reads them through
	/// getPvpEnemySklLv. Missing opponent data leaves both enemy lists empty.
	/// </summary>
	private void createPvpEnemy()
	{
		PoolHeroDataDB enemy = getPvpHeroDataDB();
		if (null == enemy)
		{
			//enemy doesn't have team1 data
			return;
		}
		List<int> team1 = null;
		if (SystemGlobal.s_IsMorePvp)
		{
			team1 = CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy;
		}
		else
		{
			team1 = new List<int>();
			foreach (HeroKeyInfo xhri in enemy.m_heroInfos.Values)
			{
				team1.Add(xhri.m_heroID);
			}
		}

		team1 = this.SortHeroList(team1);

		SystemGlobal.GetInstance().initPvpEnemySkills(enemy.m_heroInfos);

		btmain.totleWave = 1;

		// The map's first monster entry, when positive, is a crystal. It adds a second wave and
		// shrinks office_sce to 75 %, which also moves the crystal's pull-back in
		// createEenmyCrystal.
		int crystalMonsterId = ( Mgr.Prop.WorldMap.Config.m_MonsterCfg.Length > 0 ? Mgr.Prop.WorldMap.Config.m_MonsterCfg[0] : 0 );

		if (crystalMonsterId > 0)
		{
			btmain.office_sce *= 0.75f;
			++btmain.totleWave;
		}

		for (int ii = 0; ii < btmain.totleWave; ++ii)
		{
			btmain.emenyAllList.Add(new EmenyTeams());
			btmain.emenyAllList2.Add(new EmenyTeams());
		}

		// The first pass counts poses exactly as the player side does, so pose-1 total and
		// per-pose totals feed calBornPos and SetMonsterSt.
		int foutCnt = 0;
		byte[] posidxnum = new byte[3];
		byte[] poseallcnt = new byte[3];
		int herid = 0;
		int itsize = team1.Count;
		for (int jj = 0; jj < itsize; ++jj)
		{
			herid = team1[jj];
			CData_Hero_Element xhrel = CData_Hero.GetInstance().GetValue_ByID(herid);
			if (xhrel.GetError())
			{
				continue;
			}
			if (xhrel.m_Pose >= 1 && xhrel.m_Pose <= 3)
			{
				if (xhrel.m_Pose == 1)
				{
					++foutCnt;
				}
				++poseallcnt[xhrel.m_Pose - 1];
			}
			else
			{
				ILog.Warn("hero " + xhrel.m_ID + "pos cfg error");
			}
		}

		int bi = 2000 + 1;
		CData_EctypeScene_Element xmap = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
		if (xmap.m_MapStartPos == 2)
		{
			bi++;
		}
		CData_BattlePosCfg_Element xbipos = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(bi);

		// i counts only heroes actually placed and is used as their slot index. notempty counts
		// every list entry and staggers AI start, so skipped heroes still leave a delay gap.
		byte i = 0;
		{
			HeroKeyInfo herokeyInfo;
			int notempty = 0;
			for (; notempty < itsize; ++notempty)
			{
				herid = team1[notempty];
				herokeyInfo = getPvpHeroInfo(herid);
				if (herokeyInfo == null)
				{
					continue;
				}
				CData_Hero_Element xheroCfg = CData_Hero.GetInstance().GetValue_ByID(herokeyInfo.m_heroID);
				if (xheroCfg.GetError())
				{
					continue;
				}
				string heroName = xheroCfg.m_UnitName;
				Vector3 bornPos = calBornPos((byte)xheroCfg.m_Pose, poseallcnt[0], i
					, posidxnum[xheroCfg.m_Pose - 1], xbipos, true);
				GameObject shero = SetMonsterSt(heroName, bornPos, i, foutCnt, btmain.office_sce, xheroCfg.m_Pose);
				if (shero == null)
				{
					continue;
				}
				posidxnum[xheroCfg.m_Pose - 1]++;
				// The id treated as the opponent's main hero is 1 when their hero infos contain
				// key 1, otherwise 2. That hero gets the gun setup in SetPlayer and becomes
				// gunHeroEnemy.
				int pvpusefulhero = 1;
				if (!enemy.m_heroInfos.ContainsKey(pvpusefulhero))
				{
					pvpusefulhero = 2;
				}
				// isSelf false makes SetPlayer use setPvpHeroProperty and the PVP skill levels,
				// with the opponent's pet id and level.
				this.SetPlayer(herokeyInfo.m_heroID, shero, herokeyInfo, pvpusefulhero, false, enemy.m_ucPetID, enemy.m_ucPetLv);
				if (herokeyInfo.m_heroID == pvpusefulhero)
				{
					btmain.gunHeroEnemy = shero;
				}
				//create aibase
				BaseUnitAI aiobj = shero.GetComponent<BaseUnitAI>();
				aiobj.setTeamType(global::UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam);
				aiobj.resetAI(notempty * BaseUnitAI.s_fAIDelayCell, true);
				aiobj.player_pos = xheroCfg.m_Pose;
				aiobj.player_sort = xheroCfg.m_Sort;
				this.btmain.emenyAllList[0].emenyList.Add(aiobj);
				///////////////////////////////////////
				stateCon.m_RoleStates.Add(shero.GetComponent<RoleStates>());
				stateCon.m_EnemyCamp.Add(shero);
				++i;
			}
		}
		if (crystalMonsterId > 0)
		{
			createEenmyCrystal(crystalMonsterId);
		}
	}

	/// <summary>
	/// Initialises stats from the hero id and optional pool data, and starts at full HP. MP starts
	/// at 0 in PVP and at base MP elsewhere. Each call adds the hero's max HP to playerTotalLife
	/// and copies the new sum into curPlayerTotalLife. For example, three heroes with 1000, 1200
	/// and 800 HP end at 3000.
	/// </summary>
	protected void setMyHeroProperty(GameObject player, int nHeroId, PoolHeroDataDB heroData = null)
	{
		HeroProperty hero = player.GetComponent<HeroProperty>();
		//set lv
		hero.InitPro(nHeroId, heroData);
		hero.Count();
		hero.curHP = hero.maxHp;
		if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
		{
			hero.curMP = 0f;
		}
		else
		{
			hero.curMP = hero.m_BaseMp;
		}
		this.stateCon.curPlayerTotalLife = ( this.stateCon.playerTotalLife += (int)hero.maxHp );
	}

	/// <summary>
	/// Same stat setup for an opponent hero, fed from the PVP data, but it adds nothing to the
	/// player life totals. With no opponent data it returns before touching the hero.
	/// </summary>
	protected void setPvpHeroProperty(GameObject player, int nHeroId)
	{
		PoolHeroDataDB enemy = getPvpHeroDataDB();
		if (null == enemy)
		{
			return;
		}
		HeroProperty hero = player.GetComponent<HeroProperty>();
		//set lv
		hero.InitPro(nHeroId, enemy);
		hero.Count();
		hero.curHP = hero.maxHp;
		if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
		{
			hero.curMP = 0f;
		}
		else
		{
			hero.curMP = hero.m_BaseMp;
		}
	}

	/// <summary>
	/// Configures a hero for either side, in order: main-hero quality ring, name and scale, stats,
	/// halo born skills, normal skill, special skill chain, pet skill, skill groups, passive
	/// trigger skills, gun skills (main hero only), and run dust. Every skill goes through
	/// initRoleAtt and one of the SetPlayerSkill helpers into the hero's BaseAttack.
	/// </summary>
	public virtual void SetPlayer(int nHeroId, GameObject player, HeroKeyInfo heroinfo, int MainHeroID, bool isSelf, int petId, int petLv, PoolHeroDataDB heroData = null)
	{
		SetPlayerMid(nHeroId, player);
		if (nHeroId == MainHeroID)
		{
			// The quality ring prefab is picked by quality / 10. For example, quality 35 loads
			// common_guangquan3; a missing prefab is skipped.
			int qualitylv = heroinfo.m_heroQuality / 10;
			string propName = "common_guangquan" + qualitylv;
			UnityEngine.Object prop = Game.ResourceManager.Instance.TryGetResObj(propName, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt);
			if (prop)
			{
				GameObject proGo = GameObject.Instantiate(prop) as GameObject;
				var les = proGo.GetComponentsInChildren<Transform>();
				foreach (var tr in les)
				{
					tr.gameObject.layer = (int)Layer.Battle;
				}
				proGo.transform.parent = player.transform;
				proGo.transform.localPosition = Vector3.zero;
			}
		}
		CData_Hero_Element xherocfg = CData_Hero.GetInstance().GetValue_ByID(nHeroId);
		HeroProperty hero = player.GetComponent<HeroProperty>();
		hero.name = xherocfg.m_Name;
		// The table scale multiplies the current scale, so calling this twice on the same object
		// would scale it twice.
		float scaleX = hero.transform.localScale.x * xherocfg.m_HeroScale;
		float scaleY = hero.transform.localScale.y * xherocfg.m_HeroScale;
		float scaleZ = hero.transform.localScale.z * xherocfg.m_HeroScale;
		hero.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
		BaseUnitAI basic = player.GetComponent<BaseUnitAI>();
		if (basic)
		{
			basic.BodyScale = xherocfg.m_HeroScale;
		}
		////////////////
		if (isSelf)
		{
			this.setMyHeroProperty(player, nHeroId, heroData);
		}
		else
		{
			this.setPvpHeroProperty(player, nHeroId);
		}

		// sklindex is passed for type-3 skills, which SetPlayerSkill_sk files into kill_action
		// whatever the index. sklindex2 is the m_ActionsList slot the next active group is written
		// to, and it is advanced once when a special skill is set.
		int skilevl = 1;
		int sklindex = 0;
		int sklindex2 = 0;
		//set skill
		int[] skills = heroinfo.m_heroSkills.ToArray();
		int cnt = skills.Length;
		if (cnt > xherocfg.m_BornSkill.Length - 1)
		{
			cnt = xherocfg.m_BornSkill.Length - 1;
		}
		for (int heroSkillNum = 0; heroSkillNum < cnt; ++heroSkillNum)
		{
			if (skills[heroSkillNum] > 0)
			{
				CData_Skill_Element xBornSkill = CData_Skill.GetInstance().GetValue_BySkillID(xherocfg.m_BornSkill[heroSkillNum + 1]);
				if (xBornSkill.GetError())
				{
					continue;
				}
				// A learned born skill with spell type 5 makes the hero a halo owner. Each
				// non-zero effect id is stored as (effect, skill id, level) for SetHeroHalo.
				if (xBornSkill.m_SpellEffType == 5)
				{
					this.stateCon.haveHaloRoleList.Add(hero);

					int[] effectlist = new int[3] { 
						xBornSkill.m_EffectID1 
						, xBornSkill.m_EffectID2
						, xBornSkill.m_EffectID3 
					};
					for (int ei = 0; ei < effectlist.Length; ++ei)
					{
						if (effectlist[ei] != 0)
						{
							Vector3 haloSkill = new Vector3(effectlist[ei], xBornSkill.m_SkillID, skills[heroSkillNum]);
							player.GetComponent<RoleStates>().haveHalo.Add(haloSkill);
						}
					}
				}
			}
		}

		// The first normal skill replaces the normal action slot at level 1.
		this.SetPlayerSkill(xherocfg.m_NormalSkill[0], player, -1);//普通技能设置
		int killsk = xherocfg.m_UseSkill;
		//高品质伙伴用第2个技能
		if( (heroinfo.m_heroID!=MainHeroID) && heroinfo.m_heroQuality >= 40)
		{
			killsk = xherocfg.m_UseSkill+40;
		}
		if (killsk > 0)
		{
			if (isSelf)
			{
				skilevl = SystemGlobal.GetInstance().getMySkillLv(nHeroId, killsk);
			}
			else
			{
				skilevl = SystemGlobal.GetInstance().getPvpEnemySklLv(killsk);
			}
			// A level below 1 is raised to 1 so the special skill is still built.
			if (skilevl < 1)
			{
				skilevl = 1;
			}
			SetPlayerSkill_sk(killsk, player, 1, false, skilevl);
			++sklindex2;
		}
		BaseAttack pAttObj = player.GetComponent<BaseAttack>();
		pAttObj.kill_action.allSk++;				// who cares
		///用于被动技能触发判断
		CData_Skill_Element skillLGElement = CData_Skill.GetInstance().GetValue_BySkillID(killsk);
		pAttObj.kill_action.skilltime_uk = skillLGElement.m_SkillLock;

		// Follows the m_SkillActive[0] link chain and adds each linked skill to kill_action at the
		// same level. skilltime_uk ends as the last linked skill's lock. The chain stops at an
		// empty link or an id below 1, and never starts when killsk has no row.
		while (!skillLGElement.GetError())
		{
			int[] acitveSkills = skillLGElement.m_SkillActive;
			if (acitveSkills.Length <= 0)
			{
				break;
			}
			if (acitveSkills[0] < 1)
			{
				break;
			}
			this.SetPlayerSkill_sk(acitveSkills[0], player, 1, false, skilevl);
			pAttObj.kill_action.allSk++;				// who cares
			skillLGElement = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
			pAttObj.kill_action.skilltime_uk = skillLGElement.m_SkillLock;
		}
		//拥有宠物的情况下
		if (nHeroId == MainHeroID && petId > 0 && petLv > 0)
		{
			CData_Pet_Element petcfg = LeadSummon.Instance().Pet(petId);
			if ( !petcfg.GetError())
			{
				BaseAttack baseatt = pAttObj;
				int killActionCount = baseatt.kill_action.m_Actions.Count;
				if (killActionCount > 0)
				{
					RoleAttackBase xlast = baseatt.kill_action.m_Actions[killActionCount - 1];
					xlast.skill_type_tg = "1";
				}
				int intAddhero = petcfg.m_AddHeroSkill;
				SetPlayerSkill_sk(intAddhero, player, 1, false, petLv);
				pAttObj.kill_action.allSk++;				// who cares
			}
		}

		//获取技能群
		int skill2ndcnt = xherocfg.m_NormalSkill.Length;
		int[] skillList = xherocfg.m_Skill;
		if (skill2ndcnt > 1)
		{
			//第二技能随机产生
			for (int skillIdx = 0; skillIdx < xherocfg.m_Skill.Length; ++skillIdx)
			{
				bool isNormalSkill = false;
				for (int normalIdx = 0; normalIdx < skill2ndcnt; ++normalIdx)
				{
					if (xherocfg.m_Skill[skillIdx] == xherocfg.m_NormalSkill[normalIdx])
					{
						isNormalSkill = true;
						break;
					}
				}
				if (isNormalSkill)
				{
					int randomNormalIdx = GameRandom.Random(0, skill2ndcnt);
					skillList[skillIdx] = xherocfg.m_NormalSkill[randomNormalIdx];
				}
			}
		}
		for (int loop = 0; loop < skillList.Length; ++loop)
		{
			int skillId = skillList[loop];
			if (isSelf)
			{
				skilevl = SystemGlobal.GetInstance().getMySkillLv(nHeroId, skillId);
			}
			else
			{
				skilevl = SystemGlobal.GetInstance().getPvpEnemySklLv(skillId);
			}
			// A skill the hero has no level for falls back to the first normal skill while
			// limitSkillByLv is on; either way it is built at level 1.
			if (skilevl < 1)
			{
				if (this.limitSkillByLv)
				{
					skillId = xherocfg.m_NormalSkill[0];	//use normal if not has killer
				}
				skilevl = 1;
			}
			CData_Skill_Element xElement = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
			if (xElement.GetError())
			{
				continue;
			}
			// Spell type 3 skills and their chains join kill_action and set its cooldown. Every
			// other skill gets a new UnitSkill group at sklindex2 with its own cooldown, followed
			// by its chain.
			if (xElement.m_SpellEffType == 3)
			{
				pAttObj.kill_action.grouptime = xElement.m_SkillCD;
				this.SetPlayerSkill_sk(skillId, player, sklindex, false, skilevl);//怒气技
				///用于被动技能触发判断
				pAttObj.kill_action.skilltime_uk = xElement.m_SkillLock;
				pAttObj.kill_action.allSk++;				// who cares
				//额外技能数组
				while (true)
				{
					int[] acitveSkills = xElement.m_SkillActive;
					if (acitveSkills.Length <= 0)
					{
						break;
					}
					if (acitveSkills[0] < 1)
					{
						break;
					}
					this.SetPlayerSkill_sk(acitveSkills[0], player, sklindex, false, skilevl);
					xElement = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
					pAttObj.kill_action.allSk++;				// who cares
					///用于被动技能触发判断
					pAttObj.kill_action.skilltime_uk = xElement.m_SkillLock;
				}
				sklindex++;
			}
			else
			{
				pAttObj.m_ActionsList.Add(new UnitSkill());//主动怒气技
				pAttObj.m_ActionsList[sklindex2].grouptime = xElement.m_SkillCD;
				this.SetPlayerSkill(skillId, player, sklindex2, skilevl);//怒气技
				pAttObj.m_ActionsList[sklindex2].allSk++;
				//额外技能处理
				while (true)
				{
					int[] acitveSkills = xElement.m_SkillActive;
					if (acitveSkills.Length <= 0)
					{
						break;
					}
					if (acitveSkills[0] < 1)
					{
						break;
					}
					this.SetPlayerSkill(acitveSkills[0], player, sklindex2, skilevl);//怒气技
					xElement = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
					pAttObj.m_ActionsList[sklindex2].allSk++;
				}
				sklindex2++;
			}
		}
		//get passive skill
		for (int ssck = 0; ssck < xherocfg.m_BornSkill.Length; ++ssck)
		{
			CData_Skill_Element xSill = CData_Skill.GetInstance().GetValue_BySkillID(xherocfg.m_BornSkill[ssck]);
			CData_TriggerSkill_Element xTriggerSkill = CData_TriggerSkill.GetInstance().GetValue_ByTriggerSkillID(xherocfg.m_BornSkill[ssck]);
			if (xSill.m_SpellEffType == 6)			//eSpellEffType_Halo
			{
				skilevl = IsSkillActive(nHeroId, xTriggerSkill.m_NeedSkill);
				if (skilevl > 0)
				{
					//出现2个8级战法，可能是此处未初始化进入action_trg
					RoleAttack baSk = this.initRoleAtt(xSill.m_SkillID, skilevl);
					if (null == baSk)
					{
						return;
					}
					pAttObj.m_Actions_triger.Add(baSk);
					while (true)
					{
						int[] acitveSkills = xSill.m_SkillActive;
						if (acitveSkills.Length <= 0)
						{
							break;
						}
						if (acitveSkills[0] < 1)
						{
							break;
						}
						RoleAttack baSkNext = this.initRoleAtt(acitveSkills[0], skilevl);
						if (null == baSkNext || baSkNext.spellEffType != xSill.m_SpellEffType)	//collect
						{
							break;
						}
						else
						{
							baSkNext.m_ParentSkillID = xSill.m_SkillID;
							pAttObj.m_Actions_triger.Add(baSkNext);
						}
						xSill = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
					}
				}
			}
		}
		//set gunskill info
		pAttObj.m_byPvpGunIndx = 0;
		if (nHeroId == MainHeroID)
		{
			List<GunInfo> xlst = GunSkillData.GetInstance().gunData;
			int curgun = StaticMethod.getBattleCurGunID();
			if (!isSelf)
			{
				xlst = new List<GunInfo>();
				PoolHeroDataDB curEnemy = getPvpHeroDataDB();
				if (null!=curEnemy && curEnemy.m_ucGunID > 0)
				{
					curgun = curEnemy.m_ucGunID;
					// GunInfo is assigned field by field without new, which C# only allows for a
					// struct.
					GunInfo gui;
					CData_Gunskill_Element xGunCfg = CData_Gunskill.GetInstance().GetValue_ByGunID(curEnemy.m_ucGunID);
					if (!xGunCfg.GetError())
					{
						gui.m_ucGunLv = curEnemy.m_ucGunLv;
						gui.m_uiSkillID = (uint)xGunCfg.m_GunskillID;
						if (curEnemy.m_ucGunLv >= xGunCfg.m_EvolutionLv)
						{
							gui.m_uiSkillID = (uint)xGunCfg.m_EvolutionKillID;
						}
						xlst.Add(gui);
					}
				}
			}
			// Each gun gets its own UnitSkill group with its chain at the gun level.
			// m_byPvpGunIndx points at the group whose skill matches the current gun's base or
			// evolved skill, or stays 0.
			for (int cc = 0; cc < xlst.Count; ++cc)
			{
				int gunSkillId = (int)xlst[cc].m_uiSkillID;
				skilevl = xlst[cc].m_ucGunLv;
				CData_Skill_Element xGun = CData_Skill.GetInstance().GetValue_BySkillID(gunSkillId);
				if (xGun.GetError())
				{
					continue;
				}
				pAttObj.m_GunActionsList.Add(new UnitSkill());
				int gunsklIdx = pAttObj.m_GunActionsList.Count - 1;
				pAttObj.m_GunActionsList[gunsklIdx].grouptime = xGun.m_SkillCD;
				this.SetPlayerSkill_sk(gunSkillId, player, gunsklIdx, true, skilevl);
				pAttObj.m_GunActionsList[gunsklIdx].allSk++;
				///用于被动技能触发判断
				pAttObj.m_GunActionsList[gunsklIdx].skilltime_uk = xGun.m_SkillLock;
				CData_Gunskill_Element xGunCfg = CData_Gunskill.GetInstance().GetValue_ByGunID(curgun);
				if (xGunCfg.m_GunskillID == gunSkillId || xGunCfg.m_EvolutionKillID == gunSkillId)
				{
					pAttObj.m_byPvpGunIndx = (byte)gunsklIdx;
				}
				while (true)
				{
					int[] acitveSkills = xGun.m_SkillActive;
					if (acitveSkills.Length <= 0)
					{
						break;
					}
					if (acitveSkills[0] < 1)
					{
						break;
					}
					this.SetPlayerSkill_sk(acitveSkills[0], player, gunsklIdx, true, skilevl);
					xGun = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
					pAttObj.m_GunActionsList[gunsklIdx].allSk++;	// who cares
				}
			}
		}
		// The run dust prefab is attached only when both it and the BaseUnitAI exist.
		GameObject run = Game.ResourceManager.Instance.TryGetResObj("common_yanchen", null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as GameObject;
		if (run != null && basic != null)
		{
			basic.setRunEffect(run);
		}
	}

	/// <summary>
	/// Returns the skill level, where 0 or less means not learned. isSelf defaults to true, so
	/// callers that leave it out read the local player's levels.
	/// </summary>
	private int IsSkillActive(int nHeroId, int sklid, bool isSelf = true)
	{
		int lv=0;

		if (isSelf)
		{
			lv = SystemGlobal.GetInstance().getMySkillLv(nHeroId, sklid);
		}
		else
		{
			lv = SystemGlobal.GetInstance().getPvpEnemySklLv(sklid);
		}
		return lv;
	}

	/// <summary>
	/// Fills a monster's HeroProperty from its monster and model rows, applies no-man's-land
	/// scaling, sets HP and MP, and attaches its normal, special and group skills and its foot
	/// effect. A missing row returns before any change.
	/// </summary>
	public void SetMonster(int nMonsterId, GameObject player, int level = 1)
	{
		CData_Monster_Element montcfg = CData_Monster.GetInstance().GetValue_ByID(nMonsterId);
		if (montcfg.GetError())
		{
			return;
		}
		CData_MonsterModle_Element modulcfg = CData_MonsterModle.GetInstance().GetValue_ByModleID(montcfg.m_ModleID);
		if (modulcfg.GetError())
		{
			return;
		}
		HeroProperty hero = player.GetComponent<HeroProperty>();
		hero.name = montcfg.m_Name;
		hero.heroName = montcfg.m_Name;
		// A level of 1 or less uses the table level. createSummon can pass a higher level, which
		// is kept.
		if (level <= 1)
		{
			level = montcfg.m_Level;
		}
		hero.heroLevel = level;
		hero.heroID = montcfg.m_ID;
		hero.monsterType = montcfg.m_MonsterType;
		hero.PoseType = modulcfg.m_MonsterPose;
		hero.heroUnitName = modulcfg.m_UnitName;
		hero.m_CraneProfeb = modulcfg.m_CraneProfeb;
		hero.m_CraneScale = modulcfg.m_CraneScale;
		hero.CampType = modulcfg.m_CampType;
		hero.Nation = modulcfg.m_Nation;
		hero.Family = modulcfg.m_Family;
		hero.Element = modulcfg.m_Element;
		hero.Weapon = modulcfg.m_Weapon;
		hero.m_beHurtType = montcfg.m_BeHurtType;
		hero.m_AttSpeed = montcfg.m_AttSpeed;
		hero.m_LightThrough = montcfg.m_LightThrough;
		hero.m_DarkThrough = montcfg.m_DarkThrough;
		hero.m_HitOdds = montcfg.m_HitOdds;
		hero.m_Dodge = montcfg.m_Dodge;
		hero.m_Sorb = montcfg.m_Sorb;
		hero.m_Crit = montcfg.m_Crit;
		hero.m_CritSub = montcfg.m_CritSub;
		hero.m_CritMultAdd = montcfg.m_CritMultAdd;
		hero.m_CritMultSub = montcfg.m_CritMultSub;
		hero.m_TreatAdd = montcfg.m_TreatAdd;
		hero.m_BeTreatAdd = montcfg.m_BeTreatAdd;
		hero.m_HpPer = 0;
		hero.m_AttPer = 0;
		hero.m_LightDefPer = montcfg.m_LightDefPer;
		hero.m_DarkDefPer = montcfg.m_DarkDefPer;
		hero.m_LightHurtAdd = 0;
		hero.m_DarkHurtAdd = 0;
		hero.m_LightHurtSub = montcfg.m_LightHurtSub;
		hero.m_DarkHurtSub = montcfg.m_DarkHurtSub;
		hero.m_FloatRes = montcfg.m_FloatRes;
		hero.m_SilenceRes = montcfg.m_SilenceRes;
		hero.m_DizzyRes = montcfg.m_DizzyRes;
		hero.m_PushRes = montcfg.m_PushRes;
		hero.m_Block = montcfg.m_Block;
		hero.m_RealDamage = montcfg.m_RealDamage;
		hero.m_BaseMp = 0;
		hero.m_HpPassGrowth = 0;
		hero.m_MpPassGrowth = 0;
		// The race and element arrays must have 4 and 6 entries. A row with other lengths logs a
		// warning and returns here, so scale, HP, skills and foot effect are never set.
		if (montcfg.m_RaceHurtAdd.Length != 4)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		hero.m_HumanHurtAdd = montcfg.m_RaceHurtAdd[0];
		hero.m_BloodHurtAdd = montcfg.m_RaceHurtAdd[1];
		hero.m_WolfHurtAdd = montcfg.m_RaceHurtAdd[2];
		hero.m_DevilHurtAdd = montcfg.m_RaceHurtAdd[3];
		if (montcfg.m_RaceHurtSub.Length != 4)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		hero.m_HumanHurtSub = montcfg.m_RaceHurtSub[0];
		hero.m_BloodHurtSub = montcfg.m_RaceHurtSub[1];
		hero.m_WolfHurtSub = montcfg.m_RaceHurtSub[2];
		hero.m_DevilHurtSub = montcfg.m_RaceHurtSub[3];
		hero.BodyRetain = (montcfg.m_BodyRetain > 0);
		hero.heroType = montcfg.m_MonsterType;
		hero.KickOffRes = montcfg.m_KickOffRes;
		hero.BitOffRes = montcfg.m_BitOffRes;
		hero.ComboSuss = montcfg.m_ComboSuss;
		hero.ComboRes = montcfg.m_ComboRes;
		hero.TotalHurtSub = montcfg.m_TotalHurtSub;
		if (montcfg.m_ElementAdd.Length != 6)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		hero.ElementAdd1 = montcfg.m_ElementAdd[0];
		hero.ElementAdd2 = montcfg.m_ElementAdd[1];
		hero.ElementAdd3 = montcfg.m_ElementAdd[2];
		hero.ElementAdd4 = montcfg.m_ElementAdd[3];
		hero.ElementAdd5 = montcfg.m_ElementAdd[4];
		hero.ElementAdd6 = montcfg.m_ElementAdd[5];
		if (montcfg.m_ElementSub.Length != 6)
		{
			ILog.WarnFormat("Monster csv error:id={0}", nMonsterId);
			return;
		}
		hero.ElementSub1 = montcfg.m_ElementSub[0];
		hero.ElementSub2 = montcfg.m_ElementSub[1];
		hero.ElementSub3 = montcfg.m_ElementSub[2];
		hero.ElementSub4 = montcfg.m_ElementSub[3];
		hero.ElementSub5 = montcfg.m_ElementSub[4];
		hero.ElementSub6 = montcfg.m_ElementSub[5];

		float penScale = hero.transform.localScale.x * modulcfg.m_Scale;
		float penScale2 = hero.transform.localScale.y * modulcfg.m_Scale;
		float penScale3 = hero.transform.localScale.z * modulcfg.m_Scale;
		hero.transform.localScale = new Vector3(penScale, penScale2, penScale3);
		// The original property snapshot is taken from m_CurPro before base HP, attack and defence
		// are written and Count runs.
		hero.m_originalPro = (float[])hero.m_CurPro.Clone();
		hero.m_Hp = montcfg.m_Hp;
		hero.m_Att = montcfg.m_Att;
		hero.m_LightDef = montcfg.m_LightDef;
		hero.m_DarkDef = montcfg.m_DarkDef;
		hero.Count();
		// In no-man's-land passes, the name gets the modifier's text prefix. Each non-zero
		// modifier scales the hero attribute of the same enum name by value / 1000; for example,
		// 1500 multiplies it by 1.5. The snapshot is then taken again and stats recounted.
		CData_EctypeCfg_Element xectype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		if (xectype.m_EctypeDifficulty == (int)EctypeDifficulty.EctypeDifficulty_NoManLand)
		{
			int addValueID = Mgr.UI.GetPanel<CNoManLandInfo>(FrameID.FRAME_ECTYPENOMANLANDINFO).GetAddVaLueID();
			CData_EctypeNoManLandAddValueCfg_Element xNoManLandAttrValue = CData_EctypeNoManLandAddValueCfg.GetInstance().GetValue_ByAddValueID(addValueID);
			string Name = xNoManLandAttrValue.m_AddValueText + montcfg.m_Name;
			hero.name = Name;
			hero.heroName = Name;
			for (int i = 0; i < xNoManLandAttrValue.m_EnumAttr.Length; i++)
			{
				if (xNoManLandAttrValue.m_EnumAttr[i] == 0)
				{
					continue;
				}
				string mEnumAttrName = ((CData_EctypeNoManLandAddValueCfg_Element.emAttr)i).ToString();
				// Every modifier name must also exist in the hero attribute enum, otherwise
				// Enum.Parse throws.
				int emType = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), mEnumAttrName);
				hero.m_CurPro[emType] = hero.m_CurPro[emType] * (xNoManLandAttrValue.m_EnumAttr[i] / 1000f);
			}
			hero.m_originalPro = (float[])hero.m_CurPro.Clone();
			hero.Count();
		}
		hero.curHP = hero.maxHp;
		hero.curMP = hero.m_BaseMp;
		// Each monster adds its max HP to monsterTotalLife, and the sum is copied into
		// curMonsterTotalLife.
		this.stateCon.curMonsterTotalLife = (this.stateCon.monsterTotalLife += (int)hero.maxHp);
		//set skill
		SetMonsterSkill(player, -1, montcfg.m_NormalSkill, 1);
		BaseAttack pAttObj = player.GetComponent<BaseAttack>();
		for (int loop = 0; loop < montcfg.m_Skill.Length; ++loop)
		{
			CData_Skill_Element xElement = CData_Skill.GetInstance().GetValue_BySkillID(montcfg.m_Skill[loop]);
			// Type 3 skills go to kill_action through index -2; others get a new group at the end
			// of m_ActionsList. Each chain also stops on a missing linked row.
			if (xElement.m_SpellEffType == 3)
			{
				pAttObj.kill_action.grouptime = xElement.m_SkillCD;
				SetMonsterSkill(player, -2, montcfg.m_Skill[loop], (int)hero.heroLevel);//怒气技
				pAttObj.kill_action.allSk++;
				while (true)
				{
					int[] acitveSkills = xElement.m_SkillActive;
					if (null == acitveSkills || acitveSkills.Length <= 0)
					{
						break;
					}
					if (acitveSkills[0] < 1)
					{
						break;
					}
					SetMonsterSkill(player, -2, acitveSkills[0], (int)hero.heroLevel);//怒气技
					pAttObj.kill_action.allSk++;
					xElement = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
					if (xElement.GetError())
					{
						break;
					}
				}
			}
			else
			{
				pAttObj.m_ActionsList.Add(new UnitSkill());//主动怒气技
				int idxthis = pAttObj.m_ActionsList.Count - 1;
				pAttObj.m_ActionsList[idxthis].grouptime = xElement.m_SkillCD;
				SetMonsterSkill(player, idxthis, montcfg.m_Skill[loop], (int)hero.heroLevel);//怒气技
				pAttObj.m_ActionsList[idxthis].allSk++;
				while (true)
				{
					int[] acitveSkills = xElement.m_SkillActive;
					if (null == acitveSkills || acitveSkills.Length <= 0)
					{
						break;
					}
					if (acitveSkills[0] < 1)
					{
						break;
					}
					SetMonsterSkill(player, idxthis, acitveSkills[0], (int)hero.heroLevel);//怒气技
					pAttObj.m_ActionsList[idxthis].allSk++;
					xElement = CData_Skill.GetInstance().GetValue_BySkillID(acitveSkills[0]);
					if (xElement.GetError())
					{
						break;
					}
				}
			}
		}

		//add monster foot effect
		if (null != modulcfg.m_FootEffect && modulcfg.m_FootEffect.Length > 0)
		{
			UnityEngine.Object effObj = Game.ResourceManager.Instance.TryGetResObj(modulcfg.m_FootEffect[0]
				, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt);
			if (null != effObj)
			{
				GameObject monEff = effObj as GameObject;
				if (null != monEff)
				{
					GameObject addobj = BaseUnitAI.playSkillEffect(monEff, player, Quaternion.identity);
					if (null != addobj)
					{
						addobj.transform.parent = player.transform;
						BaseUnitAI bunai = player.GetComponent<BaseUnitAI>();
						if (null != bunai)
						{
							Transform bindpos = bunai.FollowEffBind;
							addobj.transform.localPosition = bindpos.transform.localPosition;
						}
						if (modulcfg.m_FootEffect.Length >= 2)
						{
							EffectScaler.Instance.UpdateScaler(addobj, float.Parse(modulcfg.m_FootEffect[1]));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts one skill row into a RoleAttack, or returns null with a warning when the row is
	/// missing. Effect lists keep only entries whose first element is neither "0" nor empty. A
	/// skill with no bullet rows still gets one entry from CheckBullet(null).
	/// </summary>
	protected RoleAttack initRoleAtt(int nSkillId, int skllv = 1, bool isMonsSkill = false)
	{
		CData_Skill_Element xSill = CData_Skill.GetInstance().GetValue_BySkillID(nSkillId);
		if (xSill.GetError())
		{
			ILog.Warn("skillId" + nSkillId + "---miss");
			return null;
		}
		/////////////////////////////////////////////////////
		RoleAttack rat = new RoleAttack();
		rat.skill_id = xSill.m_SkillID;
		rat.skill_lv = skllv;
		rat.spellEffType = xSill.m_SpellEffType;
		// attack is set to 98 for every skill built here.
		rat.attack = 98;
		rat.addpow = xSill.m_AddPower;

		/// 攻击类型2013-06-19
		rat.bulletType = xSill.m_BulletType.ToString();
		/// 攻击高度2013-07-10
		rat.bulletHight = xSill.m_FireBulletHight;
		/// 抖动特征2013-06-20
		rat.shakeid = xSill.m_Shake.ToString();
		rat.skill_type_tg = xSill.m_SkillActiveCon.ToString();

		rat.firstAnimiName = this.CheckAmini(xSill.m_SkillStart);
		rat.firstAnimiSpeed = this.CheckSpeed(xSill.m_SkillStartSpeed);
		rat.singAnimiName = this.CheckAmini(xSill.m_SkillLoop);
		rat.singAnimiSpeed = this.CheckSpeed(xSill.m_SkillLoopSpeed);
		rat.attackAnimiName = this.CheckAmini(xSill.m_SkillAttack);
		rat.attackAnimiSpeed = this.CheckSpeed(xSill.m_SkillAttackSpeed);
		rat.se1 = xSill.m_SkillSE1;
		rat.se2 = xSill.m_SkillSE2;

		string[][] eff2d = xSill.m_SkillStartEffect;
		string[] eff1d;
		//push effect
		if (null != eff2d && eff2d.Length > 0)
		{
			rat.firstEffs = new List<string[]>(eff2d.Length);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				if (null != eff1d 
					&& eff1d[0]!="0"
					&& eff1d[0]!=string.Empty)
				{
					rat.firstEffs.Add(eff1d);
				}
			}
		}
		//push effect
		eff2d = xSill.m_SkillLoopEffect;
		if (null!=eff2d && eff2d.Length > 0)
		{
			rat.singEffFst = new List<string[]>(eff2d.Length);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				if (null != eff1d
					&& eff1d[0] != "0"
					&& eff1d[0] != string.Empty)
				{
					rat.singEffFst.Add(eff1d);
				}
			}
		}

		//push effect
		eff2d = xSill.m_SkillAttackEffect;
		if (null != eff2d && eff2d.Length > 0)
		{
			rat.eff_attack_hits = new List<string[]>(eff2d.Length);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				if (null != eff1d
					&& eff1d[0] != "0"
					&& eff1d[0] != string.Empty)
				{
					rat.eff_attack_hits.Add(eff1d);
				}
			}
		}

		//push bind effect
		eff2d = xSill.m_BindTargetEffect;
		if (null != eff2d && eff2d.Length > 0)
		{
			rat.eff_bindtargets = new List<string[]>(eff2d.Length);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				if (null != eff1d
					&& eff1d[0] != "0"
					&& eff1d[0] != string.Empty)
				{
					rat.eff_bindtargets.Add(eff1d);
				}
			}
		}
		rat.strBindTargetSE = xSill.m_SkillSEBindTarget;

		rat.eff_attack_hit_isloop = (byte)xSill.m_AttackEffectLoop;
		rat.eff_hit_isloop = (byte)xSill.m_BindTargetEffectLoop;
		rat.attack_cd = xSill.m_SkillCD;
		rat.sing_time = xSill.m_SingTime;
		rat.totalChanTime = xSill.m_TotalChanTime;
		rat.chanTime = xSill.m_ChanTime;
		rat.target_tp = xSill.m_Target;

		eff2d = xSill.m_Bullet;
		int ilngth = eff2d.Length;
		if (ilngth < 1)
		{
			rat.attack_type = new List<string[]>(1);
			rat.attack_type.Add(CheckBullet(null));
		}
		else
		{
			rat.attack_type = new List<string[]>(ilngth);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				rat.attack_type.Add(CheckBullet(eff1d));
			}
		}
		rat.flyspeed = xSill.m_FlySpeed;

		rat.singBrackType = StaticMethod.AttayToString( xSill.m_SingBrackType );
		rat.chanBrackType = StaticMethod.AttayToString( xSill.m_ChanBrackType );

		// att_far starts at the raw table range; resetFireRange later adds its margin.
		rat.att_far = xSill.m_FireRange;
		rat.skill_type = (byte)xSill.m_TagSelType;

		rat.pramcan1 = (byte)xSill.m_Value0;
		rat.pramcan2 = (byte)xSill.m_Value1;
		rat.off_x = xSill.m_Value2;
		rat.off_y = xSill.m_Value3;
		rat.pramcan4 = xSill.m_Value4;
		rat.eff1 = xSill.m_EffectID1;
		rat.efflv1 = skllv;
		rat.eff2 = xSill.m_EffectID2;
		rat.effid3 = xSill.m_EffectID3;
		rat.skillLoopAttack = this.CheckAmini(xSill.m_SkillLoopAttack);
		rat.skillLoopAttackSpeed = this.CheckSpeed(xSill.m_SkillLoopAttackSpeed);

		eff2d = xSill.m_SkillLoopAttackEffect;
		if (eff2d.Length == 0)
		{
			rat.skillLoopAttackEffect = new List<string[]>();
		}
		else
		{
			rat.skillLoopAttackEffect = new List<string[]>(eff2d.Length);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				if (null != eff1d
					&& eff1d[0] != "0"
					&& eff1d[0] != string.Empty)
				{
					rat.skillLoopAttackEffect.Add(eff1d);
				}
			}
		}
		rat.SetCloseCamera(xSill.m_CloseCamera);
		rat.SetSlowCamera(xSill.m_SlowCamera);
		rat.HoldTarget = xSill.m_HoldTarget;
		rat.DisablePowerSkill = xSill.m_DisablePowerSkill;
		rat.CastCauseAfterImage = xSill.m_Afterimage;
		rat.BulFirePos = xSill.m_FireBulletPos;
		rat.BulHitTargetPos = xSill.m_BulletHitTargetPos;
		rat.LuaSurpport = (byte)xSill.m_UseLua;
		rat.ChannCount = (byte)xSill.m_ChanCount;
		rat.ShowSkillName = (byte)xSill.m_ShowSkillName;
		rat.SkillName = xSill.m_SkillName;
		rat.CamEffectID = xSill.m_SkillCameraEffectID;
		// Afterimage data is copied only when the afterimage flag is positive.
		if (rat.CastCauseAfterImage > 0)
		{
			rat.AfterImageInfo = xSill.m_AfterimageInfo;
			rat.AfterImageColor = xSill.m_AfterimageColor;
		}
		// Hero skills pick a summon id offset by level - 1 when such a monster exists; otherwise
		// they keep the base id. For example, base 3000 at level 3 uses 3002 if that row exists.
		// Monster skills (isMonsSkill) always keep the base id.
		int realSummId = xSill.m_SummonSkill;
		if ( realSummId > 0 && !isMonsSkill)	//only hero skill level-up summon
		{
			realSummId += skllv - 1;
			CData_Monster_Element sumncfg = CData_Monster.GetInstance().GetValue_ByID(realSummId);
			if (sumncfg.GetError())
			{
				realSummId = xSill.m_SummonSkill;
			}
		}
		rat.SummonID = realSummId;
		rat.SummonPos = xSill.m_SummonPos;
		rat.SummonLifeTime = xSill.m_SummonLifeTime;
		rat.SummonProType = (byte)xSill.m_CreateAtt;

		eff2d = xSill.m_SummonPosEffect;
		//push effect
		if (null != eff2d && eff2d.Length > 0)
		{
			rat.SummonBornEff = new List<string[]>(eff2d.Length);
			for (int ff = 0; ff < eff2d.Length; ++ff)
			{
				eff1d = eff2d[ff];
				if (null != eff1d
					&& eff1d[0] != "0"
					&& eff1d[0] != string.Empty)
				{
					rat.SummonBornEff.Add(eff1d);
				}
			}
		}
		rat.SummonBornType = (byte)xSill.m_SummonBornType;
		rat.LuaCon = xSill.m_LuaCon;
		rat.needSaveTarget = (xSill.m_SaveTaget > 0);
		rat.m_StartBindTargetEffect = xSill.m_StartBindTargetEffect;
		return rat;
	}

	/// <summary>
	/// Builds the skill and files it. Index -1 replaces the normal action slot; any other index
	/// appends to m_ActionsList[index], which must already exist.
	/// </summary>
	protected void SetPlayerSkill(int nSkillId, GameObject player, int index, int skllv = 1)
	{
		BaseAttack pAttObj = player.GetComponent<BaseAttack>();
		RoleAttack baSk = this.initRoleAtt(nSkillId, skllv);
		if (null == baSk)
		{
			return;
		}
		// Outside PVP, small parties lower attack_cd: by 1800 with three or fewer battle heroes,
		// and by 1200 with four. For example, 3000 becomes 1200 in a three-hero party.
		if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
		{
			if (SystemGlobal.GetInstance().m_BattleHero.Count <= 3)		//三人队，攻击冷却增加50%
			{
				baSk.attack_cd -= 1800;
			}
			else if (SystemGlobal.GetInstance().m_BattleHero.Count <= 4)	//四人队，攻击冷却增加25%
			{
				baSk.attack_cd -= 1200;
			}
		}
		if (index == -1)
		{
			pAttObj.m_Actions_pt[0] = baSk;
		}
		else
		{
			pAttObj.m_ActionsList[index].m_Actions.Add(baSk);
		}
	}

	/// <summary>
	/// True when any trigger action already uses the given skill id.
	/// </summary>
	private bool IsHaveId(BaseAttack platt, int nSkillId)
	{
		if (platt.m_Actions_triger.Count > 0)
		{
			for (int i = 0; i < platt.m_Actions_triger.Count; i++)
			{
				if (platt.m_Actions_triger[i].skill_id == nSkillId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Gun skills with a non-negative index go to that gun group. Everything else goes to
	/// kill_action, whatever the index.
	/// </summary>
	protected void SetPlayerSkill_sk(int nSkillId, GameObject player, int index, bool gunskl = false, int skllv = 1)
	{
		BaseAttack pAttObj = player.GetComponent<BaseAttack>();
		RoleAttack baSk = this.initRoleAtt(nSkillId, skllv);
		if (null == baSk)
		{
			return;
		}
		if (gunskl && index >= 0)
		{
			pAttObj.m_GunActionsList[index].m_Actions.Add(baSk);
		}
		else
		{
			pAttObj.kill_action.m_Actions.Add(baSk);
		}
	}
	/// <summary>
	/// monsterskill.m_AdaptGroup暂时不使用
	/// </summary>
	/// <param name="player"></param>
	/// <param name="nSkillId"></param>
	protected void SetMonsterSkill(GameObject player, int index, int nSkillId, int skllv = 1)
	{
		BaseAttack pAttObj = player.GetComponent<BaseAttack>();
		RoleAttack baSk = this.initRoleAtt(nSkillId, skllv, true);
		if (baSk == null)
		{
			return;
		}
		if (index == -1)
		{
			pAttObj.m_Actions_pt[0] = baSk;
		}
		else if (index == -2)
		{
			pAttObj.kill_action.m_Actions.Add(baSk);
		}
		else
		{
			pAttObj.m_ActionsList[index].m_Actions.Add(baSk);
		}
	}

	/// <summary>
	/// Places a crystal monster in wave index 1. It reads x table row 2002, or 2003 when the
	/// scene's m_MapStartPos is 2, at slot 0, then pulls x back by 0.7 × office_sce. emenyAllList
	/// and emenyAllList2 must already hold two waves, which createPvpEnemy ensures by raising
	/// totleWave first.
	/// </summary>
	protected void createEenmyCrystal(int monsid)
	{
		if (monsid < 1)
		{
			return;
		}

		int posind = 1;

		int bi = 2000 + posind+1;
		CData_EctypeScene_Element xmap = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
		if (xmap.m_MapStartPos == 2)
		{
			bi++;
		}
		CData_BattlePosCfg_Element xbipos = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(bi);

		int foutCnt = 0;

		CData_Monster_Element montcfg = CData_Monster.GetInstance().GetValue_ByID(monsid);
		if (montcfg.GetError())
		{
			return;
		}
		CData_MonsterModle_Element modulcfg = CData_MonsterModle.GetInstance().GetValue_ByModleID(montcfg.m_ModleID);
		if (modulcfg.GetError())
		{
			return;
		}
		
		Vector3 bornPos = calBornPos((byte)modulcfg.m_MonsterPose, 1, 0, 0, xbipos, true);
		bornPos.x -= (btmain.office_sce * 0.7f);
		GameObject monster = SetMonsterSt(modulcfg.m_UnitName, bornPos, 0, foutCnt, btmain.office_sce, modulcfg.m_MonsterPose);
		if (monster == null)
		{
			return;
		}
		SetMonster(monsid, monster, 1);
		BaseUnitAI aiobj = monster.GetComponent<BaseUnitAI>();
		///////////////
		if (modulcfg.m_ShaderType > 0)
		{
			resetShaderByCfg(monster, modulcfg.m_ShaderType);
		}
		aiobj.BodyScale = modulcfg.m_Scale;
		aiobj.BornEffectID = 0;
		aiobj.monstertype = montcfg.m_MonsterType;
		aiobj.setTeamType(BaseUnitAI.TeamType.EmenyTeam);
		aiobj.resetAI(0f, true);
		// Summon-type crystals are made static and may go to the second list, as in
		// createPveEnemy; others join the first list of wave 1.
		if (montcfg.m_MonsterType == (int)MonsterType.Summon)
		{
			aiobj.isFightSt = true;
			monster.GetComponent<RoleStates>().canotMoving = true;
			if (montcfg.m_Control == (int)MonsterControl.MonsterControl_StaticDraw)
			{
				monster.GetComponent<RoleStates>().controlNulity = true;
			}
			if (montcfg.m_MonsterSelected == (int)MonsterSel.MonsterSel_Second)
			{
				this.btmain.emenyAllList2[posind].emenyList.Add(aiobj);
			}
			else
			{
				this.btmain.emenyAllList[posind].emenyList.Add(aiobj);
			}
		}
		else
		{
			++foutCnt;
			this.btmain.emenyAllList[posind].emenyList.Add(aiobj);
		}
		if (montcfg.m_Disposable == (int)MonsterDisposable.MonsterDisposable_Yes)
		{
			aiobj.isOnceLife = true;
		}

		stateCon.m_RoleStates.Add(monster.GetComponent<RoleStates>());
		stateCon.m_EnemyCamp.Add(monster);
	}
}
