/*
 * Binds the widgets of a panel to public fields in InitView: two number labels, a text body, and a
 * loading bar with two labels and five star sprites. Every widget is resolved by its full path
 * from this object's root. The lookups do not depend on each other, so their order does not
 * matter. Intermediate nodes such as NoticeBG, Updata, UpdataTextPanel, GameObject_light and
 * GameObject_lightpos1 are passed through but get no field here.
 */
using UnityEngine;
public class UI_PatchNoticeUI : UIScriptInfo
{
	 public GameObject m_uipos;//UI坐标系
	 public UISprite m_Sprite_BlackBG;
	 public UILabel m_Label_Patcholdnum;
	 public UILabel m_Label_Patchnewnum;
	 public UILabel m_Label_UpdataText;
	 public GameObject m_LoadingBarPos;
	 public UISlider m_ProgressBar_loading;
	 public GameObject m_common_ui_xingdian;
	 public UILabel m_ratioLab;
	 public UILabel m_patchpercent;
	 public GameObject m_GameObject_StarStar;
	 public UISprite m_Sprite_Star1;
	 public UISprite m_Sprite_Star2;
	 public UISprite m_Sprite_Star3;
	 public UISprite m_Sprite_Star4;
	 public UISprite m_Sprite_Star5;
public override void InitView ()
	{
		// Returns at once with no gameObject, leaving every field unchanged.
		if (this.gameObject == null) return;
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BlackBG = this.gameObject.transform.FindChild("m_uipos/NoticeBG/m_Sprite_BlackBG").GetComponent<UISprite>();
		m_Label_Patcholdnum = this.gameObject.transform.FindChild("m_uipos/m_Label_Patcholdnum").GetComponent<UILabel>();
		m_Label_Patchnewnum = this.gameObject.transform.FindChild("m_uipos/m_Label_Patchnewnum").GetComponent<UILabel>();
		m_Label_UpdataText = this.gameObject.transform.FindChild("m_uipos/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent<UILabel>();
		m_LoadingBarPos = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos").gameObject;
		// The loading bar is read as a UISlider. The GameObject below sits inside the slider's
		// subtree, so it follows the slider's transform and active state.
		m_ProgressBar_loading = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_ProgressBar_loading").GetComponent<UISlider>();
		m_common_ui_xingdian = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
		m_ratioLab = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_ratioLab").GetComponent<UILabel>();
		m_patchpercent = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_patchpercent").GetComponent<UILabel>();
		m_GameObject_StarStar = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar").gameObject;
		// The stars are fetched by five separate full paths, so adding a sixth needs both a new
		// field and a new lookup here. All of them lie under m_LoadingBarPos and are hidden with
		// it.
		m_Sprite_Star1 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = this.gameObject.transform.FindChild("m_uipos/m_LoadingBarPos/m_GameObject_StarStar/m_Sprite_Star5").GetComponent<UISprite>();
	}
}
