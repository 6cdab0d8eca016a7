/*
 * Binds four screen classes to their scene hierarchies. Each class derives from UIScriptInfo and
 * overrides InitView. InitView fills the class's public fields by resolving slash-separated child
 * paths from the root transform of its gameObject. For each path it keeps either the child's
 * GameObject or its UISprite, UILabel or UISlider component. No class touches another's fields,
 * and nothing here goes beyond these lookups, so each field keeps its prior value until InitView
 * runs. InitView must be called once gameObject is set, because a null gameObject makes it return
 * early with nothing bound.
 */
using UnityEngine;

/// <summary>
/// Holds references for a screen with seven per-day buttons, four type buttons, a help popup, a
/// notice label and a half-price purchase block. Every node sits under one m_uipos node, and
/// InitView is the only code shown that assigns these public fields.
/// </summary>
public class UI_7dayUI : UIScriptInfo {

    /// <summary>
    /// Container node. Every path resolved in InitView starts with m_uipos/, so this node's exact
    /// name and its place directly under the root are a precondition for every other field in the
    /// class.
    /// </summary>
    public GameObject m_uipos;
    public GameObject m_TopTitle;
    public GameObject m_Close_7day;
    public UISprite m_Sprite_TopBG;
    public UISprite m_Sprite_bgblack;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_NPC_yetong;
    public UISprite m_Sprite_FrameBG1;
    public UISprite m_Sprite_FrameBG2;
    /// <summary>
    /// Each of the seven day groups follows one pattern: the button GameObject plus four UISprite
    /// children named after its day number. Adding or removing a day means changing five fields and
    /// five matching lookups together.
    /// </summary>
    public GameObject m_Button_day1;
    public UISprite m_Button_day1_Background;
    public UISprite m_Button_day1_Besel;
    public UISprite m_Button_day1_Mark;
    public UISprite m_Sprite_day1_Background;
    public GameObject m_Button_day2;
    public UISprite m_Button_day2_Background;
    public UISprite m_Button_day2_Besel;
    public UISprite m_Button_day2_Mark;
    public UISprite m_Sprite_day2_Background;
    public GameObject m_Button_day3;
    public UISprite m_Button_day3_Background;
    public UISprite m_Button_day3_Besel;
    public UISprite m_Button_day3_Mark;
    public UISprite m_Sprite_day3_Background;
    public GameObject m_Button_day4;
    public UISprite m_Button_day4_Background;
    public UISprite m_Button_day4_Besel;
    public UISprite m_Button_day4_Mark;
    public UISprite m_Sprite_day4_Background;
    public GameObject m_Button_day5;
    public UISprite m_Button_day5_Background;
    public UISprite m_Button_day5_Besel;
    public UISprite m_Button_day5_Mark;
    public UISprite m_Sprite_day5_Background;
    public GameObject m_Button_day6;
    public UISprite m_Button_day6_Background;
    public UISprite m_Button_day6_Besel;
    public UISprite m_Button_day6_Mark;
    public UISprite m_Sprite_day6_Background;
    public GameObject m_Button_day7;
    public UISprite m_Button_day7_Background;
    public UISprite m_Button_day7_Besel;
    public UISprite m_Button_day7_Mark;
    public UISprite m_Sprite_day7_Background;
    /// <summary>
    /// The four buttons under TypeButtons differ in shape. The game and evo buttons each also carry
    /// a UILabel, while the everyday and buy buttons carry only a Mark sprite.
    /// </summary>
    public GameObject m_Button_everyday;
    public UISprite m_Button_everyday_Mark;
    public GameObject m_Button_game;
    public UILabel m_Button_game_Label;
    public UISprite m_Button_game_Mark;
    public GameObject m_Button_evo;
    public UILabel m_Button_evo_Label;
    public UISprite m_Button_evo_Mark;
    public GameObject m_Button_buy;
    public UISprite m_Button_buy_Mark;
    public GameObject m_Button_day7HelpOpen;
    public UISprite m_Background_day7HelpOpen;
    public UISprite m_Sprite_bg1;
    public GameObject m_Panel;
    public GameObject m_ScrollBar;
    public UILabel m_Label_7dayNoticeInfo;
    public UILabel m_Label_7dayTimeLeft;
    public GameObject m_day7HelpInfo;
    public GameObject m_day7HelpClose;
    public GameObject m_day7HelpPanel;
    public UILabel m_Label_HeroName;
    /// <summary>
    /// Root of the half-price block. Its item visuals sit under an unbound HalfBuyItem node and its
    /// price labels under m_HalfBuyPrice. Deactivating this object therefore also hides every node
    /// resolved below it in InitView.
    /// </summary>
    public GameObject m_HalfBuy;
    public UISprite m_Sprite_Light;
    public UISprite m_HalfBuyItemPos;
    public UISprite m_Sprite_Circle;
    public GameObject m_Effpos_Circle;
    public GameObject m_Effpos_Xing;
    public GameObject m_HalfBuyPrice;
    public UILabel m_Label_OriPrice;
    public UILabel m_Label_CurPrice;
    public GameObject m_Button_HalfBuy;
    public UILabel m_Label_HalfHadBuy;
    public GameObject m_GameObject_NoticeToday;
    public UISprite m_Sprite_NoticeToday;

