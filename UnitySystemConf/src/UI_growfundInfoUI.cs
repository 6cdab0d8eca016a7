/*
 * Looks up the widgets of one growth fund row by their hierarchy paths and caches them in public
 * fields for other code to fill in. InitView must run before those fields are used, because they
 * stay null until it does.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Binds one row of the growth fund list; all widgets are direct or near children of m_uipos.
/// </summary>
public class UI_growfundInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_ItemPos;
	public UILabel m_Label_name;
	public UILabel m_Label_LevelNums;
	public UILabel m_Label_PeopleNums;
	public UILabel m_Label_DoubleResetTime;
	public GameObject m_Button_choose;
	public UISprite m_Sprite_haveddraw;
	public UILabel m_Label_DoubleRecharged;
	public GameObject m_Button_DoubleRecharge;
	public UILabel m_Label_DoubleRechargeCost;
	public UILabel m_Label_DoubleRechargeReward;
	
	public override void InitView()
	{
		// Unity's == also reports a destroyed object as null, so InitView does nothing once the
		// row is destroyed.
		if(gameObject == null)
		{
			return;
		}
		
		// Every path is relative to this object's transform. If a child is missing, FindChild
		// returns null and the .gameObject access throws, which leaves the later fields unset.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_ItemPos = gameObject.transform.FindChild("m_uipos/m_ItemPos").gameObject;
		// GetComponent returns null when the child has no UILabel. A mismatched prefab therefore
		// shows up later as a null label, not here.
		m_Label_name = gameObject.transform.FindChild("m_uipos/m_Label_name").gameObject.GetComponent<UILabel>();
		m_Label_LevelNums = gameObject.transform.FindChild("m_uipos/m_Label_LevelNums").gameObject.GetComponent<UILabel>();
		m_Label_PeopleNums = gameObject.transform.FindChild("m_uipos/m_Label_PeopleNums").gameObject.GetComponent<UILabel>();
		m_Label_DoubleResetTime = gameObject.transform.FindChild("m_uipos/m_Label_DoubleResetTime").gameObject.GetComponent<UILabel>();
		m_Button_choose = gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		m_Sprite_haveddraw = gameObject.transform.FindChild("m_uipos/m_Sprite_haveddraw").gameObject.GetComponent<UISprite>();
		m_Label_DoubleRecharged = gameObject.transform.FindChild("m_uipos/m_Label_DoubleRecharged").gameObject.GetComponent<UILabel>();
		// Stored as a GameObject, not a component, so code can hide it or attach a listener to it
		// directly.
		m_Button_DoubleRecharge = gameObject.transform.FindChild("m_uipos/m_Button_DoubleRecharge").gameObject;
		// The cost and reward labels are children of the double recharge button, so hiding that
		// button hides them too.
		m_Label_DoubleRechargeCost = gameObject.transform.FindChild("m_uipos/m_Button_DoubleRecharge/m_Label_DoubleRechargeCost").gameObject.GetComponent<UILabel>();
		m_Label_DoubleRechargeReward = gameObject.transform.FindChild("m_uipos/m_Button_DoubleRecharge/m_Label_DoubleRechargeReward").gameObject.GetComponent<UILabel>();
	}
}
