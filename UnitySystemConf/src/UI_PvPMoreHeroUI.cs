/*
 * Collects every widget this screen's other code needs into public fields, resolving each one by a
 * fixed path from the attached object in InitView. The hierarchy has three top-level branches.
 * m_uipos holds the main view, made up of a top title bar, a background, GameObject_RightCenter,
 * GameObject_LeftCenter and GameObject_Waitingtime. m_GameObject_GetReward and
 * m_GameObject_GetRewardPreview are two separate panels at the root. Both containers and the
 * widgets inside them are cached, so code can show or hide a whole group through its parent or
 * update one child directly, but only after InitView has run.
 */
using UnityEngine;

public class UI_PvPMoreHeroUI : UIScriptInfo
{
	/// <summary>
	/// Root of the main view. Most paths below start with it; the two reward panels do not.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_Title;
	public UILabel m_Label_Title;
	public GameObject m_Button_Close;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Bg;
	public UILabel m_Label_HeroNum;
	public UILabel m_Label_HeroDec2;
	public UILabel m_Label_ChallengeNum;
	public GameObject m_GameObject_PlayerPos;
	/// <summary>
	/// Only one entry, m_GameObject_Player0, is bound under m_GameObject_PlayerPos, and
	/// m_Button_Challenge1 and m_Label_difficulty are its children. The suffixes differ: 0 for the
	/// entry, 1 for the button.
	/// </summary>
	public GameObject m_GameObject_Player0;
	public GameObject m_Button_Challenge1;
	public UILabel m_Label_difficulty;
	public UILabel m_Label_HeroDecNextLv;
	public GameObject m_Button_Shop;
	/// <summary>
	/// Cached as a UISlider rather than a GameObject, so callers can use the slider component
	/// directly. The four point sprites and the remaining-time group are its siblings under
	/// GameObject_MoreHeroTime, not its children.
	/// </summary>
	public UISlider m_MoreHeroTime;
	/// <summary>
	/// The point sprites are numbered 0 to 3, the same count as the four reward slots. There is no
	/// array, so code that treats them as a set has to name each field.
	/// </summary>
	public UISprite m_Sprite_Point0;
	public UISprite m_Sprite_Point1;
	public UISprite m_Sprite_Point2;
	public UISprite m_Sprite_Point3;
	public UILabel m_Label_DoubleMarkDec;
	public GameObject m_GameObject_LastTimeMain;
	public UILabel m_Label_LastTimeDay;
	public UILabel m_Label_LastTimeNum;
	public UILabel m_Label_LastTimeNight;
	/// <summary>
	/// Each reward slot N caches the slot object plus its m_Sprite_RewardBoxN and
	/// m_Sprite_FirstWinN children; for example, slot 2 resolves
	/// .../m_GameObject_Reward2/m_Sprite_FirstWin2. The shared m_Sprite_OpenEffect sits beside the
	/// slots, not inside one.
	/// </summary>
	public GameObject m_GameObject_Reward0;
	public UISprite m_Sprite_RewardBox0;
	public UISprite m_Sprite_FirstWin0;
	public GameObject m_GameObject_Reward1;
	public UISprite m_Sprite_RewardBox1;
	public UISprite m_Sprite_FirstWin1;
	public GameObject m_GameObject_Reward2;
	public UISprite m_Sprite_RewardBox2;
	public UISprite m_Sprite_FirstWin2;
	public GameObject m_GameObject_Reward3;
	public UISprite m_Sprite_RewardBox3;
	public UISprite m_Sprite_FirstWin3;
	public UISprite m_Sprite_OpenEffect;
	public GameObject m_Button_Help;
	/// <summary>
	/// These title sprites are declared and looked up in the order 3, 2, 1. They are distinct from
	/// m_Sprite_Title in the top bar, and m_Label_Title1 is not a sibling of m_Label_Title2 because
	/// it lives in the GetReward panel.
	/// </summary>
	public UISprite m_Sprite_Title3;
	public UISprite m_Sprite_Title2;
	public UISprite m_Sprite_Title1;
	public UILabel m_Label_WinRecordNum;
	public UILabel m_Label_Title2;
	public UILabel m_Label_Waitingtime;
	/// <summary>
	/// This panel sits at the root, outside m_uipos, so deactivating m_uipos does not hide it.
	/// </summary>
	public GameObject m_GameObject_GetReward;
	public GameObject m_Button_Confirm;
	/// <summary>
	/// A child of m_Button_Confirm, so it moves and hides along with the button.
	/// </summary>
	public UISprite m_Background_BuyConfirm;
	public GameObject m_RewardPos;
	public UILabel m_Label_Title1;
	public UISprite m_Sprite_Titlebg2;
	public UILabel m_Label_WinNumTitle;
	/// <summary>
	/// Preview panel with its own confirm button, reward position and title label. Unlike the
	/// GetReward panel, it has no cached win-count label or title background.
	/// </summary>
	public GameObject m_GameObject_GetRewardPreview;
	public GameObject m_Button_ConfirmPreview;
	public GameObject m_RewardPosPreview;
	public UILabel m_Label_Title1Preview;

