/*
 * Binds the battle screen's widgets to public fields by looking up named children under this
 * object's transform. InitView, the only method, returns at once when gameObject is null;
 * otherwise it walks a fixed list of slash-separated paths, each starting from the root transform.
 * For each path it stores either the child's GameObject or a UILabel, UISprite or UISlider
 * component taken from that child. No lookup reads a field set by an earlier one, so the order of
 * the assignments only decides how far InitView gets before an absent node throws. The fields are
 * the class's only state, and they keep their previous values until InitView runs.
 */
using UnityEngine;

/// <summary>
/// Overrides InitView from UIScriptInfo and adds no logic beyond binding. Each field name repeats
/// the last segment of the path it is loaded from, so the hierarchy and the field list have to be
/// renamed together.
/// </summary>
public class UI_BattleUIMainUI : UIScriptInfo {

	/// <summary>
	/// Combo counter group. m_Combo is the parent node. The seven widgets declared after it sit
	/// inside it, so deactivating m_Combo also hides them. The four comboAddValue widgets are one
	/// level deeper, under a node named GameObject_comboAddValue that no field stores.
	/// </summary>
	public GameObject m_Combo;
	public UILabel m_Number;
	public UISprite m_StateDescription1;
	public UISprite m_StateDescription2;
	public UILabel m_Label_comboAddValueText;
	public UILabel m_Label_comboAddValue;
	public GameObject m_comboAddValuePos;
	public UISprite m_Sprite_comboAddValue;
	/// <summary>
	/// These three are direct children of the root, with single-segment paths, so they are not
	/// under any anchor or group node declared here.
	/// </summary>
	public UILabel m_daduan;
	public GameObject m_fightshow;
	public UILabel m_Label_EctypePass;
	/// <summary>
	/// Bottom-left anchor. It holds only the m_GunSkill panel, and every gun-skill widget below is
	/// looked up through both of these nodes.
	/// </summary>
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_GunSkill;
	public GameObject m_Button_GunSkillFire;
	public UISprite m_Background_GunSkillFire;
	public UISprite m_Sprite_GunSkillPic;
	/// <summary>
	/// This sprite is not a direct child of m_GunSkill. It sits under a node named
	/// GameObject_ChargeBar that no field keeps, so a rename of that node breaks this one lookup.
	/// </summary>
	public UISprite m_Foreground_ChargeBar;
	public GameObject m_GameObject_GunlistPoint;
	/// <summary>
	/// Four point sprites, each paired with a lock sprite. Each lock is a child of its own point
	/// sprite rather than a sibling, so deactivating a point's GameObject also hides its lock.
	/// </summary>
	public UISprite m_Sprite_GunlistPoint1;
	public UISprite m_Sprite_GunlistPointLock1;
	public UISprite m_Sprite_GunlistPoint2;
	public UISprite m_Sprite_GunlistPointLock2;
	public UISprite m_Sprite_GunlistPoint3;
	public UISprite m_Sprite_GunlistPointLock3;
	public UISprite m_Sprite_GunlistPoint4;
	public UISprite m_Sprite_GunlistPointLock4;
	/// <summary>
	/// Stored as GameObjects rather than components. They are children of
	/// m_GameObject_GunlistPoint, so hiding the point row also hides these two buttons.
	/// </summary>
	public GameObject m_Button_NextGun;
	public GameObject m_Button_BackGun;
	/// <summary>
	/// A bare GameObject, so no component is required on that node. The lock sprite, level label
	/// and high-type sprite that follow are direct children of m_GunSkill.
	/// </summary>
	public GameObject m_GunskillNuqiPos;
	public UISprite m_Sprite_gunskillLock;
	public UILabel m_Label_GunSkillLevel;
	public UISprite m_Sprite_gunskillHighType;
	/// <summary>
	/// Bottom-right anchor. It holds the hero button group, the summon info panel and the summon
	/// head picture, each bound through this node.
	/// </summary>
	public GameObject m_Anchor_BottomRight;
	public GameObject m_GameObject_ButtonGroup;
	/// <summary>
	/// Five effect positions that share the heroSkillButton parent with the five skill buttons.
	/// Because they are siblings and not children, moving or hiding a skill button does not move or
	/// hide its effect position.
	/// </summary>
	public GameObject m_SkillButtonEffPos1;
	public GameObject m_SkillButtonEffPos2;
	public GameObject m_SkillButtonEffPos3;
	public GameObject m_SkillButtonEffPos4;
	public GameObject m_SkillButtonEffPos5;
	/// <summary>
	/// Each hero slot has twelve fields: the button GameObject, then eleven widgets inside it.
	/// Slots are declared and bound from 5 down to 1. In each slot, the PowerSkillInfoText label
	/// sits under that slot's heroskilltype sprite, the MP charge sprite sits under a HeroMpBasePos
	/// node, and HP is a UISlider, not a sprite.
	/// </summary>
	public GameObject m_SkillButton5;
	public UISprite m_heroPic5;
	public UISprite m_heroStar5;
	public UISprite m_heroskilltype5;
	public UILabel m_Label_PowerSkillInfoText5;
	public UISprite m_heroQuality5;
	public UISprite m_herotransparentPic5;
	public UISprite m_herotransparentQuality5;
	public UISlider m_HeroHP5;
	public UISprite m_heroMPCharge5;
	public UISprite m_heroleader5;
	public UISprite m_SkillReady_LQ5;
	/// <summary>
	/// Slot 4 uses the same twelve-field layout as slot 5. Only the digit changes, and it appears
	/// both in the field names and in every path segment below the button.
	/// </summary>
	public GameObject m_SkillButton4;
	public UISprite m_heroPic4;
	public UISprite m_heroStar4;
	public UISprite m_heroskilltype4;
	public UILabel m_Label_PowerSkillInfoText4;
	public UISprite m_heroQuality4;
	public UISprite m_herotransparentPic4;
	public UISprite m_herotransparentQuality4;
	public UISlider m_HeroHP4;
	public UISprite m_heroMPCharge4;
	public UISprite m_heroleader4;
	public UISprite m_SkillReady_LQ4;
	/// <summary>
	/// Slot 3 follows the same layout, under m_SkillButton3 and its own HeroMpBasePos3 node.
	/// </summary>
	public GameObject m_SkillButton3;
	public UISprite m_heroPic3;
	public UISprite m_heroStar3;
	public UISprite m_heroskilltype3;
	public UILabel m_Label_PowerSkillInfoText3;
	public UISprite m_heroQuality3;
	public UISprite m_herotransparentPic3;
	public UISprite m_herotransparentQuality3;
	public UISlider m_HeroHP3;
	public UISprite m_heroMPCharge3;
	public UISprite m_heroleader3;
	public UISprite m_SkillReady_LQ3;
	/// <summary>
	/// Slot 2 follows the same layout, under m_SkillButton2 and its own HeroMpBasePos2 node.
	/// </summary>
	public GameObject m_SkillButton2;
	public UISprite m_heroPic2;
	public UISprite m_heroStar2;
	public UISprite m_heroskilltype2;
	public UILabel m_Label_PowerSkillInfoText2;
	public UISprite m_heroQuality2;
	public UISprite m_herotransparentPic2;
	public UISprite m_herotransparentQuality2;
	public UISlider m_HeroHP2;
	public UISprite m_heroMPCharge2;
	public UISprite m_heroleader2;
	public UISprite m_SkillReady_LQ2;
	/// <summary>
	/// Slot 1 is declared and bound last among the hero slots. An absent node in any earlier slot
	/// therefore stops InitView before these twelve fields are assigned.
	/// </summary>
	public GameObject m_SkillButton1;
	public UISprite m_heroPic1;
	public UISprite m_heroStar1;
	public UISprite m_heroskilltype1;
	public UILabel m_Label_PowerSkillInfoText1;
	public UISprite m_heroQuality1;
	public UISprite m_herotransparentPic1;
	public UISprite m_herotransparentQuality1;
	public UISlider m_HeroHP1;
	public UISprite m_heroMPCharge1;
	public UISprite m_heroleader1;
	public UISprite m_SkillReady_LQ1;
	/// <summary>
	/// Mode and speed controls. m_Background_suo1 is loaded from inside m_Button_Auto.
	/// m_Background_suo2 is loaded from a node named Autobutton, not from m_Button_Manual, and that
	/// node is also the parent of the three speed buttons.
	/// </summary>
	public GameObject m_Button_Auto;
	public UISprite m_Background_suo1;
	public GameObject m_Button_Manual;
	public UISprite m_Background_suo2;
	public GameObject m_Button_speed1;
	public GameObject m_Button_speed2;
	public GameObject m_Button_speed3;
	/// <summary>
	/// Summon info panel. The attack name and number labels sit under GameObject_Att, and the three
	/// buff-level labels sit under GameObject_UpBuffLevelNumNow; neither wrapper is stored. The tip
	/// label is a direct child of the panel.
	/// </summary>
	public GameObject m_GameObject_SummonInfo;
	public UILabel m_Label_AttName1;
	public UILabel m_Label_AttNum1;
	public UILabel m_Label_UpBuffLevelNumNow;
	public UILabel m_Label_UpBuffLevelNameNow;
	public UILabel m_Label_UpBuffLevelArea;
	public UILabel m_Label_SummonInfoTipNameLv;
	/// <summary>
	/// These two are not inside m_GameObject_SummonInfo. The background is a direct child of the
	/// bottom-right anchor and the picture is its child, so toggling the info panel leaves them as
	/// they are.
	/// </summary>
	public UISprite m_SummonHeadPicBG;
	public UISprite m_SummonHeadPic;
	/// <summary>
	/// Top-left anchor and its top group. Every field from here through m_Sprite_BackupHeroNext is
	/// looked up through both of these nodes.
	/// </summary>
	public GameObject m_Anchor_TopLeft;
	public GameObject m_GameObject_TopGroup;
	/// <summary>
	/// Five owner sprites and, further down, six enemy sprites, each set under its own wrapper
	/// node. The enemy sprites are declared and bound in the order 5, 4, 3, 2, 1, 6.
	/// </summary>
	public UISprite m_Sprite_OwnerPerson1;
	public UISprite m_Sprite_OwnerPerson2;
	public UISprite m_Sprite_OwnerPerson3;
	public UISprite m_Sprite_OwnerPerson4;
	public UISprite m_Sprite_OwnerPerson5;
	/// <summary>
	/// The rank label and both HP bars each sit under their own unstored wrapper node
	/// (GameObject_MasterRank, GameObject_OwnerHP, GameObject_EnemyHP). The bars are UISlider
	/// components.
	/// </summary>
	public UILabel m_Label_MasterRank;
	public UISlider m_ProgressBar_OwnerHP;
	public UISlider m_ProgressBar_EnemyHP;
	public UISprite m_Sprite_EnemyPerson5;
	public UISprite m_Sprite_EnemyPerson4;
	public UISprite m_Sprite_EnemyPerson3;
	public UISprite m_Sprite_EnemyPerson2;
	public UISprite m_Sprite_EnemyPerson1;
	public UISprite m_Sprite_EnemyPerson6;
	/// <summary>
	/// A direct child of the top group, outside the wrapper nodes used by the rank and HP widgets.
	/// </summary>
	public UILabel m_Label_MasterName;
	/// <summary>
	/// Reward group: the money and item labels are children of m_GameObject_GetReward, so hiding
	/// the group hides both labels.
	/// </summary>
	public GameObject m_GameObject_GetReward;
	public UILabel m_Label_GetMoney;
	public UILabel m_Label_GetItem;
	/// <summary>
	/// m_Label_EctypeTime is a child of the pause button, so deactivating the button also hides
	/// that label.
	/// </summary>
	public GameObject m_Button_pause;
	public UILabel m_Label_EctypeTime;
	/// <summary>
	/// Boss beat panel. It contains two UISlider bars, and each bar has its foreground sprite as a
	/// child. The effect position GameObject sits inside m_BossBrokenBar, so it follows that bar's
	/// transform.
	/// </summary>
	public GameObject m_BossBeatGame;
	public UISlider m_BossShield;
	public UISprite m_Foreground_BossShield;
	public UISlider m_BossBrokenBar;
	public UISprite m_Foreground_BossBrokenBar;
	public GameObject m_GameObject_BossBrokenBarEffpos;
	/// <summary>
	/// Boss info panel. The head icon and level label sit under the unstored nodes BossHead and
	/// BossLv, while the HP slider, HP label and name label are direct children.
	/// </summary>
	public GameObject m_BossInfo;
	public UISprite m_Sprite_BossHeadIcon;
	public UISlider m_BossHP;
	public UILabel m_Label_BossHP;
	public UILabel m_Label_BossName;
	public UILabel m_Label_BossLv;
	/// <summary>
	/// Despite its prefix, this field is a UISprite fetched with GetComponent&lt;UISprite&gt;, so
	/// that node must carry a sprite. The three Res sprites are its children.
	/// m_GameObject_BuffResTip is a plain GameObject holding three matching tip sprites.
	/// </summary>
	public UISprite m_GameObject_BuffResPic;
	public UISprite m_Sprite_FloatRes;
	public UISprite m_Sprite_KickOffRes;
	public UISprite m_Sprite_BitOffRes;
	public GameObject m_GameObject_BuffResTip;
	public UISprite m_Sprite_FloatRestip;
	public UISprite m_Sprite_KickOffRestip;
	public UISprite m_Sprite_BitOffRestip;
	/// <summary>
	/// Box drop group with a count label and its background sprite, both direct children of the
	/// group.
	/// </summary>
	public GameObject m_GameObject_BaoXiangDrop;
	public UILabel m_Label_BoxNum;
	public UISprite m_Sprite_BoxNumBG;
	/// <summary>
	/// PVP timer group: one label inside one GameObject, both under the top group.
	/// </summary>
	public GameObject m_GameObject_PVPTime;
	public UILabel m_Label_PVPTime;
	/// <summary>
	/// Backup hero counter. It has count and name labels for My and Target, a head group for each
	/// side holding a quality sprite and an icon, and m_Sprite_BackupHeroNext as a direct child of
	/// the counter group.
	/// </summary>
	public GameObject m_GameObject_BackupHeroNum;
	public UILabel m_Label_BackupHeroNumMy;
	public UILabel m_Label_BackupHeroNumTarget;
	public UILabel m_Label_BackupHeroMyName;
	public UILabel m_Label_BackupHeroTargetName;
	public GameObject m_GameObject_BackupHeroHeadMy;
	public UISprite m_Sprite_BackupHeroHeadQualityMy;
	public UISprite m_Hero_HeadIconMy;
	public GameObject m_GameObject_BackupHeroHeadTarget;
	public UISprite m_Sprite_BackupHeroHeadQualityTarget;
	public UISprite m_Hero_HeadIconTarget;
	public UISprite m_Sprite_BackupHeroNext;
	/// <summary>
	/// m_GameObject_ActiveTopGroup is a direct child of the root, not of the top-left anchor, so
	/// hiding m_GameObject_TopGroup does not hide it. The four UISlider bars sit side by side under
	/// an unstored GameObject_DamageBar node.
	/// </summary>
	public GameObject m_GameObject_ActiveTopGroup;
	public UISlider m_ProgressBar_A2S;
	public UISlider m_ProgressBar_B2A;
	public UISlider m_ProgressBar_C2B;
	public UISlider m_ProgressBar_D2C;
	/// <summary>
	/// The current-damage label is one level deeper than the dynamic one, under
	/// GameObject_DamageVal. The dynamic label is a direct child of GameObject_DamageBar.
	/// </summary>
	public UILabel m_Label_CurDamage;
	public UILabel m_Label_DynamicDamage;
	/// <summary>
	/// Next-reward button. The button is a GameObject, and its five sprites (one base, then C, B,
	/// A, S) are its direct children.
	/// </summary>
	public GameObject m_Button_NextRewardIcon;
	public UISprite m_Sprite_NextRewardIcon;
	public UISprite m_Sprite_NextRewardIconC;
	public UISprite m_Sprite_NextRewardIconB;
	public UISprite m_Sprite_NextRewardIconA;
	public UISprite m_Sprite_NextRewardIconS;
	/// <summary>
	/// Reward display. The current-reward label and icon groups sit under an unstored
	/// GameObject_CurReward node. m_GameObject_NextReward is itself a child of
	/// m_GameObject_ShowReward, so deactivating ShowReward hides both the current and the next
	/// reward blocks.
	/// </summary>
	public GameObject m_GameObject_ShowReward;
	public UILabel m_Label_CurValue;
	/// <summary>
	/// Each reward icon has three fields: the icon GameObject, a position GameObject inside it, and
	/// a count label inside it. Current icons 1 to 3 come first, then next icons 1 to 3.
	/// </summary>
	public GameObject m_GameObject_CurRewardIcon1;
	public GameObject m_CurRewardIconPos1;
	public UILabel m_Label_CurRewardNum1;
	public GameObject m_GameObject_CurRewardIcon2;
	public GameObject m_CurRewardIconPos2;
	public UILabel m_Label_CurRewardNum2;
	public GameObject m_GameObject_CurRewardIcon3;
	public GameObject m_CurRewardIconPos3;
	public UILabel m_Label_CurRewardNum3;
	public GameObject m_GameObject_NextReward;
	public UILabel m_Label_NextValue;
	public GameObject m_GameObject_NextRewardIcon1;
	public GameObject m_NextRewardIconPos1;
	public UILabel m_Label_NextRewardNum1;
	public GameObject m_GameObject_NextRewardIcon2;
	public GameObject m_NextRewardIconPos2;
	public UILabel m_Label_NextRewardNum2;
	public GameObject m_GameObject_NextRewardIcon3;
	public GameObject m_NextRewardIconPos3;
	public UILabel m_Label_NextRewardNum3;
	/// <summary>
	/// Three challenge conditions, each under an unstored GameObject_ChallengeCon node at the root.
	/// Each condition has a text label, a finish group holding a label and mark sprite, and a fail
	/// group holding a label and fail-mark sprite.
	/// </summary>
	public GameObject m_ChallengeCon1;
	public UILabel m_Label_Con1;
	public GameObject m_ConFinish1;
	public UILabel m_Label_ConFinish1;
	public UISprite m_Sprite_ConMark1;
	public GameObject m_ConFail1;
	public UILabel m_Label_ConFail1;
	public UISprite m_Sprite_ConFailMark1;
	public GameObject m_ChallengeCon2;
	public UILabel m_Label_Con2;
	public GameObject m_ConFinish2;
	public UILabel m_Label_ConFinish2;
	public UISprite m_Sprite_ConMark2;
	public GameObject m_ConFail2;
	public UILabel m_Label_ConFail2;
	public UISprite m_Sprite_ConFailMark2;
	public GameObject m_ChallengeCon3;
	public UILabel m_Label_Con3;
	public GameObject m_ConFinish3;
	public UILabel m_Label_ConFinish3;
	public UISprite m_Sprite_ConMark3;
	public GameObject m_ConFail3;
	public UILabel m_Label_ConFail3;
	public UISprite m_Sprite_ConFailMark3;
	/// <summary>
	/// Backup hero list at the root. The head position lies under an unstored BackupHeroList node,
	/// while the title label is a direct child of m_GameObject_BackupHeroList.
	/// </summary>
	public GameObject m_GameObject_BackupHeroList;
	public GameObject m_BackupHeroListHeadPos;
	public UILabel m_Label_backupTitleText;
	/// <summary>
	/// Two root-level display groups with matching layouts: title label, head sprite, name label
	/// and background sprite. The enemy group adds the suffix Enemy to every node and field name.
	/// </summary>
	public GameObject m_GameObject_BackupHeroShow;
	public UILabel m_Label_BackupHeroTitleText;
	public UISprite m_Sprite_FightShowHeroHead;
	public UILabel m_Label_BackupHeroName;
	public UISprite m_Sprite_FightShowBG;
	public GameObject m_GameObject_BackupHeroShowEnemy;
	public UILabel m_Label_BackupHeroTitleTextEnemy;
	public UISprite m_Sprite_FightShowHeroHeadEnemy;
	public UILabel m_Label_BackupHeroNameEnemy;
	public UISprite m_Sprite_FightShowBGEnemy;
	/// <summary>
	/// m_GameObject_BatiTip holds one info label. m_BeatgameStart is a separate root-level node,
	/// distinct from m_BossBeatGame under the top group.
	/// </summary>
	public GameObject m_GameObject_BatiTip;
	public UILabel m_Label_BatiTipTextInfo;
	public GameObject m_BeatgameStart;


