/*
 * Binds the fields of a hero attribute panel to nodes of its prefab. InitView, the UIScriptInfo
 * override, looks up each node by a path relative to this.gameObject and keeps either the
 * GameObject or its UILabel, UISprite or UISlider component. Several grouping nodes in the paths
 * are walked through but not cached. The fields stay unassigned if the root is null, and they are
 * only valid after InitView.
 */
using UnityEngine;

public class UI_HeroAttributeUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_Button_DetailInfo;
    public GameObject m_Button_addexp;
    /// <summary>
    /// UISlider fields hold the NGUI slider component, not the node, so code that needs the node
    /// must go through the component.
    /// </summary>
    public UISlider m_ProgressBar_exp;
    public UILabel m_Label_HeroExp;
    public UILabel m_Label_HeroNextExp;
    public UISprite m_Sprite_bg1;
    public UILabel m_Label_HeroInt;
    public UILabel m_Label_Title;
    public GameObject m_HeroHP;
    public UILabel m_Label_HP;
    public UILabel m_Label_AT;
    public UILabel m_Label_LightDefense;
    public UILabel m_Label_BlackDefense;
    /// <summary>
    /// The four kind rows are numbered 0 to 3, and each row pairs a slider with a number label.
    /// </summary>
    public UISlider m_Progress_KindBar0;
    public UILabel m_Label_KindNum0;
    public UISlider m_Progress_KindBar1;
    public UILabel m_Label_KindNum1;
    public UISlider m_Progress_KindBar2;
    public UILabel m_Label_KindNum2;
    public UISlider m_Progress_KindBar3;
    public UILabel m_Label_KindNum3;

    public override void InitView()
    {
        // With a null root, none of the fields below are assigned.
        if (this.gameObject == null) return;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Button_DetailInfo = this.gameObject.transform.FindChild("m_uipos/m_Button_DetailInfo").gameObject;
        this.m_Button_addexp = this.gameObject.transform.FindChild("m_uipos/m_Button_addexp").gameObject;
        this.m_ProgressBar_exp = this.gameObject.transform.FindChild("m_uipos/m_ProgressBar_exp").GetComponent<UISlider>();
        // Both exp labels sit under GameObject_Exp, which has no field of its own, so renaming
        // that node breaks these two paths.
        this.m_Label_HeroExp = this.gameObject.transform.FindChild("m_uipos/GameObject_Exp/m_Label_HeroExp").GetComponent<UILabel>();
        this.m_Label_HeroNextExp = this.gameObject.transform.FindChild("m_uipos/GameObject_Exp/m_Label_HeroNextExp").GetComponent<UILabel>();
        this.m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Label_HeroInt = this.gameObject.transform.FindChild("m_uipos/m_Label_HeroInt").GetComponent<UILabel>();
        this.m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_Label_Title").GetComponent<UILabel>();
        // Of the four attribute groups, only m_HeroHP keeps its container. HeroAT,
        // HeroLightDefense and HeroBlackDefense are only passed through to reach their labels.
        this.m_HeroHP = this.gameObject.transform.FindChild("m_uipos/GameObject_HeroAtt/m_HeroHP").gameObject;
        this.m_Label_HP = this.gameObject.transform.FindChild("m_uipos/GameObject_HeroAtt/m_HeroHP/m_Label_HP").GetComponent<UILabel>();
        this.m_Label_AT = this.gameObject.transform.FindChild("m_uipos/GameObject_HeroAtt/HeroAT/m_Label_AT").GetComponent<UILabel>();
        this.m_Label_LightDefense = this.gameObject.transform.FindChild("m_uipos/GameObject_HeroAtt/HeroLightDefense/m_Label_LightDefense").GetComponent<UILabel>();
        this.m_Label_BlackDefense = this.gameObject.transform.FindChild("m_uipos/GameObject_HeroAtt/HeroBlackDefense/m_Label_BlackDefense").GetComponent<UILabel>();
        // The digit in each field name matches the KindN node in its path. For example,
        // m_Progress_KindBar2 resolves under GameObject_Kind/Kind2.
        this.m_Progress_KindBar0 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind0/m_Progress_KindBar0").GetComponent<UISlider>();
        this.m_Label_KindNum0 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind0/m_Label_KindNum0").GetComponent<UILabel>();
        this.m_Progress_KindBar1 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind1/m_Progress_KindBar1").GetComponent<UISlider>();
        this.m_Label_KindNum1 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind1/m_Label_KindNum1").GetComponent<UILabel>();
        this.m_Progress_KindBar2 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind2/m_Progress_KindBar2").GetComponent<UISlider>();
        this.m_Label_KindNum2 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind2/m_Label_KindNum2").GetComponent<UILabel>();
        this.m_Progress_KindBar3 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind3/m_Progress_KindBar3").GetComponent<UISlider>();
        // If any earlier path fails, the exception stops the method before this field is set.
        this.m_Label_KindNum3 = this.gameObject.transform.FindChild("m_uipos/GameObject_Kind/Kind3/m_Label_KindNum3").GetComponent<UILabel>();
    }
}
