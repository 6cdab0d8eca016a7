/*
 * Plays the compose animation from one lazily created shared instance. InitEffect clones the
 * compose panel's result and material icons, and Update moves and shrinks the material clones
 * toward the result position, destroys them, loads an arrival effect, and finally re-enables the
 * compose button and calls CompoundSucceed. The class derives from nothing, so Unity never calls
 * Update by itself; each call advances the state machine by at most one step.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 合成动画
/// </summary>
public class UIItemCompoundEffect
{
    private string _arriveEffectName = "common_jm_jintongsmall";
    private UIItemCompound m_UIItemCompound;
    //记录材料
    public List<GameObject> m_material = new List<GameObject>();
    /// <summary>
    /// Per-material velocity state for SmoothDamp, sized when the clones are made.
    /// </summary>
    private float[] curSale;
    //合成的装备
    public GameObject m_target = null;
    //动画结束位置
    public Vector3 m_targetPos = Vector3.zero;
    public bool bPlaying = false;
    private playState m_playState = playState.none;
    private enum playState
    {
        none,
        moving,
        arrive,
        end
    }
    //记录生成的特效
    public List<GameObject> m_effect = new List<GameObject>();

    private static UIItemCompoundEffect _Script = null;
    public static UIItemCompoundEffect GetInit()
    {
        if (_Script == null)
        {
            _Script = new UIItemCompoundEffect();
        }
        return _Script;
    }
    public void InitEffect()
    {
        // Ignored while an animation is running; if the panel has not been created, nothing starts
        // and bPlaying stays false.
        if(bPlaying)
            return;
        if (m_UIItemCompound == null)
        {
            m_UIItemCompound = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
        }
        if (m_UIItemCompound.BeCreate)
        {
            
            // The target clone stays hidden and serves only to convert the result icon's world
            // position into a frame-local end point.
            m_target = NGUITools.AddChild(m_UIItemCompound.FrameObj, m_UIItemCompound.m_ItemIcons[0]);
            m_target.transform.position = m_UIItemCompound.m_ItemIcons[0].transform.position;
            m_targetPos = m_target.transform.localPosition;
            m_target.SetActive(false);
            for (int i = 1; i < m_UIItemCompound.m_ItemIcons.Length; i++)
            {
                if (m_UIItemCompound.m_ItemIcons[i] != null)
                {
                    GameObject material = NGUITools.AddChild(m_UIItemCompound.FrameObj, m_UIItemCompound.m_ItemIcons[i]);
                    material.SetActive(true);
                    material.transform.position = m_UIItemCompound.m_ItemIcons[i].transform.position;
                    m_material.Add(material);
                }
            }
            curSale = new float[m_material.Count];
            // The compose button stays disabled until the end state.
            m_UIItemCompound.m_Button[0].collider.enabled = false;
            bPlaying = true;
            m_playState = playState.moving;
        }
    }
    public void Update()
    {
        if (!bPlaying)
        {
            return;
        }
        switch (m_playState)
        {
            case playState.none:
                break;
            case playState.moving:
                Vector3 curPos = Vector3.zero;
                Vector3 targetPos = Vector3.zero;
                Vector3 curScale = Vector3.one * 0.5f;
                for (int i = 0; i < m_material.Count; i++)
                {
                    // Each call moves a clone up to 20 local units and eases its scale toward 0.5
                    // with a smooth time of 0.5.
                    m_material[i].transform.localPosition = Vector3.MoveTowards(m_material[i].transform.localPosition, m_targetPos, 20f);
                    float test = Mathf.SmoothDamp(m_material[i].transform.localScale.x, 0.5f, ref curSale[i], 0.5f);
                    m_material[i].transform.localScale = Vector3.one * test;
                    // Any single clone triggers arrival; for example, with target y 100, a clone
                    // at y 99 gives 1, which is below 2.
                    if ((m_targetPos.y- m_material[i].transform.localPosition.y)<2f)
                    {
                        m_playState = playState.arrive;
                    } 
                }
                break;
            case playState.arrive:
                for (int i = 0; i < m_material.Count; i++)
                {
                    GameObject.Destroy(m_material[i]);
                }
                GameObject.Destroy(m_target);
                // A new list is assigned so the next InitEffect starts empty.
                m_material = new List<GameObject>();
                // The load runs asynchronously from here; the end state runs on the next call
                // without waiting for it.
                Game.ResourceManager.Instance.AddTaskLoad(_arriveEffectName, CreateEffect);
                m_playState = playState.end;
                break;
            case playState.end:
                bPlaying = false;
                m_UIItemCompound.m_Button[0].collider.enabled = true;
                m_UIItemCompound.CompoundSucceed();
                break;
            default:
                break;
        }
    }

    private void CreateEffect(Object obj)
    {
        // A null or destroyed loaded object spawns nothing.
        if (!obj)
            return;
        // The effect is placed at m_targetPos, which is a local position of the result icon, so
        // it is converted to a world position through the frame first.
        GameObject killEffect = Object.Instantiate(obj, m_UIItemCompound.FrameObj.transform.TransformPoint(m_targetPos), Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetTargetRenderQueue(killEffect, 4000);
        // Each spawned effect is kept in m_effect.
        m_effect.Add(killEffect);
    }
}