    /// <summary>
    /// Each statement walks the tree from the root transform again rather than from a cached
    /// parent. The lookups do not depend on each other, so reordering them changes no result, at
    /// the cost of one path search per field.
    /// </summary>
    public override void InitView()
    {
        // With no gameObject there is no transform to search, so InitView returns and every field
        // keeps whatever it held before. Because gameObject is a Unity object, this comparison is
        // also true once the object has been destroyed.
        if (this.gameObject == null)
        {
            return;
        }
        // FindChild returns null when no child matches the path, and reading .gameObject on that
        // null throws a NullReferenceException. The exception aborts InitView and leaves every
        // later field unassigned, so a renamed or moved node shows up here rather than at first
        // use.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Close_7day = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_7day").gameObject;
        // Component lookups fail in two ways. A missing node still throws on the null transform. A
        // node that exists but lacks a UISprite yields a null field with no error, and that
        // mismatch only shows when the field is used.
        m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        // Background sprites sit under an intermediate Bgs node that has no field of its own. Bgs
        // appears only as a path segment, so it must keep exactly that name for these lookups to
        // match.
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/Bgs/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/Bgs/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_NPC_yetong = this.gameObject.transform.FindChild("m_uipos/Bgs/Frame_Reward/m_Sprite_NPC_yetong").GetComponent<UISprite>();
        m_Sprite_FrameBG1 = this.gameObject.transform.FindChild("m_uipos/Bgs/Frame_Reward/m_Sprite_FrameBG1").GetComponent<UISprite>();
        m_Sprite_FrameBG2 = this.gameObject.transform.FindChild("m_uipos/Bgs/Frame_Reward/m_Sprite_FrameBG2").GetComponent<UISprite>();
        // For day 1 the button is m_uipos/DayButtons/m_Button_day1, and its four sprites are that
        // path plus /m_Button_day1_Background, /m_Button_day1_Besel, /m_Button_day1_Mark and
        // /m_Sprite_day1_Background. Days 2 to 7 repeat this with only the digit changed.
        m_Button_day1 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1").gameObject;
        m_Button_day1_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Background").GetComponent<UISprite>();
        m_Button_day1_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Besel").GetComponent<UISprite>();
        m_Button_day1_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Button_day1_Mark").GetComponent<UISprite>();
        m_Sprite_day1_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day1/m_Sprite_day1_Background").GetComponent<UISprite>();
        m_Button_day2 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2").gameObject;
        m_Button_day2_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Background").GetComponent<UISprite>();
        m_Button_day2_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Besel").GetComponent<UISprite>();
        m_Button_day2_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Button_day2_Mark").GetComponent<UISprite>();
        m_Sprite_day2_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day2/m_Sprite_day2_Background").GetComponent<UISprite>();
        m_Button_day3 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3").gameObject;
        m_Button_day3_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Background").GetComponent<UISprite>();
        m_Button_day3_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Besel").GetComponent<UISprite>();
        m_Button_day3_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Button_day3_Mark").GetComponent<UISprite>();
        m_Sprite_day3_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day3/m_Sprite_day3_Background").GetComponent<UISprite>();
        m_Button_day4 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4").gameObject;
        m_Button_day4_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Background").GetComponent<UISprite>();
        m_Button_day4_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Besel").GetComponent<UISprite>();
        m_Button_day4_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Button_day4_Mark").GetComponent<UISprite>();
        m_Sprite_day4_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day4/m_Sprite_day4_Background").GetComponent<UISprite>();
        m_Button_day5 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5").gameObject;
        m_Button_day5_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Background").GetComponent<UISprite>();
        m_Button_day5_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Besel").GetComponent<UISprite>();
        m_Button_day5_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Button_day5_Mark").GetComponent<UISprite>();
        m_Sprite_day5_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day5/m_Sprite_day5_Background").GetComponent<UISprite>();
        m_Button_day6 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6").gameObject;
        m_Button_day6_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Background").GetComponent<UISprite>();
        m_Button_day6_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Besel").GetComponent<UISprite>();
        m_Button_day6_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Button_day6_Mark").GetComponent<UISprite>();
        m_Sprite_day6_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day6/m_Sprite_day6_Background").GetComponent<UISprite>();
        m_Button_day7 = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7").gameObject;
        m_Button_day7_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Background").GetComponent<UISprite>();
        m_Button_day7_Besel = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Besel").GetComponent<UISprite>();
        m_Button_day7_Mark = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Button_day7_Mark").GetComponent<UISprite>();
        m_Sprite_day7_Background = this.gameObject.transform.FindChild("m_uipos/DayButtons/m_Button_day7/m_Sprite_day7_Background").GetComponent<UISprite>();
        // The everyday button binds only its Mark sprite, so any label under that node stays
        // unreferenced here.
        m_Button_everyday = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_everyday").gameObject;
        m_Button_everyday_Mark = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_everyday/m_Button_everyday_Mark").GetComponent<UISprite>();
        m_Button_game = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_game").gameObject;
        // The game and evo buttons resolve a UILabel as well as a Mark sprite, so those two prefab
        // nodes must have children carrying UILabel components.
        m_Button_game_Label = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_game/m_Button_game_Label").GetComponent<UILabel>();
        m_Button_game_Mark = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_game/m_Button_game_Mark").GetComponent<UISprite>();
        m_Button_evo = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_evo").gameObject;
        m_Button_evo_Label = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_evo/m_Button_evo_Label").GetComponent<UILabel>();
        m_Button_evo_Mark = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_evo/m_Button_evo_Mark").GetComponent<UISprite>();
        m_Button_buy = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_buy").gameObject;
        m_Button_buy_Mark = this.gameObject.transform.FindChild("m_uipos/TypeButtons/m_Button_buy/m_Button_buy_Mark").GetComponent<UISprite>();
        // The help-open button is a direct child of m_uipos, outside both button groups, so it
        // does not move with DayButtons or TypeButtons.
        m_Button_day7HelpOpen = this.gameObject.transform.FindChild("m_uipos/m_Button_day7HelpOpen").gameObject;
        m_Background_day7HelpOpen = this.gameObject.transform.FindChild("m_uipos/m_Button_day7HelpOpen/m_Background_day7HelpOpen").GetComponent<UISprite>();
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
        // m_Panel and m_ScrollBar are children of the m_Sprite_bg1 sprite node, so they take its
        // transform as parent and move, scale and hide with it.
        m_Panel = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1/m_Panel").gameObject;
        m_ScrollBar = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg1/m_ScrollBar").gameObject;
        // The notice label is reached through two unbound nodes, 7dayNotice and 7dayNoticePanel. A
        // segment beginning with a digit is matched by name like any other.
        m_Label_7dayNoticeInfo = this.gameObject.transform.FindChild("m_uipos/7dayNotice/7dayNoticePanel/m_Label_7dayNoticeInfo").GetComponent<UILabel>();
        // The time-left label is a direct child of m_uipos, separate from the notice label's
        // nested branch.
        m_Label_7dayTimeLeft = this.gameObject.transform.FindChild("m_uipos/m_Label_7dayTimeLeft").GetComponent<UILabel>();
        // m_day7HelpInfo is the parent of the help close button, the help panel and the hero-name
        // label. Deactivating it hides all three together.
        m_day7HelpInfo = this.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo").gameObject;
        m_day7HelpClose = this.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo/m_day7HelpClose").gameObject;
        // The help panel and the hero-name label sit under different unbound nodes,
        // Sprite_day7HelpItemBG and day7HelpItemPos. Both must exist with those names inside
        // m_day7HelpInfo.
        m_day7HelpPanel = this.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo/Sprite_day7HelpItemBG/m_day7HelpPanel").gameObject;
        m_Label_HeroName = this.gameObject.transform.FindChild("m_uipos/m_day7HelpInfo/day7HelpItemPos/m_Label_HeroName").GetComponent<UILabel>();
        m_HalfBuy = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy").gameObject;
        // The HalfBuyItem children mix types. m_Sprite_Light, m_HalfBuyItemPos and m_Sprite_Circle
        // bind UISprite components, while the two Effpos nodes bind bare GameObjects.
        m_Sprite_Light = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Sprite_Light").GetComponent<UISprite>();
        m_HalfBuyItemPos = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_HalfBuyItemPos").GetComponent<UISprite>();
        m_Sprite_Circle = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Sprite_Circle").GetComponent<UISprite>();
        m_Effpos_Circle = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Effpos_Circle").gameObject;
        m_Effpos_Xing = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/HalfBuyItem/m_Effpos_Xing").gameObject;
        m_HalfBuyPrice = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_HalfBuyPrice").gameObject;
        // Both price labels are children of m_HalfBuyPrice, so toggling that object shows or hides
        // the original and current prices as one unit.
        m_Label_OriPrice = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_HalfBuyPrice/m_Label_OriPrice").GetComponent<UILabel>();
        m_Label_CurPrice = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_HalfBuyPrice/m_Label_CurPrice").GetComponent<UILabel>();
        m_Button_HalfBuy = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_Button_HalfBuy").gameObject;
        // m_Label_HalfHadBuy is a direct child of m_HalfBuy. It is a sibling of the price group
        // and the buy button, not a child of either.
        m_Label_HalfHadBuy = this.gameObject.transform.FindChild("m_uipos/m_HalfBuy/m_Label_HalfHadBuy").GetComponent<UILabel>();
        // The last two lookups bind the today-notice object and its sprite, which is its direct
        // child. If any earlier lookup throws, these two stay unassigned.
        m_GameObject_NoticeToday = this.gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday").gameObject;
        m_Sprite_NoticeToday = this.gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday/m_Sprite_NoticeToday").GetComponent<UISprite>();
    }
}
/// <summary>
/// Binds the widgets of one achievement entry: two buttons, a UISlider, several labels and sprites,
/// and a reward position sprite.
/// </summary>
public class UI_AchievementInfoUI : UIScriptInfo {

