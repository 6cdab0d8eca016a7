/*
 * Holds references to the widgets of a feeding panel. Unlike the UIScriptInfo views, it derives
 * directly from MonoBehaviour and has no InitView, so nothing in this class looks the widgets up.
 * Unity serializes each public field, so it must be assigned in the inspector or by other code,
 * and any field left unassigned stays null. The extra indentation of some declarations has no
 * effect on the code.
 */
using UnityEngine;

public class UI_Dragon_FeedUI : MonoBehaviour {
	public GameObject m_UI_Dragon_Feed;
		public GameObject m_uipos;
			public GameObject m_Button_Close;
				public UISprite m_Background_Close;
				public UILabel m_Label_Close;
			public GameObject m_dragonpos;
				public GameObject m_Label_DragonAttrtitle;
					public UILabel m_Label_AttrtitleTitle;
					public UILabel m_Label_GuardTitle;
					public UILabel m_Label_AttText1;
					public UILabel m_Label_AttValue1;
					public UILabel m_Label_AttText0;
					public UILabel m_Label_AttValue0;
					
					public UISprite m_Sprite_DragonAttType0;        // 攻击类型
					public UISprite m_Sprite_DragonAttType1;        // 攻击类型
			public GameObject m_skill;
				public GameObject m_Button_UP;
					public UISprite m_Background_buttonup;
					public UILabel m_Label_buttonup;
				public UILabel m_Label_skillNeedDragonTitle;
				public UILabel m_Label_skillNeed;
				public UILabel m_Label_skillName;
				public UILabel m_Label_skillLV;
				public UILabel m_Label_title2;
				public UISprite m_Sprite_BG;
				public UISprite m_Sprite_BG2;
				public UISprite m_Sprite_BG3;
				public UISprite m_Sprite_skillIcon;
				public UISprite m_Sprite_bg;
			public UILabel m_Label_Eage;
			public UILabel m_Label_Name;
			public UILabel m_Label_Title;
			public UISprite m_Sprite_nameBG;
			public UISprite m_Sprite_ageBG;
			public UISprite m_Sprite_Feed;
			public GameObject m_Button_Feed;
				public UISprite m_Background_feed;
				public UILabel m_Label_feed;
			public GameObject m_feeditem;
			public UILabel m_Label_AddExp;
			public UILabel m_Label_text1;
			public UILabel m_Label_FeedTotalcount;
			public UISprite m_Sprite_line;
			public UISlider m_ProgressBar_Eage;
				public UISprite m_Background_Eage;
				public UISprite m_Background_EageBG;
				public UISprite m_Foreground;
				/// <summary>
				/// The five labels m_Label_Eage0 to m_Label_Eage4 are separate fields rather than
				/// an array. Code stepping through them must therefore name each one, and the same
				/// holds for m_Label_attvalue0 to m_Label_attvalue4 below.
				/// </summary>
				public UILabel m_Label_Eage0;
				public UILabel m_Label_Eage1;
				public UILabel m_Label_Eage2;
				public UILabel m_Label_Eage3;
				public UILabel m_Label_Eage4;
				
			public UISprite m_Sprite_ProgressHead;
				public UILabel m_Label_attvalue0;
				public UILabel m_Label_attvalue1;
				public UILabel m_Label_attvalue2;
				public UILabel m_Label_attvalue3;
				public UILabel m_Label_attvalue4;
				
			/// <summary>
			/// There are four scale pictures numbered 1 to 4, against the five labels numbered 0 to
			/// 4 above.
			/// </summary>
			public UISprite m_Sprite_ProgressScalePic1;
			public UISprite m_Sprite_ProgressScalePic2;
			public UISprite m_Sprite_ProgressScalePic3;
			public UISprite m_Sprite_ProgressScalePic4;
			public UILabel m_Label_title1;
}
