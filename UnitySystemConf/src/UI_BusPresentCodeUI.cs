/*
 * Resolves the widgets of a code-entry panel into public fields, so other code can read and drive
 * them without searching the hierarchy again. InitView walks fixed child paths under m_uipos once
 * and stores either the child's GameObject or its UISprite or UILabel component, so it must run
 * before any field is used. The panel keeps a success group (m_CodeOk, with an anchor for an item)
 * and a failure group (m_CodeFail, with its message and close labels) as sibling subtrees.
 */
using UnityEngine;using System;using System.Collections.Generic;
public class UI_BusPresentCodeUI : UIScriptInfo{
public GameObject m_uipos;
public UISprite m_Sprite_bg;
public UISprite m_Sprite_bg2;
public UISprite m_Sprite_bg4;
public UILabel m_Label_CodeInput;
public GameObject m_Button_Enter;
public GameObject m_CodeOk;
public GameObject m_CodeItemPos;
public UISprite m_Sprite_CodeOkBack;
public GameObject m_CodeFail;
public UISprite m_Sprite_CodeFailBg;
public UILabel m_Label_CodeFail;
public UISprite m_Sprite_CodeFailBack;
public UILabel m_Label_CloseCodeFail;
public GameObject m_Effpos;

public override void InitView(){
	// Unity's overloaded == also reports a destroyed object as null, so in that case the method
	// leaves every field as it was.
	if (gameObject == null) {
	return;
	}
m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
m_Sprite_bg = gameObject.transform.FindChild("m_uipos/BGs/m_Sprite_bg").GetComponent<UISprite>();
m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/BGs/m_Sprite_bg2").GetComponent<UISprite>();
m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/BGs/m_Sprite_bg4").GetComponent<UISprite>();
m_Label_CodeInput = gameObject.transform.FindChild("m_uipos/InputArea/Input/m_Label_CodeInput").GetComponent<UILabel>();
m_Button_Enter = gameObject.transform.FindChild("m_uipos/m_Button_Enter").gameObject;
m_CodeOk = gameObject.transform.FindChild("m_uipos/m_CodeOk").gameObject;
m_CodeItemPos = gameObject.transform.FindChild("m_uipos/m_CodeOk/m_CodeItemPos").gameObject;
m_Sprite_CodeOkBack = gameObject.transform.FindChild("m_uipos/m_CodeOk/m_Sprite_CodeOkBack").GetComponent<UISprite>();
m_CodeFail = gameObject.transform.FindChild("m_uipos/m_CodeFail").gameObject;
m_Sprite_CodeFailBg = gameObject.transform.FindChild("m_uipos/m_CodeFail/m_Sprite_CodeFailBg").GetComponent<UISprite>();
m_Label_CodeFail = gameObject.transform.FindChild("m_uipos/m_CodeFail/m_Label_CodeFail").GetComponent<UILabel>();
m_Sprite_CodeFailBack = gameObject.transform.FindChild("m_uipos/m_CodeFail/m_Sprite_CodeFailBack").GetComponent<UISprite>();
m_Label_CloseCodeFail = gameObject.transform.FindChild("m_uipos/m_CodeFail/m_Label_CloseCodeFail").GetComponent<UILabel>();
m_Effpos = gameObject.transform.FindChild("m_uipos/m_Effpos").gameObject;
	}
}
