/*
 * Binds the currency bar's widgets to public fields. Each currency lives in its own group under
 * m_uipos/m_Moneynumpos. The money, diamond and m_Spirt groups each carry a button, a count label,
 * a second background sprite and one or two effect anchors. The eight groups after them carry only
 * a count label. InitView resolves each widget by its full path from this object's transform and
 * keeps the GameObject or the UILabel/UISprite component.
 */
using UnityEngine;

public class UI_ResourceBarUI : UIScriptInfo
{
	// /m_uipos/
	public GameObject m_uipos;
	
	// /m_uipos/m_Moneynumpos
	public GameObject m_Moneynumpos;
	
	// /m_uipos/m_Moneynumpos/m_Money
	public GameObject m_Money;
	
	// /m_uipos/m_Moneynumpos/m_Money/m_Button_addmoney
	public GameObject m_Button_addmoney;
	
	// /m_uipos/m_Moneynumpos/m_Money/m_Label_Money
	public UILabel m_Label_Money;
	
	// /m_uipos/m_Moneynumpos/m_Money/m_Sprite_moneybg2
	public UISprite m_Sprite_moneybg2;
	
	// /m_uipos/m_Moneynumpos/m_Money/m_MoneyEffPos
	public GameObject m_MoneyEffPos;
	
	// /m_uipos/m_Moneynumpos/m_Money/m_MoneyEffPos2
	public GameObject m_MoneyEffPos2;
	
	// /m_uipos/m_Moneynumpos/m_Diamond
	public GameObject m_Diamond;
	
	// /m_uipos/m_Moneynumpos/m_Diamond/m_Button_addDiamond
	public GameObject m_Button_addDiamond;
	
	// /m_uipos/m_Moneynumpos/m_Diamond/m_Label_Diamond
	public UILabel m_Label_Diamond;
	
	// /m_uipos/m_Moneynumpos/m_Diamond/m_Sprite_Diamondbg2
	public UISprite m_Sprite_Diamondbg2;
	
	// /m_uipos/m_Moneynumpos/m_Diamond/m_DiamondEffPos
	public GameObject m_DiamondEffPos;
	
	// /m_uipos/m_Moneynumpos/m_Diamond/m_DiamondEffPos2
	public GameObject m_DiamondEffPos2;
	
	// /m_uipos/m_Moneynumpos/m_Spirt
	public GameObject m_Spirt;
	
	// /m_uipos/m_Moneynumpos/m_Spirt/m_Button_Spirt
	public GameObject m_Button_Spirt;
	
	// /m_uipos/m_Moneynumpos/m_Spirt/m_Label_Spirt
	public UILabel m_Label_Spirt;
	
	// /m_uipos/m_Moneynumpos/m_Spirt/m_Sprite_Spirtbg2
	public UISprite m_Sprite_Spirtbg2;
	
	// /m_uipos/m_Moneynumpos/m_Spirt/m_SpirtEffPos2
	public GameObject m_SpirtEffPos2;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_pvpcurrency
	public GameObject m_GameObject_pvpcurrency;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_pvpcurrency/m_Label_pvpcurrencyNum
	public UILabel m_Label_pvpcurrencyNum;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_BadgeCoin
	public GameObject m_GameObject_BadgeCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_BadgeCoin/m_Label_BgNum
	public UILabel m_Label_BgNum;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_SpringHuntCoin
	public GameObject m_GameObject_SpringHuntCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_SpringHuntCoin/m_Label_SHNum
	public UILabel m_Label_SHNum;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_HunterHome
	public GameObject m_GameObject_HunterHome;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_HunterHome/m_Label_HhNum
	public UILabel m_Label_HhNum;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_KingCoin
	public GameObject m_GameObject_KingCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_KingCoin/m_Label_KingCoin
	public UILabel m_Label_KingCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_UnionCoin
	public GameObject m_GameObject_UnionCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_UnionCoin/m_Label_UnionCoin
	public UILabel m_Label_UnionCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_EquipCoin
	public GameObject m_GameObject_EquipCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_EquipCoin/m_Label_EquipCoin
	public UILabel m_Label_EquipCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_NoManLandCoin
	public GameObject m_GameObject_NoManLandCoin;
	
