/*
 * Looks up a confirm button and an m_uipos subtree of titles, attribute rows and title pictures,
 * storing each one as a GameObject or as its UILabel or UISprite component. All the work happens
 * in InitView, which must run before these fields are read and returns at once if gameObject is
 * null. The paths are fixed strings relative to this object's transform, so they must follow the
 * hierarchy's node names exactly.
 */
using UnityEngine;

public class UI_PlayerLoderUpUI : UIScriptInfo
{
    public GameObject m_Button_Confirm;
    public UISprite m_Background_Confirm;
    public UILabel m_Label_Confirm;
    public GameObject m_uipos;
    public UILabel m_Label_Title1;
    public UILabel m_Label_Title2;
    /// <summary>
    /// Rows 0 to 2 keep their row node as a field, while row 3 keeps only its two labels; only rows
    /// 1 and 2 have a background sprite.
    /// </summary>
    public GameObject m_Attlist_0;
    public UILabel m_Label_AttText0;
    public UILabel m_Label_NextValue0;
    public GameObject m_Attlist_1;
    public UILabel m_Label_AttText1;
    public UISprite m_Sprite_bg1;
    public UILabel m_Label_NextValue1;
    public GameObject m_Attlist_2;
    public UILabel m_Label_AttText2;
    public UISprite m_Sprite_bg2;
    public UILabel m_Label_NextValue2;
    public UILabel m_Label_AttText3;
    public UILabel m_Label_NextValue3;
    public UILabel m_Label_titleNext;
    public UISprite m_Sprite_TitlePicNext;
    public GameObject m_TitlePic;
    public UISprite m_Sprite_Titlebg2;

    public override void InitView()
    {
        if (null == gameObject)
        {
            return;
        }

        // The confirm button is looked up outside m_uipos, directly under this object's root.
        m_Button_Confirm = gameObject.transform.FindChild("m_Button_Confirm").gameObject;
        m_Background_Confirm = gameObject.transform.FindChild("m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
        m_Label_Confirm = gameObject.transform.FindChild("m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_Title1 = gameObject.transform.FindChild("m_uipos/m_Label_Title1").GetComponent<UILabel>();
        m_Label_Title2 = gameObject.transform.FindChild("m_uipos/m_Label_Title2").GetComponent<UILabel>();
        // Loder_Attlistonld is a path-only step that holds all four attribute rows.
        m_Attlist_0 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_0").gameObject;
        m_Label_AttText0 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_0/m_Label_AttText0").GetComponent<UILabel>();
        m_Label_NextValue0 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_0/m_Label_NextValue0").GetComponent<UILabel>();
        m_Attlist_1 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_1").gameObject;
        m_Label_AttText1 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_1/m_Label_AttText1").GetComponent<UILabel>();
        // The background sprite hangs under the row's text label, not under the row node.
        m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_1/m_Label_AttText1/m_Sprite_bg1").GetComponent<UISprite>();
        m_Label_NextValue1 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_1/m_Label_NextValue1").GetComponent<UILabel>();
        m_Attlist_2 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_2").gameObject;
        m_Label_AttText2 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_2/m_Label_AttText2").GetComponent<UILabel>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_2/m_Label_AttText2/m_Sprite_bg2").GetComponent<UISprite>();
        m_Label_NextValue2 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/m_Attlist_2/m_Label_NextValue2").GetComponent<UILabel>();
        // Attlist_3 has no m_ prefix and no field, so row 3 is reached only through this path
        // string.
        m_Label_AttText3 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/Attlist_3/m_Label_AttText3").GetComponent<UILabel>();
        m_Label_NextValue3 = gameObject.transform.FindChild("m_uipos/Loder_Attlistonld/Attlist_3/m_Label_NextValue3").GetComponent<UILabel>();
        m_Label_titleNext = gameObject.transform.FindChild("m_uipos/TitleNext/m_Label_titleNext").GetComponent<UILabel>();
        m_Sprite_TitlePicNext = gameObject.transform.FindChild("m_uipos/TitleNext/m_Sprite_TitlePicNext").GetComponent<UISprite>();
        // GameObject_titlepic is traversed but not stored; m_Sprite_Titlebg2 below is a child of
        // m_TitlePic.
        m_TitlePic = gameObject.transform.FindChild("m_uipos/GameObject_titlepic/m_TitlePic").gameObject;
        m_Sprite_Titlebg2 = gameObject.transform.FindChild("m_uipos/GameObject_titlepic/m_TitlePic/m_Sprite_Titlebg2").GetComponent<UISprite>();
    }
}
