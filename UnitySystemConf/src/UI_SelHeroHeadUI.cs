/*
 * Binds a hero head card's prefab children to public fields in InitView. The root's own UISprite
 * is taken with GetComponent, most widgets are found by paths under m_uipos (portrait and badges
 * under HeadPos, the name under NamePos, two sliders, a power panel and a dead marker), and three
 * team sprites sit directly under the root. Each lookup stores either the GameObject or its
 * UISprite, UILabel or UISlider component.
 */
using UnityEngine;

public class UI_SelHeroHeadUI : UIScriptInfo
{
    public UISprite m_UI_SelHeroHead;
    public GameObject m_uipos;
    public UISprite m_Sprite_BG;
    public UISprite m_Hero_HeadIcon;
    public UISprite m_heroskilltype;
    public UILabel m_Label_PowerSkillInfoText;
    public UISprite m_Sprite_quality;
    public UISprite m_Sprite_lvbg;
    public UILabel m_Label_lv;
    public UISprite m_Sprite_HeroSing;
    public UISprite m_Sprite_StarLv;
    public UISprite m_Sprite_LvS;
    public UISprite m_Sprite_LvMain;
    public UISprite m_Sprite_BeSel;
    public UILabel m_Label_HeroName;
    public UISlider m_HP;
    public UISprite m_Foreground;
    public GameObject m_GameObject_HeroPower;
    public UISprite m_Sprite_bg2;
    public UILabel m_Label_HeroPower;
    public GameObject m_HeroDead;
    public UISlider m_HPv;
    public UISprite m_Sprite_Team1;
    public UISprite m_Sprite_Team2;
    public UISprite m_Sprite_Team3;
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // Unlike the other lookups this cannot throw for a missing path: it reads this object
        // directly and yields null if the root carries no UISprite.
        m_UI_SelHeroHead = this.gameObject.GetComponent<UISprite>();
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
        // HeadPos groups the portrait and its overlays; it is a path step only and has no field.
        m_Hero_HeadIcon = gameObject.transform.FindChild("m_uipos/HeadPos/m_Hero_HeadIcon").GetComponent<UISprite>();
        m_heroskilltype = gameObject.transform.FindChild("m_uipos/HeadPos/m_heroskilltype").GetComponent<UISprite>();
        // The label is nested under the skill-type sprite, so deactivating m_heroskilltype's
        // GameObject also hides this label.
        m_Label_PowerSkillInfoText = gameObject.transform.FindChild("m_uipos/HeadPos/m_heroskilltype/m_Label_PowerSkillInfoText").GetComponent<UILabel>();
        m_Sprite_quality = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_quality").GetComponent<UISprite>();
        m_Sprite_lvbg = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_lvbg").GetComponent<UISprite>();
        m_Label_lv = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_lvbg/m_Label_lv").GetComponent<UILabel>();
        m_Sprite_HeroSing = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_HeroSing").GetComponent<UISprite>();
        m_Sprite_StarLv = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_StarLv").GetComponent<UISprite>();
        m_Sprite_LvS = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_LvS").GetComponent<UISprite>();
        m_Sprite_LvMain = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_LvMain").GetComponent<UISprite>();
        m_Sprite_BeSel = gameObject.transform.FindChild("m_uipos/HeadPos/m_Sprite_BeSel").GetComponent<UISprite>();
        m_Label_HeroName = gameObject.transform.FindChild("m_uipos/NamePos/m_Label_HeroName").GetComponent<UILabel>();
        // m_HP and m_HPv are two separate UISlider nodes; only m_HP's foreground sprite gets a
        // field.
        m_HP = gameObject.transform.FindChild("m_uipos/m_HP").GetComponent<UISlider>();
        m_Foreground = gameObject.transform.FindChild("m_uipos/m_HP/m_Foreground").GetComponent<UISprite>();
        m_GameObject_HeroPower = gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPower").gameObject;
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPower/m_Sprite_bg2").GetComponent<UISprite>();
        m_Label_HeroPower = gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPower/m_Label_HeroPower").GetComponent<UILabel>();
        m_HeroDead = gameObject.transform.FindChild("m_uipos/m_HeroDead").gameObject;
        m_HPv = gameObject.transform.FindChild("m_uipos/m_HPv").GetComponent<UISlider>();
        // The three team sprites are children of the root itself, not of m_uipos, so their paths
        // have no m_uipos prefix.
        m_Sprite_Team1 = gameObject.transform.FindChild("m_Sprite_Team1").GetComponent<UISprite>();
        m_Sprite_Team2 = gameObject.transform.FindChild("m_Sprite_Team2").GetComponent<UISprite>();
        m_Sprite_Team3 = gameObject.transform.FindChild("m_Sprite_Team3").GetComponent<UISprite>();
    }
}
