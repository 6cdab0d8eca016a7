/*
 * Caches references into a victory screen's hierarchy so that callers can reach its labels,
 * sprites, slider and buttons without searching. InitView resolves each field in declaration order
 * by a slash-separated path relative to this object's transform. The paths use three top-level
 * branches: m_uipos holds most of the content, m_WinHeadBG holds the header, and
 * m_Button_GoBackCityMain stands alone at the root.
 */
using UnityEngine;

public class UI_BlackHuntWinUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_TotalDamage;
    public UISprite m_Sprite_bg2;
    public UILabel m_Label_Destory;
    public UILabel m_DestoryNum;
    public UISprite m_Sprite_BG;
    public GameObject m_ButtoneNext;
    public GameObject m_Button_BattleData;
    public GameObject m_ItemGroup;
    public UISlider m_DestoryLine;
    public UILabel m_Label_DestoryPercent;
    public GameObject m_Evaluation;
    public UISprite m_Sprite_Evaluation;
    public GameObject m_Eff_VictoryWing;
    public GameObject m_HeroPos;
    public GameObject m_WinHeadBG;
    public UISprite m_Sprite_lightBG;
    public UILabel m_Label_VictoryTitle1;
    public GameObject m_Eff_3StarFlash;
    public GameObject m_Button_GoBackCityMain;

    public override void InitView()
    {
        // Without a GameObject there is no hierarchy to search, so every field keeps whatever
        // value it held before.
        if (gameObject == null)
        {
            return;
        }
        // FindChild returns null for a missing path, and reading .gameObject from that null
        // throws. One renamed node therefore stops the rest of this method and leaves the
        // following fields untouched.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_TotalDamage = gameObject.transform.FindChild("m_uipos/m_TotalDamage").gameObject;
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_TotalDamage/m_Sprite_bg2").GetComponent<UISprite>();
        m_Label_Destory = gameObject.transform.FindChild("m_uipos/m_TotalDamage/m_Label_Destory").GetComponent<UILabel>();
        m_DestoryNum = gameObject.transform.FindChild("m_uipos/m_TotalDamage/m_DestoryNum").GetComponent<UILabel>();
        m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
        m_ButtoneNext = gameObject.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
        // m_Button_BattleData sits inside m_ButtoneNext, so deactivating m_ButtoneNext also hides
        // it.
        m_Button_BattleData = gameObject.transform.FindChild("m_uipos/m_ButtoneNext/m_Button_BattleData").gameObject;
        m_ItemGroup = gameObject.transform.FindChild("m_uipos/m_ItemGroup").gameObject;
        m_DestoryLine = gameObject.transform.FindChild("m_uipos/m_DestoryLine").GetComponent<UISlider>();
        m_Label_DestoryPercent = gameObject.transform.FindChild("m_uipos/m_DestoryLine/m_Label_DestoryPercent").GetComponent<UILabel>();
        m_Evaluation = gameObject.transform.FindChild("m_uipos/m_Evaluation").gameObject;
        m_Sprite_Evaluation = gameObject.transform.FindChild("m_uipos/m_Evaluation/m_Sprite_Evaluation").GetComponent<UISprite>();
        m_Eff_VictoryWing = gameObject.transform.FindChild("m_uipos/m_Eff_VictoryWing").gameObject;
        m_HeroPos = gameObject.transform.FindChild("m_uipos/m_HeroPos").gameObject;
        // From here on the paths start at the root rather than under m_uipos, so these nodes stay
        // visible when m_uipos is deactivated.
        m_WinHeadBG = gameObject.transform.FindChild("m_WinHeadBG").gameObject;
        m_Sprite_lightBG = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();
        m_Eff_3StarFlash = gameObject.transform.FindChild("m_WinHeadBG/m_Eff_3StarFlash").gameObject;
        m_Button_GoBackCityMain = gameObject.transform.FindChild("m_Button_GoBackCityMain").gameObject;
    }
}
