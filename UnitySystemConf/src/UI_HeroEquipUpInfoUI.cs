/*
 * Binds a fixed hierarchy of UI widgets under the script's root object to public fields, so other
 * code can reach each label, sprite and button directly instead of searching for it. InitView is
 * the only method. It returns early when gameObject is null. Otherwise it resolves every field in
 * turn from a slash-separated child path that starts at the root transform. The fields only hold
 * these references after InitView has run, so code that reads them has to wait until it has been
 * called.
 */
using UnityEngine;

/// <summary>
/// Every field is public and InitView assigns each one, so any value stored in these fields before
/// InitView runs is replaced.
/// </summary>
public class UI_HeroEquipUpInfoUI : UIScriptInfo
{
    /// <summary>
    /// Buttons are kept as bare GameObjects, because only the found object itself is stored for
    /// them and no component is fetched.
    /// </summary>
    public GameObject m_Button_cancel;
    public UILabel m_Label_cancel;
    public GameObject m_Button_up;
    public UILabel m_Label_Title1;
    public UILabel m_Label_Title2;
    public UISprite m_Sprite_light1;
    public UISprite m_Sprite_light2;
    public UISprite m_Sprite_light3;
    public UISprite m_Sprite_Title1;
    public UISprite m_Sprite_Title2;
    public UILabel m_Label_ConsumeNum;
    public UISprite m_Sprite_bg;
    /// <summary>
    /// Ten numbered star sprites, plus m_Sprite_AllStar after them, are all looked up under the
    /// GameObject_Star container.
    /// </summary>
    public UISprite m_Sprite_Star1;
    public UISprite m_Sprite_Star2;
    public UISprite m_Sprite_Star3;
    public UISprite m_Sprite_Star4;
    public UISprite m_Sprite_Star5;
    public UISprite m_Sprite_Star6;
    public UISprite m_Sprite_Star7;
    public UISprite m_Sprite_Star8;
    public UISprite m_Sprite_Star9;
    public UISprite m_Sprite_Star10;
    public UISprite m_Sprite_AllStar;
    /// <summary>
    /// Two matching groups follow: A under GameObject_StarA and B under GameObject_StarB. Each
    /// group has five full-size and five mini sprites, and the A and B fields pair up one to one by
    /// suffix.
    /// </summary>
    public UISprite m_Sprite_StarNumA1;
    public UISprite m_Sprite_StarNumA2;
    public UISprite m_Sprite_StarNumA3;
    public UISprite m_Sprite_StarNumA4;
    public UISprite m_Sprite_StarNumA5;
    public UISprite m_Sprite_MiniStarNumA1;
    public UISprite m_Sprite_MiniStarNumA2;
    public UISprite m_Sprite_MiniStarNumA3;
    public UISprite m_Sprite_MiniStarNumA4;
    public UISprite m_Sprite_MiniStarNumA5;
    public UISprite m_Sprite_StarNumB1;
    public UISprite m_Sprite_StarNumB2;
    public UISprite m_Sprite_StarNumB3;
    public UISprite m_Sprite_StarNumB4;
    public UISprite m_Sprite_StarNumB5;
    public UISprite m_Sprite_MiniStarNumB1;
    public UISprite m_Sprite_MiniStarNumB2;
    public UISprite m_Sprite_MiniStarNumB3;
    public UISprite m_Sprite_MiniStarNumB4;
    public UISprite m_Sprite_MiniStarNumB5;
    /// <summary>
    /// The three skill fields form a chain of parent, child and grandchild in the hierarchy, so
    /// they must keep that nesting for the paths below to resolve.
    /// </summary>
    public GameObject m_GameObject_SkillPos;
    public GameObject m_GameObject_NewSkill;
    public UISprite m_Sprite_SkillIcon;
    public GameObject m_HeroPos;
    public UISprite m_effectpos2;
    public UISprite m_effectpos1;
    public UISprite m_Sprite_lightBG;
    public GameObject m_Panel;
    public GameObject m_GameObject_UP;
    public UISprite m_Sprite_jiantou2;
    public UILabel m_Label_RotateModel;
    public GameObject m_Button_Share;

