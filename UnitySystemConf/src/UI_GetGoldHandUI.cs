/*
 * Caches references to nodes and widgets of one prefab hierarchy in public fields so other code
 * can reach them. InitView, an override of UIScriptInfo's method, follows fixed slash-separated
 * paths from the root transform. It keeps the GameObject for container and button nodes, and the
 * UILabel, UISlider or UISprite component for the rest. Until InitView runs with a non-null
 * gameObject, every field stays null.
 */
using UnityEngine;
    public class UI_GetGoldHandUI : UIScriptInfo
    {
	    /// <summary>
	    /// Every path looked up below starts with m_uipos/, so renaming this node in the prefab
	    /// breaks all of them.
	    /// </summary>
	    public UnityEngine.GameObject m_uipos;
	    public UnityEngine.GameObject m_Panel_history;
	    public UILabel m_Label_curturn;
	    public UILabel m_Label_totaltimes;
	    public UISlider m_ProgressBar_times;
	    public UILabel m_Label_exchggold;
	    public UILabel m_Label_exchgdiamon;
	    /// <summary>
	    /// The three buttons are stored as bare GameObjects; no component is fetched for them.
	    /// </summary>
	    public UnityEngine.GameObject m_Button_get1time;
	    public UnityEngine.GameObject m_Button_get1turn;
	    public UnityEngine.GameObject m_Button_close;
	    public UISprite m_Sprite_bgblack;
	    public UISprite m_Sprite_bg;
	    public UILabel m_Label_bg1;
	    public UISprite m_Sprite_bg2;
	    public UISprite m_Sprite_bg4;
	    public UISprite m_Sprite_crit;
	    public UISprite m_Sprite_showtext;

	    public override void InitView()
	    {
		    // Without a gameObject the method returns before any lookup, leaving all fields null
		    // instead of throwing.
		    if(gameObject == null)
		    {
			    return;
		    }
		    // FindChild returns null for a path that does not match the hierarchy, and reading
		    // .gameObject or calling GetComponent on that null throws. That ends the method and
		    // leaves the later fields unassigned.
		    m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		    m_Panel_history = gameObject.transform.FindChild("m_uipos/BG_Sprite_downframe/Downframe_panel/m_Panel_history").gameObject;
		    m_Label_curturn = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_view/Sprite_curturn/m_Label_curturn").GetComponent<UILabel>();
		    m_Label_totaltimes = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_view/Sprite_totaltimes/m_Label_totaltimes").GetComponent<UILabel>();
		    m_ProgressBar_times = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_view/m_ProgressBar_times").GetComponent<UISlider>();
		    m_Label_exchggold = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_exchange/Sprite_exchggold/m_Label_exchggold").GetComponent<UILabel>();
		    // Unlike the gold label above, this label sits directly under BG_Sprite_exchange with
		    // no sprite parent.
		    m_Label_exchgdiamon = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_exchange/m_Label_exchgdiamon").GetComponent<UILabel>();
		    m_Button_get1time = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/m_Button_get1time").gameObject;
		    m_Button_get1turn = gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/m_Button_get1turn").gameObject;
		    m_Button_close = gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
		    m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		    m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		    m_Label_bg1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		    m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		    m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		    m_Sprite_crit = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_crit").GetComponent<UISprite>();
		    // This sprite hangs under GameObject_showtext, a sibling of m_Sprite_bg, not inside
		    // the background group.
		    m_Sprite_showtext = gameObject.transform.FindChild("m_uipos/GameObject_showtext/m_Sprite_showtext").GetComponent<UISprite>();
	    }
    }
