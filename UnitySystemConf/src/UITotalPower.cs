/*
 * Shows a popup that counts a total power figure up from the value passed to Active to the current
 * total from Data_HeroProperty, plays tweens and a loaded effect, and closes itself two seconds
 * after activation. Active stores the start value before base.Active, and ActiveComplete then
 * fetches the UI component and starts the count. Update advances it every 0.04 seconds. Closing
 * refreshes the city main panel's total power.
 */
using System;
using UnityEngine;

class UITotalPower : UIBasePanel
{
    private float _bornTime = 0;

    private int _Num = 0;
    int nOldPower;
    int nNewPower;

    float fTimeTemp = 0;
    int nAddVaule = 0;
    UI_TotalPowerUI m_UIInfo;

    bool bTimeStart = false;

    GameObject effectObj;
    string effectName = "common_ui_totalpower";

    public UITotalPower(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName, impower)
    {

    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshShow();
        EffUtil.FilterLowPerfomanceObj(m_UIInfo.m_AllStar);
      
    }

    public override void Active(object arg)
    {

        // arg must be a boxed int holding the starting power.
        _Num = (int)arg;
        base.Active(arg);
        _bornTime = Time.time;

        fTimeTemp = Time.time;


    }

    public override void DeActive()
    {
        base.DeActive();
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshTotalPower();
    }


    void RefreshShow()
    {
        
        m_UIInfo = FrameObj.GetComponent<UI_TotalPowerUI>();
        nOldPower = _Num;
        m_UIInfo.m_Label_TotalPowerNum1.text = nOldPower.ToString();
        m_UIInfo.m_Label_TotalPowerNum2.text = nOldPower.ToString();

        nNewPower = Data_HeroProperty.GetData().TotalAbility();
        // For example, 1000 to 1500 gives a step of 20, so 25 ticks of 0.04 seconds take about one
        // second. A step that would be zero, from equal values or a difference under 25, is forced
        // to 1.
        nAddVaule = (nNewPower - nOldPower) / 25;
        if (nAddVaule == 0) { nAddVaule = 1; }
        bTimeStart = true;
        PlayTween();
        // Removes the effect left by an earlier showing before loading a new one.
        GameObject.Destroy(effectObj);
       
        Game.ResourceManager.Instance.AddTaskLoad(effectName, PlayEffStart);

    }

    void PlayTween()
    {
        UITweener[] arr_UIWid;

        arr_UIWid = m_UIInfo.m_uipos.GetComponents<UITweener>();
        foreach (UITweener itemWid in arr_UIWid)
        {
            itemWid.ignoreTimeScale = false;
            // Rewinding first makes every showing replay the tweens from the start.
            itemWid.ResetToBeginning();
            itemWid.PlayForward();
        }
        
    }


    void PlayEffStart(UnityEngine.Object obj)
    {
        if (null == obj) { return; }
        {
            effectObj =  UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_Effect1.transform.position, Quaternion.identity) as GameObject;

            ChangeRenderQueue.SetGoBeforeTarget(effectObj, m_UIInfo.m_Sprite_Effect1);

            effectObj.transform.parent = m_UIInfo.m_Sprite_Effect1.transform;
            effectObj.transform.localScale = Vector3.one * 100;
            
        }
    }

    public override void Update()
    {
        if (bTimeStart && (Time.time - fTimeTemp > 0.04f))
        {
            // Overshoot from a step that does not divide the difference is clamped, so the last
            // tick shows the exact new total.
            if (nOldPower >= nNewPower)
            {
                nOldPower = nNewPower;
                bTimeStart = false;
            }

            if (bTimeStart)
            {
                nOldPower = nOldPower + nAddVaule;
            }

            m_UIInfo.m_Label_TotalPowerNum1.text = nOldPower.ToString();
            m_UIInfo.m_Label_TotalPowerNum2.text = nOldPower.ToString();

            fTimeTemp = Time.time;
        }

        base.Update();

        // The close timer runs from Active, whether or not the count has finished.
        if (Time.time - _bornTime >= 2f)
        {
            DeActive();
        }
    }

}
