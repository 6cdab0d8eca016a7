/*
 * Binds a task reward view to its objects in InitView by walking fixed child paths from this
 * transform. It caches a reward label, a get button with its background and text, descriptions, a
 * daily panel with titles and status sprites, an icon with its quality sprite, and a fill-get
 * group with its own button and label. The fields are null until the call runs, and the method
 * skips all work when there is no game object. Each path is a contract with the object tree, and a
 * renamed node breaks the matching line.
 */
using UnityEngine;

public class UI_TaskAddPowerUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UILabel m_Label_Reward;
    public UnityEngine.GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public UILabel m_Label_Describe1;
    public UILabel m_Label_Describe2;
    public UISprite m_Sprite_BgDaily;
    public UILabel m_Label_DailyTitle1;
    public UILabel m_Label_DailyTitle2;
    public UISprite m_Sprite_BgDailyTitle;
    public UISprite m_Sprite_BgDailyOK;
    public UILabel m_Label_DailyTitle3;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_Iconquality;
    public UnityEngine.GameObject m_GameObject_FillGet;
    public UnityEngine.GameObject m_ButtonFillGet;
    public UILabel m_Label_FillGetNeedDimon;
    public UILabel m_Label_GetPowerNotInTime;
    public UILabel m_Label_Describe3;

    public UI_TaskAddPowerUI()
    {

    }

    public override void InitView()
    {
        // Leaving early here means no field is assigned on this call.
        if (this.gameObject == null)
            return;
        this.m_uipos = this.transform.FindChild("m_uipos").gameObject;
        // Label_taskinfobg is a path step only; the reward label beneath it is what gets cached.
        this.m_Label_Reward = this.transform.FindChild("m_uipos/Label_taskinfobg/m_Label_Reward").GetComponent<UILabel>();
        this.m_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
        // The button's sprite and label sit under the button node. Both are fetched by full path
        // rather than from the m_ButtonGet just stored.
        this.m_Background_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
        this.m_Label_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
        this.m_Label_Describe1 = this.transform.FindChild("m_uipos/m_Label_Describe1").GetComponent<UILabel>();
        this.m_Label_Describe2 = this.transform.FindChild("m_uipos/m_Label_Describe2").GetComponent<UILabel>();
        this.m_Sprite_BgDaily = this.transform.FindChild("m_uipos/m_Sprite_BgDaily").GetComponent<UISprite>();
        // Three labels and two sprites sit inside the daily background sprite's node, so that node
        // must keep its name for all five lookups to work.
        this.m_Label_DailyTitle1 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle1").GetComponent<UILabel>();
        this.m_Label_DailyTitle2 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle2").GetComponent<UILabel>();
        this.m_Sprite_BgDailyTitle = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyTitle").GetComponent<UISprite>();
        this.m_Sprite_BgDailyOK = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyOK").GetComponent<UISprite>();
        this.m_Label_DailyTitle3 = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle3").GetComponent<UILabel>();
        this.m_Sprite_Icon = this.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
        this.m_Sprite_Iconquality = this.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
        // The group and the button inside it are both cached, so other code can use either the
        // whole group or just the button.
        this.m_GameObject_FillGet = this.transform.FindChild("m_uipos/m_GameObject_FillGet").gameObject;
        this.m_ButtonFillGet = this.transform.FindChild("m_uipos/m_GameObject_FillGet/m_ButtonFillGet").gameObject;
        // A node without a UILabel leaves this field null instead of throwing, unlike a missing
        // node, where FindChild yields null.
        this.m_Label_FillGetNeedDimon = this.transform.FindChild("m_uipos/m_GameObject_FillGet/m_Label_FillGetNeedDimon").GetComponent<UILabel>();
        this.m_Label_GetPowerNotInTime = this.transform.FindChild("m_uipos/m_Label_GetPowerNotInTime").GetComponent<UILabel>();
        this.m_Label_Describe3 = this.transform.FindChild("m_uipos/m_Label_Describe3").GetComponent<UILabel>();
    }
}
