/*
 * Caches references to the nodes of one panel prefab so other code can drive them without
 * searching the hierarchy again. InitView overrides the UIScriptInfo hook and fills each public
 * field from a slash-separated path under this.gameObject. It stores either the GameObject itself
 * or its UISprite or UILabel component. The fields hold nothing until InitView has run, and a null
 * root leaves every one of them unassigned. Each path spells out the prefab's nesting, so moving
 * or renaming a node in the prefab means editing the matching string here.
 */
using UnityEngine;

public class UI_HardChallengeWinUI : UIScriptInfo
{
    /// <summary>
    /// Container that holds every other node of this panel; all later paths begin with its name.
    /// </summary>
    public GameObject m_uipos;
    public GameObject m_Button_BattleData;
    public GameObject m_ButtoneNext;
    public GameObject m_BattleWinBG;
    public UISprite m_Sprite_WinlightBG;
    public UILabel m_Label_VictoryTitle1;
    public GameObject m_BattleLoseBG;
    public UISprite m_Sprite_lightBG;
    /// <summary>
    /// Three condition rows share one layout. Each row has a label, a mark sprite under it that
    /// holds the ConGou sprite and the ConMark label, and a ConUnFinishMark sprite beside the mark.
    /// The suffixes 1 to 3 map to the rows in order.
    /// </summary>
    public GameObject m_ChallengeCon;
    public UILabel m_Label_ChallengeCon1;
    public UISprite m_Sprite_ConMark1;
    public UISprite m_Sprite_ConGou1;
    public UILabel m_Label_ConMark1;
    public UISprite m_Sprite_ConUnFinishMark1;
    public UILabel m_Label_ChallengeCon2;
    public UISprite m_Sprite_ConMark2;
    public UISprite m_Sprite_ConGou2;
    public UILabel m_Label_ConMark2;
    public UISprite m_Sprite_ConUnFinishMark2;
    public UILabel m_Label_ChallengeCon3;
    public UISprite m_Sprite_ConMark3;
    public UISprite m_Sprite_ConGou3;
    public UILabel m_Label_ConMark3;
    public UISprite m_Sprite_ConUnFinishMark3;
    public GameObject m_Eff_VictoryWing;
    public GameObject m_ItemGroup;
    public GameObject m_RewardGot;
    public UISprite m_Sprite_RewardGot;
    public UISprite m_Sprite_RewardBlack;
    public GameObject m_HeroPos;
    public GameObject m_Button_GoBackCityMain;

    /// <summary>
    /// Every lookup starts again from the root transform rather than from a field cached earlier.
    /// If a path does not resolve, FindChild returns null and the chained .gameObject or
    /// GetComponent throws, so the assignments after it never run. If the node exists but lacks the
    /// component, GetComponent yields null and the field is set without an error.
    /// </summary>
    public override void InitView()
    {
        // Returning here skips all assignments, so callers must not assume the fields are set
        // after InitView.
        if (this.gameObject == null) return;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Button_BattleData = this.gameObject.transform.FindChild("m_uipos/m_Button_BattleData").gameObject;
        this.m_ButtoneNext = this.gameObject.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
        // The win and lose backgrounds are separate subtrees, each with its own light sprite, and
        // this method caches both.
        this.m_BattleWinBG = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG").gameObject;
        this.m_Sprite_WinlightBG = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Sprite_WinlightBG").GetComponent<UISprite>();
        this.m_Label_VictoryTitle1 = this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
        this.m_BattleLoseBG = this.gameObject.transform.FindChild("m_uipos/m_BattleLoseBG").gameObject;
        this.m_Sprite_lightBG = this.gameObject.transform.FindChild("m_uipos/m_BattleLoseBG/m_Sprite_lightBG").GetComponent<UISprite>();
        this.m_ChallengeCon = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon").gameObject;
        this.m_Label_ChallengeCon1 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1").GetComponent<UILabel>();
        this.m_Sprite_ConMark1 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1").GetComponent<UISprite>();
        // This path goes through m_Sprite_ConMark1, so ConGou1 and ConMark1 sit one level deeper
        // than ConUnFinishMark1, which hangs directly off the row label.
        this.m_Sprite_ConGou1 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1/m_Sprite_ConGou1").GetComponent<UISprite>();
        this.m_Label_ConMark1 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1/m_Label_ConMark1").GetComponent<UILabel>();
        this.m_Sprite_ConUnFinishMark1 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConUnFinishMark1").GetComponent<UISprite>();
        this.m_Label_ChallengeCon2 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2").GetComponent<UILabel>();
        this.m_Sprite_ConMark2 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2").GetComponent<UISprite>();
        this.m_Sprite_ConGou2 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2/m_Sprite_ConGou2").GetComponent<UISprite>();
        this.m_Label_ConMark2 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2/m_Label_ConMark2").GetComponent<UILabel>();
        this.m_Sprite_ConUnFinishMark2 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConUnFinishMark2").GetComponent<UISprite>();
        this.m_Label_ChallengeCon3 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3").GetComponent<UILabel>();
        this.m_Sprite_ConMark3 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3").GetComponent<UISprite>();
        this.m_Sprite_ConGou3 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3/m_Sprite_ConGou3").GetComponent<UISprite>();
        this.m_Label_ConMark3 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3/m_Label_ConMark3").GetComponent<UILabel>();
        this.m_Sprite_ConUnFinishMark3 = this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConUnFinishMark3").GetComponent<UISprite>();
        this.m_Eff_VictoryWing = this.gameObject.transform.FindChild("m_uipos/m_Eff_VictoryWing").gameObject;
        this.m_ItemGroup = this.gameObject.transform.FindChild("m_uipos/m_ItemGroup").gameObject;
        // m_RewardGot is kept as a GameObject and is also the parent of the two sprites cached
        // next. Those sprites are still found by their full paths from the root.
        this.m_RewardGot = this.gameObject.transform.FindChild("m_uipos/m_RewardGot").gameObject;
        this.m_Sprite_RewardGot = this.gameObject.transform.FindChild("m_uipos/m_RewardGot/m_Sprite_RewardGot").GetComponent<UISprite>();
        this.m_Sprite_RewardBlack = this.gameObject.transform.FindChild("m_uipos/m_RewardGot/m_Sprite_RewardBlack").GetComponent<UISprite>();
        this.m_HeroPos = this.gameObject.transform.FindChild("m_uipos/m_HeroPos").gameObject;
        // This is the last assignment, so it is set only when every earlier path resolved.
        this.m_Button_GoBackCityMain = this.gameObject.transform.FindChild("m_uipos/m_Button_GoBackCityMain").gameObject;
    }
}
