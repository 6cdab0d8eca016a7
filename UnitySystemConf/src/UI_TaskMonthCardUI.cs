/*
 * Maps a month card task view onto its objects by fixed paths under this transform. InitView
 * caches the get and go buttons, a time label, a daily background with its nested title and
 * description labels, status sprites, an icon with a quality sprite, and a reward label. The
 * fields stay null until InitView runs, and the method does nothing when there is no game object.
 */
using UnityEngine;

public class UI_TaskMonthCardUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public UnityEngine.GameObject m_ButtonGo;
    public UILabel m_Label_TimeLeft;
    public UISprite m_Sprite_BgDaily;
    public UILabel m_Label_DailyTitle25;
    public UILabel m_Label_Describe1;
    public UILabel m_Label_DailyTitle50;
    public UILabel m_Label_Describe2;
    public UISprite m_Sprite_BgDailyTitle;
    public UISprite m_Sprite_BgDailyOK;
    public UILabel m_Label_tormmollq;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_Iconquality;
    public UILabel m_Label_Reward;

    public UI_TaskMonthCardUI()
    {

    }

    public override void InitView()
    {
        if (this.gameObject == null)
            return;
        // Each FindChild call starts at this transform, so the assignments are independent and can
        // run in any order.
        this.m_uipos = this.transform.FindChild("m_uipos").gameObject;
        this.m_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
        this.m_Background_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
        this.m_Label_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
        this.m_ButtonGo = this.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
        this.m_Label_TimeLeft = this.transform.FindChild("m_uipos/m_Label_TimeLeft").GetComponent<UILabel>();
        this.m_Sprite_BgDaily = this.transform.FindChild("m_uipos/m_Sprite_BgDaily").GetComponent<UISprite>();
        // m_Label_DailyTitle25 is both a cached label and a step in the next path, so renaming it
        // breaks two lookups.
        this.m_Label_DailyTitle25 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle25").GetComponent<UILabel>();
        this.m_Label_Describe1 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle25/m_Label_Describe1").GetComponent<UILabel>();
        // Like the label before it, m_Label_DailyTitle50 holds a nested description label.
        this.m_Label_DailyTitle50 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle50").GetComponent<UILabel>();
        this.m_Label_Describe2 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle50/m_Label_Describe2").GetComponent<UILabel>();
        this.m_Sprite_BgDailyTitle = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyTitle").GetComponent<UISprite>();
        this.m_Sprite_BgDailyOK = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyOK").GetComponent<UISprite>();
        // The name m_Label_tormmollq is used as it stands; it is simply a label under the daily
        // background.
        this.m_Label_tormmollq = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_tormmollq").GetComponent<UILabel>();
        this.m_Sprite_Icon = this.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
        this.m_Sprite_Iconquality = this.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
        // This label is reached through Label_taskinfobg, a step that has no field of its own.
        this.m_Label_Reward = this.transform.FindChild("m_uipos/Label_taskinfobg/m_Label_Reward").GetComponent<UILabel>();
    }
}
