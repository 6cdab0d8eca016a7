/*
 * Binds the advancement success screen's widgets. InitView resolves each one through a fixed path
 * that always starts at m_UI_pos under the root. It stores either the node or its UISprite or
 * UILabel component in a public field. The screen holds a close button, eight numbered gain labels
 * with a role title, a hero model area, a title group with light sprites, seven line sprites, a
 * relationship node, a new-skill block and a share button. Fields stay null until InitView has run
 * on a non-null root, and every path must match the hierarchy's node names exactly.
 */
using UnityEngine;

/// <summary>
/// 
///     进阶成功界面
/// 
/// </summary>
public class UI_EvolutionSucceedUI : UIScriptInfo
{
    /// <summary>
    /// InitView assigns each field below. Before that call they are all null.
    /// </summary>
    public GameObject   m_UI_pos                                     ;// UnityEngine.GameObject
    public UISprite     m_effectpos1                                 ;// UISprite
    public UISprite     m_effectpos2                                 ;// UISprite
    public GameObject   m_Button_closed                              ;// UnityEngine.GameObject
    public UILabel      m_Label                                      ;// UILabel
    public UILabel      m_Label_add0                                 ;// UILabel
    public UILabel      m_Label_add1                                 ;// UILabel
    public UILabel      m_Label_add2                                 ;// UILabel
    public UILabel      m_Label_add3                                 ;// UILabel
    public UILabel      m_Label_add4                                 ;// UILabel
    public UILabel      m_Label_add5                                 ;// UILabel
    public UILabel      m_Label_add6                                 ;// UILabel
    public UILabel      m_Label_add7                                 ;// UILabel
    public UISprite     m_Sprite_RoleTitle                           ;// UISprite
    public UILabel      m_Label_QualityLVText                        ;// UILabel
    public UILabel      m_Label_Title                                ;// UILabel
    public UISprite     m_Sprite_bg                                  ;// UISprite
    public GameObject   m_HeroPos                                    ;// UnityEngine.GameObject
    public UILabel      m_Label_RotateModel                          ;// UILabel
    public GameObject   m_HeroAddPos                                 ;// UnityEngine.GameObject
    public UISprite     m_Sprite_TitleText                           ;// UISprite
    public GameObject   m_Title                                      ;// UnityEngine.GameObject
    public UILabel      m_Label_Title1                               ;// UILabel
    public UILabel      m_Label_Title2                               ;// UILabel
    public UILabel      m_Label_Evolution1                           ;// UILabel
    public UILabel      m_Label_Evolution2                           ;// UILabel
    public UISprite     m_Sprite_light1                              ;// UISprite
    public UISprite     m_Sprite_light2                              ;// UISprite
    public UISprite     m_Sprite_light3                              ;// UISprite
    public UISprite     m_Sprite_lightBG                             ;// UISprite
    public GameObject   m_GameObject_Bg                              ;// UnityEngine.GameObject
    public UISprite     m_Sprite_Line1                               ;// UISprite
    public UISprite     m_Sprite_Line2                               ;// UISprite
    public UISprite     m_Sprite_Line3                               ;// UISprite
    public UISprite     m_Sprite_Line4                               ;// UISprite
    public UISprite     m_Sprite_Line5                               ;// UISprite
    public UISprite     m_Sprite_Line6                               ;// UISprite
    public UISprite     m_Sprite_Line7                               ;// UISprite
    public GameObject   m_GameObject_RelShipPos                      ;// UnityEngine.GameObject
    public GameObject   m_GameObject_RelShip                         ;// UnityEngine.GameObject
    public GameObject   m_GameObject_SkillPos                        ;// UnityEngine.GameObject
    public GameObject   m_GameObject_NewSkill                        ;// UnityEngine.GameObject
    public UISprite     m_Sprite_SkillIcon                           ;// UISprite
    public UILabel      m_Label_SkillName1                           ;// UILabel
    public UILabel      m_Label_SkillName2                           ;// UILabel
    public UILabel      m_Label_DecS                                 ;// UILabel
    public GameObject   m_Button_Share                               ;// UnityEngine.GameObject

