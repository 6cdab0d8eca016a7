/*
 * Looks up a fixed set of child objects of a map info panel by hierarchy path and stores them in
 * public fields, so that other code can read and change the panel's labels, sprites and sliders
 * without searching the hierarchy again. InitView fills the fields, and until it runs they hold
 * only what was set some other way. When gameObject is null it returns at once and leaves every
 * field as it was. Each path starts at the root of gameObject's transform and goes through
 * m_uipos, so no lookup depends on an earlier one, but a missing node throws and leaves every
 * field after it unassigned. The panel has a header part, a first/second block and a third block
 * split into an enemy area and an own area of the same shape.
 */
using UnityEngine;

/// <summary>
/// Holds no state besides the bound references, and the only member it overrides is InitView.
/// </summary>
public class UI_UnionPvPFinalMapInfoUI :UIScriptInfo
{
	/// <summary>
	/// GameObject fields point at containers or buttons; UILabel, UISprite and UISlider fields
	/// point at that component on the found object. InitView overwrites all of them, even values
	/// set in the inspector.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_Button_Map;
	public UILabel m_Label_Map;
	public UISprite m_Sprite_Map;
	public UILabel m_Label_MapDec;
	public UISprite m_Sprite_MapAttention;
	public UISprite m_Sprite_AreaBGPic;
	/// <summary>
	/// Parent of the four first/second labels below, so deactivating it in Unity hides all four.
	/// </summary>
	public GameObject m_GameObject_MapFirstSceond;
	public UILabel m_Label_MapFs;
	public UILabel m_Label_MapFsNum;
	public UILabel m_Label_MapLast;
	public UILabel m_Label_MapLastNum;
	/// <summary>
	/// Parent of both the enemy and the own area, so it shows or hides the two together.
	/// </summary>
	public GameObject m_GameObject_MapThird;
	public GameObject m_GameObject_EnemyArea;
	public UILabel m_Label_MapThirdAttNumEnemy;
	public UILabel m_Label_MapThirdDefLostNumEnemy;
	public UILabel m_Label_MapThirdNullAttNumEnemy;
	public UISlider m_Progress_Bar_enemy;
	public UISprite m_Foreground_enemy;
	public UILabel m_Label_MapAttackPreNum_enemy;
	public GameObject m_GameObject_MyArea;
	public UILabel m_Label_MapThirdAttNumMy;
	public UILabel m_Label_MapThirdDefLostNumMy;
	public UILabel m_Label_MapThirdNullAttNumMy;
	public UISlider m_Progress_Bar_My;
	public UISprite m_Foreground_My;
	public UILabel m_Label_MapAttackPreNum_My;
	public override void InitView()
	{
		// Unity's overloaded == also treats a destroyed object as null, so a torn-down panel
		// returns here without touching any field.
		if(gameObject == null)
			return;
		// Transform.Find returns null for a path that does not exist, and .gameObject then throws
		// NullReferenceException, so every path must match the prefab hierarchy exactly, node
		// names included.
		m_uipos = gameObject.transform.Find("m_uipos").gameObject; 
		m_Button_Map = gameObject.transform.Find("m_uipos/m_Button_Map").gameObject; 
		// GetComponent returns null without throwing when the found object lacks that component,
		// so a wrong component type shows up only later, when the field is used.
		m_Label_Map = gameObject.transform.Find("m_uipos/m_Button_Map/m_Label_Map").GetComponent<UILabel>(); 
		m_Sprite_Map = gameObject.transform.Find("m_uipos/m_Sprite_Map").GetComponent<UISprite>(); 
		m_Label_MapDec = gameObject.transform.Find("m_uipos/m_Label_MapDec").GetComponent<UILabel>(); 
		m_Sprite_MapAttention = gameObject.transform.Find("m_uipos/m_Sprite_MapAttention").GetComponent<UISprite>(); 
		m_Sprite_AreaBGPic = gameObject.transform.Find("m_uipos/m_Sprite_AreaBGPic").GetComponent<UISprite>(); 
		m_GameObject_MapFirstSceond = gameObject.transform.Find("m_uipos/m_GameObject_MapFirstSceond").gameObject; 
		m_Label_MapFs = gameObject.transform.Find("m_uipos/m_GameObject_MapFirstSceond/m_Label_MapFs").GetComponent<UILabel>(); 
		m_Label_MapFsNum = gameObject.transform.Find("m_uipos/m_GameObject_MapFirstSceond/m_Label_MapFsNum").GetComponent<UILabel>(); 
		m_Label_MapLast = gameObject.transform.Find("m_uipos/m_GameObject_MapFirstSceond/m_Label_MapLast").GetComponent<UILabel>(); 
		// Looked up under m_Label_MapLast, not beside it, so it moves and hides with that label.
		m_Label_MapLastNum = gameObject.transform.Find("m_uipos/m_GameObject_MapFirstSceond/m_Label_MapLast/m_Label_MapLastNum").GetComponent<UILabel>(); 
		m_GameObject_MapThird = gameObject.transform.Find("m_uipos/m_GameObject_MapThird").gameObject; 
		m_GameObject_EnemyArea = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea").gameObject; 
		// The Label_MapThirdEnemyText1 to 3 nodes are only path steps and are not stored; renaming
		// them in the prefab breaks these three paths.
		m_Label_MapThirdAttNumEnemy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea/Label_MapThirdEnemyText1/m_Label_MapThirdAttNumEnemy").GetComponent<UILabel>(); 
		m_Label_MapThirdDefLostNumEnemy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea/Label_MapThirdEnemyText2/m_Label_MapThirdDefLostNumEnemy").GetComponent<UILabel>(); 
		m_Label_MapThirdNullAttNumEnemy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea/Label_MapThirdEnemyText3/m_Label_MapThirdNullAttNumEnemy").GetComponent<UILabel>(); 
		// The foreground sprite and the label in the two lines below are children of this slider
		// object, so their paths extend this one.
		m_Progress_Bar_enemy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea/m_Progress_Bar_enemy").GetComponent<UISlider>(); 
		m_Foreground_enemy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea/m_Progress_Bar_enemy/m_Foreground_enemy").GetComponent<UISprite>(); 
		m_Label_MapAttackPreNum_enemy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_EnemyArea/m_Progress_Bar_enemy/m_Label_MapAttackPreNum_enemy").GetComponent<UILabel>(); 
		// Mirror of the enemy area with My in place of enemy in every name; a layout change on one
		// side needs the matching path change on the other.
		m_GameObject_MyArea = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea").gameObject; 
		m_Label_MapThirdAttNumMy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea/Label_MapThirdMyText1/m_Label_MapThirdAttNumMy").GetComponent<UILabel>(); 
		m_Label_MapThirdDefLostNumMy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea/Label_MapThirdMyText2/m_Label_MapThirdDefLostNumMy").GetComponent<UILabel>(); 
		m_Label_MapThirdNullAttNumMy = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea/Label_MapThirdMyText3/m_Label_MapThirdNullAttNumMy").GetComponent<UILabel>(); 
		m_Progress_Bar_My = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea/m_Progress_Bar_My").GetComponent<UISlider>(); 
		m_Foreground_My = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea/m_Progress_Bar_My/m_Foreground_My").GetComponent<UISprite>(); 
		m_Label_MapAttackPreNum_My = gameObject.transform.Find("m_uipos/m_GameObject_MapThird/m_GameObject_MyArea/m_Progress_Bar_My/m_Label_MapAttackPreNum_My").GetComponent<UILabel>(); 
	}
}
