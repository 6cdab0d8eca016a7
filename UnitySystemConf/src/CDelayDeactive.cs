using UnityEngine;

/// <summary>
/// Hides its object a set time after the last reset, e.g. the skill name shown in battle.
/// </summary>
public class CDelayDeactive : MonoBehaviour
{
    private float m_fLeft = 0f;
    private bool m_bCounting = false;

    /// <summary>
    /// Starts the countdown again: the object hides nMilliSec milliseconds from now.
    /// </summary>
    public void reset(int nMilliSec)
    {
        m_fLeft = nMilliSec / 1000f;
        m_bCounting = true;
    }

    void Update()
    {
        if (!m_bCounting)
            return;
        m_fLeft -= Time.deltaTime;
        if (m_fLeft <= 0f)
        {
            m_bCounting = false;
            gameObject.SetActive(false);
        }
    }
}
