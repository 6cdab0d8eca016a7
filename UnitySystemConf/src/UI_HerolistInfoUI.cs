/*
 * Binds the widgets of one hero list entry to public fields. These are a sprite on the root
 * itself, five numbered equipment slots, a soul stone count with a progress bar, a hero head
 * block, backgrounds, a power readout, a get-hero object and a red point. InitView resolves them
 * in a single pass from fixed child paths under this object's transform, and all but the root
 * sprite lie beneath m_Pos.
 */
using UnityEngine;
public class UI_HerolistInfoUI : UIScriptInfo
{
    /// <summary>
    /// The only field taken from the root object itself rather than from a child path.
    /// </summary>
    public UISprite m_UI_HerolistInfo;
    public GameObject m_Pos;
    public GameObject m_EquipIcon;
    /// <summary>
    /// Equipment slots are numbered 0 to 4. Each has add and addOn sprites, an item icon, and a
    /// quality sprite nested inside that icon.
    /// </summary>
    public GameObject m_EquipIcon0;
    public UISprite m_Sprite_add0;
    public UISprite m_Sprite_addOn0;
    public UISprite m_UI_ItemIcon0;
    public UISprite m_quality0;
    public GameObject m_EquipIcon1;
    public UISprite m_Sprite_add1;
    public UISprite m_Sprite_addOn1;
    public UISprite m_UI_ItemIcon1;
    public UISprite m_quality1;
    public GameObject m_EquipIcon2;
    public UISprite m_Sprite_add2;
    public UISprite m_Sprite_addOn2;
    public UISprite m_UI_ItemIcon2;
    public UISprite m_quality2;
    public GameObject m_EquipIcon3;
    public UISprite m_Sprite_add3;
    public UISprite m_Sprite_addOn3;
    public UISprite m_UI_ItemIcon3;
    public UISprite m_quality3;
    public GameObject m_EquipIcon4;
    /// <summary>
    /// In slot 4, addOn is declared before add, the reverse of slots 0 to 3. Each lookup starts
    /// from the root, so this order changes nothing.
    /// </summary>
    public UISprite m_Sprite_addOn4;
    public UISprite m_Sprite_add4;
    public UISprite m_UI_ItemIcon4;
    public UISprite m_quality4;

    /// <summary>
    /// Soul stone group holding a count label and a UISlider progress bar.
    /// </summary>
    public GameObject m_SoulStone;
    public UILabel m_Label_SoulStoneNum;
    public UISlider m_Progress_Bar;
    /// <summary>
    /// The next eight fields come from the UI_HeroHead node, which is only a path segment.
    /// </summary>
    public UILabel m_Label_HeroName;
    public UISprite m_Sprite_HeroSing;
    public UISprite m_Sprite_quality;
    public UISprite m_Hero_HeadIcon;
    public UILabel m_Label_lv;
    public UISprite m_Sprite_lvbg;
    public UISprite m_Sprite_StarLv;
    public UISprite m_Sprite_HeroRate;

