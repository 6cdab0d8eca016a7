/*
 * Holds a point view's references as public fields of a MonoBehaviour. Nothing in this class
 * assigns them, so they keep whatever the Inspector or other code sets.
 */
using UnityEngine;

public class UI_SystemPointUI : MonoBehaviour
{
    public UnityEngine.GameObject m_UI_SystemPoint;
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_IconPos;
    public UISprite m_Sprite_quality;
    public UISprite m_Sprite_Icon;
    public UILabel m_Label_lv;
    public UISprite m_Sprite_lvbg;
    public UISprite m_Sprite_HeroOc;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_Dec;

    public UI_SystemPointUI()
    {

    }
}
