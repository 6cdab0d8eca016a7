/*
 * Collects a task entry view's parts in InitView using fixed paths below this transform. It caches
 * two buttons, one for get and one for go, with their labels, a reward group, a description, a
 * daily background with title and status sprites, a story background with its title, and an icon
 * with a quality sprite. Nothing is assigned when there is no game object, and every field is null
 * until the call succeeds.
 */
using UnityEngine;

public class UI_TaskInfoUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public UnityEngine.GameObject m_ButtonGo;
    public UILabel m_Label_value;
    public UnityEngine.GameObject m_Reward;
    public UILabel m_Label_Reward;
    public UILabel m_Label_Describe;
    public UISprite m_Sprite_BgDaily;
    public UILabel m_Label_DailyTitle;
    public UISprite m_Sprite_BgDailyTitle;
    public UISprite m_Sprite_BgDailyOK;
    public UISprite m_Sprite_BgStory;
    public UILabel m_Label_StoryTitle;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_Iconquality;

    public UI_TaskInfoUI()
    {

    }

    public override void InitView()
    {
        // Returning early leaves all the fields as they were.
        if (this.gameObject == null)
            return;
        this.m_uipos = this.transform.FindChild("m_uipos").gameObject;
        this.m_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
        this.m_Background_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
        this.m_Label_ButtonGet = this.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
        // Each line searches from this transform on its own, so a missing node breaks only its own
        // line. The .gameObject access then throws.
        this.m_ButtonGo = this.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
        // The value label is nested under the go button, not placed directly under m_uipos.
        this.m_Label_value = this.transform.FindChild("m_uipos/m_ButtonGo/m_Label_value").GetComponent<UILabel>();
        // The reward container and the label inside it are both cached.
        this.m_Reward = this.transform.FindChild("m_uipos/m_Reward").gameObject;
        this.m_Label_Reward = this.transform.FindChild("m_uipos/m_Reward/m_Label_Reward").GetComponent<UILabel>();
        this.m_Label_Describe = this.transform.FindChild("m_uipos/m_Label_Describe").GetComponent<UILabel>();
        // The daily and story backgrounds are separate nodes, and each has its own child labels.
        this.m_Sprite_BgDaily = this.transform.FindChild("m_uipos/m_Sprite_BgDaily").GetComponent<UISprite>();
        this.m_Label_DailyTitle = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Label_DailyTitle").GetComponent<UILabel>();
        this.m_Sprite_BgDailyTitle = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyTitle").GetComponent<UISprite>();
        this.m_Sprite_BgDailyOK = this.transform.FindChild("m_uipos/m_Sprite_BgDaily/m_Sprite_BgDailyOK").GetComponent<UISprite>();
        // If the node has no UISprite, GetComponent returns null instead of throwing.
        this.m_Sprite_BgStory = this.transform.FindChild("m_uipos/m_Sprite_BgStory").GetComponent<UISprite>();
        this.m_Label_StoryTitle = this.transform.FindChild("m_uipos/m_Sprite_BgStory/m_Label_StoryTitle").GetComponent<UILabel>();
        this.m_Sprite_Icon = this.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
        this.m_Sprite_Iconquality = this.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
    }
}
