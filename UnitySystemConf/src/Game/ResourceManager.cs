/*
 * Plans, starts and releases art, audio and effect asset loads through the UFResource layer, using
 * one shared manager. It walks the config tables for heroes, skills, effects, monsters and guns to
 * collect model and effect names. Map-change preloading queues these names in two de-duplicated
 * lists and drains them into AddArtPrefab at the end, while other paths call AddArtPrefab
 * directly. AddArtPrefab answers from an already loaded object, joins a load in progress, or
 * starts a new task and raises a pending-task counter that LoadComplete and LoadFail lower again.
 * When that counter reaches zero the recorded effect-dependency bundles are unloaded, and
 * ChangemapReloadResourceReady lets a caller poll for that point with a six-second stall limit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ResMgr.Resource;
using UnitySystemConf;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 资源管理类
    /// </summary>
    internal sealed class ResourceManager
    {
        /// <summary>
        /// The single instance is built on first use of the class and returned by Instance; every
        /// field below belongs to it.
        /// </summary>
        private static readonly ResourceManager m_Instance = new ResourceManager();

        /// <summary>
        /// Names queued for general-art loading by AddLoadResName; drained and cleared at the end
        /// of ReqLoadGameObject_ChangeMap, and also cleared by Release.
        /// </summary>
        private List<string> m_LoadResNameList = new List<string>();

        /// <summary>
        /// Names queued for persistent loading; a name never sits in both this list and
        /// m_LoadResNameList, because AddLoadResName checks both before adding.
        /// </summary>
        private List<string> m_PersistantLoadResNameList = new List<string>();

        /// <summary>
        /// "depend_"-prefixed names of dependency bundles reported by OnABDependComplete, kept
        /// unique; unloaded each time the task counter reaches zero and cleared only by Release.
        /// </summary>
        private List<string> m_EffDependList = new List<string>();

        /// <summary>
        /// Hero model names held in persistent storage; UpdateHerosCached unloads those missing
        /// from the latest lineup and then replaces this list with that lineup list.
        /// </summary>
        private List<string> heroCached = new List<string>();

        /// <summary>
        /// Starts empty, so the first UpdateMainHero always sees a change and passes the empty name
        /// to UnLoadPersistantRes.
        /// </summary>
        private string mainHeroName = string.Empty;

        /// <summary>
        /// Handed out as-is by getPreInstanceEffectsName; nothing in this class adds entries to it.
        /// </summary>
        private Dictionary<string, int> m_lstPreInstanceEffect = new Dictionary<string, int>();

        /// <summary>
        /// Counts tasks started by AddArtPrefab; it is never decremented and is reset to zero only
        /// by Release when nothing is pending.
        /// </summary>
        public int LoadCount = 0;
        /// <summary>
        /// Pending load tasks: raised once per new task in AddArtPrefab, lowered by LoadComplete
        /// and LoadFail, and forced to zero by the stall limit in ChangemapReloadResourceReady.
        /// </summary>
        public int m_CurrentAllTaskCount = 0;
        /// <summary>
        /// Seconds waited since the last completion or failure; it accumulates only while
        /// ChangemapReloadResourceReady is polled with tasks pending.
        /// </summary>
        private float m_fLoadAcc;
        /// <summary>
        /// Set on the first InitPreLoadFightRes; at Low memory level the method ignores it and
        /// requests everything again on each call.
        /// </summary>
        private bool bInitPreResFight = false;
        /// <summary>
        /// Makes InitPreLoadUIRes request the UI list only once for this instance.
        /// </summary>
        private bool bInitPreResUI = false;
		
		/// <summary>
		/// Meant to be polled after a map change, and returns true once no task is pending.
		/// Otherwise it adds the frame time, and after 6 seconds without a completion (LoadComplete
		/// and LoadFail reset the timer) it forces the counter to zero so the next call returns
		/// true. Example: with 2 tasks stuck and frames of 0.1 s, about the 60th call zeroes the
		/// count but still returns false, and the following call returns true.
		/// </summary>
		public bool ChangemapReloadResourceReady()
		{
			if(0 >= this.m_CurrentAllTaskCount)
			{
				return true;
			}

			this.m_fLoadAcc += Time.deltaTime;
			// The stall limit clears the counter but not m_fLoadAcc, which keeps its value until a
			// completion, a failure or ReqLoadGameObject_ChangeMap resets it.
			if(6.0f <= this.m_fLoadAcc)		
			{
				this.m_CurrentAllTaskCount = 0;
			}

			return false;
		}

        /// <summary>
        /// 获取单例
        /// </summary>
        public static ResourceManager Instance
        {
            get
            {
                return ResourceManager.m_Instance;
            }
        }

        /// <summary>
        /// 预加载UI资源
        /// </summary>
        public void InitPreLoadUIRes()
        {
            if (bInitPreResUI)
            {
                return;
            }

            bInitPreResUI = true;

            for (int i = 0; i < ResData.preUIRes.Count; i++)
            {
                // bPreformanceLv false keeps UI assets persistent even at Low memory level, where
                // AddArtPrefab would otherwise demote them to general art.
                AddArtPrefab(ResData.preUIRes[i], UFResUseType.Prefab_PersistantArt, bPreformanceLv: false);
            }
        }

        /// <summary>
        /// Swaps the persistent main-hero model when Data_HeroProperty.MainHeroName changes: the
        /// old model is unloaded and dropped from heroCached, then the new name is recorded, cached
        /// and loaded persistently without the Low-memory demotion. With an unchanged name nothing
        /// happens.
        /// </summary>
        public void UpdateMainHero()
        {
            string cState = Data_HeroProperty.MainHeroName;

            if (mainHeroName != cState)
            {
                // The old model is unloaded before its cache entry goes; on the first change this
                // call receives the empty starting name.
                ResMgr.Resource.UFResource.UnLoadPersistantRes(mainHeroName);
                if (heroCached.IndexOf(mainHeroName) != -1)
                {
                    heroCached.Remove(mainHeroName);
                }
                mainHeroName = cState;
                heroCached.Add(mainHeroName);
                AddArtPrefab(mainHeroName, UFResUseType.Prefab_PersistantArt, bPreformanceLv: false);
            }
        }
        
        /// <summary>
        /// 预加战斗资源
        /// </summary>
        public void InitPreLoadFightRes()
        {
            // Returns early only when the memory level is not Low and the method has already run.
            // At Low level AddArtPrefab stores these requests as general art, which Release hands
            // to UnLoadGeneralArt, so the set is requested again on every call, including the call
            // from ReqLoadGameObject_ChangeMap.
            if ((int)PreformanceStrategy.Instance.memoryPreformanceLv != (int)ePreformanceLv.Low && bInitPreResFight == true)
            {
                return;
            }

            bInitPreResFight = true;

            // Without a Lua main object the Lua effect list is skipped, and only preFightRes and
            // the gun assets are requested.
            LuaGameMain luaMgr = GameAllEx.getLuaGameMain();
            if (luaMgr)
            {
                // Effect names come from a global Lua function. Each returned value is converted
                // to a trimmed string and blanks are skipped. These names and preFightRes use the
                // default bPreformanceLv, so at Low memory level they load as general art.
                object[] arrEffects = luaMgr.ExcuGlobalLuaFunc("LuaLineEffects");
                if (null != arrEffects)
                {
                    foreach(object obj in arrEffects)
                    {
                        string effectName = obj.ToString().Trim();

                        if(string.IsNullOrEmpty(effectName))
                        {
                            continue;
                        }

                        AddArtPrefab(effectName, UFResUseType.Prefab_PersistantArt);
                    }
                }
            }

            for (int i = 0; i < ResData.preFightRes.Count; i++)
            {
                AddArtPrefab(ResData.preFightRes[i], UFResUseType.Prefab_PersistantArt);
            }

            // Gun assets are requested here and again by each ReqLoadGameObject_ChangeMap;
            // AddArtPrefab answers repeats from loaded objects or attaches them to running loads.
            PreloadGunSkill();
        }

        /// <summary>
        /// 预加载地图initres资源
        /// </summary>
        public void LoadMapLoadRes()
        {
            // Map entries are requested as general art, the store that Release passes to
            // UnLoadGeneralArt.
            for (int i = 0; i < ResData.mapList.Count; i++)
            {
                AddArtPrefab(ResData.mapList[i], UFResUseType.Prefab_GeneralArt);
            }
        }
		
        /// <summary>
        /// Audio requests skip the removal filter and the task counters used by AddArtPrefab and go
        /// straight to GetResObj with the audio type. The names "0" and empty only trigger failback
        /// with null.
        /// </summary>
        public void LoadAudioAsset(string file, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null)
		{
            if(file == "0" || file == string.Empty)
            {
                if(failback != null)
                {
                    ResCallback(null, failback);
                }
                return;
            }

            ResMgr.Resource.UFResource.GetResObj(UFResUseType.Prefab_Audio, UFResourceObjectType.Audio, file, action, failback, true, true);
		}

        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="file"></param>
        /// <param name="resUseType"></param>
        /// <param name="action"></param>
        /// <param name="failback"></param>
        /// <param name="bAutoDestory"></param>
        /// <param name="bPreformanceLv"></param>
        public void AddArtPrefab(string file, UFResUseType resUseType = UFResUseType.Prefab_GeneralArt, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null, bool bAutoDestory = true, bool bPreformanceLv = true)
        {
            // "0" and empty names load nothing, and failback receives null. A null name passes
            // this test but is then rejected by IsLoadUIEff below, with the same failback.
            if (file == "0" || file == string.Empty)
            {
                if (failback != null)
                {
                    ResCallback(null, failback);
                }

                return;
            }

            //----effect
            bool bLoad = IsLoadUIEff(file);
            if (!bLoad)
            {
                if (failback != null)
                {
                    ResCallback(null, failback);
                }

                return;
            }

            // At Low memory level, persistent requests are demoted to general art unless the
            // caller passes bPreformanceLv false, as the UI and main-hero loads do.
            if (bPreformanceLv && PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.Low && resUseType == UFResUseType.Prefab_PersistantArt)
            {
                resUseType = UFResUseType.Prefab_GeneralArt;
            }

            object go = null;

            // For any non-dependency request, an object already present in either store satisfies
            // it, whatever resUseType asked for; the persistent store is checked first, and both
            // lookups pass bAutoLoad false.
            if (resUseType != UFResUseType.Prefab_EffDepend)
            {
                go = ResMgr.Resource.UFResource.GetResObj(UFResUseType.Prefab_PersistantArt, UFResourceObjectType.GameObject, file, bAutoLoad: false);
                if (go == null)
                {
                    go = ResMgr.Resource.UFResource.GetResObj(UFResUseType.Prefab_GeneralArt, UFResourceObjectType.GameObject, file, bAutoLoad: false);
                }
            }
            else
            {
                // Dependency bundles are looked up as textures. A found bundle counts only while
                // IsLoadTaskExisted reports a task for its resource object; otherwise go is
                // cleared and a new load is started below.
                go = ResMgr.Resource.UFResource.GetResObj(UFResUseType.Prefab_EffDepend, UFResourceObjectType.Texture, file, bAutoLoad: false);
                if (go != null)
                {
                    UFResourceObject ufResObj = ResMgr.Resource.UFResource.GetResObjByKey(UFResUseType.Prefab_EffDepend, file);
                    if (ResMgr.Resource.UFResource.IsLoadTaskExisted(ufResObj) == false)
                    {
                        go = null;
                    }
                }
            }

            if (go != null)
            {
                // A hit calls action synchronously and leaves both counters untouched.
                ResCallback(go, action);
                return;
            }

            // A new task starts when the name has no resource object or its object is in a state
            // other than Loading or Decompress. Both counters rise once per task, and a
            // LoadComplete or LoadFail call must bring m_CurrentAllTaskCount back down.
            UFResourceObject ufResoure = ResMgr.Resource.UFResource.GetUFResourceObject(resUseType, file);
            if (ufResoure == null || (ufResoure.Status != Status.Loading && ufResoure.Status != Status.Decompress))
            {
                LoadCount += 1;
                m_CurrentAllTaskCount += 1;

                // bAutoDestory is passed through as given; OnABDependencies passes false for
                // dependency bundles.
                ResourceLoadTask.ParseData(file, resUseType, action, failback, bAutoDestory);
            }
            else if (ufResoure.Status == Status.Loading || ufResoure.Status == Status.Decompress)
            {
                ufResoure.AddCallback(action);
                ufResoure.AddFailCallback(failback);
            }
            else
            {
                ILog.Error("kxm...Error..no callback filename=" + file);
            }
        }

        /// <summary>
        /// Requests every effect-dependency bundle listed for file under a "depend_" prefix, with
        /// bAutoDestory false. It returns how many were requested, or 0 when GetEffDepends gives
        /// null.
        /// </summary>
        public int OnABDependencies(string file, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null)
        {
            string[] dpds = InitDependencies.Instance.GetEffDepends(file);

            if (null == dpds)
            {
                return 0;
            }
            
            for (int i = 0; i < dpds.Length; i++)
            {
                AddArtPrefab("depend_" + dpds[i], UFResUseType.Prefab_EffDepend, action, failback, false);
            }

            return dpds.Length;
        }

        /// <summary>
        /// Unloads each recorded dependency but keeps m_EffDependList, so the same names are
        /// unloaded again each time the counter reaches zero, until Release clears the list.
        /// </summary>
        private void OnRemoveABDependencies()
        {
            for (int i = 0; i < m_EffDependList.Count; i++)
            {
                ResMgr.Resource.UFResource.UnLoadEffDependArt(m_EffDependList[i]);
            }
        }

        /// <summary>
        /// Records a finished bundle under the same "depend_" prefix that OnABDependencies used,
        /// skipping duplicates; go must not be null because its name is read.
        /// </summary>
        public void OnABDependComplete(UnityEngine.Object go)
         {
             string file = "depend_" + go.name;
             if (m_EffDependList.IndexOf(file) == -1)
             {
                 m_EffDependList.Add(file);
             }
         }

        /// <summary>
        /// 资源加载完成
        /// </summary>
        /// <param name="go"></param>
        public void LoadComplete(UnityEngine.Object go)
        {
            // A completion resets the stall timer used by ChangemapReloadResourceReady, and when
            // the last pending task finishes, the dependency bundles are unloaded.
            m_fLoadAcc = 0;
            m_CurrentAllTaskCount -= 1;
            if(m_CurrentAllTaskCount == 0)	
            {
                OnRemoveABDependencies();
            }
        }

        /// <summary>
        /// Matches LoadComplete, so a failed task counts as finished for both the pending counter
        /// and the stall timer.
        /// </summary>
        public void LoadFail(object go)
        {
            m_fLoadAcc = 0;
            m_CurrentAllTaskCount -= 1;
            if(m_CurrentAllTaskCount == 0)	
			{
				OnRemoveABDependencies();
			}
        }

        /// <summary>
        /// 资源加载完成 后调
        /// </summary>
        /// <param name="go"></param>
        /// <param name="action"></param>
        private void ResCallback(object go, Action<UnityEngine.Object> action = null)
        {
            // A null callback is ignored. Otherwise the delegate's method is invoked by reflection
            // on its target, with go as the single argument; go may be null for failure reports.
            if (action == null)
            {
                return;
            }

            action.Method.Invoke(action.Target, new object[]{ go });
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Release()
        {
            //完成资源释放
            m_LoadResNameList.Clear();
            m_PersistantLoadResNameList.Clear();

            // General art is unloaded on every call, but the dependency bundles and counters are
            // reset only when no task is pending; otherwise they are left for LoadComplete and
            // LoadFail to settle.
            UFResource.UnLoadGeneralArt();

			if(this.m_CurrentAllTaskCount == 0)
			{
				for (int i = 0; i < m_EffDependList.Count; i++)
				{
					ResMgr.Resource.UFResource.UnLoadEffDependArtObj(m_EffDependList[i]);
				}

				m_EffDependList.Clear();

				LoadCount = 0;
				m_CurrentAllTaskCount = 0;
			}
        }

        public void UnLoadPersistantRes(string name)
        {
            ResMgr.Resource.UFResource.UnLoadPersistantRes(name);
        }

        /// <summary>
        /// Used by the unload helpers below to free effect names from general art.
        /// </summary>
        public void UnLoadGeneralArtRes(string name)
        {
            ResMgr.Resource.UFResource.UnLoadGeneralArtRes(name);
        }

        #region 预加载相关

        /// <summary>
        /// 预加载所有主角的模型，将模型缓存到持久内存中，释放之前缓存内存
        /// </summary>
        private void preLoadHeros()
        {
            string heroname;
            // Builds the new persistent hero set. For each battle hero before index 5, the crane
            // prefab and unit model are requested persistently if not already loaded, and each
            // kept model name is collected for UpdateHerosCached, which then unloads the others.
            List<string> cached = new List<string>();

            //获取单个英雄信息
            GameObject obj;

            List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
            for (int i = 0; i < heroList.Count; i++)
            {
                // Heroes at index 5 or later of the battle list count as dynamically loaded and
                // are left out of persistent caching.
                if (isHeroUseDynmicLoad(heroList[i].nHeroId, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam))
                    continue;
                CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(heroList[i].nHeroId);
                if (heroData.GetError())
                {
                    continue;
                }

                // Persistent lookup with bAutoLoad false; a miss starts a persistent load that
                // AddArtPrefab demotes to general art at Low memory level.
                obj = GetResourcePersistant(heroData.m_CraneProfeb, bAutoLoad: false) as GameObject;
                if (obj == null)
                {
                    AddArtPrefab(heroData.m_CraneProfeb, UFResUseType.Prefab_PersistantArt);
                }

                if (heroList[i].nHeroId == Data_HeroProperty.MainHeroID)
                {
                    // The main hero goes through UpdateMainHero, which uses
                    // Data_HeroProperty.MainHeroName rather than the table's unit name and loads
                    // without demotion.
                    UpdateMainHero();
                    heroname = mainHeroName;
                }
                else
                {
                    heroname = heroData.m_UnitName;
                    if (heroCached.IndexOf(heroname) == -1)
                    {
                        heroCached.Add(heroname);
                    }

                    // Other heroes' unit models are looked up in the persistent store only and
                    // requested there on a miss.
                    obj = GetResourcePersistant(heroname, bAutoLoad: false) as GameObject;
                    if (obj == null)
                    {
                        AddArtPrefab(heroData.m_UnitName, UFResUseType.Prefab_PersistantArt);
                    }
                }

                cached.Add(heroname);
            }

            UpdateHerosCached(cached);
        }

        /// <summary>
        /// Unloads each cached hero model absent from useList, then adopts useList itself as the
        /// cache. Example: cache [A, B, C] with lineup [B, D] unloads A and C and leaves heroCached
        /// as [B, D]. Clear empties only the old list object; the new cache is the caller's list,
        /// held by reference.
        /// </summary>
        private void UpdateHerosCached(List<string> useList)
        {
            for (int i = 0; i < heroCached.Count; i++)
            {
                if (useList.IndexOf(heroCached[i]) == -1)
                {
                    ResMgr.Resource.UFResource.UnLoadPersistantRes(heroCached[i]);
                }
            }

            heroCached.Clear();
            heroCached = useList;
        }

        /// <summary>
        /// 预加载枪的技能和子弹
        /// </summary>
        private void PreloadGunSkill()
        {
            // For each gun in GunSkillData, queues its skill and each skill reached through
            // m_SkillActive as persistent names, then requests the gun model directly. The queued
            // names are loaded only when ReqLoadGameObject_ChangeMap drains the queues, and
            // Release clears them if it runs first.
            List<GunInfo> gunList = GunSkillData.GetInstance().gunData;

            for (int i = 0; i < gunList.Count; i++)
            {
                int skillId = (int)gunList[i].m_uiSkillID;

                LoadSkillResByID(skillId, 1, false, -1, UFResUseType.Prefab_PersistantArt);

                CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(skillId);

                // Follows the chain of follow-up skills. Each step takes the first entry of
                // m_SkillActive and stops on an empty array, a value below 1 or a missing skill.
                // Example: skill 101 with [102], then 102 with [0], queues 101 and 102 and stops.
                while (!skill.GetError())
                {
                    int[] oSkill = skill.m_SkillActive;

                    if (oSkill.Length <= 0)
                    {
                        break;
                    }

                    if (oSkill[0] < 1)
                    {
                        break;
                    }

                    LoadSkillResByID(oSkill[0], 1, false, -1, UFResUseType.Prefab_PersistantArt);
                    skill = CData_Skill.GetInstance().GetValue_BySkillID(oSkill[0]);
                }

                // The gun ID is the list position plus one, so the gunData order must match table
                // IDs counted from 1.
                CData_Gunskill_Element gunSkill = CData_Gunskill.GetInstance().GetValue_ByGunID(i + 1);
                if (!gunSkill.GetError())
                {
                    AddArtPrefab(gunSkill.m_GunModel, UFResUseType.Prefab_PersistantArt);
                }
            }
        }

        /// <summary>
        /// 获取资源，没有时按需加载
        /// </summary>
        public UnityEngine.Object TryGetResObj(string szName, Action<UnityEngine.Object> action = null, Action<UnityEngine.Object> failback = null, bool bAutoDestory = true, bool bAutoLoad = true, UFResUseType resUseType = UFResUseType.Prefab_GeneralArt)
        {
            // Returns the object from the persistent or general store and calls action
            // synchronously when it is found. Otherwise it may start a load with action passed
            // along, and returns null. When bChangPreformance is set, names excluded by the
            // removal table return null without calling action or failback.
            if (PreformanceStrategy.Instance.bChangPreformance)
            {
                bool bLoad = IsLoadUIEff(szName);
                if (!bLoad)
                {
                    return null;
                }
            }

            UnityEngine.Object obj = GetResourcePersistant(szName);
            if (obj == null)
            {
                obj = GetResourceObj(szName);
            }

            if (obj == null && bAutoLoad)
            {
                // A missing persistent-type asset is requested as general art, and a missing
                // general one is requested through AddTaskLoad, which drops failback. Other use
                // types start nothing.
                if (resUseType == UFResUseType.Prefab_PersistantArt)
                {
                    AddArtPrefab(szName, UFResUseType.Prefab_GeneralArt, action, failback);
                }
                else if (resUseType == UFResUseType.Prefab_GeneralArt)
                {
                    AddTaskLoad(szName, action);
                }
            }

            if (obj != null)
            {
                // The found object goes through EffUtil.TryFilterNode before action sees it; the
                // cast gives null for an object that is not a GameObject.
                EffUtil.TryFilterNode(obj as GameObject);
                ResCallback(obj, action);
            }

            return obj;
        }

        /// <summary>
        /// Fixes the use type to persistent art and the object type to GameObject; bAutoLoad
        /// defaults to false, and the cast throws if GetResObj returns something other than a
        /// UnityEngine.Object.
        /// </summary>
        private UnityEngine.Object GetResourcePersistant(string szName, Action<UnityEngine.Object> callback = null, Action<UnityEngine.Object> failback = null, bool bAutoLoad = false, bool bAutoDestory = true)
        {
            object go = ResMgr.Resource.UFResource.GetResObj(UFResUseType.Prefab_PersistantArt, UFResourceObjectType.GameObject, szName, callback, failback, bAutoDestory, bAutoLoad);
            return (UnityEngine.Object)go;
        }

        /// <summary>
        /// Same as GetResourcePersistant, but for the general-art store.
        /// </summary>
        private UnityEngine.Object GetResourceObj(string szName, Action<UnityEngine.Object> callback = null, Action<UnityEngine.Object> failback = null, bool bAutoLoad = false, bool bAutoDestory = true)
        {
            object go = ResMgr.Resource.UFResource.GetResObj(UFResUseType.Prefab_GeneralArt, UFResourceObjectType.GameObject, szName, callback, failback, bAutoDestory, bAutoLoad);
            return (UnityEngine.Object)go;
        }

        /// <summary>
        /// General-art load with no failback and the default auto-destroy flag.
        /// </summary>
        public void AddTaskLoad(string file, Action<UnityEngine.Object> action)
        {
            AddArtPrefab(file, UFResUseType.Prefab_GeneralArt, action);
        }

        /// <summary>
        /// 加载地图资源
        /// </summary>
        public void ReqLoadGameObject_ChangeMap()
        {
            // Collects the assets the next battle needs and loads them. Heroes and guns are
            // requested first. Skill effects, monster models, PvP opponents and story-line
            // monsters are then queued through AddLoadResName. Finally the persistent queue, the
            // general queue and a few fixed effects go to AddArtPrefab, and both queues are
            // cleared. Resetting m_fLoadAcc first restarts the stall limit for this batch.
            m_fLoadAcc = 0.0f;
            if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.Low)
            {
                // At Low memory level this requests the fight set again, because
                // InitPreLoadFightRes ignores its flag at that level.
                InitPreLoadFightRes();
            }
            preLoadHeros();
            PreloadGunSkill();

            List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
            for (int i = 0; i < heroList.Count; i++)
            {
                CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(heroList[i].nHeroId);
                if (heroData.GetError())
                {
                    continue;
                }

                // The main hero's skill effects go to the persistent queue and other heroes' go to
                // the general queue.
                UFResUseType resType = Data_HeroProperty.MainHeroID == heroData.m_ID ? UFResUseType.Prefab_PersistantArt : UFResUseType.Prefab_GeneralArt;

                for (int j = 0; j < heroList[i].listSkil.Count; j++)
                {
                    int skillId = heroList[i].listSkil[j].nSkillId;
                    CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
                    if (skill.GetError())
                    {
                        continue;
                    }

                    bool dynLoad = isHeroUseDynmicLoad(heroList[i].nHeroId, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
                    // A skill with m_SpellEffType 3 switches resType to general art. The variable
                    // is not restored, so the hero's later skills in this loop are queued as
                    // general too.
                    if (skill.m_SpellEffType == 3)
                    {
                        resType = UFResUseType.Prefab_GeneralArt;
                    }

                    int lv = heroList[i].listSkil[j].nSkillLevel;
                    // With dynLoad true, LoadSkillResByID queues only bullets and summons, which
                    // happens for heroes at index 5 or later.
                    LoadSkillResByID(skillId, lv, false, -1, resType, dynLoad);

                    while (!skill.GetError())
                    {
                        int[] oSkill = skill.m_SkillActive;

                        if (oSkill.Length <= 0)
                        {
                            break;
                        }

                        if (oSkill[0] < 1)
                        {
                            break;
                        }

                        LoadSkillResByID(oSkill[0], lv, false, -1, resType, dynLoad);
                        skill = CData_Skill.GetInstance().GetValue_BySkillID(oSkill[0]);
                    }

                    // For the main hero, while handling its second skill (j == 1) with an active
                    // pet, the pet's extra hero skill is queued at the pet's level. The current
                    // pet ID must be a key of m_SummonInfo.
                    if (heroList[i].nHeroId == Data_HeroProperty.MainHeroID && j == 1 && StaticMethod.GetCurPetID() > 0)
                    {
                        int petLv = LeadSummon.Instance().m_SummonInfo[StaticMethod.GetCurPetID()].m_ucPetLevel;
                        CData_Pet_Element petData = LeadSummon.Instance().Pet(StaticMethod.GetCurPetID());

                        if (!petData.GetError())
                        {
                            //英雄附加的技能
                            int attr_skill = petData.m_AddHeroSkill;

                            LoadSkillResByID(attr_skill, petLv, false, -1, resType, dynLoad);
                        }
                    }
                }
            }

            //怪物的资源
            if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            {
                // Outside PvP, each map monster config value is an index into CData_EctypeMonster.
                // Its six monster slots are read, and slots holding 0 are skipped.
                int[] EctypeMonster = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
                for (int i = 0; i < EctypeMonster.Length; i++)
                {
                    CData_EctypeMonster_Element ectypeMonsterData = CData_EctypeMonster.GetInstance().GetValue_ByIndex(EctypeMonster[i]);

                    List<int> oMonsterList = new List<int>();
                    if (ectypeMonsterData.m_MonsterID1 != 0)
                    {
                        oMonsterList.Add(ectypeMonsterData.m_MonsterID1);
                    }

                    if (ectypeMonsterData.m_MonsterID2 != 0)
                    {
                        oMonsterList.Add(ectypeMonsterData.m_MonsterID2);
                    }

                    if (ectypeMonsterData.m_MonsterID3 != 0)
                    {
                        oMonsterList.Add(ectypeMonsterData.m_MonsterID3);
                    }

                    if (ectypeMonsterData.m_MonsterID4 != 0)
                    {
                        oMonsterList.Add(ectypeMonsterData.m_MonsterID4);
                    }

                    if (ectypeMonsterData.m_MonsterID5 != 0)
                    {
                        oMonsterList.Add(ectypeMonsterData.m_MonsterID5);
                    }

                    if (ectypeMonsterData.m_MonsterID6 != 0)
                    {
                        oMonsterList.Add(ectypeMonsterData.m_MonsterID6);
                    }
                    for (int j = 0; j < oMonsterList.Count; j++)
                    {
                        subLoadGameObject_ChangeMapMonster(oMonsterList[j]);
                    }
                }
            }
            else
            {
                // In PvP the opponent comes from the multi-hero record or, failing that, from the
                // record for the enemy rank. With neither present no opponent heroes or gun are
                // loaded, only the boss below.
                PoolHeroDataDB heroDB = null;

                if (SystemGlobal.s_IsMorePvp)
                {
                    heroDB = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
                }
                else if (CPVPEnter.Instance().m_CompetitorInfos.ContainsKey((int)SystemGlobal.s_PvpEnemyRank))
                {
                    heroDB = CPVPEnter.Instance().m_CompetitorInfos[(int)SystemGlobal.s_PvpEnemyRank];
                }

                if (heroDB != null)
                {
                    foreach (SystemData.HeroKeyInfo hki in heroDB.m_heroInfos.Values)
                    {
                        int iHeroID = hki.m_heroID;
                        bool isNewGuiderHero = iHeroID == 1 || iHeroID == 2;  //新手指引

                        CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(iHeroID);
                        if (heroData.GetError())
                        {
                            continue;
                        }

                        // bsEnemy is true for opponents at index 5 or later of
                        // m_listMoreHeroFirstTeam_Enemy; their models are not queued, and their
                        // skills queue only bullets and summons.
                        bool bsEnemy = isHeroUseDynmicLoad(iHeroID, UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam);
                        if (!isHeroUseDynmicLoad(iHeroID, UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam))
                        {
                            AddLoadResName(heroData.m_UnitName);
                            AddLoadResName(heroData.m_CraneProfeb);
                        }

                        // Born skill slots resolve as follows: slot 0 at level 1; slot 1 uses the
                        // opponent's m_uiSkillID when it is at least 1, with level at least 1;
                        // later slots take the level from m_heroSkills[j - 1] and fall back to
                        // m_NormalSkill[0] at level 1 when that level is below 1. Example: with
                        // m_heroSkills [2, 0], slot 1 keeps level 2, and slot 2 reads 0 and
                        // becomes the normal skill at level 1.
                        for (int j = 0; j < heroData.m_BornSkill.Length; j++)
                        {
                            int skillid = heroData.m_BornSkill[j];
                            if (j == 1)
                            {
                                // m_heroInfos is indexed by the hero ID here, while hki came from
                                // enumerating its values, so each key must equal its entry's
                                // m_heroID.
                                skillid = (int)heroDB.m_heroInfos[iHeroID].m_uiSkillID;
                                if (skillid < 1)
                                {
                                    skillid = heroData.m_BornSkill[j];
                                }
                            }

                            int skillLv = 0;
                            if (j == 0)
                            {
                                skillLv = 1;
                            }
                            else if (hki.m_heroSkills.Count > (j - 1))
                            {
                                skillLv = hki.m_heroSkills[j - 1];
                            }

                            if (skillLv < 1 && j != 1)
                            {
                                skillid = heroData.m_NormalSkill[0];
                                skillLv = 1;
                            }

                            if (j == 1 && skillLv < 1)
                            {
                                skillLv = 1;
                            }

                            CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
                            if (skill.GetError())
                            {
                                continue;
                            }

                            LoadSkillResByID(skillid, skillLv, false, -1, UFResUseType.Prefab_GeneralArt, bsEnemy);

                            while (!skill.GetError())
                            {
                                int[] oSkill = skill.m_SkillActive;

                                if (oSkill.Length <= 0)
                                {
                                    break;
                                }

                                if (oSkill[0] < 1)
                                {
                                    break;
                                }

                                LoadSkillResByID(oSkill[0], skillLv, false, -1, UFResUseType.Prefab_GeneralArt, bsEnemy);
                                skill = CData_Skill.GetInstance().GetValue_BySkillID(oSkill[0]);
                            }

                            // For hero IDs 1 and 2 only, and only on slot 1, the opponent's pet
                            // skill is queued at the pet level.
                            if (isNewGuiderHero && heroDB.m_ucPetID != 0 && j == 1)
                            {
                                CData_Pet_Element petData = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(heroDB.m_ucPetID, heroDB.m_ucPetAuraLv);
                                if (!petData.GetError())
                                {
                                    //英雄附加的技能
                                    int attr_skill = petData.m_AddHeroSkill;
                                    LoadSkillResByID(attr_skill, heroDB.m_ucPetLv, false, -1, UFResUseType.Prefab_GeneralArt, bsEnemy);
                                }
                            }
                        }
                    }

                    //加载枪园技能资源
                    int gunID = heroDB.m_ucGunID;
                    // The opponent's gun uses its evolution skill once the gun level reaches
                    // m_EvolutionLv. Example: with m_EvolutionLv 5, a level-5 or level-6 gun uses
                    // m_EvolutionKillID and a level-4 gun uses m_GunskillID. Its skill chain is
                    // queued with dynLoad false.
                    int gunSkillLv = heroDB.m_ucGunLv;
                    int gunSkillId = 0;

                    if (gunID > 0)
                    {
                        CData_Gunskill_Element gunData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
                        if (!gunData.GetError())
                        {
                            gunSkillId = gunData.m_GunskillID;
                            if (gunSkillLv >= gunData.m_EvolutionLv)
                            {
                                gunSkillId = gunData.m_EvolutionKillID;
                            }
                        }

                        if (gunSkillId > 0)
                        {
                            CData_Skill_Element gunSkill = CData_Skill.GetInstance().GetValue_BySkillID(gunSkillId);
                            if (!gunSkill.GetError())
                            {
                                LoadSkillResByID(gunSkillId, gunSkillLv, false, -1, UFResUseType.Prefab_GeneralArt, false);
                                while (!gunSkill.GetError())
                                {
                                    int[] oSkill = gunSkill.m_SkillActive;

                                    if (oSkill.Length <= 0)
                                    {
                                        break;
                                    }

                                    if (oSkill[0] < 1)
                                    {
                                        break;
                                    }

                                    LoadSkillResByID(oSkill[0], gunSkillLv, false, -1, UFResUseType.Prefab_GeneralArt, false);
                                    gunSkill = CData_Skill.GetInstance().GetValue_BySkillID(oSkill[0]);
                                }
                            }
                        }
                    }
                }

                // In PvP only the first monster config value is used, taken as a monster ID rather
                // than an index, and it is loaded together with the fixed end effect.
                int[] oPvpMonster = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
                if (oPvpMonster != null && oPvpMonster.Length > 0)
                {
                    int iBossID = oPvpMonster[0];
                    if (iBossID > 0)
                    {
                        subLoadGameObject_ChangeMapMonster(iBossID, UFResUseType.Prefab_GeneralArt);

                        AddLoadResName("UnionBattle_EndBoom", UFResUseType.Prefab_GeneralArt);
                    }
                }
            }

            // Story-line monster models and, in the next loop, their effect names are queued in
            // every battle type.
            foreach(var sp in CLuaFightStoryLine.GetInstance().GetMonsterList())
            {
                CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(sp.Value.m_iMonsterID);
                CData_MonsterModle_Element monsterModle = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterData.m_ModleID);

                if (monsterData.GetError() || monsterModle.GetError())
                {
                    continue;
                }

                AddLoadResName(monsterModle.m_UnitName);
            }

            foreach(var sp in CLuaFightStoryLine.GetInstance().GetMonsterList())
            {
                foreach(var csp in sp.Value.GetEffect())
                {
                    AddLoadResName(csp.Value.Name);
                }
            }

            // The persistent queue goes first. Both loops skip "0" and empty names, and
            // AddArtPrefab still demotes persistent names at Low memory level.
            foreach (string file in m_PersistantLoadResNameList)
            {
                if (file == "0" || file == string.Empty)
                {
                    continue;
                }

                AddArtPrefab(file, UFResUseType.Prefab_PersistantArt);
            }

            foreach (string file in m_LoadResNameList)
            {
                if (file == "0" || file == string.Empty)
                {
                    continue;
                }

                AddArtPrefab(file);
            }

            //这是技能中要预加载的对特殊技能
            string szPreGeeralEffect = "common_guangquan";
            // Fixed effects common_guangquan1 to common_guangquan5, built from i + 1 over i = 0 to
            // 4.
            for (int i = 0; i < 5; i++)
            {
                AddArtPrefab(szPreGeeralEffect + (i + 1).ToString());
            }

            //combo

            AddArtPrefab(Combo.m_comboHurtEffect);

            // Emptying both queues here also loads and discards any names queued earlier by
            // InitPreLoadFightRes, so the next map change starts from empty queues.
            m_PersistantLoadResNameList.Clear();
            m_LoadResNameList.Clear();
        }

        /// <summary>
        /// 预加载地图中的怪物资源
        /// </summary>
        /// <param name="monsid">怪物id</param>
        private void subLoadGameObject_ChangeMapMonster(int monsid, UFResUseType resType = UFResUseType.Prefab_GeneralArt)
        {
            // Queues a monster's model, its crane prefab, its normal skill at level 1, each of its
            // skills with the m_SkillActive chain at the monster's level, and its first foot
            // effect unless that is "0". All go to the general queue. The skills are passed as
            // monster skills, so summon IDs are not level-shifted and "_bg" start effects are not
            // filtered. Summons inside them call back into this method through LoadSkillResByID.
            if (monsid < 1)
            {
                return;
            }

            CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(monsid);
            if (monsterData.GetError())
            {
                return;
            }

            CData_MonsterModle_Element monsterModle = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterData.m_ModleID);

            if (monsterData.GetError() || monsterModle.GetError())
            {
                return;
            }

            AddLoadResName(monsterModle.m_UnitName, UFResUseType.Prefab_GeneralArt);
            AddLoadResName(monsterModle.m_CraneProfeb, UFResUseType.Prefab_GeneralArt);
            LoadSkillResByID(monsterData.m_NormalSkill, 1, true, monsterData.m_MonsterType, UFResUseType.Prefab_GeneralArt);

            for (int j = 0; j < monsterData.m_Skill.Length; j++)
            {
                CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(monsterData.m_Skill[j]);
                if (skill.GetError())
                {
                    continue;
                }

                LoadSkillResByID(monsterData.m_Skill[j], monsterData.m_Level, true, monsterData.m_MonsterType, UFResUseType.Prefab_GeneralArt);

                while (true)
                {
                    int[] oSkill = skill.m_SkillActive;

                    if (oSkill.Length <= 0)
                    {
                        break;
                    }

                    if (oSkill[0] < 1)
                    {
                        break;
                    }

                    LoadSkillResByID(oSkill[0], monsterData.m_Level, true, monsterData.m_MonsterType, UFResUseType.Prefab_GeneralArt);
                    skill = CData_Skill.GetInstance().GetValue_BySkillID(oSkill[0]);

                    if (skill.GetError())
                    {
                        break;
                    }
                }
            }

            // m_FootEffect may be null or empty, and "0" means no effect.
            if (monsterModle.m_FootEffect != null && monsterModle.m_FootEffect.Length > 0 && monsterModle.m_FootEffect[0] != "0")
            {
                AddLoadResName(monsterModle.m_FootEffect[0], UFResUseType.Prefab_GeneralArt);
            }
        }

        /// <summary>
        /// 加载特效资源
        /// </summary>
        /// <param name="effid"></param>
        /// <param name="isMonsSkill"></param>
        /// <param name="monsterType"></param>
        private void loadEffectResByID(int effid, bool isMonsSkill = false, int monsterType = -1,UFResUseType resType = UFResUseType.Prefab_GeneralArt)
        {
            // Queues the first element of each hit and keep effect entry of an effect row. Layered
            // keep effects expand to numbered names: "fx" with m_OverMax 3 queues fx1, fx2 and
            // fx3. Operation 14 chains to the effect ID in m_Value0 and repeats the same steps for
            // it.
            if (effid < 1)
            {
                return;
            }

            CData_effect_Element effect = CData_effect.GetInstance().GetValue_ByEffectID(effid);
            if (effect.GetError())
            {
                return;
            }

            string effname;
            for (int i = 0; i < effect.m_HitEff.Length; i++)
            {
                effname = effect.m_HitEff[i][0];
                if (!ComFunc.isStringValued(effname))
                    continue;

                AddLoadResName(effname,resType);
            }

            for (int i = 0; i < effect.m_KeepEff.Length; i++)
            {
                effname = effect.m_KeepEff[i][0];
                if (!ComFunc.isStringValued(effname))
                    continue;

                if (effect.m_LayerEff < 1)
                {
                    AddLoadResName(effname,resType);
                }
                else
                {
                    for (byte j = 1; j <= effect.m_OverMax; j++)
                    {
                        string effect_name = effname + j.ToString();

                        AddLoadResName(effect_name, resType);
                    }
                }
            }

            if (effect.m_OperEnum == 14)//附加
            {
                loadEffectResByID((int)effect.m_Value0, isMonsSkill, monsterType, resType);
            }
        }

        /// <summary>
        /// Undoes loadEffectResByID: each named hit or keep effect is unloaded from general art.
        /// When an entry has a second value, that value is parsed as a float and passed to
        /// EffectsPool.FreeEffect first, using the numbered name for layered effects. Operation 14
        /// recurses in the same way.
        /// </summary>
        private void unloadEffectResByID(int effid,UFResUseType resType = UFResUseType.Prefab_GeneralArt)
        {
            if (effid < 1)
            {
                return;
            }

            CData_effect_Element effect = CData_effect.GetInstance().GetValue_ByEffectID(effid);
            if (effect.GetError())
            {
                return;
            }

            string effname;
            for (int i = 0; i < effect.m_HitEff.Length; i++)
            {
                effname = effect.m_HitEff[i][0];
                if (!ComFunc.isStringValued(effname))
                    continue;

                if (effect.m_HitEff[i].Length >= 2)
                {
                    EffectsPool.FreeEffect(effect.m_HitEff[i][0], float.Parse(effect.m_HitEff[i][1]));
                }

                UnLoadGeneralArtRes(effname);
            }
            

            for (int i = 0; i < effect.m_KeepEff.Length; i++)
            {
                effname = effect.m_KeepEff[i][0];
                if (!ComFunc.isStringValued(effname))
                    continue;

                if (effect.m_LayerEff < 1)
                {
                    if (effect.m_KeepEff[i].Length >= 2)
                    {
                        EffectsPool.FreeEffect(effect.m_KeepEff[i][0], float.Parse(effect.m_KeepEff[i][1]));
                    }

                    UnLoadGeneralArtRes(effname);
                }
                else
                {
                    for (byte j = 1; j <= effect.m_OverMax; j++)
                    {
                        string effect_name = effname + j.ToString();

                        if (effect.m_KeepEff[i].Length >= 2)
                        {
                            EffectsPool.FreeEffect(effect_name, float.Parse(effect.m_KeepEff[i][1]));
                        }

                        UnLoadGeneralArtRes(effect_name);
                    }
                }
            }

            if (effect.m_OperEnum == 14)//附加
            {
                unloadEffectResByID((int)effect.m_Value0,resType);
            }
        }

        /// <summary>
        /// 是否允许加载技能背景特效
        /// </summary>
        /// <param name="effName"></param>
        private bool bPreformanceUSkillBgEffLoad(string effName)
        {
            // Start effects whose names contain "_bg" are refused when the custom quality level is
            // below Middle; the levels are compared as integers.
            if ((int)PreformanceStrategy.Instance.customPreformanceLv < (int)ePreformanceLv.Middle
                 && effName.Contains("_bg"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when the given level is strictly below the current custom level, compared as
        /// integers. Example: with a rule of High and a custom level of High the result is false,
        /// so the asset is skipped.
        /// </summary>
        private bool FilterLoadByPreformance(ePreformanceLv preformanceLv)
        {
            if ((int)preformanceLv >= (int)PreformanceStrategy.Instance.customPreformanceLv)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null and empty names are refused, and names absent from the CData_UIEffRemove table are
        /// allowed. Listed names load only when FilterLoadByPreformance accepts their m_RemoveRule.
        /// The table is fetched with GetAll on every call.
        /// </summary>
        public bool IsLoadUIEff(string name)
        {
            if (name == string.Empty || name == null)
            {
                return false;
            }

            CData_UIEffRemove_Element removeData = null;
            Dictionary<string, CData_UIEffRemove_Element> dict = CData_UIEffRemove.GetInstance().GetAll();
            dict.TryGetValue(name, out removeData);
            if (removeData == null)
            {
                return true;
            }

            bool bLoad = FilterLoadByPreformance((ePreformanceLv)removeData.m_RemoveRule);

            return bLoad;
        }

        #region UI效果屏蔽

        /// <summary>
        /// Returns false without touching go when EffUtil.m_bFilterEff is off or go is null.
        /// Otherwise go is activated or deactivated by IsLoadUIEff, and that result is returned.
        /// Without a name, the object's own name with "(Clone)" removed is used, so instantiated
        /// copies match table entries.
        /// </summary>
        public bool FilterGameObject(UnityEngine.GameObject go, string name = "")
        {
            if (!EffUtil.m_bFilterEff || go == null)
            {
                return false;
            }

            if (name == string.Empty)
            {
                name = go.name.Replace("(Clone)", string.Empty);
            }
		
            bool bLoad = IsLoadUIEff(name);

            go.SetActive(bLoad);

            return bLoad;
        }

        #endregion
        #endregion

        /// <summary>
        /// Only the first request for a name counts: a name already in either queue is ignored,
        /// even if a later request asks for the other store. Use types other than persistent and
        /// general art are dropped. Empty names are ignored here, while "0" is filtered only when
        /// the queues are drained.
        /// </summary>
        private void AddLoadResName(string file, UFResUseType resType = UFResUseType.Prefab_GeneralArt)
        {
            if (file == string.Empty)
            {
                return;
            }

            if (m_LoadResNameList.Contains(file) || m_PersistantLoadResNameList.Contains(file))
            {
                return;
            }

            if (resType == UFResUseType.Prefab_PersistantArt)
            {
                m_PersistantLoadResNameList.Add(file);
            }
            else if (resType == UFResUseType.Prefab_GeneralArt)
            {
                m_LoadResNameList.Add(file);
            }
        }

        /// <summary>
        /// 预加载技能的特效资源
        /// </summary>
        /// <param name="nSkillID"></param>
        /// <param name="lv"></param>
        /// <param name="monsterType"></param>
        private void LoadSkillResByID(int nSkillID, int lv = 1, bool isMonsSkill = false, int monsterType = -1, UFResUseType resType = UFResUseType.Prefab_GeneralArt,bool dynLoad = false)
        {
            // Queues a skill's assets: always bullets and summoned monsters, then, unless dynLoad
            // is set, start, loop, attack, loop-attack, bind-target and summon-position effects
            // and the three linked effect rows. Only the first element of each entry is taken as
            // the name. Callers walk the m_SkillActive chain themselves.
            if (nSkillID < 1)
            {
                return;
            }

            CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(nSkillID);
            if (!skill.GetError())
            {
                //添加子弹资源
                string effname;
                string[][] oEffName;
                bool bLoad;

                string tmp;
                for (int i = 0; i < skill.m_Bullet.Length; i++)
                {
                    tmp = skill.m_Bullet[i][0];
                    AddLoadResName(tmp, resType);
                }

                if (skill.m_SummonSkill > 0)
                {
                    // Hero skills summon the monster at m_SummonSkill + lv - 1 and fall back to
                    // m_SummonSkill if that ID is missing. Example: m_SummonSkill 3001 at level 4
                    // tries 3004 and uses 3001 if CData_Monster has no 3004.
                    int oMonsID = skill.m_SummonSkill;
                    if (oMonsID > 0 && !isMonsSkill)
                    {
                        oMonsID = oMonsID + lv - 1;
                        CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(oMonsID);
                        if (monsterData.GetError())
                        {
                            oMonsID = skill.m_SummonSkill;
                        }
                    }
                    subLoadGameObject_ChangeMapMonster(oMonsID);
                }

                // Dynamically loaded units stop here, after bullets and summons.
                if (dynLoad)
                {
                    return;
                }

                //技能起始特效
                oEffName = skill.m_SkillStartEffect;
                for (int i = 0; i < oEffName.Length; i++)
                {
                    effname = oEffName[i][0];
                    // Only non-monster skills pass the "_bg" quality filter, which logs each
                    // refused name.
                    if (!isMonsSkill)
                    {
                        bLoad = bPreformanceUSkillBgEffLoad(effname);
                        if (!bLoad)
                        {
                            ILog.Debug("No permission to load:" + effname);
                            continue;
                        }
                    }

                    AddLoadResName(effname, resType);
                }

                //技能循环特效
                for (int i = 0; i < skill.m_SkillLoopEffect.Length; i++)
                {
                    effname = skill.m_SkillLoopEffect[i][0];      

                    AddLoadResName(effname, resType);
                }

                //技能命中特效
                oEffName = skill.m_SkillAttackEffect;
                for (int i = 0; i < oEffName.Length; i++)
                {
                    effname = oEffName[i][0];
                    AddLoadResName(effname, resType);
                }

                //技能循环命中特效
                for (int i = 0; i < skill.m_SkillLoopAttackEffect.Length; i++)
                {
                    effname = skill.m_SkillLoopAttackEffect[i][0];

                    AddLoadResName(effname, resType);
                }

                //技能绑定目标特效
                oEffName = skill.m_BindTargetEffect;
                for (int i = 0; i < oEffName.Length; i++)
                {
                    effname = oEffName[i][0];
                    AddLoadResName(effname, resType);              
                }

                //技能召唤物位置特效
                for (int i = 0; i < skill.m_SummonPosEffect.Length; i++)
                {
                    effname = skill.m_SummonPosEffect[i][0];

                    AddLoadResName(effname, resType);
                }

                loadEffectResByID(skill.m_EffectID1, isMonsSkill, monsterType,resType);
                loadEffectResByID(skill.m_EffectID2, isMonsSkill, monsterType,resType);
                loadEffectResByID(skill.m_EffectID3, isMonsSkill, monsterType,resType);
            }
        }

        /// <summary>
        /// 释放技能
        /// </summary>
        /// <param name="skillid"></param>
        public void unLoadSkillResByID(int skillid)
        {
            // Frees the start, loop, attack, loop-attack and bind-target effects of a skill. An
            // entry with a second value is first returned to EffectsPool with that value parsed as
            // a float, then unloaded from general art. Summon-position effects are only unloaded,
            // and the three linked effect rows go to unloadEffectResByID.
            UFResUseType resType = UFResUseType.Prefab_GeneralArt;
            CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
            if (skill.GetError())
            {
                return;
            }

            //技能起始特效
            string[][] oEffName = skill.m_SkillStartEffect;
            int i = 0;
            for (i = 0; i < oEffName.Length; i++)
			{
				if (oEffName [i].Length >= 2)
				{
					EffectsPool.FreeEffect (oEffName [i] [0], float.Parse (oEffName [i] [1]));
				}
				UnLoadGeneralArtRes (oEffName [i] [0]);
			}

            //技能循环特效
            for (i = 0; i < skill.m_SkillLoopEffect.Length; i++)
			{
				if (skill.m_SkillLoopEffect [i].Length >= 2)
				{
					EffectsPool.FreeEffect (skill.m_SkillLoopEffect [i] [0], float.Parse (skill.m_SkillLoopEffect [i] [1]));
				}
				UnLoadGeneralArtRes (skill.m_SkillLoopEffect [i] [0]);
			}

            //技能命中特效
            oEffName = skill.m_SkillAttackEffect;
            for (i = 0; i < oEffName.Length; i++)
			{
				if (oEffName [i].Length >= 2)
				{
					EffectsPool.FreeEffect (oEffName [i] [0], float.Parse (oEffName [i] [1]));
				}
				UnLoadGeneralArtRes (oEffName [i] [0]);
			}

            //技能循环命中特效
            for (i = 0; i < skill.m_SkillLoopAttackEffect.Length; i++)
			{
				if (skill.m_SkillLoopAttackEffect [i].Length >= 2)
				{
					EffectsPool.FreeEffect (skill.m_SkillLoopAttackEffect [i] [0], float.Parse (skill.m_SkillLoopAttackEffect [i] [1]));
				}
				UnLoadGeneralArtRes (skill.m_SkillLoopAttackEffect [i] [0]);
			}

            //技能绑定目标特效
            oEffName = skill.m_BindTargetEffect;
            for (i = 0; i < oEffName.Length; i++)
			{
				if (oEffName [i].Length >= 2)
				{
					EffectsPool.FreeEffect (oEffName [i] [0], float.Parse (oEffName [i] [1]));
				}
				UnLoadGeneralArtRes (oEffName [i] [0]);
			}

            //技能召唤物位置特效
            i = 0;
			for (; i < skill.m_SummonPosEffect.Length; i++)
			{
				UnLoadGeneralArtRes (skill.m_SummonPosEffect [i] [0]);
			}
            unloadEffectResByID(skill.m_EffectID1, resType);
            unloadEffectResByID(skill.m_EffectID2, resType);
            unloadEffectResByID(skill.m_EffectID3, resType);
        }

        /// <summary>
        /// A hero counts as dynamically loaded when it sits at index 5 or later of its team's list:
        /// the battle list for the player team, or m_listMoreHeroFirstTeam_Enemy for any other
        /// team. A hero not found gives false. Example: the sixth entry (index 5) gives true and
        /// the fifth gives false.
        /// </summary>
        private bool isHeroUseDynmicLoad(int heroid, UnitySystemConf.BaseUnitAIBase.TeamType team)
        {
            if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
            {
                var oHeroList = SystemGlobal.GetInstance().m_BattleHero;
                int iLoopSize = oHeroList.Count;
                for (int i = 0; i < iLoopSize; ++i)
                {
                    if (oHeroList[i].nHeroId == heroid)
                    {
                        return i >= 5;
                    }
                }
            }
            else
            {
                var oHeroList = CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy;
                int iLoopSize = oHeroList.Count;
                for (int i = 0; i < iLoopSize; ++i)
                {
                    if (oHeroList[i] == heroid)
                    {
                        return i >= 5;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads at once instead of queuing: each named effect goes straight to TryGetResObj as
        /// general art with no callback, so present assets are only filtered and missing ones start
        /// loading immediately. It covers start effects (with the "_bg" filter for non-monster
        /// skills), loop, attack, loop-attack and bind-target effects, and the three linked effect
        /// rows. resType is handed to DirectLoadEffectResByID, but TryGetResObj is always told
        /// general art.
        /// </summary>
        public void DirectLoadSkillResByID(int nSkillID, int lv = 1, bool isMonsSkill = false, int monsterType = -1, UFResUseType resType = UFResUseType.Prefab_GeneralArt)
        {
            CData_Skill_Element skill = CData_Skill.GetInstance().GetValue_BySkillID(nSkillID);
            if (!skill.GetError())
            {
                string effname;
                string[][] oEffName;
                bool bLoad;

                //技能起始特效
                oEffName = skill.m_SkillStartEffect;
                for (int i = 0; i < oEffName.Length; i++)
                {
                    effname = oEffName[i][0];
                    if (!isMonsSkill)
                    {
                        bLoad = bPreformanceUSkillBgEffLoad(effname);
                        if (!bLoad)
                        {
                            ILog.Debug("No permission to load:" + effname);
                            continue;
                        }
                    }

                    if (!string.IsNullOrEmpty(effname))
                    {
                        ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                    }
                }

                //技能循环特效
                for (int i = 0; i < skill.m_SkillLoopEffect.Length; i++)
                {
                    effname = skill.m_SkillLoopEffect[i][0];

                    if (!string.IsNullOrEmpty(effname))
                    {
                        ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                    }
                }

                //技能命中特效
                oEffName = skill.m_SkillAttackEffect;
                for (int i = 0; i < oEffName.Length; i++)
                {
                    effname = oEffName[i][0];
                    if (!string.IsNullOrEmpty(effname))
                    {
                        ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                    }
                }

                //技能循环命中特效
                for (int i = 0; i < skill.m_SkillLoopAttackEffect.Length; i++)
                {
                    effname = skill.m_SkillLoopAttackEffect[i][0];

                    if (!string.IsNullOrEmpty(effname))
                    {
                        ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                    }
                }

                //技能绑定目标特效
                oEffName = skill.m_BindTargetEffect;
                for (int i = 0; i < oEffName.Length; i++)
                {
                    effname = oEffName[i][0];
                    if (!string.IsNullOrEmpty(effname))
                    {
                        ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                    }
                }
                DirectLoadEffectResByID(skill.m_EffectID1, isMonsSkill, monsterType, resType);
                DirectLoadEffectResByID(skill.m_EffectID2, isMonsSkill, monsterType, resType);
                DirectLoadEffectResByID(skill.m_EffectID3, isMonsSkill, monsterType, resType);
            }
        }

        /// <summary>
        /// Immediate counterpart of loadEffectResByID. Hit and keep effects, with layered keep
        /// names numbered 1 to m_OverMax, are each requested through TryGetResObj. For monster
        /// skills with monsterType 1, hit effects load only when High is below the custom quality
        /// level.
        /// </summary>
        private void DirectLoadEffectResByID(int effid, bool isMonsSkill = false, int monsterType = -1, UFResUseType resType = UFResUseType.Prefab_GeneralArt)
        {
            if (effid < 1)
            {
                return;
            }

            CData_effect_Element effect = CData_effect.GetInstance().GetValue_ByEffectID(effid);
            if (effect.GetError())
            {
                return;
            }

            string effname;
            for (int i = 0; i < effect.m_HitEff.Length; i++)
            {
                effname = effect.m_HitEff[i][0];
                if (!ComFunc.isStringValued(effname))
                    continue;

                if (isMonsSkill && monsterType == 1)
                {
                    bool bLoad = FilterLoadByPreformance(ePreformanceLv.High);

                    if (!bLoad)
                    {
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(effname))
                {
                    ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                }
            }

            for (int i = 0; i < effect.m_KeepEff.Length; i++)
            {
                effname = effect.m_KeepEff[i][0];
                if (!ComFunc.isStringValued(effname))
                    continue;

                if (effect.m_LayerEff < 1)
                {
                    if (!string.IsNullOrEmpty(effname))
                    {
                        ResourceManager.Instance.TryGetResObj(effname, resUseType: UFResUseType.Prefab_GeneralArt);
                    }
                }
                else
                {
                    for (byte j = 1; j <= effect.m_OverMax; j++)
                    {
                        string effect_name = effname + j.ToString();

                        if (!string.IsNullOrEmpty(effect_name))
                        {
                            ResourceManager.Instance.TryGetResObj(effect_name, resUseType: UFResUseType.Prefab_GeneralArt);
                        }
                    }
                }
            }
        }
		
		/// <summary>
		/// Returns the dictionary itself, not a copy, so changes made by callers change this
		/// manager's state.
		/// </summary>
		public Dictionary<string, int> getPreInstanceEffectsName()
		{
			return this.m_lstPreInstanceEffect;
		}
    }
}
