using UnityEngine;

/// <summary>
/// A hero head over a tavern chest: shows the chest's heroes one after another, each for a few
/// seconds, playing the change effect at each switch.
/// </summary>
public class LuckyHead : MonoBehaviour
{
    private const float ShowTime = 3f;

    private int[] m_heroIds;
    private int m_type;
    private GameObject m_changeEff;
    private int m_index = -1;
    private float m_fTime = 0f;
    private UI_LuckyHeadUI m_UIInfo;

    /// <summary>
    /// Takes the chest's hero list (its type and change effect with it) and shows the first hero.
    /// </summary>
    public void SetHeroIds(int[] heroIds, int type, GameObject changeEff)
    {
        m_heroIds = heroIds;
        m_type = type;
        m_changeEff = changeEff;
        m_index = -1;
        m_fTime = 0f;
        gameObject.SetActive(heroIds != null && heroIds.Length > 0);
        ShowNext();
    }

    void Update()
    {
        if (m_heroIds == null || m_heroIds.Length == 0)
            return;
        m_fTime += Time.deltaTime;
        if (m_fTime >= ShowTime)
        {
            m_fTime = 0f;
            ShowNext();
        }
    }

    void ShowNext()
    {
        if (m_heroIds == null || m_heroIds.Length == 0)
            return;
        m_index = (m_index + 1) % m_heroIds.Length;
        if (m_UIInfo == null)
            m_UIInfo = GetComponent<UI_LuckyHeadUI>();
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(m_heroIds[m_index]);
        if (m_UIInfo != null && m_UIInfo.m_Label_heroname != null && !hero.GetError())
            m_UIInfo.m_Label_heroname.text = hero.m_Name;
        if (m_changeEff != null)
        {
            m_changeEff.SetActive(false);
            m_changeEff.SetActive(true);
        }
    }
}
