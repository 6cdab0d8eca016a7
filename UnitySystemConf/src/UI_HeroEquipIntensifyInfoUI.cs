/*
 * Caches references to a panel's widgets in public fields so other code can read and change them
 * without searching the hierarchy again. InitView looks up each child by a fixed path string
 * rooted at m_UI_Pos, and stores either the node's GameObject or its UILabel, UISprite or UISlider
 * component. The left side repeats one six-child block for five slot buttons, and the right side
 * repeats a four-label block for three attribute rows, so fields numbered 1 to 5 and 0 to 2 line
 * up with those blocks. InitView has to run before any field is read, because nothing else in the
 * class assigns them.
 */
using UnityEngine;
/// <summary>
/// gameObject and the overridden InitView are not declared here, so they come from UIScriptInfo or
/// its bases; this class adds only the cached fields and the lookups that fill them.
/// </summary>
public class UI_HeroEquipIntensifyInfoUI : UIScriptInfo
{
	public GameObject m_UI_Pos;
	
	public UILabel m_Label_Title1;
	
	public UILabel m_Label_needtStar;
	
	public GameObject m_LeftCenter;
	
	/// <summary>
	/// First of five slot buttons: Weapon, WeaponSec, Armour, Belt and Parts, numbered 1 to 5 in
	/// that order in the field names. Each has the same children: a LvNum label, two L sprites, an
	/// Lv sprite, a LightOn node and an EquipLight sprite.
	/// </summary>
	public GameObject m_Button_Weapon;
	
	public UILabel m_Label_LvNum1;
	
	public UISprite m_Sprite_L1_1;
	
	public UISprite m_Sprite_L1_2;
	
	public UISprite m_Sprite_Lv1;
	
	public GameObject m_GameObject_LightOn1;
	
	public UISprite m_Sprite_EquipLight1;
	
	public GameObject m_Button_WeaponSec;
	
	public UILabel m_Label_LvNum2;
	
	public UISprite m_Sprite_L2_1;
	
	public UISprite m_Sprite_L2_2;
	
	public UISprite m_Sprite_Lv2;
	
	public GameObject m_GameObject_LightOn2;
	
	public UISprite m_Sprite_EquipLight2;
	
	public GameObject m_Button_Armour;
	
	public UILabel m_Label_LvNum3;
	
	public UISprite m_Sprite_L3_1;
	
	public UISprite m_Sprite_L3_2;
	
	public UISprite m_Sprite_Lv3;
	
	public GameObject m_GameObject_LightOn3;
	
	public UISprite m_Sprite_EquipLight3;
	
	public GameObject m_Button_Belt;
	
	public UILabel m_Label_LvNum4;
	
	public UISprite m_Sprite_L4_1;
	
	public UISprite m_Sprite_L4_2;
	
	public UISprite m_Sprite_Lv4;
	
	public GameObject m_GameObject_LightOn4;
	
	public UISprite m_Sprite_EquipLight4;
	
	public GameObject m_Button_Parts;
	
	public UILabel m_Label_LvNum5;
	
	public UISprite m_Sprite_L5_1;
	
	public UISprite m_Sprite_L5_2;
	
	public UISprite m_Sprite_Lv5;
	
	public GameObject m_GameObject_LightOn5;
	
	public UISprite m_Sprite_EquipLight5;
	
	public GameObject m_RightCenter;
	
	/// <summary>
	/// Declared as UISprite even though its name says GameObject; InitView stores the sprite
	/// component from that node, and the next three fields are found beneath it.
	/// </summary>
	public UISprite m_GameObject_ShowTextInfo;
	
	public UISprite m_Sprite_ShowTextDoublePic;
	
	public UILabel m_Label_EquipIntensifyAddLv;
	
	public UILabel m_Label_ShowTextAttUPText;
	
	public UILabel m_Label_EquipName;
	
	public UILabel m_Label_Title;
	
	/// <summary>
	/// Holds the UISlider component, not the node; the box sprite in the next field is a child of
	/// the same node.
	/// </summary>
	public UISlider m_ProgressBar_AddValueExp;
	
	public UISprite m_Sprite_box1;
	
	public UILabel m_Label_intensifyLv;
	
	public UILabel m_Label_EquipIntensifyLv;
	
	public UISprite m_Sprite_EquipIntensifyLv;
	
