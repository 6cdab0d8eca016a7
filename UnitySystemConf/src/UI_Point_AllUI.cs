/*
 * Caches references to named children of the attached prefab. InitView walks the hierarchy by
 * slash-separated paths and stores the GameObjects, UILabels and UISprites it finds in public
 * fields that other code reads afterwards. The fields hold nothing until InitView has run on an
 * instance whose gameObject is set.
 */
using UnityEngine;

public class UI_Point_AllUI : UIScriptInfo
{
	public GameObject m_SpringHunting_Name;
	public UILabel m_Label_SpringHunting_Name;
	public UISprite m_Sprite_SpringHunting_Shadow1;
	public UISprite m_Sprite_SpringHunting_Shadow2;
	public UILabel m_Label_SpringHunting_PowerLimit;
	public UILabel m_Label_SpringHunting_PowerNum;
	public GameObject m_SpringHunting_ChestName;
	public GameObject m_HardChallenge_Name;
	public UILabel m_Label_HardChallenge_Name;
	public GameObject m_GameObject_WinGroup;

	public UI_Point_AllUI () {}
	public override void InitView()
	{
		// With no gameObject, every field keeps its previous value, which is null on a fresh
		// instance, so callers cannot assume InitView filled anything.
		if (gameObject == null) {
			return;
		}
		m_SpringHunting_Name = gameObject.transform.FindChild("m_SpringHunting_Name").gameObject;
		// Paths are relative to this object's transform. The five SpringHunting widgets are
		// children of m_SpringHunting_Name, so renaming that node in the prefab breaks six
		// lookups.
		m_Label_SpringHunting_Name = gameObject.transform.FindChild("m_SpringHunting_Name/m_Label_SpringHunting_Name").GetComponent<UILabel>();
		m_Sprite_SpringHunting_Shadow1 = gameObject.transform.FindChild("m_SpringHunting_Name/m_Sprite_SpringHunting_Shadow1").GetComponent<UISprite>();
		m_Sprite_SpringHunting_Shadow2 = gameObject.transform.FindChild("m_SpringHunting_Name/m_Sprite_SpringHunting_Shadow2").GetComponent<UISprite>();
		m_Label_SpringHunting_PowerLimit = gameObject.transform.FindChild("m_SpringHunting_Name/m_Label_SpringHunting_PowerLimit").GetComponent<UILabel>();
		m_Label_SpringHunting_PowerNum = gameObject.transform.FindChild("m_SpringHunting_Name/m_Label_SpringHunting_PowerNum").GetComponent<UILabel>();
		m_SpringHunting_ChestName = gameObject.transform.FindChild("m_SpringHunting_ChestName").gameObject;
		m_HardChallenge_Name = gameObject.transform.FindChild("m_HardChallenge_Name").gameObject;
		m_Label_HardChallenge_Name = gameObject.transform.FindChild("m_HardChallenge_Name/m_Label_HardChallenge_Name").GetComponent<UILabel>();
		// m_GameObject_WinGroup is found beneath m_HardChallenge_Name, not at the root.
		m_GameObject_WinGroup = gameObject.transform.FindChild("m_HardChallenge_Name/m_GameObject_WinGroup").gameObject;
	}
}
