/*
 * Animates an experience bar from its value before a gain to its value after it, rolling the bar
 * over once per level gained. InitData reads the change record and the experience table to derive
 * the levels gained and the start and end fill fractions. Update then advances the main bar and,
 * once that bar has settled, the secondary bar. Along the way it calls PlayLvUpEff on each
 * rollover, StepEnd when the main bar reaches its target, and PlayEnd when the animation finishes.
 * Init must run before Update, because Update does nothing until m_Refresh is set.
 */
using UnityEngine;

class HeroBarBase
{
    public UISlider m_bar;
    public UISlider m_bar2;

    public UIWidget m_uiw;

    public Receive_ChangeData m_data;

    /// <summary>
    /// Levels still to roll over; Update counts this down to zero.
    /// </summary>
    public int m_lv = 0;
    public int m_orgLv = 0;
    public float m_val = 0.0f;
    public int m_type;
    public bool m_Refresh = false;
    private bool bLvUp = false;

    public float m_orgVal = 0.0f;
    /// <summary>
    /// Span that scales the fill speed: the end fraction after a level-up, otherwise the distance
    /// between the start and end fractions.
    /// </summary>
    private float Dval = 0.0f;

    /// <summary>
    /// 1 while the main bar is still moving toward its target. It becomes 0 when StepEnd fires,
    /// which lets the secondary bar phase begin.
    /// </summary>
    private int step = 0;
    public float m_showTime = 1.0f;               //m_bar2播放多久

    public bool m_beFullLv = false;              //满级了
    private float addSpeed = 0.1f;        //加值速度

    public virtual void Init(Receive_ChangeData data, UISlider bar, UISlider bar2, UIWidget uiw)
    {
        InitData(data);

        InitShow(bar, bar2);

        m_uiw = uiw;
    }

    public void InitData(Receive_ChangeData data)
    {
        m_Refresh = true;
        m_lv = 0;
        m_orgLv = 0;
        m_beFullLv = false;
        m_val = 0.0f;

        m_data = data;
        step = 1;
        bLvUp = false;
        int level = 0;
        int binLvel = 0;
        switch ((ChangeType)m_data.m_ucChangeType)
        {
            case ChangeType.ChangeType_HeroExp:
                // m_type 2 selects hero experience rows in the exp table and 1 selects lord rows.
                // Only these two change types set it.
                binLvel = UnitySystemConf.SystemData.m_heroInfos[m_data.m_ucHeroID].m_heroLevel;
                m_type = 2;
                break;
            case ChangeType.ChangeType_LoardExp:
                binLvel = UnitySystemConf.SystemData.m_ucLevel;
                m_type = 1;
                break;
        }
        level = binLvel;
        uint changevalue = (uint)m_data.m_iChangeNum + m_data.m_uiBaseNum;
        m_orgLv =StaticMethod.GetNowLevelByExp(m_data.m_uiBaseNum, m_type);      

        level = StaticMethod.GetNowLevelByExp(changevalue, m_type);

        CData_Exp_Element exp_tlevel = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, level);       
         CData_Exp_Element exp_orglevel = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, m_orgLv);

        m_lv = level - m_orgLv;
        if (m_lv > 0)
        {
            bLvUp = true;
        }
       
       
        CData_Exp_Element exp_norglv = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, m_orgLv + 1);
        // Fraction of the original level already filled. With level thresholds of 100 and 200 and
        // a base of 150, this is (150 - 100) / (200 - 100) = 0.5.
        m_orgVal = (float)(m_data.m_uiBaseNum - exp_orglevel.m_NeedExp) / (float)(exp_norglv.m_NeedExp - exp_orglevel.m_NeedExp);
       
        //这种情况说明满级了
        exp_orglevel = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, level + 1);
        // A failed lookup of the level after the new one marks the bar as full level.
        m_beFullLv = exp_orglevel.GetError();
        m_val = (float)(changevalue - exp_tlevel.m_NeedExp) / (float)(exp_orglevel.m_NeedExp - exp_tlevel.m_NeedExp);
        
        // After a level-up the bar restarts from 0, so the span is the whole end fraction;
        // otherwise it is only the gain within the same level.
        if (bLvUp)
        {
            Dval = m_val;
        }
        else
        {
            Dval = Mathf.Abs(m_val - m_orgVal);
        }    
    }

    private void InitShow(UISlider bar, UISlider bar2)
    {
        m_bar = bar;
        m_bar2 = bar2;

        float val = m_orgVal;
        if (bar)
        {
            bar.value = val;
            if (m_beFullLv)
            {
                bar.value = 1.0f;
            }
        }

        if (m_lv > 0)
        {
            val = 0.0f;
        }
        if (bar2)
        {
            // After a level-up bar2 starts from 0; otherwise it is read from bar, so it needs bar
            // to be set whenever bar2 is given.
            bar2.value = m_lv > 0 ? val : bar.value;
        }
    }

    public virtual void PlayLvUpEff()
    {

    }

    public virtual void StepEnd()
    {

    }

    public virtual  void PlayEnd()
    {

    }

    /// <summary>
    /// Each call advances one animation step. While levels remain, the bar rises 0.1 per call and
    /// wraps to 0 at 1, firing PlayLvUpEff. It then grows by Dval * 0.1 per call: a 0.5 to 0.8 gain
    /// moves 0.03 per call and takes about ten calls. After StepEnd, the secondary bar grows twice
    /// as fast until it passes m_val. Then PlayEnd fires and clearing m_Refresh stops further
    /// updates.
    /// </summary>
    public virtual  void Update()
    { 
        if(m_Refresh)
        {
            if (m_bar)
            {
                if (m_lv > 0)
                {
                    if (m_bar.value < 1.0f)
                    {
                        m_bar.value += addSpeed;
                    }
                    else
                    {
                        m_lv -=1;
                        m_bar.value = 0.0f;
                        PlayLvUpEff(); 
                    }
                }
            
                else if (m_bar.value < m_val)
                {   
                    m_bar.value += Dval * addSpeed;
                }
                else if (step > 0)
                {
                    step = 0;
                    StepEnd();   
                }
            }
            
            if (m_lv <= 0 && step == 0)
            {
                if (m_bar2)
                {
                    if (m_bar2.value <= m_val && Dval > 0.0f)
                    {
                        m_bar2.value += 2.0f * Dval * addSpeed;
                    }
                    else
                    {
                        m_Refresh = false;
                        PlayEnd();
                    }
                }
                else
                {
                    m_Refresh = false;
                    PlayEnd();  
                }
            }
        }
    }

 }
