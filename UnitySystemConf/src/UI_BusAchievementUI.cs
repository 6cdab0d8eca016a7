/*
 * Caches a reward list panel when InitView runs: background sprites and a label, the reward box
 * with its inner m_Panel, and a description label. All of these are located under m_uipos by path.
 */
using UnityEngine;

public class UI_BusAchievementUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public GameObject m_RewardBox;
    public GameObject m_Panel;
    public UILabel m_Label_ShopDec;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        // The background label and sprites are children of m_Sprite_bg inside m_uipos. The
        // challenge, day-well and festival screens instead keep m_Sprite_bg at the root.
        m_Label_bg1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
        m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
        m_Label_ShopDec = gameObject.transform.FindChild("m_uipos/m_Label_ShopDec").GetComponent<UILabel>();
    }
}
