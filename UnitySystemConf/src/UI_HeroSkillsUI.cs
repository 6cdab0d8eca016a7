/*
 * Binds the hero skill panel's widgets to public fields by walking fixed child paths under this
 * object's transform. The panel has four numbered skill cards, each with an upgrade button,
 * requirement labels, a name and a description. It also has a bottom bar under New_bg, a row of
 * four numbered skill icons with per-slot buttons, a one-tap upgrade button and a title label.
 * InitView fills every field in one pass, and each lookup starts from the root, so none depends on
 * an earlier one. The first path that fails to resolve throws and stops the rest.
 */
using UnityEngine;
public class UI_HeroSkillsUI : UIScriptInfo
{
    /// <summary>
    /// Container for everything except m_Label_Title; every other path begins with this node's
    /// name.
    /// </summary>
    public GameObject m_UI_Pos;
    /// <summary>
    /// Fields ending in 0 belong to the first skill card. The same nine fields repeat for cards 1
    /// to 3, and the digit in each field name matches the digit in the node names of its path.
    /// </summary>
    public GameObject m_skill0;
    public GameObject m_skillUp0;
    public GameObject m_Button_Up0;
    public UISprite m_Background_Up0;
    public UILabel m_Label_skillNeed0;
    public GameObject m_NeedStar0;
    public UILabel m_Label_skillNeedStar0;
    public UILabel m_Label_skillName0;
    public UILabel m_Label_skillDes0;
    //上面描述技能与所需要的等级
    public GameObject m_skill1;
    public GameObject m_skillUp1;
    public GameObject m_Button_Up1;
    public UISprite m_Background_Up1;
    public UILabel m_Label_skillNeed1;
    public GameObject m_NeedStar1;
    public UILabel m_Label_skillNeedStar1;
    public UILabel m_Label_skillName1;
    public UILabel m_Label_skillDes1;
    public GameObject m_skill2;
    public GameObject m_skillUp2;
    public GameObject m_Button_Up2;
    public UISprite m_Background_Up2;
    public UILabel m_Label_skillNeed2;
    public GameObject m_NeedStar2;
    public UILabel m_Label_skillNeedStar2;
    public UILabel m_Label_skillName2;
    public UILabel m_Label_skillDes2;
    public GameObject m_skill3;
    public GameObject m_skillUp3;
    public GameObject m_Button_Up3;
    public UISprite m_Background_Up3;
    public UILabel m_Label_skillNeed3;
    public GameObject m_NeedStar3;
    public UILabel m_Label_skillNeedStar3;
    public UILabel m_Label_skillName3;
    public UILabel m_Label_skillDes3;

    /// <summary>
    /// These four fields sit under New_bg, a node that is only a path segment and has no field of
    /// its own.
    /// </summary>
    public UILabel m_Label_skillNeedLevelup;
    public UISprite m_Sprite_skillbutton;
    public UISprite m_Sprite_skillbuttonF;
    public GameObject m_GameObject_HeroSkillBG;
    //底部技能信息

    public GameObject m_SkillIcon;
    public UISprite m_Sprite_skillIcon0;
    public UISprite m_Sprite_skillon0;
    public UISprite m_Sprite_skilllock0;
    public UILabel m_Label_skillLV0;
    public GameObject m_Button_skillShowDes0;
    public UISprite m_Sprite_skillIcon1;
    public UISprite m_Sprite_skillon1;
    public UISprite m_Sprite_skilllock1;
    public UILabel m_Label_skillLV1;
    public GameObject m_Button_skillShowDes1;
    public UISprite m_Sprite_skillIcon2;
    public UISprite m_Sprite_skillon2;
    public UISprite m_Sprite_skilllock2;
    public UILabel m_Label_skillLV2;
    public GameObject m_Button_skillShowDes2;

    public UISprite m_Sprite_skillIcon3;
    public UISprite m_Sprite_skillon3;
    public UISprite m_Sprite_skilllock3;
    public UILabel m_Label_skillLV3;
    public GameObject m_Button_skillShowDes3;

    /// <summary>
    /// A direct child of m_UI_Pos, not of any skill card.
    /// </summary>
    public GameObject m_Button_OneSkillUp;

