/*
 * Loads an asset through the resource manager once its dependencies have been fetched, and holds
 * static lists of asset names. ParseData builds a ResourceLoadTask and starts loading at once
 * through LoadDependRes, so no extra call is needed. When dependencies are found, each dependency
 * callback, success or failure, advances a shared counter, and the main load starts once the
 * counter reaches the dependency count. The main load's completion filters effect nodes on low
 * performance levels, then reports to ResourceManager and the caller's callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;
using ResMgr.Resource;

namespace Game
{
    class ResourceLoadTask
    {
        /// <summary>
        /// Number of dependencies found for m_File; stays 0 for Prefab_EffDepend tasks and when the
        /// lookup returns null or an empty array.
        /// </summary>
        private int dependCount = 0;
        /// <summary>
        /// Dependency callbacks received so far, counting successes and failures alike.
        /// </summary>
        private int loadDependCount = 0;

        public string m_File;
        public Action<UnityEngine.Object> m_Actions;
        public Action<UnityEngine.Object> m_failBack;
        public bool bAutoDestory = true;
        public ResMgr.Resource.UFResUseType resUseType = ResMgr.Resource.UFResUseType.Prefab_GeneralArt;

        /// <summary>
        /// Null callbacks leave the fields unset, so the later null checks skip them. Loading
        /// begins before this returns, and a callback may run before the caller holds the task.
        /// </summary>
        public static ResourceLoadTask ParseData(string strFile, UFResUseType resUseType = UFResUseType.Prefab_GeneralArt, Action<UnityEngine.Object> actions = null, Action<UnityEngine.Object> failBack = null, bool bAutoDestory = true)
        {
            ResourceLoadTask data = new ResourceLoadTask();
            data.m_File = strFile;
            if (actions != null)
                data.m_Actions = actions;
            if (failBack != null)
                data.m_failBack = failBack;
            data.bAutoDestory = bAutoDestory;
            data.resUseType = resUseType;

            data.LoadDependRes();

            return data;
        }

        private void Load()
        {

            // Prefab_EffDepend assets are requested as textures. Every other use type is requested
            // as a GameObject, passing bAutoDestory and the use type.
            if (this.resUseType == ResMgr.Resource.UFResUseType.Prefab_EffDepend)
            {
                UFResource.ReqTextureAsset(this.m_File, OnLoadComplete, OnLoadFail, false);
            }
            else
            {
                UFResource.ReqGameObject(this.m_File, OnLoadComplete, OnLoadFail, this.bAutoDestory, this.resUseType, false);
            }
        }

        public void LoadDependRes()
        {
            // Prefab_EffDepend tasks skip the dependency lookup, so dependCount stays 0 and the
            // block below loads directly.
            if (this.resUseType != ResMgr.Resource.UFResUseType.Prefab_EffDepend)
            {
                string[] dependencies = InitDependencies.Instance.GetEffDepends(this.m_File);
                if (dependencies != null)
                {
                    dependCount = dependencies.Length;
                }

                if (dependCount > 0)
                {
                    ResourceManager.Instance.OnABDependencies(this.m_File, OnLoadDependResComplete, OnLoadDependResFail);
                }
            }            

            // With no dependencies, or a null or empty lookup result, the main asset loads
            // immediately without waiting for callbacks.
            if(dependCount == 0)
            {
                Load();
            }
        }

        private void OnLoadDependResComplete(UnityEngine.Object go)
        {
            // A failed dependency counts the same as a loaded one, so the main load still
            // proceeds. For example, with 3 dependencies the third callback, in any mix of success
            // and failure, calls Load.
            loadDependCount++;
            if(loadDependCount >= dependCount)
            {
                Load();
            }
            ResourceManager.Instance.OnABDependComplete(go);
        }

        private void OnLoadDependResFail(object go)
        {
            loadDependCount++;
            if (loadDependCount >= dependCount)
            {
                Load();
            }
        }

        private void OnLoadComplete(UnityEngine.Object go)
        {
            // The enum is compared by its integer value, so levels 0 to 2 filter effect nodes
            // before anyone receives the object.
            if ((int)PreformanceStrategy.Instance.customPreformanceLv <= 2)
            {
                FilterEff(go);
            }

            ResourceManager.Instance.LoadComplete(go);

            if (this.m_Actions != null)
            {
                this.m_Actions(go);
            }
        }

        private void OnLoadFail(object obj)
        {
            if (this.m_failBack != null)
            {
                // The failure object is cast with as, so the callback receives null when it is not
                // a UnityEngine.Object.
                this.m_failBack(obj as UnityEngine.Object);
            }

            ResourceManager.Instance.LoadFail(obj);

            ILog.Warn("Load Fail:" + this.m_File);
        }

        private void FilterEff(UnityEngine.Object go)
        {
            // A null result is passed on to ResourceManager and m_Actions unfiltered. A
            // non-GameObject reaches FilterNode as null.
            if (go == null)
                return;

            GameObject gameObj = go as GameObject;

            EffUtil.FilterNode(gameObj);  
        }
    }

    public class ResData
    {        
        /// <summary>
        /// Public, mutable static lists of asset names. Some names appear in more than one list,
        /// such as common_ui_nuqi_press here and in preFightRes.
        /// </summary>
        public static List<string> preUIRes = new List<string>()
        {
            "common_jm_levelup",
            "common_guanka_guangzhu",
            "common_ui_useEXP",
            "common_ui_nuqi_press",
            "UI_Gunskill_yinji",
            "common_ui_vip",
            "common_ui_shouchong",
            "common_ui_shouchong_shanguang",
            "common_ui_baoshi_xing",
            "common_ui_SquareButton_during",
            "common_ui_SquareButton",
        };

        public static List<string> preFightRes = new List<string>()
        {
            "common_ui_fightshow",
            "common_ui_nuqi_new01",
            "common_ui_nuqi_new02",
            "common_ui_nuqi_press",
            "common_yanchen",
            "common_jm_liuxing_chusheng",
            "Gunskill_nuqi_guiji",
            "Gunskill_nuqi_light",
            "common_ui_beatgame_bgeffect",
            "common_ui_beatgame_start",
            "common_ui_beatgame_downtimeeff",
            "common_ui_beatgame_restor",
            "common_ui_beatgame_bgeffect2",
            "common_yanchen01",
            "Death_glow_sjh01",
            "common_ui_yanhua",
            "common_beijing",
            "Gunskill_nuqi_full",
            "common_ui_gunskillready",
            "common_ui_beatgame_restorlight",
            "common_ui_beatgame_downtimeeff_textidlel",
            "last_mon_kill_glow",
            "BattleDrop_baoxiang",
            "BaoxiangDropStartLight",
            "BaoxiangDropEndLight",
            "BaoxiangDropTrace",
            "Bullet_attack_aoe",
            "esfog_dissolve",
            "Battle_TiBuChuChang",
        };


        public static List<string> mapList = new List<string>()
        {
            "map_baoxiang_02_keep",
            "map_baoxiang_02_open",
            "MapPoint_blood",
            "MapPoint_challenge",
            "MapPoint_hard",
            "MapPoint_normal",
            "MapPoint_hard_4",
            "MapPoint_normal_4",
            "common_ui_cloud",
            "common_guanka_guangzhu",
            "common_ui_jingying",
            "common_ui_CircleButtonFlash",
        };

        public static List<string> preLuaFightRes = new List<string>()
        {
            "fire_yetong_at1",
            "fire_yetong_at2_a",
            "fire_qianye_at6_a",
            "fire_mon_daluer_at2",
            "fire_nvzhu_at1",
            "fire_nanzhu_at1",
        };
    }
}
