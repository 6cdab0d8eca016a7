/*
 * Binds three widgets of a character panel (the root, a title sprite and a name label) to public
 * fields by path; the name label sits under a CharName container that has no field.
 */
using UnityEngine;using System;using System.Collections.Generic;
public class UI_CharPoint_AllUI : UIScriptInfo{
public GameObject m_uipos;
public UISprite m_Sprite_Title;
public UILabel m_Label_CharName;

public override void InitView(){
	if (gameObject == null) {
	return;
	}
m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
m_Sprite_Title = gameObject.transform.FindChild("m_uipos/m_Sprite_Title").GetComponent<UISprite>();
m_Label_CharName = gameObject.transform.FindChild("m_uipos/CharName/m_Label_CharName").GetComponent<UILabel>();
	}
}
