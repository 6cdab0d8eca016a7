/*
 * Binds the NGUI widgets of one prefab to public fields so that other code can use them without
 * searching the hierarchy. InitView, the override of the UIScriptInfo hook, takes the root
 * GameObject and returns at once if it is null. Otherwise it resolves each field from a
 * slash-separated path relative to that root. It keeps either the node's GameObject or its
 * UISprite, UILabel or UISlider component. The fields are the only state here, and InitView is the
 * only code shown that assigns them.
 */
using UnityEngine;

	public class UI_TaskUI : UIScriptInfo
	{
		/// <summary>
		/// Fields are declared in roughly the order InitView assigns them. Each name matches the
		/// last segment of its lookup path, so renaming a node in the prefab means changing that
		/// path string too.
		/// </summary>
		public GameObject m_uipos;
		public GameObject m_TopTitle;
		public UISprite m_Sprite_TopBG;
		public GameObject m_Close_Task;
		public UISprite m_Background_Task;
		public GameObject m_Panel;
		public GameObject m_ScrollBar;
		public UISprite m_Sprite_bg;
		public UISprite m_Sprite_bgblack;
		public UISprite m_Sprite_bg4;
		public UISprite m_Sprite_bgc1;
		public UISprite m_Sprite_bgc2;
		public UISprite m_Sprite_bg2;
		public GameObject m_Button_Achievement;
		public UISprite m_Sprite_AchievementPoint;
		public GameObject m_EquipsButtonNotSelBG;
		public GameObject m_Button_Task;
		public UISprite m_Sprite_TaskPoint;
		public GameObject m_EquipsButtonSelBG;
		public GameObject m_GameObject_EffTextTaskDone;
		public UILabel m_Label_schedule;
		public GameObject m_Button_box1;
		public UISprite m_Background_box1;
		public UISprite m_Sprite_Line1;
		public GameObject m_Button_box2;
		public UISprite m_Background_box2;
		public UISprite m_Sprite_Line2;
		public GameObject m_Button_box3;
		public UISprite m_Background_box3;
		public UISprite m_Sprite_Line3;
		public GameObject m_Button_box4;
		public UISprite m_Background_box4;
		public UISprite m_Sprite_Line4;
		public UISlider m_dailytaskschedulebar;


		/// <summary>
		/// Must run after the script is attached to its GameObject, because every lookup is
		/// relative to base.gameObject. Calling it again simply repeats all the lookups and
		/// overwrites the fields.
		/// </summary>
		public override void InitView(){
			var gameObject = base.gameObject;
			// Unity's overloaded equality also treats a destroyed object as null. In that case the
			// method returns with every field left as it was.
			if (null == gameObject) {
				return;
			}
			// Each lookup starts again from the root with a full path rather than from an already
			// found parent, so these lines can be reordered freely. FindChild returns null for a
			// path that does not exist. The .gameObject or GetComponent call after it then throws
			// NullReferenceException, and every field below stays unassigned.
			m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
			m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
			// GetComponent yields null when the node exists but has no UISprite. Nothing here
			// checks for that, so the field is stored as null without any error.
			m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
			m_Close_Task = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_Task").gameObject;
			m_Background_Task = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_Task/m_Background_Task").GetComponent<UISprite>();
			// DragBox is only an intermediate node on the path and gets no field of its own.
			m_Panel = gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
			m_ScrollBar = gameObject.transform.FindChild("m_uipos/m_ScrollBar").gameObject;
			m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
			m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
			m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
			m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc1").GetComponent<UISprite>();
			m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc2").GetComponent<UISprite>();
			m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
			m_Button_Achievement = gameObject.transform.FindChild("m_uipos/m_Button_Achievement").gameObject;
			m_Sprite_AchievementPoint = gameObject.transform.FindChild("m_uipos/m_Button_Achievement/m_Sprite_AchievementPoint").GetComponent<UISprite>();
			// m_EquipsButtonNotSelBG sits under the Achievement button, while m_EquipsButtonSelBG
			// below sits under the Task button, so the two look-alike names belong to different
			// parents.
			m_EquipsButtonNotSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Achievement/m_EquipsButtonNotSelBG").gameObject;
			m_Button_Task = gameObject.transform.FindChild("m_uipos/m_Button_Task").gameObject;
			m_Sprite_TaskPoint = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
			m_EquipsButtonSelBG = gameObject.transform.FindChild("m_uipos/m_Button_Task/m_EquipsButtonSelBG").gameObject;
			m_GameObject_EffTextTaskDone = gameObject.transform.FindChild("m_uipos/m_GameObject_EffTextTaskDone").gameObject;
			// From here on the paths start at the root child dailytaskuipos instead of m_uipos.
			// The two groups are siblings, and neither is stored as a field.
			m_Label_schedule = gameObject.transform.FindChild("dailytaskuipos/m_Label_schedule").GetComponent<UILabel>();
			// The four box entries repeat one pattern: m_Button_boxN with its own
			// m_Background_boxN and m_Sprite_LineN children. Adding a fifth box would need three
			// new fields and three lookups of the same shape.
			m_Button_box1 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box1").gameObject;
			m_Background_box1 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box1/m_Background_box1").GetComponent<UISprite>();
			m_Sprite_Line1 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box1/m_Sprite_Line1").GetComponent<UISprite>();
			m_Button_box2 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box2").gameObject;
			m_Background_box2 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box2/m_Background_box2").GetComponent<UISprite>();
			m_Sprite_Line2 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box2/m_Sprite_Line2").GetComponent<UISprite>();
			m_Button_box3 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box3").gameObject;
			m_Background_box3 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box3/m_Background_box3").GetComponent<UISprite>();
			m_Sprite_Line3 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box3/m_Sprite_Line3").GetComponent<UISprite>();
			m_Button_box4 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box4").gameObject;
			m_Background_box4 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box4/m_Background_box4").GetComponent<UISprite>();
			m_Sprite_Line4 = gameObject.transform.FindChild("dailytaskuipos/m_Button_box4/m_Sprite_Line4").GetComponent<UISprite>();
			// This is the only UISlider in the file; it is taken straight from the named node
			// under dailytaskuipos.
			m_dailytaskschedulebar = gameObject.transform.FindChild("dailytaskuipos/m_dailytaskschedulebar").GetComponent<UISlider>();
		}
	}
