/*
 * Binds the node hierarchy of a hero screen to typed fields, so other code can reach its labels,
 * sprites, buttons and slider without searching for them. The class extends UIScriptInfo and
 * overrides InitView, which looks up each field by a fixed slash-separated path starting at this
 * object's transform, with every path rooted at m_UI_CheatsPos. GameObject fields keep the node
 * that was found. UILabel, UISprite and UISlider fields keep a component taken from that node with
 * GetComponent. Apart from this lookup the class has no logic: the fields are the shared state,
 * and they keep their previous values until InitView runs. If a node is renamed or moved, the
 * matching path string here must be edited to match.
 */
using UnityEngine;

/// <summary>
/// Public references into one screen's hierarchy, filled in by InitView. The fields are declared in
/// the same groups and under the same Chinese headings as the lookups in InitView, so a field and
/// the path that fills it can be read side by side. Field types decide what InitView fetches: a
/// GameObject field receives the node itself, and a typed field receives a component from that
/// node.
/// </summary>
public class UI_HeroCheatsUI : UIScriptInfo
{
  /// <summary>
  /// Root of the whole bound tree. Every other lookup path begins with this node's name, so each
  /// other field refers to a descendant of this object.
  /// </summary>
  public GameObject m_UI_CheatsPos;
  /// <summary>
  /// Container for the top title. The help button is nested under the title label, not next to it,
  /// so showing, hiding or moving the label also affects the button.
  /// </summary>
  public GameObject m_TopTitle;
  //顶部标题
  public UILabel m_Label_CheatsTitle;
  /// <summary>
  /// Kept as a bare GameObject rather than a component, so any click wiring has to be attached to
  /// this object by other code.
  /// </summary>
  public GameObject m_Button_CheatsHelp;
  /// <summary>
  /// Outer container of a small group: m_Sprite_OderClose sits under it, and the tips sprite, tips
  /// label and arrow sprite that follow are all children of m_Sprite_OderClose.
  /// </summary>
  public GameObject m_OderCloseEffect;
  public GameObject m_Sprite_OderClose;
  public UISprite m_Sprite_OderCloseTips;
  public UILabel m_Label_OderCloseTips;
  public UISprite m_Sprite_OderCloseArrow;
  //底部标题
  public GameObject m_Anchor_Bottom;
  /// <summary>
  /// Holds the add-base button and m_Sprite_BottomGround as siblings, so deactivating this node
  /// hides both of them together.
  /// </summary>
  public GameObject m_GameObject_AddBase;
  public GameObject m_Button_AddBase;
  /// <summary>
  /// This sprite, m_Label_AddBase and m_Sprite_RedPoint are found under an intermediate node called
  /// Background_AddBase inside the button. That node has no field of its own and is not the
  /// m_Background_AddBase sprite under the progress bar.
  /// </summary>
  public UISprite m_Sprite_AddBase;
  public UILabel m_Label_AddBase;
  public UISprite m_Sprite_RedPoint;
  /// <summary>
  /// Declared as UILabel, so InitView takes a UILabel component from this node. If the node carries
  /// no UILabel, GetComponent gives null and this field stays null.
  /// </summary>
  public UILabel m_AddBaseEffectPos;
  public UISprite m_Sprite_BottomGround;
  /// <summary>
  /// Sits directly under the bottom anchor, outside m_GameObject_AddBase, so hiding the add-base
  /// group leaves this counter visible.
  /// </summary>
  public UILabel m_Label_Cheatsnum;
  /// <summary>
  /// Stored as a GameObject even though the name starts with Sprite. No UISprite is fetched, so
  /// code that needs the sprite must call GetComponent itself.
  /// </summary>
  public GameObject m_Sprite_ItemIcon;
  /// <summary>
  /// A label paired with the icon node below it, directly under the bottom anchor like
  /// m_Label_Cheatsnum.
  /// </summary>
  public UILabel m_Label_Liftnum;
  public GameObject m_Sprite_LiftHeroIcon;
  /// <summary>
  /// A plain GameObject directly under the bottom anchor. InitView attaches no component type to
  /// it.
  /// </summary>
  public GameObject m_FirstPress;

  //左侧英雄属性相关
  public GameObject m_Anchor_Left;
  /// <summary>
  /// Parent of three subgroups: the hero info block, the left/right hero buttons and the
  /// all-properties scroll area.
  /// </summary>
  public GameObject m_GameObject_CheatsHeroDes;
  public GameObject m_GameObject_CheatsHeroInfo;
  /// <summary>
  /// This label and the three after it are siblings under m_GameObject_CheatsHeroInfo.
  /// </summary>
  public UILabel m_Label_CHAbilityNum;
  public UILabel m_Label_CHlevelNum;
  public UILabel m_Label_CHlv;
  public UILabel m_Label_CHName;
  /// <summary>
  /// Kept as a GameObject, with no component fetched. It sits next to the four hero info labels.
  /// </summary>
  public GameObject m_CHeroIconPos;
  /// <summary>
  /// Holds the left and right hero buttons. Both are stored as GameObjects, so their click handling
  /// is attached to them elsewhere.
  /// </summary>
  public GameObject m_CheatsSelHeroButtonPos;
  public GameObject m_Button_CheatsLeftHero;
  public GameObject m_Button_CheatsRightHero;
  /// <summary>
  /// The properties label sits three levels below this anchor (AllProp, then LScrollPanel, then
  /// LScrollBar), so all three must be active for the label to show.
  /// </summary>
  public GameObject m_Anchor_AllProp;
  public GameObject m_GameObject_LScrollPanel;
  public GameObject m_GameObject_LScrollBar;
  public UILabel m_Label_CheatsAllProp;
  /// <summary>
  /// A sibling of m_GameObject_CheatsHeroDes under the left anchor. It holds the two choose labels
  /// and the return-stuff tips group.
  /// </summary>
  public GameObject m_GameObject_SkillReturn;
  public UILabel m_Label_ChooseBefore;
  public UILabel m_Label_ChooseAfter;
  /// <summary>
  /// Outer node of the return-stuff tips. The title label and m_CloseReturnStuff are its direct
  /// children, and the remaining tip fields sit deeper under m_GameObject_ReturnStuff.
  /// </summary>
  public GameObject m_GameObject_ReturnStuffTips;
  public UILabel m_Label_ReturnStuffTipsTitle;
  /// <summary>
  /// Typed as UILabel, so the node needs a UILabel component; otherwise this field is null after
  /// InitView.
  /// </summary>
  public UILabel m_CloseReturnStuff;
  /// <summary>
  /// Contains m_GameObject_ReturnStuffPos and, beside it, the skill-return tips button.
  /// </summary>
  public GameObject m_GameObject_ReturnStuff;
  /// <summary>
  /// Holds the return label, the reset item position node and the return icon sprite.
  /// </summary>
  public GameObject m_GameObject_ReturnStuffPos;
  public UILabel m_Label_ReturnStuff;
  public GameObject m_GameObject_ResetItemPos;
  public UISprite m_Sprite_ReturnStuffIcon;
  /// <summary>
  /// Button node whose children are the cost sprite, the cost number label and the reset tips label
  /// declared next.
  /// </summary>
  public GameObject m_Button_SkillReturnTips;
  public UISprite m_Sprite_SRCostZTips;
  public UILabel m_Label_SRCostZNumTips;
  public UILabel m_Label_SkillResetTips;
  /// <summary>
  /// Directly under the left anchor, outside m_GameObject_SkillReturn, so it stays visible when
  /// that group is hidden. Its two labels are children of this button.
  /// </summary>
  public GameObject m_Button_SkillReturnBottom;
  public UILabel m_Label_SkillResetBottom;
  public UILabel m_Label_ReturnCheatsBottom;

