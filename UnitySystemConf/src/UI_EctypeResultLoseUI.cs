/*
 * Binds the widgets of a second panel to public fields through InitView, using fixed paths that
 * start directly at the panel's root with no wrapper node. Fields stay null until InitView runs,
 * and a missing path throws and leaves every later field unassigned.
 */
using UnityEngine;

public class UI_EctypeResultLoseUI : UIScriptInfo
{
    /// <summary>
    /// Parent of m_Button_BattleData, so hiding this button in Unity hides that one too.
    /// </summary>
    public GameObject m_ButtoneNext;
    public GameObject m_Button_BattleData;
    public GameObject m_ButtoneReset;
    public GameObject m_BG;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_lightBG;
    public UILabel m_Label_Tips;
    public GameObject m_Button_Tip1;
    public GameObject m_Button_Tip2;
    public GameObject m_Button_Tip3;
    public GameObject m_Button_Tip4;
    public UILabel m_Label_WinCondition;
    public UILabel m_Label_cause0;
    public UILabel m_Label_cause1;
    public UILabel m_Label_cause2;
    public GameObject m_Button_GoBackCityMain;
    public GameObject m_GameObject_UnionPvPLost;
    public GameObject m_ButtoneOK;
    public UILabel m_Label_UnionPvPLostGetNum;
    public UISprite m_Sprite_BG;
    public GameObject m_UnionFinalPvPLose;

    /// <summary>
    /// Same pattern as above: each path is resolved from the root, and GetComponent yields null
    /// when the node lacks the component.
    /// </summary>
    public override void InitView()
    {
        if (gameObject == null)
            return;

        m_ButtoneNext = gameObject.transform.FindChild("m_ButtoneNext").gameObject;
        m_Button_BattleData = gameObject.transform.FindChild("m_ButtoneNext/m_Button_BattleData").gameObject;
        m_ButtoneReset = gameObject.transform.FindChild("m_ButtoneReset").gameObject;
        m_BG = gameObject.transform.FindChild("m_BG").gameObject;
        m_Sprite_bg = gameObject.transform.FindChild("m_BG/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_BG/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_lightBG = gameObject.transform.FindChild("m_BG/m_Sprite_lightBG").GetComponent<UISprite>();
        // TipButtonPos and GameObject_losetip are path segments only; the four tip buttons are
        // siblings under GameObject_losetip.
        m_Label_Tips = gameObject.transform.FindChild("TipButtonPos/m_Label_Tips").GetComponent<UILabel>();
        m_Button_Tip1 = gameObject.transform.FindChild("TipButtonPos/GameObject_losetip/m_Button_Tip1").gameObject;
        m_Button_Tip2 = gameObject.transform.FindChild("TipButtonPos/GameObject_losetip/m_Button_Tip2").gameObject;
        m_Button_Tip3 = gameObject.transform.FindChild("TipButtonPos/GameObject_losetip/m_Button_Tip3").gameObject;
        m_Button_Tip4 = gameObject.transform.FindChild("TipButtonPos/GameObject_losetip/m_Button_Tip4").gameObject;
        m_Label_WinCondition = gameObject.transform.FindChild("m_Label_WinCondition").GetComponent<UILabel>();
        m_Label_cause0 = gameObject.transform.FindChild("m_Label_cause0").GetComponent<UILabel>();
        m_Label_cause1 = gameObject.transform.FindChild("m_Label_cause1").GetComponent<UILabel>();
        m_Label_cause2 = gameObject.transform.FindChild("m_Label_cause2").GetComponent<UILabel>();
        m_Button_GoBackCityMain = gameObject.transform.FindChild("m_Button_GoBackCityMain").gameObject;
        m_GameObject_UnionPvPLost = gameObject.transform.FindChild("m_GameObject_UnionPvPLost").gameObject;
        // The OK button and the count label are both children of m_GameObject_UnionPvPLost and are
        // found through it.
        m_ButtoneOK = gameObject.transform.FindChild("m_GameObject_UnionPvPLost/m_ButtoneOK").gameObject;
        m_Label_UnionPvPLostGetNum = gameObject.transform.FindChild("m_GameObject_UnionPvPLost/m_Label_UnionPvPLostGetNum").GetComponent<UILabel>();
        // A different node from m_Sprite_bg above, which sits under m_BG; this one is a direct
        // child of the root.
        m_Sprite_BG = gameObject.transform.FindChild("m_Sprite_BG").GetComponent<UISprite>();
        m_UnionFinalPvPLose = gameObject.transform.FindChild("m_UnionFinalPvPLose").gameObject;
    }
}
