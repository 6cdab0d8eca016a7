/*
 * Binds the fields of a total-power panel to named children of its GameObject, so other code can
 * reach the sprites and labels without searching the hierarchy. InitView does all of the binding.
 * It resolves each field by a slash-separated path below the object's own transform, keeping
 * either the child's GameObject or its UISprite or UILabel component. The fields hold nothing
 * until InitView runs. Every path starts at m_uipos, so the prefab must keep that node and these
 * child names.
 */
using UnityEngine;

public class UI_TotalPowerUI : UIScriptInfo
{
	public GameObject m_uipos;
	
	public UISprite m_Sprite_bg1;
	
	public UISprite m_Sprite_bg2;
	
	public UISprite m_Sprite_bg4;
	
	public UILabel m_Label_TotalPowerNum1;
	
	public UILabel m_Label_TotalPowerNum2;
	
	public GameObject m_GameObject_Effect;
	
	public UISprite m_Sprite_Effect1;
	
	/// <summary>
	/// Parent of the seven star sprites. Each star is found by its full path from the root, not
	/// through this reference.
	/// </summary>
	public GameObject m_AllStar;
	
	public UISprite m_Sprite_Star1;
	
	public UISprite m_Sprite_Star2;
	
	public UISprite m_Sprite_Star3;
	
	public UISprite m_Sprite_Star4;
	
	public UISprite m_Sprite_Star5;
	
	public UISprite m_Sprite_Star6;
	
	public UISprite m_Sprite_Star7;
	
	public override void InitView ()
	{
		// Unity's overloaded == also treats a destroyed object as null, so a torn-down view is
		// skipped and the fields keep their earlier values.
		if (gameObject == null)
			return;
		// Each lookup starts again from the root transform with a full path, so these lines can be
		// reordered freely. If a child is missing, FindChild returns null and the member access
		// after it throws, which leaves every later field unset.
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Sprite_bg1 = gameObject.transform.FindChild ("m_uipos/m_Sprite_bg1").GetComponent<UISprite> ();
		m_Sprite_bg2 = gameObject.transform.FindChild ("m_uipos/m_Sprite_bg2").GetComponent<UISprite> ();
		m_Sprite_bg4 = gameObject.transform.FindChild ("m_uipos/m_Sprite_bg4").GetComponent<UISprite> ();
		m_Label_TotalPowerNum1 = gameObject.transform.FindChild ("m_uipos/m_Label_TotalPowerNum1").GetComponent<UILabel> ();
		m_Label_TotalPowerNum2 = gameObject.transform.FindChild ("m_uipos/m_Label_TotalPowerNum2").GetComponent<UILabel> ();
		m_GameObject_Effect = gameObject.transform.FindChild ("m_uipos/m_GameObject_Effect").gameObject;
		m_Sprite_Effect1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Effect/m_Sprite_Effect1").GetComponent<UISprite> ();
		m_AllStar = gameObject.transform.FindChild ("m_uipos/m_AllStar").gameObject;
		m_Sprite_Star1 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star1").GetComponent<UISprite> ();
		m_Sprite_Star2 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star2").GetComponent<UISprite> ();
		m_Sprite_Star3 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star3").GetComponent<UISprite> ();
		m_Sprite_Star4 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star4").GetComponent<UISprite> ();
		m_Sprite_Star5 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star5").GetComponent<UISprite> ();
		m_Sprite_Star6 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star6").GetComponent<UISprite> ();
		m_Sprite_Star7 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star7").GetComponent<UISprite> ();
	}
}