  //中间详细信息相关
  public GameObject m_Anchor_Center;
  /// <summary>
  /// Container whose only bound child is the lock sprite.
  /// </summary>
  public GameObject m_AddBase_LockEffect;
  public UISprite m_Sprite_AddBase_Lock;
  /// <summary>
  /// Parent of the skill panel, the order panel, the close-tips label and the order level-up effect
  /// label.
  /// </summary>
  public GameObject m_Object_Tips;
  /// <summary>
  /// Fetched as a UILabel component, as with the other EffectPos fields typed UILabel.
  /// </summary>
  public UILabel m_OderLvUpEffectPos;

  //技能栏
  public GameObject m_GameObject_SKillPos;
  /// <summary>
  /// Holds the four labels that follow. Each is fetched as UILabel from a direct child of this
  /// node.
  /// </summary>
  public GameObject m_GameObject_NowAddProp;
  /// <summary>
  /// Spelled Lable in the field and in the node path alike. The lookup matches the node name
  /// exactly as written.
  /// </summary>
  public UILabel m_Lable_NowTipsLv;
  public UILabel m_Lable_NowTipsLvNum;
  public UILabel m_Lable_NowTipsLvDes;
  public UILabel m_Label_NowAddProp;
  /// <summary>
  /// Holds the next-level description, level and property labels. The level number field here ends
  /// in 1, while its order-panel counterpart has no suffix.
  /// </summary>
  public GameObject m_GameObject_NextAddProp;
  public UILabel m_Lable_NextTipsDes;
  public UILabel m_Lable_NextTipsLv;
  public UILabel m_Lable_NextTipsLvNum1;
  public UILabel m_Label_NextAddProp;
  /// <summary>
  /// Holds the level-up button, two cost label and icon pairs, the money icon and the cost
  /// description.
  /// </summary>
  public GameObject m_GameObject_TipsLvUp;
  public GameObject m_Button_TipsLvUp;
  /// <summary>
  /// This label and m_Label_TipsLvMax are both children of the button, not of
  /// m_GameObject_TipsLvUp.
  /// </summary>
  public UILabel m_Label_TipsLvUp;
  public UILabel m_Label_TipsLvMax;
  /// <summary>
  /// Paired with the icon node that follows. The label is a UILabel component, and the icon is a
  /// bare GameObject.
  /// </summary>
  public UILabel m_Label_TCost1;
  public GameObject m_Sprite_TItemIcon1;
  public UILabel m_Label_TCost2;
  public GameObject m_Sprite_TItemIcon2;
  /// <summary>
  /// The cost label m_Label_TCostM is a child of this sprite's node, so deactivating that node also
  /// hides the label.
  /// </summary>
  public UISprite m_Sprite_TMoneyIcon;
  public UILabel m_Label_TCostM;
  public UILabel m_Label_CostDes;

  /// <summary>
  /// This label and m_Label_LockedOder sit directly under m_GameObject_SKillPos, outside the
  /// level-up group.
  /// </summary>
  public UILabel m_Label_LockedReSkill;
  public UILabel m_Label_LockedOder;

  /// <summary>
  /// Directly under m_GameObject_SKillPos, not inside m_GameObject_NextAddProp, so hiding the
  /// next-level group does not hide it.
  /// </summary>
  public UILabel m_Lable_NextTipsLvMax;
  /// <summary>
  /// Another node fetched as UILabel, so it must carry a UILabel component.
  /// </summary>
  public UILabel m_SkillLvUpEffectPos;

  //技能特效
  public GameObject m_SelectSkillIcon;
  public UILabel m_Label_SelectSkillIcontextlv;
  public GameObject m_SelectSkillIconEffPos;
  public UISprite m_Sprite_SelectSkillIcon;
  public UISprite m_Sprite_SelectSkillBeforeIcon;
  public UISprite m_Sprite_SelectSkillIconFram;

  //Oderkou
  public GameObject m_GameObject_OderPos;
  //Oder栏
  public UILabel m_Label_OderTipsTitle;
  /// <summary>
  /// Holds the four current-level labels, in the same layout as m_GameObject_NowAddProp in the
  /// skill panel.
  /// </summary>
  public GameObject m_GameObject_OderNowAddProp;
  public UILabel m_Lable_OderNowTipsLv;
  public UILabel m_Lable_OderNowTipsLvNum;
  public UILabel m_Lable_OderNowTipsLvDes;
  public UILabel m_Label_OderNowAddProp;
  /// <summary>
  /// Holds the next-level labels. The level number field here is m_Lable_OderNextTipsLvNum, with no
  /// trailing 1.
  /// </summary>
  public GameObject m_GameObject_OderNextAddProp;
  public UILabel m_Lable_OderNextTipsDes;
  public UILabel m_Lable_OderNextTipsLv;
  public UILabel m_Lable_OderNextTipsLvNum;
  public UILabel m_Label_OderNextAddProp;
  /// <summary>
  /// Level-up group of the order panel. The button here holds three labels, one more than the skill
  /// button.
  /// </summary>
  public GameObject m_GameObject_OderTipsLvUp;
  public GameObject m_Button_OderTipsLvUp;
  public UILabel m_Label_OderTipsLvUp;
  public UILabel m_Label_OderTipsLvMax;
  /// <summary>
  /// A third label inside the level-up button. The skill panel's button has no matching field.
  /// </summary>
  public UILabel m_Label_OderTipsLvUpLimit;
  /// <summary>
  /// Declared before its cost label, the reverse of the skill panel's order. Declaration order has
  /// no effect on the lookups.
  /// </summary>
  public GameObject m_Sprite_OderTItemIcon1;
  public UILabel m_Label_OderTCost1;
  public GameObject m_Sprite_OderTItemIcon2;
  public UILabel m_Label_OderTCost2;
  /// <summary>
  /// m_Label_OderTCostM is a child of this sprite's node, as in the skill panel.
  /// </summary>
  public UISprite m_Sprite_OderTMoneyIcon;
  public UILabel m_Label_OderTCostM;
  public UILabel m_Label_OderCostDes;

  /// <summary>
  /// Directly under m_GameObject_OderPos, outside the next-level group.
  /// </summary>
  public UILabel m_Lable_OderNextTipsLvMax;

  /// <summary>
  /// Typed UILabel and found directly under m_Object_Tips.
  /// </summary>
  public UILabel m_CloseCheatsTips;
  /// <summary>
  /// Scroll area holding the top unlock effect group, the add-base progress bar and the three skill
  /// trees.
  /// </summary>
  public GameObject m_GameObject_CheatsScroll;

