/*
 * Follows the same per-target combo bar pattern as the crane state UI, here for a breakdown combo
 * prefab that tracks the enemy's body position. A lazily created singleton maps each target to one
 * view. Init creates or reuses that view, activates it and passes the state to its DownRefreshBar.
 * While refreshing is on, the bar follows the body position, faces the main camera and fills from
 * the state's timing. m_UIView and m_UIinfo hold the view of the most recent Init.
 */
using UnityEngine;
using System.Collections.Generic;

class DownStateUI
{
    static DownStateUI _script;
    public UI_Battle_breakdown_comboUI m_UIinfo;
    public GameObject m_UIView;

    public Dictionary<GameObject, GameObject> m_AllUI = new Dictionary<GameObject, GameObject>();
    public DownStateUI()
    {
    }
    public static DownStateUI Instance()
    {
        if (_script == null)
            _script = new DownStateUI();
        return _script;
    }
    public void Init(GameObject target, StateBase targetState)
    {
        if (!m_AllUI.ContainsKey(target))
        {
            Transform panel = target.transform.FindChild("UIPanel");
            GameObject panelobj;
            if (panel)
            {
                panelobj = panel.gameObject;
            }
            else
            {
                // A created panel gets the 0.003 scale but, unlike the crane UI, keeps the default
                // UIPanel depth.
                panelobj = new GameObject("UIPanel");
                panelobj.transform.localScale = Vector3.one * 0.003f;
                panelobj.transform.parent = target.transform;
                panelobj.transform.localPosition = Vector3.zero;
                panelobj.AddComponent<UIPanel>();
            }
            panelobj.layer = (int)GameLayer.hurtEffect;
            m_UIView = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Battle_breakdown_combo, panelobj);
            DownRefreshBar bar = m_UIView.AddComponent<DownRefreshBar>();
            m_AllUI.Add(target, m_UIView);
        }
        else
            m_UIView = m_AllUI[target];

        m_UIinfo = m_UIView.GetComponent<UI_Battle_breakdown_comboUI>();

        m_UIView.SetActive(true);

        // RefreshShow reads m_UIView, so it must follow the assignment above.
        RefreshShow(targetState);
    }

    void RefreshShow(StateBase targetState)
    {
        DownRefreshBar tempbar = m_UIView.GetComponent<DownRefreshBar>();
        tempbar.Init(targetState);
    }

    public void DeActive(GameObject target)
    {
        if (!m_AllUI.ContainsKey(target))
            return;
        m_AllUI[target].GetComponent<DownRefreshBar>().End();
        m_AllUI[target].SetActive(false);
    }

}
public class DownRefreshBar : MonoBehaviour
{
    public StateBase m_targetState;
    public UI_Battle_breakdown_comboUI m_UIinfo;
    bool bRefresh;
    public Transform m_pos;

    public void Init(StateBase target)
    {
        m_targetState = target;
        // Only the first Init on a view rotates it and caches the body position; later calls just
        // change the state.
        if (!m_UIinfo)
        {
            m_UIinfo = GetComponent<UI_Battle_breakdown_comboUI>();
            m_UIinfo.m_uipos.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));

            ObjectOption op = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
            if(null != op)
            {
                m_pos = op.pos_Body;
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
        if (bRefresh)
        {
            // While the body position is missing it is searched for each frame, and the frame is
            // skipped if there is no ObjectOption or no body position.
            if (!m_pos)
            {
                ObjectOption op = m_targetState.enemy.GetComponentInChildren<ObjectOption>();
                if (null == op)
                    return;
                m_pos = op.pos_Body;
                if (null == m_pos)
                    return;
            }
            this.gameObject.transform.position = m_pos.transform.position;
            if (null != Camera.main)
            {
                this.gameObject.transform.LookAt(Camera.main.transform);
            }
            // Uses the same ratio as the crane bar: chanTatolTime times 1000 over m_Value1.
            m_UIinfo.m_Foreground.fillAmount = m_targetState.chanTatolTime * 1000 / m_targetState.m_effectInfo.m_Value1;
        }
    }
    public void End()
    {
        bRefresh = false;
    }
}