	/// <summary>
	/// First of three attribute rows numbered 0 to 2. Each row caches its container GameObject plus
	/// four labels: value, text, up-text and up-value.
	/// </summary>
	public GameObject m_Attlist_0;
	
	public UILabel m_Label_AttValue0;
	
	public UILabel m_Label_AttText0;
	
	public UILabel m_Label_AttUPText0;
	
	public UILabel m_Label_AttUpValue0;
	
	public GameObject m_Attlist_1;
	
	public UILabel m_Label_AttValue1;
	
	public UILabel m_Label_AttText1;
	
	public UILabel m_Label_AttUPText1;
	
	public UILabel m_Label_AttUpValue1;
	
	public GameObject m_Attlist_2;
	
	public UILabel m_Label_AttValue2;
	
	public UILabel m_Label_AttText2;
	
	public UILabel m_Label_AttUPText2;
	
	public UILabel m_Label_AttUpValue2;
	
	public UISprite m_Sprite_bg2;
	
	public UISprite m_Sprite_bg1;
	
	/// <summary>
	/// Kept as the GameObject node itself, while the sprite under it is cached separately in the
	/// next field.
	/// </summary>
	public GameObject m_Button_OneTimeup;
	
	public UISprite m_Background_OneTimeup;
	
	public UILabel m_Label_HaveItemNum;
	
	public UILabel m_Label_OneTimeneedGoldNum;
	
	public UILabel m_Label_OneTimeneedItemNum;
	
	public UISprite m_Sprite_InfoLight;
	
	public UISprite m_Sprite_DoubleLight;
	
	/// <summary>
	/// Lives under IntensifyPic, a direct child of m_UI_Pos, outside both the left and right
	/// containers.
	/// </summary>
	public UISprite m_Sprite_equipType;
	
	public GameObject m_Button_close;
	
	public UISprite m_Sprite_AddValueLvPic;
	