    public GameObject m_uipos;
    public GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public GameObject m_ButtonGo;
    /// <summary>
    /// This is the only UISlider bound in the document. Its node must carry a UISlider component,
    /// otherwise this field is null while InitView still completes.
    /// </summary>
    public UISlider m_Achievemening;
    public UILabel m_Label_value;
    public UILabel m_Label_Describe;
    public UILabel m_Label_RewardVolue;
    public UILabel m_Label_name;
    public UILabel m_Label_valuebg;
    public UISprite m_Sprite_Bg;
    public UISprite m_Sprite_BgOk;
    public UISprite m_Sprite_Complete;
    public UILabel m_Label_overall;
    public UISprite m_RewardItemPos;
    public UISprite m_Sprite_Iconquality;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // Apart from the two children of m_ButtonGet, every node bound in this method is a direct
        // child of m_uipos. Renaming m_uipos therefore breaks all seventeen lookups at the first
        // line.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_ButtonGet").gameObject;
        m_Background_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
        m_Label_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
        m_ButtonGo = this.gameObject.transform.FindChild("m_uipos/m_ButtonGo").gameObject;
        m_Achievemening = this.gameObject.transform.FindChild("m_uipos/m_Achievemening").GetComponent<UISlider>();
        m_Label_value = this.gameObject.transform.FindChild("m_uipos/m_Label_value").GetComponent<UILabel>();
        m_Label_Describe = this.gameObject.transform.FindChild("m_uipos/m_Label_Describe").GetComponent<UILabel>();
        m_Label_RewardVolue = this.gameObject.transform.FindChild("m_uipos/m_Label_RewardVolue").GetComponent<UILabel>();
        m_Label_name = this.gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
        m_Label_valuebg = this.gameObject.transform.FindChild("m_uipos/m_Label_valuebg").GetComponent<UILabel>();
        m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
        m_Sprite_BgOk = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BgOk").GetComponent<UISprite>();
        m_Sprite_Complete = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Complete").GetComponent<UISprite>();
        m_Label_overall = this.gameObject.transform.FindChild("m_uipos/m_Label_overall").GetComponent<UILabel>();
        // m_RewardItemPos is bound as a UISprite rather than a bare GameObject, so its node needs
        // a UISprite component even though the name suggests a position.
        m_RewardItemPos = this.gameObject.transform.FindChild("m_uipos/m_RewardItemPos").GetComponent<UISprite>();
        m_Sprite_Iconquality = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Iconquality").GetComponent<UISprite>();
    }
}
/// <summary>
/// Binds a panel that shows an icon with quality, count and name labels, a get-item button with its
/// labels, and a separate gift-tips position.
/// </summary>
public class UI_AchievementLvUpUI : UIScriptInfo {

