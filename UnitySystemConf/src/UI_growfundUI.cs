/*
 * Resolves fixed paths and stores the nodes, or their UISprite and UILabel components, in public
 * fields. Three top-level roots are used. m_uipos holds the title bar, scroll area, backgrounds
 * and page buttons. m_uipos_pagelevel and m_uipos_pagepeople each carry one page's labels and buy
 * button. Paths must match the object hierarchy, since an absent node throws at .gameObject and
 * leaves later fields unset.
 */
using UnityEngine;
using LitJson;

public class UI_growfundUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Close_GrowFund;
	public UISprite m_Background_Task;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Panel;
	public GameObject m_ScrollBar;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_NPC;
	public GameObject m_Button_pagelevel;
	public GameObject m_Button_pagepeople;
	public GameObject m_Button_Recharge;
	public GameObject m_GameObject_NoticeToday;
	public UISprite m_Sprite_NoticeToday;
	public GameObject m_uipos_pagelevel;
	public GameObject m_Button_buy;
	public UILabel m_Label_buypeoplesbg;
	public UILabel m_Label_havednums;
	public UILabel m_Label_overplusnums;
	public GameObject m_uipos_pagepeople;
	public UILabel m_Label_peoplebuynums;
	public UILabel m_Label_hadbuy;
	public GameObject m_Button_wantbuy;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Close_GrowFund = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_GrowFund").gameObject;
		// m_Background_Task is a child of the close button, not of the title bar, so its path runs
		// through m_Close_GrowFund.
		m_Background_Task = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_GrowFund/m_Background_Task").gameObject.GetComponent<UISprite>();
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").gameObject.GetComponent<UISprite>();
		// The panel and scroll bar are reached through DragBox, which has no field of its own.
		m_Panel = gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
		m_ScrollBar = gameObject.transform.FindChild("m_uipos/DragBox/m_ScrollBar").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").gameObject.GetComponent<UISprite>();
		// bg1, bg2, bgblack and the NPC sprite are all children of m_Sprite_bg, so their paths
		// change whenever m_Sprite_bg moves.
		m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg1").gameObject.GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").gameObject.GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").gameObject.GetComponent<UISprite>();
		m_Sprite_NPC = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_NPC").gameObject.GetComponent<UISprite>();
		m_Button_pagelevel = gameObject.transform.FindChild("m_uipos/m_Button_pagelevel").gameObject;
		m_Button_pagepeople = gameObject.transform.FindChild("m_uipos/m_Button_pagepeople").gameObject;
		m_Button_Recharge = gameObject.transform.FindChild("m_uipos/m_Button_Recharge").gameObject;
		m_GameObject_NoticeToday = gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday").gameObject;
		m_Sprite_NoticeToday = gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday/m_Sprite_NoticeToday").gameObject.GetComponent<UISprite>();
		// The page roots are looked up from the top object, not under m_uipos. Moving them into
		// m_uipos would require adding that prefix to this path and the eight below it.
		m_uipos_pagelevel = gameObject.transform.FindChild("m_uipos_pagelevel").gameObject;
		m_Button_buy = gameObject.transform.FindChild("m_uipos_pagelevel/m_Button_buy").gameObject;
		m_Label_buypeoplesbg = gameObject.transform.FindChild("m_uipos_pagelevel/m_Label_buypeoplesbg").gameObject.GetComponent<UILabel>();
		m_Label_havednums = gameObject.transform.FindChild("m_uipos_pagelevel/m_Label_havednums").gameObject.GetComponent<UILabel>();
		m_Label_overplusnums = gameObject.transform.FindChild("m_uipos_pagelevel/m_Label_overplusnums").gameObject.GetComponent<UILabel>();
		m_uipos_pagepeople = gameObject.transform.FindChild("m_uipos_pagepeople").gameObject;
		// Both labels and m_Button_wantbuy resolve under m_uipos_pagepeople, so each lookup
		// depends on that root's name.
		m_Label_peoplebuynums = gameObject.transform.FindChild("m_uipos_pagepeople/m_Label_peoplebuynums").gameObject.GetComponent<UILabel>();
		m_Label_hadbuy = gameObject.transform.FindChild("m_uipos_pagepeople/m_Label_hadbuy").gameObject.GetComponent<UILabel>();
		m_Button_wantbuy = gameObject.transform.FindChild("m_uipos_pagepeople/m_Button_wantbuy").gameObject;
	}
}
