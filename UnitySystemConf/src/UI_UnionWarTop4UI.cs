
/// <summary>
/// Binds a four-entry union ranking panel to public fields. InitView checks that gameObject exists,
/// then looks up each node by its path from a root child named uipos, for which no field is kept.
/// The four entries repeat the same shape: a container, a name label, a leader-name label and an
/// information button. The only difference between entries is the number 1 to 4 that ends each node
/// name.
/// </summary>
public class UI_UnionWarTop4UI : UIScriptInfo
{
	public UnityEngine.GameObject m_TopTitle;
	public UnityEngine.GameObject m_CloseButton;
	public UnityEngine.GameObject m_Button_GotoRank;
	public UnityEngine.GameObject m_GameObject_No1;
	public UILabel m_Label_UnionName1;
	public UILabel m_Label_UnionLeaderName1;
	public UnityEngine.GameObject m_Button_UnionInformation1;
	public UnityEngine.GameObject m_GameObject_No2;
	public UILabel m_Label_UnionName2;
	public UILabel m_Label_UnionLeaderName2;
	public UnityEngine.GameObject m_Button_UnionInformation2;
	public UnityEngine.GameObject m_GameObject_No3;
	public UILabel m_Label_UnionName3;
	public UILabel m_Label_UnionLeaderName3;
	public UnityEngine.GameObject m_Button_UnionInformation3;
	public UnityEngine.GameObject m_GameObject_No4;
	public UILabel m_Label_UnionName4;
	public UILabel m_Label_UnionLeaderName4;
	public UnityEngine.GameObject m_Button_UnionInformation4;

	// Use this for initialization  
	public override void InitView()
	{
		// Returns before any lookup when there is no root, leaving every field as it was.
		if (null == gameObject)
		{
			return ;
		}
			// Paths here start at uipos, without an m_ prefix; the string must match the hierarchy
			// name exactly, or FindChild yields null and the .gameObject access throws.
			m_TopTitle = gameObject.transform.FindChild("uipos/m_TopTitle").gameObject;
			m_CloseButton = gameObject.transform.FindChild("uipos/m_TopTitle/m_CloseButton").gameObject;
			m_Button_GotoRank = gameObject.transform.FindChild("uipos/m_Button_GotoRank").gameObject;
			// Each entry's path repeats its number in both the container and child names, e.g.
			// entry 3's name label is uipos/GameObject_Top4/m_GameObject_No3/m_Label_UnionName3;
			// GameObject_Top4 itself has no field.
			m_GameObject_No1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1").gameObject;
			// GetComponent gives null if this node has no UILabel, so the field can be null
			// without an exception.
			m_Label_UnionName1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1/m_Label_UnionName1").GetComponent<UILabel>();
			m_Label_UnionLeaderName1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1/m_Label_UnionLeaderName1").GetComponent<UILabel>();
			m_Button_UnionInformation1 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No1/m_Button_UnionInformation1").gameObject;
			m_GameObject_No2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2").gameObject;
			m_Label_UnionName2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2/m_Label_UnionName2").GetComponent<UILabel>();
			m_Label_UnionLeaderName2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2/m_Label_UnionLeaderName2").GetComponent<UILabel>();
			m_Button_UnionInformation2 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No2/m_Button_UnionInformation2").gameObject;
			m_GameObject_No3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3").gameObject;
			m_Label_UnionName3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3/m_Label_UnionName3").GetComponent<UILabel>();
			m_Label_UnionLeaderName3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3/m_Label_UnionLeaderName3").GetComponent<UILabel>();
			m_Button_UnionInformation3 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No3/m_Button_UnionInformation3").gameObject;
			m_GameObject_No4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4").gameObject;
			m_Label_UnionName4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4/m_Label_UnionName4").GetComponent<UILabel>();
			m_Label_UnionLeaderName4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4/m_Label_UnionLeaderName4").GetComponent<UILabel>();
			// Last lookup; any earlier missing node throws first and leaves this field unassigned.
			m_Button_UnionInformation4 = gameObject.transform.FindChild("uipos/GameObject_Top4/m_GameObject_No4/m_Button_UnionInformation4").gameObject;
	}
}
