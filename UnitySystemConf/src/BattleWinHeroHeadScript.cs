/*
 * Exposes public, inspector-assignable references to UI widgets: portrait sprites, experience and
 * HP sliders with labels, a dead marker and level-up text. It contains no logic of its own.
 */
using UnityEngine;

public class BattleWinHeroHeadScript : MonoBehaviour
{
    public GameObject m_ExpGroup;
    public UISlider m_HeroExp;
    public UILabel m_Label_HeroExp;
    public UILabel m_Label_HeroLv;
    public UISprite m_Sprite_Head;
    public UISprite m_Sprite_HeadQuality;
    public UISprite m_Sprite_HeroStarLV;
    public UILabel m_Label_HeroExpMax;

    public GameObject m_HPGroup;
    public UISlider m_HeroHP;
    public UILabel m_Label_HeroHP;

    public GameObject m_HeroDead;
	
	//lv up
	public UILabel m_LvUpText;
}