  //解锁Oder
  public GameObject m_GameObject_UnLockedEffect;
  public UISprite m_Sprite_OderLv1;
  public UISprite m_Sprite_OderLv2;
  /// <summary>
  /// Found under m_Sprite_OderLv2, not under m_Sprite_OderLv1.
  /// </summary>
  public UISprite m_BackGround_OderLv1;
  public UISprite m_Sprite_OderLv3;
  /// <summary>
  /// Found under m_Sprite_OderLv3. The same one-step offset applies to each background up to level
  /// 5.
  /// </summary>
  public UISprite m_BackGround_OderLv2;
  public UISprite m_Sprite_OderLv4;
  public UISprite m_BackGround_OderLv3;
  public UISprite m_Sprite_OderLv5;
  public UISprite m_BackGround_OderLv4;
  public UISprite m_Sprite_OderLv6;
  /// <summary>
  /// Named Oder3Lv5 rather than OderLv5. It is the background found under m_Sprite_OderLv6.
  /// </summary>
  public UISprite m_BackGround_Oder3Lv5;
  public UISprite m_Sprite_OderLv7;
  /// <summary>
  /// This field and m_BackGround_OderLv7 are both children of m_Sprite_OderLv7, so level 7 has two
  /// bound backgrounds.
  /// </summary>
  public UISprite m_BackGround_OderLv6;
  public UISprite m_BackGround_OderLv7;

  //进度条
  public UISlider m_ProgressBar_AddBase;
  /// <summary>
  /// Child of the slider node, beside m_Background_AddBase. This background is not the
  /// Background_AddBase node inside the add-base button.
  /// </summary>
  public UISprite m_Foreground_AddBase;

  public UISprite m_Background_AddBase;

  //底部解锁Oder1
  public UISprite m_Sprite_BaseLv1;
  public UILabel m_Label_BaseLv1;
  public UISprite m_Sprite_BaseLv2;
  public UILabel m_Label_BaseLv2;
  public UISprite m_Sprite_BaseLv3;
  public UILabel m_Label_BaseLv3;
  public UISprite m_Sprite_BaseLv4;
  public UILabel m_Label_BaseLv4;
  public UISprite m_Sprite_BaseLv5;
  public UILabel m_Label_BaseLv5;
  public UISprite m_Sprite_BaseLv6;
  public UILabel m_Label_BaseLv6;
  public UISprite m_Sprite_BaseLv7;
  public UILabel m_Label_BaseLv7;

  /// <summary>
  /// First lower unlock group. Here each m_BackGround_Oder1LvN sits under m_Sprite_Oder1LvN with
  /// the same N, unlike the offset nesting in m_GameObject_UnLockedEffect.
  /// </summary>
  public GameObject m_GameObject_UnLockedEffect1;
  public UISprite m_Sprite_Oder1Lv1;
  public UISprite m_BackGround_Oder1Lv1;
  public UISprite m_Sprite_Oder1Lv2;
  public UISprite m_BackGround_Oder1Lv2;
  public UISprite m_Sprite_Oder1Lv3;
  public UISprite m_BackGround_Oder1Lv3;
  public UISprite m_Sprite_Oder1Lv4;
  public UISprite m_BackGround_Oder1Lv4;
  public UISprite m_Sprite_Oder1Lv5;
  public UISprite m_BackGround_Oder1Lv5;
  public UISprite m_Sprite_Oder1Lv6;
  public UISprite m_BackGround_Oder1Lv6;
  public UISprite m_Sprite_Oder1Lv7;
  public UISprite m_BackGround_Oder1Lv7;

  //底部解锁Oder2
  public GameObject m_GameObject_UnLockedEffect2;
  public UISprite m_Sprite_Oder2Lv1;
  public UISprite m_BackGround_Oder2Lv1;
  public UISprite m_Sprite_Oder2Lv2;
  public UISprite m_BackGround_Oder2Lv2;
  public UISprite m_Sprite_Oder2Lv3;
  public UISprite m_BackGround_Oder2Lv3;
  public UISprite m_Sprite_Oder2Lv4;
  public UISprite m_BackGround_Oder2Lv4;
  public UISprite m_Sprite_Oder2Lv5;
  public UISprite m_BackGround_Oder2Lv5;
  public UISprite m_Sprite_Oder2Lv6;
  public UISprite m_BackGround_Oder2Lv6;
  public UISprite m_Sprite_Oder2Lv7;
  public UISprite m_BackGround_Oder2Lv7;

  //技能树
  public GameObject m_UI_Cheats1;
  public GameObject m_GameObject_Cheats1Icon;
  /// <summary>
  /// Although the name starts with m_GameObject, the field is a UISprite. InitView fetches that
  /// component from the node, so the node must carry one.
  /// </summary>
  public UISprite m_GameObject_Icon1Pos1;
  public UISprite m_GameObject_Icon1Pos2;
  public UISprite m_GameObject_Icon1Pos3;
  public UISprite m_GameObject_Icon1Pos4;
  public UISprite m_GameObject_Icon1Pos5;
  public UISprite m_GameObject_Icon1Pos6;
  public UISprite m_GameObject_Icon1Pos7;
  public UISprite m_GameObject_Icon1Pos8;
  public UISprite m_GameObject_Icon1Pos9;
  public UISprite m_GameObject_Icon1Pos10;
  public UISprite m_GameObject_Icon1Pos11;
  public UISprite m_GameObject_Icon1Pos12;
  public UISprite m_GameObject_Icon1Pos13;
  public UISprite m_GameObject_Icon1Pos14;
  public UISprite m_GameObject_Icon1Pos15;
  public UISprite m_GameObject_Icon1Pos16;
  public UISprite m_GameObject_Icon1Pos17;
  public UISprite m_GameObject_Icon1Pos18;
  /// <summary>
  /// Bare GameObject holding m_CheatsForeground1_1 to m_CheatsForeground1_10 as direct children.
  /// </summary>
  public GameObject m_GameObject_CheatsProgressBar1;
  public UISprite m_CheatsForeground1_1;
  public UISprite m_CheatsForeground1_2;
  public UISprite m_CheatsForeground1_3;
  public UISprite m_CheatsForeground1_4;
  public UISprite m_CheatsForeground1_5;
  public UISprite m_CheatsForeground1_6;
  public UISprite m_CheatsForeground1_7;
  public UISprite m_CheatsForeground1_8;
  public UISprite m_CheatsForeground1_9;
  public UISprite m_CheatsForeground1_10;

  /// <summary>
  /// Second skill tree, with the same shape as the first: eighteen icon sprites and ten foreground
  /// sprites.
  /// </summary>
  public GameObject m_UI_Cheats2;
  public GameObject m_GameObject_Cheats2Icon;
  public UISprite m_GameObject_Icon2Pos1;
  public UISprite m_GameObject_Icon2Pos2;
  public UISprite m_GameObject_Icon2Pos3;
  public UISprite m_GameObject_Icon2Pos4;
  public UISprite m_GameObject_Icon2Pos5;
  public UISprite m_GameObject_Icon2Pos6;
  public UISprite m_GameObject_Icon2Pos7;
  public UISprite m_GameObject_Icon2Pos8;
  public UISprite m_GameObject_Icon2Pos9;
  public UISprite m_GameObject_Icon2Pos10;
  public UISprite m_GameObject_Icon2Pos11;
  public UISprite m_GameObject_Icon2Pos12;
  public UISprite m_GameObject_Icon2Pos13;
  public UISprite m_GameObject_Icon2Pos14;
  public UISprite m_GameObject_Icon2Pos15;
  public UISprite m_GameObject_Icon2Pos16;
  public UISprite m_GameObject_Icon2Pos17;
  public UISprite m_GameObject_Icon2Pos18;
  public GameObject m_GameObject_CheatsProgressBar2;
  public UISprite m_CheatsForeground2_1;
  public UISprite m_CheatsForeground2_2;
  public UISprite m_CheatsForeground2_3;
  public UISprite m_CheatsForeground2_4;
  public UISprite m_CheatsForeground2_5;
  public UISprite m_CheatsForeground2_6;
  public UISprite m_CheatsForeground2_7;
  public UISprite m_CheatsForeground2_8;
  public UISprite m_CheatsForeground2_9;
  public UISprite m_CheatsForeground2_10;