    /// <summary>
    /// Every assignment repeats a full lookup from the root. Calling the method again refreshes all
    /// fields from the current hierarchy.
    /// </summary>
    public override void InitView()
    {
        // A destroyed root compares equal to null under Unity's == operator. The method then
        // returns before any lookup, and the fields keep their previous values.
        if (gameObject == null)
            return;
        // All forty-seven lookups in this method pass through m_UI_pos. Renaming it makes the
        // first FindChild return null, and reading .gameObject from that null throws.
        m_UI_pos                              = gameObject.transform.FindChild("m_UI_pos").gameObject;
        m_effectpos1                          = gameObject.transform.FindChild("m_UI_pos/m_effectpos1").GetComponent<UISprite>();
        m_effectpos2                          = gameObject.transform.FindChild("m_UI_pos/m_effectpos2").GetComponent<UISprite>();
        m_Button_closed                       = gameObject.transform.FindChild("m_UI_pos/m_Button_closed").gameObject;
        // The close button's caption label lives inside the button node. Deactivating the button
        // hides the caption.
        m_Label                               = gameObject.transform.FindChild("m_UI_pos/m_Button_closed/m_Label").GetComponent<UILabel>();
        // Group_add is a container that is passed through and not stored. The eight gain labels,
        // numbered 0 to 7, are each looked up by their own index in the path.
        m_Label_add0                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add0").GetComponent<UILabel>();
        m_Label_add1                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add1").GetComponent<UILabel>();
        m_Label_add2                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add2").GetComponent<UILabel>();
        m_Label_add3                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add3").GetComponent<UILabel>();
        m_Label_add4                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add4").GetComponent<UILabel>();
        m_Label_add5                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add5").GetComponent<UILabel>();
        m_Label_add6                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add6").GetComponent<UILabel>();
        m_Label_add7                          = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Label_add7").GetComponent<UILabel>();
        m_Sprite_RoleTitle                    = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Sprite_RoleTitle").GetComponent<UISprite>();
        // This label is a child of the role title sprite, not of Group_add directly.
        m_Label_QualityLVText                 = gameObject.transform.FindChild("m_UI_pos/Group_add/m_Sprite_RoleTitle/m_Label_QualityLVText").GetComponent<UILabel>();
        // Banner is another container that is passed through and not stored. Only its title label
        // gets a field.
        m_Label_Title                         = gameObject.transform.FindChild("m_UI_pos/Group_add/Banner/m_Label_Title").GetComponent<UILabel>();
        m_Sprite_bg                           = gameObject.transform.FindChild("m_UI_pos/m_Sprite_bg").GetComponent<UISprite>();
        // The rotate label and m_HeroAddPos are children of m_HeroPos. Deactivating m_HeroPos
        // hides both.
        m_HeroPos                             = gameObject.transform.FindChild("m_UI_pos/m_HeroPos").gameObject;
        m_Label_RotateModel                   = gameObject.transform.FindChild("m_UI_pos/m_HeroPos/m_Label_RotateModel").GetComponent<UILabel>();
        m_HeroAddPos                          = gameObject.transform.FindChild("m_UI_pos/m_HeroPos/m_HeroAddPos").gameObject;
        m_Sprite_TitleText                    = gameObject.transform.FindChild("m_UI_pos/m_Sprite_TitleText").GetComponent<UISprite>();
        // m_Title holds four labels and four light sprites. All eight are looked up through this
        // node's path.
        m_Title                               = gameObject.transform.FindChild("m_UI_pos/m_Title").gameObject;
        m_Label_Title1                        = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Title1").GetComponent<UILabel>();
        m_Label_Title2                        = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Title2").GetComponent<UILabel>();
        m_Label_Evolution1                    = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Evolution1").GetComponent<UILabel>();
        m_Label_Evolution2                    = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Label_Evolution2").GetComponent<UILabel>();
        m_Sprite_light1                       = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_light1").GetComponent<UISprite>();
        m_Sprite_light2                       = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_light2").GetComponent<UISprite>();
        m_Sprite_light3                       = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_light3").GetComponent<UISprite>();
        m_Sprite_lightBG                      = gameObject.transform.FindChild("m_UI_pos/m_Title/m_Sprite_lightBG").GetComponent<UISprite>();
        // The seven line sprites are children of m_GameObject_Bg and are numbered 1 to 7. This
        // differs from the gain labels above, which start at 0.
        m_GameObject_Bg                       = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg").gameObject;
        m_Sprite_Line1                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line1").GetComponent<UISprite>();
        m_Sprite_Line2                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line2").GetComponent<UISprite>();
        m_Sprite_Line3                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line3").GetComponent<UISprite>();
        m_Sprite_Line4                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line4").GetComponent<UISprite>();
        m_Sprite_Line5                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line5").GetComponent<UISprite>();
        m_Sprite_Line6                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line6").GetComponent<UISprite>();
        m_Sprite_Line7                        = gameObject.transform.FindChild("m_UI_pos/m_GameObject_Bg/m_Sprite_Line7").GetComponent<UISprite>();
        // m_GameObject_RelShip is nested inside m_GameObject_RelShipPos. Both nodes are stored, so
        // either one can be toggled.
        m_GameObject_RelShipPos               = gameObject.transform.FindChild("m_UI_pos/m_GameObject_RelShipPos").gameObject;
        m_GameObject_RelShip                  = gameObject.transform.FindChild("m_UI_pos/m_GameObject_RelShipPos/m_GameObject_RelShip").gameObject;
        // The skill icon and the two skill name labels live inside m_GameObject_NewSkill, which is
        // itself under m_GameObject_SkillPos.
        m_GameObject_SkillPos                 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos").gameObject;
        m_GameObject_NewSkill                 = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill").gameObject;
        m_Sprite_SkillIcon                    = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill/m_Sprite_SkillIcon").GetComponent<UISprite>();
        m_Label_SkillName1                    = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill/m_Label_SkillName1").GetComponent<UILabel>();
        m_Label_SkillName2                    = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_GameObject_NewSkill/m_Label_SkillName2").GetComponent<UILabel>();
        // m_Label_DecS is a sibling of m_GameObject_NewSkill, not a child. Hiding the new-skill
        // node leaves this label visible.
        m_Label_DecS                          = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SkillPos/m_Label_DecS").GetComponent<UILabel>();
        // This is the final lookup. An exception from any earlier path skips it and every
        // assignment after the failure point, so earlier fields end up updated and later ones
        // unchanged.
        m_Button_Share                        = gameObject.transform.FindChild("m_UI_pos/m_Button_Share").gameObject;
    }
}
