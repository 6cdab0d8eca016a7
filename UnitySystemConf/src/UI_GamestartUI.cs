/*
 * Caches four labels, a sprite and a group holding two more labels, all found under the root
 * object in InitView. The fields stay null until InitView runs.
 */
using UnityEngine;
 
public class UI_GamestartUI : UIScriptInfo
{
	public UILabel m_gamestart1;
	public UILabel m_gamestart2;
	public UILabel m_gamestart3;
	public UILabel m_gamestart4;
	public UISprite m_black;
	public GameObject m_GameObject_PreAct;
	public UILabel m_Label_PreActNum;
	public UILabel m_Label_PreActName;


	public override void InitView ()
	{
		if (this.gameObject == null) 
			return;
		this.m_gamestart1 = this.gameObject.transform.FindChild ("m_gamestart1").GetComponent< UILabel > ();
		this.m_gamestart2 = this.gameObject.transform.FindChild ("m_gamestart2").GetComponent< UILabel > ();
		this.m_gamestart3 = this.gameObject.transform.FindChild ("m_gamestart3").GetComponent< UILabel > ();
		this.m_gamestart4 = this.gameObject.transform.FindChild ("m_gamestart4").GetComponent< UILabel > ();
		this.m_black = this.gameObject.transform.FindChild ("m_black").GetComponent< UISprite > ();
		// Both labels below are looked up through m_GameObject_PreAct, so renaming that group
		// makes both lookups fail.
		this.m_GameObject_PreAct = this.gameObject.transform.FindChild ("m_GameObject_PreAct").gameObject;
		this.m_Label_PreActNum = this.gameObject.transform.FindChild ("m_GameObject_PreAct/m_Label_PreActNum").GetComponent< UILabel > ();
		this.m_Label_PreActName = this.gameObject.transform.FindChild ("m_GameObject_PreAct/m_Label_PreActName").GetComponent< UILabel > ();
	}
}
