/*
 * Plays a reveal for a dropped item. Active takes {item id, count}, and ActiveComplete resets the
 * view and restarts the icon tweens. Each Update then advances a step machine through title,
 * light, guang, item, itemName and closed. Effects load asynchronously, and their instances are
 * kept in m_cacheObj for DeActive to destroy. The confirm button appears at the end and closes the
 * panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

class TreasureDrop : UIBasePanel
{
    private int m_itemId = 0;
    private int m_itemNum = 0;

    private UI_TreasureDropUI m_UIInfo;

    /// <summary>
    /// Turned on by RefreshShow; PlayEffect does nothing while it is false.
    /// </summary>
    private bool m_playEffect = false;
    /// <summary>
    /// Seconds the light sprite takes to fill from 0 to 1.
    /// </summary>
    private float m_lightSpeed = 0.2f;
    private float m_stepTime = 0;
    private ShowStep m_showStep = ShowStep.title;
    private List<GameObject> m_cacheObj = new List<GameObject>();

    private string m_eff_title = "common_ui_CongratulationText";
    private string m_eff_guangquan = "common_ui_guangquan";
    private string m_eff_guangzhu = "common_ui_7day_Halfbuy_Fire";

    public TreasureDrop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // arg must be an int[] with at least two entries: the item id at index 0 and the count at
        // index 1.
        int[] itemAndNumArray = (int[])arg;
        m_itemId = itemAndNumArray[0];
        m_itemNum = itemAndNumArray[1];
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        RefreshShow();

        // Icon tweens follow game time and restart on every activation.
        UITweener[] twers = m_UIInfo.m_ItemIconPic.GetComponents<UITweener>();
        foreach (UITweener twer in twers)
        {
            twer.ignoreTimeScale = false;
            twer.ResetToBeginning();
            twer.PlayForward();
        }

    }

    private void Create()
    {
        if(BeCreate == false)
        {
            m_UIInfo = FrameObj.GetComponent<UI_TreasureDropUI>();
            UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = ClosedView;
        }
    }

    private void RefreshShow()
    {
        // An item id with no row returns before the view is reset or the step machine starts.
        CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(m_itemId);
        if (itemEle.GetError())
        {
            return;
        }
        m_UIInfo.m_Label_TreasureName.text = itemEle.m_ItemName + " x " + m_itemNum;
        m_UIInfo.m_Button_Confirm.SetActive(false);
        m_UIInfo.m_Sprite_Light.fillAmount = 0;
        m_UIInfo.m_TreasureDrop.SetActive(false);
        m_UIInfo.m_ItemIconPos.SetActive(false);

        m_stepTime = 0;
        m_showStep = ShowStep.title;

        m_playEffect = true;
    }

    private void ClosedView(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        // Destroys the effect instances made by load callbacks so they do not outlive the panel.
        foreach (GameObject obj in m_cacheObj)
        {
            UnityEngine.Object.Destroy(obj);
        }
        m_cacheObj.Clear();


        CData_EctypeStoryCfg_Element cur_ectype = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        // When the current pass's m_EctypeAbility is 1 or 2 and the map panel is active, its open
        // flag plays before this panel closes.
        if (cur_ectype.m_EctypeAbility == 2 || cur_ectype.m_EctypeAbility == 1)
        {
            MapFrame mapframe = (Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME));
            if (mapframe.Actived)
            {
               
                mapframe.PlayOpenFlag();
                
            }
        }
        base.DeActive();
    }

    public override void Update()
    {
        base.Update();
        PlayEffect();
    }

    private void PlayEffect()
    {
        if (m_playEffect == false)
        {
            return;
        }

        // m_stepTime grows only in frames where the step did not change, so a new step's first
        // frame sees exactly 0. TitleEffect and PlayLight rely on that to start a load or sound
        // once. Timeline: title 1 s, light 0.2 s, then guang, item and itemName one frame each.
        ShowStep stepBefore = m_showStep;
        switch (m_showStep)
        {
            case ShowStep.none:
                // No method in this class sets none, so the machine keeps running closed until the
                // panel closes.
                m_playEffect = false;
                break;
            case ShowStep.title:
                TitleEffect();
                break;
            case ShowStep.light:
                PlayLight();
                break;
            case ShowStep.guang:
                PlayGuang();
                break;
            case ShowStep.item:
                PlayItem();
                break;
            case ShowStep.itemName:
                PlayItemName();
                break;
            case ShowStep.closed:
                PlayClosed();
                break;
            default:
                break;
        }

        if (m_showStep == stepBefore)
        {
            m_stepTime += Time.deltaTime;
        }
    }

    private void TitleEffect()
    {
        if (m_stepTime == 0)
        {
            ResourceManager.Instance.AddTaskLoad(m_eff_title, (x) => { CreateTitleEffect(x); });
        }

        // The title stays for one second before the light starts.
        if (m_stepTime >= 1.0f)
        {
            m_showStep = ShowStep.light;
            m_stepTime = 0;
        }
    }

    private void CreateTitleEffect(UnityEngine.Object obj)
    {
        // Parents the loaded effect under the title anchor, orders it before the black backdrop
        // and records it for cleanup.
        GameObject effObj = NGUITools.AddChild(m_UIInfo.m_effectpostitle, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIInfo.m_BlackBG);
        m_cacheObj.Add(effObj);
    }

    private void PlayLight()
    {
        if (m_stepTime == 0)
        {
            MusicPlayer.StartPlayMusic("Sounds/UI/baowu", false, 1, true);
        }

        // Fill equals elapsed time / 0.2, so 0.1 s gives 0.5; the step ends once the fill reaches
        // 1.
        m_UIInfo.m_Sprite_Light.fillAmount = (m_stepTime / m_lightSpeed);
        if (m_UIInfo.m_Sprite_Light.fillAmount >= 1.0f)
        {
            m_showStep = ShowStep.guang;
            m_stepTime = 0;
        }
    }

    private void PlayGuang()
    {
        // Both loads are requested in one frame, and the step moves on without waiting for them.
        GuangQuanEffect();
        GuangGuangZhuEffect();
        m_showStep = ShowStep.item;
        m_stepTime = 0;
    }

    private void GuangQuanEffect()
    {
        ResourceManager.Instance.AddTaskLoad(m_eff_guangquan, (x) => { CreateQuanEffect(x); });
    }



    /// <summary>
    /// Ordered before the item icon so the effect draws in front of it.
    /// </summary>
    private void CreateQuanEffect(UnityEngine.Object obj)
    {
        GameObject effObj = NGUITools.AddChild(m_UIInfo.m_effectposcircle, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIInfo.m_ItemIconPic);
        m_cacheObj.Add(effObj);
    }

    private void GuangGuangZhuEffect()
    {
        ResourceManager.Instance.AddTaskLoad(m_eff_guangzhu, (x) => { CreateGuangZhuEffect(x); });        
    }

    private void CreateGuangZhuEffect(UnityEngine.Object obj)
    {
        GameObject effObj = NGUITools.AddChild(m_UIInfo.m_effectposfire, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIInfo.m_ItemIconPic);
        m_cacheObj.Add(effObj);
    }

    private void PlayItem()
    {
        m_showStep = ShowStep.itemName;
        m_stepTime = 0;
    }

    private void PlayItemName()
    {
        if (!m_UIInfo.m_TreasureDrop.activeSelf)
        {
            m_UIInfo.m_TreasureDrop.SetActive(true);
        }
        m_showStep = ShowStep.closed;
        m_stepTime = 0;
    }


    private void PlayClosed()
    {
        // The confirm button appears once, 1.5 s into the closed step.
        if (m_stepTime >= 1.5f && !m_UIInfo.m_Button_Confirm.activeSelf)
        {
            m_UIInfo.m_Button_Confirm.SetActive(true);
        }
    }

    private enum ShowStep
    {
        none = 0,
        title,
        light,
        guang,
        item,
        itemName,
        closed,
    }

}
