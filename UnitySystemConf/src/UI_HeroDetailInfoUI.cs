/*
 * Binds the public fields of a view to widgets in its prefab hierarchy so other code can reach
 * them without repeated lookups. InitView walks fixed paths from the attached gameObject's
 * transform: six buttons under m_Anchor_RightCenter/ButtonPos, a top title bar with a close
 * button, background sprites, and a left and right button pair under m_SelHeroButtonPos. Fields
 * stay null until InitView runs. Each lookup starts from the root, so the statements can be
 * reordered. Renaming any node in the prefab requires editing the matching path string here.
 */
using UnityEngine;

public class UI_HeroDetailInfoUI : UIScriptInfo {
	public GameObject m_Anchor_RightCenter;
	/// <summary>
	/// Buttons in this block share one layout: a root, a Move child holding a LabelPos node and the
	/// label, a task point sprite, and SelBG and NotSelBG children, with Equips and HeroRelShip
	/// deviating as noted below.
	/// </summary>
	public GameObject m_EquipsButton;
	public UILabel m_Label_EquipsButton;
	public UISprite m_Sprite_TaskPoint_Equips;
	public GameObject m_EquipsButtonSelBG;
	public GameObject m_EquipsButtonNotSelBG;
	public GameObject m_SkillButton;
	public GameObject m_SkillButtonMove;
	public UILabel m_Label_SkillButton;
	public UISprite m_Sprite_TaskPoint_Skill;
	public GameObject m_SkillButtonSelBG;
	public GameObject m_SkillButtonNotSelBG;
	public GameObject m_EvolutionButton;
	public GameObject m_EvolutionButtonMove;
	public UILabel m_Label_EvolutionButton;
	public UISprite m_Sprite_TaskPoint_Evolution;
	public GameObject m_EvolutionButtonSelBG;
	public GameObject m_EvolutionButtonNotSelBG;
	public GameObject m_CheatsButton;
	public GameObject m_CheatsButtonMove;
	public UILabel m_Label_CheatsButton;
	public UISprite m_Sprite_TaskPoint_Cheats;
	public GameObject m_CheatsButtonSelBG;
	public GameObject m_CheatsButtonNotSelBG;
	public GameObject m_IntensifyButton;
	public GameObject m_IntensifyButtonMove;
	public UILabel m_Label_IntensifyButton;
	public UISprite m_Sprite_TaskPoint_Intensify;
	public GameObject m_IntensifyButtonSelBG;
	public GameObject m_IntensifyButtonNotSelBG;
	public GameObject m_HeroRelShipButton;
	public GameObject m_HeroRelShipButtonMove;
	public UILabel m_Label_HeroRelShipButton;
	public GameObject m_HeroRelShipButtonSelBG;
	public GameObject m_HeroRelShipButtonNotSelBG;
	public GameObject m_FrameBG;
	public GameObject m_TopTitle;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_topbg;
	public UISprite m_Sprite_bg;
	public GameObject m_SelHeroButtonPos;
	public GameObject m_Button_LeftHero;
	public GameObject m_Button_RightHero;
	public UISprite m_Sprite_Bbg1;

