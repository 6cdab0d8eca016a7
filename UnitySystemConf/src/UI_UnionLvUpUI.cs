/*
 * Binds a union level-up panel to its child hierarchy. InitView walks fixed child paths under the
 * panel's root GameObject and stores each node, or its UILabel, UISprite or UISlider component, in
 * a public field. The fields cover a contribution total, four progress nodes with four sliders and
 * their reached-reward messages, and three add-contribution entries. They also cover a confirm
 * dialog with three cost entries and a reward-drop view with an item block and effect anchors.
 * Nothing is computed here, so any reader of these fields needs InitView to have run first on a
 * live gameObject.
 */
using UnityEngine;

//联盟升级
public class UI_UnionLvUpUI : UIScriptInfo
{
	
    /// <summary>
    /// Container node for the whole panel: every path InitView resolves begins with its name,
    /// though each lookup starts from the panel root rather than going through this field.
    /// </summary>
    public GameObject m_uipos;

	//公会贡献值
	public UILabel m_Label_UnionContributionNum;

	//贡献进度1
	public UILabel m_Label_ProcessNum1;

	//贡献进度2
	public UILabel m_Label_ProcessNum2;

	/// <summary>
	/// Found directly under m_uipos beside the two progress-number labels, not inside the
	/// UnionContribution group that holds the nodes and sliders.
	/// </summary>
	public UILabel m_Label_DoubleMarkDec;

	//进度节点1
	public GameObject m_Button_Point1;
	/// <summary>
	/// The label and sprite for node 1 are children of m_Button_Point1, so they must stay under
	/// that button for their paths to resolve; nodes 2 to 4 use the same layout.
	/// </summary>
	public UILabel m_Label_Point1;
	public UISprite m_Sprite_Point1;

	//进度节点2
	public GameObject m_Button_Point2;
	public UILabel m_Label_Point2;
	public UISprite m_Sprite_Point2;

	//进度节点3
	public GameObject m_Button_Point3;
	public UILabel m_Label_Point3;
	public UISprite m_Sprite_Point3;

	//进度节点4
	public GameObject m_Button_Point4;
	public UILabel m_Label_Point4;
	public UISprite m_Sprite_Point4;

	//进度条1
	public UISlider m_UnionContribution1;
	/// <summary>
	/// The fill sprite is a child of its slider. Sliders and progress nodes are numbered 1 to 4,
	/// while the add-contribution entries below are numbered 0 to 2.
	/// </summary>
	public UISprite m_Foreground_UnionContribution1;

	//达到消息一
	public GameObject m_GetMessage1;
	/// <summary>
	/// The item-count label is nested inside the item-name label rather than beside it, so
	/// reparenting the name label breaks the count lookup; messages 2 to 4 are built the same way.
	/// </summary>
	public UILabel m_Label_GetItemName1;
	public UILabel m_Label_ItemNum1;

	//进度条2
	public UISlider m_UnionContribution2;
	public UISprite m_Foreground_UnionContribution2;

	//达到消息二
	public GameObject m_GetMessage2;
	public UILabel m_Label_GetItemName2;
	public UILabel m_Label_ItemNum2;

	//进度条3
	public UISlider m_UnionContribution3;
	public UISprite m_Foreground_UnionContribution3;

	//达到消息三
	public GameObject m_GetMessage3;
	public UILabel m_Label_GetItemName3;
	public UILabel m_Label_ItemNum3;

	//进度条4
	public UISlider m_UnionContribution4;
	public UISprite m_Foreground_UnionContribution4;

	//达到消息四
	public GameObject m_GetMessage4;
	public UILabel m_Label_GetItemName4;
	public UILabel m_Label_ItemNum4;

	//按钮0
	public GameObject m_Button_Add0;
	/// <summary>
	/// The price label sits inside the button itself, while the title, description, added-amount
	/// and already-added labels are siblings of the button; entries 1 and 2 share this shape.
	/// </summary>
	public UILabel m_Label_AddPrice0;
	public UILabel m_Label_AddTitle0;
	public UILabel m_Label_AddDec0;
	//+0贡献值
	public UILabel m_Label_Add0;
	public UILabel m_Label_HadAdd0;

	//按钮1
	public GameObject m_Button_Add1;
	public UILabel m_Label_AddPrice1;
	public UILabel m_Label_AddTitle1;
	public UILabel m_Label_AddDec1;
	//+0贡献值
	public UILabel m_Label_Add1;
	public UILabel m_Label_HadAdd1;

	//按钮2
	public GameObject m_Button_Add2;
	public UILabel m_Label_AddPrice2;
	public UILabel m_Label_AddTitle2;
	public UILabel m_Label_AddDec2;
	//+0贡献值
	public UILabel m_Label_Add2;
	public UILabel m_Label_HadAdd2;

