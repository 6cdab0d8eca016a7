using UnityEngine;
/// <summary>
/// Outer frame of the shop list: title bar, close button and background.
/// </summary>
public  class UI_ShopListUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public GameObject m_TopTitle; //NGUI Auto generated
	public GameObject m_Button_close; //NGUI Auto generated
	public UISprite m_Sprite_TopBG; //NGUI Auto generated
	public UISprite m_Sprite_bg; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		if(this.gameObject == null) {  return; }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		// Close and the top background are children of m_TopTitle, so hiding the title bar hides
		// them too.
		m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();

	}
}
