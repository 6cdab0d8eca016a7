/*
 * Holds the state of one hero portrait in hero selection: whether it is unselected, selected or
 * locked, its hero config record, the cloned prefab, and its frame, head and click widgets. The
 * properties pass straight through to their fields.
 */
using UnityEngine;
using System;
using Game;

//英雄头像属性
[System.Serializable]
class HeroIconProp
{
    //头像状态
    public enum HeroState { NoSelected, Selected, Lock };
    public HeroState m_state;
    CData_Hero_Element m_config;
    public CData_Hero_Element Config
    {
        get
        {
            return m_config;
        }
        set
        {
            m_config = value;
        }
    }
    //克隆预设
    public GameObject m_object;
    public GameObject Object
    {
        get
        {
            return m_object;
        }
        set
        {
            m_object=value;
        }
    }
    UI_SelHeroHeadUI m_frame;
    public UI_SelHeroHeadUI HeroIconFrame
    {
        get
        {
            return m_frame;
        }
        set
        {
            m_frame = value;
        }
    }
    public UIherohead m_SelHeroHead;
    public GameObject m_ClickObj;
}
