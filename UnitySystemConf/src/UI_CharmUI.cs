/*
 * Binds the widgets of a charm upgrade panel to public fields by resolving fixed child paths under
 * this component's GameObject. InitView runs one pass and must finish before other code reads the
 * fields. Each of the four charm rows pairs a UISlider with a value label and a ProAdd subgroup,
 * which holds an added-value label and up and down arrow sprites. Three upgrade-type buttons carry
 * differing cost labels, followed by two action buttons and the m_Label_MetLeftNum count.
 */
using UnityEngine;using System;using System.Collections.Generic;
public class UI_CharmUI : UIScriptInfo{
public GameObject m_uipos;
public UILabel m_Label_CharmTitle;
/// <summary>
/// Each charm row repeats the same five fields with a row suffix of 1 to 4, so adding a row means
/// adding all five fields and their five lookups in the same pattern.
/// </summary>
public UISlider m_Progress_Charm1;
public UILabel m_Label_CharmProNum1;
public UILabel m_Label_CharmProAddNum1;
/// <summary>
/// The up and down arrows are two separate sprites in the same ProAdd group as the added-value
/// label.
/// </summary>
public UISprite m_Sprite_CharmProUpArr1;
public UISprite m_Sprite_CharmProDownArr1;
public UISlider m_Progress_Charm2;
public UILabel m_Label_CharmProNum2;
public UILabel m_Label_CharmProAddNum2;
public UISprite m_Sprite_CharmProUpArr2;
public UISprite m_Sprite_CharmProDownArr2;
public UISlider m_Progress_Charm3;
public UILabel m_Label_CharmProNum3;
public UILabel m_Label_CharmProAddNum3;
public UISprite m_Sprite_CharmProUpArr3;
public UISprite m_Sprite_CharmProDownArr3;
public UISlider m_Progress_Charm4;
public UILabel m_Label_CharmProNum4;
public UILabel m_Label_CharmProAddNum4;
public UISprite m_Sprite_CharmProUpArr4;
public UISprite m_Sprite_CharmProDownArr4;
/// <summary>
/// The upgrade types differ in their cost labels: type 1 has only a Met count, type 2 adds a Gold
/// count and type 3 adds a Diam count, each under its own UpTypeConsume child of the button.
/// </summary>
public GameObject m_Button_UpType1;
public UISprite m_Background_UpType1;
public UILabel m_Label_ConsumeMetNum1;
public GameObject m_Button_UpType2;
public UISprite m_Background_UpType2;
public UILabel m_Label_ConsumeMetNum2;
public UILabel m_Label_ConsumeGoldNum2;
public GameObject m_Button_UpType3;
public UISprite m_Background_UpType3;
public UILabel m_Label_ConsumeMetNum3;
public UILabel m_Label_ConsumeDiamNum3;
public GameObject m_Button_CharmUp;
public GameObject m_Button_CharmUpConfirm;
public UILabel m_Label_MetLeftNum;

public override void InitView(){
	// Unity's overloaded == treats a destroyed object as null, so a torn-down view skips every
	// lookup.
	if (gameObject == null) {
	return;
	}
// Paths are relative to this transform. A renamed or moved prefab child makes FindChild return
// null and the chained call throw, leaving the remaining fields unset.
m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
m_Label_CharmTitle = gameObject.transform.FindChild("m_uipos/m_Label_CharmTitle").GetComponent<UILabel>();
// The progress bars are read as UISlider components; GetComponent returns null rather than
// throwing if the child has no UISlider.
m_Progress_Charm1 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm1/m_Progress_Charm1").GetComponent<UISlider>();
m_Label_CharmProNum1 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm1/m_Label_CharmProNum1").GetComponent<UILabel>();
// The added-value label and both arrows sit one level deeper than the slider, under ProAdd1, and
// the other rows use the same depth with their own suffix.
m_Label_CharmProAddNum1 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm1/ProAdd1/m_Label_CharmProAddNum1").GetComponent<UILabel>();
m_Sprite_CharmProUpArr1 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm1/ProAdd1/m_Sprite_CharmProUpArr1").GetComponent<UISprite>();
m_Sprite_CharmProDownArr1 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm1/ProAdd1/m_Sprite_CharmProDownArr1").GetComponent<UISprite>();
m_Progress_Charm2 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm2/m_Progress_Charm2").GetComponent<UISlider>();
m_Label_CharmProNum2 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm2/m_Label_CharmProNum2").GetComponent<UILabel>();
m_Label_CharmProAddNum2 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm2/ProAdd2/m_Label_CharmProAddNum2").GetComponent<UILabel>();
m_Sprite_CharmProUpArr2 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm2/ProAdd2/m_Sprite_CharmProUpArr2").GetComponent<UISprite>();
m_Sprite_CharmProDownArr2 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm2/ProAdd2/m_Sprite_CharmProDownArr2").GetComponent<UISprite>();
m_Progress_Charm3 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm3/m_Progress_Charm3").GetComponent<UISlider>();
m_Label_CharmProNum3 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm3/m_Label_CharmProNum3").GetComponent<UILabel>();
m_Label_CharmProAddNum3 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm3/ProAdd3/m_Label_CharmProAddNum3").GetComponent<UILabel>();
m_Sprite_CharmProUpArr3 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm3/ProAdd3/m_Sprite_CharmProUpArr3").GetComponent<UISprite>();
m_Sprite_CharmProDownArr3 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm3/ProAdd3/m_Sprite_CharmProDownArr3").GetComponent<UISprite>();
m_Progress_Charm4 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm4/m_Progress_Charm4").GetComponent<UISlider>();
m_Label_CharmProNum4 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm4/m_Label_CharmProNum4").GetComponent<UILabel>();
m_Label_CharmProAddNum4 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm4/ProAdd4/m_Label_CharmProAddNum4").GetComponent<UILabel>();
m_Sprite_CharmProUpArr4 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm4/ProAdd4/m_Sprite_CharmProUpArr4").GetComponent<UISprite>();
m_Sprite_CharmProDownArr4 = gameObject.transform.FindChild("m_uipos/CharmGroup/Charm4/ProAdd4/m_Sprite_CharmProDownArr4").GetComponent<UISprite>();
// Each upgrade-type button is stored as a GameObject, while its background is fetched as a
// UISprite from a child of the same button.
m_Button_UpType1 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType1").gameObject;
m_Background_UpType1 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType1/m_Background_UpType1").GetComponent<UISprite>();
m_Label_ConsumeMetNum1 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType1/UpTypeConsume1/m_Label_ConsumeMetNum1").GetComponent<UILabel>();
m_Button_UpType2 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType2").gameObject;
m_Background_UpType2 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType2/m_Background_UpType2").GetComponent<UISprite>();
m_Label_ConsumeMetNum2 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType2/UpTypeConsume2/m_Label_ConsumeMetNum2").GetComponent<UILabel>();
m_Label_ConsumeGoldNum2 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType2/UpTypeConsume2/m_Label_ConsumeGoldNum2").GetComponent<UILabel>();
m_Button_UpType3 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType3").gameObject;
m_Background_UpType3 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType3/m_Background_UpType3").GetComponent<UISprite>();
m_Label_ConsumeMetNum3 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType3/UpTypeConsume3/m_Label_ConsumeMetNum3").GetComponent<UILabel>();
m_Label_ConsumeDiamNum3 = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_UpType3/UpTypeConsume3/m_Label_ConsumeDiamNum3").GetComponent<UILabel>();
// The upgrade and confirm buttons are siblings of the type buttons under CharmUpType, not children
// of them.
m_Button_CharmUp = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_CharmUp").gameObject;
m_Button_CharmUpConfirm = gameObject.transform.FindChild("m_uipos/CharmUpType/m_Button_CharmUpConfirm").gameObject;
// The remaining-count label sits in a separate CharmMetLeft container that has no field.
m_Label_MetLeftNum = gameObject.transform.FindChild("m_uipos/CharmMetLeft/m_Label_MetLeftNum").GetComponent<UILabel>();
	}
}
