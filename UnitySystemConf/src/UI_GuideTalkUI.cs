/*
 * Fills public fields with two model position nodes, a background sprite, name and text labels,
 * and two buttons, each found by a fixed path from the root in InitView.
 */
using UnityEngine;
    public class UI_GuideTalkUI : UIScriptInfo
    {
	    public UnityEngine.GameObject m_LeftModelOutPos;
	    public UnityEngine.GameObject m_RightModelOutPos;
	    public UISprite m_Sprite_bg;
	    public UILabel m_Label_name;
	    public UILabel m_Label_text;
	    public UnityEngine.GameObject m_Button_Ok;
	    public UnityEngine.GameObject m_Button_Cancel;

	    public override void InitView()
	    {
		    if(gameObject == null)
		    {
			    return;
		    }
		    m_LeftModelOutPos = gameObject.transform.FindChild("m_LeftModelOutPos").gameObject;
		    m_RightModelOutPos = gameObject.transform.FindChild("m_RightModelOutPos").gameObject;
		    m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		    // Only the name label and the two buttons sit under intermediate nodes, SpeakerName
		    // and ButtonTween; the other paths name direct children of the root.
		    m_Label_name = gameObject.transform.FindChild("SpeakerName/m_Label_name").GetComponent<UILabel>();
		    m_Label_text = gameObject.transform.FindChild("m_Label_text").GetComponent<UILabel>();
		    m_Button_Ok = gameObject.transform.FindChild("ButtonTween/m_Button_Ok").gameObject;
		    m_Button_Cancel = gameObject.transform.FindChild("ButtonTween/m_Button_Cancel").gameObject;
	    }
    }
