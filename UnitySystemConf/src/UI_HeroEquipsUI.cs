/*
 * Binds a panel's widgets to public fields by looking each one up by a slash-separated path from
 * the script's root transform. The widgets are one title label, a container m_UI_pos holding the
 * action buttons, and five slots m_Button1 to m_Button5. Each slot has the same thirteen children,
 * which differ only in the trailing digit of their names. InitView is the only method. It must run
 * before the fields hold anything, and it returns early when gameObject is null.
 */
using UnityEngine;

/// <summary>
/// Slot fields are numbered 1 to 5 and follow the same layout within every slot. Code that touches
/// slot N uses the fields ending in N. InitView assigns every field, replacing any earlier value.
/// </summary>
public class UI_HeroEquipsUI : UIScriptInfo
{
    /// <summary>
    /// The title is the only widget looked up directly under the root. Every other path in InitView
    /// starts at m_UI_pos.
    /// </summary>
    public UILabel m_Label_Title;
    public GameObject m_UI_pos;
    /// <summary>
    /// m_Button7up carries its own child label m_Label and the sprite m_Sprite_lightEffect1.
    /// </summary>
    public GameObject m_Button7up;
    public UILabel m_Label;
    public UISprite m_Sprite_lightEffect1;
    public GameObject m_ButtonOnebuttonEquip;
    public UISprite m_Sprite_TopStop;
    /// <summary>
    /// The slot block starts here. The thirteen fields from m_Button1 through m_IconFrame1 describe
    /// slot 1, and each later block repeats that pattern for slots 2 to 5.
    /// </summary>
    public GameObject m_Button1;
    public UISprite m_IconNotHave1;
    public UILabel m_Label_intensifyLv1;
    public UILabel m_Label_needLV1;
    public UISprite m_Sprite_EquipState1;
    /// <summary>
    /// The state label is a child of the state sprite, not of the slot button directly, so its path
    /// has one extra segment.
    /// </summary>
    public UILabel m_Label_EquipState1;
    public UISprite m_Sprite_equipType1;
    public UISprite m_Sprite_AddValueBG1;
    /// <summary>
    /// The progress bar is held as a UISlider, so it is fetched as that component type rather than
    /// as a sprite or label.
    /// </summary>
    public UISlider m_ProgressBar_AddValueExp1;
    public UISprite m_Sprite_AddValueLvPic1;
    /// <summary>
    /// Like the other buttons, the add-value button is stored as a bare GameObject without fetching
    /// any component.
    /// </summary>
    public GameObject m_Button_AddValue1;
    public UISprite m_IconEquip1;
    public UISprite m_IconFrame1;
    public GameObject m_Button2;
    public UISprite m_IconNotHave2;
    public UILabel m_Label_intensifyLv2;
    public UILabel m_Label_needLV2;
    public UISprite m_Sprite_EquipState2;
    public UILabel m_Label_EquipState2;
    public UISprite m_Sprite_equipType2;
    public UISprite m_Sprite_AddValueBG2;
    public UISlider m_ProgressBar_AddValueExp2;
    public UISprite m_Sprite_AddValueLvPic2;
    public GameObject m_Button_AddValue2;
    public UISprite m_IconEquip2;
    public UISprite m_IconFrame2;
    public GameObject m_Button3;
    public UISprite m_IconNotHave3;
    public UILabel m_Label_intensifyLv3;
    public UILabel m_Label_needLV3;
    public UISprite m_Sprite_EquipState3;
    public UILabel m_Label_EquipState3;
    public UISprite m_Sprite_equipType3;
    public UISprite m_Sprite_AddValueBG3;
    public UISlider m_ProgressBar_AddValueExp3;
    public UISprite m_Sprite_AddValueLvPic3;
    public GameObject m_Button_AddValue3;
    public UISprite m_IconEquip3;
    public UISprite m_IconFrame3;
    public GameObject m_Button4;
    public UISprite m_IconNotHave4;
    public UILabel m_Label_intensifyLv4;
    public UILabel m_Label_needLV4;
    public UISprite m_Sprite_EquipState4;
    public UILabel m_Label_EquipState4;
    public UISprite m_Sprite_equipType4;
    public UISprite m_Sprite_AddValueBG4;
    public UISlider m_ProgressBar_AddValueExp4;
    public UISprite m_Sprite_AddValueLvPic4;
    public GameObject m_Button_AddValue4;
    public UISprite m_IconEquip4;
    public UISprite m_IconFrame4;
    public GameObject m_Button5;
    public UISprite m_IconNotHave5;
    public UILabel m_Label_intensifyLv5;
    public UILabel m_Label_needLV5;
    public UISprite m_Sprite_EquipState5;
    public UILabel m_Label_EquipState5;
    public UISprite m_Sprite_equipType5;
    public UISprite m_Sprite_AddValueBG5;
    public UISlider m_ProgressBar_AddValueExp5;
    public UISprite m_Sprite_AddValueLvPic5;
    public GameObject m_Button_AddValue5;
    public UISprite m_IconEquip5;
    public UISprite m_IconFrame5;
    /// <summary>
    /// m_GameObject_AttValue sits under m_UI_pos beside the five slots, not inside any of them.
    /// </summary>
    public GameObject m_GameObject_AttValue;