	// /m_uipos/m_Moneynumpos/m_GameObject_NoManLandCoin/m_Label_NoManLandCoin
	public UILabel m_Label_NoManLandCoin;
	
	
	/// <summary>
	/// Lookups run in declaration order, and each one chains .gameObject or GetComponent onto
	/// FindChild's result. A renamed or missing node therefore throws NullReferenceException at
	/// that point and leaves that field and every later one with its prior value. For example, a
	/// missing pvp group would also leave all later coin groups unbound.
	/// </summary>
	public override void InitView()
	{
		// Unity's == override reports a destroyed object as null, so a destroyed bar returns
		// before any lookup.
		if (this.gameObject == null)
		{
			return; 
		}
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject; 
		// m_Moneynumpos is the shared parent of all currency groups, so renaming it breaks every
		// lookup from here to the end.
		m_Moneynumpos = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos").gameObject; 
		m_Money = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money").gameObject; 
		// The add-money button is cached as a bare GameObject, and no button component is fetched
		// here.
		m_Button_addmoney = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_Button_addmoney").gameObject; 
		// GetComponent gives null instead of throwing when the node exists but lacks a UILabel, so
		// such a mismatch surfaces only where the field is later read.
		m_Label_Money = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_Label_Money").GetComponent<UILabel>(); 
		m_Sprite_moneybg2 = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_Sprite_moneybg2").GetComponent<UISprite>(); 
		// The money group has two effect anchors, both kept as plain GameObjects with no
		// component.
		m_MoneyEffPos = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_MoneyEffPos").gameObject; 
		m_MoneyEffPos2 = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_MoneyEffPos2").gameObject; 
		// The diamond group repeats the money group's layout node for node: button, label, second
		// background sprite and two effect anchors.
		m_Diamond = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond").gameObject; 
		m_Button_addDiamond = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_Button_addDiamond").gameObject; 
		m_Label_Diamond = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_Label_Diamond").GetComponent<UILabel>(); 
		m_Sprite_Diamondbg2 = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_Sprite_Diamondbg2").GetComponent<UISprite>(); 
		m_DiamondEffPos = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_DiamondEffPos").gameObject; 
		m_DiamondEffPos2 = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_DiamondEffPos2").gameObject; 
		// The m_Spirt group follows the same layout but has only the second effect anchor; no
		// m_SpirtEffPos lookup exists.
		m_Spirt = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt").gameObject; 
		m_Button_Spirt = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_Button_Spirt").gameObject; 
		m_Label_Spirt = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_Label_Spirt").GetComponent<UILabel>(); 
		m_Sprite_Spirtbg2 = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_Sprite_Spirtbg2").GetComponent<UISprite>(); 
		m_SpirtEffPos2 = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_SpirtEffPos2").gameObject; 
		// From here on, each group is a container plus one count label; no button, background or
		// effect anchor is looked up for them.
		m_GameObject_pvpcurrency = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_pvpcurrency").gameObject; 
		m_Label_pvpcurrencyNum = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_pvpcurrency/m_Label_pvpcurrencyNum").GetComponent<UILabel>(); 
		m_GameObject_BadgeCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_BadgeCoin").gameObject; 
		// Three labels use shorter names that differ from their group names: m_Label_BgNum,
		// m_Label_SHNum and m_Label_HhNum. Their paths must be copied from the field comments
		// rather than derived from the group.
		m_Label_BgNum = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_BadgeCoin/m_Label_BgNum").GetComponent<UILabel>(); 
		m_GameObject_SpringHuntCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_SpringHuntCoin").gameObject; 
		m_Label_SHNum = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_SpringHuntCoin/m_Label_SHNum").GetComponent<UILabel>(); 
		m_GameObject_HunterHome = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_HunterHome").gameObject; 
		m_Label_HhNum = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_HunterHome/m_Label_HhNum").GetComponent<UILabel>(); 
		// From the KingCoin group on, each label carries its group's suffix, as with
		// m_Label_KingCoin.
		m_GameObject_KingCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_KingCoin").gameObject; 
		m_Label_KingCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_KingCoin/m_Label_KingCoin").GetComponent<UILabel>(); 
		m_GameObject_UnionCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_UnionCoin").gameObject; 
		m_Label_UnionCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_UnionCoin/m_Label_UnionCoin").GetComponent<UILabel>(); 
		m_GameObject_EquipCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_EquipCoin").gameObject; 
		m_Label_EquipCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_EquipCoin/m_Label_EquipCoin").GetComponent<UILabel>(); 
		m_GameObject_NoManLandCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_NoManLandCoin").gameObject; 
		// This is the last lookup, so a failure here affects only m_Label_NoManLandCoin.
		m_Label_NoManLandCoin = this.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_NoManLandCoin/m_Label_NoManLandCoin").GetComponent<UILabel>(); 
	}
}
