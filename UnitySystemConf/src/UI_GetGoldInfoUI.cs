/*
 * Binds one history entry's sprite and three labels to public fields in InitView, all found below
 * the root's GetGoldHandHistory node; a null gameObject leaves them null.
 */
using UnityEngine;
    public class UI_GetGoldInfoUI : UIScriptInfo
    {
	    public UISprite m_Sprite_hiscrit;
	    public UILabel m_Label_hisdiamon;
	    public UILabel m_Label_hisgold;
	    public UILabel m_Label_hiscrits;

	    public override void InitView()
	    {
		    if(gameObject == null)
		    {
			    return;
		    }
		    m_Sprite_hiscrit = gameObject.transform.FindChild("GetGoldHandHistory/m_Sprite_hiscrit").GetComponent<UISprite>();
		    m_Label_hisdiamon = gameObject.transform.FindChild("GetGoldHandHistory/m_Label_hisdiamon").GetComponent<UILabel>();
		    // The gold label is nested one level deeper, under Sprite_hisgold.
		    m_Label_hisgold = gameObject.transform.FindChild("GetGoldHandHistory/Sprite_hisgold/m_Label_hisgold").GetComponent<UILabel>();
		    m_Label_hiscrits = gameObject.transform.FindChild("GetGoldHandHistory/m_Label_hiscrits").GetComponent<UILabel>();
	    }
    }