	public override void InitView(){
		// Unity's overloaded == also matches a destroyed object, so calling InitView on a
		// torn-down view returns here with the fields unchanged.
		if(gameObject==null)
		{
			return ;
		}
		// FindChild resolves a slash-separated path relative to this transform and returns null
		// when no child matches, and the following .gameObject or GetComponent call then throws
		// NullReferenceException, leaving the later fields unassigned.
		m_Anchor_RightCenter = gameObject.transform.FindChild("m_Anchor_RightCenter").gameObject;
		m_EquipsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton").gameObject;
		// Equips has no stored Move field, and its label path goes through EquipsButtonMove, which
		// lacks the m_ prefix the other buttons' Move nodes carry, so this lookup must keep that
		// exact spelling.
		m_Label_EquipsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/EquipsButtonMove/EquipsLabelPos/m_Label_EquipsButton").GetComponent<UILabel>();
		// Task point sprites sit directly under each button root, outside the Move child, so they
		// are not carried along when the Move node is repositioned.
		m_Sprite_TaskPoint_Equips = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/m_Sprite_TaskPoint_Equips").GetComponent<UISprite>();
		m_EquipsButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/m_EquipsButtonSelBG").gameObject;
		m_EquipsButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/m_EquipsButtonNotSelBG").gameObject;
		m_SkillButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton").gameObject;
		// Move nodes are stored as GameObjects, and the label's path passes through them, so the
		// label is a descendant and follows any transform change applied to its Move node.
		m_SkillButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonMove").gameObject;
		m_Label_SkillButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonMove/SkillLabelPos/m_Label_SkillButton").GetComponent<UILabel>();
		m_Sprite_TaskPoint_Skill = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_Sprite_TaskPoint_Skill").GetComponent<UISprite>();
		m_SkillButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonSelBG").gameObject;
		m_SkillButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonNotSelBG").gameObject;
		m_EvolutionButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton").gameObject;
		m_EvolutionButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonMove").gameObject;
		m_Label_EvolutionButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonMove/EvolutionLabelPos/m_Label_EvolutionButton").GetComponent<UILabel>();
		m_Sprite_TaskPoint_Evolution = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_Sprite_TaskPoint_Evolution").GetComponent<UISprite>();
		m_EvolutionButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonSelBG").gameObject;
		m_EvolutionButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonNotSelBG").gameObject;
		m_CheatsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton").gameObject;
		m_CheatsButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonMove").gameObject;
		m_Label_CheatsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonMove/CheatsLabelPos/m_Label_CheatsButton").GetComponent<UILabel>();
		m_Sprite_TaskPoint_Cheats = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_Sprite_TaskPoint_Cheats").GetComponent<UISprite>();
		m_CheatsButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonSelBG").gameObject;
		m_CheatsButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonNotSelBG").gameObject;
		m_IntensifyButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton").gameObject;
		m_IntensifyButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonMove").gameObject;
		m_Label_IntensifyButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonMove/IntensifyLabelPos/m_Label_IntensifyButton").GetComponent<UILabel>();
		m_Sprite_TaskPoint_Intensify = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_Sprite_TaskPoint_Intensify").GetComponent<UISprite>();
		m_IntensifyButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonSelBG").gameObject;
		m_IntensifyButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonNotSelBG").gameObject;
		// HeroRelShip has no task point sprite field, unlike the other five buttons in this block.
		m_HeroRelShipButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton").gameObject;
		m_HeroRelShipButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonMove").gameObject;
		m_Label_HeroRelShipButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonMove/HeroRelShipLabelPos/m_Label_HeroRelShipButton").GetComponent<UILabel>();
		m_HeroRelShipButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonSelBG").gameObject;
		m_HeroRelShipButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonNotSelBG").gameObject;
		// m_FrameBG is a direct child of the anchor, a sibling of ButtonPos rather than part of
		// any button.
		m_FrameBG = gameObject.transform.FindChild("m_Anchor_RightCenter/m_FrameBG").gameObject;
		// From here on the lookups leave the right-center anchor and address top-level children of
		// the root.
		m_TopTitle = gameObject.transform.FindChild("m_TopTitle").gameObject;
		m_CloseButton = gameObject.transform.FindChild("m_TopTitle/m_CloseButton").gameObject;
		m_Sprite_topbg = gameObject.transform.FindChild("m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		// m_Sprite_bg and m_Sprite_Bbg1 are fetched straight off the root, and GetComponent
		// returns null rather than throwing if the node exists but carries no UISprite.
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		// The container and both buttons inside it are stored, so the pair can be toggled together
		// through m_SelHeroButtonPos or one at a time.
		m_SelHeroButtonPos = gameObject.transform.FindChild("m_SelHeroButtonPos").gameObject;
		m_Button_LeftHero = gameObject.transform.FindChild("m_SelHeroButtonPos/m_Button_LeftHero").gameObject;
		m_Button_RightHero = gameObject.transform.FindChild("m_SelHeroButtonPos/m_Button_RightHero").gameObject;
		m_Sprite_Bbg1 = gameObject.transform.FindChild("m_Sprite_Bbg1").GetComponent<UISprite>();
	}
}
