/// <summary>
/// Binds one screen's widgets to fields by looking up fixed child paths beneath the script's own
/// GameObject. The hierarchy has two top-level sections, m_GameObject_Suit and
/// m_GameObject_CharmUp, plus m_Anchor_Left, and the charm section repeats one block layout four
/// times, numbered 1 to 4. InitView is the only method: it fills every field with either a
/// GameObject or a UISprite/UILabel component found at a hard-coded path. Any other code that reads
/// these fields therefore depends on InitView having run first, and the scene or prefab must keep
/// every path exactly as written.
/// </summary>
public class UI_SuitUI : UIScriptInfo
{
    //# 此类由程序辅助生成 start inspector
    public UnityEngine.GameObject m_Anchor_Left;
    /// <summary>
    /// m_heropos and the two sprites below are resolved under m_Anchor_Left, so moving them out of
    /// that anchor changes the paths InitView must use for them.
    /// </summary>
    public UnityEngine.GameObject m_heropos;
    public UISprite m_SlideArea;
    public UISprite m_Sprite_Light;
    /// <summary>
    /// Root of the suit section; every field from here down to m_Panel resolves beneath it, so
    /// toggling this object's active state shows or hides that whole group at once.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_Suit;
    public UILabel m_Label_SuitTitle;
    public UnityEngine.GameObject m_Anchor_Suit_Left;
    /// <summary>
    /// These labels, the line sprite and m_Button_SuitUp sit under an intermediate node,
    /// GameObject_CurSuitDetail, that has no field of its own; code that needs that container must
    /// look it up itself.
    /// </summary>
    public UILabel m_Label_CurSuitDetailPro;
    public UILabel m_Label_CurSuitDetailText;
    public UILabel m_Label_CurSuitDetailName;
    public UISprite m_Sprite_SuitLine2;
    public UnityEngine.GameObject m_Button_SuitUp;
    /// <summary>
    /// m_Sprite_CurSuitDetailUpItemIcon is a child of this label's object, so deactivating the
    /// label's GameObject also hides the icon.
    /// </summary>
    public UILabel m_Label_CurSuitDetailUpItemNum;
    public UISprite m_Sprite_CurSuitDetailUpItemIcon;
    /// <summary>
    /// Unlike the detail widgets above, these two sit directly under m_Anchor_Suit_Left rather than
    /// under GameObject_CurSuitDetail.
    /// </summary>
    public UISprite m_Sprite_SuitHadGetOn;
    public UnityEngine.GameObject m_Button_SuitGetOn;
    public UnityEngine.GameObject m_Button_ProShow;
    /// <summary>
    /// The board's background, value label, close sprite and both line sprites are its children, so
    /// setting this object inactive hides all five together.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_ProBoard;
    public UISprite m_Sprite_ProBoardBG;
    /// <summary>
    /// Found inside m_GameObject_ProBoard, so it only shows while that board object and its
    /// ancestors are active.
    /// </summary>
    public UILabel m_Label_ProSuitValue;
    public UISprite m_Sprite_ProClose;
    public UISprite m_Sprite_Line1;
    public UISprite m_Sprite_Line0;
    public UnityEngine.GameObject m_Anchor_Suit_Right;
    /// <summary>
    /// Held as a GameObject rather than a UISprite even though m_Sprite_Up, m_Sprite_Down and
    /// m_Panel are looked up beneath it; any sprite component on it must be fetched by the caller.
    /// </summary>
    public UnityEngine.GameObject m_Sprite_SuitBG;
    public UISprite m_Sprite_Up;
    public UISprite m_Sprite_Down;
    /// <summary>
    /// Found beneath a DragBox node under m_Sprite_SuitBG that has no field, so it is a descendant
    /// of that background object.
    /// </summary>
    public UnityEngine.GameObject m_Panel;
    /// <summary>
    /// Root of the charm section, parallel to m_GameObject_Suit; everything from m_Label_CharmTitle
    /// through the slot-4 fields resolves beneath it.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_CharmUp;
    public UILabel m_Label_CharmTitle;
    public UnityEngine.GameObject m_Anchor_Charm_Left;
    public UnityEngine.GameObject m_Button_CharmProShow;
    /// <summary>
    /// Mirrors m_GameObject_ProBoard in the suit section, with a background, a value label and a
    /// close sprite as children but no line sprites.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_CharmProBoard;
    public UISprite m_Sprite_CharmProBoardBG;
    public UILabel m_Label_ProCharmValue;
    public UISprite m_Sprite_CharmProClose;
    public UnityEngine.GameObject m_Anchor_Charm_Right;
    /// <summary>
    /// These four sit under GameObject_CharmTitle inside m_Anchor_Charm_Right; m_Sprite_CharmInfoBG
    /// goes one level deeper through a CharmInfo node.
    /// </summary>
    public UILabel m_Label_LeftMetNum;
    public UISprite m_Sprite_CharmInfoBG;
    /// <summary>
    /// Both positions are plain GameObjects with no component fetched, so callers can use them only
    /// through their transforms or active state.
    /// </summary>
    public UnityEngine.GameObject m_NormalAddPos;
    public UnityEngine.GameObject m_CritAddPos;
    /// <summary>
    /// Fields for charm slot 1 run from here to m_Label_CharmUpMaxText1; slots 2 to 4 repeat the
    /// same pattern with the digit changed, so an edit to one slot usually needs matching edits in
    /// the other three.
    /// </summary>
    public UISprite m_Sprite_CharmUp1BG;
    public UISprite m_Sprite_CharmUp1Type;
    public UILabel m_Label_CharmUp1LvNow;
    /// <summary>
    /// This and m_CharmInfo1 are both direct children of GameObject_CharmUp1, so either can be
    /// toggled on its own; the labels, item, gold and button fields that follow all live inside
    /// m_CharmInfo1.
    /// </summary>
    public UnityEngine.GameObject m_CharmBeSel1;
    public UnityEngine.GameObject m_CharmInfo1;
    public UILabel m_Label_CharmUp1CurLvl;
    public UILabel m_Label_CharmUp1CurText;
    public UILabel m_Label_CharmUp1NextText;
    /// <summary>
    /// A child of m_Label_CharmUp1NextText's object, so hiding that object also hides this label.
    /// </summary>
    public UILabel m_Label_CharmUp1NextLvl;
    public UILabel m_Label_CharmUp1Max;
    public UILabel m_Label_CharmUp1NeedItemNum;
    /// <summary>
    /// Slots 1 and 2 each store a m_NeedItem field, but slots 3 and 4 have no counterpart, so code
    /// written against slot 1 cannot be applied to all four slots unchanged.
    /// </summary>
    public UnityEngine.GameObject m_NeedItem1;
    /// <summary>
    /// Lives under NeedGold1 inside m_Label_CharmUp1NeedItemNum, so deactivating the item-count
    /// label's object also hides this gold label and m_NeedItem1.
    /// </summary>
    public UILabel m_Label_CharmUp1NeedGoldNum;
    public UnityEngine.GameObject m_Button_CharmUp1;
    public UILabel m_Label_CharmUpMaxText1;
    /// <summary>
    /// Charm slot 2, laid out exactly like slot 1 with the digit 2 in every node and field name.
    /// </summary>
    public UISprite m_Sprite_CharmUp2BG;
    public UISprite m_Sprite_CharmUp2Type;
    public UILabel m_Label_CharmUp2LvNow;
    public UnityEngine.GameObject m_CharmBeSel2;
    public UnityEngine.GameObject m_CharmInfo2;
    public UILabel m_Label_CharmUp2CurLvl;
    public UILabel m_Label_CharmUp2CurText;
    public UILabel m_Label_CharmUp2NextText;
    public UILabel m_Label_CharmUp2NextLvl;
    public UILabel m_Label_CharmUp2Max;
    public UILabel m_Label_CharmUp2NeedItemNum;
    public UnityEngine.GameObject m_NeedItem2;
    public UILabel m_Label_CharmUp2NeedGoldNum;
    public UnityEngine.GameObject m_Button_CharmUp2;
    public UILabel m_Label_CharmUpMaxText2;
    /// <summary>
    /// Charm slot 3 matches slots 1 and 2 except that no m_NeedItem3 field exists, though
    /// m_Label_CharmUp3NeedGoldNum is still found under m_Label_CharmUp3NeedItemNum.
    /// </summary>
    public UISprite m_Sprite_CharmUp3BG;
    public UISprite m_Sprite_CharmUp3Type;
    public UILabel m_Label_CharmUp3LvNow;
    public UnityEngine.GameObject m_CharmBeSel3;
    public UnityEngine.GameObject m_CharmInfo3;
    public UILabel m_Label_CharmUp3CurLvl;
    public UILabel m_Label_CharmUp3CurText;
    public UILabel m_Label_CharmUp3NextText;
    public UILabel m_Label_CharmUp3NextLvl;
    public UILabel m_Label_CharmUp3Max;
    public UILabel m_Label_CharmUp3NeedItemNum;
    public UILabel m_Label_CharmUp3NeedGoldNum;
    public UnityEngine.GameObject m_Button_CharmUp3;
    public UILabel m_Label_CharmUpMaxText3;
    /// <summary>
    /// Charm slot 4, laid out like slot 3 and likewise without a m_NeedItem field.
    /// </summary>
    public UISprite m_Sprite_CharmUp4BG;
    public UISprite m_Sprite_CharmUp4Type;
    public UILabel m_Label_CharmUp4LvNow;
    public UnityEngine.GameObject m_CharmBeSel4;
    public UnityEngine.GameObject m_CharmInfo4;
    public UILabel m_Label_CharmUp4CurLvl;
    public UILabel m_Label_CharmUp4CurText;
    public UILabel m_Label_CharmUp4NextText;
    public UILabel m_Label_CharmUp4NextLvl;
    public UILabel m_Label_CharmUp4Max;
    public UILabel m_Label_CharmUp4NeedItemNum;
    public UILabel m_Label_CharmUp4NeedGoldNum;
    public UnityEngine.GameObject m_Button_CharmUp4;
    public UILabel m_Label_CharmUpMaxText4;

