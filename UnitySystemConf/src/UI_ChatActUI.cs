/*
 * Binds a chat entry widget's root, button, two point sprites, a count label and an opening tip to
 * public fields by path.
 */
using UnityEngine;using System;using System.Collections.Generic;
public class UI_ChatActUI : UIScriptInfo{
public GameObject m_uipos;
public GameObject m_Button_ChatAct;
public UISprite m_Sprite_chatPoint;
public UISprite m_Sprite_chatPoint2;
public UILabel m_Label_unionchatPointNum;
public GameObject m_GameObject_opentip;

public override void InitView(){
	if (gameObject == null) {
	return;
	}
m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
m_Button_ChatAct = gameObject.transform.FindChild("m_uipos/m_Button_ChatAct").gameObject;
m_Sprite_chatPoint = gameObject.transform.FindChild("m_uipos/m_Sprite_chatPoint").GetComponent<UISprite>();
// The second point sprite and the count label are children of m_Sprite_chatPoint, so deactivating
// that sprite's GameObject also hides both.
m_Sprite_chatPoint2 = gameObject.transform.FindChild("m_uipos/m_Sprite_chatPoint/m_Sprite_chatPoint2").GetComponent<UISprite>();
m_Label_unionchatPointNum = gameObject.transform.FindChild("m_uipos/m_Sprite_chatPoint/m_Label_unionchatPointNum").GetComponent<UILabel>();
m_GameObject_opentip = gameObject.transform.FindChild("m_uipos/m_GameObject_opentip").gameObject;
	}
}
