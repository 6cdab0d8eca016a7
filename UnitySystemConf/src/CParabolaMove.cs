using UnityEngine;

/// <summary>
/// Flies an object along a parabola to a point: drop boxes out of a dying enemy and the arcing
/// bullets. With a battle (m_bm) set the battle drives it through myUpdate, so it stops with the
/// battle's pauses; without one it moves itself each frame.
/// </summary>
public class CParabolaMove : MonoBehaviour
{
    public BetterMain m_bm = null;
    /// <summary>
    /// A number the owner keeps with the flying object (the pack size of a drop box).
    /// </summary>
    public int m_nData = 1;

    private Vector3 m_vStart;
    private Vector3 m_vDst;
    private float m_fHeight;
    private float m_fTime;
    private float m_fDelay;
    private float m_fTm;
    private bool m_bFaceMove;
    private bool m_bStarted;
    private bool m_bEnd;
    private System.Action<GameObject> m_OnEnd;

    /// <summary>
    /// Starts obj on a parabola from where it is to dst, peaking height above the straight line,
    /// in time seconds after delay seconds. With faceMove the object turns along its path. onEnd
    /// gets the object when it lands.
    /// </summary>
    public static CParabolaMove createAction(GameObject obj, Vector3 dst, float height, float time, bool faceMove, float delay, System.Action<GameObject> onEnd)
    {
        if (obj == null)
            return null;
        CParabolaMove move = obj.GetComponent<CParabolaMove>();
        if (move == null)
            move = obj.AddComponent<CParabolaMove>();
        move.m_vDst = dst;
        move.m_fHeight = height;
        move.m_fTime = time > 0.001f ? time : 0.001f;
        move.m_bFaceMove = faceMove;
        move.m_fDelay = delay;
        move.m_fTm = 0f;
        move.m_bStarted = false;
        move.m_bEnd = false;
        move.m_OnEnd = onEnd;
        return move;
    }

    public bool isEnd()
    {
        return m_bEnd;
    }

    void Update()
    {
        if (m_bm == null)
            myUpdate(Time.deltaTime);
    }

    public void myUpdate(float dt)
    {
        if (m_bEnd)
            return;
        if (m_fDelay > 0f)
        {
            m_fDelay -= dt;
            return;
        }
        if (!m_bStarted)
        {
            m_bStarted = true;
            m_vStart = transform.position;
        }
        m_fTm += dt;
        float t = Mathf.Min(1f, m_fTm / m_fTime);
        Vector3 pos = pointAt(t);
        if (m_bFaceMove)
        {
            if ((pos - transform.position).magnitude > 0.001f)
                transform.LookAt(pos);
        }
        transform.position = pos;
        if (t >= 1f)
        {
            m_bEnd = true;
            if (m_OnEnd != null)
                m_OnEnd(gameObject);
        }
    }

    private Vector3 pointAt(float t)
    {
        Vector3 p = Vector3.Lerp(m_vStart, m_vDst, t);
        p.y += 4f * m_fHeight * t * (1f - t);
        return p;
    }
}
