/*
 * Holds references to the lucky draw window's widgets as public fields on a MonoBehaviour. Nothing
 * in this class finds or assigns them, so each holds whatever reference was set on the component,
 * for example by serialization in the Unity Inspector, and is null otherwise.
 */
using UnityEngine;

public class UI_LuckDrawUI : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject m_UI_LuckDraw;
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_BGs;
    public UISprite m_Sprite_BGTopLeft;
    public UISprite m_Sprite_BGTopRight;
    public UISprite m_Sprite_BGBottomRight;
    public UISprite m_Sprite_BGBottomLeft;
    public UISprite m_Sprite_BGCenter;
    public UnityEngine.GameObject m_LuckDraw;
    public UISprite m_Sprite_Base;
    public UnityEngine.GameObject m_LuckDrawTitle;
    public UILabel m_Label_LuckDrawTitle;
    public UISprite m_Sprite_LuckDrawTitleBGLeft;
    public UISprite m_Sprite_LuckDrawTitleBGRight;
    public UnityEngine.GameObject m_Button_BuyMore;
    public UISprite m_Background_BuyMore;
    public UILabel m_Label_BuyMore;
    public UISprite m_Sprite_MoneyIcon;
    public UILabel m_Label_MoneyNum;
    public UnityEngine.GameObject m_ItemPos;
    /// <summary>
    /// The fields from here down mirror the single-draw group from m_LuckDraw to m_ItemPos one for
    /// one. The one difference is that the single base sprite is split into a top and a bottom
    /// sprite.
    /// </summary>
    public UnityEngine.GameObject m_10LuckDraw;
    public UISprite m_Sprite_10TopBase;
    public UISprite m_Sprite_10BottomBase;
    public UnityEngine.GameObject m_10LuckDrawTitle;
    public UILabel m_Label_10LuckDrawTitle;
    public UISprite m_Sprite_10LuckDrawTitleBGLeft;
    public UISprite m_Sprite_10LuckDrawTitleBGRight;
    public UnityEngine.GameObject m_Button_BuyMore10;
    public UISprite m_Background_BuyMore10;
    public UILabel m_Label_BuyMore10;
    public UISprite m_Sprite_MoneyIcon10;
    public UILabel m_Label_MoneyNum10;
    public UnityEngine.GameObject m_10TimesItemPos;
}