	/// <summary>
	/// Call this once the panel object exists and before reading any field. Calling it again
	/// repeats every lookup and overwrites each field with the fresh result.
	/// </summary>
	public override void InitView()
	{
		// Unity overloads == for its objects, so this also returns early when the object has been
		// destroyed. The fields then keep whatever they held before, which is null if InitView
		// never completed.
		if (gameObject == null)
		{
			return;
		}
		// FindChild matches nested children by name along a slash-separated path and returns null
		// when nothing matches. Calling .gameObject or GetComponent on that null throws, so a
		// renamed or missing node stops InitView on that lookup and leaves every later field
		// unassigned.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		// GetComponent returns null without throwing when the node exists but lacks the requested
		// component, so a field can be null even though its path was found.
		m_Label_Title1 = gameObject.transform.FindChild("m_UI_Pos/m_Label_Title1").GetComponent<UILabel>();
		m_Label_needtStar = gameObject.transform.FindChild("m_UI_Pos/m_Label_needtStar").GetComponent<UILabel>();
		m_LeftCenter = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter").gameObject;
		// Slot buttons are reached through GameObject_EquipsBar, which has no field of its own; a
		// change to that node's name breaks all five slot blocks at once.
		m_Button_Weapon = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon").gameObject;
		m_Label_LvNum1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon/m_Label_LvNum1").GetComponent<UILabel>();
		m_Sprite_L1_1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon/m_Sprite_L1_1").GetComponent<UISprite>();
		m_Sprite_L1_2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon/m_Sprite_L1_2").GetComponent<UISprite>();
		m_Sprite_Lv1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon/m_Sprite_Lv1").GetComponent<UISprite>();
		m_GameObject_LightOn1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon/m_GameObject_LightOn1").gameObject;
		// EquipLight sprites sit one node deeper than the other slot children, so their paths pass
		// through an uncached GameObject_EquipLightN wrapper.
		m_Sprite_EquipLight1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Weapon/GameObject_EquipLight1/m_Sprite_EquipLight1").GetComponent<UISprite>();
		// The other four slot blocks reuse the first block's relative paths with only the slot
		// node and the digit changed, for example m_Button_WeaponSec/m_Label_LvNum2 instead of
		// m_Button_Weapon/m_Label_LvNum1.
		m_Button_WeaponSec = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec").gameObject;
		m_Label_LvNum2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec/m_Label_LvNum2").GetComponent<UILabel>();
		m_Sprite_L2_1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec/m_Sprite_L2_1").GetComponent<UISprite>();
		m_Sprite_L2_2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec/m_Sprite_L2_2").GetComponent<UISprite>();
		m_Sprite_Lv2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec/m_Sprite_Lv2").GetComponent<UISprite>();
		m_GameObject_LightOn2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec/m_GameObject_LightOn2").gameObject;
		m_Sprite_EquipLight2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_WeaponSec/GameObject_EquipLight2/m_Sprite_EquipLight2").GetComponent<UISprite>();
		m_Button_Armour = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour").gameObject;
		m_Label_LvNum3 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour/m_Label_LvNum3").GetComponent<UILabel>();
		m_Sprite_L3_1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour/m_Sprite_L3_1").GetComponent<UISprite>();
		m_Sprite_L3_2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour/m_Sprite_L3_2").GetComponent<UISprite>();
		m_Sprite_Lv3 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour/m_Sprite_Lv3").GetComponent<UISprite>();
		m_GameObject_LightOn3 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour/m_GameObject_LightOn3").gameObject;
		m_Sprite_EquipLight3 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Armour/GameObject_EquipLight3/m_Sprite_EquipLight3").GetComponent<UISprite>();
		m_Button_Belt = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt").gameObject;
		m_Label_LvNum4 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt/m_Label_LvNum4").GetComponent<UILabel>();
		m_Sprite_L4_1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt/m_Sprite_L4_1").GetComponent<UISprite>();
		m_Sprite_L4_2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt/m_Sprite_L4_2").GetComponent<UISprite>();
		m_Sprite_Lv4 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt/m_Sprite_Lv4").GetComponent<UISprite>();
		m_GameObject_LightOn4 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt/m_GameObject_LightOn4").gameObject;
		m_Sprite_EquipLight4 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Belt/GameObject_EquipLight4/m_Sprite_EquipLight4").GetComponent<UISprite>();
		m_Button_Parts = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts").gameObject;
		m_Label_LvNum5 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts/m_Label_LvNum5").GetComponent<UILabel>();
		m_Sprite_L5_1 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts/m_Sprite_L5_1").GetComponent<UISprite>();
		m_Sprite_L5_2 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts/m_Sprite_L5_2").GetComponent<UISprite>();
		m_Sprite_Lv5 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts/m_Sprite_Lv5").GetComponent<UISprite>();
		m_GameObject_LightOn5 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts/m_GameObject_LightOn5").gameObject;
		m_Sprite_EquipLight5 = gameObject.transform.FindChild("m_UI_Pos/m_LeftCenter/GameObject_EquipsBar/m_Button_Parts/GameObject_EquipLight5/m_Sprite_EquipLight5").GetComponent<UISprite>();
		// Each lookup starts again from the root transform, so caching a container before its
		// children does not affect how they are found. It only decides which missing node throws
		// first.
		m_RightCenter = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter").gameObject;
		// This node contributes its UISprite component. The next three lookups descend into it,
		// two of them through the uncached GameObject_ShowText.
		m_GameObject_ShowTextInfo = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/m_GameObject_ShowTextInfo").GetComponent<UISprite>();
		m_Sprite_ShowTextDoublePic = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/m_GameObject_ShowTextInfo/m_Sprite_ShowTextDoublePic").GetComponent<UISprite>();
		m_Label_EquipIntensifyAddLv = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/m_GameObject_ShowTextInfo/GameObject_ShowText/m_Label_EquipIntensifyAddLv").GetComponent<UILabel>();
		m_Label_ShowTextAttUPText = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/m_GameObject_ShowTextInfo/GameObject_ShowText/m_Label_ShowTextAttUPText").GetComponent<UILabel>();
		m_Label_EquipName = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_BG/m_Label_EquipName").GetComponent<UILabel>();
		m_Label_Title = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_BG/m_Label_Title").GetComponent<UILabel>();
		// Fetches the UISlider component; the box sprite on the following line is a child of that
		// slider's node.
		m_ProgressBar_AddValueExp = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_IntensifyProgress/m_ProgressBar_AddValueExp").GetComponent<UISlider>();
		m_Sprite_box1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_IntensifyProgress/m_ProgressBar_AddValueExp/m_Sprite_box1").GetComponent<UISprite>();
		m_Label_intensifyLv = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_IntensifyProgress/m_Label_intensifyLv").GetComponent<UILabel>();
		m_Label_EquipIntensifyLv = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_IntensifyProgress/GameObject_ProgressLvPos/m_Label_EquipIntensifyLv").GetComponent<UILabel>();
		m_Sprite_EquipIntensifyLv = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_IntensifyProgress/GameObject_ProgressLvPos/m_Sprite_EquipIntensifyLv").GetComponent<UISprite>();
		// Attribute rows live under GameObject_AttlistPos. Each row's GameObject is cached first
		// and then its four labels, for example m_Attlist_1/m_Label_AttValue1.
		m_Attlist_0 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_0").gameObject;
		m_Label_AttValue0 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_0/m_Label_AttValue0").GetComponent<UILabel>();
		m_Label_AttText0 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_0/m_Label_AttText0").GetComponent<UILabel>();
		m_Label_AttUPText0 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_0/m_Label_AttUPText0").GetComponent<UILabel>();
		m_Label_AttUpValue0 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_0/m_Label_AttUpValue0").GetComponent<UILabel>();
		m_Attlist_1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_1").gameObject;
		m_Label_AttValue1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_1/m_Label_AttValue1").GetComponent<UILabel>();
		m_Label_AttText1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_1/m_Label_AttText1").GetComponent<UILabel>();
		m_Label_AttUPText1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_1/m_Label_AttUPText1").GetComponent<UILabel>();
		m_Label_AttUpValue1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_1/m_Label_AttUpValue1").GetComponent<UILabel>();
		m_Attlist_2 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_2").gameObject;
		m_Label_AttValue2 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_2/m_Label_AttValue2").GetComponent<UILabel>();
		m_Label_AttText2 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_2/m_Label_AttText2").GetComponent<UILabel>();
		m_Label_AttUPText2 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_2/m_Label_AttUPText2").GetComponent<UILabel>();
		m_Label_AttUpValue2 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Attlist_2/m_Label_AttUpValue2").GetComponent<UILabel>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/GameObject_AttlistBG/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg1 = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/GameObject_AttlistBG/m_Sprite_bg1").GetComponent<UISprite>();
		// The button and the resource labels share GameObject_AttlistPos with the attribute rows
		// rather than having a separate container.
		m_Button_OneTimeup = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Button_OneTimeup").gameObject;
		m_Background_OneTimeup = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/m_Button_OneTimeup/m_Background_OneTimeup").GetComponent<UISprite>();
		m_Label_HaveItemNum = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/GameObject_ResourcePos/m_Label_HaveItemNum").GetComponent<UILabel>();
		// The gold and item cost labels share GameObject_OneTimeNeed, which is nested in
		// GameObject_ResourcePos, while the owned-item label is a direct child of
		// GameObject_ResourcePos.
		m_Label_OneTimeneedGoldNum = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/GameObject_ResourcePos/GameObject_OneTimeNeed/m_Label_OneTimeneedGoldNum").GetComponent<UILabel>();
		m_Label_OneTimeneedItemNum = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_AttlistPos/GameObject_ResourcePos/GameObject_OneTimeNeed/m_Label_OneTimeneedItemNum").GetComponent<UILabel>();
		// The InfoLight and DoubleLight sprites each sit under their own wrapper node directly
		// inside m_RightCenter.
		m_Sprite_InfoLight = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_InfoLight/m_Sprite_InfoLight").GetComponent<UISprite>();
		m_Sprite_DoubleLight = gameObject.transform.FindChild("m_UI_Pos/m_RightCenter/GameObject_DoubleLight/m_Sprite_DoubleLight").GetComponent<UISprite>();
		// The last three lookups leave m_RightCenter: IntensifyPic and GameObject_AddValueLv are
		// direct children of m_UI_Pos, and so is the close button.
		m_Sprite_equipType = gameObject.transform.FindChild("m_UI_Pos/IntensifyPic/m_Sprite_equipType").GetComponent<UISprite>();
		m_Button_close = gameObject.transform.FindChild("m_UI_Pos/m_Button_close").gameObject;
		m_Sprite_AddValueLvPic = gameObject.transform.FindChild("m_UI_Pos/GameObject_AddValueLv/m_Sprite_AddValueLvPic").GetComponent<UISprite>();
	}
}
