/*
 * Keeps reusable effect instances per prefab name, each tagged with the scale last applied to it
 * as an integer percent. An instance counts as free whenever it is inactive. A request takes a
 * free instance that is untagged or already at the requested scale, otherwise rescales another
 * free one, and instantiates a new copy only when none is free. newEffect then activates the
 * instance and resets its particle managers.
 */
using UnityEngine;
using System.Collections.Generic;

class EffectPoolObj
{
    public GameObject objEffInst;   //特效实例
    /// <summary>
    /// 0 means no scale has been applied yet.
    /// </summary>
    public int nScale;              //特效缩放值
}

public class EffectsPool
{
    public EffectsPool()
    {

    }

    static List<GameObject> s_effectsPool = null;
    static Dictionary<string, List<EffectPoolObj>> s_dicEffectsPool = new Dictionary<string, List<EffectPoolObj>>();

    /// <summary>
    /// The returned object is active, with auto-destroy off on every particle manager so that it
    /// stays alive for reuse; the result is null when the prefab cannot be loaded.
    /// </summary>
    public static GameObject newEffect(string prefabname, float sc, Vector3 bornpos)
    {
        GameObject gc = getEffInstFromPool(prefabname, sc);

        if (null != gc)
        {
            gc.SetActive(true);
            PartoceSystemManager[] partscript = gc.GetComponentsInChildren<PartoceSystemManager>();
            for (int i = 0; i < partscript.Length; ++i)
            {
                partscript[i].setAutoDestroy(false);
                partscript[i].reset();
            }
        }

        return gc;
    }

    public static void FreeEffect(string prefabname, float sc)
    {
        return;
    }

    static void addEffInst2Pool(string strEffName, GameObject inst, int nsc = 0)
    {
        if (null == inst) return;

        List<EffectPoolObj> lst = effName2effPoolList(strEffName);
        if (null == lst) return;
        EffectPoolObj tmp = new EffectPoolObj();
        tmp.objEffInst = inst;
        tmp.nScale = nsc;
        lst.Add(tmp);
    }

    static GameObject getEffInstFromPool(string strEffName, float sc)
    {
        //取出特效实例列表
        List<EffectPoolObj> lstEffPool = effName2effPoolList(strEffName);
        if (null == lstEffPool)
        {
            return null;
        }

        //特效池中现有数量
        int nCount = lstEffPool.Count;
        // Truncates: 1.25 becomes 125 and 0.999 becomes 99.
        int nsc = (int)(sc * 100);

        GameObject gcRet = null;
        EffectPoolObj emptyObj = null;
        // The first inactive instance that is untagged or already at this scale wins at once; the
        // first inactive one at another scale is kept as a fallback; destroyed and active
        // instances are skipped.
        for (int i = 0; i < nCount; ++i)
        {
            if (null == lstEffPool[i].objEffInst || lstEffPool[i].objEffInst.activeSelf)
                continue;
            
            if (lstEffPool[i].nScale == 0)
            {
                lstEffPool[i].nScale = nsc;
                gcRet = lstEffPool[i].objEffInst;
                EffectScaler.Instance.UpdateScaler(gcRet, sc);
                break;
            }
            else if(lstEffPool[i].nScale == nsc)
            {
                gcRet = lstEffPool[i].objEffInst;
                break;
            }
            else if (emptyObj == null)
            {
                emptyObj = lstEffPool[i];
            }
        }

        if (null != gcRet)
        {
            return gcRet;
        }

        if (emptyObj != null)
        {
            // Rescales relative to the current tag: a stored 200 and a requested 1.0 give a factor
            // of 0.5.
            float esc = sc / (emptyObj.nScale * 0.01f);
            EffectScaler.Instance.UpdateScaler(emptyObj.objEffInst, esc);
            emptyObj.objEffInst.transform.localScale = Vector3.one * sc;
            emptyObj.nScale = (int)(sc * 100);
            return emptyObj.objEffInst;
        }

        GameObject gc = Game.ResourceManager.Instance.TryGetResObj(strEffName, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        if (gc == null)
        {
            return null;
        }

        // A new instance starts at the world origin and goes straight into the pool tagged with
        // the requested scale.
        gcRet = MonoBehaviour.Instantiate(gc, Vector3.zero, Quaternion.identity) as GameObject;
        EffectScaler.Instance.UpdateScaler(gcRet, sc);

        PartoceSystemManager partsysMan = gcRet.GetComponentInChildren<PartoceSystemManager>();
        if (null != partsysMan)
        {
            // The particle manager takes its layer from the loaded prefab.
            partsysMan.partLayer = gc.layer;
        }

        addEffInst2Pool(strEffName, gcRet, nsc);

        return gcRet;
    }

    /// <summary>
    /// Creates and registers an empty list on a name's first use, so the result is never null.
    /// </summary>
    static List<EffectPoolObj> effName2effPoolList(string strEffName)
    {
        List<EffectPoolObj> effPoolLst;
        if (!s_dicEffectsPool.ContainsKey(strEffName))
        {//没有找到,则创建新的特效池
            effPoolLst = new List<EffectPoolObj>();
            s_dicEffectsPool.Add(strEffName, effPoolLst);
            return effPoolLst;
        }
        else
        {
            return s_dicEffectsPool[strEffName];//否则从表里取出该特效池列表
        }
    }

    /// <summary>
    /// Drops every pooled reference without destroying the instances.
    /// </summary>
    public static void Reset()
    {
        if (null != s_dicEffectsPool)
        {
            s_dicEffectsPool.Clear();
        }

        if (null == s_effectsPool)
        {
            return;
        }
        s_effectsPool.Clear();
    }
}
