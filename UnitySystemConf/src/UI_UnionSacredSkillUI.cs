/*
 * Caches the widgets of one skill entry under the m_uipos_SacredSkill node. Other code can then
 * show its icon, name, level, four property lines, upgrade cost, locked state and level-up effect.
 * Each field is resolved in InitView by a full path from the root object. So renaming or moving
 * any node in the hierarchy breaks that single lookup and stops the ones after it. Three subgroups
 * are addressed through their parent node: the upgrade button, the property group and the cost
 * background. Their children therefore move and hide with that parent.
 */
using UnityEngine;
using LuaInterface;

public class UI_UnionSacredSkillUI : UIScriptInfo
{
	public GameObject m_uipos_SacredSkill;
	public UISprite m_Sprite_SacredskillIcon;
	public UILabel m_Label_SacredskillBuffName;
	public UILabel m_Label_SacredSkillLevel;
	public UILabel m_Label_SacredSkillLevelNum;
	public GameObject m_Button_SacredSkillUp;
	public UISprite m_Sprite_SacredSkillUpPoint;
	public GameObject m_GameObject_SacredSkillProperty;
	public UILabel m_Label_SacredSkillProp2;
	public UILabel m_Label_SacredSkillProp3;
	public UILabel m_Label_SacredSkillProp1;
	public UILabel m_Label_SacredSkillProp4;
	public UISprite m_Background_SacredSkillUpStuff;
	public UILabel m_Label_SacredSkillUpStuffNu1;
	public UILabel m_Label_SacredSkillUpStuffNu2;
	public UISprite m_GameObject_skillupstufficon;
	public UISprite m_sprite_Sacredskilllocked;
	public UILabel m_Lable_Ssunlocklv;
	public UILabel m_Lable_Sacredskilllvmax;
	public GameObject m_GameObject_SacredSkillLvUpEffect;

	public override void InitView()
	{
		// A missing root skips every lookup, so all fields stay as they were.
		if(this.gameObject == null)
		{
			return ;
		}
		
		this.m_uipos_SacredSkill = this.gameObject.transform.FindChild("m_uipos_SacredSkill").gameObject;
		this.m_Sprite_SacredskillIcon = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Sprite_SacredskillIcon").GetComponent<UISprite>();
		this.m_Label_SacredskillBuffName = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Label_SacredskillBuffName").GetComponent<UILabel>();
		this.m_Label_SacredSkillLevel = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Label_SacredSkillLevel").GetComponent<UILabel>();
		this.m_Label_SacredSkillLevelNum = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Label_SacredSkillLevelNum").GetComponent<UILabel>();
		this.m_Button_SacredSkillUp = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Button_SacredSkillUp").gameObject;
		// The point sprite is a child of the upgrade button, so it is hidden whenever the button
		// is deactivated.
		this.m_Sprite_SacredSkillUpPoint = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Button_SacredSkillUp/m_Sprite_SacredSkillUpPoint").GetComponent<UISprite>();
		this.m_GameObject_SacredSkillProperty = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_GameObject_SacredSkillProperty").gameObject;
		this.m_Label_SacredSkillProp2 = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_GameObject_SacredSkillProperty/m_Label_SacredSkillProp2").GetComponent<UILabel>();
		this.m_Label_SacredSkillProp3 = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_GameObject_SacredSkillProperty/m_Label_SacredSkillProp3").GetComponent<UILabel>();
		this.m_Label_SacredSkillProp1 = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_GameObject_SacredSkillProperty/m_Label_SacredSkillProp1").GetComponent<UILabel>();
		// Unlike Prop1 to Prop3, this label sits directly under m_uipos_SacredSkill and not inside
		// m_GameObject_SacredSkillProperty. Toggling that group does not show or hide it.
		this.m_Label_SacredSkillProp4 = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Label_SacredSkillProp4").GetComponent<UILabel>();
		this.m_Background_SacredSkillUpStuff = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Background_SacredSkillUpStuff").GetComponent<UISprite>();
		// Both count labels and the icon share the cost background as parent, so the whole cost
		// block can be toggled through that one node.
		this.m_Label_SacredSkillUpStuffNu1 = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Background_SacredSkillUpStuff/m_Label_SacredSkillUpStuffNu1").GetComponent<UILabel>();
		this.m_Label_SacredSkillUpStuffNu2 = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Background_SacredSkillUpStuff/m_Label_SacredSkillUpStuffNu2").GetComponent<UILabel>();
		// The field holds the UISprite component of that node, not the GameObject.
		this.m_GameObject_skillupstufficon = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Background_SacredSkillUpStuff/m_GameObject_skillupstufficon").GetComponent<UISprite>();
		this.m_sprite_Sacredskilllocked = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_sprite_Sacredskilllocked").GetComponent<UISprite>();
		// The unlock-level label is nested in the locked sprite, so it appears only while that
		// sprite is active.
		this.m_Lable_Ssunlocklv = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_sprite_Sacredskilllocked/m_Lable_Ssunlocklv").GetComponent<UILabel>();
		this.m_Lable_Sacredskilllvmax = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_Lable_Sacredskilllvmax").GetComponent<UILabel>();
		this.m_GameObject_SacredSkillLvUpEffect = this.gameObject.transform.FindChild("m_uipos_SacredSkill/m_GameObject_SacredSkillLvUpEffect").gameObject;
	}
	
	
}