    /// <summary>
    /// Resolves each field by name path from the root. A failed lookup on one path stops the
    /// method, which leaves every field after it without a new value.
    /// </summary>
    public override void InitView ()
    {
        // Without a root object there is nothing to search, so the method returns and leaves all
        // fields as they were.
        if (gameObject == null) 
        {
            return;
        }

        // Transform.FindChild returns null when no child matches the path. Chaining .gameObject or
        // GetComponent onto that null throws a NullReferenceException. Renaming or moving a child
        // object therefore means changing the matching path string here as well.
        m_Button_cancel = gameObject.transform.FindChild ("m_Button_cancel").gameObject;
        // A slashed path goes down one level per segment. Here the label is searched for as a
        // child of m_Button_cancel, not as a direct child of the root.
        m_Label_cancel = gameObject.transform.FindChild ("m_Button_cancel/m_Label_cancel").GetComponent<UILabel> ();
        m_Button_up = gameObject.transform.FindChild ("m_Button_up").gameObject;
        // GetComponent returns null when the found object has no component of the requested type.
        // A mismatched widget type therefore leaves the field null without raising an error at
        // this point.
        m_Label_Title1 = gameObject.transform.FindChild ("m_Label_Title1").GetComponent<UILabel> ();
        m_Label_Title2 = gameObject.transform.FindChild ("m_Label_Title2").GetComponent<UILabel> ();
        m_Sprite_light1 = gameObject.transform.FindChild ("m_Sprite_light1").GetComponent<UISprite> ();
        m_Sprite_light2 = gameObject.transform.FindChild ("m_Sprite_light2").GetComponent<UISprite> ();
        m_Sprite_light3 = gameObject.transform.FindChild ("m_Sprite_light3").GetComponent<UISprite> ();
        m_Sprite_Title1 = gameObject.transform.FindChild ("m_Sprite_Title1").GetComponent<UISprite> ();
        m_Sprite_Title2 = gameObject.transform.FindChild ("m_Sprite_Title2").GetComponent<UISprite> ();
        m_Label_ConsumeNum = gameObject.transform.FindChild ("m_Label_ConsumeNum").GetComponent<UILabel> ();
        m_Sprite_bg = gameObject.transform.FindChild ("GameObject_BG/m_Sprite_bg").GetComponent<UISprite> ();
        // Each lookup starts again from the root transform. The order of these assignments has no
        // effect on which object each field receives.
        m_Sprite_Star1 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star1").GetComponent<UISprite> ();
        m_Sprite_Star2 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star2").GetComponent<UISprite> ();
        m_Sprite_Star3 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star3").GetComponent<UISprite> ();
        m_Sprite_Star4 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star4").GetComponent<UISprite> ();
        m_Sprite_Star5 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star5").GetComponent<UISprite> ();
        m_Sprite_Star6 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star6").GetComponent<UISprite> ();
        m_Sprite_Star7 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star7").GetComponent<UISprite> ();
        m_Sprite_Star8 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star8").GetComponent<UISprite> ();
        m_Sprite_Star9 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star9").GetComponent<UISprite> ();
        m_Sprite_Star10 = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_Star10").GetComponent<UISprite> ();
        m_Sprite_AllStar = gameObject.transform.FindChild ("GameObject_Star/m_Sprite_AllStar").GetComponent<UISprite> ();
        m_Sprite_StarNumA1 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_StarNumA1").GetComponent<UISprite> ();
        m_Sprite_StarNumA2 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_StarNumA2").GetComponent<UISprite> ();
        m_Sprite_StarNumA3 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_StarNumA3").GetComponent<UISprite> ();
        m_Sprite_StarNumA4 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_StarNumA4").GetComponent<UISprite> ();
        m_Sprite_StarNumA5 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_StarNumA5").GetComponent<UISprite> ();
        // The mini sprites share the GameObject_StarA parent with the full-size ones. Only the
        // child name tells them apart.
        m_Sprite_MiniStarNumA1 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_MiniStarNumA1").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumA2 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_MiniStarNumA2").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumA3 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_MiniStarNumA3").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumA4 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_MiniStarNumA4").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumA5 = gameObject.transform.FindChild ("GameObject_StarA/m_Sprite_MiniStarNumA5").GetComponent<UISprite> ();
        m_Sprite_StarNumB1 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_StarNumB1").GetComponent<UISprite> ();
        m_Sprite_StarNumB2 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_StarNumB2").GetComponent<UISprite> ();
        m_Sprite_StarNumB3 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_StarNumB3").GetComponent<UISprite> ();
        m_Sprite_StarNumB4 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_StarNumB4").GetComponent<UISprite> ();
        m_Sprite_StarNumB5 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_StarNumB5").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumB1 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_MiniStarNumB1").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumB2 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_MiniStarNumB2").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumB3 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_MiniStarNumB3").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumB4 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_MiniStarNumB4").GetComponent<UISprite> ();
        m_Sprite_MiniStarNumB5 = gameObject.transform.FindChild ("GameObject_StarB/m_Sprite_MiniStarNumB5").GetComponent<UISprite> ();
        m_GameObject_SkillPos = gameObject.transform.FindChild ("m_GameObject_SkillPos").gameObject;
        m_GameObject_NewSkill = gameObject.transform.FindChild ("m_GameObject_SkillPos/m_GameObject_NewSkill").gameObject;
        // The icon sits two levels down, under m_GameObject_SkillPos and then
        // m_GameObject_NewSkill. Moving either parent also breaks the two paths above.
        m_Sprite_SkillIcon = gameObject.transform.FindChild ("m_GameObject_SkillPos/m_GameObject_NewSkill/m_Sprite_SkillIcon").GetComponent<UISprite> ();
        m_HeroPos = gameObject.transform.FindChild ("m_HeroPos").gameObject;
        // m_effectpos2 is resolved before m_effectpos1. Because each lookup is independent,
        // swapping these lines changes nothing.
        m_effectpos2 = gameObject.transform.FindChild ("m_effectpos2").GetComponent<UISprite> ();
        m_effectpos1 = gameObject.transform.FindChild ("m_effectpos1").GetComponent<UISprite> ();
        m_Sprite_lightBG = gameObject.transform.FindChild ("m_Sprite_lightBG").GetComponent<UISprite> ();
        // m_Panel and the two fields after it live under a DragBox object that gets no field of
        // its own.
        m_Panel = gameObject.transform.FindChild ("DragBox/m_Panel").gameObject;
        m_GameObject_UP = gameObject.transform.FindChild ("DragBox/m_Panel/m_GameObject_UP").gameObject;
        // This is the deepest path here, four steps from the root: DragBox, m_Panel,
        // m_GameObject_UP, m_Sprite_jiantou2.
        m_Sprite_jiantou2 = gameObject.transform.FindChild ("DragBox/m_Panel/m_GameObject_UP/m_Sprite_jiantou2").GetComponent<UISprite> ();
        m_Label_RotateModel = gameObject.transform.FindChild ("m_Label_RotateModel").GetComponent<UILabel> ();
        m_Button_Share = gameObject.transform.FindChild ("m_Button_Share").gameObject;
    }
};
