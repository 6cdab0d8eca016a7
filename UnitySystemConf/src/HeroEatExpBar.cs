/*
 * Drives the experience bar for one hero while experience is being fed to it. Init hands the exp
 * slider and head icon to HeroBarBase and shows the starting level. Each PlayLvUpEff call raises
 * the shown level by one and loads an effect asynchronously. PlayEnd checks whether the final
 * total reached the level cap, then tells the ShowHeroExpList panel this hero's bar is done.
 */
using UnityEngine;

internal class HeroEatExpBar : HeroBarBase
{
    private UI_heroAddExpHeadUI m_UIInfo;
    private GameObject m_musicLvup;

    private string _levelUpEffectName = "common_jm_levelup";

    #region Ui_movie

    public void Init(Receive_ChangeData data, UI_heroAddExpHeadUI ui)
    {
        m_UIInfo = ui;
       
        UISlider hp = m_UIInfo.m_EXP;
        UISlider mp = null;
        // No second slider is passed, so the base class gets null for it.
        base.Init(data,hp, mp, m_UIInfo.m_Hero_HeadIcon);
        
        m_UIInfo.m_Label_lv.text = m_orgLv.ToString();

        MusicPlayer.StartPlayMusic("Sounds/UI/skillupLevelup", false, 1,true);
    }

    public override void PlayLvUpEff()
    {
        base.PlayLvUpEff();
        Game.ResourceManager.Instance.AddTaskLoad(_levelUpEffectName, CreateLevelUpEffect);
        // The level-up sound starts only while no earlier sound object is held, so repeated
        // level-ups in one run do not stack it.
        if (m_musicLvup == null)
        {
            m_musicLvup = MusicPlayer.StartPlayMusic("Sounds/Other/Levelup", false, 1, true);
        }
        m_orgLv++;
        m_UIInfo.m_Label_lv.text = m_orgLv.ToString();
    }

    private void CreateLevelUpEffect(Object obj)
    {
        // The load callback may deliver null; in that case no effect is created.
        if (obj == null)
            return;

        GameObject eff = GameObject.Instantiate(obj, m_UIInfo.transform.position, Quaternion.identity) as GameObject;
        eff.transform.parent = m_UIInfo.m_Sprite_quality.transform;
        eff.transform.localPosition = new Vector3(0.0f, 0.0f, 0f);

        // 设置特效层级
        ChangeRenderQueue.SetGoBeforeTarget(eff, m_UIInfo.m_Sprite_Select);
    }

    public override void PlayEnd()
    {
        base.PlayEnd();
        // The final total is the base experience plus the change; for example, 900 base plus 150
        // change gives 1050.
        uint totalExp = (uint)m_data.m_iChangeNum + m_data.m_uiBaseNum;
        int nowlevel = StaticMethod.GetNowLevelByExp(totalExp, 2);

        CData_Exp_Element value = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, nowlevel + 1);//本次刚刚到最大
        CData_Exp_Element valuePlayer = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);

        // This parses as GetError() || (NeedExp - 1 == total && level >= max). For example, with a
        // need of 1000, a total of 999, level 30 and a player max of 30, the max-level sprite is
        // shown and the bar is filled.
        if (value.GetError() || value.m_NeedExp - 1 == totalExp && nowlevel >= valuePlayer.m_MaxHeroLv)
        {
            m_UIInfo.m_Sprite_maxlv.gameObject.SetActive(true);
            m_UIInfo.m_EXP.value = 1;
        }

        ShowHeroExpList frameList = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
        frameList.EndRefreshBar(m_data.m_ucHeroID);
    }

    public override void Update()
    {
        base.Update();
    }

    #endregion
}
