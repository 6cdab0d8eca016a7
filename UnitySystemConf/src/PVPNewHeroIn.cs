/*
 * Keeps a UI object on a target's head box and turned to face the effect camera every frame, and
 * can destroy itself after a delay. Init must run first, since RefreshPos does nothing until
 * m_beRefresh is set.
 */
using UnityEngine;

public class PVPNewHeroIn : MonoBehaviour
{
    public Transform m_headBox;
    public GameObject m_target;
    private Transform m_Camera;
    public bool m_beRefresh;

    public void Init(GameObject target, float destTime)
    {
        m_target = target;
        m_Camera = StateLogic.Instance().effCamera;
        // A delay of 0 means the object lives until something else destroys it.
        if (destTime != 0.0)
            Object.Destroy(gameObject, destTime);
        m_beRefresh = true;
    }

    public void RefreshPos()
    {
        if (!m_beRefresh)
            return;
        // The head box is found lazily from the target's ObjectOption and then cached. Until it is
        // found, nothing moves.
        if (!m_headBox)
        {
            ObjectOption componentInChildren = m_target.GetComponentInChildren<ObjectOption>();
            if (null == componentInChildren)
                return;
            m_headBox = componentInChildren.headbox;
            if (null == m_headBox)
                return;
        }

        this.transform.position = m_headBox.position;
        if (!m_Camera)
            m_Camera = StateLogic.Instance().effCamera;
        if (m_Camera == null)
            return;
        this.transform.rotation = m_Camera.transform.rotation;
    }

    /// <summary>
    /// Runs after all Update calls, so the object follows the target's final position for the
    /// frame.
    /// </summary>
    private void LateUpdate()
    {
        RefreshPos();
    }
}