	public UI_PvPMoreHeroUI () {}
	/// <summary>
	/// Each assignment resolves a path relative to this transform. FindChild returns null for a
	/// missing node, so the following .gameObject or GetComponent call throws and every later field
	/// stays unassigned; the paths must stay in step with the prefab.
	/// </summary>
	public override void InitView()
	{
		// Without an attached object nothing is looked up, and every field keeps whatever it held
		// before.
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_Title").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg").GetComponent<UISprite>();
		// GameObject_RightCenter is only a path segment; no field keeps it.
		m_Label_HeroNum = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_HeroNum").GetComponent<UILabel>();
		m_Label_HeroDec2 = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_HeroDec2").GetComponent<UILabel>();
		m_Label_ChallengeNum = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_ChallengeNum").GetComponent<UILabel>();
		m_GameObject_PlayerPos = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos").gameObject;
		m_GameObject_Player0 = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0").gameObject;
		m_Button_Challenge1 = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0/m_Button_Challenge1").gameObject;
		m_Label_difficulty = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0/m_Label_difficulty").GetComponent<UILabel>();
		m_Label_HeroDecNextLv = gameObject.transform.FindChild("m_uipos/GameObject_RightCenter/m_Label_HeroDecNextLv").GetComponent<UILabel>();
		m_Button_Shop = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Button_Shop").gameObject;
		// The slider's path runs through GameObject_LeftCenter and GameObject_MoreHeroTime, and
		// both are traversed without being cached.
		m_MoreHeroTime = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_MoreHeroTime").GetComponent<UISlider>();
		m_Sprite_Point0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point0").GetComponent<UISprite>();
		m_Sprite_Point1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point1").GetComponent<UISprite>();
		m_Sprite_Point2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point2").GetComponent<UISprite>();
		m_Sprite_Point3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Sprite_Point3").GetComponent<UISprite>();
		m_Label_DoubleMarkDec = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_Label_DoubleMarkDec").GetComponent<UILabel>();
		m_GameObject_LastTimeMain = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain").gameObject;
		// The three LastTime labels are children of m_GameObject_LastTimeMain, so deactivating
		// that object hides all three together.
		m_Label_LastTimeDay = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain/m_Label_LastTimeDay").GetComponent<UILabel>();
		m_Label_LastTimeNum = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain/m_Label_LastTimeNum").GetComponent<UILabel>();
		m_Label_LastTimeNight = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MoreHeroTime/m_GameObject_LastTimeMain/m_Label_LastTimeNight").GetComponent<UILabel>();
		// Path segments must match the prefab's node names character for character, including
		// GameObject_MorreHeroReward as written here.
		m_GameObject_Reward0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward0").gameObject;
		m_Sprite_RewardBox0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward0/m_Sprite_RewardBox0").GetComponent<UISprite>();
		m_Sprite_FirstWin0 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward0/m_Sprite_FirstWin0").GetComponent<UISprite>();
		m_GameObject_Reward1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward1").gameObject;
		m_Sprite_RewardBox1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward1/m_Sprite_RewardBox1").GetComponent<UISprite>();
		m_Sprite_FirstWin1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward1/m_Sprite_FirstWin1").GetComponent<UISprite>();
		m_GameObject_Reward2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward2").gameObject;
		m_Sprite_RewardBox2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward2/m_Sprite_RewardBox2").GetComponent<UISprite>();
		m_Sprite_FirstWin2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward2/m_Sprite_FirstWin2").GetComponent<UISprite>();
		m_GameObject_Reward3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward3").gameObject;
		m_Sprite_RewardBox3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward3/m_Sprite_RewardBox3").GetComponent<UISprite>();
		m_Sprite_FirstWin3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_GameObject_Reward3/m_Sprite_FirstWin3").GetComponent<UISprite>();
		// Looked up after all four slots, so if any slot path is missing, InitView stops before
		// this sprite is bound.
		m_Sprite_OpenEffect = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/GameObject_MorreHeroReward/m_Sprite_OpenEffect").GetComponent<UISprite>();
		// The help button and the title widgets are direct children of GameObject_LeftCenter,
		// outside the time and reward groups.
		m_Button_Help = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Button_Help").gameObject;
		m_Sprite_Title3 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Title3").GetComponent<UISprite>();
		m_Sprite_Title2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Title2").GetComponent<UISprite>();
		m_Sprite_Title1 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Sprite_Title1").GetComponent<UISprite>();
		m_Label_WinRecordNum = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Label_WinRecordNum").GetComponent<UILabel>();
		m_Label_Title2 = gameObject.transform.FindChild("m_uipos/GameObject_LeftCenter/m_Label_Title2").GetComponent<UILabel>();
		// The waiting-time label has its own branch under m_uipos, separate from both centre
		// groups.
		m_Label_Waitingtime = gameObject.transform.FindChild("m_uipos/GameObject_Waitingtime/m_Label_Waitingtime").GetComponent<UILabel>();
		// From here on, paths start at the root instead of m_uipos.
		m_GameObject_GetReward = gameObject.transform.FindChild("m_GameObject_GetReward").gameObject;
		m_Button_Confirm = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm").gameObject;
		m_Background_BuyConfirm = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_RewardPos = gameObject.transform.FindChild("m_GameObject_GetReward/m_RewardPos").gameObject;
		// The three title widgets share the GameObject_titletext container, which is not cached.
		m_Label_Title1 = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Label_Title1").GetComponent<UILabel>();
		m_Sprite_Titlebg2 = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Sprite_Titlebg2").GetComponent<UISprite>();
		m_Label_WinNumTitle = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Label_WinNumTitle").GetComponent<UILabel>();
		m_GameObject_GetRewardPreview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview").gameObject;
		m_Button_ConfirmPreview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview/m_Button_ConfirmPreview").gameObject;
		m_RewardPosPreview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview/m_RewardPosPreview").gameObject;
		// Its container is GameObject_titletextPreview, a different node from GameObject_titletext
		// in the other panel.
		m_Label_Title1Preview = gameObject.transform.FindChild("m_GameObject_GetRewardPreview/GameObject_titletextPreview/m_Label_Title1Preview").GetComponent<UILabel>();
	}
}