  /// <summary>
  /// Third skill tree. It has eighteen icon sprites, but its progress bar holds eight foreground
  /// sprites where the other two trees hold ten.
  /// </summary>
  public GameObject m_UI_Cheats3;
  public GameObject m_GameObject_Cheats3Icon;
  public UISprite m_GameObject_Icon3Pos1;
  public UISprite m_GameObject_Icon3Pos2;
  public UISprite m_GameObject_Icon3Pos3;
  public UISprite m_GameObject_Icon3Pos4;
  public UISprite m_GameObject_Icon3Pos5;
  public UISprite m_GameObject_Icon3Pos6;
  public UISprite m_GameObject_Icon3Pos7;
  public UISprite m_GameObject_Icon3Pos8;
  public UISprite m_GameObject_Icon3Pos9;
  public UISprite m_GameObject_Icon3Pos10;
  public UISprite m_GameObject_Icon3Pos11;
  public UISprite m_GameObject_Icon3Pos12;
  public UISprite m_GameObject_Icon3Pos13;
  public UISprite m_GameObject_Icon3Pos14;
  public UISprite m_GameObject_Icon3Pos15;
  public UISprite m_GameObject_Icon3Pos16;
  public UISprite m_GameObject_Icon3Pos17;
  public UISprite m_GameObject_Icon3Pos18;
  public GameObject m_GameObject_CheatsProgressBar3;
  public UISprite m_CheatsForeground3_1;
  public UISprite m_CheatsForeground3_2;
  public UISprite m_CheatsForeground3_3;
  public UISprite m_CheatsForeground3_4;
  public UISprite m_CheatsForeground3_5;
  public UISprite m_CheatsForeground3_6;
  public UISprite m_CheatsForeground3_7;
  public UISprite m_CheatsForeground3_8;