	/// <summary>
	/// Each call repeats every lookup from the root and overwrites every field it reaches, so
	/// calling it again against an unchanged hierarchy rebinds the same objects. No field is read
	/// here, so the method does not depend on any earlier state.
	/// </summary>
	public override void InitView()
	{
		// Without a game object there is no transform to search. The early return leaves every
		// field exactly as it was before the call.
		if(null == this.gameObject)
			return;
		// Pattern for GameObject fields: FindChild follows the slash-separated path from this
		// transform and returns null when a segment is absent. Reading .gameObject on that null
		// then throws NullReferenceException, which ends InitView with only the earlier fields
		// assigned.
		m_Combo = this.gameObject.transform.FindChild ("m_Combo").gameObject;
		// Pattern for component fields: if the node exists but has no component of the requested
		// type, GetComponent returns null and no exception occurs here. If the node itself is
		// absent, the call on the null transform throws.
		m_Number = this.gameObject.transform.FindChild("m_Combo/m_Number").GetComponent<UILabel>();
		m_StateDescription1 = this.gameObject.transform.FindChild("m_Combo/m_StateDescription1").GetComponent<UISprite>();
		m_StateDescription2 = this.gameObject.transform.FindChild("m_Combo/m_StateDescription2").GetComponent<UISprite>();
		// These four paths pass through GameObject_comboAddValue. The field m_comboAddValuePos is
		// looked up as a plain GameObject, while its siblings are labels and a sprite.
		m_Label_comboAddValueText = this.gameObject.transform.FindChild("m_Combo/GameObject_comboAddValue/m_Label_comboAddValueText").GetComponent<UILabel>();
		m_Label_comboAddValue = this.gameObject.transform.FindChild("m_Combo/GameObject_comboAddValue/m_Label_comboAddValue").GetComponent<UILabel>();
		m_comboAddValuePos = this.gameObject.transform.FindChild ("m_Combo/GameObject_comboAddValue/m_comboAddValuePos").gameObject;
		m_Sprite_comboAddValue = this.gameObject.transform.FindChild("m_Combo/GameObject_comboAddValue/m_Sprite_comboAddValue").GetComponent<UISprite>();
		// Single-segment paths: these nodes must be direct children of the root, not nested under
		// an anchor.
		m_daduan = this.gameObject.transform.FindChild("m_daduan").GetComponent<UILabel>();
		m_fightshow = this.gameObject.transform.FindChild ("m_fightshow").gameObject;
		m_Label_EctypePass = this.gameObject.transform.FindChild("m_Label_EctypePass").GetComponent<UILabel>();
		m_Anchor_BottomLeft = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft").gameObject;
		// From here through m_Sprite_gunskillHighType, every path begins with
		// m_Anchor_BottomLeft/m_GunSkill, so renaming either node breaks all of these lookups.
		m_GunSkill = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft/m_GunSkill").gameObject;
		m_Button_GunSkillFire = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft/m_GunSkill/m_Button_GunSkillFire").gameObject;
		m_Background_GunSkillFire = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_Button_GunSkillFire/m_Background_GunSkillFire").GetComponent<UISprite>();
		m_Sprite_GunSkillPic = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_Button_GunSkillFire/m_Sprite_GunSkillPic").GetComponent<UISprite>();
		// The only gun-skill path that passes through GameObject_ChargeBar.
		m_Foreground_ChargeBar = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/GameObject_ChargeBar/m_Foreground_ChargeBar").GetComponent<UISprite>();
		m_GameObject_GunlistPoint = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint").gameObject;
		m_Sprite_GunlistPoint1 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint1").GetComponent<UISprite>();
		// Lock paths repeat their point sprite's segment, for example
		// .../m_Sprite_GunlistPoint1/m_Sprite_GunlistPointLock1.
		m_Sprite_GunlistPointLock1 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint1/m_Sprite_GunlistPointLock1").GetComponent<UISprite>();
		m_Sprite_GunlistPoint2 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint2").GetComponent<UISprite>();
		m_Sprite_GunlistPointLock2 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint2/m_Sprite_GunlistPointLock2").GetComponent<UISprite>();
		m_Sprite_GunlistPoint3 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint3").GetComponent<UISprite>();
		m_Sprite_GunlistPointLock3 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint3/m_Sprite_GunlistPointLock3").GetComponent<UISprite>();
		m_Sprite_GunlistPoint4 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint4").GetComponent<UISprite>();
		m_Sprite_GunlistPointLock4 = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Sprite_GunlistPoint4/m_Sprite_GunlistPointLock4").GetComponent<UISprite>();
		// Both buttons are looked up inside m_GameObject_GunlistPoint, at the same depth as the
		// four point sprites.
		m_Button_NextGun = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Button_NextGun").gameObject;
		m_Button_BackGun = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft/m_GunSkill/m_GameObject_GunlistPoint/m_Button_BackGun").gameObject;
		m_GunskillNuqiPos = this.gameObject.transform.FindChild ("m_Anchor_BottomLeft/m_GunSkill/m_GunskillNuqiPos").gameObject;
		// These three are direct children of m_GunSkill, one level above the point row.
		m_Sprite_gunskillLock = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_Sprite_gunskillLock").GetComponent<UISprite>();
		m_Label_GunSkillLevel = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_Label_GunSkillLevel").GetComponent<UILabel>();
		m_Sprite_gunskillHighType = this.gameObject.transform.FindChild("m_Anchor_BottomLeft/m_GunSkill/m_Sprite_gunskillHighType").GetComponent<UISprite>();
		m_Anchor_BottomRight = this.gameObject.transform.FindChild ("m_Anchor_BottomRight").gameObject;
		m_GameObject_ButtonGroup = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup").gameObject;
		// Effect positions are looked up directly under heroSkillButton, not under the numbered
		// skill buttons.
		m_SkillButtonEffPos1 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButtonEffPos1").gameObject;
		m_SkillButtonEffPos2 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButtonEffPos2").gameObject;
		m_SkillButtonEffPos3 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButtonEffPos3").gameObject;
		m_SkillButtonEffPos4 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButtonEffPos4").gameObject;
		m_SkillButtonEffPos5 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButtonEffPos5").gameObject;
		// Slot 5 is bound first and slot 1 last. Within each slot, the button is found before its
		// children, although each child path repeats the full route from the root anyway.
		m_SkillButton5 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5").gameObject;
		m_heroPic5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_heroPic5").GetComponent<UISprite>();
		m_heroStar5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_heroStar5").GetComponent<UISprite>();
		m_heroskilltype5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_heroskilltype5").GetComponent<UISprite>();
		// This path has one extra level: the label is found under m_heroskilltype5, not directly
		// under the button.
		m_Label_PowerSkillInfoText5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_heroskilltype5/m_Label_PowerSkillInfoText5").GetComponent<UILabel>();
		m_heroQuality5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_heroQuality5").GetComponent<UISprite>();
		m_herotransparentPic5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_herotransparentPic5").GetComponent<UISprite>();
		m_herotransparentQuality5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_herotransparentQuality5").GetComponent<UISprite>();
		// The HP widget is fetched as UISlider. A node carrying only a sprite here would leave
		// m_HeroHP5 null without throwing.
		m_HeroHP5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_HeroHP5").GetComponent<UISlider>();
		// The MP charge sprite is reached through HeroMpBasePos5, a node stored in no field.
		m_heroMPCharge5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/HeroMpBasePos5/m_heroMPCharge5").GetComponent<UISprite>();
		m_heroleader5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_heroleader5").GetComponent<UISprite>();
		m_SkillReady_LQ5 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton5/m_SkillReady_LQ5").GetComponent<UISprite>();
		// Slot 4 repeats slot 5's twelve paths with the digit 4 in the button, child and
		// HeroMpBasePos segments.
		m_SkillButton4 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4").gameObject;
		m_heroPic4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_heroPic4").GetComponent<UISprite>();
		m_heroStar4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_heroStar4").GetComponent<UISprite>();
		m_heroskilltype4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_heroskilltype4").GetComponent<UISprite>();
		m_Label_PowerSkillInfoText4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_heroskilltype4/m_Label_PowerSkillInfoText4").GetComponent<UILabel>();
		m_heroQuality4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_heroQuality4").GetComponent<UISprite>();
		m_herotransparentPic4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_herotransparentPic4").GetComponent<UISprite>();
		m_herotransparentQuality4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_herotransparentQuality4").GetComponent<UISprite>();
		m_HeroHP4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_HeroHP4").GetComponent<UISlider>();
		m_heroMPCharge4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/HeroMpBasePos4/m_heroMPCharge4").GetComponent<UISprite>();
		m_heroleader4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_heroleader4").GetComponent<UISprite>();
		m_SkillReady_LQ4 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton4/m_SkillReady_LQ4").GetComponent<UISprite>();
		// Slot 3 repeats the same twelve paths with the digit 3.
		m_SkillButton3 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3").gameObject;
		m_heroPic3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_heroPic3").GetComponent<UISprite>();
		m_heroStar3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_heroStar3").GetComponent<UISprite>();
		m_heroskilltype3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_heroskilltype3").GetComponent<UISprite>();
		m_Label_PowerSkillInfoText3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_heroskilltype3/m_Label_PowerSkillInfoText3").GetComponent<UILabel>();
		m_heroQuality3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_heroQuality3").GetComponent<UISprite>();
		m_herotransparentPic3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_herotransparentPic3").GetComponent<UISprite>();
		m_herotransparentQuality3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_herotransparentQuality3").GetComponent<UISprite>();
		m_HeroHP3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_HeroHP3").GetComponent<UISlider>();
		m_heroMPCharge3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/HeroMpBasePos3/m_heroMPCharge3").GetComponent<UISprite>();
		m_heroleader3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_heroleader3").GetComponent<UISprite>();
		m_SkillReady_LQ3 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton3/m_SkillReady_LQ3").GetComponent<UISprite>();
		// Slot 2 repeats the same twelve paths with the digit 2.
		m_SkillButton2 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2").gameObject;
		m_heroPic2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_heroPic2").GetComponent<UISprite>();
		m_heroStar2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_heroStar2").GetComponent<UISprite>();
		m_heroskilltype2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_heroskilltype2").GetComponent<UISprite>();
		m_Label_PowerSkillInfoText2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_heroskilltype2/m_Label_PowerSkillInfoText2").GetComponent<UILabel>();
		m_heroQuality2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_heroQuality2").GetComponent<UISprite>();
		m_herotransparentPic2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_herotransparentPic2").GetComponent<UISprite>();
		m_herotransparentQuality2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_herotransparentQuality2").GetComponent<UISprite>();
		m_HeroHP2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_HeroHP2").GetComponent<UISlider>();
		m_heroMPCharge2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/HeroMpBasePos2/m_heroMPCharge2").GetComponent<UISprite>();
		m_heroleader2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_heroleader2").GetComponent<UISprite>();
		m_SkillReady_LQ2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton2/m_SkillReady_LQ2").GetComponent<UISprite>();
		// Slot 1 is bound last of the five hero slots, using the digit 1 in every segment.
		m_SkillButton1 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1").gameObject;
		m_heroPic1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_heroPic1").GetComponent<UISprite>();
		m_heroStar1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_heroStar1").GetComponent<UISprite>();
		m_heroskilltype1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_heroskilltype1").GetComponent<UISprite>();
		m_Label_PowerSkillInfoText1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_heroskilltype1/m_Label_PowerSkillInfoText1").GetComponent<UILabel>();
		m_heroQuality1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_heroQuality1").GetComponent<UISprite>();
		m_herotransparentPic1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_herotransparentPic1").GetComponent<UISprite>();
		m_herotransparentQuality1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_herotransparentQuality1").GetComponent<UISprite>();
		m_HeroHP1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_HeroHP1").GetComponent<UISlider>();
		m_heroMPCharge1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/HeroMpBasePos1/m_heroMPCharge1").GetComponent<UISprite>();
		m_heroleader1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_heroleader1").GetComponent<UISprite>();
		m_SkillReady_LQ1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/heroSkillButton/m_SkillButton1/m_SkillReady_LQ1").GetComponent<UISprite>();
		// The auto button and its suo1 background are found by paths through m_Button_Auto.
		m_Button_Auto = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/m_Button_Auto").gameObject;
		m_Background_suo1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/m_Button_Auto/m_Background_suo1").GetComponent<UISprite>();
		m_Button_Manual = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/m_Button_Manual").gameObject;
		// This path and the three speed-button paths below go through Autobutton, not through
		// m_Button_Manual, even though the manual button is bound just above.
		m_Background_suo2 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_ButtonGroup/Autobutton/m_Background_suo2").GetComponent<UISprite>();
		m_Button_speed1 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/Autobutton/m_Button_speed1").gameObject;
		m_Button_speed2 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/Autobutton/m_Button_speed2").gameObject;
		m_Button_speed3 = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_ButtonGroup/Autobutton/m_Button_speed3").gameObject;
		// Summon info lookups: two labels under GameObject_Att, three under
		// GameObject_UpBuffLevelNumNow, and the tip label directly under the panel.
		m_GameObject_SummonInfo = this.gameObject.transform.FindChild ("m_Anchor_BottomRight/m_GameObject_SummonInfo").gameObject;
		m_Label_AttName1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_SummonInfo/GameObject_Att/m_Label_AttName1").GetComponent<UILabel>();
		m_Label_AttNum1 = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_SummonInfo/GameObject_Att/m_Label_AttNum1").GetComponent<UILabel>();
		m_Label_UpBuffLevelNumNow = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_SummonInfo/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNumNow").GetComponent<UILabel>();
		m_Label_UpBuffLevelNameNow = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_SummonInfo/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNameNow").GetComponent<UILabel>();
		m_Label_UpBuffLevelArea = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_SummonInfo/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelArea").GetComponent<UILabel>();
		m_Label_SummonInfoTipNameLv = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_GameObject_SummonInfo/m_Label_SummonInfoTipNameLv").GetComponent<UILabel>();
		// The background path skips m_GameObject_SummonInfo, and the picture is looked up beneath
		// the background.
		m_SummonHeadPicBG = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_SummonHeadPicBG").GetComponent<UISprite>();
		m_SummonHeadPic = this.gameObject.transform.FindChild("m_Anchor_BottomRight/m_SummonHeadPicBG/m_SummonHeadPic").GetComponent<UISprite>();
		m_Anchor_TopLeft = this.gameObject.transform.FindChild ("m_Anchor_TopLeft").gameObject;
		m_GameObject_TopGroup = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup").gameObject;
		// Owner sprites 1 to 5 are all under GameObject_OwnerPerson, in increasing order.
		m_Sprite_OwnerPerson1 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_OwnerPerson/m_Sprite_OwnerPerson1").GetComponent<UISprite>();
		m_Sprite_OwnerPerson2 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_OwnerPerson/m_Sprite_OwnerPerson2").GetComponent<UISprite>();
		m_Sprite_OwnerPerson3 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_OwnerPerson/m_Sprite_OwnerPerson3").GetComponent<UISprite>();
		m_Sprite_OwnerPerson4 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_OwnerPerson/m_Sprite_OwnerPerson4").GetComponent<UISprite>();
		m_Sprite_OwnerPerson5 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_OwnerPerson/m_Sprite_OwnerPerson5").GetComponent<UISprite>();
		m_Label_MasterRank = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_MasterRank/m_Label_MasterRank").GetComponent<UILabel>();
		m_ProgressBar_OwnerHP = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_OwnerHP/m_ProgressBar_OwnerHP").GetComponent<UISlider>();
		m_ProgressBar_EnemyHP = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyHP/m_ProgressBar_EnemyHP").GetComponent<UISlider>();
		// Enemy sprites are all under GameObject_EnemyPerson, looked up in the order 5, 4, 3, 2,
		// 1, 6 to match the declarations.
		m_Sprite_EnemyPerson5 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyPerson/m_Sprite_EnemyPerson5").GetComponent<UISprite>();
		m_Sprite_EnemyPerson4 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyPerson/m_Sprite_EnemyPerson4").GetComponent<UISprite>();
		m_Sprite_EnemyPerson3 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyPerson/m_Sprite_EnemyPerson3").GetComponent<UISprite>();
		m_Sprite_EnemyPerson2 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyPerson/m_Sprite_EnemyPerson2").GetComponent<UISprite>();
		m_Sprite_EnemyPerson1 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyPerson/m_Sprite_EnemyPerson1").GetComponent<UISprite>();
		m_Sprite_EnemyPerson6 = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/GameObject_EnemyPerson/m_Sprite_EnemyPerson6").GetComponent<UISprite>();
		m_Label_MasterName = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_Label_MasterName").GetComponent<UILabel>();
		// The reward labels are looked up inside m_GameObject_GetReward.
		m_GameObject_GetReward = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_GetReward").gameObject;
		m_Label_GetMoney = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_GetReward/m_Label_GetMoney").GetComponent<UILabel>();
		m_Label_GetItem = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_GetReward/m_Label_GetItem").GetComponent<UILabel>();
		// The timer label path runs through m_Button_pause.
		m_Button_pause = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_Button_pause").gameObject;
		m_Label_EctypeTime = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_Button_pause/m_Label_EctypeTime").GetComponent<UILabel>();
		// The boss shield and broken-bar sliders each have a foreground sprite looked up beneath
		// them. The effect position is looked up beneath the broken bar.
		m_BossBeatGame = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossBeatGame").gameObject;
		m_BossShield = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossBeatGame/m_BossShield").GetComponent<UISlider>();
		m_Foreground_BossShield = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossBeatGame/m_BossShield/m_Foreground_BossShield").GetComponent<UISprite>();
		m_BossBrokenBar = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossBeatGame/m_BossBrokenBar").GetComponent<UISlider>();
		m_Foreground_BossBrokenBar = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossBeatGame/m_BossBrokenBar/m_Foreground_BossBrokenBar").GetComponent<UISprite>();
		m_GameObject_BossBrokenBarEffpos = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossBeatGame/m_BossBrokenBar/m_GameObject_BossBrokenBarEffpos").gameObject;
		// Boss info lookups. The head icon goes through BossHead and the level label goes through
		// BossLv; the other widgets are direct children.
		m_BossInfo = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo").gameObject;
		m_Sprite_BossHeadIcon = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/BossHead/m_Sprite_BossHeadIcon").GetComponent<UISprite>();
		m_BossHP = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_BossHP").GetComponent<UISlider>();
		m_Label_BossHP = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_Label_BossHP").GetComponent<UILabel>();
		m_Label_BossName = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_Label_BossName").GetComponent<UILabel>();
		m_Label_BossLv = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/BossLv/m_Label_BossLv").GetComponent<UILabel>();
		// GetComponent<UISprite> here means the BuffResPic node must carry a sprite. Its three
		// child sprites are then looked up under that same node.
		m_GameObject_BuffResPic = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResPic").GetComponent<UISprite>();
		m_Sprite_FloatRes = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResPic/m_Sprite_FloatRes").GetComponent<UISprite>();
		m_Sprite_KickOffRes = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResPic/m_Sprite_KickOffRes").GetComponent<UISprite>();
		m_Sprite_BitOffRes = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResPic/m_Sprite_BitOffRes").GetComponent<UISprite>();
		// The tip group is a GameObject, and its three sprites are found beneath it.
		m_GameObject_BuffResTip = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResTip").gameObject;
		m_Sprite_FloatRestip = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResTip/m_Sprite_FloatRestip").GetComponent<UISprite>();
		m_Sprite_KickOffRestip = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResTip/m_Sprite_KickOffRestip").GetComponent<UISprite>();
		m_Sprite_BitOffRestip = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_BossInfo/m_GameObject_BuffResTip/m_Sprite_BitOffRestip").GetComponent<UISprite>();
		// Box drop lookups: the group first, then its label and background sprite.
		m_GameObject_BaoXiangDrop = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BaoXiangDrop").gameObject;
		m_Label_BoxNum = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BaoXiangDrop/m_Label_BoxNum").GetComponent<UILabel>();
		m_Sprite_BoxNumBG = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BaoXiangDrop/m_Sprite_BoxNumBG").GetComponent<UISprite>();
		// PVP time lookups: the group, then its single label.
		m_GameObject_PVPTime = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_PVPTime").gameObject;
		m_Label_PVPTime = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_PVPTime/m_Label_PVPTime").GetComponent<UILabel>();
		// Backup counter lookups: labels for both sides, each head group with its quality sprite
		// and icon, then the next-hero sprite.
		m_GameObject_BackupHeroNum = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum").gameObject;
		m_Label_BackupHeroNumMy = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_Label_BackupHeroNumMy").GetComponent<UILabel>();
		m_Label_BackupHeroNumTarget = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_Label_BackupHeroNumTarget").GetComponent<UILabel>();
		m_Label_BackupHeroMyName = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_Label_BackupHeroMyName").GetComponent<UILabel>();
		m_Label_BackupHeroTargetName = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_Label_BackupHeroTargetName").GetComponent<UILabel>();
		m_GameObject_BackupHeroHeadMy = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_GameObject_BackupHeroHeadMy").gameObject;
		m_Sprite_BackupHeroHeadQualityMy = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_GameObject_BackupHeroHeadMy/m_Sprite_BackupHeroHeadQualityMy").GetComponent<UISprite>();
		m_Hero_HeadIconMy = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_GameObject_BackupHeroHeadMy/m_Hero_HeadIconMy").GetComponent<UISprite>();
		m_GameObject_BackupHeroHeadTarget = this.gameObject.transform.FindChild ("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_GameObject_BackupHeroHeadTarget").gameObject;
		m_Sprite_BackupHeroHeadQualityTarget = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_GameObject_BackupHeroHeadTarget/m_Sprite_BackupHeroHeadQualityTarget").GetComponent<UISprite>();
		m_Hero_HeadIconTarget = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_GameObject_BackupHeroHeadTarget/m_Hero_HeadIconTarget").GetComponent<UISprite>();
		m_Sprite_BackupHeroNext = this.gameObject.transform.FindChild("m_Anchor_TopLeft/m_GameObject_TopGroup/m_GameObject_BackupHeroNum/m_Sprite_BackupHeroNext").GetComponent<UISprite>();
		// This path starts at the root, so the active top group is found independently of
		// m_Anchor_TopLeft.
		m_GameObject_ActiveTopGroup = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup").gameObject;
		// The four damage sliders are looked up side by side under GameObject_DamageBar.
		m_ProgressBar_A2S = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/GameObject_DamageBar/m_ProgressBar_A2S").GetComponent<UISlider>();
		m_ProgressBar_B2A = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/GameObject_DamageBar/m_ProgressBar_B2A").GetComponent<UISlider>();
		m_ProgressBar_C2B = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/GameObject_DamageBar/m_ProgressBar_C2B").GetComponent<UISlider>();
		m_ProgressBar_D2C = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/GameObject_DamageBar/m_ProgressBar_D2C").GetComponent<UISlider>();
		// The only path here that adds GameObject_DamageVal between the bar node and the label.
		m_Label_CurDamage = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/GameObject_DamageBar/GameObject_DamageVal/m_Label_CurDamage").GetComponent<UILabel>();
		m_Label_DynamicDamage = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/GameObject_DamageBar/m_Label_DynamicDamage").GetComponent<UILabel>();
		// The button is found first, then its five sprites directly beneath it.
		m_Button_NextRewardIcon = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_Button_NextRewardIcon").gameObject;
		m_Sprite_NextRewardIcon = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_Button_NextRewardIcon/m_Sprite_NextRewardIcon").GetComponent<UISprite>();
		m_Sprite_NextRewardIconC = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_Button_NextRewardIcon/m_Sprite_NextRewardIconC").GetComponent<UISprite>();
		m_Sprite_NextRewardIconB = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_Button_NextRewardIcon/m_Sprite_NextRewardIconB").GetComponent<UISprite>();
		m_Sprite_NextRewardIconA = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_Button_NextRewardIcon/m_Sprite_NextRewardIconA").GetComponent<UISprite>();
		m_Sprite_NextRewardIconS = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_Button_NextRewardIcon/m_Sprite_NextRewardIconS").GetComponent<UISprite>();
		// Current-reward lookups pass through GameObject_CurReward, and each icon's position and
		// count are looked up inside that icon.
		m_GameObject_ShowReward = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward").gameObject;
		m_Label_CurValue = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_Label_CurValue").GetComponent<UILabel>();
		m_GameObject_CurRewardIcon1 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon1").gameObject;
		m_CurRewardIconPos1 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon1/m_CurRewardIconPos1").gameObject;
		m_Label_CurRewardNum1 = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon1/m_Label_CurRewardNum1").GetComponent<UILabel>();
		m_GameObject_CurRewardIcon2 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon2").gameObject;
		m_CurRewardIconPos2 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon2/m_CurRewardIconPos2").gameObject;
		m_Label_CurRewardNum2 = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon2/m_Label_CurRewardNum2").GetComponent<UILabel>();
		m_GameObject_CurRewardIcon3 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon3").gameObject;
		m_CurRewardIconPos3 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon3/m_CurRewardIconPos3").gameObject;
		m_Label_CurRewardNum3 = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/GameObject_CurReward/m_GameObject_CurRewardIcon3/m_Label_CurRewardNum3").GetComponent<UILabel>();
		// The next-reward group is looked up inside m_GameObject_ShowReward, and its icons follow
		// the same three-field pattern as the current ones.
		m_GameObject_NextReward = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward").gameObject;
		m_Label_NextValue = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_Label_NextValue").GetComponent<UILabel>();
		m_GameObject_NextRewardIcon1 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon1").gameObject;
		m_NextRewardIconPos1 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon1/m_NextRewardIconPos1").gameObject;
		m_Label_NextRewardNum1 = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon1/m_Label_NextRewardNum1").GetComponent<UILabel>();
		m_GameObject_NextRewardIcon2 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon2").gameObject;
		m_NextRewardIconPos2 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon2/m_NextRewardIconPos2").gameObject;
		m_Label_NextRewardNum2 = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon2/m_Label_NextRewardNum2").GetComponent<UILabel>();
		m_GameObject_NextRewardIcon3 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon3").gameObject;
		m_NextRewardIconPos3 = this.gameObject.transform.FindChild ("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon3/m_NextRewardIconPos3").gameObject;
		m_Label_NextRewardNum3 = this.gameObject.transform.FindChild("m_GameObject_ActiveTopGroup/m_GameObject_ShowReward/m_GameObject_NextReward/m_GameObject_NextRewardIcon3/m_Label_NextRewardNum3").GetComponent<UILabel>();
		// Every challenge path begins with GameObject_ChallengeCon. The finish and fail widgets
		// are looked up inside their own subgroup of each condition.
		m_ChallengeCon1 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon1").gameObject;
		m_Label_Con1 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon1/m_Label_Con1").GetComponent<UILabel>();
		m_ConFinish1 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon1/m_ConFinish1").gameObject;
		m_Label_ConFinish1 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon1/m_ConFinish1/m_Label_ConFinish1").GetComponent<UILabel>();
		m_Sprite_ConMark1 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon1/m_ConFinish1/m_Sprite_ConMark1").GetComponent<UISprite>();
		m_ConFail1 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon1/m_ConFail1").gameObject;
		m_Label_ConFail1 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon1/m_ConFail1/m_Label_ConFail1").GetComponent<UILabel>();
		m_Sprite_ConFailMark1 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon1/m_ConFail1/m_Sprite_ConFailMark1").GetComponent<UISprite>();
		m_ChallengeCon2 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon2").gameObject;
		m_Label_Con2 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon2/m_Label_Con2").GetComponent<UILabel>();
		m_ConFinish2 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon2/m_ConFinish2").gameObject;
		m_Label_ConFinish2 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon2/m_ConFinish2/m_Label_ConFinish2").GetComponent<UILabel>();
		m_Sprite_ConMark2 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon2/m_ConFinish2/m_Sprite_ConMark2").GetComponent<UISprite>();
		m_ConFail2 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon2/m_ConFail2").gameObject;
		m_Label_ConFail2 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon2/m_ConFail2/m_Label_ConFail2").GetComponent<UILabel>();
		m_Sprite_ConFailMark2 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon2/m_ConFail2/m_Sprite_ConFailMark2").GetComponent<UISprite>();
		m_ChallengeCon3 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon3").gameObject;
		m_Label_Con3 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon3/m_Label_Con3").GetComponent<UILabel>();
		m_ConFinish3 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon3/m_ConFinish3").gameObject;
		m_Label_ConFinish3 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon3/m_ConFinish3/m_Label_ConFinish3").GetComponent<UILabel>();
		m_Sprite_ConMark3 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon3/m_ConFinish3/m_Sprite_ConMark3").GetComponent<UISprite>();
		m_ConFail3 = this.gameObject.transform.FindChild ("GameObject_ChallengeCon/m_ChallengeCon3/m_ConFail3").gameObject;
		m_Label_ConFail3 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon3/m_ConFail3/m_Label_ConFail3").GetComponent<UILabel>();
		m_Sprite_ConFailMark3 = this.gameObject.transform.FindChild("GameObject_ChallengeCon/m_ChallengeCon3/m_ConFail3/m_Sprite_ConFailMark3").GetComponent<UISprite>();
		// The head position path passes through BackupHeroList, while the title label is a direct
		// child of the list group.
		m_GameObject_BackupHeroList = this.gameObject.transform.FindChild ("m_GameObject_BackupHeroList").gameObject;
		m_BackupHeroListHeadPos = this.gameObject.transform.FindChild ("m_GameObject_BackupHeroList/BackupHeroList/m_BackupHeroListHeadPos").gameObject;
		m_Label_backupTitleText = this.gameObject.transform.FindChild("m_GameObject_BackupHeroList/m_Label_backupTitleText").GetComponent<UILabel>();
		// Both display groups are looked up from the root, and each of them contributes four
		// widgets.
		m_GameObject_BackupHeroShow = this.gameObject.transform.FindChild ("m_GameObject_BackupHeroShow").gameObject;
		m_Label_BackupHeroTitleText = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShow/m_Label_BackupHeroTitleText").GetComponent<UILabel>();
		m_Sprite_FightShowHeroHead = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShow/m_Sprite_FightShowHeroHead").GetComponent<UISprite>();
		m_Label_BackupHeroName = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShow/m_Label_BackupHeroName").GetComponent<UILabel>();
		m_Sprite_FightShowBG = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShow/m_Sprite_FightShowBG").GetComponent<UISprite>();
		// The enemy display repeats the same four lookups under names ending in Enemy.
		m_GameObject_BackupHeroShowEnemy = this.gameObject.transform.FindChild ("m_GameObject_BackupHeroShowEnemy").gameObject;
		m_Label_BackupHeroTitleTextEnemy = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShowEnemy/m_Label_BackupHeroTitleTextEnemy").GetComponent<UILabel>();
		m_Sprite_FightShowHeroHeadEnemy = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShowEnemy/m_Sprite_FightShowHeroHeadEnemy").GetComponent<UISprite>();
		m_Label_BackupHeroNameEnemy = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShowEnemy/m_Label_BackupHeroNameEnemy").GetComponent<UILabel>();
		m_Sprite_FightShowBGEnemy = this.gameObject.transform.FindChild("m_GameObject_BackupHeroShowEnemy/m_Sprite_FightShowBGEnemy").GetComponent<UISprite>();
		// The tip group and its label are looked up from the root.
		m_GameObject_BatiTip = this.gameObject.transform.FindChild ("m_GameObject_BatiTip").gameObject;
		m_Label_BatiTipTextInfo = this.gameObject.transform.FindChild("m_GameObject_BatiTip/m_Label_BatiTipTextInfo").GetComponent<UILabel>();
		// The last lookup. Reaching it means every earlier path resolved, though any component
		// field can still be null if its node lacked that component.
		m_BeatgameStart = this.gameObject.transform.FindChild ("m_BeatgameStart").gameObject;
	}
}
