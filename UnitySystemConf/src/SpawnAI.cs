/*
 * Spawns wandering AI characters from hero ids that are not in the fighting list. SplitHeroid
 * stores the fighting ids and schedules SpawnAIHeroId five seconds later. SpawnAIHeroId gathers
 * the other known hero ids into nofightIds, caps AICnt and starts a coroutine. Every six to ten
 * seconds the coroutine picks an id and requests its model. The load callback instantiates the
 * model, advances index and records the object in m_RunHero, and ClearData destroys every recorded
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable CheckNamespace
public class SpawnAI : MonoBehaviour
// ReSharper restore CheckNamespace
{
    public GameObject headTitle;
    public int heroId = 1;
    public int AICnt = 4;
    public ArrayList nofightIds = new ArrayList();
    public ArrayList fightHeroIds = new ArrayList();
    /// <summary>
    /// One-based number of the next AI to spawn. Only a successful load callback increments it, so
    /// a failed or skipped load makes the next tick retry the same slot.
    /// </summary>
    int index = 1;
    public float scaleValue = 1.2f;
    public List<GameObject> m_RunHero = new List<GameObject>();

    public void SplitHeroid(int[] HeroIds)
    {
        // Duplicates in HeroIds are dropped, so each id appears once.
        fightHeroIds.Clear();
        for (int i = 0; i < HeroIds.Length; i++)
        {
            if (!fightHeroIds.Contains(HeroIds[i]))
            {
                fightHeroIds.Add(HeroIds[i]);
            }
        }
        Invoke("SpawnAIHeroId", 5);
    }
    public void GetHeroid(int id)
    {

        // Ids that are already fighting or already listed are skipped, so repeated gathering never
        // adds duplicates.
        if (!fightHeroIds.Contains(id) && !nofightIds.Contains(id))
            nofightIds.Add(id);
    }

    public void SpawnAIHeroId()
    {
        // Cancels any other pending scheduled call so that gathering runs once per request.
        CancelInvoke("SpawnAIHeroId");
        if (UnitySystemConf.SystemData.m_heroInfos != null && UnitySystemConf.SystemData.m_heroInfos.Count > 0)
        {
            // At a Low memory or custom performance level no ids are gathered, so nothing spawns
            // unless nofightIds already holds entries.
            if (PreformanceStrategy.Instance.memoryPreformanceLv != ePreformanceLv.Low && PreformanceStrategy.Instance.customPreformanceLv != ePreformanceLv.Low)
            {
                using (Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo>.Enumerator enumerator = UnitySystemConf.SystemData.m_heroInfos.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var mHeroInfo = enumerator.Current;
                        GetHeroid(mHeroInfo.Key);
                    }
                }
            }
           
            if (nofightIds.Count > 0)
            {
                // Caps the spawn count at the number of available ids. For example, AICnt 4 with 2
                // ids becomes 2.
                if (nofightIds.Count < AICnt)
                    AICnt = nofightIds.Count;
                StartCoroutine(ToSpawningAI());
            }
        }
    }
    IEnumerator ToSpawningAI()
    {
        while (true)
        {
            int heroid = 0;


            // After index passes AICnt, a tick requests no spawn and only waits again.
            if (index > AICnt)
            {
                StopCoroutine("ToSpawningAI");
            }
            else
            {
                if ((index - 1) >= nofightIds.Count)
                {
                    heroid = (int)nofightIds[UnityEngine.Random.Range(0, nofightIds.Count)]; //index 和 Count  的问题 有些账号nofightIds数量小于index 
                }
                else
                {
                    heroid = (int)nofightIds[index - 1];

                }
                heroId = heroid;
                SpawnTheAI(); 
            }
            yield return new WaitForSeconds(UnityEngine.Random.Range(6f, 10f));
        }
    }
    public void SpawnTheAI()
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroId);
        if (element.m_bError)
        {
            return;
        }
        string modelName = element.m_UnitName;
        // Hero id 1 takes a random suit model instead. Range excludes its upper bound, so with 3
        // suits it picks key 1, 2 or 3.
        if (heroId == 1)
        {
            Dictionary<int, CData_Suit_Element> Suits = CData_Suit.GetInstance().GetAll();
            int suitIndex = UnityEngine.Random.Range(1, Suits.Count + 1);
            modelName = Suits[suitIndex].m_UnitName;
        }
        Game.ResourceManager.Instance.AddTaskLoad(modelName, createOnePlayerShow);

    }
    void createOnePlayerShow(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model failed!");
            return;
        }
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity) //防止异步读取，当回到其他场景时报错   只有当回到主城的时候才加载别人
        {
            return;
        }
        GameObject aiObject = (GameObject)UnityEngine.Object.Instantiate(obj);
        if (null == aiObject)
        {
            ILog.Warn("WarnException createOnePlayerShow Instantiate failed!");
            return;
        }

        // Multiplies the prefab's existing scale. For example, a scale of 1 becomes 1.2.
        aiObject.transform.localScale *= scaleValue;

        m_RunHero.Add(aiObject);

       
        //Layer
        int layer = LayerMask.NameToLayer("environment");
        ComFunc.ChangeLayer(aiObject, false, layer);

        if (PreformanceStrategy.Instance.bShadowOn)
        {
            Transform shodowTran = aiObject.transform.FindChild("Shadow");
            if (shodowTran != null) shodowTran.gameObject.SetActive(false);
        }
        else
        {
            Transform shodowTran = aiObject.transform.FindChild("Shadow");
            if (shodowTran != null) shodowTran.gameObject.SetActive(true);
        }
        AIOfCharacter ai = aiObject.AddComponent<AIOfCharacter>();
        // Counting only after instantiation means that an early return above leaves the slot open
        // for another try.
        index++;
    }
    public void ClearData()
    {
        // Stops the spawn loop first, so that no new spawn is requested while the tracked objects
        // are destroyed.
        StopAllCoroutines();

        foreach (var hero in m_RunHero)
        {
            Destroy(hero);
        }

        m_RunHero.Clear();
    }



}
