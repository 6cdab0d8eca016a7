/*
 * Binds the victory screen's widgets. InitView walks the screen's node hierarchy from its root
 * object and stores each node, or a UISprite, UILabel or UISlider component found on it, in a
 * public field. Each field is then ready for other code to set. The hierarchy covers several
 * groups: a hero head panel with HP and EXP bars, an item list, a reward block with account EXP
 * and three star sprites, a header with star backgrounds and effects, and a hunter EXP block.
 * Every field stays null until InitView has run on a non-null root. The hard-coded paths must
 * match the node names in the hierarchy exactly.
 */
using UnityEngine;

/// <summary>
/// 
///     胜利界面
/// 
/// </summary>
public class UI_EctypeResultWinUI : UIScriptInfo
{
    /// <summary>
    /// None of these fields has a value until InitView assigns it. The trailing comment on each one
    /// only names its type.
    /// </summary>
    public GameObject    m_BG                               ;// UnityEngine.GameObject
    public UISprite      m_Sprite_BG                        ;// UISprite
    public GameObject    m_ButtoneNext                      ;// UnityEngine.GameObject
    public GameObject    m_Button_BattleData                ;// UnityEngine.GameObject
    public GameObject    m_HeroList                         ;// UnityEngine.GameObject
    public GameObject    m_HeroHead                         ;// UnityEngine.GameObject
    public GameObject    m_HPGroup                          ;// UnityEngine.GameObject
    public UISlider      m_HeroHP                           ;// UISlider
    public UILabel       m_Label_HP                         ;// UILabel
    public UILabel       m_Label_HeroHP                     ;// UILabel
    public GameObject    m_ExpGroup                         ;// UnityEngine.GameObject
    public UISlider      m_HeroExp                          ;// UISlider
    public UILabel       m_Label_HeroExp                    ;// UILabel
    public UILabel       m_Label_EXP1                       ;// UILabel
    public UILabel       m_Label_HeroExpMax                 ;// UILabel
    public UILabel       m_Label_HeroLv                     ;// UILabel
    public UISprite      m_Sprite_Head                      ;// UISprite
    public UISprite      m_Sprite_HeadQuality               ;// UISprite
    public UISprite      m_Sprite_HeroStarLV                ;// UISprite
    public GameObject    m_HeroDead                         ;// UnityEngine.GameObject
    public UILabel       m_Label_LvupText                   ;// UILabel
    public GameObject    m_ItemList                         ;// UnityEngine.GameObject
    public GameObject    m_ItemGroup                        ;// UnityEngine.GameObject
    public GameObject    m_Offset                           ;// UnityEngine.GameObject
    public GameObject    m_Reward                           ;// UnityEngine.GameObject
    public UILabel       m_Label_Reward1                    ;// UILabel
    public UILabel       m_Label_Name                       ;// UILabel
    public UILabel       m_Label_Reward2                    ;// UILabel
    /// <summary>
    /// Two separate sliders share the m_Offset/m_Reward parent. Each is looked up by its own path,
    /// so they can be driven independently.
    /// </summary>
    public UISlider      m_AccountExp                       ;// UISlider
    public UISlider      m_AccountExp2                      ;// UISlider
    public UILabel       m_Label_EXP                        ;// UILabel
    public UISprite      m_Sprite_Star1                     ;// UISprite
    public UISprite      m_Sprite_Star2                     ;// UISprite
    public UISprite      m_Sprite_Star3                     ;// UISprite
    /// <summary>
    /// The explicit null initialisers here give the same starting value as the uninitialised fields
    /// above. InitView overwrites them either way.
    /// </summary>
    public GameObject    m_WinHeadBG    = null              ;
    public UISprite      m_Sprite_starBG3             = null;
    public UISprite      m_Sprite_starBG4             = null;
    public UISprite      m_Sprite_starBG5             = null;
    public UISprite      m_Sprite_lightBG             = null;
    public UILabel       m_Label_VictoryTitle1        = null;
    public GameObject    m_Eff_3StarFlash             = null;
    public GameObject    m_Eff_VictoryWing            = null;
    public GameObject    m_HeroPos                    = null;
    public GameObject    m_Button_GoBackCityMain      = null;
    public GameObject    m_Hunter                     = null;
    public UISlider      m_HunterExp                  = null;
    public UILabel       m_Label_HunterTitleName      = null;
    public UILabel       m_Label_HunterEXP            = null;
    public UILabel       m_Label_HunterLvNum          = null;
    public GameObject    m_GunEffPos                  = null;

