/*
 * Displays a boss-name banner with up to two effects. The constructor spawns the banner, fills
 * both name labels from the monster table, starts its tweens and requests the effect assets. The
 * first tween in group 1 waits the given duration and then calls Close, which destroys both
 * effects and the banner. Effect instances appear later, when the resource loader calls back.
 */
using UnityEngine;

public class ShowBossName
{
    UI_ShowBossNameUI m_uiShowBossName;
    private GameObject m_goShowBossName;
    private int m_monID;
    public GameObject m_effectobj;
    public GameObject m_effectobj2;
    /// <summary>
    /// Delay given to the group-1 tween, which sets how long the banner stays before Close runs.
    /// </summary>
    private float m_durTm;
    private string m_sEff1;
    private string m_sEff2;

    public ShowBossName(float durTm, int monID,string eff1,string eff2)
    {
        m_durTm = durTm;
        m_monID = monID;
        m_sEff1 = eff1;
        m_sEff2 = eff2;
        Create(m_monID);
    }

    public void Create(int monID)
    {
        m_goShowBossName = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShowBossName, GUIRoot.Instance.gameObject);
        if (m_goShowBossName)
        {
            m_uiShowBossName = m_goShowBossName.GetComponent<UI_ShowBossNameUI>(); 

            CData_Monster_Element resultMon = CData_Monster.GetInstance().GetValue_ByID(monID);
            // An unknown monster ID stops setup here: no tweens, no reparenting and no effects.
            if (resultMon.GetError())
            {
                return;
            }
            m_uiShowBossName.m_Label_BossName.text = resultMon.m_Name;
            m_uiShowBossName.m_Label_BossNameShadow.text = resultMon.m_Name;

            TweenPosition[] twArr = m_uiShowBossName.m_uipos.GetComponents<TweenPosition>();

            for (int i = 0; i < twArr.Length; i++)
            {
                // Only the first tween in group 1 gets the delay and the Close callback.
                if (twArr[i].tweenGroup == 1)
                {
                    twArr[i].delay = m_durTm;
                    EventDelegate.Add(twArr[i].onFinished, Close);
                    break;
                }
            }

            // All tweens, including the delayed one, restart from their start values.
            for (int i = 0; i < twArr.Length; i++)
            {
                twArr[i].ResetToBeginning();
                twArr[i].PlayForward();
            }

            // 配置父类型
            m_goShowBossName.transform.parent = Mgr.UI.Root.transform;
            m_goShowBossName.transform.localScale = Vector3.one;
            m_goShowBossName.SetActive(true);

            CreateEffect();
        }
    }

    void PlayEffStart(Object obj)
    {
        if (obj == null) return;
        
        GameObject effectpos1 = m_uiShowBossName.m_UI_effect_pos1;
        if (null != effectpos1)
        {
            // Spawned at the anchor's world position, then given render queue 4000 and parented
            // with unit scale; PlayEffStart2 does the same at the second anchor.
            m_effectobj = GameObject.Instantiate(obj, effectpos1.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetTargetRenderQueue(m_effectobj, 4000);
            m_effectobj.transform.parent = effectpos1.transform;
            m_effectobj.transform.localScale = Vector3.one;
        }
    }

    void PlayEffStart2(Object obj)
    {
        if (obj == null) return;
        
        GameObject effectpos2 = m_uiShowBossName.m_UI_effect_pos2;
        if (null != effectpos2)
        {
            m_effectobj2 = GameObject.Instantiate(obj, effectpos2.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetTargetRenderQueue(m_effectobj2, 4000);
            m_effectobj2.transform.parent = effectpos2.transform;
            m_effectobj2.transform.localScale = Vector3.one;
        }
    }

    public void CreateEffect()
    {
        // Nothing is loaded if the banner component was never bound.
        if (!m_uiShowBossName) return;

        // A null effect name skips loading. Each effect loads asynchronously and attaches when its
        // callback fires.
        if (m_sEff1 != null)
            Game.ResourceManager.Instance.AddTaskLoad(m_sEff1, PlayEffStart);

        if (m_sEff2 != null)
            Game.ResourceManager.Instance.AddTaskLoad(m_sEff2, PlayEffStart2);
    }

    /// <summary>
    /// Each object is destroyed only if present, so Close can run before either effect callback has
    /// fired.
    /// </summary>
    public void Close()
    {
        if (null != m_effectobj)
        {
            GameObject.Destroy(m_effectobj);
        }
        if (null != m_effectobj2)
        {
            GameObject.Destroy(m_effectobj2);
        }
        if (null != m_goShowBossName)
        {
            GameObject.Destroy(m_goShowBossName);
        }
    }
}
