/*
 * Binds the public fields of a hero card prefab to its child nodes for other code to fill in.
 * InitView, overriding UIScriptInfo, resolves each field from a path under this.gameObject and
 * stores the GameObject or its UISprite, UILabel or UISlider component. Two nodes sit directly
 * under the root, and the rest live below m_UI_pos, some several levels deep inside the info
 * background and rate sprite. Nothing is assigned when the root is null, and a path that does not
 * resolve throws partway through.
 */
using UnityEngine;

public class UI_HeroCardUI : UIScriptInfo
{
    /// <summary>
    /// m_basePro and m_addPro are the only fields found directly under the root, outside m_UI_pos.
    /// </summary>
    public GameObject m_basePro;
    public GameObject m_addPro;
    public GameObject m_UI_pos;
    public GameObject m_AllStarPos;
    /// <summary>
    /// Ten star sprites, numbered 0 to 9, each have their own field and path under m_AllStarPos
    /// rather than being collected in an array.
    /// </summary>
    public UISprite m_Sprite_starpos0;
    public UISprite m_Sprite_starpos1;
    public UISprite m_Sprite_starpos2;
    public UISprite m_Sprite_starpos3;
    public UISprite m_Sprite_starpos4;
    public UISprite m_Sprite_starpos5;
    public UISprite m_Sprite_starpos6;
    public UISprite m_Sprite_starpos7;
    public UISprite m_Sprite_starpos8;
    public UISprite m_Sprite_starpos9;
    public GameObject m_Button_DetailInfo;
    public UILabel m_Label_HP;
    public UILabel m_Label_AT;
    /// <summary>
    /// This field is a GameObject even though a sprite is named in its path. It is the parent of
    /// m_Sprite_HeroInfoBG1 and of the level, name, nation, exp and ability widgets cached below.
    /// </summary>
    public GameObject m_Sprite_HeroInfoBG;
    public UISprite m_Sprite_HeroInfoBG1;
    public GameObject m_Button_addexp;
    public UILabel m_Label_lv;
    public UILabel m_Label_Title;
    public UILabel m_Label_name;
    public UILabel m_Label_Nation;
    public UISlider m_ProgressBar_exp;
    public UISprite m_Sprite_HeroSing;
    public UILabel m_Label_Ability;
    public GameObject m_UpstarShowTextPos;
    public GameObject m_heropos;
    /// <summary>
    /// m_SlideArea is typed as UISprite, so InitView fetches that component from the node.
    /// </summary>
    public UISprite m_SlideArea;
    public UISprite m_Sprite_HeroRate;
    public UISprite m_Sprite_HeroRateBG;
    public UILabel m_HeroRateText;

    public override void InitView()
    {
        // An early return leaves every field below at its default.
        if (this.gameObject == null) return;
        this.m_basePro = this.gameObject.transform.FindChild("m_basePro").gameObject;
        this.m_addPro = this.gameObject.transform.FindChild("m_addPro").gameObject;
        this.m_UI_pos = this.gameObject.transform.FindChild("m_UI_pos").gameObject;
        this.m_AllStarPos = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos").gameObject;
        this.m_Sprite_starpos0 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos0").GetComponent<UISprite>();
        this.m_Sprite_starpos1 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos1").GetComponent<UISprite>();
        this.m_Sprite_starpos2 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos2").GetComponent<UISprite>();
        this.m_Sprite_starpos3 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos3").GetComponent<UISprite>();
        this.m_Sprite_starpos4 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos4").GetComponent<UISprite>();
        this.m_Sprite_starpos5 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos5").GetComponent<UISprite>();
        this.m_Sprite_starpos6 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos6").GetComponent<UISprite>();
        this.m_Sprite_starpos7 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos7").GetComponent<UISprite>();
        this.m_Sprite_starpos8 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos8").GetComponent<UISprite>();
        this.m_Sprite_starpos9 = this.gameObject.transform.FindChild("m_UI_pos/m_AllStarPos/m_Sprite_starpos9").GetComponent<UISprite>();
        this.m_Button_DetailInfo = this.gameObject.transform.FindChild("m_UI_pos/m_Button_DetailInfo").gameObject;
        // The HP and AT labels are reached through HeroHPBoard and HeroATBoard, which have no
        // fields.
        this.m_Label_HP = this.gameObject.transform.FindChild("m_UI_pos/HeroHPBoard/m_Label_HP").GetComponent<UILabel>();
        this.m_Label_AT = this.gameObject.transform.FindChild("m_UI_pos/HeroATBoard/m_Label_AT").GetComponent<UILabel>();
        this.m_Sprite_HeroInfoBG = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG").gameObject;
        this.m_Sprite_HeroInfoBG1 = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Sprite_HeroInfoBG1").GetComponent<UISprite>();
        this.m_Button_addexp = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Button_addexp").gameObject;
        this.m_Label_lv = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Label_lv").GetComponent<UILabel>();
        this.m_Label_Title = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Label_Title").GetComponent<UILabel>();
        this.m_Label_name = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Label_name").GetComponent<UILabel>();
        this.m_Label_Nation = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Label_Nation").GetComponent<UILabel>();
        this.m_ProgressBar_exp = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_ProgressBar_exp").GetComponent<UISlider>();
        this.m_Sprite_HeroSing = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/m_Sprite_HeroSing").GetComponent<UISprite>();
        // The ability label is one level deeper, under HeroAbilityBoard inside the info
        // background.
        this.m_Label_Ability = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroInfoBG/HeroAbilityBoard/m_Label_Ability").GetComponent<UILabel>();
        this.m_UpstarShowTextPos = this.gameObject.transform.FindChild("m_UI_pos/m_UpstarShowTextPos").gameObject;
        this.m_heropos = this.gameObject.transform.FindChild("m_UI_pos/m_heropos").gameObject;
        this.m_SlideArea = this.gameObject.transform.FindChild("m_UI_pos/m_SlideArea").GetComponent<UISprite>();
        // The rate sprite, its background and its text are nested in a chain three levels deep.
        // Each is still found by its full path from the root, so renaming any node in the chain
        // breaks all the paths below it.
        this.m_Sprite_HeroRate = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroRate").GetComponent<UISprite>();
        this.m_Sprite_HeroRateBG = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroRate/m_Sprite_HeroRateBG").GetComponent<UISprite>();
        this.m_HeroRateText = this.gameObject.transform.FindChild("m_UI_pos/m_Sprite_HeroRate/m_Sprite_HeroRateBG/m_HeroRateText").GetComponent<UILabel>();
    }
}