    /// <summary>
    /// Resolves every field in one pass. Each uses Transform.FindChild with a slash-separated path
    /// relative to this.gameObject's transform, so a path names the chain of child objects to walk
    /// down. Calling it again simply re-runs every lookup and overwrites the fields; nothing else
    /// shown here assigns them.
    /// </summary>
    public override void InitView()
    {
		// With no GameObject there is nothing to search, so every field keeps whatever value it
		// held before the call; code reading the fields afterwards must not assume they were
		// filled.
		if (this.gameObject == null) { return; }
		// FindChild returns null when no child matches the path, and the chained .gameObject or
		// GetComponent call then throws. A renamed or moved node therefore stops InitView at that
		// line and leaves every later field unassigned.
		m_Anchor_Left = this.gameObject.transform.FindChild("m_Anchor_Left").gameObject;
		m_heropos = this.gameObject.transform.FindChild("m_Anchor_Left/m_heropos").gameObject;
		// GetComponent yields a value that compares equal to null when the found object lacks that
		// component type, so the field is set without throwing, and the problem surfaces only when
		// the field is used.
		m_SlideArea = this.gameObject.transform.FindChild("m_Anchor_Left/m_SlideArea").GetComponent<UISprite>();
		m_Sprite_Light = this.gameObject.transform.FindChild("m_Anchor_Left/m_Sprite_Light").GetComponent<UISprite>();
		m_GameObject_Suit = this.gameObject.transform.FindChild("m_GameObject_Suit").gameObject;
		m_Label_SuitTitle = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Label_SuitTitle").GetComponent<UILabel>();
		m_Anchor_Suit_Left = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left").gameObject;
		m_Label_CurSuitDetailPro = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Label_CurSuitDetailPro").GetComponent<UILabel>();
		m_Label_CurSuitDetailText = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Label_CurSuitDetailText").GetComponent<UILabel>();
		// The path passes through two containers with no fields, GameObject_CurSuitDetail and
		// GameObject_CurSuitDetailName; renaming either in the hierarchy breaks this lookup.
		m_Label_CurSuitDetailName = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/GameObject_CurSuitDetailName/m_Label_CurSuitDetailName").GetComponent<UILabel>();
		m_Sprite_SuitLine2 = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Sprite_SuitLine2").GetComponent<UISprite>();
		m_Button_SuitUp = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Button_SuitUp").gameObject;
		m_Label_CurSuitDetailUpItemNum = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Label_CurSuitDetailUpItemNum").GetComponent<UILabel>();
		// Searched beneath the item-count label's own object, so this icon must stay a child of
		// that label for the path to resolve.
		m_Sprite_CurSuitDetailUpItemIcon = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/GameObject_CurSuitDetail/m_Label_CurSuitDetailUpItemNum/m_Sprite_CurSuitDetailUpItemIcon").GetComponent<UISprite>();
		m_Sprite_SuitHadGetOn = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_Sprite_SuitHadGetOn").GetComponent<UISprite>();
		m_Button_SuitGetOn = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_Button_SuitGetOn").gameObject;
		// The show button is a sibling of m_GameObject_ProBoard rather than its child, so hiding
		// the board leaves the button in place.
		m_Button_ProShow = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_Button_ProShow").gameObject;
		// The board is looked up before its children, but each child path below repeats the full
		// prefix instead of searching from the board object, so moving the board means updating
		// all five paths.
		m_GameObject_ProBoard = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_GameObject_ProBoard").gameObject;
		m_Sprite_ProBoardBG = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_GameObject_ProBoard/m_Sprite_ProBoardBG").GetComponent<UISprite>();
		m_Label_ProSuitValue = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_GameObject_ProBoard/m_Label_ProSuitValue").GetComponent<UILabel>();
		m_Sprite_ProClose = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_GameObject_ProBoard/m_Sprite_ProClose").GetComponent<UISprite>();
		m_Sprite_Line1 = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_GameObject_ProBoard/m_Sprite_Line1").GetComponent<UISprite>();
		m_Sprite_Line0 = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Left/m_GameObject_ProBoard/m_Sprite_Line0").GetComponent<UISprite>();
		m_Anchor_Suit_Right = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Right").gameObject;
		// Takes .gameObject rather than a component, matching the GameObject field type; the next
		// three lookups descend from this same node.
		m_Sprite_SuitBG = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Right/GameObject_SuitInfo/m_Sprite_SuitBG").gameObject;
		m_Sprite_Up = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Right/GameObject_SuitInfo/m_Sprite_SuitBG/m_Sprite_Up").GetComponent<UISprite>();
		m_Sprite_Down = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Right/GameObject_SuitInfo/m_Sprite_SuitBG/m_Sprite_Down").GetComponent<UISprite>();
		// The longest suit path, passing through GameObject_SuitInfo, m_Sprite_SuitBG and DragBox
		// before reaching m_Panel.
		m_Panel = this.gameObject.transform.FindChild("m_GameObject_Suit/m_Anchor_Suit_Right/GameObject_SuitInfo/m_Sprite_SuitBG/DragBox/m_Panel").gameObject;
		// From here on every path starts with m_GameObject_CharmUp, so renaming that root means
		// updating all the remaining lookups.
		m_GameObject_CharmUp = this.gameObject.transform.FindChild("m_GameObject_CharmUp").gameObject;
		m_Label_CharmTitle = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Label_CharmTitle").GetComponent<UILabel>();
		m_Anchor_Charm_Left = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Left").gameObject;
		// As in the suit section, the show button and its board are siblings under
		// m_Anchor_Charm_Left, so hiding the board does not hide the button.
		m_Button_CharmProShow = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Left/m_Button_CharmProShow").gameObject;
		m_GameObject_CharmProBoard = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Left/m_GameObject_CharmProBoard").gameObject;
		m_Sprite_CharmProBoardBG = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Left/m_GameObject_CharmProBoard/m_Sprite_CharmProBoardBG").GetComponent<UISprite>();
		m_Label_ProCharmValue = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Left/m_GameObject_CharmProBoard/m_Label_ProCharmValue").GetComponent<UILabel>();
		m_Sprite_CharmProClose = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Left/m_GameObject_CharmProBoard/m_Sprite_CharmProClose").GetComponent<UISprite>();
		m_Anchor_Charm_Right = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right").gameObject;
		m_Label_LeftMetNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmTitle/m_Label_LeftMetNum").GetComponent<UILabel>();
		m_Sprite_CharmInfoBG = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmTitle/CharmInfo/m_Sprite_CharmInfoBG").GetComponent<UISprite>();
		m_NormalAddPos = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmTitle/m_NormalAddPos").gameObject;
		m_CritAddPos = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmTitle/m_CritAddPos").gameObject;
		// Slot lookups all start with GameObject_CharmUp1 under m_Anchor_Charm_Right; the
		// background and type sprites share GameObject_CharmUp1BG, while the level label sits
		// under GameObject_CharmUp1Lv.
		m_Sprite_CharmUp1BG = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/GameObject_CharmUp1BG/m_Sprite_CharmUp1BG").GetComponent<UISprite>();
		m_Sprite_CharmUp1Type = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/GameObject_CharmUp1BG/m_Sprite_CharmUp1Type").GetComponent<UISprite>();
		m_Label_CharmUp1LvNow = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/GameObject_CharmUp1Lv/m_Label_CharmUp1LvNow").GetComponent<UILabel>();
		m_CharmBeSel1 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmBeSel1").gameObject;
		m_CharmInfo1 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1").gameObject;
		m_Label_CharmUp1CurLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmInfoText1/m_Label_CharmUp1CurLvl").GetComponent<UILabel>();
		m_Label_CharmUp1CurText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmInfoText1/m_Label_CharmUp1CurText").GetComponent<UILabel>();
		m_Label_CharmUp1NextText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmInfoText1/m_Label_CharmUp1NextText").GetComponent<UILabel>();
		// Reaches through m_Label_CharmUp1NextText, so this label must remain nested under that
		// label's object for the path to resolve.
		m_Label_CharmUp1NextLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmInfoText1/m_Label_CharmUp1NextText/m_Label_CharmUp1NextLvl").GetComponent<UILabel>();
		m_Label_CharmUp1Max = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmInfoText1/m_Label_CharmUp1Max").GetComponent<UILabel>();
		m_Label_CharmUp1NeedItemNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmUpNeed1/m_Label_CharmUp1NeedItemNum").GetComponent<UILabel>();
		// The item object is found under the item-count label, not beside it; the same holds for
		// slot 2's m_NeedItem2.
		m_NeedItem1 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmUpNeed1/m_Label_CharmUp1NeedItemNum/m_NeedItem1").gameObject;
		m_Label_CharmUp1NeedGoldNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/CharmUpNeed1/m_Label_CharmUp1NeedItemNum/NeedGold1/m_Label_CharmUp1NeedGoldNum").GetComponent<UILabel>();
		m_Button_CharmUp1 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/m_Button_CharmUp1").gameObject;
		m_Label_CharmUpMaxText1 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp1/m_CharmInfo1/m_Label_CharmUpMaxText1").GetComponent<UILabel>();
		// Slot 2's lookups match slot 1's one for one, with only the digit in each node name
		// changed.
		m_Sprite_CharmUp2BG = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/GameObject_CharmUp2BG/m_Sprite_CharmUp2BG").GetComponent<UISprite>();
		m_Sprite_CharmUp2Type = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/GameObject_CharmUp2BG/m_Sprite_CharmUp2Type").GetComponent<UISprite>();
		m_Label_CharmUp2LvNow = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/GameObject_CharmUp2Lv/m_Label_CharmUp2LvNow").GetComponent<UILabel>();
		m_CharmBeSel2 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmBeSel2").gameObject;
		m_CharmInfo2 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2").gameObject;
		m_Label_CharmUp2CurLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmInfoText2/m_Label_CharmUp2CurLvl").GetComponent<UILabel>();
		m_Label_CharmUp2CurText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmInfoText2/m_Label_CharmUp2CurText").GetComponent<UILabel>();
		m_Label_CharmUp2NextText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmInfoText2/m_Label_CharmUp2NextText").GetComponent<UILabel>();
		m_Label_CharmUp2NextLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmInfoText2/m_Label_CharmUp2NextText/m_Label_CharmUp2NextLvl").GetComponent<UILabel>();
		m_Label_CharmUp2Max = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmInfoText2/m_Label_CharmUp2Max").GetComponent<UILabel>();
		m_Label_CharmUp2NeedItemNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmUpNeed2/m_Label_CharmUp2NeedItemNum").GetComponent<UILabel>();
		m_NeedItem2 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmUpNeed2/m_Label_CharmUp2NeedItemNum/m_NeedItem2").gameObject;
		m_Label_CharmUp2NeedGoldNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/CharmUpNeed2/m_Label_CharmUp2NeedItemNum/NeedGold2/m_Label_CharmUp2NeedGoldNum").GetComponent<UILabel>();
		m_Button_CharmUp2 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/m_Button_CharmUp2").gameObject;
		m_Label_CharmUpMaxText2 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp2/m_CharmInfo2/m_Label_CharmUpMaxText2").GetComponent<UILabel>();
		// Slot 3's lookups follow the same pattern as slots 1 and 2 but skip the item object,
		// going straight from the item-count label to the gold label.
		m_Sprite_CharmUp3BG = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/GameObject_CharmUp3BG/m_Sprite_CharmUp3BG").GetComponent<UISprite>();
		m_Sprite_CharmUp3Type = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/GameObject_CharmUp3BG/m_Sprite_CharmUp3Type").GetComponent<UISprite>();
		m_Label_CharmUp3LvNow = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/GameObject_CharmUp3Lv/m_Label_CharmUp3LvNow").GetComponent<UILabel>();
		m_CharmBeSel3 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmBeSel3").gameObject;
		m_CharmInfo3 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3").gameObject;
		m_Label_CharmUp3CurLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmInfoText3/m_Label_CharmUp3CurLvl").GetComponent<UILabel>();
		m_Label_CharmUp3CurText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmInfoText3/m_Label_CharmUp3CurText").GetComponent<UILabel>();
		m_Label_CharmUp3NextText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmInfoText3/m_Label_CharmUp3NextText").GetComponent<UILabel>();
		m_Label_CharmUp3NextLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmInfoText3/m_Label_CharmUp3NextText/m_Label_CharmUp3NextLvl").GetComponent<UILabel>();
		m_Label_CharmUp3Max = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmInfoText3/m_Label_CharmUp3Max").GetComponent<UILabel>();
		m_Label_CharmUp3NeedItemNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmUpNeed3/m_Label_CharmUp3NeedItemNum").GetComponent<UILabel>();
		// The path still passes through m_Label_CharmUp3NeedItemNum and NeedGold3, so the gold
		// label keeps the same nesting as in the earlier slots.
		m_Label_CharmUp3NeedGoldNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/CharmUpNeed3/m_Label_CharmUp3NeedItemNum/NeedGold3/m_Label_CharmUp3NeedGoldNum").GetComponent<UILabel>();
		m_Button_CharmUp3 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/m_Button_CharmUp3").gameObject;
		m_Label_CharmUpMaxText3 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp3/m_CharmInfo3/m_Label_CharmUpMaxText3").GetComponent<UILabel>();
		// Slot 4 repeats slot 3's sequence, again without an item object lookup.
		m_Sprite_CharmUp4BG = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/GameObject_CharmUp4BG/m_Sprite_CharmUp4BG").GetComponent<UISprite>();
		m_Sprite_CharmUp4Type = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/GameObject_CharmUp4BG/m_Sprite_CharmUp4Type").GetComponent<UISprite>();
		m_Label_CharmUp4LvNow = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/GameObject_CharmUp4Lv/m_Label_CharmUp4LvNow").GetComponent<UILabel>();
		m_CharmBeSel4 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmBeSel4").gameObject;
		m_CharmInfo4 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4").gameObject;
		m_Label_CharmUp4CurLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmInfoText4/m_Label_CharmUp4CurLvl").GetComponent<UILabel>();
		m_Label_CharmUp4CurText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmInfoText4/m_Label_CharmUp4CurText").GetComponent<UILabel>();
		m_Label_CharmUp4NextText = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmInfoText4/m_Label_CharmUp4NextText").GetComponent<UILabel>();
		m_Label_CharmUp4NextLvl = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmInfoText4/m_Label_CharmUp4NextText/m_Label_CharmUp4NextLvl").GetComponent<UILabel>();
		m_Label_CharmUp4Max = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmInfoText4/m_Label_CharmUp4Max").GetComponent<UILabel>();
		m_Label_CharmUp4NeedItemNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmUpNeed4/m_Label_CharmUp4NeedItemNum").GetComponent<UILabel>();
		m_Label_CharmUp4NeedGoldNum = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/CharmUpNeed4/m_Label_CharmUp4NeedItemNum/NeedGold4/m_Label_CharmUp4NeedGoldNum").GetComponent<UILabel>();
		m_Button_CharmUp4 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/m_Button_CharmUp4").gameObject;
		// Last lookup. If any earlier path failed, execution never reaches this line and the field
		// keeps its previous value.
		m_Label_CharmUpMaxText4 = this.gameObject.transform.FindChild("m_GameObject_CharmUp/m_Anchor_Charm_Right/GameObject_CharmUp4/m_CharmInfo4/m_Label_CharmUpMaxText4").GetComponent<UILabel>();
		//# 此类由程序辅助生成 end inspector
    }

}