	//关闭联盟按钮
	public GameObject m_Button_Close;


	//加号确定窗口
	public GameObject m_GameObject_AddConfirm;

	//确定按钮
	public GameObject m_Button_Confirm;
	/// <summary>
	/// The background and label are children of the confirm button, which itself sits inside
	/// m_GameObject_AddConfirm.
	/// </summary>
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;

	//关闭加号确定窗口按钮
	public GameObject m_Button_CloseAddConfirm;

	//确定界面消耗0按钮
	public GameObject m_GameObject_AddConfirm0;
	/// <summary>
	/// The three cost entries carry suffixes 0 to 2, the same numbers as m_Button_Add0 to
	/// m_Button_Add2, and each holds its four labels as direct children.
	/// </summary>
	public UILabel m_Label_AddConfirm0;
	public UILabel m_Label_AddConfirmDec0;
	public UILabel m_Label_AddConfirmPrice0;
	public UILabel m_Label_AddConfirmTitle0;

	//确定界面消耗1按钮
	public GameObject m_GameObject_AddConfirm1;
	/// <summary>
	/// Declared in a different order from entry 0, but each label is found by its own name, so
	/// declaration order has no effect.
	/// </summary>
	public UILabel m_Label_AddConfirmTitle1;
	public UILabel m_Label_AddConfirmPrice1;
	public UILabel m_Label_AddConfirmDec1;
	public UILabel m_Label_AddConfirm1;

	//确定界面消耗2按钮
	public GameObject m_GameObject_AddConfirm2;
	public UILabel m_Label_AddConfirm2;
	public UILabel m_Label_AddConfirmDec2;
	
	public UILabel m_Label_AddConfirmPrice2;
	public UILabel m_Label_AddConfirmTitle2;


	
    //全部达成获得界面
	public GameObject m_GameObject_RewardDrop;
	
	//确定按钮
	public GameObject m_ButtonReward_Confirm;
	public UILabel m_LabelReward_Confirm;
	
	//光效Sprite
	public UISprite m_Sprite_Light;
	//道具的位置
	public GameObject m_ItemIconPos;
	public UISprite m_ItemIcon;
	public UILabel m_ItemName;
	public UILabel m_ItemNum;
	public UISprite m_ItemQuality;
	public GameObject m_ItemDrop;
	/// <summary>
	/// Distinct from m_ItemName: this label sits under m_ItemDrop, while m_ItemName sits under
	/// m_ItemIconPos.
	/// </summary>
	public UILabel m_Label_ItemName;
	
	/// <summary>
	/// Three anchor nodes under an EffectPos group in the reward view that is not stored itself;
	/// only their GameObjects are kept, with no component fetched.
	/// </summary>
	public GameObject m_effectpostitle;
	public GameObject m_effectposfire;
	public GameObject m_effectposcircle;



