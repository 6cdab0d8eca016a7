/*
 * Moves GameObjects along cubic Bezier curves from one lazily created shared instance. The
 * instance is not a component, so its owner has to call Update every frame. Each object has one
 * MoveInfo tracking elapsed time; once that reaches the duration, its callback runs and the object
 * is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;


/*
 * 当作单件使用
 */
public class MoveByBezier
{
    static MoveByBezier _script = null;

    Dictionary<GameObject, MoveInfo> m_MoveObjs = new Dictionary<GameObject, MoveInfo>();

    public static MoveByBezier Instance()
    {
        if (_script == null)
        {
            _script = new MoveByBezier();
        }

        return _script;
    }

    //采用贝塞尔曲线移动,建议uGUI元素使用此方法
    public void Move(GameObject moveObj, float moveTime, Vector3 start, Vector3 control, Vector3 control2, Vector3 end, OnBezierMoveEnd action)
    {
        // Starting a new move replaces any running one for the same object and restarts its
        // elapsed time at 0.
        if (m_MoveObjs.ContainsKey(moveObj))
        {
            m_MoveObjs.Remove(moveObj);
        }

        MoveInfo newInfo = new MoveInfo();
        newInfo.m_bezier = new Bezier(start, control, control2, end);
        newInfo.m_moveTime = moveTime;
        newInfo.m_Action = action;
        
        m_MoveObjs.Add(moveObj, newInfo);
    }

    /// <summary>
    /// Destroys every tracked object and forgets all moves without running their callbacks.
    /// </summary>
    public void Init()
    {
        foreach (var pair in m_MoveObjs)
        {
            GameObject.Destroy(pair.Key);
        }

        m_MoveObjs.Clear();
    }

    public void Update()
    {
        Moving();
    }

    void Moving()
    {
        List<GameObject> removeList = new List<GameObject>();

        foreach (var pair in m_MoveObjs)
        {

            if (pair.Key == null)
            {
                continue;
            }

            // Finished objects are collected and removed after the loop, because removing from a
            // dictionary while enumerating it throws; the callback still receives the live object
            // before it is destroyed.
            if (pair.Value.m_bornTime >= pair.Value.m_moveTime)
            {
                removeList.Add(pair.Key);
                pair.Value.m_Action(pair.Key.gameObject);
                continue;
            }

            pair.Value.m_bornTime += Time.deltaTime;

            pair.Key.transform.position = pair.Value.m_bezier.GetPointAtTime(pair.Value.m_bornTime / pair.Value.m_moveTime);
        }

        foreach (var obj in removeList)
        {
            m_MoveObjs.Remove(obj);

            GameObject.Destroy(obj);
        }

        removeList.Clear();
    }


    private class MoveInfo
    {
        public Bezier m_bezier;
        public float m_bornTime;
        public float m_moveTime;
        public OnBezierMoveEnd m_Action;
    }
}
