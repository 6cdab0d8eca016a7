using UnityEngine;

/// <summary>
/// A hero walking about the main town (made by SpawnAI): it walks ahead at its pace and turns
/// round after a few seconds.
/// </summary>
public class AIOfCharacter : MonoBehaviour
{
    public float m_fSpeed = 0.8f;
    public float m_fTurnTm = 6f;

    private float m_fWalkTm = 0f;

    void Start()
    {
        Animation anim = GetComponentInChildren<Animation>();
        if (anim != null && anim["walk"] != null)
        {
            anim["walk"].wrapMode = WrapMode.Loop;
            anim.Play("walk");
        }
    }

    void Update()
    {
        m_fWalkTm += Time.deltaTime;
        if (m_fWalkTm >= m_fTurnTm)
        {
            m_fWalkTm = 0f;
            transform.rotation = transform.rotation * Quaternion.Euler(0f, 180f, 0f);
        }
        transform.position += transform.forward * m_fSpeed * Time.deltaTime;
    }
}
