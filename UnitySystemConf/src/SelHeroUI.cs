/*
 * Binds the widgets of one screen to public fields by walking fixed child paths under
 * this.gameObject. InitView fetches each node from the root: plain GameObject fields keep the
 * node, and UISprite and UILabel fields take the component found on it. The widgets fall into a
 * few groups: a hero list, four buttons (all, near, Middle, far) each with one child bound
 * alongside it, a bottom-anchored block with five hero slots, summon and gun pickers and a PvP
 * confirm button, and a separate battle-value tip with two buttons. Nothing is shown, hidden or
 * wired up here; the fields only hold references for whatever code uses them.
 */
using UnityEngine;

public class SelHeroUI : UIScriptInfo
{
	public GameObject m_AllHero;
	public GameObject m_HeroGroup;
	public UISprite m_Back;
	public UILabel m_Label_Back;
	public GameObject m_Button_all;
	public GameObject m_AllButtonSelBG;
	public GameObject m_Button_near;
	public GameObject m_ForButtonSelBG;
	public GameObject m_Button_Middle;
	public GameObject m_MidButtonSelBG;
	public GameObject m_Button_far;
	public GameObject m_BackButtonSelBG;
	public UILabel m_Label_Recommend;
	public GameObject m_Anchor_BottomCenter;
	public GameObject m_Enter;
	public GameObject m_SelectionHero;
	public GameObject m_Parent;
	public UISprite m_Sprite_Hero1;
	public UISprite m_Sprite_Hero2;
	public UISprite m_Sprite_Hero3;
	public UISprite m_Sprite_Hero4;
	public UISprite m_Sprite_Hero5;
	public UISprite m_Sprite_Hero1IndexBG;
	public UISprite m_Sprite_Hero2IndexBG;
	public UISprite m_Sprite_Hero3IndexBG;
	public UISprite m_Sprite_Hero4IndexBG;
	public UISprite m_Sprite_Hero5IndexBG;
	public UILabel m_Label_BattleValue;
	public GameObject m_GameObject_PvP;
	public GameObject m_Button_PvPConfirm;
	public GameObject m_Button_SelSummon;
	public GameObject m_SelSummonIcon;
	public UISprite m_Sprite_SummonIconLock;
	public UISprite m_Sprite_SummonIcon;
	public UILabel m_Label_SummonName;
	public UILabel m_Label_SummonLevel;
	public GameObject m_GameObject_SelGun;
	public GameObject m_Button_SelGun;
	public UISprite m_Background_SelGun;
	public UILabel m_Label_SelGunB;
	public UILabel m_Label_SelGun;
	public UISprite m_Sprite_SelGun;
	public UILabel m_Label_SelGunLevel;
	public GameObject m_GameObject_BattleValueTip;
	public UILabel m_Label_VtBattleValueNum;
	public GameObject m_Button_CanelVt;
	public GameObject m_Button_ConfirmVt;

