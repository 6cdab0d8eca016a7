/*
 * Binds the public fields to nodes of a fixed prefab hierarchy by calling InitView, which
 * overrides the UIScriptInfo base. Each field is resolved by a slash-separated path from the root
 * gameObject, taking the node's GameObject or its UISprite or UILabel. All paths except none start
 * under m_uipos, so that node must exist for any lookup to succeed. The fields are the only state:
 * InitView has to run after gameObject is set and before the fields are read.
 */
using UnityEngine;

public class UI_HallFameUI : UIScriptInfo {
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_topbg;
	public UILabel m_Label_Title;
	public GameObject m_Button_Rank;
	public GameObject m_GameObject_Player;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_UnionName;
	/// <summary>
	/// Five numbered pairs run from 0 to 4, and each ModPos is nested under the Player node of the
	/// same index. There is no array, so adding a sixth entry needs a new field pair and two new
	/// lookup lines.
	/// </summary>
	public GameObject m_GameObject_Player0;
	public GameObject m_GameObject_ModPos0;
	public GameObject m_GameObject_Player1;
	public GameObject m_GameObject_ModPos1;
	public GameObject m_GameObject_Player2;
	public GameObject m_GameObject_ModPos2;
	public GameObject m_GameObject_Player3;
	public GameObject m_GameObject_ModPos3;
	public GameObject m_GameObject_Player4;
	public GameObject m_GameObject_ModPos4;
	public UISprite m_Sprite_Bg;
	public GameObject m_GameObject_InputWord;
	public UISprite m_Sprite_InputWord;
	public UILabel m_Label_InputWord;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_Button_VoiceInput;
	public GameObject m_GameObject_Recording;
	public GameObject m_Button_WordInput;
	public GameObject m_Button_InputVoice;
	public GameObject m_Button_PlayVoice;
	public UILabel m_Label_TotalPraiseTime;
	public UILabel m_Label_LastPraiseTime;
	public UISprite m_Sprite_Bg_black;
	public GameObject m_GameObject_NoInListxx;
	public override void InitView()
	{
		if(gameObject == null)
		{
			// Returning early leaves every field as it was, which is null on a fresh instance.
			return;
		}
		// FindChild returns null for a missing path, and reading .gameObject or calling
		// GetComponent on that null throws NullReferenceException. Every later field then stays
		// unassigned.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject ;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject ;
		m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject ;
		m_Sprite_topbg = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		m_Button_Rank = gameObject.transform.FindChild("m_uipos/m_Button_Rank").gameObject ;
		m_GameObject_Player = gameObject.transform.FindChild("m_uipos/m_GameObject_Player").gameObject ;
		m_Label_PlayerName = gameObject.transform.FindChild("m_uipos/m_GameObject_Player/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_UnionName = gameObject.transform.FindChild("m_uipos/m_GameObject_Player/m_Label_UnionName").GetComponent<UILabel>();
		// The ModPos path repeats the Player path, so renaming a PlayerN node in the prefab breaks
		// both lookups of that index.
		m_GameObject_Player0 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player0").gameObject ;
		m_GameObject_ModPos0 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player0/m_GameObject_ModPos0").gameObject ;
		m_GameObject_Player1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player1").gameObject ;
		m_GameObject_ModPos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player1/m_GameObject_ModPos1").gameObject ;
		m_GameObject_Player2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player2").gameObject ;
		m_GameObject_ModPos2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player2/m_GameObject_ModPos2").gameObject ;
		m_GameObject_Player3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player3").gameObject ;
		m_GameObject_ModPos3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player3/m_GameObject_ModPos3").gameObject ;
		m_GameObject_Player4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player4").gameObject ;
		m_GameObject_ModPos4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Player4/m_GameObject_ModPos4").gameObject ;
		m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
		// The eleven lookups from here through m_Button_PlayVoice all pass through
		// m_GameObject_InputWord. The Confirm button's sprite and label sit one level deeper
		// again, under m_Button_Confirm.
		m_GameObject_InputWord = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord").gameObject ;
		m_Sprite_InputWord = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Sprite_InputWord").GetComponent<UISprite>();
		m_Label_InputWord = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Label_InputWord").GetComponent<UILabel>();
		m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_Confirm").gameObject ;
		// GetComponent returns null rather than throwing when the node lacks the component. A
		// wrong component type only fails later, when the field is used.
		m_Background_Confirm = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_Button_VoiceInput = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_VoiceInput").gameObject ;
		m_GameObject_Recording = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_GameObject_Recording").gameObject ;
		m_Button_WordInput = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_WordInput").gameObject ;
		m_Button_InputVoice = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_InputVoice").gameObject ;
		m_Button_PlayVoice = gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_PlayVoice").gameObject ;
		// GameObject__PraiseTime, with its double underscore, is only a path segment and has no
		// field. It must match the prefab name character for character.
		m_Label_TotalPraiseTime = gameObject.transform.FindChild("m_uipos/GameObject__PraiseTime/m_Label_TotalPraiseTime").GetComponent<UILabel>();
		m_Label_LastPraiseTime = gameObject.transform.FindChild("m_uipos/GameObject__PraiseTime/m_Label_LastPraiseTime").GetComponent<UILabel>();
		m_Sprite_Bg_black = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg_black").GetComponent<UISprite>();
		// This is the last lookup, so it runs only if none of the earlier ones threw.
		m_GameObject_NoInListxx = gameObject.transform.FindChild("m_uipos/m_GameObject_NoInListxx").gameObject ;
	}


}