    /// <summary>
    /// Fills every field in declaration order. Each lookup is independent, but a missing path
    /// throws when its result is used. The method then stops, and the fields after it keep the
    /// values they had before.
    /// </summary>
    public override void InitView ()
    {
        // With no root object there is nothing to search, so every field keeps its previous value.
        if (gameObject == null) 
        {
            return;
        }

        // Transform.FindChild returns null when the path does not match. Calling GetComponent or
        // .gameObject on that null throws a NullReferenceException. Any rename in the hierarchy
        // therefore needs the string here changed too.
        m_Label_Title = gameObject.transform.FindChild ("m_Label_Title").GetComponent<UILabel> ();
        // m_UI_pos is stored itself and also serves as the first path segment for all lookups
        // after it.
        m_UI_pos = gameObject.transform.FindChild ("m_UI_pos").gameObject;
        m_Button7up = gameObject.transform.FindChild ("m_UI_pos/m_Button7up").gameObject;
        // The generic name m_Label is reached only through its full path, m_UI_pos then
        // m_Button7up then m_Label.
        m_Label = gameObject.transform.FindChild ("m_UI_pos/m_Button7up/m_Label").GetComponent<UILabel> ();
        m_Sprite_lightEffect1 = gameObject.transform.FindChild ("m_UI_pos/m_Button7up/m_Sprite_lightEffect1").GetComponent<UISprite> ();
        // The one-button-equip button is a direct child of m_UI_pos, a sibling of m_Button7up.
        m_ButtonOnebuttonEquip = gameObject.transform.FindChild ("m_UI_pos/m_ButtonOnebuttonEquip").gameObject;
        m_Sprite_TopStop = gameObject.transform.FindChild ("m_UI_pos/m_Sprite_TopStop").GetComponent<UISprite> ();
        // The slot 1 block starts here. Every path below begins with m_UI_pos/m_Button1, and the
        // slot 2 to 5 blocks repeat it with only the digit changed, in both the path and the child
        // name. Each lookup starts again from the root, so the shared prefix is walked once per
        // field.
        m_Button1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1").gameObject;
        // GetComponent returns null when the found object lacks the requested component. A widget
        // whose type does not match leaves its field null without an error here.
        m_IconNotHave1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_IconNotHave1").GetComponent<UISprite> ();
        m_Label_intensifyLv1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Label_intensifyLv1").GetComponent<UILabel> ();
        m_Label_needLV1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Label_needLV1").GetComponent<UILabel> ();
        m_Sprite_EquipState1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Sprite_EquipState1").GetComponent<UISprite> ();
        // The path here has three segments below m_UI_pos, because the label is nested inside
        // m_Sprite_EquipState1.
        m_Label_EquipState1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Sprite_EquipState1/m_Label_EquipState1").GetComponent<UILabel> ();
        m_Sprite_equipType1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Sprite_equipType1").GetComponent<UISprite> ();
        m_Sprite_AddValueBG1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Sprite_AddValueBG1").GetComponent<UISprite> ();
        // The slider is fetched as UISlider. If the object under this name carries a different
        // widget, the field ends up null.
        m_ProgressBar_AddValueExp1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_ProgressBar_AddValueExp1").GetComponent<UISlider> ();
        m_Sprite_AddValueLvPic1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Sprite_AddValueLvPic1").GetComponent<UISprite> ();
        // This button lives inside the slot button m_Button1, so its path ends two levels below
        // m_UI_pos.
        m_Button_AddValue1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_Button_AddValue1").gameObject;
        m_IconEquip1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_IconEquip1").GetComponent<UISprite> ();
        m_IconFrame1 = gameObject.transform.FindChild ("m_UI_pos/m_Button1/m_IconFrame1").GetComponent<UISprite> ();
        // Slot 2 block, the same thirteen lookups as slot 1 under m_UI_pos/m_Button2.
        m_Button2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2").gameObject;
        m_IconNotHave2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_IconNotHave2").GetComponent<UISprite> ();
        m_Label_intensifyLv2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Label_intensifyLv2").GetComponent<UILabel> ();
        m_Label_needLV2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Label_needLV2").GetComponent<UILabel> ();
        m_Sprite_EquipState2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Sprite_EquipState2").GetComponent<UISprite> ();
        m_Label_EquipState2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Sprite_EquipState2/m_Label_EquipState2").GetComponent<UILabel> ();
        m_Sprite_equipType2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Sprite_equipType2").GetComponent<UISprite> ();
        m_Sprite_AddValueBG2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Sprite_AddValueBG2").GetComponent<UISprite> ();
        m_ProgressBar_AddValueExp2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_ProgressBar_AddValueExp2").GetComponent<UISlider> ();
        m_Sprite_AddValueLvPic2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Sprite_AddValueLvPic2").GetComponent<UISprite> ();
        m_Button_AddValue2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_Button_AddValue2").gameObject;
        m_IconEquip2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_IconEquip2").GetComponent<UISprite> ();
        m_IconFrame2 = gameObject.transform.FindChild ("m_UI_pos/m_Button2/m_IconFrame2").GetComponent<UISprite> ();
        // Slot 3 block under m_UI_pos/m_Button3.
        m_Button3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3").gameObject;
        m_IconNotHave3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_IconNotHave3").GetComponent<UISprite> ();
        m_Label_intensifyLv3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Label_intensifyLv3").GetComponent<UILabel> ();
        m_Label_needLV3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Label_needLV3").GetComponent<UILabel> ();
        m_Sprite_EquipState3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Sprite_EquipState3").GetComponent<UISprite> ();
        m_Label_EquipState3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Sprite_EquipState3/m_Label_EquipState3").GetComponent<UILabel> ();
        m_Sprite_equipType3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Sprite_equipType3").GetComponent<UISprite> ();
        m_Sprite_AddValueBG3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Sprite_AddValueBG3").GetComponent<UISprite> ();
        m_ProgressBar_AddValueExp3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_ProgressBar_AddValueExp3").GetComponent<UISlider> ();
        m_Sprite_AddValueLvPic3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Sprite_AddValueLvPic3").GetComponent<UISprite> ();
        m_Button_AddValue3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_Button_AddValue3").gameObject;
        m_IconEquip3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_IconEquip3").GetComponent<UISprite> ();
        m_IconFrame3 = gameObject.transform.FindChild ("m_UI_pos/m_Button3/m_IconFrame3").GetComponent<UISprite> ();
        // Slot 4 block under m_UI_pos/m_Button4.
        m_Button4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4").gameObject;
        m_IconNotHave4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_IconNotHave4").GetComponent<UISprite> ();
        m_Label_intensifyLv4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Label_intensifyLv4").GetComponent<UILabel> ();
        m_Label_needLV4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Label_needLV4").GetComponent<UILabel> ();
        m_Sprite_EquipState4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Sprite_EquipState4").GetComponent<UISprite> ();
        m_Label_EquipState4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Sprite_EquipState4/m_Label_EquipState4").GetComponent<UILabel> ();
        m_Sprite_equipType4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Sprite_equipType4").GetComponent<UISprite> ();
        m_Sprite_AddValueBG4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Sprite_AddValueBG4").GetComponent<UISprite> ();
        m_ProgressBar_AddValueExp4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_ProgressBar_AddValueExp4").GetComponent<UISlider> ();
        m_Sprite_AddValueLvPic4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Sprite_AddValueLvPic4").GetComponent<UISprite> ();
        m_Button_AddValue4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_Button_AddValue4").gameObject;
        m_IconEquip4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_IconEquip4").GetComponent<UISprite> ();
        m_IconFrame4 = gameObject.transform.FindChild ("m_UI_pos/m_Button4/m_IconFrame4").GetComponent<UISprite> ();
        // Slot 5 block under m_UI_pos/m_Button5, the last of the repeated slots.
        m_Button5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5").gameObject;
        m_IconNotHave5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_IconNotHave5").GetComponent<UISprite> ();
        m_Label_intensifyLv5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Label_intensifyLv5").GetComponent<UILabel> ();
        m_Label_needLV5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Label_needLV5").GetComponent<UILabel> ();
        m_Sprite_EquipState5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Sprite_EquipState5").GetComponent<UISprite> ();
        m_Label_EquipState5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Sprite_EquipState5/m_Label_EquipState5").GetComponent<UILabel> ();
        m_Sprite_equipType5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Sprite_equipType5").GetComponent<UISprite> ();
        m_Sprite_AddValueBG5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Sprite_AddValueBG5").GetComponent<UISprite> ();
        m_ProgressBar_AddValueExp5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_ProgressBar_AddValueExp5").GetComponent<UISlider> ();
        m_Sprite_AddValueLvPic5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Sprite_AddValueLvPic5").GetComponent<UISprite> ();
        m_Button_AddValue5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_Button_AddValue5").gameObject;
        m_IconEquip5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_IconEquip5").GetComponent<UISprite> ();
        // The frame is the final lookup inside slot 5. A missing child anywhere before this line
        // throws, so m_GameObject_AttValue below is not reached and keeps its earlier value.
        m_IconFrame5 = gameObject.transform.FindChild ("m_UI_pos/m_Button5/m_IconFrame5").GetComponent<UISprite> ();
        // This is the only lookup after the slots. It is a direct child of m_UI_pos and is stored
        // as a bare GameObject.
        m_GameObject_AttValue = gameObject.transform.FindChild ("m_UI_pos/m_GameObject_AttValue").gameObject;
    }
};