    public UILabel m_Label_Tip01;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public GameObject m_GameObject_HeroPower;
    public UILabel m_Label_HeroPower;
    public GameObject m_GameObject_GetHero;
    public UISprite m_Sprite_RedPoint;
    public override void InitView ()
    {
        // Without an attached GameObject the method returns before any field is assigned.
        if (gameObject == null) return;
        // GetComponent returns null when the root carries no UISprite, so this line does not
        // throw, unlike the FindChild chains below.
        m_UI_HerolistInfo = gameObject.GetComponent <UISprite>();
        // Each path is relative to this transform. A missing node makes FindChild return null and
        // the chained call throws, leaving every later field unassigned.
        m_Pos = gameObject.transform.FindChild ("m_Pos").gameObject ;
        m_EquipIcon = gameObject.transform.FindChild ("m_Pos/m_EquipIcon").gameObject ;
        m_EquipIcon0 = gameObject.transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon0").gameObject ;
        m_Sprite_add0 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon0/m_Sprite_add0").GetComponent <UISprite> ();
        m_Sprite_addOn0 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon0/m_Sprite_addOn0").GetComponent<UISprite>();
        m_UI_ItemIcon0 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon0/m_UI_ItemIcon0").GetComponent <UISprite> ();
        // m_quality0 is a child of m_UI_ItemIcon0, so deactivating the item icon's GameObject also
        // hides the quality sprite.
        m_quality0 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon0/m_UI_ItemIcon0/m_quality0").GetComponent <UISprite> ();
        m_EquipIcon1 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon1").gameObject ;
        m_Sprite_add1 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon1/m_Sprite_add1").GetComponent <UISprite> ();
        m_Sprite_addOn1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1/m_Sprite_addOn1").GetComponent<UISprite>();
        m_UI_ItemIcon1 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon1/m_UI_ItemIcon1").GetComponent <UISprite> ();
        m_quality1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1/m_UI_ItemIcon1/m_quality1").GetComponent<UISprite>();
        m_EquipIcon2 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon2").gameObject ;
        m_Sprite_add2 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon2/m_Sprite_add2").GetComponent <UISprite> ();
        m_Sprite_addOn2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2/m_Sprite_addOn2").GetComponent<UISprite>();
        m_UI_ItemIcon2 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon2/m_UI_ItemIcon2").GetComponent <UISprite> ();
        m_quality2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2/m_UI_ItemIcon2/m_quality2").GetComponent<UISprite>();
        m_EquipIcon3 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon3").gameObject ;
        m_Sprite_add3 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon3/m_Sprite_add3").GetComponent <UISprite> ();
        m_Sprite_addOn3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3/m_Sprite_addOn3").GetComponent<UISprite>();
        m_UI_ItemIcon3 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon3/m_UI_ItemIcon3").GetComponent <UISprite> ();
        m_quality3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3/m_UI_ItemIcon3/m_quality3").GetComponent<UISprite>();
        m_EquipIcon4 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon4").gameObject ;
        // Slot 4 resolves addOn before add, matching its declaration order.
        m_Sprite_addOn4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_Sprite_addOn4").GetComponent<UISprite>();
        m_Sprite_add4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_Sprite_add4").GetComponent<UISprite>();
        m_UI_ItemIcon4 = gameObject .transform.FindChild ("m_Pos/m_EquipIcon/m_EquipIcon4/m_UI_ItemIcon4").GetComponent <UISprite> ();
        m_quality4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_UI_ItemIcon4/m_quality4").GetComponent<UISprite>();
        m_SoulStone = gameObject .transform.FindChild ("m_Pos/m_SoulStone").gameObject ;
        m_Label_SoulStoneNum = gameObject.transform.FindChild("m_Pos/m_SoulStone/m_Label_SoulStoneNum").GetComponent<UILabel>();
        // The progress bar is fetched as a UISlider, not a UISprite. If the node carries no
        // UISlider, the field is null.
        m_Progress_Bar = gameObject.transform.FindChild("m_Pos/m_SoulStone/m_Progress_Bar").GetComponent<UISlider>();
        m_Label_HeroName =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Label_HeroName").GetComponent <UILabel> ();
        m_Sprite_HeroSing =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Sprite_HeroSing").GetComponent <UISprite> ();
        m_Sprite_quality =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Sprite_quality").GetComponent <UISprite> ();
        m_Hero_HeadIcon =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Hero_HeadIcon").GetComponent <UISprite> ();
        m_Label_lv = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Label_lv").GetComponent<UILabel>();
        // m_Sprite_lvbg is nested under the level label, so it follows that label's active state.
        m_Sprite_lvbg =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Label_lv/m_Sprite_lvbg").GetComponent <UISprite> ();
        m_Sprite_StarLv =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Sprite_StarLv").GetComponent <UISprite> ();
        m_Sprite_HeroRate =gameObject .transform.FindChild ("m_Pos/UI_HeroHead/m_Sprite_HeroRate").GetComponent <UISprite> ();

        // The tip label and the three background sprites are direct children of m_Pos.
        m_Label_Tip01 = gameObject .transform.FindChild ("m_Pos/m_Label_Tip01").GetComponent <UILabel> ();
        m_Sprite_bg =gameObject .transform.FindChild ("m_Pos/m_Sprite_bg").GetComponent <UISprite> ();
        m_Sprite_bg1 =gameObject .transform.FindChild ("m_Pos/m_Sprite_bg1").GetComponent <UISprite> ();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_Pos/m_Sprite_bg2").GetComponent<UISprite>();
        // The power group object and its label are stored separately, so code can toggle the group
        // while writing to the label.
        m_GameObject_HeroPower = gameObject.transform.FindChild("m_Pos/m_GameObject_HeroPower").gameObject;
        m_Label_HeroPower = gameObject.transform.FindChild("m_Pos/m_GameObject_HeroPower/m_Label_HeroPower").GetComponent<UILabel>();
        m_GameObject_GetHero = gameObject.transform.FindChild("m_Pos/m_GameObject_GetHero").gameObject;
        // The red point sprite is a direct child of m_Pos and is the last lookup, so any earlier
        // failure leaves it unassigned.
        m_Sprite_RedPoint = gameObject.transform.FindChild("m_Pos/m_Sprite_RedPoint").GetComponent<UISprite>();
    }
 }
