/*
 * Binds the login screen's widgets to typed fields by looking up fixed child paths under the
 * window root in InitView. Buttons, panels and containers are kept as GameObjects, and text is
 * reached through UILabel fields that are mostly children of those buttons. Two server lists are
 * covered, each with a scrollable panel under a drag box, plus a version label, notice button,
 * input box and model position. A missing path makes the chained lookup throw a
 * NullReferenceException, leaving later fields unassigned, and a null gameObject skips all
 * lookups.
 */
using UnityEngine;

///属性：id-LoginServerUI
public class UI_LoginServerUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Button_ChangeServer;
	public UILabel m_Label_ServerName;
	public GameObject m_Button_Guest;
	public UILabel m_Label_Guest;
	public GameObject m_Button_ChangeID;
	public GameObject m_GameObject_ServerList;
	public GameObject m_Panel1;
	/// <summary>
	/// Only one server button per list is looked up, found inside the scroll panel beneath
	/// GameObject_ServerTip; the list's other entries are not cached here.
	/// </summary>
	public GameObject m_Button_Server;
	public GameObject m_GameObject_ServerBigList;
	public GameObject m_Button_MyServer;
	public GameObject m_Panel2;
	public GameObject m_Button_ServerBig;
	public UILabel m_Label_Version;
	public GameObject m_Button_Notice;
	public GameObject m_Input1;
	public UILabel m_Label1;
	public GameObject m_ModelPos;
	public GameObject m_Button_Cancel;
	public GameObject m_Button_FaceBook;
	public UILabel m_Label_FaceBook;
	public GameObject m_Button_LoginIn;
	public UILabel m_Label_LoginIn;
	#region 初始化
	public override void InitView()
	{
		if(null == gameObject)
			return;
		m_uipos=gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_ChangeServer=gameObject.transform.FindChild("m_uipos/m_Button_ChangeServer").gameObject;
		m_Label_ServerName=gameObject.transform.FindChild("m_uipos/m_Button_ChangeServer/m_Label_ServerName").GetComponent<UILabel>();
		m_Button_Guest=gameObject.transform.FindChild("m_uipos/m_Button_Guest").gameObject;
		m_Label_Guest=gameObject.transform.FindChild("m_uipos/m_Button_Guest/m_Label_Guest").GetComponent<UILabel>();
		m_Button_ChangeID=gameObject.transform.FindChild("m_uipos/m_Button_ChangeID").gameObject;
		m_GameObject_ServerList=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerList").gameObject;
		// DragBox1 and DragBox2 are only path nodes; the panels inside them are what get cached.
		m_Panel1=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerList/DragBox1/m_Panel1").gameObject;
		m_Button_Server=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerList/DragBox1/m_Panel1/GameObject_ServerTip/m_Button_Server").gameObject;
		m_GameObject_ServerBigList=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList").gameObject;
		// m_Button_MyServer sits directly in the big list, outside its drag box and panel.
		m_Button_MyServer=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList/m_Button_MyServer").gameObject;
		m_Panel2=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList/DragBox2/m_Panel2").gameObject;
		m_Button_ServerBig=gameObject.transform.FindChild("m_uipos/m_GameObject_ServerBigList/DragBox2/m_Panel2/GameObject_ServerBigTip/m_Button_ServerBig").gameObject;
		// GameVersion is only a container in the path; just its label is stored.
		m_Label_Version=gameObject.transform.FindChild("m_uipos/GameVersion/m_Label_Version").GetComponent<UILabel>();
		m_Button_Notice=gameObject.transform.FindChild("m_uipos/m_Button_Notice").gameObject;
		// The input is kept as a GameObject, and its text is reached through the m_Label1 child
		// below.
		m_Input1=gameObject.transform.FindChild("m_uipos/InputBox/m_Input1").gameObject;
		m_Label1=gameObject.transform.FindChild("m_uipos/InputBox/m_Input1/m_Label1").GetComponent<UILabel>();
		// m_ModelPos is stored as a plain GameObject, so only its transform and the object itself
		// are available through this field.
		m_ModelPos=gameObject.transform.FindChild("m_uipos/m_ModelPos").gameObject;
		m_Button_Cancel=gameObject.transform.FindChild("m_uipos/m_Button_Cancel").gameObject;
		m_Button_FaceBook=gameObject.transform.FindChild("m_uipos/m_Button_FaceBook").gameObject;
		m_Label_FaceBook=gameObject.transform.FindChild("m_uipos/m_Button_FaceBook/m_Label_FaceBook").GetComponent<UILabel>();
		m_Button_LoginIn=gameObject.transform.FindChild("m_uipos/m_Button_LoginIn").gameObject;
		m_Label_LoginIn=gameObject.transform.FindChild("m_uipos/m_Button_LoginIn/m_Label_LoginIn").GetComponent<UILabel>();
	}
	#endregion
}