    public GameObject m_uipos;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_Iconqualiity;
    public UILabel m_Label_Iconnums;
    public UILabel m_Label_Iconname;
    public UISprite m_Sprite_bg;
    public GameObject m_Button_getitem;
    public UILabel m_Label_getitem1;
    public UILabel m_Label_getitemtip1;
    public UILabel m_Label_getitemtip2;
    public GameObject m_GameObject_GiftTipsPos;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        // The first nine lookups below resolve under m_uipos. The last one does not, so this class
        // has two top-level anchors under the root.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_Icon = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
        m_Sprite_Iconqualiity = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Iconqualiity").GetComponent<UISprite>();
        m_Label_Iconnums = this.gameObject.transform.FindChild("m_uipos/m_Label_Iconnums").GetComponent<UILabel>();
        m_Label_Iconname = this.gameObject.transform.FindChild("m_uipos/m_Label_Iconname").GetComponent<UILabel>();
        m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        m_Button_getitem = this.gameObject.transform.FindChild("m_uipos/m_Button_getitem").gameObject;
        m_Label_getitem1 = this.gameObject.transform.FindChild("m_uipos/m_Button_getitem/m_Label_getitem1").GetComponent<UILabel>();
        m_Label_getitemtip1 = this.gameObject.transform.FindChild("m_uipos/m_Button_getitem/m_Label_getitemtip1").GetComponent<UILabel>();
        // m_Label_getitemtip2 is nested under m_Label_getitemtip1, not beside it, giving three
        // levels below m_uipos. Moving or hiding tip1 moves or hides tip2 with it.
        m_Label_getitemtip2 = this.gameObject.transform.FindChild("m_uipos/m_Button_getitem/m_Label_getitemtip1/m_Label_getitemtip2").GetComponent<UILabel>();
        // This path starts at the root rather than under m_uipos, so m_GameObject_GiftTipsPos must
        // stay a direct child of the root, beside m_uipos. Placing it inside m_uipos makes
        // FindChild return null and this line throw.
        m_GameObject_GiftTipsPos = this.gameObject.transform.FindChild("m_GameObject_GiftTipsPos").gameObject;
    }
}
/// <summary>
/// Binds a scrollable list screen with a title bar and back button, layered background sprites, a
/// task button and an effect anchor.
/// </summary>
public class UI_AchievementUI : UIScriptInfo {

