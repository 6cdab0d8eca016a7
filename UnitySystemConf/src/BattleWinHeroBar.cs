using UnityEngine;

/// <summary>
/// An experience bar of the battle win screen (the account's or a hero's): the base class fills
/// the bar; this one keeps the level label and the experience text in step.
/// </summary>
class BattleWinHeroBar : HeroBarBase
{
    private UILabel m_expLabel;
    private UILabel m_lvLabel;
    private int m_shownLv;

    /// <summary>
    /// expLabel shows "+gain" experience, lvLabel the level, counting up on each level gained;
    /// both may be null.
    /// </summary>
    public void Init(Receive_ChangeData data, UISlider bar, UILabel expLabel, UISlider bar2, UILabel lvLabel, UIWidget uiw)
    {
        base.Init(data, bar, bar2, uiw);
        m_expLabel = expLabel;
        m_lvLabel = lvLabel;
        m_shownLv = m_orgLv;
        if (m_expLabel != null)
            m_expLabel.text = "+" + m_data.m_iChangeNum.ToString();
        if (m_lvLabel != null)
            m_lvLabel.text = m_shownLv.ToString();
    }

    public override void PlayLvUpEff()
    {
        base.PlayLvUpEff();
        m_shownLv++;
        if (m_lvLabel != null)
            m_lvLabel.text = m_shownLv.ToString();
    }
}
