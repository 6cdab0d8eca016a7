/*
 * Binds a monster head display: an HP slider with its foreground sprite, a quality frame, a head
 * icon, a level label, a boss mark, a dead-state object and a second slider. Every one of these is
 * a direct child of the root except the foreground.
 */
using UnityEngine;

public class UI_MonsterHeadUI : UIScriptInfo
{
    public UISlider m_HP;
    public UISprite m_Foreground;
    public UISprite m_Sprite_quality;
    public UISprite m_Monster_HeadIcon;
    public UILabel m_Label_lv;
    public UISprite m_Sprite_BossMark;
    public UnityEngine.GameObject m_MonDead;
    public UISlider m_HPv;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // Both m_HP and m_HPv are fetched as UISlider components, so each node must carry that
        // component or its field ends up null.
        this.m_HP = this.gameObject.transform.FindChild("m_HP").GetComponent<UISlider>();
        this.m_Foreground = this.gameObject.transform.FindChild("m_HP/m_Foreground").GetComponent<UISprite>();
        this.m_Sprite_quality = this.gameObject.transform.FindChild("m_Sprite_quality").GetComponent<UISprite>();
        this.m_Monster_HeadIcon = this.gameObject.transform.FindChild("m_Monster_HeadIcon").GetComponent<UISprite>();
        this.m_Label_lv = this.gameObject.transform.FindChild("m_Label_lv").GetComponent<UILabel>();
        this.m_Sprite_BossMark = this.gameObject.transform.FindChild("m_Sprite_BossMark").GetComponent<UISprite>();
        this.m_MonDead = this.gameObject.transform.FindChild("m_MonDead").gameObject;
        this.m_HPv = this.gameObject.transform.FindChild("m_HPv").GetComponent<UISlider>();
    }
}