    /// <summary>
    /// Looked up from the root outside m_UI_Pos, so deactivating m_UI_Pos does not hide the title.
    /// </summary>
    public UILabel m_Label_Title;
    public override void InitView()
    {
        // Without an attached GameObject the method returns at once and no field is assigned.
        if (gameObject == null) return;
        // Paths are relative to this transform and mirror the object hierarchy. If a node is
        // renamed or moved, FindChild returns null and the chained .gameObject or GetComponent
        // call throws.
        m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject ;

        m_skill0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0").gameObject ;
        m_skillUp0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_skillUp0").gameObject ;
        // The button is nested inside m_skillUp0 and its background sprite one level deeper, so
        // toggling m_skillUp0 shows or hides both.
        m_Button_Up0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_skillUp0/m_Button_Up0").gameObject ;
        m_Background_Up0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_skillUp0/m_Button_Up0/m_Background_Up0").GetComponent<UISprite>();
        m_Label_skillNeed0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_skillUp0/m_Label_skillNeed0").GetComponent<UILabel>();
        // m_NeedStar0 is a sibling of m_skillUp0 inside the card, so the star requirement can be
        // shown independently of the upgrade group.
        m_NeedStar0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_NeedStar0").gameObject ;
        m_Label_skillNeedStar0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_NeedStar0/m_Label_skillNeedStar0").GetComponent<UILabel>();
        m_Label_skillName0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_Label_skillName0").GetComponent<UILabel>();
        m_Label_skillDes0 = gameObject.transform.FindChild("m_UI_Pos/m_skill0/m_Label_skillDes0").GetComponent<UILabel>();
        //上面描述技能与所需要的等级
        m_skill1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1").gameObject ;
        m_skillUp1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_skillUp1").gameObject ;
        m_Button_Up1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_skillUp1/m_Button_Up1").gameObject ;
        m_Background_Up1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_skillUp1/m_Button_Up1/m_Background_Up1").GetComponent<UISprite>();
        m_Label_skillNeed1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_skillUp1/m_Label_skillNeed1").GetComponent<UILabel>();
        m_NeedStar1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_NeedStar1").gameObject ;
        m_Label_skillNeedStar1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_NeedStar1/m_Label_skillNeedStar1").GetComponent<UILabel>();
        m_Label_skillName1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_Label_skillName1").GetComponent<UILabel>();
        m_Label_skillDes1 = gameObject.transform.FindChild("m_UI_Pos/m_skill1/m_Label_skillDes1").GetComponent<UILabel>();
        // Cards 2 and 3 follow the same nine-path pattern.
        m_skill2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2").gameObject ;
        m_skillUp2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_skillUp2").gameObject ;
        m_Button_Up2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_skillUp2/m_Button_Up2").gameObject ;
        m_Background_Up2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_skillUp2/m_Button_Up2/m_Background_Up2").GetComponent<UISprite>();
        m_Label_skillNeed2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_skillUp2/m_Label_skillNeed2").GetComponent<UILabel>();
        m_NeedStar2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_NeedStar2").gameObject ;
        m_Label_skillNeedStar2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_NeedStar2/m_Label_skillNeedStar2").GetComponent<UILabel>();
        m_Label_skillName2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_Label_skillName2").GetComponent<UILabel>();
        m_Label_skillDes2 = gameObject.transform.FindChild("m_UI_Pos/m_skill2/m_Label_skillDes2").GetComponent<UILabel>();
        m_skill3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3").gameObject ;
        m_skillUp3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_skillUp3").gameObject ;
        m_Button_Up3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_skillUp3/m_Button_Up3").gameObject ;
        m_Background_Up3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_skillUp3/m_Button_Up3/m_Background_Up3").GetComponent<UISprite>();
        m_Label_skillNeed3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_skillUp3/m_Label_skillNeed3").GetComponent<UILabel>();
        m_NeedStar3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_NeedStar3").gameObject ;
        m_Label_skillNeedStar3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_NeedStar3/m_Label_skillNeedStar3").GetComponent<UILabel>();
        m_Label_skillName3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_Label_skillName3").GetComponent<UILabel>();
        m_Label_skillDes3 = gameObject.transform.FindChild("m_UI_Pos/m_skill3/m_Label_skillDes3").GetComponent<UILabel>();

        // If New_bg is renamed, all four of these lookups fail. This first one throws before the
        // other three run.
        m_Label_skillNeedLevelup = gameObject.transform.FindChild("m_UI_Pos/New_bg/m_Label_skillNeedLevelup").GetComponent<UILabel>();
        m_Sprite_skillbutton = gameObject.transform.FindChild("m_UI_Pos/New_bg/m_Sprite_skillbutton").GetComponent<UISprite>();
        m_Sprite_skillbuttonF = gameObject.transform.FindChild("m_UI_Pos/New_bg/m_Sprite_skillbuttonF").GetComponent<UISprite>();
        m_GameObject_HeroSkillBG = gameObject.transform.FindChild("m_UI_Pos/New_bg/m_GameObject_HeroSkillBG").gameObject ;
        //底部技能信息

        m_SkillIcon = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon").gameObject ;
        // skillIcon0 is part of the path only; the icon, on, lock and level widgets are its
        // children.
        m_Sprite_skillIcon0 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon0/m_Sprite_skillIcon0").GetComponent<UISprite>();
        m_Sprite_skillon0 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon0/m_Sprite_skillon0").GetComponent<UISprite>();
        m_Sprite_skilllock0 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon0/m_Sprite_skilllock0").GetComponent<UISprite>();
        m_Label_skillLV0 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon0/m_Label_skillLV0").GetComponent<UILabel>();
        // Unlike the icon widgets, the show-description button is looked up directly under
        // m_SkillIcon, outside skillIcon0.
        m_Button_skillShowDes0 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/m_Button_skillShowDes0").gameObject ;
        m_Sprite_skillIcon1 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon1/m_Sprite_skillIcon1").GetComponent<UISprite>();
        m_Sprite_skillon1 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon1/m_Sprite_skillon1").GetComponent<UISprite>();
        m_Sprite_skilllock1 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon1/m_Sprite_skilllock1").GetComponent<UISprite>();
        m_Label_skillLV1 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon1/m_Label_skillLV1").GetComponent<UILabel>();
        m_Button_skillShowDes1 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/m_Button_skillShowDes1").gameObject ;
        m_Sprite_skillIcon2 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon2/m_Sprite_skillIcon2").GetComponent<UISprite>();
        m_Sprite_skillon2 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon2/m_Sprite_skillon2").GetComponent<UISprite>();
        m_Sprite_skilllock2 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon2/m_Sprite_skilllock2").GetComponent<UISprite>();
        m_Label_skillLV2 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon2/m_Label_skillLV2").GetComponent<UILabel>();
        m_Button_skillShowDes2 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/m_Button_skillShowDes2").gameObject ;

        // Slot 3 follows the same split: its widgets sit inside skillIcon3, and its button sits
        // directly under m_SkillIcon.
        m_Sprite_skillIcon3 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon3/m_Sprite_skillIcon3").GetComponent<UISprite>();
        m_Sprite_skillon3 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon3/m_Sprite_skillon3").GetComponent<UISprite>();
        m_Sprite_skilllock3 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon3/m_Sprite_skilllock3").GetComponent<UISprite>();
        m_Label_skillLV3 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/skillIcon3/m_Label_skillLV3").GetComponent<UILabel>();
        m_Button_skillShowDes3 = gameObject.transform.FindChild("m_UI_Pos/m_SkillIcon/m_Button_skillShowDes3").gameObject ;

   
        // Resolved last among the m_UI_Pos children, so a failed lookup in any earlier path leaves
        // this field unassigned.
        m_Button_OneSkillUp = gameObject.transform.FindChild("m_UI_Pos/m_Button_OneSkillUp").gameObject ;
        // The title path has no m_UI_Pos prefix; moving the label under that container requires
        // changing this string.
        m_Label_Title = gameObject.transform.FindChild("m_Label_Title").GetComponent<UILabel>();
    }
}