    /// <summary>
    /// Fills every field from the child hierarchy. Each path is resolved from the panel root, so
    /// the lookups do not depend on one another and can be reordered. FindChild returns null for a
    /// path that does not exist, so a renamed or moved node makes the chained .gameObject or
    /// GetComponent call throw. A node that exists but lacks the requested component leaves its
    /// field null instead.
    /// </summary>
    public override void InitView()
    {
        // Without a live gameObject there is nothing to search, so every field keeps whatever it
        // held before the call.
        if (gameObject == null)
        {
            return;
        }

        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;

		// These four labels are direct children of m_uipos; from here on, groups such as
		// UnionContribution and GameObject_AddContribution appear only as path segments and are
		// never stored.
		m_Label_UnionContributionNum  = gameObject.transform.FindChild("m_uipos/m_Label_UnionContributionNum").GetComponent< UILabel >();
		m_Label_ProcessNum1  = gameObject.transform.FindChild("m_uipos/m_Label_ProcessNum1").GetComponent< UILabel >();
		m_Label_ProcessNum2  = gameObject.transform.FindChild("m_uipos/m_Label_ProcessNum2").GetComponent< UILabel >();
		m_Label_DoubleMarkDec  = gameObject.transform.FindChild("m_uipos/m_Label_DoubleMarkDec").GetComponent< UILabel >();
		// Progress nodes 1 to 4: each button is stored as a GameObject, while its label and sprite
		// are fetched as components one level deeper.
		m_Button_Point1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point1").gameObject;
		m_Label_Point1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point1/m_Label_Point1").GetComponent< UILabel >();
		m_Sprite_Point1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point1/m_Sprite_Point1").GetComponent< UISprite >();
		m_Button_Point2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point2").gameObject;
		m_Label_Point2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point2/m_Label_Point2").GetComponent< UILabel >();
		m_Sprite_Point2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point2/m_Sprite_Point2").GetComponent< UISprite >();
		m_Button_Point3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point3").gameObject;
		m_Label_Point3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point3/m_Label_Point3").GetComponent< UILabel >();
		m_Sprite_Point3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point3/m_Sprite_Point3").GetComponent< UISprite >();
		m_Button_Point4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point4").gameObject;
		m_Label_Point4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point4/m_Label_Point4").GetComponent< UILabel >();
		m_Sprite_Point4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_Button_Point4/m_Sprite_Point4").GetComponent< UISprite >();
		// For each slider, the fill sprite and reward message come from inside the slider, and the
		// item count from inside the item-name label. For slider 1 the count path is
		// m_UnionContribution1/m_GetMessage1/m_Label_GetItemName1/m_Label_ItemNum1.
		m_UnionContribution1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution1").GetComponent< UISlider >();
		m_Foreground_UnionContribution1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution1/m_Foreground_UnionContribution1").GetComponent< UISprite >();
		m_GetMessage1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution1/m_GetMessage1").gameObject;
		m_Label_GetItemName1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution1/m_GetMessage1/m_Label_GetItemName1").GetComponent< UILabel >();
		m_Label_ItemNum1  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution1/m_GetMessage1/m_Label_GetItemName1/m_Label_ItemNum1").GetComponent< UILabel >();
		m_UnionContribution2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution2").GetComponent< UISlider >();
		m_Foreground_UnionContribution2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution2/m_Foreground_UnionContribution2").GetComponent< UISprite >();
		m_GetMessage2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution2/m_GetMessage2").gameObject;
		m_Label_GetItemName2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution2/m_GetMessage2/m_Label_GetItemName2").GetComponent< UILabel >();
		m_Label_ItemNum2  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution2/m_GetMessage2/m_Label_GetItemName2/m_Label_ItemNum2").GetComponent< UILabel >();
		m_UnionContribution3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution3").GetComponent< UISlider >();
		m_Foreground_UnionContribution3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution3/m_Foreground_UnionContribution3").GetComponent< UISprite >();
		m_GetMessage3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution3/m_GetMessage3").gameObject;
		m_Label_GetItemName3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution3/m_GetMessage3/m_Label_GetItemName3").GetComponent< UILabel >();
		m_Label_ItemNum3  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution3/m_GetMessage3/m_Label_GetItemName3/m_Label_ItemNum3").GetComponent< UILabel >();
		m_UnionContribution4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution4").GetComponent< UISlider >();
		m_Foreground_UnionContribution4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution4/m_Foreground_UnionContribution4").GetComponent< UISprite >();
		m_GetMessage4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution4/m_GetMessage4").gameObject;
		m_Label_GetItemName4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution4/m_GetMessage4/m_Label_GetItemName4").GetComponent< UILabel >();
		m_Label_ItemNum4  = gameObject.transform.FindChild("m_uipos/UnionContribution/m_UnionContribution4/m_GetMessage4/m_Label_GetItemName4/m_Label_ItemNum4").GetComponent< UILabel >();
		// Each add entry resolves six nodes: the button, its price label one level below the
		// button, and four labels beside the button under GameObject_AddN.
		m_Button_Add0  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add0/m_Button_Add0").gameObject;
		m_Label_AddPrice0  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add0/m_Button_Add0/m_Label_AddPrice0").GetComponent< UILabel >();
		m_Label_AddTitle0  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add0/m_Label_AddTitle0").GetComponent< UILabel >();
		m_Label_AddDec0  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add0/m_Label_AddDec0").GetComponent< UILabel >();
		m_Label_Add0  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add0/m_Label_Add0").GetComponent< UILabel >();
		m_Label_HadAdd0  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add0/m_Label_HadAdd0").GetComponent< UILabel >();
		m_Button_Add1  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add1/m_Button_Add1").gameObject;
		m_Label_AddPrice1  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add1/m_Button_Add1/m_Label_AddPrice1").GetComponent< UILabel >();
		m_Label_AddTitle1  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add1/m_Label_AddTitle1").GetComponent< UILabel >();
		m_Label_AddDec1  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add1/m_Label_AddDec1").GetComponent< UILabel >();
		m_Label_Add1  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add1/m_Label_Add1").GetComponent< UILabel >();
		m_Label_HadAdd1  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add1/m_Label_HadAdd1").GetComponent< UILabel >();
		m_Button_Add2  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add2/m_Button_Add2").gameObject;
		m_Label_AddPrice2  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add2/m_Button_Add2/m_Label_AddPrice2").GetComponent< UILabel >();
		m_Label_AddTitle2  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add2/m_Label_AddTitle2").GetComponent< UILabel >();
		m_Label_AddDec2  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add2/m_Label_AddDec2").GetComponent< UILabel >();
		m_Label_Add2  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add2/m_Label_Add2").GetComponent< UILabel >();
		m_Label_HadAdd2  = gameObject.transform.FindChild("m_uipos/GameObject_AddContribution/GameObject_Add2/m_Label_HadAdd2").GetComponent< UILabel >();
		// The close button sits straight under m_uipos, outside both the add-contribution group
		// and the confirm dialog.
		m_Button_Close  = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		// The confirm dialog and everything in it resolve under m_uipos/m_GameObject_AddConfirm:
		// the confirm and close buttons plus the three cost entries.
		m_GameObject_AddConfirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm").gameObject;
		m_Button_Confirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_Button_Confirm").gameObject;
		m_Background_Confirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_Button_Confirm/m_Background_Confirm").GetComponent< UISprite >();
		m_Label_Confirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_Button_Confirm/m_Label_Confirm").GetComponent< UILabel >();
		m_Button_CloseAddConfirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_Button_CloseAddConfirm").gameObject;
		// Cost entry 0; entries 1 and 2 below resolve the same four labels under their own groups.
		m_GameObject_AddConfirm0  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm0").gameObject;
		m_Label_AddConfirm0  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm0/m_Label_AddConfirm0").GetComponent< UILabel >();
		m_Label_AddConfirmDec0  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm0/m_Label_AddConfirmDec0").GetComponent< UILabel >();
		m_Label_AddConfirmPrice0  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm0/m_Label_AddConfirmPrice0").GetComponent< UILabel >();
		m_Label_AddConfirmTitle0  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm0/m_Label_AddConfirmTitle0").GetComponent< UILabel >();
		m_GameObject_AddConfirm1  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm1").gameObject;
		m_Label_AddConfirmTitle1  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm1/m_Label_AddConfirmTitle1").GetComponent< UILabel >();
		m_Label_AddConfirmPrice1  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm1/m_Label_AddConfirmPrice1").GetComponent< UILabel >();
		m_Label_AddConfirmDec1  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm1/m_Label_AddConfirmDec1").GetComponent< UILabel >();
		m_Label_AddConfirm1  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm1/m_Label_AddConfirm1").GetComponent< UILabel >();
		m_GameObject_AddConfirm2  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm2").gameObject;
		m_Label_AddConfirm2  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm2/m_Label_AddConfirm2").GetComponent< UILabel >();
		m_Label_AddConfirmDec2  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm2/m_Label_AddConfirmDec2").GetComponent< UILabel >();
		m_Label_AddConfirmPrice2  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm2/m_Label_AddConfirmPrice2").GetComponent< UILabel >();
		m_Label_AddConfirmTitle2  = gameObject.transform.FindChild("m_uipos/m_GameObject_AddConfirm/m_GameObject_AddConfirm2/m_Label_AddConfirmTitle2").GetComponent< UILabel >();
		
		// The reward-drop view groups the reward confirm button, light sprite, item icon block,
		// drop label and effect anchors.
		m_GameObject_RewardDrop  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop").gameObject;
		
		// The reward confirm button's label is its child, mirroring the layout of the add-confirm
		// button.
		m_ButtonReward_Confirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ButtonReward_Confirm").gameObject;
		m_LabelReward_Confirm  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ButtonReward_Confirm/m_LabelReward_Confirm").GetComponent< UILabel >();

		//光效
		m_Sprite_Light  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_Sprite_Light").GetComponent< UISprite >();
		// The icon, name, count and quality are all fetched from inside m_ItemIconPos.
		m_ItemIconPos  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemIconPos").gameObject;
		m_ItemIcon  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemIconPos/m_ItemIcon").GetComponent< UISprite >();
		m_ItemName  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemIconPos/m_ItemName").GetComponent< UILabel >();
		m_ItemNum  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemIconPos/m_ItemNum").GetComponent< UILabel >();
		m_ItemQuality  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemIconPos/m_ItemQuality").GetComponent< UISprite >();
		m_ItemDrop  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemDrop").gameObject;
		m_Label_ItemName  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/m_ItemDrop/m_Label_ItemName").GetComponent< UILabel >();
		
		// The EffectPos step in these three paths must exist, or the lookup returns null and the
		// .gameObject access throws.
		m_effectpostitle  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/EffectPos/m_effectpostitle").gameObject;
		
		m_effectposfire  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/EffectPos/m_effectposfire").gameObject;

		m_effectposcircle  = gameObject.transform.FindChild("m_uipos/m_GameObject_RewardDrop/EffectPos/m_effectposcircle").gameObject;
	}
}
