/*
 * Resolves the nodes and widgets of one prefab into public fields when InitView runs on a non-null
 * gameObject. Most lookups go through m_uipos, but the text label and the two sprites under
 * GameObject_bgm come from other branches of the root.
 */
using UnityEngine;
    public class UI_GetItemUI : UIScriptInfo
    {
	    public UnityEngine.GameObject m_uipos;
	    public UnityEngine.GameObject m_GameObject_GetItem;
	    public UnityEngine.GameObject m_GameObject_ItemPos;
	    public UnityEngine.GameObject m_Button_Confirm;
	    public UISprite m_Background_Confirm;
	    public UILabel m_Label_Confirm;
	    public UILabel m_Label_text;
	    public UISprite m_Sprite_title;
	    public UISprite m_Sprite_bgblack;

	    public override void InitView()
	    {
		    if(gameObject == null)
		    {
			    return;
		    }
		    m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		    m_GameObject_GetItem = gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
		    // The item position node is nested inside m_GameObject_GetItem, so moving that node in
		    // the prefab breaks both of these lookups.
		    m_GameObject_ItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
		    m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		    m_Background_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		    m_Label_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		    // These three paths start at the root, not under m_uipos; a missing bgpos or
		    // GameObject_bgm node makes FindChild return null, and the access that follows throws.
		    m_Label_text = gameObject.transform.FindChild("bgpos/m_Label_text").GetComponent<UILabel>();
		    m_Sprite_title = gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		    m_Sprite_bgblack = gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
	    }
    }