  //右侧技能图标相关
  public GameObject m_UI_CheatsSkillIcon;
  public UISprite m_Background_case;
  public UILabel m_Label_textlv;
  public GameObject m_GameObject_POS;
  public UISprite m_Sprite_up;
  public UISprite m_Sprite_CheatsIcon;//图标
  /// <summary>
  /// Spelled Effext in both the field and the node path. The lookup needs the node named exactly
  /// so.
  /// </summary>
  public UISprite m_Sprite_LvDownEffext;
  public UISprite m_Sprite_SkillResetIcon;
  public UISprite m_Sprite_BeforeIcon;
  public UISprite m_Sprite_CheatsIconFram;//框
  //隐藏的图标相关（描述Oder1-快捷开启关闭tips）
  public UILabel m_Label_OderDes;
  public UILabel m_Label_OderDesBefore;
  /// <summary>
  /// Fills the fields in declaration order, one FindChild call per field, each starting at this
  /// object's transform. A path that does not resolve makes FindChild return null, and the
  /// following .gameObject or GetComponent call on that null throws. That stops the method, so
  /// every field after it keeps its old value. Calling InitView again looks everything up anew and
  /// overwrites the fields.
  /// </summary>
  public override void InitView()
  {
    // If there is no game object, there is no transform to search. The method returns before any
    // lookup, so every field keeps whatever value it held before the call.
    if (this.gameObject == null)
    {
      return;
    }

    // The root lookup. If m_UI_CheatsPos is missing, the .gameObject access throws here, and none
    // of the fields below are assigned.
    m_UI_CheatsPos = this.gameObject.transform.FindChild("m_UI_CheatsPos").gameObject;

    //顶部标题
    m_TopTitle = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_TopTitle").gameObject;
    // GetComponent on a found node returns null, with no exception, when the component is absent.
    // A wrong component type therefore shows up later as a null field, not here.
    m_Label_CheatsTitle = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_TopTitle/m_Label_CheatsTitle").GetComponent<UILabel>();
    // The path goes through the title label, because the help button is that label's child.
    m_Button_CheatsHelp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_TopTitle/m_Label_CheatsTitle/m_Button_CheatsHelp").gameObject;
    // The close-effect node and its sprite are found first. The three fields after them are
    // children of m_Sprite_OderClose.
    m_OderCloseEffect = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_OderCloseEffect").gameObject;
    m_Sprite_OderClose = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_OderCloseEffect/m_Sprite_OderClose").gameObject;
    m_Sprite_OderCloseTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_OderCloseEffect/m_Sprite_OderClose/m_Sprite_OderCloseTips").GetComponent<UISprite>();
    m_Label_OderCloseTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_OderCloseEffect/m_Sprite_OderClose/m_Label_OderCloseTips").GetComponent<UILabel>();
    m_Sprite_OderCloseArrow = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_OderCloseEffect/m_Sprite_OderClose/m_Sprite_OderCloseArrow").GetComponent<UISprite>();
    //底部标题
    m_Anchor_Bottom = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom").gameObject;
    m_GameObject_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase").gameObject;
    m_Button_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase/m_Button_AddBase").gameObject;
    // Six segments resolved from the root: m_UI_CheatsPos, m_Anchor_Bottom, m_GameObject_AddBase,
    // m_Button_AddBase, Background_AddBase, m_Sprite_AddBase. A missing or renamed segment at any
    // step makes the call throw.
    m_Sprite_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase/m_Button_AddBase/Background_AddBase/m_Sprite_AddBase").GetComponent<UISprite>();
    m_Label_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase/m_Button_AddBase/Background_AddBase/m_Label_AddBase").GetComponent<UILabel>();
    m_Sprite_RedPoint = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase/m_Button_AddBase/Background_AddBase/m_Sprite_RedPoint").GetComponent<UISprite>();
    // Fetches a UILabel from the effect position node, which is a direct child of the button
    // rather than of Background_AddBase.
    m_AddBaseEffectPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase/m_Button_AddBase/m_AddBaseEffectPos").GetComponent<UILabel>();
    m_Sprite_BottomGround = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_GameObject_AddBase/m_Sprite_BottomGround").GetComponent<UISprite>();
    // The following four lookups are direct children of m_Anchor_Bottom. Two keep components and
    // two keep GameObjects.
    m_Label_Cheatsnum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_Label_Cheatsnum").GetComponent<UILabel>();
    m_Sprite_ItemIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_Sprite_ItemIcon").gameObject;
    m_Label_Liftnum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_Label_Liftnum").GetComponent<UILabel>();
    m_Sprite_LiftHeroIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_Sprite_LiftHeroIcon").gameObject;
    // Last bottom-anchor lookup, a plain GameObject.
    m_FirstPress = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Bottom/m_FirstPress").gameObject;
    //左侧英雄属性相关
    m_Anchor_Left = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left").gameObject;
    m_GameObject_CheatsHeroDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes").gameObject;
    m_GameObject_CheatsHeroInfo = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_GameObject_CheatsHeroInfo").gameObject;
    m_Label_CHAbilityNum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_GameObject_CheatsHeroInfo/m_Label_CHAbilityNum").GetComponent<UILabel>();
    m_Label_CHlevelNum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_GameObject_CheatsHeroInfo/m_Label_CHlevelNum").GetComponent<UILabel>();
    m_Label_CHlv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_GameObject_CheatsHeroInfo/m_Label_CHlv").GetComponent<UILabel>();
    m_Label_CHName = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_GameObject_CheatsHeroInfo/m_Label_CHName").GetComponent<UILabel>();
    m_CHeroIconPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_GameObject_CheatsHeroInfo/m_CHeroIconPos").gameObject;
    // The hero button container is a child of m_GameObject_CheatsHeroDes, not of
    // m_GameObject_CheatsHeroInfo.
    m_CheatsSelHeroButtonPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_CheatsSelHeroButtonPos").gameObject;
    m_Button_CheatsLeftHero = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_CheatsSelHeroButtonPos/m_Button_CheatsLeftHero").gameObject;
    m_Button_CheatsRightHero = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_CheatsSelHeroButtonPos/m_Button_CheatsRightHero").gameObject;
    m_Anchor_AllProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_Anchor_AllProp").gameObject;
    m_GameObject_LScrollPanel = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_Anchor_AllProp/m_GameObject_LScrollPanel").gameObject;
    m_GameObject_LScrollBar = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_Anchor_AllProp/m_GameObject_LScrollPanel/m_GameObject_LScrollBar").gameObject;
    // Seven segments deep: AllProp, LScrollPanel and LScrollBar lie between the hero description
    // node and this label.
    m_Label_CheatsAllProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_CheatsHeroDes/m_Anchor_AllProp/m_GameObject_LScrollPanel/m_GameObject_LScrollBar/m_Label_CheatsAllProp").GetComponent<UILabel>();
    // The skill-return subtree begins here. Its nodes are siblings of m_GameObject_CheatsHeroDes
    // under the left anchor.
    m_GameObject_SkillReturn = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn").gameObject;
    m_Label_ChooseBefore = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_Label_ChooseBefore").GetComponent<UILabel>();
    m_Label_ChooseAfter = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_Label_ChooseAfter").GetComponent<UILabel>();
    m_GameObject_ReturnStuffTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips").gameObject;
    m_Label_ReturnStuffTipsTitle = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_Label_ReturnStuffTipsTitle").GetComponent<UILabel>();
    // Fetched as UILabel from a direct child of the tips node.
    m_CloseReturnStuff = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_CloseReturnStuff").GetComponent<UILabel>();
    m_GameObject_ReturnStuff = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff").gameObject;
    // The return-stuff position node is one level inside m_GameObject_ReturnStuff. The label,
    // reset item node and icon below are its children.
    m_GameObject_ReturnStuffPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_GameObject_ReturnStuffPos").gameObject;
    m_Label_ReturnStuff = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_GameObject_ReturnStuffPos/m_Label_ReturnStuff").GetComponent<UILabel>();
    m_GameObject_ResetItemPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_GameObject_ReturnStuffPos/m_GameObject_ResetItemPos").gameObject;
    m_Sprite_ReturnStuffIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_GameObject_ReturnStuffPos/m_Sprite_ReturnStuffIcon").GetComponent<UISprite>();
    // The tips button sits beside m_GameObject_ReturnStuffPos. Its three children are looked up
    // next.
    m_Button_SkillReturnTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_Button_SkillReturnTips").gameObject;
    m_Sprite_SRCostZTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_Button_SkillReturnTips/m_Sprite_SRCostZTips").GetComponent<UISprite>();
    m_Label_SRCostZNumTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_Button_SkillReturnTips/m_Label_SRCostZNumTips").GetComponent<UILabel>();
    m_Label_SkillResetTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_GameObject_SkillReturn/m_GameObject_ReturnStuffTips/m_GameObject_ReturnStuff/m_Button_SkillReturnTips/m_Label_SkillResetTips").GetComponent<UILabel>();
    // Found directly under the left anchor, so it is reached without passing through
    // m_GameObject_SkillReturn.
    m_Button_SkillReturnBottom = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_Button_SkillReturnBottom").gameObject;
    m_Label_SkillResetBottom = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_Button_SkillReturnBottom/m_Label_SkillResetBottom").GetComponent<UILabel>();
    m_Label_ReturnCheatsBottom = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Left/m_Button_SkillReturnBottom/m_Label_ReturnCheatsBottom").GetComponent<UILabel>();

    //中间详细信息相关
    m_Anchor_Center = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center").gameObject;
    m_AddBase_LockEffect = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_AddBase_LockEffect").gameObject;
    m_Sprite_AddBase_Lock = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_AddBase_LockEffect/m_Sprite_AddBase_Lock").GetComponent<UISprite>();
    m_Object_Tips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips").gameObject;
    // A UILabel fetched from a direct child of m_Object_Tips.
    m_OderLvUpEffectPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_OderLvUpEffectPos").GetComponent<UILabel>();
    //技能栏
    m_GameObject_SKillPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos").gameObject;
    m_GameObject_NowAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NowAddProp").gameObject;
    m_Lable_NowTipsLv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NowAddProp/m_Lable_NowTipsLv").GetComponent<UILabel>();
    m_Lable_NowTipsLvNum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NowAddProp/m_Lable_NowTipsLvNum").GetComponent<UILabel>();
    m_Lable_NowTipsLvDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NowAddProp/m_Lable_NowTipsLvDes").GetComponent<UILabel>();
    m_Label_NowAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NowAddProp/m_Label_NowAddProp").GetComponent<UILabel>();
    m_GameObject_NextAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NextAddProp").gameObject;
    m_Lable_NextTipsDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NextAddProp/m_Lable_NextTipsDes").GetComponent<UILabel>();
    m_Lable_NextTipsLv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NextAddProp/m_Lable_NextTipsLv").GetComponent<UILabel>();
    // The path ends in m_Lable_NextTipsLvNum1, matching the field name with its trailing 1.
    m_Lable_NextTipsLvNum1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NextAddProp/m_Lable_NextTipsLvNum1").GetComponent<UILabel>();
    m_Label_NextAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_NextAddProp/m_Label_NextAddProp").GetComponent<UILabel>();
    m_GameObject_TipsLvUp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp").gameObject;
    m_Button_TipsLvUp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Button_TipsLvUp").gameObject;
    // Both labels are children of the level-up button node, so their paths include
    // m_Button_TipsLvUp.
    m_Label_TipsLvUp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Button_TipsLvUp/m_Label_TipsLvUp").GetComponent<UILabel>();
    m_Label_TipsLvMax = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Button_TipsLvUp/m_Label_TipsLvMax").GetComponent<UILabel>();
    m_Label_TCost1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Label_TCost1").GetComponent<UILabel>();
    m_Sprite_TItemIcon1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Sprite_TItemIcon1").gameObject;
    m_Label_TCost2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Label_TCost2").GetComponent<UILabel>();
    m_Sprite_TItemIcon2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Sprite_TItemIcon2").gameObject;
    m_Sprite_TMoneyIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Sprite_TMoneyIcon").GetComponent<UISprite>();
    // The cost label's path goes through the money icon node, its parent.
    m_Label_TCostM = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Sprite_TMoneyIcon/m_Label_TCostM").GetComponent<UILabel>();
    m_Label_CostDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_GameObject_TipsLvUp/m_Label_CostDes").GetComponent<UILabel>();

    // These two labels are looked up directly under m_GameObject_SKillPos.
    m_Label_LockedReSkill = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_Label_LockedReSkill").GetComponent<UILabel>();
    m_Label_LockedOder = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_Label_LockedOder").GetComponent<UILabel>();

    // Found directly under m_GameObject_SKillPos, outside the next-level group.
    m_Lable_NextTipsLvMax = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_Lable_NextTipsLvMax").GetComponent<UILabel>();
    // Fetched as UILabel from a direct child of the skill panel.
    m_SkillLvUpEffectPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SkillLvUpEffectPos").GetComponent<UILabel>();

    //技能特效
    m_SelectSkillIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SelectSkillIcon").gameObject;
    m_Label_SelectSkillIcontextlv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SelectSkillIcon/m_Label_SelectSkillIcontextlv").GetComponent<UILabel>();
    m_SelectSkillIconEffPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SelectSkillIcon/m_SelectSkillIconEffPos").gameObject;
    m_Sprite_SelectSkillIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SelectSkillIcon/m_Sprite_SelectSkillIcon").GetComponent<UISprite>();
    m_Sprite_SelectSkillBeforeIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SelectSkillIcon/m_Sprite_SelectSkillBeforeIcon").GetComponent<UISprite>();
    m_Sprite_SelectSkillIconFram = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_SKillPos/m_SelectSkillIcon/m_Sprite_SelectSkillIconFram").GetComponent<UISprite>();

    //Oderkou
    m_GameObject_OderPos = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos").gameObject;

    // The path passes through Sprite_OderTipsTitle, a node this class keeps no field for.
    m_Label_OderTipsTitle = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/Sprite_OderTipsTitle/m_Label_OderTipsTitle").GetComponent<UILabel>();
    m_GameObject_OderNowAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNowAddProp").gameObject;
    m_Lable_OderNowTipsLv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNowAddProp/m_Lable_OderNowTipsLv").GetComponent<UILabel>();
    m_Lable_OderNowTipsLvNum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNowAddProp/m_Lable_OderNowTipsLvNum").GetComponent<UILabel>();
    m_Lable_OderNowTipsLvDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNowAddProp/m_Lable_OderNowTipsLvDes").GetComponent<UILabel>();
    m_Label_OderNowAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNowAddProp/m_Label_OderNowAddProp").GetComponent<UILabel>();
    m_GameObject_OderNextAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNextAddProp").gameObject;
    m_Lable_OderNextTipsDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNextAddProp/m_Lable_OderNextTipsDes").GetComponent<UILabel>();
    m_Lable_OderNextTipsLv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNextAddProp/m_Lable_OderNextTipsLv").GetComponent<UILabel>();
    m_Lable_OderNextTipsLvNum = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNextAddProp/m_Lable_OderNextTipsLvNum").GetComponent<UILabel>();
    m_Label_OderNextAddProp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderNextAddProp/m_Label_OderNextAddProp").GetComponent<UILabel>();
    m_GameObject_OderTipsLvUp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp").gameObject;
    m_Button_OderTipsLvUp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Button_OderTipsLvUp").gameObject;
    m_Label_OderTipsLvUp = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Button_OderTipsLvUp/m_Label_OderTipsLvUp").GetComponent<UILabel>();
    m_Label_OderTipsLvMax = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Button_OderTipsLvUp/m_Label_OderTipsLvMax").GetComponent<UILabel>();
    // A third label under the order level-up button, looked up like the two before it.
    m_Label_OderTipsLvUpLimit = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Button_OderTipsLvUp/m_Label_OderTipsLvUpLimit").GetComponent<UILabel>();
    m_Sprite_OderTItemIcon1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Sprite_OderTItemIcon1").gameObject;
    m_Label_OderTCost1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Label_OderTCost1").GetComponent<UILabel>();
    m_Sprite_OderTItemIcon2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Sprite_OderTItemIcon2").gameObject;
    m_Label_OderTCost2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Label_OderTCost2").GetComponent<UILabel>();
    m_Sprite_OderTMoneyIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Sprite_OderTMoneyIcon").GetComponent<UISprite>();
    // Found under the money icon node, as in the skill panel.
    m_Label_OderTCostM = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Sprite_OderTMoneyIcon/m_Label_OderTCostM").GetComponent<UILabel>();
    m_Label_OderCostDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_GameObject_OderTipsLvUp/m_Label_OderCostDes").GetComponent<UILabel>();

    // Found directly under m_GameObject_OderPos.
    m_Lable_OderNextTipsLvMax = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_GameObject_OderPos/m_Lable_OderNextTipsLvMax").GetComponent<UILabel>();



    // Fetched as UILabel from a direct child of m_Object_Tips.
    m_CloseCheatsTips = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Object_Tips/m_CloseCheatsTips").GetComponent<UILabel>();

    // The scroll area. Its subtree holds most of the remaining lookups.
    m_GameObject_CheatsScroll = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll").gameObject;

    //解锁Oder
    m_GameObject_UnLockedEffect = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect").gameObject;
    m_Sprite_OderLv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv1").GetComponent<UISprite>();
    m_Sprite_OderLv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv2").GetComponent<UISprite>();
    // Goes through m_Sprite_OderLv2 to reach the level 1 background.
    m_BackGround_OderLv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv2/m_BackGround_OderLv1").GetComponent<UISprite>();
    m_Sprite_OderLv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv3").GetComponent<UISprite>();
    m_BackGround_OderLv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv3/m_BackGround_OderLv2").GetComponent<UISprite>();
    m_Sprite_OderLv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv4").GetComponent<UISprite>();
    m_BackGround_OderLv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv4/m_BackGround_OderLv3").GetComponent<UISprite>();
    m_Sprite_OderLv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv5").GetComponent<UISprite>();
    m_BackGround_OderLv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv5/m_BackGround_OderLv4").GetComponent<UISprite>();
    m_Sprite_OderLv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv6").GetComponent<UISprite>();
    // Goes through m_Sprite_OderLv6 to reach a node named m_BackGround_Oder3Lv5.
    m_BackGround_Oder3Lv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv6/m_BackGround_Oder3Lv5").GetComponent<UISprite>();
    m_Sprite_OderLv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv7").GetComponent<UISprite>();
    // This lookup and the next both go through m_Sprite_OderLv7, which parents two bound
    // backgrounds.
    m_BackGround_OderLv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv7/m_BackGround_OderLv6").GetComponent<UISprite>();
    m_BackGround_OderLv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_GameObject_UnLockedEffect/m_Sprite_OderLv7/m_BackGround_OderLv7").GetComponent<UISprite>();
    //进度条
    m_ProgressBar_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase").GetComponent<UISlider>();
    m_Foreground_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Foreground_AddBase").GetComponent<UISprite>();
    // This Background_AddBase node is the slider's child. It is unrelated to the
    // Background_AddBase segment used in the add-base button paths.
    m_Background_AddBase = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Background_AddBase").GetComponent<UISprite>();

    //底部解锁Oder1
    m_Sprite_BaseLv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv1").GetComponent<UISprite>();
    m_Label_BaseLv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv1/m_Label_BaseLv1").GetComponent<UILabel>();
    m_Sprite_BaseLv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv2").GetComponent<UISprite>();
    m_Label_BaseLv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv2/m_Label_BaseLv2").GetComponent<UILabel>();
    m_Sprite_BaseLv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv3").GetComponent<UISprite>();
    m_Label_BaseLv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv3/m_Label_BaseLv3").GetComponent<UILabel>();
    m_Sprite_BaseLv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv4").GetComponent<UISprite>();
    m_Label_BaseLv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv4/m_Label_BaseLv4").GetComponent<UILabel>();
    m_Sprite_BaseLv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv5").GetComponent<UISprite>();
    m_Label_BaseLv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv5/m_Label_BaseLv5").GetComponent<UILabel>();
    m_Sprite_BaseLv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv6").GetComponent<UISprite>();
    m_Label_BaseLv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv6/m_Label_BaseLv6").GetComponent<UILabel>();
    m_Sprite_BaseLv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv7").GetComponent<UISprite>();
    m_Label_BaseLv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_Sprite_BaseLv7/m_Label_BaseLv7").GetComponent<UILabel>();

    // First lower unlock group. Each background path goes through the sprite with the same level
    // number.
    m_GameObject_UnLockedEffect1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1").gameObject;
    m_Sprite_Oder1Lv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv1").GetComponent<UISprite>();
    // Goes through m_Sprite_Oder1Lv1 to reach the level 1 background, unlike the top group, where
    // level 1's background is under level 2.
    m_BackGround_Oder1Lv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv1/m_BackGround_Oder1Lv1").GetComponent<UISprite>();
    m_Sprite_Oder1Lv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv2").GetComponent<UISprite>();
    m_BackGround_Oder1Lv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv2/m_BackGround_Oder1Lv2").GetComponent<UISprite>();
    m_Sprite_Oder1Lv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv3").GetComponent<UISprite>();
    m_BackGround_Oder1Lv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv3/m_BackGround_Oder1Lv3").GetComponent<UISprite>();
    m_Sprite_Oder1Lv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv4").GetComponent<UISprite>();
    m_BackGround_Oder1Lv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv4/m_BackGround_Oder1Lv4").GetComponent<UISprite>();
    m_Sprite_Oder1Lv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv5").GetComponent<UISprite>();
    m_BackGround_Oder1Lv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv5/m_BackGround_Oder1Lv5").GetComponent<UISprite>();
    m_Sprite_Oder1Lv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv6").GetComponent<UISprite>();
    m_BackGround_Oder1Lv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv6/m_BackGround_Oder1Lv6").GetComponent<UISprite>();
    m_Sprite_Oder1Lv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv7").GetComponent<UISprite>();
    m_BackGround_Oder1Lv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect1/m_Sprite_Oder1Lv7/m_BackGround_Oder1Lv7").GetComponent<UISprite>();

    //底部解锁Oder2
    m_GameObject_UnLockedEffect2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2").gameObject;
    m_Sprite_Oder2Lv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv1").GetComponent<UISprite>();
    m_BackGround_Oder2Lv1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv1/m_BackGround_Oder2Lv1").GetComponent<UISprite>();
    m_Sprite_Oder2Lv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv2").GetComponent<UISprite>();
    m_BackGround_Oder2Lv2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv2/m_BackGround_Oder2Lv2").GetComponent<UISprite>();
    m_Sprite_Oder2Lv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv3").GetComponent<UISprite>();
    m_BackGround_Oder2Lv3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv3/m_BackGround_Oder2Lv3").GetComponent<UISprite>();
    m_Sprite_Oder2Lv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv4").GetComponent<UISprite>();
    m_BackGround_Oder2Lv4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv4/m_BackGround_Oder2Lv4").GetComponent<UISprite>();
    m_Sprite_Oder2Lv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv5").GetComponent<UISprite>();
    m_BackGround_Oder2Lv5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv5/m_BackGround_Oder2Lv5").GetComponent<UISprite>();
    m_Sprite_Oder2Lv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv6").GetComponent<UISprite>();
    m_BackGround_Oder2Lv6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv6/m_BackGround_Oder2Lv6").GetComponent<UISprite>();
    m_Sprite_Oder2Lv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv7").GetComponent<UISprite>();
    m_BackGround_Oder2Lv7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_ProgressBar_AddBase/m_GameObject_UnLockedEffect2/m_Sprite_Oder2Lv7/m_BackGround_Oder2Lv7").GetComponent<UISprite>();


    //技能树
    m_UI_Cheats1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1").gameObject;
    m_GameObject_Cheats1Icon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon").gameObject;
    // Fetches UISprite, so the icon position nodes must carry a UISprite component, whatever their
    // field names suggest.
    m_GameObject_Icon1Pos1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos1").GetComponent<UISprite>();
    m_GameObject_Icon1Pos2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos2").GetComponent<UISprite>();
    m_GameObject_Icon1Pos3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos3").GetComponent<UISprite>();
    m_GameObject_Icon1Pos4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos4").GetComponent<UISprite>();
    m_GameObject_Icon1Pos5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos5").GetComponent<UISprite>();
    m_GameObject_Icon1Pos6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos6").GetComponent<UISprite>();
    m_GameObject_Icon1Pos7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos7").GetComponent<UISprite>();
    m_GameObject_Icon1Pos8 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos8").GetComponent<UISprite>();
    m_GameObject_Icon1Pos9 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos9").GetComponent<UISprite>();
    m_GameObject_Icon1Pos10 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos10").GetComponent<UISprite>();
    m_GameObject_Icon1Pos11 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos11").GetComponent<UISprite>();
    m_GameObject_Icon1Pos12 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos12").GetComponent<UISprite>();
    m_GameObject_Icon1Pos13 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos13").GetComponent<UISprite>();
    m_GameObject_Icon1Pos14 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos14").GetComponent<UISprite>();
    m_GameObject_Icon1Pos15 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos15").GetComponent<UISprite>();
    m_GameObject_Icon1Pos16 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos16").GetComponent<UISprite>();
    m_GameObject_Icon1Pos17 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos17").GetComponent<UISprite>();
    m_GameObject_Icon1Pos18 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_Cheats1Icon/m_GameObject_Icon1Pos18").GetComponent<UISprite>();
    // The progress bar node of the first tree. Ten foreground lookups follow it.
    m_GameObject_CheatsProgressBar1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1").gameObject;
    m_CheatsForeground1_1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_1").GetComponent<UISprite>();
    m_CheatsForeground1_2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_2").GetComponent<UISprite>();
    m_CheatsForeground1_3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_3").GetComponent<UISprite>();
    m_CheatsForeground1_4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_4").GetComponent<UISprite>();
    m_CheatsForeground1_5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_5").GetComponent<UISprite>();
    m_CheatsForeground1_6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_6").GetComponent<UISprite>();
    m_CheatsForeground1_7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_7").GetComponent<UISprite>();
    m_CheatsForeground1_8 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_8").GetComponent<UISprite>();
    m_CheatsForeground1_9 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_9").GetComponent<UISprite>();
    m_CheatsForeground1_10 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats1/m_GameObject_CheatsProgressBar1/m_CheatsForeground1_10").GetComponent<UISprite>();

    // Second tree: eighteen icon lookups, then ten foreground lookups.
    m_UI_Cheats2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2").gameObject;
    m_GameObject_Cheats2Icon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon").gameObject;
    m_GameObject_Icon2Pos1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos1").GetComponent<UISprite>();
    m_GameObject_Icon2Pos2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos2").GetComponent<UISprite>();
    m_GameObject_Icon2Pos3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos3").GetComponent<UISprite>();
    m_GameObject_Icon2Pos4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos4").GetComponent<UISprite>();
    m_GameObject_Icon2Pos5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos5").GetComponent<UISprite>();
    m_GameObject_Icon2Pos6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos6").GetComponent<UISprite>();
    m_GameObject_Icon2Pos7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos7").GetComponent<UISprite>();
    m_GameObject_Icon2Pos8 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos8").GetComponent<UISprite>();
    m_GameObject_Icon2Pos9 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos9").GetComponent<UISprite>();
    m_GameObject_Icon2Pos10 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos10").GetComponent<UISprite>();
    m_GameObject_Icon2Pos11 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos11").GetComponent<UISprite>();
    m_GameObject_Icon2Pos12 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos12").GetComponent<UISprite>();
    m_GameObject_Icon2Pos13 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos13").GetComponent<UISprite>();
    m_GameObject_Icon2Pos14 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos14").GetComponent<UISprite>();
    m_GameObject_Icon2Pos15 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos15").GetComponent<UISprite>();
    m_GameObject_Icon2Pos16 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos16").GetComponent<UISprite>();
    m_GameObject_Icon2Pos17 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos17").GetComponent<UISprite>();
    m_GameObject_Icon2Pos18 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_Cheats2Icon/m_GameObject_Icon2Pos18").GetComponent<UISprite>();
    m_GameObject_CheatsProgressBar2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2").gameObject;
    m_CheatsForeground2_1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_1").GetComponent<UISprite>();
    m_CheatsForeground2_2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_2").GetComponent<UISprite>();
    m_CheatsForeground2_3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_3").GetComponent<UISprite>();
    m_CheatsForeground2_4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_4").GetComponent<UISprite>();
    m_CheatsForeground2_5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_5").GetComponent<UISprite>();
    m_CheatsForeground2_6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_6").GetComponent<UISprite>();
    m_CheatsForeground2_7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_7").GetComponent<UISprite>();
    m_CheatsForeground2_8 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_8").GetComponent<UISprite>();
    m_CheatsForeground2_9 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_9").GetComponent<UISprite>();
    m_CheatsForeground2_10 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats2/m_GameObject_CheatsProgressBar2/m_CheatsForeground2_10").GetComponent<UISprite>();

    // Third tree: eighteen icon lookups, then eight foreground lookups.
    m_UI_Cheats3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3").gameObject;
    m_GameObject_Cheats3Icon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon").gameObject;
    m_GameObject_Icon3Pos1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos1").GetComponent<UISprite>();
    m_GameObject_Icon3Pos2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos2").GetComponent<UISprite>();
    m_GameObject_Icon3Pos3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos3").GetComponent<UISprite>();
    m_GameObject_Icon3Pos4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos4").GetComponent<UISprite>();
    m_GameObject_Icon3Pos5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos5").GetComponent<UISprite>();
    m_GameObject_Icon3Pos6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos6").GetComponent<UISprite>();
    m_GameObject_Icon3Pos7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos7").GetComponent<UISprite>();
    m_GameObject_Icon3Pos8 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos8").GetComponent<UISprite>();
    m_GameObject_Icon3Pos9 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos9").GetComponent<UISprite>();
    m_GameObject_Icon3Pos10 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos10").GetComponent<UISprite>();
    m_GameObject_Icon3Pos11 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos11").GetComponent<UISprite>();
    m_GameObject_Icon3Pos12 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos12").GetComponent<UISprite>();
    m_GameObject_Icon3Pos13 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos13").GetComponent<UISprite>();
    m_GameObject_Icon3Pos14 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos14").GetComponent<UISprite>();
    m_GameObject_Icon3Pos15 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos15").GetComponent<UISprite>();
    m_GameObject_Icon3Pos16 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos16").GetComponent<UISprite>();
    m_GameObject_Icon3Pos17 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos17").GetComponent<UISprite>();
    m_GameObject_Icon3Pos18 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_Cheats3Icon/m_GameObject_Icon3Pos18").GetComponent<UISprite>();
    // The third tree's progress bar. Only m_CheatsForeground3_1 to m_CheatsForeground3_8 are
    // looked up under it.
    m_GameObject_CheatsProgressBar3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3").gameObject;
    m_CheatsForeground3_1 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_1").GetComponent<UISprite>();
    m_CheatsForeground3_2 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_2").GetComponent<UISprite>();
    m_CheatsForeground3_3 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_3").GetComponent<UISprite>();
    m_CheatsForeground3_4 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_4").GetComponent<UISprite>();
    m_CheatsForeground3_5 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_5").GetComponent<UISprite>();
    m_CheatsForeground3_6 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_6").GetComponent<UISprite>();
    m_CheatsForeground3_7 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_7").GetComponent<UISprite>();
    m_CheatsForeground3_8 = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_GameObject_CheatsScroll/m_UI_Cheats3/m_GameObject_CheatsProgressBar3/m_CheatsForeground3_8").GetComponent<UISprite>();

    //右侧技能图标相关
    m_UI_CheatsSkillIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon").gameObject;
    m_Background_case = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Background_case").GetComponent<UISprite>();
    m_Label_textlv = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Label_textlv").GetComponent<UILabel>();
    m_GameObject_POS = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_GameObject_POS").gameObject;
    m_Sprite_up = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Sprite_up").GetComponent<UISprite>();
    m_Sprite_CheatsIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Sprite_CheatsIcon").GetComponent<UISprite>();
    // The path uses the same spelling, m_Sprite_LvDownEffext, as the field.
    m_Sprite_LvDownEffext = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Sprite_LvDownEffext").GetComponent<UISprite>();
    m_Sprite_SkillResetIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Sprite_SkillResetIcon").GetComponent<UISprite>();
    m_Sprite_BeforeIcon = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Sprite_BeforeIcon").GetComponent<UISprite>();
    m_Sprite_CheatsIconFram = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_UI_CheatsSkillIcon/m_Sprite_CheatsIconFram").GetComponent<UISprite>();
    //隐藏的图标相关（描述Oder1-快捷开启关闭tips）
    m_Label_OderDes = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Label_OderDes").GetComponent<UILabel>();
    // The final lookup. If it completes without throwing, every field declared above has been
    // reassigned in this call.
    m_Label_OderDesBefore = this.gameObject.transform.FindChild("m_UI_CheatsPos/m_Anchor_Center/m_Label_OderDesBefore").GetComponent<UILabel>();




  }
}
