/*
 * Binds the widgets of the VIP recharge screen to public fields. The prefab has four top-level
 * branches under this object. m_TopTitle holds the close control. m_uipos holds the progress
 * slider, pay buttons, level display and a drag box containing the recharge panel. m_vipuipos
 * holds the paging buttons, rebate labels and scrollable VIP text, and uikuangjiapos holds two
 * frame sprites. InitView resolves each widget by its full path from the root and stores either
 * the GameObject or its UISlider, UILabel or UISprite component.
 */
using UnityEngine;

public class UI_RechargeVipUI : UIScriptInfo
{
	// /m_TopTitle/
	public GameObject m_TopTitle;
	
	// /m_TopTitle/m_Sprite_TopBG
	public UISprite m_Sprite_TopBG;
	
	// /m_TopTitle/m_Close_Recharge
	public GameObject m_Close_Recharge;
	
	// /m_uipos/
	public GameObject m_uipos;
	
	// /m_uipos/m_vipschedulebar
	public UISlider m_vipschedulebar;
	
	// /m_uipos/m_vipschedulebar/m_Label_vipschedulebar
	public UILabel m_Label_vipschedulebar;
	
	// /m_uipos/m_Button_seevip
	public GameObject m_Button_seevip;
	
	// /m_uipos/m_Button_seevip/m_Sprite_seevipMark
	public UISprite m_Sprite_seevipMark;
	
	// /m_uipos/m_Button_AtOncePay
	public GameObject m_Button_AtOncePay;
	
	// /m_uipos/m_vipschedule
	public GameObject m_vipschedule;
	
	// /m_uipos/m_vipschedule/m_Label_conditions1
	public UILabel m_Label_conditions1;
	
	// /m_uipos/m_vipschedule/m_Label_conditions2
	public UILabel m_Label_conditions2;
	
	// /m_uipos/m_vipschedule/m_Sprite_diamond
	public UISprite m_Sprite_diamond;
	
	// /m_uipos/m_vipschedule/m_VipLevel_BG
	public UISprite m_VipLevel_BG;
	
	// /m_uipos/m_vipschedule/m_VipLevel_BG/m_VipEffPos
	public GameObject m_VipEffPos;
	
	// /m_uipos/m_vipschedule/m_Label_VipLevel1
	public UILabel m_Label_VipLevel1;
	
	// /m_uipos/m_vipschedule/m_VipLevel_BG1
	public UISprite m_VipLevel_BG1;
	
	// /m_uipos/m_vipschedule/m_Sprite_diamondbg2
	public UISprite m_Sprite_diamondbg2;
	
	// /m_uipos/m_vipschedule/m_Label_conditionsmax
	public UILabel m_Label_conditionsmax;
	
	// /m_uipos/m_DragBox_Recharge
	public GameObject m_DragBox_Recharge;
	
	// /m_uipos/m_DragBox_Recharge/m_Panel_Recharge
	public GameObject m_Panel_Recharge;
	
	// /m_uipos/m_Sprite_VIPLV
	public UISprite m_Sprite_VIPLV;
	
	// /m_uipos/m_noviplabel
	public UILabel m_noviplabel;
	
	// /m_vipuipos/
	public GameObject m_vipuipos;
	
	// /m_vipuipos/m_Label_rebateold
	public UILabel m_Label_rebateold;
	
	// /m_vipuipos/m_Label_rebatenew
	public UILabel m_Label_rebatenew;
	
	// /m_vipuipos/m_Sprite_ItemIcon
	public UISprite m_Sprite_ItemIcon;
	
	// /m_vipuipos/m_Button_downpage
	public GameObject m_Button_downpage;
	
	// /m_vipuipos/m_Button_downpage/m_Label_downpage
	public UILabel m_Label_downpage;
	
	// /m_vipuipos/m_Button_downpage/m_Sprite_downpageMark
	public UISprite m_Sprite_downpageMark;
	
	// /m_vipuipos/m_Button_uppage
	public GameObject m_Button_uppage;
	
	// /m_vipuipos/m_Button_uppage/m_Label_uppage
	public UILabel m_Label_uppage;
	
	// /m_vipuipos/m_Button_uppage/m_Sprite_uppageMark
	public UISprite m_Sprite_uppageMark;
	
	// /m_vipuipos/m_Label_VipLevel
	public UILabel m_Label_VipLevel;
	