    /// <summary>
    /// Fills every field from the root's hierarchy. Each assignment either takes a child's
    /// GameObject or fetches one component from that child. Nothing is cached between calls, so
    /// calling it again repeats every lookup and reassigns all fields.
    /// </summary>
    public override void InitView()
    {
        // Unity's overloaded == also treats a destroyed object as null. In that case the method
        // returns before any lookup, and the fields keep whatever they held before, which is null
        // on a first call.
        if (gameObject == null)
            return;
        // Each lookup starts from the root with a full slash-separated path and does not use a
        // parent field assigned earlier. Reordering these lines is harmless. FindChild returns
        // null when a path does not match, and reading .gameObject from that null throws at once.
        m_BG                    = gameObject.transform.FindChild("m_BG").gameObject;
        // When the node exists but has no UISprite, GetComponent yields null instead of throwing.
        // The failure then only shows up later, when the field is used.
        m_Sprite_BG             = gameObject.transform.FindChild("m_BG/m_Sprite_BG").GetComponent<UISprite>();          
        m_ButtoneNext           = gameObject.transform.FindChild("m_ButtoneNext").gameObject;
        // The path puts m_Button_BattleData inside m_ButtoneNext. Deactivating m_ButtoneNext
        // therefore also hides this button.
        m_Button_BattleData     = gameObject.transform.FindChild("m_ButtoneNext/m_Button_BattleData").gameObject;
        m_HeroList              = gameObject.transform.FindChild("m_HeroList").gameObject;
        m_HeroHead              = gameObject.transform.FindChild("m_HeroList/m_HeroHead").gameObject;
        // This lookup and the next fourteen all pass through m_HeroList/m_HeroHead. Renaming or
        // moving m_HeroHead breaks all fifteen of them.
        m_HPGroup               = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_HPGroup").gameObject;        
        m_HeroHP                = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_HPGroup/m_HeroHP").GetComponent<UISlider>();        
        m_Label_HP              = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_HPGroup/m_Label_HP").GetComponent<UILabel>();
        m_Label_HeroHP          = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_HPGroup/m_Label_HeroHP").GetComponent<UILabel>();
        m_ExpGroup              = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_ExpGroup").gameObject;
        m_HeroExp               = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_ExpGroup/m_HeroExp").GetComponent<UISlider>();
        m_Label_HeroExp         = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_ExpGroup/m_Label_HeroExp").GetComponent<UILabel>();
        // m_Label_EXP1 is a child of another label, m_Label_HeroExp, not a direct child of
        // m_ExpGroup.
        m_Label_EXP1            = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_ExpGroup/m_Label_HeroExp/m_Label_EXP1").GetComponent<UILabel>();
        m_Label_HeroExpMax      = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_ExpGroup/m_Label_HeroExpMax").GetComponent<UILabel>();
        m_Label_HeroLv          = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_Label_HeroLv").GetComponent<UILabel>();
        m_Sprite_Head           = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_Sprite_Head").GetComponent<UISprite>();
        m_Sprite_HeadQuality    = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_Sprite_HeadQuality").GetComponent<UISprite>();
        m_Sprite_HeroStarLV     = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_Sprite_HeroStarLV").GetComponent<UISprite>();
        m_HeroDead              = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_HeroDead").gameObject;
        m_Label_LvupText        = gameObject.transform.FindChild("m_HeroList/m_HeroHead/m_Label_LvupText").GetComponent<UILabel>();
        m_ItemList              = gameObject.transform.FindChild("m_ItemList").gameObject;
        m_ItemGroup             = gameObject.transform.FindChild("m_ItemList/m_ItemGroup").gameObject;
        // The eleven lookups from here to the star sprites all run through m_Offset. A change to
        // that node's name has to be carried into each of those paths.
        m_Offset                = gameObject.transform.FindChild("m_Offset").gameObject;        
        m_Reward                = gameObject.transform.FindChild("m_Offset/m_Reward").gameObject;
        m_Label_Reward1         = gameObject.transform.FindChild("m_Offset/m_Reward/m_Label_Reward1").GetComponent<UILabel>();
        m_Label_Name            = gameObject.transform.FindChild("m_Offset/m_Reward/m_Label_Name").GetComponent<UILabel>();
        m_Label_Reward2         = gameObject.transform.FindChild("m_Offset/m_Reward/m_Label_Reward2").GetComponent<UILabel>();
        m_AccountExp            = gameObject.transform.FindChild("m_Offset/m_Reward/m_AccountExp").GetComponent<UISlider>();
        m_AccountExp2           = gameObject.transform.FindChild("m_Offset/m_Reward/m_AccountExp2").GetComponent<UISlider>();
        m_Label_EXP             = gameObject.transform.FindChild("m_Offset/m_Reward/m_Label_EXP").GetComponent<UILabel>();
        // Each star sprite sits in its own container: Star1, Star2 or Star3. No field keeps those
        // containers, so they are only passed through.
        m_Sprite_Star1          = gameObject.transform.FindChild("m_Offset/Star1/m_Sprite_Star1").GetComponent<UISprite>();
        m_Sprite_Star2          = gameObject.transform.FindChild("m_Offset/Star2/m_Sprite_Star2").GetComponent<UISprite>();
        m_Sprite_Star3          = gameObject.transform.FindChild("m_Offset/Star3/m_Sprite_Star3").GetComponent<UISprite>();
        m_WinHeadBG             = gameObject.transform.FindChild("m_WinHeadBG").gameObject;
        // Sprite_starBG1 is a container that is passed through and not stored. The three star
        // backgrounds, the light sprite and the title label below all live under it.
        m_Sprite_starBG3        = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG3").GetComponent<UISprite>();
        m_Sprite_starBG4        = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG4").GetComponent<UISprite>();
        m_Sprite_starBG5        = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG5").GetComponent<UISprite>();
        m_Sprite_lightBG        = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1   = gameObject.transform.FindChild("m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();
        // Unlike the five lookups just above, m_Eff_3StarFlash is a direct child of m_WinHeadBG
        // and not of Sprite_starBG1.
        m_Eff_3StarFlash        = gameObject.transform.FindChild("m_WinHeadBG/m_Eff_3StarFlash").gameObject;
        // From here on most nodes are direct children of the root. m_Eff_VictoryWing is a sibling
        // of m_WinHeadBG, not part of it.
        m_Eff_VictoryWing       = gameObject.transform.FindChild("m_Eff_VictoryWing").gameObject;
        m_HeroPos               = gameObject.transform.FindChild("m_HeroPos").gameObject;
        m_Button_GoBackCityMain = gameObject.transform.FindChild("m_Button_GoBackCityMain").gameObject;
        // m_Hunter groups one slider and three labels. Deactivating it hides all four.
        m_Hunter                = gameObject.transform.FindChild("m_Hunter").gameObject;
        m_HunterExp             = gameObject.transform.FindChild("m_Hunter/m_HunterExp").GetComponent<UISlider>();
        m_Label_HunterTitleName = gameObject.transform.FindChild("m_Hunter/m_Label_HunterTitleName").GetComponent<UILabel>();
        m_Label_HunterEXP       = gameObject.transform.FindChild("m_Hunter/m_Label_HunterEXP").GetComponent<UILabel>();
        m_Label_HunterLvNum     = gameObject.transform.FindChild("m_Hunter/m_Label_HunterLvNum").GetComponent<UILabel>();
        // This is the last lookup. If any earlier lookup throws, this one and every other
        // remaining assignment are skipped. That leaves the earlier fields freshly set and the
        // later ones unchanged.
        m_GunEffPos             = gameObject.transform.FindChild("m_GunEffPos").gameObject;
    }
}
