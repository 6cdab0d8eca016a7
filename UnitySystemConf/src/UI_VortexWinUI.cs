/*
 * Looks up a fixed set of child nodes under this object's transform and stores each node, or its
 * UISprite or UILabel component, in a public field. Other code can then read the fields once
 * InitView has run. Every path is relative to the root and mirrors the object hierarchy, so
 * renaming or moving a node means editing the matching string here. InitView is the only code that
 * assigns the fields. Before it runs, or when the root is null, they keep whatever they held.
 */
using UnityEngine;
using LitJson;

public class UI_VortexWinUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_WinHeadBG;
	public UISprite m_Sprite_starBG3;
	public UISprite m_Sprite_starBG4;
	public UISprite m_Sprite_starBG5;
	public UISprite m_Sprite_lightBG;
	public UILabel m_Label_VictoryTitle1;
	public GameObject m_Eff_3StarFlash;
	public GameObject m_Offset;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public GameObject m_ButtoneClose;
	public GameObject m_ChallengeCon;
	public UILabel m_Label_ChallengeCon1;
	public UISprite m_Sprite_ConMark1;
	public UISprite m_Sprite_ConGou1;
	public UILabel m_Label_ChallengeCon2;
	public UISprite m_Sprite_ConMark2;
	public UISprite m_Sprite_ConGou2;
	public UILabel m_Label_ChallengeCon3;
	public UISprite m_Sprite_ConMark3;
	public UISprite m_Sprite_ConGou3;
	public GameObject m_ItemPos;
	public UISprite m_Sprite_BG;
	
	public override void InitView()
	{
		// The guard leaves every field untouched when there is no root object, since each
		// FindChild call below needs its transform.
		if(gameObject == null)
		{
			return;
		}
		
		// Lookups run top to bottom with no null checks. If a path is absent, FindChild returns
		// null, reading .gameObject throws, and every field after the failing line stays
		// unassigned. If a node exists but lacks the requested component, GetComponent gives null
		// instead of an error.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_WinHeadBG = gameObject.transform.FindChild("m_uipos/m_WinHeadBG").gameObject;
		// The three star backgrounds, the light sprite and the title label sit under
		// Sprite_starBG1, a node with no field of its own, so that segment must stay in these five
		// paths.
		m_Sprite_starBG3 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG3").gameObject.GetComponent<UISprite>();
		m_Sprite_starBG4 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG4").gameObject.GetComponent<UISprite>();
		m_Sprite_starBG5 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG5").gameObject.GetComponent<UISprite>();
		m_Sprite_lightBG = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").gameObject.GetComponent<UISprite>();
		m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").gameObject.GetComponent<UILabel>();
		m_Eff_3StarFlash = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/m_Eff_3StarFlash").gameObject;
		m_Offset = gameObject.transform.FindChild("m_uipos/m_Offset").gameObject;
		// Each star sprite has its own StarN parent, so Star1/m_Sprite_Star1 feeds m_Sprite_Star1,
		// and the same pattern holds for 2 and 3.
		m_Sprite_Star1 = gameObject.transform.FindChild("m_uipos/m_Offset/Star1/m_Sprite_Star1").gameObject.GetComponent<UISprite>();
		m_Sprite_Star2 = gameObject.transform.FindChild("m_uipos/m_Offset/Star2/m_Sprite_Star2").gameObject.GetComponent<UISprite>();
		m_Sprite_Star3 = gameObject.transform.FindChild("m_uipos/m_Offset/Star3/m_Sprite_Star3").gameObject.GetComponent<UISprite>();
		m_ButtoneClose = gameObject.transform.FindChild("m_uipos/m_ButtoneClose").gameObject;
		m_ChallengeCon = gameObject.transform.FindChild("m_uipos/m_ChallengeCon").gameObject;
		m_Label_ChallengeCon1 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1").gameObject.GetComponent<UILabel>();
		m_Sprite_ConMark1 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1").gameObject.GetComponent<UISprite>();
		// Each challenge row nests three deep: the label, ConMark inside it, then ConGou inside
		// the mark. All three rows repeat that shape with suffixes 1 to 3.
		m_Sprite_ConGou1 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1/m_Sprite_ConGou1").gameObject.GetComponent<UISprite>();
		m_Label_ChallengeCon2 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2").gameObject.GetComponent<UILabel>();
		m_Sprite_ConMark2 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2").gameObject.GetComponent<UISprite>();
		m_Sprite_ConGou2 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2/m_Sprite_ConGou2").gameObject.GetComponent<UISprite>();
		m_Label_ChallengeCon3 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3").gameObject.GetComponent<UILabel>();
		m_Sprite_ConMark3 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3").gameObject.GetComponent<UISprite>();
		m_Sprite_ConGou3 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3/m_Sprite_ConGou3").gameObject.GetComponent<UISprite>();
		m_ItemPos = gameObject.transform.FindChild("m_uipos/m_ItemPos").gameObject;
		m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").gameObject.GetComponent<UISprite>();
	}
}