    public GameObject m_uipos;
    public GameObject m_TopTitle;
    public UISprite m_Sprite_TopBG;
    public GameObject m_Back_Achievement;
    public GameObject m_Panel;
    public GameObject m_ScrollBar;
    public UISprite m_Foreground;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_AchievementPoint;
    public GameObject m_EquipsButtonSelBG;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;
    public UISprite m_Sprite_bgc2;
    public UISprite m_Sprite_bgc1;
    public GameObject m_Button_Task;
    public UISprite m_Background_Task;
    public UISprite m_Sprite_TaskPoint;
    public GameObject m_EquipsButtonNotSelBG;
    public GameObject m_GameObject_EffTextTaskDone;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Back_Achievement = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Back_Achievement").gameObject;
        // m_Panel sits under an unbound DragBox node, while m_ScrollBar is a direct child of
        // m_uipos. The panel and the scroll bar therefore have different parents in this
        // hierarchy.
        m_Panel = this.gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
        m_ScrollBar = this.gameObject.transform.FindChild("m_uipos/m_ScrollBar").gameObject;
        // m_Foreground is a child of the scroll bar node, so it is resolved only if m_ScrollBar's
        // path is still valid.
        m_Foreground = this.gameObject.transform.FindChild("m_uipos/m_ScrollBar/m_Foreground").GetComponent<UISprite>();
        m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        // m_Sprite_AchievementPoint and m_EquipsButtonSelBG sit two levels below m_Sprite_bg,
        // under an unbound Sprite_bg3 node. The other bg sprites that follow are direct children
        // of m_Sprite_bg.
        m_Sprite_AchievementPoint = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/Sprite_bg3/m_Sprite_AchievementPoint").GetComponent<UISprite>();
        m_EquipsButtonSelBG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/Sprite_bg3/m_EquipsButtonSelBG").gameObject;
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_bgc2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc2").GetComponent<UISprite>();
        m_Sprite_bgc1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgc1").GetComponent<UISprite>();
        // The task button's three children include m_EquipsButtonNotSelBG. Its paired name
        // m_EquipsButtonSelBG lives under m_Sprite_bg instead, so the two nodes are in different
        // branches and do not move together.
        m_Button_Task = this.gameObject.transform.FindChild("m_uipos/m_Button_Task").gameObject;
        m_Background_Task = this.gameObject.transform.FindChild("m_uipos/m_Button_Task/m_Background_Task").GetComponent<UISprite>();
        m_Sprite_TaskPoint = this.gameObject.transform.FindChild("m_uipos/m_Button_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
        m_EquipsButtonNotSelBG = this.gameObject.transform.FindChild("m_uipos/m_Button_Task/m_EquipsButtonNotSelBG").gameObject;
        // The effect anchor is bound as a GameObject only. It is the last lookup, so a throw
        // anywhere above leaves it unassigned.
        m_GameObject_EffTextTaskDone = this.gameObject.transform.FindChild("m_uipos/m_GameObject_EffTextTaskDone").gameObject;
    }
}