	public override void InitView()
	{
		// Without a gameObject there is no root to search from, so the method returns before
		// touching any field.
		if (this.gameObject == null)
		{
			return;
		}
		// Every call below searches from the root, so a missing or renamed node makes FindChild
		// return null and the following .gameObject or GetComponent throw, leaving later fields
		// unset. Parents such as m_AllHero are cached only for outside use and are not reused to
		// shorten the child lookups.
		this.m_AllHero = this.gameObject.transform.FindChild("m_AllHero").gameObject;
		this.m_HeroGroup = this.gameObject.transform.FindChild("m_AllHero/m_HeroGroup").gameObject;
		this.m_Back = this.gameObject.transform.FindChild("m_Back").GetComponent<UISprite>();
		this.m_Label_Back = this.gameObject.transform.FindChild("m_Back/m_Label_Back").GetComponent<UILabel>();
		// Each of the four buttons is paired with the child under it: m_Button_all with
		// m_AllButtonSelBG, m_Button_near with m_ForButtonSelBG, m_Button_Middle with
		// m_MidButtonSelBG and m_Button_far with m_BackButtonSelBG. The child names do not follow
		// the button names, so match them by path, not by prefix.
		this.m_Button_all = this.gameObject.transform.FindChild("m_Button_all").gameObject;
		this.m_AllButtonSelBG = this.gameObject.transform.FindChild("m_Button_all/m_AllButtonSelBG").gameObject;
		this.m_Button_near = this.gameObject.transform.FindChild("m_Button_near").gameObject;
		this.m_ForButtonSelBG = this.gameObject.transform.FindChild("m_Button_near/m_ForButtonSelBG").gameObject;
		this.m_Button_Middle = this.gameObject.transform.FindChild("m_Button_Middle").gameObject;
		this.m_MidButtonSelBG = this.gameObject.transform.FindChild("m_Button_Middle/m_MidButtonSelBG").gameObject;
		this.m_Button_far = this.gameObject.transform.FindChild("m_Button_far").gameObject;
		this.m_BackButtonSelBG = this.gameObject.transform.FindChild("m_Button_far/m_BackButtonSelBG").gameObject;
		// Button_Recommend lacks the m_ prefix and has no field of its own; only the label inside
		// it is kept.
		this.m_Label_Recommend = this.gameObject.transform.FindChild("Button_Recommend/m_Label_Recommend").GetComponent<UILabel>();
		this.m_Anchor_BottomCenter = this.gameObject.transform.FindChild("m_Anchor_BottomCenter").gameObject;
		this.m_Enter = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_Enter").gameObject;
		this.m_SelectionHero = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero").gameObject;
		this.m_Parent = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/m_Parent").gameObject;
		// The five hero sprites and the five IndexBG sprites are siblings under
		// GameObject_HeroPoint, not parent and child, so each slot's sprite and its IndexBG are
		// found by separate paths that differ only in name. Adding a sixth slot means a new pair
		// of fields and two new lookups.
		this.m_Sprite_Hero1 = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1").GetComponent<UISprite>();
		this.m_Sprite_Hero2 = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2").GetComponent<UISprite>();
		this.m_Sprite_Hero3 = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3").GetComponent<UISprite>();
		this.m_Sprite_Hero4 = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4").GetComponent<UISprite>();
		this.m_Sprite_Hero5 = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5").GetComponent<UISprite>();
		this.m_Sprite_Hero1IndexBG = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1IndexBG").GetComponent<UISprite>();
		this.m_Sprite_Hero2IndexBG = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2IndexBG").GetComponent<UISprite>();
		this.m_Sprite_Hero3IndexBG = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3IndexBG").GetComponent<UISprite>();
		this.m_Sprite_Hero4IndexBG = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4IndexBG").GetComponent<UISprite>();
		this.m_Sprite_Hero5IndexBG = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5IndexBG").GetComponent<UISprite>();
		// Sprite_BattleValue is passed through but not stored, so only its label can be reached
		// from this class.
		this.m_Label_BattleValue = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/Sprite_BattleValue/m_Label_BattleValue").GetComponent<UILabel>();
		this.m_GameObject_PvP = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_PvP").gameObject;
		this.m_Button_PvPConfirm = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_PvP/m_Button_PvPConfirm").gameObject;
		// GameObject_Summon is likewise unstored. The summon button and the m_SelSummonIcon group
		// are siblings inside it, and the lock sprite, icon sprite, name label and level label all
		// sit under m_SelSummonIcon.
		this.m_Button_SelSummon = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_Button_SelSummon").gameObject;
		this.m_SelSummonIcon = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon").gameObject;
		this.m_Sprite_SummonIconLock = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIconLock").GetComponent<UISprite>();
		this.m_Sprite_SummonIcon = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIcon").GetComponent<UISprite>();
		this.m_Label_SummonName = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonName").GetComponent<UILabel>();
		this.m_Label_SummonLevel = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonLevel").GetComponent<UILabel>();
		this.m_GameObject_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun").gameObject;
		this.m_Button_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun").gameObject;
		// The background, the two labels and the sprite live inside m_Button_SelGun, while
		// m_Label_SelGunLevel below is its sibling directly under m_GameObject_SelGun.
		this.m_Background_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Background_SelGun").GetComponent<UISprite>();
		this.m_Label_SelGunB = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGunB").GetComponent<UILabel>();
		this.m_Label_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGun").GetComponent<UILabel>();
		this.m_Sprite_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Sprite_SelGun").GetComponent<UISprite>();
		this.m_Label_SelGunLevel = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Label_SelGunLevel").GetComponent<UILabel>();
		// The battle-value tip hangs from the root rather than from m_Anchor_BottomCenter. It
		// holds its own number label plus the m_Button_CanelVt and m_Button_ConfirmVt buttons.
		this.m_GameObject_BattleValueTip = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip").gameObject;
		this.m_Label_VtBattleValueNum = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Label_VtBattleValueNum").GetComponent<UILabel>();
		this.m_Button_CanelVt = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_CanelVt").gameObject;
		this.m_Button_ConfirmVt = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_ConfirmVt").gameObject;
	}
}
