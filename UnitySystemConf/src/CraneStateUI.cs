/*
 * Shows and updates a world-space combo bar over battle targets under a crane state. A lazily
 * created singleton keeps one view per target GameObject. Init builds that view under the target's
 * UIPanel child the first time, then reactivates it and hands it the state; DeActive stops and
 * hides it. The CraneRefreshBar on each view builds a hero or monster head once. Each frame it
 * then moves to the enemy's attack position, faces the main camera and sets its fill from the
 * state's timing values.
 */
using UnityEngine;
using System.Collections.Generic;

class CraneStateUI
{
    static CraneStateUI _script;

    /// <summary>
    /// Target to view; entries are never removed, so a target's view is reused across Init calls.
    /// </summary>
    public Dictionary<GameObject, GameObject> m_AllUI = new Dictionary<GameObject, GameObject>();
    public CraneStateUI()
    {
    }
    public static CraneStateUI Instance()
    {
        if (_script == null)
            _script = new CraneStateUI();
        return _script;
    }
    public void Init(GameObject target ,StateBase targetState) 
    {
        GameObject uiView;
        if(!m_AllUI.ContainsKey(target))
        {
            Transform panel = target.transform.FindChild("UIPanel");
            GameObject panelobj;
            if(panel)
            {
                panelobj = panel.gameObject;
            }
            else
            {
                // A target without a UIPanel child gets one, scaled by 0.003, centered on the
                // target and drawn at depth -1.
                panelobj = new GameObject("UIPanel");
                panelobj.transform.localScale = Vector3.one * 0.003f;
                panelobj.transform.parent = target.transform;
                panelobj.transform.localPosition = Vector3.zero;
                UIPanel pan = panelobj.AddComponent<UIPanel>();
                pan.depth = -1;
            }
            // The layer is set whether the panel was found or created.
            panelobj.layer= (int)GameLayer.hurtEffect;
            uiView = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Battle_crane_combo, panelobj);
            CraneRefreshBar bar = uiView.AddComponent<CraneRefreshBar>();
            m_AllUI.Add(target, uiView);
        }
        else
            uiView = m_AllUI[target];

        uiView.SetActive(true);
        CraneRefreshBar tempbar = uiView.GetComponent<CraneRefreshBar>();
        // Runs on every Init, for new or reused views, so the bar tracks the latest state.
        tempbar.Init(targetState);
    }
    public void DeActive(GameObject target)
    {
        if (!m_AllUI.ContainsKey(target))
            return;
        m_AllUI[target].GetComponent<CraneRefreshBar>().End();
        m_AllUI[target].SetActive(false);
    }

}
public class CraneRefreshBar : MonoBehaviour
{
    public StateBase m_targetState;
    public UI_Battle_crane_comboUI m_UIinfo;
    bool bRefresh;
    public GameObject m_head;
    public Transform m_pos;

    public void Init(StateBase target)
    {
        m_targetState = target;
        // Setup runs only while m_UIinfo is unset, i.e. on the first Init of this view; later
        // calls only swap the state and restart refreshing, keeping the existing head.
        if(!m_UIinfo)
        {
            m_UIinfo = GetComponent<UI_Battle_crane_comboUI>();
            m_UIinfo.m_uipos.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            // A hero head is used in PVP or when the enemy is a player: in PVP the enemy's hero
            // info is copied into a simple info struct, otherwise only the hero id is passed.
            // Every other enemy gets a monster head.
            if( SystemGlobal.s_BattleType == BattleType.BaType_PVP ||target.enemy.GetComponent<RoleStates>().isplayer)
            {
                m_head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_UIinfo.m_MonHeadPos);
                UIherohead uiheroHead = m_head.AddComponent<UIherohead>();

                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                {
                    var tempheroinfo = new UnitySystemConf.SystemData.HeroInfo_Simple();
                    var temp = target.enemy.m_heroInfo;
                    tempheroinfo.m_heroID = temp.m_heroID;
                    tempheroinfo.m_heroLevel = temp.m_heroLevel;
                    tempheroinfo.m_heroQuality = temp.m_heroQuality;
                    tempheroinfo.m_heroStage = temp.m_heroStage;

                    uiheroHead.SetHeroHeadEx_Simple(tempheroinfo);
                }
                else
                    uiheroHead.SetHeroHead(target.enemy.heroID);

            }
            else
            {
                m_head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, m_UIinfo.m_MonHeadPos);
                UIMonsterhead uimonsterhead = m_head.AddComponent<UIMonsterhead>();
                uimonsterhead.SetIcon(target.enemy.heroID, false);
            }
            // The true argument includes inactive children, so every part of the head moves to the
            // hurtEffect layer.
            Transform[] temptrans = m_head.GetComponentsInChildren<Transform>(true);
            foreach (Transform item in temptrans)
            {
                item.gameObject.layer = (int)GameLayer.hurtEffect;
            }
            m_head.SetActive(true);
            ObjectOption op = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
            if (null != op)
            {
                m_pos = op.attPos;
            }
        }
        bRefresh = true;
    }
    void Start()
    {
    }
    void Update()
    {
        Refresh();
    }
    void Refresh()
    {
        if(bRefresh)
        {
            // The attack position may not exist at Init time, so it is searched for again each
            // frame; until it is found the frame is skipped.
            if (!m_pos)
            {
                ObjectOption op = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
                if (null != op)
                {
                    m_pos = op.attPos;
                }
            }
            if (null == m_pos)
                return;
            this.gameObject.transform.position = m_pos.transform.position;
            if (null != Camera.main)
            {
                this.gameObject.transform.LookAt(Camera.main.transform);
            }
            // The fill compares chanTatolTime, scaled by 1000, with the effect's m_Value1.
            m_UIinfo.m_Foreground.fillAmount = m_targetState.chanTatolTime * 1000 / m_targetState.m_effectInfo.m_Value1;
        }
    }
    public void End()
    {
        // Only stops updates; hiding is done by CraneStateUI.DeActive.
        bRefresh = false;
    }
}
