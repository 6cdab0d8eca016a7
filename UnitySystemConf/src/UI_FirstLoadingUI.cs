/*
 * Caches the widgets of a loading screen in InitView, each found by a path below the root object.
 * The widgets are a background, a loading bar group with its slider, line sprite, light object and
 * ratio label, and five star sprites. An update group adds a text label, four info labels and a
 * second slider. The fields stay null until InitView has run.
 */
using UnityEngine;
 
public class UI_FirstLoadingUI : UIScriptInfo  
{

	public UISprite m_Sprite_ScenesLoadingBG;
	public GameObject m_LoadingBarPos;
	/// <summary>
	/// This is one of two sliders in the class. It lives under m_LoadingBarPos, while
	/// m_ProgressBar_patchDL lives under m_UpdateObj, so code that sets progress must pick the
	/// right one.
	/// </summary>
	public UISlider m_ProgressBar_loading;
	public UISprite m_Sprite_loadingLine;
	public GameObject m_common_ui_xingdian;
	public UILabel m_ratioLab;
	public GameObject m_GameObject_StarStar;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public GameObject m_UpdateObj;
	public UILabel m_Label_UpdataText;
	public UILabel m_patchinfo2;
	public UILabel m_patchpercent;
	public UILabel m_Label_Patcholdnum;
	public UILabel m_Label_Patchnewnum;
	public UISlider m_ProgressBar_patchDL;


	public override void InitView ()
	{
		// With no root object the method returns and leaves every field unset. A path that does
		// not match throws and stops the remaining lookups.
		if (this.gameObject == null) 
			return;
		this.m_Sprite_ScenesLoadingBG = this.gameObject.transform.FindChild ("m_Sprite_ScenesLoadingBG").GetComponent< UISprite > ();
		this.m_LoadingBarPos = this.gameObject.transform.FindChild ("m_LoadingBarPos").gameObject;
		this.m_ProgressBar_loading = this.gameObject.transform.FindChild ("m_LoadingBarPos/m_ProgressBar_loading").GetComponent< UISlider > ();
		this.m_Sprite_loadingLine = this.gameObject.transform.FindChild ("m_LoadingBarPos/m_ProgressBar_loading/m_Sprite_loadingLine").GetComponent< UISprite > ();
		// This path passes through GameObject_light and GameObject_lightpos1, which have no fields
		// here, so both names must stay as they are in the hierarchy.
		this.m_common_ui_xingdian = this.gameObject.transform.FindChild ("m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
		this.m_ratioLab = this.gameObject.transform.FindChild ("m_LoadingBarPos/m_ratioLab").GetComponent< UILabel > ();
		this.m_GameObject_StarStar = this.gameObject.transform.FindChild ("m_GameObject_StarStar").gameObject;
		this.m_Sprite_Star1 = this.gameObject.transform.FindChild ("m_GameObject_StarStar/m_Sprite_Star1").GetComponent< UISprite > ();
		this.m_Sprite_Star2 = this.gameObject.transform.FindChild ("m_GameObject_StarStar/m_Sprite_Star2").GetComponent< UISprite > ();
		this.m_Sprite_Star3 = this.gameObject.transform.FindChild ("m_GameObject_StarStar/m_Sprite_Star3").GetComponent< UISprite > ();
		this.m_Sprite_Star4 = this.gameObject.transform.FindChild ("m_GameObject_StarStar/m_Sprite_Star4").GetComponent< UISprite > ();
		this.m_Sprite_Star5 = this.gameObject.transform.FindChild ("m_GameObject_StarStar/m_Sprite_Star5").GetComponent< UISprite > ();
		this.m_UpdateObj = this.gameObject.transform.FindChild ("m_UpdateObj").gameObject;
		// Under m_UpdateObj the labels are split between Updata/UpdataTextPanel and InfoObj, and
		// neither of those nodes is stored. The patch slider hangs directly under m_UpdateObj.
		this.m_Label_UpdataText = this.gameObject.transform.FindChild ("m_UpdateObj/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent< UILabel > ();
		this.m_patchinfo2 = this.gameObject.transform.FindChild ("m_UpdateObj/InfoObj/m_patchinfo2").GetComponent< UILabel > ();
		this.m_patchpercent = this.gameObject.transform.FindChild ("m_UpdateObj/InfoObj/m_patchpercent").GetComponent< UILabel > ();
		this.m_Label_Patcholdnum = this.gameObject.transform.FindChild ("m_UpdateObj/InfoObj/m_Label_Patcholdnum").GetComponent< UILabel > ();
		this.m_Label_Patchnewnum = this.gameObject.transform.FindChild ("m_UpdateObj/InfoObj/m_Label_Patchnewnum").GetComponent< UILabel > ();
		this.m_ProgressBar_patchDL = this.gameObject.transform.FindChild ("m_UpdateObj/m_ProgressBar_patchDL").GetComponent< UISlider > ();
	}
}
