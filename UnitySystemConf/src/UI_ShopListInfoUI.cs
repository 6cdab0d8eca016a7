using UnityEngine;
/// <summary>
/// One row of the shop list; only its name label is bound.
/// </summary>
public  class UI_ShopListInfoUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public UILabel m_Label_ShopName; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		if(this.gameObject == null) {  return; }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// The label is reached through Button_ShopInfo, which has no field of its own.
		m_Label_ShopName = this.gameObject.transform.FindChild("m_uipos/Button_ShopInfo/m_Label_ShopName").GetComponent<UILabel>();

	}
}