	// /m_vipuipos/m_Label_ItemName
	public UILabel m_Label_ItemName;
	
	// /m_vipuipos/m_Button_sellvip
	public GameObject m_Button_sellvip;
	
	// /m_vipuipos/m_Button_sellvip/m_Sprite_sellvipMark
	public UISprite m_Sprite_sellvipMark;
	
	// /m_vipuipos/DragBox_VipText/Panel_VipText/m_Label_VipText
	public UILabel m_Label_VipText;
	
	// /m_vipuipos/Sprite_Tbg2/VipLevel2_BG/m_VipFlash2
	public UISprite m_VipFlash2;
	
	// /m_vipuipos/m_Sprite_diamond1
	public UISprite m_Sprite_diamond1;
	
	// /m_vipuipos/m_complete_buy
	public GameObject m_complete_buy;
	
	// /uikuangjiapos/m_Sprite_bgm8left
	public UISprite m_Sprite_bgm8left;
	
	// /uikuangjiapos/m_Sprite_bgm8left/m_Sprite_bgm8right
	public UISprite m_Sprite_bgm8right;
	
	
	/// <summary>
	/// Each assignment is independent and searches from this object's transform, so order only
	/// matters when a lookup fails. A missing node makes FindChild return null, the chained
	/// .gameObject or GetComponent call throws NullReferenceException, and every field below it
	/// keeps its prior value.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded == treats a destroyed object as null, so this returns without
		// touching any field.
		if (this.gameObject == null)
		{
			return; 
		}
		// Here m_TopTitle sits at the root, outside m_uipos, unlike the node of the same name in
		// UI_RechargeGiftNewUI.
		m_TopTitle = this.gameObject.transform.FindChild("m_TopTitle").gameObject; 
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>(); 
		m_Close_Recharge = this.gameObject.transform.FindChild("m_TopTitle/m_Close_Recharge").gameObject; 
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject; 
		// The progress bar is fetched as NGUI's UISlider, not as a sprite. GetComponent returns
		// null if the node lacks that component, and that goes unnoticed until the field is used.
		m_vipschedulebar = this.gameObject.transform.FindChild("m_uipos/m_vipschedulebar").GetComponent<UISlider>(); 
		m_Label_vipschedulebar = this.gameObject.transform.FindChild("m_uipos/m_vipschedulebar/m_Label_vipschedulebar").GetComponent<UILabel>(); 
		m_Button_seevip = this.gameObject.transform.FindChild("m_uipos/m_Button_seevip").gameObject; 
		m_Sprite_seevipMark = this.gameObject.transform.FindChild("m_uipos/m_Button_seevip/m_Sprite_seevipMark").GetComponent<UISprite>(); 
		// m_Button_AtOncePay is held as a bare GameObject, with no button component looked up.
		m_Button_AtOncePay = this.gameObject.transform.FindChild("m_uipos/m_Button_AtOncePay").gameObject; 
		m_vipschedule = this.gameObject.transform.FindChild("m_uipos/m_vipschedule").gameObject; 
		m_Label_conditions1 = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_conditions1").GetComponent<UILabel>(); 
		m_Label_conditions2 = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_conditions2").GetComponent<UILabel>(); 
		m_Sprite_diamond = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Sprite_diamond").GetComponent<UISprite>(); 
		// m_VipLevel_BG is a sprite that also parents m_VipEffPos, which is fetched as a bare
		// GameObject.
		m_VipLevel_BG = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_VipLevel_BG").GetComponent<UISprite>(); 
		m_VipEffPos = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_VipLevel_BG/m_VipEffPos").gameObject; 
		m_Label_VipLevel1 = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_VipLevel1").GetComponent<UILabel>(); 
		m_VipLevel_BG1 = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_VipLevel_BG1").GetComponent<UISprite>(); 
		m_Sprite_diamondbg2 = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Sprite_diamondbg2").GetComponent<UISprite>(); 
		m_Label_conditionsmax = this.gameObject.transform.FindChild("m_uipos/m_vipschedule/m_Label_conditionsmax").GetComponent<UILabel>(); 
		// Only the drag box and the panel inside it are cached, both as GameObjects. The entries
		// inside the panel are not looked up here.
		m_DragBox_Recharge = this.gameObject.transform.FindChild("m_uipos/m_DragBox_Recharge").gameObject; 
		m_Panel_Recharge = this.gameObject.transform.FindChild("m_uipos/m_DragBox_Recharge/m_Panel_Recharge").gameObject; 
		m_Sprite_VIPLV = this.gameObject.transform.FindChild("m_uipos/m_Sprite_VIPLV").GetComponent<UISprite>(); 
		// m_noviplabel sits directly under m_uipos as a sibling of m_Sprite_VIPLV, not inside
		// m_vipschedule.
		m_noviplabel = this.gameObject.transform.FindChild("m_uipos/m_noviplabel").GetComponent<UILabel>(); 
		// m_vipuipos is a second root-level branch, separate from m_uipos, and the fields below
		// all resolve under it.
		m_vipuipos = this.gameObject.transform.FindChild("m_vipuipos").gameObject; 
		m_Label_rebateold = this.gameObject.transform.FindChild("m_vipuipos/m_Label_rebateold").GetComponent<UILabel>(); 
		m_Label_rebatenew = this.gameObject.transform.FindChild("m_vipuipos/m_Label_rebatenew").GetComponent<UILabel>(); 
		m_Sprite_ItemIcon = this.gameObject.transform.FindChild("m_vipuipos/m_Sprite_ItemIcon").GetComponent<UISprite>(); 
		// The down-page and up-page buttons mirror each other, and each one's label and mark
		// sprite are found beneath that button's node.
		m_Button_downpage = this.gameObject.transform.FindChild("m_vipuipos/m_Button_downpage").gameObject; 
		m_Label_downpage = this.gameObject.transform.FindChild("m_vipuipos/m_Button_downpage/m_Label_downpage").GetComponent<UILabel>(); 
		m_Sprite_downpageMark = this.gameObject.transform.FindChild("m_vipuipos/m_Button_downpage/m_Sprite_downpageMark").GetComponent<UISprite>(); 
		m_Button_uppage = this.gameObject.transform.FindChild("m_vipuipos/m_Button_uppage").gameObject; 
		m_Label_uppage = this.gameObject.transform.FindChild("m_vipuipos/m_Button_uppage/m_Label_uppage").GetComponent<UILabel>(); 
		m_Sprite_uppageMark = this.gameObject.transform.FindChild("m_vipuipos/m_Button_uppage/m_Sprite_uppageMark").GetComponent<UISprite>(); 
		m_Label_VipLevel = this.gameObject.transform.FindChild("m_vipuipos/m_Label_VipLevel").GetComponent<UILabel>(); 
		m_Label_ItemName = this.gameObject.transform.FindChild("m_vipuipos/m_Label_ItemName").GetComponent<UILabel>(); 
		m_Button_sellvip = this.gameObject.transform.FindChild("m_vipuipos/m_Button_sellvip").gameObject; 
		m_Sprite_sellvipMark = this.gameObject.transform.FindChild("m_vipuipos/m_Button_sellvip/m_Sprite_sellvipMark").GetComponent<UISprite>(); 
		// The path passes through DragBox_VipText and Panel_VipText, which have no fields of their
		// own. Only the label at the end is cached, yet renaming either parent breaks the lookup.
		m_Label_VipText = this.gameObject.transform.FindChild("m_vipuipos/DragBox_VipText/Panel_VipText/m_Label_VipText").GetComponent<UILabel>(); 
		// Same pattern: Sprite_Tbg2 and VipLevel2_BG are traversed but not stored.
		m_VipFlash2 = this.gameObject.transform.FindChild("m_vipuipos/Sprite_Tbg2/VipLevel2_BG/m_VipFlash2").GetComponent<UISprite>(); 
		m_Sprite_diamond1 = this.gameObject.transform.FindChild("m_vipuipos/m_Sprite_diamond1").GetComponent<UISprite>(); 
		m_complete_buy = this.gameObject.transform.FindChild("m_vipuipos/m_complete_buy").gameObject; 
		// uikuangjiapos is a fourth root-level branch with no field of its own.
		m_Sprite_bgm8left = this.gameObject.transform.FindChild("uikuangjiapos/m_Sprite_bgm8left").GetComponent<UISprite>(); 
		// The right sprite is a child of the left sprite, so moving or renaming m_Sprite_bgm8left
		// breaks both lookups.
		m_Sprite_bgm8right = this.gameObject.transform.FindChild("uikuangjiapos/m_Sprite_bgm8left/m_Sprite_bgm8right").GetComponent<UISprite>(); 
	}
}
