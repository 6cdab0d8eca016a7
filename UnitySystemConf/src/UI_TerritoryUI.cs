/*
 * Looks up about seventy widgets of one large prefab and stores them in public fields for other
 * code to drive. InitView returns early if base.gameObject is null; otherwise it resolves every
 * field from a full slash-separated path starting at the root. The paths form three top-level
 * groups: the m_uipos tree, the m_GameObject_AddHero tree, and two background sprites directly
 * under the root. Many intermediate nodes are passed through without being stored. Lookups do not
 * depend on each other, because none reuses an earlier result.
 */
using UnityEngine;

	public class UI_TerritoryUI : UIScriptInfo
	{
		/// <summary>
		/// The field list follows the order of the assignments in InitView, grouped by the subtree
		/// each node lives in.
		/// </summary>
		public GameObject m_uipos;
		public GameObject m_TopTitle;
		public GameObject m_CloseButton;
		public UISprite m_Sprite_topbg;
		public UILabel m_Label_Title;
		public GameObject m_GameObject_ExploreMap;
		public UISprite m_Sprite_bgc1;
		public UISprite m_Sprite_bgc2;
		public UISprite m_Sprite_bgc5;
		public UISprite m_Sprite_bg2;
		public UILabel m_Label_MapTitle;
		public GameObject m_GameObject_Exploring;
		public GameObject m_Button_GetReward;
		public UILabel m_Label_MapExploring;
		public UILabel m_Label_MapTime;
		public UILabel m_Label_ExploreDec3;
		public GameObject m_Button_Help;
		public UISprite m_Sprite_daybg;
		public GameObject m_GameObject_EffectPosDay1;
		public GameObject m_GameObject_EffectPosDay2;
		public GameObject m_GameObject_EffectPosDay3;
		public GameObject m_GameObject_EffectPosNight1;
		public UISprite m_Sprite_nightbg;
		public GameObject m_GameObject_EffectPosNight2;
		public GameObject m_GameObject_EffectPosNight3;
		public UISprite m_Sprite_duskbg;
		public GameObject m_GameObject_EffectPosDusk1;
		public GameObject m_GameObject_EffectPosDusk2;
		public UISprite m_Sprite_Tri1;
		public GameObject m_GameObject_heroheadPos;
		public GameObject m_GameObject_ExploreDec;
		public GameObject m_Button_AddHero;
		public GameObject m_GameObject_MapReward;
		public GameObject m_RewardPos;
		public UILabel m_Label_MapInt;
		public GameObject m_GotRewardPos;
		public GameObject m_GotRewardPos1;
		public UISprite m_Sprite_bg4;
		public GameObject m_TopTitleExplore;
		public UILabel m_Label_Title2;
		public GameObject m_Button_CloseMap;
		public GameObject m_GameObject_ExplorePoint0;
		public GameObject m_GameObject_ExplorePoint1;
		public GameObject m_GameObject_ExplorePoint2;
		public GameObject m_GameObject_ExplorePoint3;
		public GameObject m_GameObject_ExplorePoint4;
		public GameObject m_GameObject_AddHero;
		public GameObject m_CloseButton2;
		public UISprite m_Sprite_Hero1;
		public UISprite m_Sprite_Hero2;
		public UISprite m_Sprite_Hero3;
		public UISprite m_Sprite_Hero4;
		public UISprite m_Sprite_Hero5;
		public GameObject m_Button_Confirm;
		public UISprite m_Background_Confirm;
		public UILabel m_Label_Confirm;
		public GameObject m_HeroList;
		public GameObject m_HeroListPos0;
		public GameObject m_HeroListPos1;
		public GameObject m_Button_OneHour;
		public GameObject m_Button_TwoHour;
		public UILabel m_Label_TwoHourVip;
		public GameObject m_Button_ThreeHour;
		public GameObject m_Button_FourHour;
		public UILabel m_Label_NeedPower;
		public UILabel m_Label_RewardQuality;
		public UILabel m_Label_VipBuff;
		public GameObject m_Button_PvPMoreHelp1;
		public UISprite m_Sprite_bg;
		public UISprite m_Sprite_bgblack;


		/// <summary>
		/// Runs the lookups once per call and overwrites every field each time. There is no caching
		/// or partial retry, so a call after the hierarchy changes picks up the new nodes.
		/// </summary>
		public override void InitView(){
            var gameObject = base.gameObject;
            if (null == gameObject)
            {
                // Leaving early here keeps all fields at their previous values. Unity's equality
                // also counts a destroyed object as null.
                return;
            }
            // FindChild returns null for a missing path, so the .gameObject or GetComponent call
            // that follows throws NullReferenceException. That ends InitView and leaves every
            // field after the failing line unassigned.
            m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
            m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
            m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
            m_Sprite_topbg = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
            m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
            m_GameObject_ExploreMap = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap").gameObject;
            // The four background sprites sit under GameObject_EMBg, an intermediate node with no
            // field. Their numbering (bgc1, bgc2, bgc5) is not contiguous, so no loop over indices
            // could replace these lines.
            m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bgc1").GetComponent<UISprite>();
            m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bgc2").GetComponent<UISprite>();
            m_Sprite_bgc5 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bgc5").GetComponent<UISprite>();
            m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_EMBg/m_Sprite_bg2").GetComponent<UISprite>();
            m_Label_MapTitle = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_Label_MapTitle").GetComponent<UILabel>();
            // m_GameObject_Exploring is stored, and its children below are also stored
            // individually. The label m_Label_MapExploring, however, goes through an extra
            // unstored node, MapExplorPanel.
            m_GameObject_Exploring = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring").gameObject;
            m_Button_GetReward = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_Button_GetReward").gameObject;
            m_Label_MapExploring = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/MapExplorPanel/m_Label_MapExploring").GetComponent<UILabel>();
            m_Label_MapTime = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_Label_MapTime").GetComponent<UILabel>();
            m_Label_ExploreDec3 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_Exploring/m_Label_ExploreDec3").GetComponent<UILabel>();
            m_Button_Help = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_Button_Help").gameObject;
            // The next nine lookups go through GameObject_ExploreMapShow into three unstored
            // groups, GameObject_day, GameObject_night and GameObject_dusk. Each group has one
            // background sprite and a set of effect-position GameObjects.
            m_Sprite_daybg = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_Sprite_daybg").GetComponent<UISprite>();
            m_GameObject_EffectPosDay1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_GameObject_EffectPosDay1").gameObject;
            m_GameObject_EffectPosDay2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_GameObject_EffectPosDay2").gameObject;
            // The day and night groups have three effect positions each, while the dusk group has
            // only two. Code that iterates over them by count must allow for that difference.
            m_GameObject_EffectPosDay3 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_day/m_GameObject_EffectPosDay3").gameObject;
            m_GameObject_EffectPosNight1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_GameObject_EffectPosNight1").gameObject;
            // The night background is looked up between Night1 and Night2. Since every path is
            // absolute, this order has no effect on the result.
            m_Sprite_nightbg = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_Sprite_nightbg").GetComponent<UISprite>();
            m_GameObject_EffectPosNight2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_GameObject_EffectPosNight2").gameObject;
            m_GameObject_EffectPosNight3 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_night/m_GameObject_EffectPosNight3").gameObject;
            m_Sprite_duskbg = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_dusk/m_Sprite_duskbg").GetComponent<UISprite>();
            m_GameObject_EffectPosDusk1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_dusk/m_GameObject_EffectPosDusk1").gameObject;
            m_GameObject_EffectPosDusk2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_dusk/m_GameObject_EffectPosDusk2").gameObject;
            // These two lookups have the deepest paths in the file, running through
            // GameObject_ShipModPosMain, GameObject_ShipModPos and Sprite_Ship, none of which is
            // stored. Renaming any one of those nodes breaks both lines.
            m_Sprite_Tri1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_ShipModPosMain/GameObject_ShipModPos/Sprite_Ship/m_Sprite_Tri1").GetComponent<UISprite>();
            m_GameObject_heroheadPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreMapShow/GameObject_ShipModPosMain/GameObject_ShipModPos/Sprite_Ship/m_GameObject_heroheadPos").gameObject;
            // m_GameObject_ExploreDec contains the add-hero button and the map reward group, and
            // the reward group in turn holds m_RewardPos and m_Label_MapInt.
            m_GameObject_ExploreDec = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec").gameObject;
            m_Button_AddHero = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_Button_AddHero").gameObject;
            m_GameObject_MapReward = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_GameObject_MapReward").gameObject;
            m_RewardPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_GameObject_MapReward/m_RewardPos").gameObject;
            m_Label_MapInt = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_GameObject_ExploreDec/m_GameObject_MapReward/m_Label_MapInt").GetComponent<UILabel>();
            // m_GotRewardPos, m_GotRewardPos1 and m_Sprite_bg4 share the unstored parent
            // GameObject_ExploreReward, which is separate from the m_GameObject_MapReward subtree
            // above.
            m_GotRewardPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/m_GotRewardPos").gameObject;
            m_GotRewardPos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/m_GotRewardPos1").gameObject;
            m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/GameObject_ExploreReward/m_Sprite_bg4").GetComponent<UISprite>();
            // This second title bar lives inside the explore map and has its own title label and
            // close button, separate from m_TopTitle and m_CloseButton above.
            m_TopTitleExplore = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_TopTitleExplore").gameObject;
            m_Label_Title2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_TopTitleExplore/m_Label_Title2").GetComponent<UILabel>();
            m_Button_CloseMap = gameObject.transform.FindChild("m_uipos/m_GameObject_ExploreMap/m_TopTitleExplore/m_Button_CloseMap").gameObject;
            // The five explore points are numbered 0 to 4 under the unstored node
            // GameObject_ExploreP, which sits directly in m_uipos rather than inside the explore
            // map.
            m_GameObject_ExplorePoint0 = gameObject.transform.FindChild("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint0").gameObject;
            m_GameObject_ExplorePoint1 = gameObject.transform.FindChild("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint1").gameObject;
            m_GameObject_ExplorePoint2 = gameObject.transform.FindChild("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint2").gameObject;
            m_GameObject_ExplorePoint3 = gameObject.transform.FindChild("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint3").gameObject;
            m_GameObject_ExplorePoint4 = gameObject.transform.FindChild("m_uipos/GameObject_ExploreP/m_GameObject_ExplorePoint4").gameObject;
            // From here the paths start at the root child m_GameObject_AddHero instead of m_uipos,
            // so this subtree is found even if m_uipos is moved.
            m_GameObject_AddHero = gameObject.transform.FindChild("m_GameObject_AddHero").gameObject;
            // m_CloseButton2 is reached through TopTitle2, a node that has no field of its own.
            m_CloseButton2 = gameObject.transform.FindChild("m_GameObject_AddHero/TopTitle2/m_CloseButton2").gameObject;
            // The hero sprites are numbered 1 to 5, whereas the explore points above run 0 to 4.
            // Code that maps between the two sets has to offset the index by one.
            m_Sprite_Hero1 = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero1").GetComponent<UISprite>();
            m_Sprite_Hero2 = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero2").GetComponent<UISprite>();
            m_Sprite_Hero3 = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero3").GetComponent<UISprite>();
            m_Sprite_Hero4 = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero4").GetComponent<UISprite>();
            m_Sprite_Hero5 = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_HeroPoint/m_Sprite_Hero5").GetComponent<UISprite>();
            // The confirm button is stored both as a GameObject and through its background sprite
            // and label children.
            m_Button_Confirm = gameObject.transform.FindChild("m_GameObject_AddHero/m_Button_Confirm").gameObject;
            m_Background_Confirm = gameObject.transform.FindChild("m_GameObject_AddHero/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
            m_Label_Confirm = gameObject.transform.FindChild("m_GameObject_AddHero/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
            m_HeroList = gameObject.transform.FindChild("m_GameObject_AddHero/m_HeroList").gameObject;
            // The two list positions, numbered 0 and 1, are children of m_HeroList, which is also
            // kept as a field.
            m_HeroListPos0 = gameObject.transform.FindChild("m_GameObject_AddHero/m_HeroList/m_HeroListPos0").gameObject;
            m_HeroListPos1 = gameObject.transform.FindChild("m_GameObject_AddHero/m_HeroList/m_HeroListPos1").gameObject;
            // The four hour buttons share the unstored parent GameObject_SelTimeType. Only the
            // two-hour button has a child that is looked up, m_Label_TwoHourVip.
            m_Button_OneHour = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_OneHour").gameObject;
            m_Button_TwoHour = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_TwoHour").gameObject;
            m_Label_TwoHourVip = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_TwoHour/m_Label_TwoHourVip").GetComponent<UILabel>();
            m_Button_ThreeHour = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_ThreeHour").gameObject;
            m_Button_FourHour = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_SelTimeType/m_Button_FourHour").gameObject;
            // Three labels and one button are taken from the unstored node GameObject_AddHeroDec.
            m_Label_NeedPower = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_AddHeroDec/m_Label_NeedPower").GetComponent<UILabel>();
            m_Label_RewardQuality = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_AddHeroDec/m_Label_RewardQuality").GetComponent<UILabel>();
            m_Label_VipBuff = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_AddHeroDec/m_Label_VipBuff").GetComponent<UILabel>();
            m_Button_PvPMoreHelp1 = gameObject.transform.FindChild("m_GameObject_AddHero/GameObject_AddHeroDec/m_Button_PvPMoreHelp1").gameObject;
            // These last two sprites are direct children of the root, outside both m_uipos and
            // m_GameObject_AddHero. They are found even if either subtree is missing, as long as
            // the earlier lookups have not already thrown.
            m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
            m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
  		}
	}
