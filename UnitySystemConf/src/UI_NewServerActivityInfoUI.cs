/*
 * Binds one new-server activity entry: a background, a reward area with an item anchor, and a
 * group of claim controls. The controls are a get button, condition labels and a sprite, a hero
 * count label, and no-get, charge and go-play buttons. Every path runs through m_uipos, and after
 * the background also through m_GameObject_Reward. Eight nodes are kept as GameObjects: m_uipos,
 * the reward area, the item anchor, the group and the four buttons. The rest are UILabel or
 * UISprite components.
 */
using UnityEngine;

public class UI_NewServerActivityInfoUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UISprite m_Sprite_Bg;
    public UnityEngine.GameObject m_GameObject_Reward;
    public UnityEngine.GameObject m_RewardItemPos;
    public UnityEngine.GameObject m_GetItemGroup;
    public UISprite m_Sprite_Complete;
    public UnityEngine.GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public UILabel m_Label_RewardCondition;
    public UILabel m_Label_ConditionNum;
    public UnityEngine.GameObject m_Button_noget;
    public UILabel m_Label_HeroNum;
    public UnityEngine.GameObject m_Button_charge;
    public UnityEngine.GameObject m_Button_goplay;
    public UILabel m_Label_RewardLb;
    public UISprite m_Sprite_ConditionNum;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
        this.m_GameObject_Reward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward").gameObject;
        this.m_RewardItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_RewardItemPos").gameObject;
        // The claim controls, the complete sprite and the condition labels all sit inside
        // m_GetItemGroup. Deactivating that group hides them together while the sibling
        // m_RewardItemPos stays visible.
        this.m_GetItemGroup = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup").gameObject;
        this.m_Sprite_Complete = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Sprite_Complete").GetComponent<UISprite>();
        this.m_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet").gameObject;
        // The get button's background and label are bound as children of m_ButtonGet, while the
        // other three buttons have no child widgets bound here.
        this.m_Background_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
        this.m_Label_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
        this.m_Label_RewardCondition = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_RewardCondition").GetComponent<UILabel>();
        this.m_Label_ConditionNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_ConditionNum").GetComponent<UILabel>();
        this.m_Button_noget = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Button_noget").gameObject;
        this.m_Label_HeroNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_HeroNum").GetComponent<UILabel>();
        this.m_Button_charge = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Button_charge").gameObject;
        this.m_Button_goplay = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Button_goplay").gameObject;
        this.m_Label_RewardLb = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_RewardLb").GetComponent<UILabel>();
        // The condition count has both a label, m_Label_ConditionNum, and a sprite,
        // m_Sprite_ConditionNum, as separate siblings in the group.
        this.m_Sprite_ConditionNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Sprite_ConditionNum").GetComponent<UISprite>();
    }
}
