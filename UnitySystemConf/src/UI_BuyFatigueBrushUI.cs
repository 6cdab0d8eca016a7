/*
 * Binds the widgets of an item purchase popup to public fields by resolving fixed child paths
 * under this component's GameObject, once per InitView call. The item icon sprite and the name
 * label share the m_ItemIcon container. The confirm, use and close buttons are stored as
 * GameObjects, and only the confirm button's background is fetched as a sprite. The title and the
 * dark background come from GameObject_bgm, which has no field of its own.
 */
using UnityEngine;using System;using System.Collections.Generic;
public class UI_BuyFatigueBrushUI : UIScriptInfo{
public GameObject m_uipos;
public GameObject m_ItemIcon;
public UISprite m_Sprite_ItemIcon;
public UILabel m_Label_ItemName;
public UILabel m_Labell_DiamondNums;
public GameObject m_Button_BuyConfirm;
public UISprite m_Background_BuyConfirm;
public GameObject m_Button_Use;
public GameObject m_Button_BuyClose;
public UILabel m_Label_BuyConfirmText;
public UILabel m_Labell_BuyDocument;
public UILabel m_Labell_ItemLeft;
public UISprite m_Sprite_title;
public UISprite m_Sprite_bgblack;

public override void InitView(){
	// Returns before any lookup when Unity reports the object as null, which includes one that has
	// been destroyed.
	if (gameObject == null) {
	return;
	}
m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
m_ItemIcon = gameObject.transform.FindChild("m_uipos/m_ItemIcon").gameObject;
m_Sprite_ItemIcon = gameObject.transform.FindChild("m_uipos/m_ItemIcon/m_Sprite_ItemIcon").GetComponent<UISprite>();
m_Label_ItemName = gameObject.transform.FindChild("m_uipos/m_ItemIcon/m_Label_ItemName").GetComponent<UILabel>();
// The m_Labell_ names are used exactly as spelled in the prefab, so the path strings must keep
// them unchanged.
m_Labell_DiamondNums = gameObject.transform.FindChild("m_uipos/m_Labell_DiamondNums").GetComponent<UILabel>();
m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm").gameObject;
m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
m_Button_Use = gameObject.transform.FindChild("m_uipos/m_Button_Use").gameObject;
m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_Button_BuyClose").gameObject;
m_Label_BuyConfirmText = gameObject.transform.FindChild("m_uipos/m_Label_BuyConfirmText").GetComponent<UILabel>();
m_Labell_BuyDocument = gameObject.transform.FindChild("m_uipos/m_Labell_BuyDocument").GetComponent<UILabel>();
m_Labell_ItemLeft = gameObject.transform.FindChild("m_uipos/m_Labell_ItemLeft").GetComponent<UILabel>();
m_Sprite_title = gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}
