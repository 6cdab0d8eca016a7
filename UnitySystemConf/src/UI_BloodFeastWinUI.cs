/*
 * Caches the nodes of a victory screen that has a reward box, so callers can fill and toggle them
 * directly. InitView walks child paths from this object's transform in declaration order. Every
 * path runs through m_uipos, so deactivating that node hides every other cached node.
 */
using UnityEngine;

public class UI_BloodFeastWinUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_ButtoneNext;
    public GameObject m_Button_BattleData;
    public GameObject m_BattleWinBG;
    public UISprite m_Sprite_WinlightBG;
    public UILabel m_Label_VictoryTitle1;
    public UILabel m_Label_VictoryNomanland;
    public GameObject m_RewardBox;
    public UISprite m_Sprite_RewardBoxBG;
    public GameObject m_Eff_VictoryWing;
    public GameObject m_ItemGroup;
    public GameObject m_Button_GoBackCityMain;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_ButtoneNext = gameObject.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
        // This button is nested under m_ButtoneNext, so that button's active state also governs
        // this one.
        m_Button_BattleData = gameObject.transform.FindChild("m_uipos/m_ButtoneNext/m_Button_BattleData").gameObject;
        m_BattleWinBG = gameObject.transform.FindChild("m_uipos/m_BattleWinBG").gameObject;
        // Each path is searched again from the root rather than from m_BattleWinBG, so moving that
        // node means editing the three paths below as well.
        m_Sprite_WinlightBG = gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Sprite_WinlightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
        m_Label_VictoryNomanland = gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Label_VictoryNomanland").GetComponent<UILabel>();
        m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Sprite_RewardBoxBG = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Sprite_RewardBoxBG").GetComponent<UISprite>();
        m_Eff_VictoryWing = gameObject.transform.FindChild("m_uipos/m_Eff_VictoryWing").gameObject;
        m_ItemGroup = gameObject.transform.FindChild("m_uipos/m_ItemGroup").gameObject;
        // Unlike in the BlackHunt win screen, this button lives under m_uipos rather than at the
        // root.
        m_Button_GoBackCityMain = gameObject.transform.FindChild("m_uipos/m_Button_GoBackCityMain").gameObject;
    }
}
