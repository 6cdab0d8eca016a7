/*
 * Binds the role frame's prefab children to public fields so other code can reach its widgets by
 * name. InitView, overriding the UIScriptInfo hook, resolves each child by a slash-separated path
 * relative to this object's transform and stores either the GameObject or its UISprite or UILabel
 * component. Every path starts under m_uipos, and the four left-side buttons repeat one
 * sub-layout, so a renamed or moved node in the prefab has to be mirrored in these strings.
 */
using UnityEngine;

public class UI_RoleFrameUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_TopBG;
    public UISprite m_Sprite_TopBG;
    public GameObject m_CloseButton;
    /// <summary>
    /// Parent of ButtonPos, which holds the four buttons; ButtonPos itself has no field and is only
    /// a step in the paths below.
    /// </summary>
    public GameObject m_Anchor_Left;
    /// <summary>
    /// Suit, Charm, Lord and Tresure share one layout: a label at XButtonMove/XLabelPos, a SelBG
    /// object directly under the button, and a mark sprite under XButtonNotSelBG.
    /// </summary>
    public GameObject m_SuitButton;
    public UILabel m_Label_SuitButton;
    public GameObject m_SuitButtonSelBG;
    public UISprite m_Sprite_SuitMark;
    public GameObject m_CharmButton;
    public UILabel m_Label_CharmButton;
    public GameObject m_CharmButtonSelBG;
    public UISprite m_Sprite_CharmMark;
    public GameObject m_LordButton;
    public UILabel m_Label_LordButton;
    public GameObject m_LordButtonSelBG;
    public UISprite m_Sprite_LordMark;
    public GameObject m_TresureButton;
    public UILabel m_Label_TresureButton;
    public GameObject m_TresureButtonSelBG;
    public UISprite m_Sprite_TresureMark;
    public GameObject m_Button_Back2HeroInfo;
    public UISprite m_Background_B2HI;
    public UISprite m_Sprite_bg;
    public override void InitView()
    {
        // With no GameObject there is no hierarchy to search, so every field keeps whatever value
        // it already had.
        if (this.gameObject == null)
        {
            return;
        }
        // FindChild returns null for a path that does not exist, and the .gameObject or
        // GetComponent call after it then throws NullReferenceException, leaving every later field
        // unassigned.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopBG = gameObject.transform.FindChild("m_uipos/m_TopBG").gameObject;
        m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_TopBG").GetComponent<UISprite>();
        m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopBG/m_CloseButton").gameObject;
        m_Anchor_Left = gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;
        m_SuitButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton").gameObject;
        m_Label_SuitButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton/SuitButtonMove/SuitLabelPos/m_Label_SuitButton").GetComponent<UILabel>();
        m_SuitButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton/m_SuitButtonSelBG").gameObject;
        // The mark sprite sits under the not-selected background node, which has no field of its
        // own; only this child is kept.
        m_Sprite_SuitMark = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton/SuitButtonNotSelBG/m_Sprite_SuitMark").GetComponent<UISprite>();
        m_CharmButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_CharmButton").gameObject;
        m_Label_CharmButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_CharmButton/CharmButtonMove/CharmLabelPos/m_Label_CharmButton").GetComponent<UILabel>();
        m_CharmButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_CharmButton/m_CharmButtonSelBG").gameObject;
        m_Sprite_CharmMark = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_CharmButton/CharmButtonNotSelBG/m_Sprite_CharmMark").GetComponent<UISprite>();
        m_LordButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton").gameObject;
        m_Label_LordButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton/LordButtonMove/LordLabelPos/m_Label_LordButton").GetComponent<UILabel>();
        m_LordButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton/m_LordButtonSelBG").gameObject;
        m_Sprite_LordMark = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton/LordButtonNotSelBG/m_Sprite_LordMark").GetComponent<UISprite>();
        m_TresureButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton").gameObject;
        m_Label_TresureButton = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton/TresureButtonMove/TresureLabelPos/m_Label_TresureButton").GetComponent<UILabel>();
        m_TresureButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton/m_TresureButtonSelBG").gameObject;
        m_Sprite_TresureMark = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton/TresureButtonNotSelBG/m_Sprite_TresureMark").GetComponent<UISprite>();
        // The back button and its background sprite hang directly under m_uipos, outside the left
        // anchor.
        m_Button_Back2HeroInfo = gameObject.transform.FindChild("m_uipos/m_Button_Back2HeroInfo").gameObject;
        m_Background_B2HI = gameObject.transform.FindChild("m_uipos/m_Button_Back2HeroInfo/m_Background_B2HI").GetComponent<UISprite>();
        // GetComponent returns null if the node exists but carries no UISprite, so a missing
        // component shows up only when the field is used.
        m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
    }
}
