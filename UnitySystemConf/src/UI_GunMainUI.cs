/*
 * Collects references into a prefab that has a top title bar, backgrounds, four numbered slots
 * with identical child layouts, a master group, a Max variant of that group, and a total level
 * label. InitView, overriding UIScriptInfo, resolves each entry with Transform.FindChild on a
 * slash path from the root. It then takes either the node's GameObject or its UILabel or UISprite
 * component. Lookups run in declaration order with no checks after the initial null test on
 * gameObject, so one path missing from the prefab throws and stops the rest.
 */
using UnityEngine;
    public class UI_GunMainUI : UIScriptInfo
    {
	    /// <summary>
	    /// Every lookup here starts with m_uipos/, so this node is the parent of all stored
	    /// references.
	    /// </summary>
	    public UnityEngine.GameObject m_uipos;
	    public UnityEngine.GameObject m_TopTitle;
	    public UnityEngine.GameObject m_Close_Gun;
	    public UISprite m_Sprite_TopBG;
	    public UISprite m_Sprite_bg;
	    public UISprite m_Sprite_bgblack;
	    /// <summary>
	    /// Four slots repeat one field layout, numbered 1 to 4: slot node, model position, name
	    /// label, level node with its number label, a NotHave label and two sprites.
	    /// </summary>
	    public UnityEngine.GameObject m_Gun1;
	    public UnityEngine.GameObject m_ModelPos1;
	    public UILabel m_Label_GunName1;
	    public UnityEngine.GameObject m_GunLvl1;
	    public UILabel m_Label_GunLvlCurNum1;
	    public UILabel m_Label_NotHave1;
	    public UISprite m_Sprite_GunEvoLogo1;
	    public UISprite m_Sprite_GunPoint1;
	    public UnityEngine.GameObject m_Gun2;
	    public UnityEngine.GameObject m_ModelPos2;
	    public UILabel m_Label_GunName2;
	    public UnityEngine.GameObject m_GunLvl2;
	    public UILabel m_Label_GunLvlCurNum2;
	    public UILabel m_Label_NotHave2;
	    public UISprite m_Sprite_GunEvoLogo2;
	    public UISprite m_Sprite_GunPoint2;
	    public UnityEngine.GameObject m_Gun3;
	    public UnityEngine.GameObject m_ModelPos3;
	    public UILabel m_Label_GunName3;
	    public UnityEngine.GameObject m_GunLvl3;
	    public UILabel m_Label_GunLvlCurNum3;
	    public UILabel m_Label_NotHave3;
	    public UISprite m_Sprite_GunEvoLogo3;
	    public UISprite m_Sprite_GunPoint3;
	    public UnityEngine.GameObject m_Gun4;
	    public UnityEngine.GameObject m_ModelPos4;
	    public UILabel m_Label_GunName4;
	    public UnityEngine.GameObject m_GunLvl4;
	    public UILabel m_Label_GunLvlCurNum4;
	    public UILabel m_Label_NotHave4;
	    public UISprite m_Sprite_GunEvoLogo4;
	    public UISprite m_Sprite_GunPoint4;
	    /// <summary>
	    /// Two parallel groups follow: m_MasterGroup has current and next rows, while
	    /// m_MasterGroupMax has only a current row; InitView fills both and chooses neither.
	    /// </summary>
	    public UnityEngine.GameObject m_MasterGroup;
	    public UILabel m_Label_MasterTitleName;
	    public UnityEngine.GameObject m_CurPro;
	    public UILabel m_Label_CurProTitle;
	    public UILabel m_Label_CurProNum;
	    public UILabel m_Label_NextProTitle;
	    public UILabel m_Label_NextProUpTip;
	    public UILabel m_Label_NextProNum;
	    public UILabel m_Label_GunTotalLvl;
	    public UnityEngine.GameObject m_MasterGroupMax;
	    public UILabel m_Label_MasterTitleNameMax;
	    public UnityEngine.GameObject m_CurProMax;
	    public UILabel m_Label_CurProTitleMax;
	    public UILabel m_Label_CurProNumMax;

	    public override void InitView()
	    {
		    // A null gameObject returns here with every field still null.
		    if(gameObject == null)
		    {
			    return;
		    }
		    m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		    m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		    // m_Close_Gun and m_Sprite_TopBG are both children of m_TopTitle, so that node must
		    // exist for three lookups.
		    m_Close_Gun = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_Gun").gameObject;
		    m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		    m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		    m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		    // Slot 1 lookups. Each later slot repeats these eight paths with its own number in
		    // both the slot node and the child names, so a slot renamed in the prefab needs all
		    // eight of its paths changed.
		    m_Gun1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1").gameObject;
		    m_ModelPos1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/m_ModelPos1").gameObject;
		    // The name label sits under an unstored GunName1 node, and the level number label
		    // under m_GunLvl1, which is itself kept as a field.
		    m_Label_GunName1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/GunName1/m_Label_GunName1").GetComponent<UILabel>();
		    m_GunLvl1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/m_GunLvl1").gameObject;
		    m_Label_GunLvlCurNum1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/m_GunLvl1/m_Label_GunLvlCurNum1").GetComponent<UILabel>();
		    // The NotHave label and both sprites are direct children of the slot node.
		    m_Label_NotHave1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/m_Label_NotHave1").GetComponent<UILabel>();
		    m_Sprite_GunEvoLogo1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/m_Sprite_GunEvoLogo1").GetComponent<UISprite>();
		    m_Sprite_GunPoint1 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun1/m_Sprite_GunPoint1").GetComponent<UISprite>();
		    m_Gun2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2").gameObject;
		    m_ModelPos2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/m_ModelPos2").gameObject;
		    m_Label_GunName2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/GunName2/m_Label_GunName2").GetComponent<UILabel>();
		    m_GunLvl2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/m_GunLvl2").gameObject;
		    m_Label_GunLvlCurNum2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/m_GunLvl2/m_Label_GunLvlCurNum2").GetComponent<UILabel>();
		    m_Label_NotHave2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/m_Label_NotHave2").GetComponent<UILabel>();
		    m_Sprite_GunEvoLogo2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/m_Sprite_GunEvoLogo2").GetComponent<UISprite>();
		    m_Sprite_GunPoint2 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun2/m_Sprite_GunPoint2").GetComponent<UISprite>();
		    m_Gun3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3").gameObject;
		    m_ModelPos3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/m_ModelPos3").gameObject;
		    m_Label_GunName3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/GunName3/m_Label_GunName3").GetComponent<UILabel>();
		    m_GunLvl3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/m_GunLvl3").gameObject;
		    m_Label_GunLvlCurNum3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/m_GunLvl3/m_Label_GunLvlCurNum3").GetComponent<UILabel>();
		    m_Label_NotHave3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/m_Label_NotHave3").GetComponent<UILabel>();
		    m_Sprite_GunEvoLogo3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/m_Sprite_GunEvoLogo3").GetComponent<UISprite>();
		    m_Sprite_GunPoint3 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun3/m_Sprite_GunPoint3").GetComponent<UISprite>();
		    // Slot 4 is the last; nothing here loops over slots, so adding one needs new fields
		    // and new lookups.
		    m_Gun4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4").gameObject;
		    m_ModelPos4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/m_ModelPos4").gameObject;
		    m_Label_GunName4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/GunName4/m_Label_GunName4").GetComponent<UILabel>();
		    m_GunLvl4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/m_GunLvl4").gameObject;
		    m_Label_GunLvlCurNum4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/m_GunLvl4/m_Label_GunLvlCurNum4").GetComponent<UILabel>();
		    m_Label_NotHave4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/m_Label_NotHave4").GetComponent<UILabel>();
		    m_Sprite_GunEvoLogo4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/m_Sprite_GunEvoLogo4").GetComponent<UISprite>();
		    m_Sprite_GunPoint4 = gameObject.transform.FindChild("m_uipos/GunGroup/m_Gun4/m_Sprite_GunPoint4").GetComponent<UISprite>();
		    // For the master group, the current row has its own field, m_CurPro, but the next
		    // row's three labels are reached through a NextPro node that is not stored.
		    m_MasterGroup = gameObject.transform.FindChild("m_uipos/m_MasterGroup").gameObject;
		    m_Label_MasterTitleName = gameObject.transform.FindChild("m_uipos/m_MasterGroup/MasterTitle/m_Label_MasterTitleName").GetComponent<UILabel>();
		    m_CurPro = gameObject.transform.FindChild("m_uipos/m_MasterGroup/m_CurPro").gameObject;
		    m_Label_CurProTitle = gameObject.transform.FindChild("m_uipos/m_MasterGroup/m_CurPro/m_Label_CurProTitle").GetComponent<UILabel>();
		    m_Label_CurProNum = gameObject.transform.FindChild("m_uipos/m_MasterGroup/m_CurPro/m_Label_CurProNum").GetComponent<UILabel>();
		    m_Label_NextProTitle = gameObject.transform.FindChild("m_uipos/m_MasterGroup/NextPro/m_Label_NextProTitle").GetComponent<UILabel>();
		    m_Label_NextProUpTip = gameObject.transform.FindChild("m_uipos/m_MasterGroup/NextPro/m_Label_NextProUpTip").GetComponent<UILabel>();
		    m_Label_NextProNum = gameObject.transform.FindChild("m_uipos/m_MasterGroup/NextPro/m_Label_NextProNum").GetComponent<UILabel>();
		    // The total level label is found under TotalLvl, outside both master groups, so it
		    // resolves independently of them.
		    m_Label_GunTotalLvl = gameObject.transform.FindChild("m_uipos/TotalLvl/m_Label_GunTotalLvl").GetComponent<UILabel>();
		    // The Max group mirrors the master group's title and current row but has no next-row
		    // labels; its node names end in Max.
		    m_MasterGroupMax = gameObject.transform.FindChild("m_uipos/m_MasterGroupMax").gameObject;
		    m_Label_MasterTitleNameMax = gameObject.transform.FindChild("m_uipos/m_MasterGroupMax/MasterTitleMax/m_Label_MasterTitleNameMax").GetComponent<UILabel>();
		    m_CurProMax = gameObject.transform.FindChild("m_uipos/m_MasterGroupMax/m_CurProMax").gameObject;
		    m_Label_CurProTitleMax = gameObject.transform.FindChild("m_uipos/m_MasterGroupMax/m_CurProMax/m_Label_CurProTitleMax").GetComponent<UILabel>();
		    // This is the final lookup; an exception on any earlier line leaves this and every
		    // field after the failing one null.
		    m_Label_CurProNumMax = gameObject.transform.FindChild("m_uipos/m_MasterGroupMax/m_CurProMax/m_Label_CurProNumMax").GetComponent<UILabel>();
	    }
    }
